/*
 * Builds the default configuration for one device type by appending fixed entries to inherited
 * collections and then assigning a memory layout of byte addresses, offsets and sizes. The
 * constructor runs top to bottom: it tags the device type and calls Add_SDM300500_Functions. It
 * then creates one CAN bus with receive templates keyed by numeric code, and adds the hardware
 * inputs, internal channels, engine log items and device settings. Next it fills Pages_Selection,
 * copies its first page into Display_Pages, calls Initialise_Display_Pages and assigns the address
 * constants. Several steps reach list entries by hard-coded index, so they rely on the order of
 * the adds before them. initialise_can1_template later reads the first bus's rx_mode, runs the
 * matching setup routine for one of the template codes added here, and then calls
 * Compile_Configuration.
 */
using System;
using DevExpress.XtraEditors;
using Valralio.DataTypes;
namespace Valralio.SDM
{
    /// <summary>
    /// Derives from Valralio_Config. Every collection this class fills and every ADDR_ and DEVICE_
    /// member it sets is declared outside this class, so the class itself contributes only
    /// constructor defaults, a run of static numbers and one CAN template dispatcher.
    /// </summary>
    public class SDM_101_Config: Valralio_Config
    {
      
        /// <summary>
        /// base() runs before any line here, so whatever the base constructor puts into the
        /// inherited lists sits ahead of the entries appended below. The fixed indexes used later
        /// ([0] for the CAN bus, 0 to 14 for pages) reach the entries added here only when those
        /// lists start empty.
        /// </summary>
        public SDM_101_Config()
            : base()
        {   
            // The type tags are set before Add_SDM300500_Functions is called, so that call already
            // runs on an object carrying this device's type values.
            device_type = DEVICE_TYPE_SDM101;
            // device_type_str is a plain label held next to the numeric device_type; the two are
            // assigned together and nothing in this class reads either one back.
            device_type_str = "SDM101"; 
            // Add_SDM300500_Functions is inherited and runs between the type tags and the CAN
            // setup; anything it appends to CAN_Buses or Pages_Selection would shift the
            // hard-coded indexes used further down.
            Add_SDM300500_Functions();

            {
                // The extra braces limit _Can to this block. The bus is appended, not inserted, so
                // it becomes CAN_Buses[0] only if no bus exists yet, and every template line below
                // and initialise_can1_template read index 0.
                CAN_Protocol _Can = new CAN_Protocol();
                // The port is set on the hardware object before the bus is added, so the list
                // never holds this bus without its port number.
                _Can.hardware.CAN_Port = 1;
                CAN_Buses.Add(_Can);
            }

            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Generic CAN", 0));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Custom", 255));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("AEM InfinityV2", 1));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("AEM Series 2", 2));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("BMW DME/DDE", 3));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("DTAsystems", 4));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("ECUMaster", 5));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("EFI EURO1-96", 6));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("EFI EURO4", 7));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("EMTRON", 8));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("ISO15765", 9));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Haltech Haltech", 10));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Haltech CAN V1.2+", 11));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Link G4+", 12));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("DTA Mercedes MB9.A", 13));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Mectronik MK1", 14));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Mectronik MK4", 15));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Mectronik MK6", 16));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Megasquirt MS2/MS3", 17));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Motec Dataset3", 18));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Motec M1", 20));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("SC Tornado", 21));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Sybele", 22));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Syvecs 350Z", 23));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Syvecs 997", 24));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Syvecs GTR", 25));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Syvecs S8plus", 26));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Protocol 27", 27));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Protocol 28", 28));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("Protocol 29", 29));
            
            //AN Inputs
            ANALOG_Input _AN_In_1 = new ANALOG_Input();
            // Each input below gives pin and input_number the same value, so for these inputs the
            // pin and the input number coincide; pull_up_available is a 1/0 flag.
            _AN_In_1.pin = 1;
            _AN_In_1.input_number = 1;
            _AN_In_1.pull_up_available = 1;                        
            // One analog input is added, with the pull-up flag set.
            this.AN_Inputs.Add(_AN_In_1);

            //DI Inputs
            DIGITAL_Input _DI_In_1 = new DIGITAL_Input();
            // Two digital inputs on pins 1 and 2; only the first has pull_up_available set to 1.
            // Both objects are fully configured before either is added to the list.
            _DI_In_1.pin = 1;
            _DI_In_1.input_number = 1;
            _DI_In_1.pull_up_available = 1;
            DIGITAL_Input _DI_In_2 = new DIGITAL_Input();
            _DI_In_2.pin = 2;
            _DI_In_2.input_number = 2;
            _DI_In_2.pull_up_available = 0;            

            // Added in pin order, so DI_Inputs keeps input 1 before input 2.
            this.DI_Inputs.Add(_DI_In_1);
            this.DI_Inputs.Add(_DI_In_2);

            //Frequency Inputs
            FREQUENCY_Input _FREQ_In_1 = new FREQUENCY_Input();
            // Mirrors the digital inputs: two entries on pins 1 and 2, with the pull-up flag set
            // only on the first.
            _FREQ_In_1.pin = 1;
            _FREQ_In_1.input_number = 1;
            _FREQ_In_1.pull_up_available = 1;
            FREQUENCY_Input _FREQ_In_2 = new FREQUENCY_Input();
            _FREQ_In_2.pin = 2;
            _FREQ_In_2.input_number = 2;
            _FREQ_In_2.pull_up_available = 0;                    

            // Same order rule as the digital inputs: input 1 first, then input 2.
            FREQ_Inputs.Add(_FREQ_In_1);
            FREQ_Inputs.Add(_FREQ_In_2);

            //Internal Channels
            INT_Channels.Add(new INTERN_Channel("Battery Voltage", "Volts", 0, 0, 0));
            // A channel's place in INT_Channels is fixed by the order of these adds, so inserting
            // one in the middle shifts every later channel. The last three constructor arguments
            // are passed as given; some pairs repeat, for example 119, 2 on the two time counters
            // here, while the GPS time channel uses 118, 2.
            INT_Channels.Add(new INTERN_Channel("RTC Uptime", "Min", 0, 119, 2));
            INT_Channels.Add(new INTERN_Channel("Total Op Time", "Time", 0, 119, 2));
            INT_Channels.Add(new INTERN_Channel("Device GPS Time", "Time", 0, 118, 2));           
            INT_Channels.Add(new INTERN_Channel("Internal Temperature", "Celcius", 0, 128, 0));
            // The freefall and shock channels pass identical arguments apart from their names:
            // unit "Bool" and numbers 0, 48, 0.
            INT_Channels.Add(new INTERN_Channel("XYZ Freefall Detect", "Bool", 0, 48, 0));
            INT_Channels.Add(new INTERN_Channel("XYZ Shock Detect", "Bool", 0, 48, 0));            
            INT_Channels.Add(new INTERN_Channel("Geographical Distance", "Meters", 0, 0, 0));
            // Three "Bool" channels pass 29 as the fourth argument; the LED and charging channels
            // both use 29, 1, while External Power uses 29, 4.
            INT_Channels.Add(new INTERN_Channel("User External LED 1", "Bool", 0, 29, 1));
            // "Internal Fault Code" and "Battery Status" are the two "Flags" channels, with
            // different numeric arguments (19, 3 against 0, 0).
            INT_Channels.Add(new INTERN_Channel("Internal Fault Code", "Flags", 0, 19, 3));
            INT_Channels.Add(new INTERN_Channel("Battery Charging", "Bool", 0, 29, 1));
            INT_Channels.Add(new INTERN_Channel("Battery Status", "Flags", 0, 0, 0));
            INT_Channels.Add(new INTERN_Channel("External Power", "Bool", 0, 29, 4));

            //Engine Log Parameters
            Engine_Log_Item _Eng_Log_1 = new Engine_Log_Item(1, "ODO", "Distance");
            // ENG_LOG_PARAMETERS receives 16 entries: eight identical (1, "ODO", "Distance") items
            // at positions 0 to 7, seven identical (3, "Trip Meter 1", "Distance") items at 8 to
            // 14, and one (1, "Trip Meter 1", "Distance") at 15. Each is created with its own new,
            // so changing one entry leaves the others as they are.
            ENG_LOG_PARAMETERS.Add(_Eng_Log_1);
            Engine_Log_Item _Eng_Log_2 = new Engine_Log_Item(1, "ODO", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_2);
            Engine_Log_Item _Eng_Log_3 = new Engine_Log_Item(1, "ODO", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_3);
            Engine_Log_Item _Eng_Log_4 = new Engine_Log_Item(1, "ODO", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_4);
            Engine_Log_Item _Eng_Log_5 = new Engine_Log_Item(1, "ODO", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_5);
            Engine_Log_Item _Eng_Log_6 = new Engine_Log_Item(1, "ODO", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_6);
            Engine_Log_Item _Eng_Log_7 = new Engine_Log_Item(1, "ODO", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_7);
            Engine_Log_Item _Eng_Log_8 = new Engine_Log_Item(1, "ODO", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_8);

            // The second group starts at list position 8 and passes 3 as the first argument
            // instead of 1.
            Engine_Log_Item _Eng_Log_9 = new Engine_Log_Item(3, "Trip Meter 1", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_9);
            Engine_Log_Item _Eng_Log_10 = new Engine_Log_Item(3, "Trip Meter 1", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_10);
            Engine_Log_Item _Eng_Log_11 = new Engine_Log_Item(3, "Trip Meter 1", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_11);
            Engine_Log_Item _Eng_Log_12 = new Engine_Log_Item(3, "Trip Meter 1", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_12);
            Engine_Log_Item _Eng_Log_13 = new Engine_Log_Item(3, "Trip Meter 1", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_13);
            Engine_Log_Item _Eng_Log_14 = new Engine_Log_Item(3, "Trip Meter 1", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_14);
            Engine_Log_Item _Eng_Log_15 = new Engine_Log_Item(3, "Trip Meter 1", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_15);

            // The last entry, at position 15, pairs the trip meter label with first argument 1,
            // the value the ODO group uses.
            Engine_Log_Item _Eng_Log_16 = new Engine_Log_Item(1, "Trip Meter 1", "Distance");
            ENG_LOG_PARAMETERS.Add(_Eng_Log_16);

            //Settings Initialisation        
            Settings.Add(new Valralio_Device_Setting("Highbeam Input Mode", 0));
            // Where a static byte is passed, the setting receives that field's current number:
            // "DI2 ECU SPEED" and the six settings after it all get DI2_SPD_SENSOR_MODE, which is
            // 1. The overload with a middle string, such as "SPD DIVIDE", takes the numeric value
            // as its third argument.
            Settings.Add(new Valralio_Device_Setting("DI2 ECU SPEED", DI2_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("DI3 ECU SPEED", DI2_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("DI4 ECU SPEED", DI2_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("DI5 ECU SPEED", DI2_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("DI6 ECU SPEED", DI2_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("DI7 ECU SPEED", DI2_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("DI8 ECU SPEED", DI2_SPD_SENSOR_MODE));
            // The per-input mode settings mix the three-argument "SPD DIVIDE" form with the plain
            // two-argument form; DI4 and DI8 use the plain form, and all start at 0.
            Settings.Add(new Valralio_Device_Setting("DI2_SPD_SENSOR_MODE", "SPD DIVIDE", 0));
            Settings.Add(new Valralio_Device_Setting("DI3_SPD_SENSOR_MODE", "SPD DIVIDE", 0));
            Settings.Add(new Valralio_Device_Setting("DI4_SPD_SENSOR_MODE", 0));
            Settings.Add(new Valralio_Device_Setting("DI5_SPD_SENSOR_MODE", "SPD DIVIDE", 0));
            Settings.Add(new Valralio_Device_Setting("DI6_SPD_SENSOR_MODE", "SPD DIVIDE", 0));
            Settings.Add(new Valralio_Device_Setting("DI7_SPD_SENSOR_MODE", "SPD DIVIDE", 0));
            Settings.Add(new Valralio_Device_Setting("DI8_SPD_SENSOR_MODE", 0));
            // The four RPM mode settings cover only inputs 5 to 8, each starting at 0.
            Settings.Add(new Valralio_Device_Setting("DI5_RPM_SENSOR_MODE", 0));
            Settings.Add(new Valralio_Device_Setting("DI6_RPM_SENSOR_MODE", 0));
            Settings.Add(new Valralio_Device_Setting("DI7_RPM_SENSOR_MODE", 0));
            Settings.Add(new Valralio_Device_Setting("DI8_RPM_SENSOR_MODE", 0));
            // Low Power Timeout through Gear Change LED Mode start at 0. The static bytes with
            // matching names (12 to 18) are used only further down, as values of Alarm9 to Alarm11
            // entries.
            Settings.Add(new Valralio_Device_Setting("Low Power Timeout", 0));
            Settings.Add(new Valralio_Device_Setting("Shutdown LoV Thres.", 0));
            Settings.Add(new Valralio_Device_Setting("Gear Change Mode", 0));
            Settings.Add(new Valralio_Device_Setting("Gear Change Input", 0));
            Settings.Add(new Valralio_Device_Setting("Gear Change Input Mode", 0));
            Settings.Add(new Valralio_Device_Setting("Gear Change LED", 0));
            Settings.Add(new Valralio_Device_Setting("Gear Change LED Mode", 0));            
            // Each alarm repeats a name pattern: Output, Type, Parameter twice, Condition,
            // Setpoint. Names such as "Alarm1 Parameter" appear twice, so such entries can be told
            // apart only by their position in Settings.
            Settings.Add(new Valralio_Device_Setting("Alarm1 Output", 0));
            // Static fields are passed here as numbers only: Alarm1 Type starts at 11, Alarm1
            // Condition at 1 and Alarm1 Setpoint at 3.
            Settings.Add(new Valralio_Device_Setting("Alarm1 Type", DI8_RPM_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm1 Parameter", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm1 Parameter", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm1 Condition", DI2_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm1 Setpoint", DI4_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm2 Output", DI3_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm2 Type", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm2 Parameter", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm2 Parameter", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm2 Condition", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm2 Setpoint", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm3 Output", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm3 Type", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm3 Parameter", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm3 Parameter", DI4_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm3 Condition", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm3 Setpoint", DI5_SPD_SENSOR_MODE));
            // All six Alarm4 entries take DI5_SPD_SENSOR_MODE, so each starts at 4.
            Settings.Add(new Valralio_Device_Setting("Alarm4 Output", DI5_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm4 Type", DI5_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm4 Parameter", DI5_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm4 Parameter", DI5_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm4 Condition", DI5_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm4 Setpoint", DI5_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm5 Output", DI5_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm5 Type", DI5_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm5 Parameter", DI5_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm5 Parameter", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm5 Condition", DI6_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm5 Setpoint", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm6 Output", DI4_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm6 Type", DI3_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm6 Parameter", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm6 Parameter", DI7_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm6 Condition", DI7_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm6 Setpoint", DI7_SPD_SENSOR_MODE));
            // Alarm7 follows the same pattern with DI7_SPD_SENSOR_MODE, so all six entries start
            // at 6.
            Settings.Add(new Valralio_Device_Setting("Alarm7 Output", DI7_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm7 Type", DI7_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm7 Parameter", DI7_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm7 Parameter", DI7_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm7 Condition", DI7_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm7 Setpoint", DI7_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm8 Output", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm8 Type", DI8_SPD_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm8 Parameter", DI5_RPM_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm8 Parameter", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm8 Condition", DI6_RPM_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm8 Setpoint", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm9 Output", DI7_RPM_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm9 Type", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm9 Parameter", "Factor", 0));
            // Alarm9 adds a "CAN RX" entry between its two Parameter entries, giving Alarm9 to
            // Alarm12 seven entries each; this one starts at 11.
            Settings.Add(new Valralio_Device_Setting("Alarm9 CAN RX", DI8_RPM_SENSOR_MODE));
            Settings.Add(new Valralio_Device_Setting("Alarm9 Parameter", "Factor", 0));
            // Low_Power_Timeout supplies the number 12 here; the "Low Power Timeout" setting
            // itself was added earlier with 0.
            Settings.Add(new Valralio_Device_Setting("Alarm9 Condition", Low_Power_Timeout));
            Settings.Add(new Valralio_Device_Setting("Alarm9 Setpoint", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm10 Output", Shutdown_LoV_Thres));
            Settings.Add(new Valralio_Device_Setting("Alarm10 Type", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm10 Parameter", Gear_Change_Mode));
            Settings.Add(new Valralio_Device_Setting("Alarm10 CAN RX", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm10 Parameter", Gear_Change_Input));
            Settings.Add(new Valralio_Device_Setting("Alarm10 Condition", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm10 Setpoint", Gear_Change_Input_Mode));
            Settings.Add(new Valralio_Device_Setting("Alarm11 Output", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm11 Type", Gear_Change_LED));
            // This is the only line that passes a static byte as the third argument of the unit
            // overload, so the entry gets unit "Factor" and value 18 from Gear_Change_LED_Mode.
            Settings.Add(new Valralio_Device_Setting("Alarm11 Parameter", "Factor", Gear_Change_LED_Mode));
            Settings.Add(new Valralio_Device_Setting("Alarm11 CAN RX", "Factor", 0));
            // From here plain literals (22, 23, 24, 25, 32, 36) take the place of static fields as
            // starting values.
            Settings.Add(new Valralio_Device_Setting("Alarm11 Parameter", 22));
            Settings.Add(new Valralio_Device_Setting("Alarm11 Condition", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm11 Setpoint", 23));
            Settings.Add(new Valralio_Device_Setting("Alarm12 Output", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm12 Type", 24));
            Settings.Add(new Valralio_Device_Setting("Alarm12 Parameter", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm12 CAN RX", 25));
            Settings.Add(new Valralio_Device_Setting("Alarm12 Parameter", "Factor", 0));
            // Alarm12 Condition and Alarm13 Condition carry the "rpm" unit; Alarm13 Setpoint and
            // several Alarm14 entries carry "%".
            Settings.Add(new Valralio_Device_Setting("Alarm12 Condition", "rpm", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm12 Setpoint", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm13 Output", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm13 Type", "Factor", 0));
            // Alarm13 also gets a "Timer" entry, giving Alarm13 and Alarm14 eight entries each.
            // With six per alarm for Alarm1 to Alarm8 and seven for Alarm9 to Alarm12, that makes
            // 92 alarm entries, which with the 26 general settings gives 118 appended here.
            Settings.Add(new Valralio_Device_Setting("Alarm13 CAN RX", 32));
            Settings.Add(new Valralio_Device_Setting("Alarm13 Timer", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm13 Parameter", 36));
            Settings.Add(new Valralio_Device_Setting("Alarm13 Parameter", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm13 Condition", "rpm", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm13 Setpoint", "%", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm14 Output", "%", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm14 Type", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm14 CAN RX", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm14 Timer", "Factor", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm14 Parameter", "Channel", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm14 Parameter", "%", 0));
            // "Window Delay" appears only on this entry; the next line is the last setting this
            // constructor appends.
            Settings.Add(new Valralio_Device_Setting("Alarm14 Condition", "Window Delay", 0));
            Settings.Add(new Valralio_Device_Setting("Alarm14 Setpoint", 0));
            
            //INIT_PAGE - Define Optional Parameters
            Pages_Selection.Add(new Display_Page_300_500("Config Mode ECU1", false, 0, true, "New Page 1"));
            {
                ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 1 max", 0));
                ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 2 min", 0));
                ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 3 min", 0));
                ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 4 min", 0));
                ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 5 min", 0));
                ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 6 min", 0));
                ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 7 min", 0));
                ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 8 min", 0));
            }

            // Each page is appended and then filled through a hard-coded index; this one must land
            // at Pages_Selection[1], so adding or removing a page before it means renumbering
            // every later cast.
            Pages_Selection.Add(new Display_Page_300_500("Config Mode ECU2", false, 1, true, "New Page 2"));
            {
                ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 1 max", 0));
                ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 2 min", 0));
                ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 3 min", 0));
                ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 8 min", 0));
            }

            // Pages carry different numbers of settings; this one gets two and the next page only
            // one.
            Pages_Selection.Add(new Display_Page_300_500("Config Mode DDE Lambda", false, 2, true, "New Page 3"));
            {
                ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 1 max", 0));
                ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 8 min", 0));
            }

            Pages_Selection.Add(new Display_Page_300_500("Config Mode DDE Boost", false, 3, true, "New Page 4"));
            {
                ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 3 max", 0));
            }

            // Here the third constructor argument stops matching the list position: this page is
            // Pages_Selection[4] but passes 6, so the two numbers cannot be used interchangeably.
            // It is also the first page passing true as the second argument, and its first setting
            // uses the overload that takes a second string instead of a number.
            Pages_Selection.Add(new Display_Page_300_500("Config Mode SQUIRT", true, 6, true, "MegaSquirt"));
            {
                ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Duty Cycle", "Duty Cycle 1"));
                ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 8 min", 0));
            }

            Pages_Selection.Add(new Display_Page_300_500("2013 Mustang SROR MS", false, 7, true, "New Page 5"));
            {
                ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500("MAP1", 0));
                ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 8 min", 0));
            }

            // The same setting name can appear twice on one page, as "MAP1" does here; the two are
            // separate objects told apart only by position.
            Pages_Selection.Add(new Display_Page_300_500("Valralio ;v1.0 Link G4+ - 54nn, 56nn ECU's CAN ", false, 8, true, "New Page 6"));
            {
                ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("MAP1", 0));
                ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("MAP1", 0));
            }

            Pages_Selection.Add(new Display_Page_300_500("Audi S3 V2", false, 9, true, "New Page 7"));
            {
                ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 1 max", 0));
                ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 8 min", 0));
            }

            Pages_Selection.Add(new Display_Page_300_500("Alfa Romeo 147 GTA", false, 10, true, "New Page 8"));
            {
                ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 1 max", 0));
                ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 2 min", 0));
                ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 3 min", 0));
                ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 8 min", 0));
            }

            Pages_Selection.Add(new Display_Page_300_500("Valralio Dual Clt43 CanBus", false, 11, true, "New Page 9"));
            {
                ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500("MAP1", 0));
                ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 2 min", 0));
                ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Chart 8 min", 0));
            }

            // The OBD pages and the page after them start every setting at 1 instead of 0, and
            // this page holds eight settings, with "OBD2A Header Config" twice.
            Pages_Selection.Add(new Display_Page_300_500("OBDII Mode 01", false, 20, true, "New Page 10"));
            {
                ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Header", 1));
                ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Hdr1 Param", 1));
                ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Hdr1 Unit", 1));
                ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Header Config", 1));
                ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Header Config", 1));
                ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Hdr Param", 1));
                ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Unit", 1));
                ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Display", 1));
            }

            // Pages_Selection[11] carries sixteen settings: "OBD2A VIN", fourteen "OBD2A Char"
            // entries numbered 1 to 14, and "OBD2A Bytes".
            Pages_Selection.Add(new Display_Page_300_500("OBDII Mode 09", false, 21, true, "New Page 11"));
            {
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A VIN", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char1", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char2", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char3", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char4", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char5", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char6", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char7", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char8", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char9", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char10", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char11", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char12", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char13", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Char14", 1));
                ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2A Bytes", 1));
            }

            // Five of the eight settings on this page share the name "OBD2ALegacyHeader1", so only
            // position separates them.
            Pages_Selection.Add(new Display_Page_300_500("Clt43 Legacy", false, 22, true, "New Page 12"));
            {
                ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2ALegacyHeader1", 1));
                ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2ALegacyHeader1", 1));
                ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2ALegacyHeader1", 1));
                ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2ALegacyHeader1", 1));
                ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2ALegacyLable1", 1));
                ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2ALegacyValue1", 1));
                ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2ALegacyHeader1", 1));
                ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2ALegacyUnit1", 1));
            }

            // This page gets no settings and becomes Pages_Selection[13]. Its fourth argument is
            // false, as for the page after it, while every page before passes true.
            Pages_Selection.Add(new Display_Page_300_500("Lidar Times", true, 200, false, "Lidar Times"));
            // Uses an overload with a sixth boolean argument and lands at index 14, the index the
            // block below casts. Its settings mix the two-string form with a form taking
            // OBD_PARAMS, a member not declared in this class, and give eighteen entries in all.
            Pages_Selection.Add(new Display_Page_300_500("OBD2 Modes", true, 23, false, "OBD2 Modes", true));
            {
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Time Limiter", "Horizontal Axis Limit"));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Time Limit Multi", "Master Cursor"));
                
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 22", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 24", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 25", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 26", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 27", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 28", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 29", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 2A", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 2B", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 2C", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 2D", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 2E", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 2F", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 30", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 31", OBD_PARAMS));
                ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2 Header 33", OBD_PARAMS));
            }

            //InITialise GUI Display pages.
            Display_Pages.Add(new Display_Page_300_500(((Display_Page_300_500)Pages_Selection[0])));

            // Display_Pages receives a new page built from Pages_Selection[0] just before this
            // call, so Initialise_Display_Pages runs with that first page already present.
            Initialise_Display_Pages();
            // The addresses below lay out one byte range from ADDR_SETTINGS up to
            // ADDR_SETTINGS_RANGE_END; each region's size is the gap to the next start. Settings
            // span 0 to 1200, which equals 150 × 8, with 150 being DEVICE_settings_number set
            // further down.
            ADDR_SETTINGS = 0;
            // Parameter limits span 256 bytes up to 1456; chart labels then span 512 bytes to
            // 1968, which equals 64 × 8, with 64 being DEVICE_display_parameter_chart_labels.
            ADDR_PARAMETER_LIMITS = 1200;
            ADDR_CHART_LABELS = 1456;
            // The page list is 32 bytes. Page configuration runs from 2000 to 2288, 288 bytes,
            // which is exactly DEVICE_max_pages_number (16) times
            // DEVICE_bytes_per_page_configuration (18).
            ADDR_PAGES_LIST = 1968;
            ADDR_PAGES_CONFIG = 2000;
            // Pages total takes 16 bytes; math channels then span 416 bytes up to ADDR_ANALOGS
            // (2720), which is assigned a few lines later, since the regions are not set in
            // address order.
            ADDR_PAGES_TOTAL = 2288;
            ADDR_MATH_CHANNELS = 2304;

            // Both review members share 32768, a value above ADDR_SETTINGS_RANGE_END (0x35F0,
            // which is 13808), so neither falls inside the range laid out here;
            // DEVICE_review_datasets_number and DEVICE_log_graph_factors below are both 0.
            ADDR_REVIEW_DATASETS = 32768;
            ADDR_REVIEW_GRAPH_FACTORS = 32768;

            // Analogs span 576 bytes to 3296, digitals 64 bytes to 3360, and frequency inputs 176
            // bytes to ADDR_PAGE_NAMES at 3536.
            ADDR_ANALOGS = 2720;
            ADDR_DIGITALS = 3296;
            ADDR_FREQUENCY = 3360;

            // ADDR_AUX shares the same 32768 value as the review members, outside the laid-out
            // range.
            ADDR_AUX = 32768;

            // Page names span 208 bytes to 3744. CAN RX then spans 4096 bytes to 7840, which
            // equals DEVICE_max_can_rx_items (128) times 32.
            ADDR_PAGE_NAMES = 3536;
            ADDR_CAN_RX = 3744;
            // CAN setup is 32 bytes; CAN TX spans 768 bytes to 8640, which equals
            // DEVICE_max_can_tx_messages (4) times 192.
            ADDR_CAN_SETUP = 7840;
            ADDR_CAN_TX = 7872;
            // ADDR_INTERNS spans 640 bytes; custom RS232 spans 4096 bytes to 13376, the same 128 ×
            // 32 as CAN RX, with DEVICE_max_rs232_rx_items also 128.
            ADDR_INTERNS = 8640;
            ADDR_CUSTOM_RS232 = 9280;
            // RS232 setup is 32 bytes, the ADDR_ECU_CAL_NAMES region 192 bytes to 13600, notes 128
            // bytes to 13728, and the CAN/RS232 modes 16 bytes to 13744.
            ADDR_RS232_SETUP = 13376;
            ADDR_ECU_CAL_NAMES = 13408;
            ADDR_NOTES = 13600;
            ADDR_CAN_RS232_MODES = 13728;
            // The engine log parameter region is the last one: 0x35F0 is 13808, so
            // ADDR_SETTINGS_RANGE_END sits 64 bytes after its start and closes the range.
            ADDR_ENG_LOG_PARAMETERS = 13744;
            ADDR_SETTINGS_RANGE_END = 0x35F0;
            // The custom alarms and the three accelerometer offset members also share 32768,
            // outside the laid-out range.
            ADDR_ALARMS_CUSTOM = 32768;
            ADDR_ACCEL_OFFSET_LONG = 32768;
            ADDR_ACCEL_OFFSET_LAT = 32768;
            ADDR_ACCEL_OFFSET_VERT = 32768;
            // Unlike the ADDR_ values above, these offsets start again at 0. ODO, TRIP1 and TRIP2
            // sit 4 bytes apart, ENGHOUR takes 16 bytes up to DATETIME at 28, and DATETIME takes 4
            // bytes up to the alarms log at 32.
            ADDR_ENGINE_LOG_OFFSET_ODO = 0;
            ADDR_ENGINE_LOG_OFFSET_TRIP1 = 4;
            ADDR_ENGINE_LOG_OFFSET_TRIP2 = 8;
            ADDR_ENGINE_LOG_OFFSET_ENGHOUR = 12;
            ADDR_ENGINE_LOG_OFFSET_DATETIME = 28;
            // The alarms log runs from 32 to 832, 800 bytes, which equals DEVICE_alarms_log_cnt
            // (100) times 8; the alarms log index then takes 16 bytes up to 848.
            ADDR_ENGINE_LOG_OFFSET_ALARMS_LOG = 32;
            ADDR_ENGINE_LOG_OFFSET_ALARMS_LOG_IDX = 832;
            // The alarm accumulator area runs from 848 to 976, 128 bytes, which equals
            // DEVICE_alarms_log_accu (32) times 4; MAXMIN then takes 16 bytes before ACCU at 992.
            ADDR_ENGINE_LOG_OFFSET_ALARMS_ACCU = 848;
            DEVICE_alarms_log_cnt = 100;
            DEVICE_alarms_log_accu = 32;
            ADDR_ENGINE_LOG_OFFSET_MAXMIN = 976;
            ADDR_ENGINE_LOG_OFFSET_ACCU = 992;
            DEVICE_settings_number = 150;
            DEVICE_logbuffer_size = 62;
            Data_Item.Logbuffer_empty_position = 64;
            DEVICE_flagbuffer_size = 64;
            DEVICE_display_parameters_limits = 0;
            DEVICE_display_parameter_chart_labels = 64;
            DEVICE_log_graph_factors = 0;
            DEVICE_max_pages_number = (byte)16;
            DEVICE_bytes_per_page_configuration = 18;
            DEVICE_bytes_per_page_setting = 1;
            DEVICE_review_datasets_number = (byte)0;
            DEVICE_max_can_rx_items = 128;
            DEVICE_max_can_tx_messages = (byte)4;
            DEVICE_max_rs232_rx_items = 128;
            DEVICE_display_type = 1;          
            }

        /// <summary>
        /// Static fields are initialised before the first instance is built, so the constructor
        /// above already sees these values even though they are declared after it. They run from 0
        /// to 18 in declaration order. Where they appear, they serve only as plain numbers passed
        /// to Valralio_Device_Setting.
        /// </summary>
        private static byte DI2_ECU_SPEED = 0;
        private static byte DI2_SPD_SENSOR_MODE = 1;
        private static byte DI3_SPD_SENSOR_MODE = 2;
        private static byte DI4_SPD_SENSOR_MODE = 3;
        private static byte DI5_SPD_SENSOR_MODE = 4;
        private static byte DI6_SPD_SENSOR_MODE = 5;
        private static byte DI7_SPD_SENSOR_MODE = 6;
        private static byte DI8_SPD_SENSOR_MODE = 7;
        private static byte DI5_RPM_SENSOR_MODE = 8;
        private static byte DI6_RPM_SENSOR_MODE = 9;
        private static byte DI7_RPM_SENSOR_MODE = 10;
        private static byte DI8_RPM_SENSOR_MODE = 11;
        /// <summary>
        /// These continue the same numbering as 12 to 18; only their numeric values are used, as
        /// starting values of Alarm9 to Alarm11 settings.
        /// </summary>
        private static byte Low_Power_Timeout = 12;
        private static byte Shutdown_LoV_Thres = 13;
        private static byte Gear_Change_Mode = 14;
        private static byte Gear_Change_Input = 15;
        private static byte Gear_Change_Input_Mode = 16;
        private static byte Gear_Change_LED = 17;
        private static byte Gear_Change_LED_Mode = 18;

        /// <summary>
        /// Runs the CAN setup routine chosen by the first bus's rx_mode and returns that routine's
        /// int result. The case values match the codes given to the receive templates in the
        /// constructor, except that codes 0 and 27 to 29 have no case.
        /// </summary>
        public int initialise_can1_template()
        {
            // Starts at 0 so that both the default branch and the no-bus path return 0.
            int _return = 0;

            // Guards the [0] access; the constructor adds one bus, so this is false only if the
            // list is emptied afterwards.
            if (CAN_Buses.Count > 0)
            {
                // The cast throws InvalidCastException if the first bus is not a CAN_Protocol.
                // Every case passes the argument 0; for example rx_mode 9 runs
                // initialise_ISO15765(0) and returns whatever it returns.
                switch (((CAN_Protocol)this.CAN_Buses[0]).rx_mode)
                {
                    case 1:
                        _return = initialise_can_AEM_INFINITY(0);
                        break;
                    case 2:
                        _return = initialise_can_AEM_SERIES2(0);
                        break;
                    case 3:
                        _return = initialise_can_BMW_DME_DDE(0);
                        break;
                    case 4:
                        _return = initialise_can_DTA_S(0);
                        break;
                    case 5:
                        _return = initialise_can_ECUMASTER(0);
                        break;
                    case 6:
                        _return = initialise_can_EFI_EURO_1_96(0);
                        break;
                    case 7:
                        _return = initialise_can_EFI_EURO4(0);
                        break;
                    case 8:
                        _return = initialise_can_EMTRON(0);
                        break;
                    case 9:
                        _return = initialise_ISO15765(0);                        
                        break;
                    case 10:
                        _return = initialise_can_HALTECH_V2(0);
                        break;
                    case 11:
                        _return = initialise_can_HALTECH_V1(0);
                        break;
                    case 12:
                        _return = initialise_can_LINK_G4_PLUS(0);
                        break;
                    case 13:
                        _return = initialise_can_MBE_9A(0);
                        break;
                    case 14:
                        _return = initialise_can_MECTRONIK_MKE1(0);
                        break;
                    case 15:
                        _return = initialise_can_MECTRONIK_MKE4(0);
                        break;
                    case 16:
                        _return = initialise_can_MECTRONIK_MKE6(0);
                        break;
                    case 17:
                        _return = initialise_can_MEGASQUIRT(0);
                        break;
                    case 18:
                        // Code 18 is followed directly by 20; no template uses 19 either.
                        _return = initialise_can_Motec_M800_Dataset3_small_uSDM(0);
                        break;                     
                    case 20:
                        _return = initialise_can_MOTEC_M1(0);
                        break;
                    case 21:
                        _return = initialise_can_SC_TORNADO(0);
                        break;
                    case 22:
                        _return = initialise_can_SYBELE(0);
                        break;
                    case 23:
                        _return = initialise_can_syvecs_350Z(0);
                        break;
                    case 24:
                        _return = initialise_can_syvecs_S6plus_997(0);
                        break;
                    case 25:
                        _return = initialise_can_syvecs_GTR(0);
                        break;
                    case 26:
                        _return = initialise_can_syvecs_VALRALIO(0);
                        break;
                    // 255 is the "Custom" template code. It empties rx_list, sets CAN_Editable and
                    // CAN_Details_Visible to 1 and renames the hardware "Custom", then returns 1
                    // without calling any setup routine.
                    case 255:
                        CAN_Protocol _cp = (CAN_Protocol)CAN_Buses[0];
                        _cp.rx_list.Clear();
                        _cp.hardware.CAN_Editable = 1;
                        _cp.hardware.CAN_Details_Visible = 1;
                        _cp.hardware.name = "Custom";
                        _return = 1;
                        break;
                    // Codes without a case, such as 0 and 27 to 29, leave _return at 0 but still
                    // reach Compile_Configuration.
                    default:
                        break;
                }
                // Runs for every rx_mode, matched or not, and only after the chosen branch has
                // changed the bus, so compilation works on the updated receive list.
                this.Compile_Configuration();
            }

            // 1 for Custom, otherwise the chosen routine's result, or 0 when nothing matched or no
            // bus exists.
            return _return;
        }

    }
}
