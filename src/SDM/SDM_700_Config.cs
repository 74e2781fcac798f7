/*
 * Builds the fixed hardware and memory description of one device type on top of Valralio_Config.
 * The constructor fills the inherited lists of buses, inputs, outputs, log items, channels, flags,
 * settings and display pages, then sets the address constants and size limits for the device
 * memory. The four public template methods run later, on demand: each reads the rx_mode already
 * stored on a bus, runs the matching initialiser with that bus's index, and calls
 * Compile_Configuration whenever the bus exists. Many lists are read back by fixed position, such
 * as CAN_Buses[1] or Pages_Selection[8], so the order of the Add calls matters. The constructor
 * also writes two static members of Data_Item, which every user of that type shares.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Valralio.DataTypes;
using Valralio;

namespace Valralio.SDM
{
    /// <summary>
    /// Device-specific configuration that declares no instance fields of its own. It works only
    /// through members inherited from Valralio_Config, plus private static setting-type bytes and
    /// public static logging limits and function names that every instance shares.
    /// </summary>
    public class SDM_700_Config : Valralio_Config
    {
        /// <summary>
        /// After the base constructor, everything is filled in a fixed order: functions, buses and
        /// their template lists, inputs, outputs, engine-log items, internal channels and flags,
        /// math channels, custom flags and alarms, settings, display pages, then addresses and
        /// limits. Nothing here reads rx_mode or calls a template method, so each bus keeps
        /// whatever rx_mode its protocol object's constructor gives it until a caller sets one and
        /// calls the matching initialise_*_template method.
        /// </summary>
        public SDM_700_Config() : base()
        {
            // Set before any list is built, so device_type and its display string already hold
            // this model's values when Add_SDM700_Functions and every later step of this
            // constructor run.
            device_type = DEVICE_TYPE_SDM700;
            // Like every string in this class, the text is fetched from bv.eia by a numeric key;
            // the key itself is not the text.
            device_type_str = bv.eia(57315);

            // Runs before any bus, input, setting or page is added by this constructor, so moving
            // it further down changes which parts of this object already exist when it runs.
            Add_SDM700_Functions();

            // Two CAN buses are created, port 1 then port 2, both with software-controlled
            // termination set to 1. Their order matters: initialise_can1_template reads
            // CAN_Buses[0] and initialise_can2_template reads CAN_Buses[1], and the template lists
            // below are chosen by the same indices.
            CAN_Protocol can_1 = new CAN_Protocol();
            // Port numbers start at 1 while list indices start at 0, so port 1 ends up as
            // CAN_Buses[0] and port 2 as CAN_Buses[1].
            can_1.hardware.CAN_Port = 1;
            can_1.hardware.CAN_software_controlled_termination = 1;
            // The index-based casts that fill the template lists only reach can_1 and can_2 if
            // CAN_Buses is empty when this constructor starts adding to it.
            CAN_Buses.Add(can_1);

            CAN_Protocol can_2 = new CAN_Protocol();
            can_2.hardware.CAN_Port = 2;
            can_2.hardware.CAN_software_controlled_termination = 1;
            // Once can_2 is in the list, each bus gets its selectable receive templates, each a
            // name paired with a number. Both CAN buses, and the RS232 bus further down, open with
            // the same two entries numbered 0 and 255; the name used for 255 is the same string
            // that case 255 of the template methods writes into hardware.name. On bus 1 the entry
            // numbered 30 sits between 12 and 13, so a template's position in the list is not its
            // number. Bus 2's entries 1 to 5 and 255 are the case labels of
            // initialise_can2_template.
            CAN_Buses.Add(can_2);

            #region CAN Protocol Details
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(14971), 0));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61469), 255));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61458), 1));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61441), 2));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61948), 3));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61921), 4));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61927), 5));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61905), 6));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61900), 7));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61894), 8));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61868), 10));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61849), 11));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61842), 12));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(56256), 30));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61839), 13));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61831), 14));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61812), 15));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61797), 16));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61778), 17));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61731), 20));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61722), 21));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61708), 23));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(63224), 24));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(63220), 25));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(63201), 26));


            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(14971), 0));
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(61469), 255));
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(63182), 2));
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(56248), 4));
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(56239), 5));
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(63153), 3));
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template(bv.eia(63197), 1));
            #endregion

            // A single RS232 bus on port 1; initialise_rs232_template reads it as RS232_Buses[0]
            // and does nothing when that list is empty. The template list added right after holds
            // only the two shared entries numbered 0 and 255.
            RS232_Protocol rs232_1 = new RS232_Protocol();
            // The port number is 1 for the first RS232 port, while the bus sits at index 0 of
            // RS232_Buses.
            rs232_1.hardware.RS232_Port = 1;
            RS232_Buses.Add(rs232_1);

            #region RS232 Protocol Details
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template(bv.eia(14971), 0));
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template(bv.eia(61469), 255));
            #endregion

            // The LIN bus sets the hardware field named RS232_Port to 1, the same value given to
            // the RS232 bus above. Its template list holds the shared entry numbered 0 and one
            // entry numbered 1, and 1 is the only rx_mode that initialise_lin_template handles.
            LIN_Protocol lin_1 = new LIN_Protocol();
            lin_1.hardware.RS232_Port = 1;
            // LIN_Buses[0] is the bus that initialise_lin_template reads; it returns 0 without
            // recompiling when LIN_Buses is empty.
            LIN_Buses.Add(lin_1);

            #region LIN Protocol Details
            ((LIN_Protocol)LIN_Buses[0]).protocol_templates.Add(new LIN_RX_Protocol_Template(bv.eia(14971), 0));
            ((LIN_Protocol)LIN_Buses[0]).protocol_templates.Add(new LIN_RX_Protocol_Template(bv.eia(57304), 1));
            #endregion

            #region Inputs
            /* Inputs */

            #region Analog Inputs 

            ANALOG_Input AN1 = new ANALOG_Input();
            // Eight analog inputs share one connector string and are numbered 1 to 8 in the order
            // they are added. Inputs 1 to 4 have pull_up_available = 1 and never assign
            // input_range, so they keep ANALOG_Input's default; inputs 5 to 8 have no pull-up and
            // set input_range to 2. The pins for inputs 1 to 8 are 31, 19, 32, 20, 22, 21, 6 and
            // 5, and the digital and frequency inputs below repeat this table, so input n names
            // the same pin in all three lists.
            AN1.connector = bv.eia(147);
            // Pin numbers do not follow input order; a pin changed here and not in the matching
            // digital and frequency entries leaves the three lists naming different pins for one
            // input number.
            AN1.pin = 31;
            AN1.input_number = 1;
            // Pull-up availability is 1 for inputs 1 to 4 only; the same split appears in the
            // digital and frequency tables.
            AN1.pull_up_available = 1;


            ANALOG_Input AN2 = new ANALOG_Input();
            AN2.connector = bv.eia(147);
            AN2.pin = 19;
            AN2.input_number = 2;
            AN2.pull_up_available = 1;

            ANALOG_Input AN3 = new ANALOG_Input();
            AN3.connector = bv.eia(147);
            AN3.pin = 32;
            AN3.input_number = 3;
            AN3.pull_up_available = 1;

            ANALOG_Input AN4 = new ANALOG_Input();
            AN4.connector = bv.eia(147);
            AN4.pin = 20;
            AN4.input_number = 4;
            AN4.pull_up_available = 1;

            ANALOG_Input AN5 = new ANALOG_Input();
            AN5.connector = bv.eia(147);
            AN5.pin = 22;
            AN5.input_number = 5;
            // From input 5 on pull-up is 0, and these four are the only analog inputs whose
            // input_range is set explicitly, all to 2.
            AN5.pull_up_available = 0;
            AN5.input_range = 2;

            ANALOG_Input AN6 = new ANALOG_Input();
            AN6.connector = bv.eia(147);
            AN6.pin = 21;
            AN6.input_number = 6;
            AN6.pull_up_available = 0;
            AN6.input_range = 2;

            ANALOG_Input AN7 = new ANALOG_Input();
            AN7.connector = bv.eia(147);
            AN7.pin = 6;
            AN7.input_number = 7;
            AN7.pull_up_available = 0;
            AN7.input_range = 2;

            ANALOG_Input AN8 = new ANALOG_Input();
            AN8.connector = bv.eia(147);
            AN8.pin = 5;
            AN8.input_number = 8;
            AN8.pull_up_available = 0;
            AN8.input_range = 2;



            // Add order sets list position: AN_Inputs[k] holds input_number k + 1, so AN_Inputs[4]
            // is AN5 on pin 22.
            AN_Inputs.Add(AN1);
            AN_Inputs.Add(AN2);
            AN_Inputs.Add(AN3);
            AN_Inputs.Add(AN4);
            AN_Inputs.Add(AN5);
            AN_Inputs.Add(AN6);
            AN_Inputs.Add(AN7);
            AN_Inputs.Add(AN8);


            #endregion

            #region Digital Inputs
            #region Digital Inputs
            // The digital inputs repeat the analog table's pins, input numbers and pull-up flags
            // but set no input_range. Each is a new DIGITAL_Input object, so changing DIG1 does
            // not change AN1 even though both name pin 31.
            DIGITAL_Input DIG1 = new DIGITAL_Input();
            DIG1.connector = bv.eia(147);
            DIG1.pin = 31;
            DIG1.input_number = 1;
            DIG1.pull_up_available = 1;

            /* Digital Inputs Physical Connection */
            DIGITAL_Input DIG2 = new DIGITAL_Input();
            DIG2.connector = bv.eia(147);
            DIG2.pin = 19;
            DIG2.input_number = 2;
            DIG2.pull_up_available = 1;

            DIGITAL_Input DIG3 = new DIGITAL_Input();
            DIG3.connector = bv.eia(147);
            DIG3.pin = 32;
            DIG3.input_number = 3;
            DIG3.pull_up_available = 1;

            DIGITAL_Input DIG4 = new DIGITAL_Input();
            DIG4.connector = bv.eia(147);
            DIG4.pin = 20;
            DIG4.input_number = 4;
            DIG4.pull_up_available = 1;

            DIGITAL_Input DIG5 = new DIGITAL_Input();
            DIG5.connector = bv.eia(147);
            DIG5.pin = 22;
            DIG5.input_number = 5;
            // Inputs 5 to 8 again have pull-up 0, matching the analog inputs on the same pins.
            DIG5.pull_up_available = 0;

            DIGITAL_Input DIG6 = new DIGITAL_Input();
            DIG6.connector = bv.eia(147);
            DIG6.pin = 21;
            DIG6.input_number = 6;
            DIG6.pull_up_available = 0;

            DIGITAL_Input DIG7 = new DIGITAL_Input();
            DIG7.connector = bv.eia(147);
            DIG7.pin = 6;
            DIG7.input_number = 7;
            DIG7.pull_up_available = 0;

            DIGITAL_Input DIG8 = new DIGITAL_Input();
            DIG8.connector = bv.eia(147);
            DIG8.pin = 5;
            DIG8.input_number = 8;
            DIG8.pull_up_available = 0;



            // As with the analog list, DI_Inputs[k] is input k + 1, on the same pin as
            // AN_Inputs[k].
            DI_Inputs.Add(DIG1);
            DI_Inputs.Add(DIG2);
            DI_Inputs.Add(DIG3);
            DI_Inputs.Add(DIG4);
            DI_Inputs.Add(DIG5);
            DI_Inputs.Add(DIG6);
            DI_Inputs.Add(DIG7);
            DI_Inputs.Add(DIG8);
            #endregion

            #endregion

            #region Frequency Inputs
            // Frequency inputs repeat the same pin and pull-up layout, and all eight get the same
            // internal_device_freq_resolution string.
            FREQUENCY_Input FRQ_IN1 = new FREQUENCY_Input();
            FRQ_IN1.connector = bv.eia(147);
            FRQ_IN1.pin = 31;
            FRQ_IN1.input_number = 1;
            FRQ_IN1.pull_up_available = 1;
            // The resolution string is identical for every frequency input; none of them sets a
            // value of its own.
            FRQ_IN1.internal_device_freq_resolution = bv.eia(57291);


            FREQUENCY_Input FRQ_IN2 = new FREQUENCY_Input();
            FRQ_IN2.connector = bv.eia(147);
            FRQ_IN2.pin = 19;
            FRQ_IN2.input_number = 2;
            FRQ_IN2.pull_up_available = 1;
            FRQ_IN2.internal_device_freq_resolution = bv.eia(57291);

            FREQUENCY_Input FRQ_IN3 = new FREQUENCY_Input();
            FRQ_IN3.connector = bv.eia(147);
            FRQ_IN3.pin = 32;
            FRQ_IN3.input_number = 3;
            FRQ_IN3.pull_up_available = 1;
            FRQ_IN3.internal_device_freq_resolution = bv.eia(57291);

            FREQUENCY_Input FRQ_IN4 = new FREQUENCY_Input();
            FRQ_IN4.connector = bv.eia(147);
            FRQ_IN4.pin = 20;
            FRQ_IN4.input_number = 4;
            FRQ_IN4.pull_up_available = 1;
            FRQ_IN4.internal_device_freq_resolution = bv.eia(57291);

            FREQUENCY_Input FRQ_IN5 = new FREQUENCY_Input();
            FRQ_IN5.connector = bv.eia(147);
            FRQ_IN5.pin = 22;
            FRQ_IN5.input_number = 5;
            FRQ_IN5.pull_up_available = 0;
            FRQ_IN5.internal_device_freq_resolution = bv.eia(57291);

            FREQUENCY_Input FRQ_IN6 = new FREQUENCY_Input();
            FRQ_IN6.connector = bv.eia(147);
            FRQ_IN6.pin = 21;
            FRQ_IN6.input_number = 6;
            FRQ_IN6.pull_up_available = 0;
            FRQ_IN6.internal_device_freq_resolution = bv.eia(57291);

            FREQUENCY_Input FRQ_IN7 = new FREQUENCY_Input();
            FRQ_IN7.connector = bv.eia(147);
            FRQ_IN7.pin = 6;
            FRQ_IN7.input_number = 7;
            FRQ_IN7.pull_up_available = 0;
            FRQ_IN7.internal_device_freq_resolution = bv.eia(57291);

            FREQUENCY_Input FRQ_IN8 = new FREQUENCY_Input();
            FRQ_IN8.connector = bv.eia(147);
            FRQ_IN8.pin = 5;
            FRQ_IN8.input_number = 8;
            FRQ_IN8.pull_up_available = 0;
            FRQ_IN8.internal_device_freq_resolution = bv.eia(57291);



            // FREQ_Inputs ends with eight entries in input order, matching AN_Inputs and DI_Inputs
            // position for position, e.g. FREQ_Inputs[7] is input 8 on pin 5.
            FREQ_Inputs.Add(FRQ_IN1);
            FREQ_Inputs.Add(FRQ_IN2);
            FREQ_Inputs.Add(FRQ_IN3);
            FREQ_Inputs.Add(FRQ_IN4);
            FREQ_Inputs.Add(FRQ_IN5);
            FREQ_Inputs.Add(FRQ_IN6);
            FREQ_Inputs.Add(FRQ_IN7);
            FREQ_Inputs.Add(FRQ_IN8);
            #endregion
            #endregion

            #region Outputs
            #region AUX Out
            // Four outputs on pins 1 to 4 of the same connector, numbered like their pins. Each
            // has bytes_per_aux_in_fram = 6, so the four together take 24 bytes; the gap from
            // ADDR_AUX (0x6070) to ADDR_LEDS (0x6090) further down is 32 bytes.
            AUX2_Output AUX1 = new AUX2_Output();
            AUX1.connector = bv.eia(147);
            AUX1.output_number = 1;
            AUX1.pin = 1;
            // Outputs 1 and 2 set is_high_side to true.
            AUX1.is_high_side = true;
            AUX1.bytes_per_aux_in_fram = 6;

            AUX2_Output AUX2 = new AUX2_Output();
            AUX2.connector = bv.eia(147);
            AUX2.output_number = 2;
            AUX2.pin = 2;
            AUX2.is_high_side = true;
            AUX2.bytes_per_aux_in_fram = 6;

            AUX2_Output AUX3 = new AUX2_Output();
            AUX3.connector = bv.eia(147);
            AUX3.output_number = 3;
            AUX3.pin = 3;
            // From output 3 on is_high_side is false, so only AUX1 and AUX2 are high side.
            AUX3.is_high_side = false;
            AUX3.bytes_per_aux_in_fram = 6;

            AUX2_Output AUX4 = new AUX2_Output();
            AUX4.connector = bv.eia(147);
            AUX4.output_number = 4;
            AUX4.pin = 4;
            AUX4.is_high_side = false;
            AUX4.bytes_per_aux_in_fram = 6;

            // Added in output order, so AUX_Outputs[k] is output k + 1 on pin k + 1.
            AUX_Outputs.Add(AUX1);
            AUX_Outputs.Add(AUX2);
            AUX_Outputs.Add(AUX3);
            AUX_Outputs.Add(AUX4);
            #endregion

            #region LED Outputs
            // Sixteen RGB LEDs numbered 1 to 16, each with dual_function_available set to true; no
            // other LED_RGB member is assigned here, so all others keep their defaults.
            LED_RGB LED01 = new LED_RGB();
            LED01.led_number = 1;
            LED01.dual_function_available = true;

            LED_RGB LED02 = new LED_RGB();
            LED02.led_number = 2;
            LED02.dual_function_available = true;

            LED_RGB LED03 = new LED_RGB();
            LED03.led_number = 3;
            LED03.dual_function_available = true;

            LED_RGB LED04 = new LED_RGB();
            LED04.led_number = 4;
            LED04.dual_function_available = true;

            LED_RGB LED05 = new LED_RGB();
            LED05.led_number = 5;
            LED05.dual_function_available = true;

            LED_RGB LED06 = new LED_RGB();
            LED06.led_number = 6;
            LED06.dual_function_available = true;

            LED_RGB LED07 = new LED_RGB();
            LED07.led_number = 7;
            LED07.dual_function_available = true;

            LED_RGB LED08 = new LED_RGB();
            LED08.led_number = 8;
            LED08.dual_function_available = true;


            LED_RGB LED09 = new LED_RGB();
            LED09.led_number = 9;
            LED09.dual_function_available = true;

            LED_RGB LED10 = new LED_RGB();
            LED10.led_number = 10;
            LED10.dual_function_available = true;

            LED_RGB LED11 = new LED_RGB();
            LED11.led_number = 11;
            LED11.dual_function_available = true;

            LED_RGB LED12 = new LED_RGB();
            LED12.led_number = 12;
            LED12.dual_function_available = true;

            LED_RGB LED13 = new LED_RGB();
            LED13.led_number = 13;
            LED13.dual_function_available = true;

            LED_RGB LED14 = new LED_RGB();
            LED14.led_number = 14;
            LED14.dual_function_available = true;

            LED_RGB LED15 = new LED_RGB();
            LED15.led_number = 15;
            LED15.dual_function_available = true;

            LED_RGB LED16 = new LED_RGB();
            LED16.led_number = 16;
            LED16.dual_function_available = true;


            // Added in number order, so LED_Outputs[k] is LED k + 1. The gap from ADDR_LEDS
            // (0x6090) to ADDR_INTERNS (0x6120) further down is 144 bytes, which is 9 bytes per
            // LED for 16 LEDs.
            LED_Outputs.Add(LED01);
            LED_Outputs.Add(LED02);
            LED_Outputs.Add(LED03);
            LED_Outputs.Add(LED04);

            LED_Outputs.Add(LED05);
            LED_Outputs.Add(LED06);
            LED_Outputs.Add(LED07);
            LED_Outputs.Add(LED08);

            LED_Outputs.Add(LED09);
            LED_Outputs.Add(LED10);
            LED_Outputs.Add(LED11);
            LED_Outputs.Add(LED12);

            LED_Outputs.Add(LED13);
            LED_Outputs.Add(LED14);
            LED_Outputs.Add(LED15);
            LED_Outputs.Add(LED16);
            #endregion

            #endregion

            #region Logged Channels
            // One counter is declared here and reused by all four loops in this constructor, for
            // the two engine-log groups and for custom flags and alarms; each loop resets it to 0.
            int i;
            // Sixteen engine-log items of kind 1, named by a fixed prefix plus the number i + 1:
            // for i = 0 the name ends in 1, for i = 15 in 16. All use the same third string.
            for (i = 0; i < 16; i++)
            {
                Engine_Log_Item i2;

                // The (byte) cast picks the Engine_Log_Item constructor that takes a byte as its
                // first argument.
                i2 = new Engine_Log_Item((byte)1, bv.eia(57280) + (i + 1).ToString(), bv.eia(24111));
                ENG_LOG_PARAMETERS.Add(i2);
            }

            // Sixteen items of kind 3 with a second prefix follow, so ENG_LOG_PARAMETERS gains 32
            // items, kind 1 first and kind 3 after. The gap from ADDR_ENG_LOG_PARAMETERS (0xF330)
            // to ADDR_LOG_RATES_SETUP (0xF3B0) is 128 bytes, 4 per item.
            for (i = 0; i < 16; i++)
            {
                Engine_Log_Item i2 = new Engine_Log_Item((byte)3, bv.eia(57279) + (i + 1).ToString(), bv.eia(24111));
                ENG_LOG_PARAMETERS.Add(i2);
            }
            #endregion

            #region Internal Channels

            // Internal channels are added in a fixed order, so each one's position in INT_Channels
            // is set by this sequence and moves if a line is inserted above it. Each takes two
            // strings, the byte 0x00 for every channel here, and two small numbers; entries
            // grouped by blank lines mostly share the same last two numbers.
            INT_Channels.Add(new INTERN_Channel(bv.eia(60836), bv.eia(60827), 0x00, 25, 2));
            INT_Channels.Add(new INTERN_Channel(bv.eia(57255), bv.eia(57247), 0x00, 25, 3));
            INT_Channels.Add(new INTERN_Channel(bv.eia(57222), bv.eia(57201), 0x00, 25, 3));
            // Several channels in this list pass 0 for both numbers, this one among them.
            INT_Channels.Add(new INTERN_Channel(bv.eia(57168), bv.eia(57162), 0x00, 0, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(57150), bv.eia(57130), 0x00, 8, 0));
            // Four channels in a row pass 119 and 2; the first one after the blank line passes 118
            // and 2.
            INT_Channels.Add(new INTERN_Channel(bv.eia(63339), bv.eia(63328), 0x00, 119, 2));
            INT_Channels.Add(new INTERN_Channel(bv.eia(63324), bv.eia(63317), 0x00, 119, 2));
            INT_Channels.Add(new INTERN_Channel(bv.eia(57109), bv.eia(57098), 0x00, 119, 2));
            INT_Channels.Add(new INTERN_Channel(bv.eia(57094), bv.eia(56575), 0x00, 119, 2));

            INT_Channels.Add(new INTERN_Channel(bv.eia(63297), bv.eia(63301), 0x00, 118, 2));
            INT_Channels.Add(new INTERN_Channel(bv.eia(23609), bv.eia(63355), 0x00, 0, 0));
            // Two channels pass 128 and 0.
            INT_Channels.Add(new INTERN_Channel(bv.eia(18432), bv.eia(63292), 0x00, 128, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56555), bv.eia(56550), 0x00, 128, 0));

            // This group of nine uses 48, 0 or 46, 0, and its last entry passes 0, 0.
            INT_Channels.Add(new INTERN_Channel(bv.eia(63275), bv.eia(56512), 0x00, 48, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(63263), bv.eia(56503), 0x00, 48, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56477), bv.eia(56468), 0x00, 48, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56455), bv.eia(56447), 0x00, 46, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56431), bv.eia(56423), 0x00, 46, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56406), bv.eia(56398), 0x00, 46, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56369), bv.eia(56372), 0x00, 48, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56366), bv.eia(56346), 0x00, 46, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56320), bv.eia(56327), 0x00, 0, 0));

            // The pair 129, 1 appears here and for several later channels.
            INT_Channels.Add(new INTERN_Channel(bv.eia(61359), bv.eia(56807), 0x00, 129, 1));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56779), bv.eia(56768), 0x00, 9, 1));

            INT_Channels.Add(new INTERN_Channel(bv.eia(56754), bv.eia(56750), 0x00, 0, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(23595), bv.eia(56734), 0x00, 0, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56707), bv.eia(56699), 0x00, 0, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(59463), bv.eia(59453), 0x00, 129, 1));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56687), bv.eia(56665), 0x00, 129, 1));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56652), bv.eia(56646), 0x00, 129, 1));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56619), bv.eia(56601), 0x00, 129, 1));

            // Channels from here to the next blank line mix many number pairs, with 19, 3, 129, 1,
            // 13, 0 and 32, 0 each used more than once.
            INT_Channels.Add(new INTERN_Channel(bv.eia(59436), bv.eia(59431), 0x00, 19, 3));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56590), bv.eia(49917), 0x00, 19, 3));
            INT_Channels.Add(new INTERN_Channel(bv.eia(59402), bv.eia(59395), 0x00, 129, 1));
            INT_Channels.Add(new INTERN_Channel(bv.eia(59889), bv.eia(59894), 0x00, 0, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(59878), bv.eia(59871), 0x00, 29, 4));
            INT_Channels.Add(new INTERN_Channel(bv.eia(23591), bv.eia(49890), 0x00, 129, 1));
            INT_Channels.Add(new INTERN_Channel(bv.eia(49876), bv.eia(49857), 0x00, 19, 2));
            INT_Channels.Add(new INTERN_Channel(bv.eia(49833), bv.eia(49829), 0x00, 19, 2));
            INT_Channels.Add(new INTERN_Channel(bv.eia(61431), bv.eia(61418), 0x00, 13, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(61405), bv.eia(61392), 0x00, 13, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(61379), bv.eia(61370), 0x00, 13, 0));
            // Seven channels across this group and the next pass 32 and 0.
            INT_Channels.Add(new INTERN_Channel(bv.eia(56219), bv.eia(49804), 0x00, 32, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56184), bv.eia(49789), 0x00, 32, 0));

            INT_Channels.Add(new INTERN_Channel(bv.eia(49771), bv.eia(49760), 0x00, 32, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56165), bv.eia(49745), 0x00, 32, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(49714), bv.eia(49696), 0x00, 32, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(49665), bv.eia(50172), 0x00, 32, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(50136), bv.eia(50134), 0x00, 32, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(50101), bv.eia(50090), 0x00, 0, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(50074), bv.eia(50067), 0x00, 0, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(50051), bv.eia(50040), 0x00, 0, 0));
            // Three channels in a row pass 22 and 1; one more follows a few lines down.
            INT_Channels.Add(new INTERN_Channel(bv.eia(50024), bv.eia(50030), 0x00, 22, 1));
            INT_Channels.Add(new INTERN_Channel(bv.eia(50003), bv.eia(50006), 0x00, 22, 1));
            INT_Channels.Add(new INTERN_Channel(bv.eia(49979), bv.eia(49983), 0x00, 22, 1));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56128), bv.eia(56134), 0x00, 45, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56117), bv.eia(56106), 0x00, 44, 0));
            // Both strings of this channel come from the same key.
            INT_Channels.Add(new INTERN_Channel(bv.eia(56088), bv.eia(56088), 0x00, 17, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(56082), bv.eia(56077), 0x00, 123, 2));
            INT_Channels.Add(new INTERN_Channel(bv.eia(55547), bv.eia(55539), 0x00, 123, 2));
            INT_Channels.Add(new INTERN_Channel(bv.eia(55534), bv.eia(55526), 0x00, 22, 1));
            INT_Channels.Add(new INTERN_Channel(bv.eia(49965), bv.eia(49956), 0x00, 19, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(55506), bv.eia(55491), 0x00, 0, 0));

            // Two channels pass 100 and 0.
            INT_Channels.Add(new INTERN_Channel(bv.eia(55471), bv.eia(55449), 0x00, 100, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(55437), bv.eia(55431), 0x00, 100, 0));




            // The last four channels: one passes 2 and 1, the other three 0 and 0.
            INT_Channels.Add(new INTERN_Channel(bv.eia(55400), bv.eia(55385), 0x00, 2, 1));
            INT_Channels.Add(new INTERN_Channel(bv.eia(55364), bv.eia(55359), 0x00, 0, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(55341), bv.eia(55333), 0x00, 0, 0));
            INT_Channels.Add(new INTERN_Channel(bv.eia(49939), bv.eia(49930), 0x00, 0, 0));

            // INT_Flags is passed by ref, so the called method may replace the list object itself,
            // not only its contents; a reference to INT_Flags taken before this call could then
            // point to a list this object no longer uses.
            Add_SDM_builtin_ALARMSFLAGS(ref INT_Flags);
            #endregion

            #region Math Channels

            // Eight math channels are created with default constructors and nothing else is set on
            // them here. The gap from ADDR_MATH_CHANNELS (0xD2E0) to ADDR_MATH_1D_TABLES (0xD8E0)
            // is 1536 bytes, 192 per channel.
            Valralio.DataTypes.MATH_Channel mat_c1 = new MATH_Channel();
            MATH_Channels.Add(mat_c1);
            Valralio.DataTypes.MATH_Channel mat_c2 = new MATH_Channel();
            MATH_Channels.Add(mat_c2);
            Valralio.DataTypes.MATH_Channel mat_c3 = new MATH_Channel();
            MATH_Channels.Add(mat_c3);
            Valralio.DataTypes.MATH_Channel mat_c4 = new MATH_Channel();
            MATH_Channels.Add(mat_c4);
            Valralio.DataTypes.MATH_Channel mat_c5 = new MATH_Channel();
            MATH_Channels.Add(mat_c5);
            Valralio.DataTypes.MATH_Channel mat_c6 = new MATH_Channel();
            MATH_Channels.Add(mat_c6);
            Valralio.DataTypes.MATH_Channel mat_c7 = new MATH_Channel();
            MATH_Channels.Add(mat_c7);
            Valralio.DataTypes.MATH_Channel mat_c8 = new MATH_Channel();
            MATH_Channels.Add(mat_c8);

            #endregion

            #region Custom Flags

            // Each of the 16 custom flags gets a one-bit mask 2^i: i = 0 gives 1, i = 3 gives 8, i
            // = 15 gives 32768, the top bit of a ushort. Math.Pow returns a double, and these
            // exact powers of two convert to ushort without loss; at i = 16 the value 65536 would
            // no longer fit in a ushort.
            CUSTOM_Flag fc;

            for (i = 0; i < 16; ++i)
            {
                // The masks are distinct single bits, so any set of these flags can be combined in
                // one 16-bit value; the second argument is 8 for every flag.
                fc = new CUSTOM_Flag((ushort)(Math.Pow(2, i)), 8);
                FLAGS_Custom.Add(fc);
            }
            #endregion

            #region Custom Alarms

            // Custom alarms use the same CUSTOM_Flag type and the same 16 masks but separate
            // objects in a separate list, so alarm bit 0 and flag bit 0 share a mask value, not an
            // instance.
            CUSTOM_Flag ac;

            for (i = 0; i < 16; ++i)
            {
                ac = new CUSTOM_Flag((ushort)(Math.Pow(2, i)), 8);
                ALARMS_Custom.Add(ac);
            }
            #endregion

            #region Device Settings Definition
            // Clears whatever the base constructor may have put in Settings, so the first Add
            // below becomes Settings[0] and every setting's position follows the Add order.
            Settings.Clear();

            // Two constructor shapes are used throughout: a name with a type value, either the
            // literal 0x0000 or a setting_type byte, and a name with a second string and a number.
            // A few second strings recur across many entries.
            Settings.Add(new Valralio_Device_Setting(bv.eia(63234), 0x0000));
            // From here seven groups of three follow the same pattern, type 1, type 1, type 30;
            // the single type-1 entry after them ends the run.
            Settings.Add(new Valralio_Device_Setting(bv.eia(49395), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49374), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49342), setting_type_30));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49296), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49279), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49247), setting_type_30));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49201), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49180), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49660), setting_type_30));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49630), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49597), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49565), setting_type_30));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49535), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49498), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49466), setting_type_30));
            Settings.Add(new Valralio_Device_Setting(bv.eia(49436), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50939), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50907), setting_type_30));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50877), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50840), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50808), setting_type_30));
            // Last entry of the repeating run, type 1 alone.
            Settings.Add(new Valralio_Device_Setting(bv.eia(60801), setting_type_1));
            // Three-argument entries begin; in all of them except one further down, the number is
            // 0 or 0x0000.
            Settings.Add(new Valralio_Device_Setting(bv.eia(50778), bv.eia(50747), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50739), bv.eia(50713), 0x0000));
            // The second string here, key 51108, is shared with three more settings a few lines
            // down.
            Settings.Add(new Valralio_Device_Setting(bv.eia(51121), bv.eia(51108), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51061), bv.eia(51108), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51032), bv.eia(51023), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50407), bv.eia(51108), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50378), bv.eia(51108), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50353), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50321), bv.eia(50289), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50246), bv.eia(50214), 0));
            // Entries typed 0x0000 pass the same value as setting_type_0, which is never used by
            // name in this list.
            Settings.Add(new Valralio_Device_Setting(bv.eia(62880), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(62860), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(62818), bv.eia(62787), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64243), bv.eia(50197), 0));
            // Ten untyped entries follow, interrupted only by one three-argument entry after them.
            Settings.Add(new Valralio_Device_Setting(bv.eia(64145), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64126), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64095), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64060), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64029), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64506), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64475), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64440), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64409), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64390), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(55314), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50565), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50529), 0x0000));

            // setting_type_15 and setting_type_16 are used here and again further down with
            // different names.
            Settings.Add(new Valralio_Device_Setting(bv.eia(64257), setting_type_15));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50511), setting_type_16));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50486), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(50452), 0x0000));

            // Types 1, 3 and 2 are used in that order, a pattern that returns near the end of the
            // list.
            Settings.Add(new Valralio_Device_Setting(bv.eia(63670), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63640), setting_type_3));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63626), setting_type_2));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51954), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51920), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51889), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51870), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51839), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51804), 0x0000));
            // Two three-argument entries, each with a second string not used elsewhere.
            Settings.Add(new Valralio_Device_Setting(bv.eia(60672), bv.eia(51773), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(53969), bv.eia(51748), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63581), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(52219), bv.eia(52187), 0));

            Settings.Add(new Valralio_Device_Setting(bv.eia(52146), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(52119), bv.eia(52187), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(52087), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63525), 0x0000));
            // The second string from key 62829 appears in many entries from here on, always with
            // the number 0 except once.
            Settings.Add(new Valralio_Device_Setting(bv.eia(63489), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63982), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(52040), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63916), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63887), setting_type_3));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63852), bv.eia(62829), 0));
            // Ten consecutive settings share setting_type_4.
            Settings.Add(new Valralio_Device_Setting(bv.eia(63823), setting_type_4));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63788), setting_type_4));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63757), setting_type_4));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65258), setting_type_4));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65227), setting_type_4));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65192), setting_type_4));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65161), setting_type_4));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65142), setting_type_4));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65111), setting_type_4));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65076), setting_type_4));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65045), bv.eia(62829), 0));
            // setting_type_5 is used only here.
            Settings.Add(new Valralio_Device_Setting(bv.eia(65524), setting_type_5));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65493), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65460), setting_type_3));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65429), setting_type_2));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65394), 0x0000));
            // Nine consecutive settings share setting_type_6.
            Settings.Add(new Valralio_Device_Setting(bv.eia(65363), setting_type_6));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65328), setting_type_6));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65297), setting_type_6));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64766), setting_type_6));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64735), setting_type_6));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64700), setting_type_6));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64669), setting_type_6));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64634), setting_type_6));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64603), setting_type_6));
            // From here to setting_type_29, entries mostly alternate: a three-argument entry with
            // the shared second string and 0, then a typed entry with types 8, 10, 12, 13, then 15
            // to 21, then 26 to 29.
            Settings.Add(new Valralio_Device_Setting(bv.eia(64568), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64539), setting_type_8));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65016), setting_type_10));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64985), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64952), setting_type_12));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64921), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64888), setting_type_13));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64857), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64838), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64793), setting_type_15));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64774), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58073), setting_type_16));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58054), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58009), setting_type_17));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57990), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57945), setting_type_18));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57926), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57881), setting_type_19));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57862), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58329), setting_type_20));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58310), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58265), setting_type_21));
            // The only three-argument entry in the list whose number is a setting_type byte rather
            // than 0.
            Settings.Add(new Valralio_Device_Setting(bv.eia(58246), bv.eia(62829), setting_type_22));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58215), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58182), setting_type_26));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58151), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58118), setting_type_27));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57575), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57542), setting_type_28));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57511), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57478), setting_type_29));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57447), bv.eia(62829), 0));
            // Second string from key 57383, used again a few entries down.
            Settings.Add(new Valralio_Device_Setting(bv.eia(57414), bv.eia(57383), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(52009), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51991), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51445), bv.eia(62829), 0));
            // Types 36 and 40 are each used only in this part of the list.
            Settings.Add(new Valralio_Device_Setting(bv.eia(57736), setting_type_36));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51412), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57672), setting_type_40));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57641), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57621), bv.eia(57383), 0x0000));

            // Four settings share the second string from key 59091, which appears again later with
            // another name.
            Settings.Add(new Valralio_Device_Setting(bv.eia(59122), bv.eia(59091), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(59077), bv.eia(59091), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51383), bv.eia(59091), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51348), bv.eia(59091), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(59789), 0x0000));
            // A three-argument entry between untyped ones, with its own second string.
            Settings.Add(new Valralio_Device_Setting(bv.eia(53852), bv.eia(53821), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(59753), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(53785), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(53766), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(54247), 0x0000));


            // A pair of three-argument entries, the first with the shared key 62829.
            Settings.Add(new Valralio_Device_Setting(bv.eia(59734), bv.eia(62829), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(59703), bv.eia(59668), 0x0000));

            // The second string from key 59091 reappears here.
            Settings.Add(new Valralio_Device_Setting(bv.eia(61160), bv.eia(59091), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(61129), bv.eia(51317), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(61069), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(61290), 0x0000));

            #region Inputs calibration
            // Input calibration settings: types 1, 2, 3, 30 and 47 in that order, then one
            // three-argument entry and untyped entries.
            Settings.Add(new Valralio_Device_Setting(bv.eia(51696), setting_type_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51674), setting_type_2));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51652), setting_type_3));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51630), setting_type_30));
            // setting_type_47 is used only here.
            Settings.Add(new Valralio_Device_Setting(bv.eia(51592), setting_type_47));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51573), bv.eia(59277), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51544), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51521), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(51510), 0x0000));

            // Six untyped entries close the list. DEVICE_settings_number, set further down to 250,
            // is a fixed constant and not Settings.Count, so adding or removing entries here does
            // not change it.
            Settings.Add(new Valralio_Device_Setting(bv.eia(55715), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(55680), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(55660), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(55629), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(55594), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(55563), 0x0000));

            #endregion
            #endregion
            /* Create display pages */

            Pages_Selection.Add(new Display_Page_300_500(bv.eia(51487), false, 120, true, bv.eia(51487)));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(51476), 0x00));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(51461), 0x0000));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52981), 0x0000));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52966), 0x0000));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52941), 0x0000));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52914), 0x0000));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52890), 1));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52887), 1));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52876), 1));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52869), 1));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52858), 1));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52851), 1));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52840), 1));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52838), 0x0000));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52811), 0x0000));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52798), 0x0000));
            
            // Pages_Selection is built in a fixed order and each page's settings are added through
            // its index, so inserting a page shifts the index every later cast must use. Indices 0
            // to 5 pass false, the numbers 120 to 125 and true. In most pages the first and last
            // strings come from the same key; indices 3, 4, 7, 8 and 9 use a different last
            // string. Several settings keys with the value 1, such as 52887, 52876 and 52869,
            // recur on pages 0, 1, 3 and 5.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(53287), false, 121, true, bv.eia(53287)));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52770), 0x0000));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52759), 0x0000));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52742), 0x0000));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53225), 0x0000));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53208), 0x0000));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52890), 1));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52887), 1));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52876), 1));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52869), 1));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52858), 1));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52851), 1));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53198), 1));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53191), 1));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53316), 0x0000));

            // Index 2 has four settings, the last being the same key that closes index 1.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(53263), false, 122, true, bv.eia(53263)));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53173), 0x0000));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53153), 0x0000));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53137), 0x0000));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53316), 0x0000));

            // Index 3 passes as its last string the key that index 2 uses for both of its strings.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(53686), false, 123, true, bv.eia(53263)));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53122), 0x0000));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53111), 0x0000));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53093), 0x0000));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53075), 0x0000));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53057), 0x0000));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53045), 0x0000));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53020), 0x0000));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52992), 0x0000));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52468), 0x0000));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52440), 0x0000));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52418), 1));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52887), 1));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52876), 1));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52869), 1));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52414), 1));

            // Index 4 has seven settings, two of them with the value 1.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(52397), false, 124, true, bv.eia(52388)));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52383), 0x0000));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52364), 0x0000));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52345), 0x0000));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52890), 1));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52331), 1));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52313), 0x0000));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52299), 0x0000));

            // Index 5 reuses the first two settings of index 0, both 0; index 0 writes the first
            // as 0x00 and this one as 0x0000, the same value.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(52286), false, 125, true, bv.eia(52286)));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(51476), 0x0000));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(51461), 0x0000));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52838), 0x0000));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52265), 1));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52887), 1));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52876), 1));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52869), 1));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52798), 0x0000));

            // Indices 6 and 7 pass true, the numbers 200 and 201 and false, the reverse of the
            // first six, and get no settings at all.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(60028), true, 200, false, bv.eia(60028)));
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(55066), true, 201, false, bv.eia(13483)));

            // Index 8 passes a sixth argument, true. Its first setting is built from two strings,
            // and all 32 settings after it take the value 1, so the page ends with 33 entries.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(52270), true, 210, false, bv.eia(52243), true));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52238), bv.eia(54420)));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52723), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52717), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52711), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52689), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52683), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52677), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52671), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52649), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52643), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52637), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52630), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52611), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52604), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52585), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52578), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52575), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52552), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52549), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52542), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52523), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52516), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52497), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52490), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52487), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45808), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45805), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45798), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45779), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45772), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45753), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45746), 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45743), 1));

            // Index 9 also passes the sixth argument and starts with the same two-string setting
            // as index 8, then twelve settings in a three-argument form: a name, the number 2 and
            // a second string.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(45720), true, 211, false, bv.eia(45710), true));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(52238), bv.eia(54420)));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45682), 2, bv.eia(57024)));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45678), 2, bv.eia(57009)));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45658), 2, bv.eia(57006)));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45654), 2, bv.eia(56991)));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45634), 2, bv.eia(56972)));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45630), 2, bv.eia(56957)));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45610), 2, bv.eia(56938)));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45606), 2, bv.eia(56923)));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45586), 2, bv.eia(56904)));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(45582), 2, bv.eia(55846)));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(46077), 2, bv.eia(55813)));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(46056), 2, bv.eia(56288)));

            // A new Display_Page_300_500 built from Pages_Selection[0] is added, so Display_Pages
            // holds a different page object from the one in Pages_Selection. It is built after
            // page 0's settings are added.
            this.Display_Pages.Add(new Display_Page_300_500((Display_Page_300_500)this.Pages_Selection[0]));

            // Runs before any address constant or limit below is set, so any ADDR_ or DEVICE_
            // member it reads still holds the value it had before this constructor assigns it.
            Initialise_Display_Pages();

            #region Device Configuration Constants Definition

            // Start addresses of each configuration block; each value is larger than the one
            // before, from 0x0640 to 0xF5B0, and all lie below ADDR_SETTINGS_RANGE_END. The gap to
            // the next address gives the room for a block, and several gaps match counts set
            // further down: 0x0640 to 0x0E40 is 2048 bytes, 8 for each of the 256 parameter
            // limits.
            ADDR_PARAMETER_LIMITS  =  0x0640;
            // 0x0E40 to 0x1E40 is 4096 bytes, 16 for each of the 256 chart labels.
            ADDR_CHART_LABELS      =  0x0E40;
            // 0x1E40 to 0x1E70 is 48 bytes, one per page for DEVICE_max_pages_number = 48.
            ADDR_PAGES_LIST        =  0x1E40;
            // 0x1E70 to 0x20E0 is 624 bytes, 13 per page for 48 pages.
            ADDR_PAGE_NAMES        =  0x1E70;
            ADDR_PAGES_TOTAL       =  0x20E0;
            // 0x20F0 to 0x2CF0 is 3072 bytes, exactly 48 pages times
            // DEVICE_bytes_per_page_configuration = 64.
            ADDR_PAGES_CONFIG      =  0x20F0;
            ADDR_PAGES_CUSTOM_CONFIG = 0x2CF0;
            // 0x41F0 to 0x42E0 is 240 bytes, 12 per dataset for DEVICE_review_datasets_number =
            // 20.
            ADDR_REVIEW_DATASETS   =  0x41F0;
            ADDR_REVIEW_GRAPH_FACTORS=0x42E0;
            ADDR_ECU_CAL_NAMES     =  0x4AE0;
            ADDR_NOTES             =  0x4BA0;
            // 0x4DA0 to 0x5570 is 2000 bytes, 8 per setting for DEVICE_settings_number = 250.
            ADDR_SETTINGS          =  0x4DA0;
            // 0x5570 to 0x5E70 is 2304 bytes, 288 for each of the eight analog inputs; the
            // digitals get 128 bytes (16 each) and the frequency inputs 384 (48 each).
            ADDR_ANALOGS           =  0x5570;
            ADDR_DIGITALS          =  0x5E70;
            ADDR_FREQUENCY         =  0x5EF0;
            ADDR_AUX               =  0x6070;
            ADDR_LEDS              =  0x6090;
            ADDR_INTERNS           =  0x6120;
            // 0x6620 to 0xA620 is 16384 bytes, 64 per item for DEVICE_max_can_rx_items = 256.
            ADDR_CAN_RX            =  0x6620;
            ADDR_CAN_SETUP         =  0xA620;
            // 0xA6A0 to 0xB2A0 is 3072 bytes, 96 per message for DEVICE_max_can_tx_messages = 32.
            ADDR_CAN_TX            =  0xA6A0;
            // Custom RS232 and custom LIN each get 4096 bytes before the next address, 32 per item
            // for the 128 items allowed for each below.
            ADDR_CUSTOM_RS232      =  0xB2A0;
            ADDR_CUSTOM_LIN        =  0xC2A0;
            ADDR_RS232_SETUP       =  0xD2A0;
            ADDR_MATH_CHANNELS     =  0xD2E0;
            ADDR_MATH_1D_TABLES    =  0xD8E0;
            ADDR_MATH_2D_TABLES    =  0xDDE0;
            // 0xE320 to 0xEC20 is 2304 bytes, 144 per flag for 16 custom flags; the custom alarms
            // get 0xEC20 to 0xF320, 1792 bytes or 112 each.
            ADDR_FLAGS_CUSTOM      =  0xE320;
            ADDR_ALARMS_CUSTOM     =  0xEC20;
            ADDR_CAN_RS232_MODES   =  0xF320;
            ADDR_ENG_LOG_PARAMETERS=  0xF330;
            ADDR_LOG_RATES_SETUP   =  0xF3B0;
            // Track data is the last block: from 0xF5B0 up to the range end 0x10000 leaves 2640
            // bytes.
            ADDR_TRACK_DATA        =  0xF5B0;

            // The settings range runs from 0x0000 up to 0x10000, 65536 bytes, and every block
            // address above falls inside it.
            ADDR_SETTINGS_RANGE_START = 0x0000;
            ADDR_SETTINGS_RANGE_END  =  0x10000;

            // ADDR_FILE_DIRECTORY, ADDR_PERFORMANCE and ADDR_OPTIONS all equal the settings range
            // end 0x10000, so those three areas start at the same address.
            ADDR_FILE_DIRECTORY =    0x10000;
            ADDR_PERFORMANCE    =   0x10000;
            // ADDR_ENGINE_LOG lies 0x4000 (16384) bytes above that shared start, and
            // ADDR_INPUTS_CAL_DATA another 0x2000 (8192) bytes above the engine log.
            ADDR_ENGINE_LOG     =   0x14000;
            ADDR_INPUTS_CAL_DATA   = 0x16000;
            ADDR_OPTIONS        =   0x10000;

            #endregion

            #region Engine Log Settlings
            // Offsets inside the engine-log area. Date and time sit at 0x0C, before the counters;
            // ODO, TRIP1 to TRIP4 and ENGHOUR follow in 4-byte steps from 0x10 to 0x24.
            ADDR_ENGINE_LOG_OFFSET_ODO = 0x10;
            ADDR_ENGINE_LOG_OFFSET_TRIP1 = 0x14;
            ADDR_ENGINE_LOG_OFFSET_TRIP2 = 0x18;
            ADDR_ENGINE_LOG_OFFSET_TRIP3 = 0x1C;
            ADDR_ENGINE_LOG_OFFSET_TRIP4 = 0x20;
            ADDR_ENGINE_LOG_OFFSET_ENGHOUR = 0x24;
            ADDR_ENGINE_LOG_OFFSET_DATETIME = 0x0C;
            // The alarms log starts at 0x30 and is given 256 times 16 bytes, so its index sits at
            // 0x30 + 4096 = 0x1030 (4144) and the accumulator 16 bytes later at 0x1040 (4160).
            ADDR_ENGINE_LOG_OFFSET_ALARMS_LOG = 0x30;
            ADDR_ENGINE_LOG_OFFSET_ALARMS_LOG_IDX = 0x30 + 256 * 16;
            ADDR_ENGINE_LOG_OFFSET_ALARMS_ACCU = 0x30 + 256 * 16 + 16;
            // These counts are plain constants set beside the offsets; nothing here computes one
            // from the other.
            DEVICE_alarms_log_cnt = 512;
            DEVICE_alarms_log_accu = 64;

            // MAXMIN at 0x1140 is 256 bytes after the alarms accumulator at 0x1040, and ACCU lies
            // 64 bytes after MAXMIN.
            ADDR_ENGINE_LOG_OFFSET_MAXMIN = 0x1140;
            ADDR_ENGINE_LOG_OFFSET_ACCU = 0x1180;

            // 250 settings at 8 bytes each give the 2000-byte gap between ADDR_SETTINGS and
            // ADDR_ANALOGS.
            DEVICE_settings_number = 250;

            // The log buffer holds 256 entries; the empty index equals the size, so it lies
            // outside the valid indices 0 to 255.
            DEVICE_logbuffer_size = 256;
            DEVICE_logbuffer_empty_index = 256;
            // Set through the type name, so the value is shared by every use of Data_Item in the
            // process, not tied to this configuration object; any later code that assigns it
            // changes it for all of them.
            Data_Item.Logbuffer_empty_position = 256;

            // The flag buffer has the same 256-entry size as the log buffer.
            DEVICE_flagbuffer_size = 256;


            // 256 parameter limits and 256 chart labels match the 8- and 16-byte per-entry sizes
            // derived from the address gaps above.
            DEVICE_display_parameters_limits = 256;

            DEVICE_display_parameter_chart_labels = 256;

            DEVICE_log_graph_factors = 0;

            // 48 pages of 64 configuration bytes give the 3072-byte page configuration block; each
            // page setting takes 2 bytes.
            DEVICE_max_pages_number = 48;
            DEVICE_bytes_per_page_configuration = 64;
            DEVICE_bytes_per_page_setting = 2;
            DEVICE_review_datasets_number = 20;

            // 256 receive items and 32 transmit messages match the 64- and 96-byte per-entry sizes
            // derived from the CAN address gaps.
            DEVICE_max_can_rx_items = 256;
            DEVICE_max_can_tx_messages = 32;

            // 128 receive items each for RS232 and LIN, the counts behind the two 4096-byte custom
            // blocks.
            DEVICE_max_rs232_rx_items = 128;

            DEVICE_max_lin_rx_items = 128;

            DEVICE_display_type = 2;
            // Data_Item.max_log_rate is assigned once, right after, from whatever
            // DEVICE_max_log_rate holds at this point; like the empty position above it is static
            // and shared.
            DEVICE_max_log_rate = 1;
            Data_Item.max_log_rate = DEVICE_max_log_rate;

            DEVICE_variable_logging = true;
            #endregion
        }

        /// <summary>
        /// Runs the initialiser chosen by CAN_Buses[0].rx_mode with bus index 0 and returns its
        /// result. Custom mode 255 empties the receive list, makes the bus editable and returns 1;
        /// any rx_mode without a case leaves the result at 0. With no CAN bus nothing runs and 0 is
        /// returned. Example: rx_mode 12 calls initialise_can_LINK_G4_PLUS(0) and returns whatever
        /// that call returns.
        /// </summary>
        public int initialise_can1_template()
        {
            int ret = 0;

            if (CAN_Buses.Count > 0)
            {
                // rx_mode is read on each call, so the caller sets it before calling; it is not
                // checked here against the bus's protocol_templates list.
                switch (((CAN_Protocol)CAN_Buses[0]).rx_mode)
                {
                    case 1:
                        ret = initialise_can_AEM_INFINITY(0);
                        break;
                    case 2:
                        ret = initialise_can_AEM_SERIES2(0);
                        break;
                    case 3:
                        ret = initialise_can_BMW_DME_DDE(0);
                        break;
                    case 4:
                        ret = initialise_can_DTA_S(0);
                        break;
                    case 5:
                        ret = initialise_can_ECUMASTER(0);
                        break;
                    case 6:
                        ret = initialise_can_EFI_EURO_1_96(0);
                        break;
                    case 7:
                        ret = initialise_can_EFI_EURO4(0);
                        break;
                    case 8:
                        ret = initialise_can_EMTRON(0);
                        break;
                    case 9:
                        ret = initialise_ISO15765(0);
                        break;
                    case 10:
                        ret = initialise_can_HALTECH_V1(0);
                        break;
                    case 11:
                        ret = initialise_can_HALTECH_V2(0);
                        break;
                    case 12:
                        ret = initialise_can_LINK_G4_PLUS(0);
                        break;
                    case 13:
                        ret = initialise_can_MBE_9A(0);
                        break;
                    case 14:
                        ret = initialise_can_MECTRONIK_MKE1(0);
                        break;
                    case 15:
                        ret = initialise_can_MECTRONIK_MKE4(0);
                        break;
                    case 16:
                        ret = initialise_can_MECTRONIK_MKE6(0);
                        break;
                    case 17:
                        ret = initialise_can_MEGASQUIRT(0);
                        break;
                    case 18:
                        ret = initialise_can_Motec_M800_Dataset3(0);
                        break;
                    case 20:
                        ret = initialise_can_MOTEC_M1(0);
                        break;
                    case 21:
                        ret = initialise_can_SC_TORNADO(0);
                        break;
                    case 22:
                        ret = initialise_can_SYBELE(0);
                        break;
                    case 23:
                        ret = initialise_can_syvecs_350Z(0);
                        break;
                    case 24:
                        ret = initialise_can_syvecs_S6plus_997(0);
                        break;
                    case 25:
                        ret = initialise_can_syvecs_GTR(0);
                        break;
                    case 26:
                        ret = initialise_can_syvecs_VALRALIO(0);
                        break;
                    // Custom mode: the receive list is emptied, not rebuilt, so items from a
                    // previous template are dropped and editing starts from an empty list.
                    // CAN_Editable and CAN_Details_Visible are set to 1 here; this method does not
                    // touch them in the numbered cases.
                    case 255:
                        CAN_Protocol can = (CAN_Protocol)CAN_Buses[0];

                        can.rx_list.Clear();

                        can.hardware.CAN_Editable = 1;
                        can.hardware.CAN_Details_Visible = 1;
                        // The name is the same string the constructor gives the template numbered
                        // 255.
                        can.hardware.name = bv.eia(61469);
                        ret = 1;
                        break;

                    default:
                        break;
                }
                // Runs after every branch, default included, so the configuration is recompiled
                // even when rx_mode matched no case.
                Compile_Configuration();
            }
            return ret;
        }

        /// <summary>
        /// Same pattern for the second bus: it needs at least two buses, reads CAN_Buses[1].rx_mode
        /// and passes index 1. Its cases 1 to 5 and 255 are the numbers in bus 2's template list;
        /// other values only recompile and return 0.
        /// </summary>
        public int initialise_can2_template()
        {
            int ret = 0;

            if (CAN_Buses.Count > 1)
            {
                switch (((CAN_Protocol)CAN_Buses[1]).rx_mode)
                {
                    case 1:
                        ret = initialise_can_VALRALIO_KNOCK(1);
                        break;
                    case 2:
                        ret = initialise_can_AEM_4CH_WIDEBAND(1);
                        break;
                    case 3:
                        ret = initialise_can_MOTEC_LTC(1);
                        break;
                    case 4:
                        ret = initialise_can_BOSCH_ABS(1);
                        break;
                    case 5:
                        ret = initialise_can_HP_Powerbox(1);
                        break;
                    // Same custom branch as on the first bus, with the same name string.
                    case 255:
                        CAN_Protocol can = (CAN_Protocol)CAN_Buses[1];

                        can.rx_list.Clear();

                        can.hardware.CAN_Editable = 1;
                        can.hardware.CAN_Details_Visible = 1;
                        can.hardware.name = bv.eia(61469);
                        ret = 1;
                        break;

                    default:
                        break;
                }
                Compile_Configuration();
            }
            return ret;
        }

        /// <summary>
        /// Dispatches on RS232_Buses[0].rx_mode; the case labels are enum members cast to ushort so
        /// they compare against rx_mode as constants. The custom branch mirrors the CAN one,
        /// clearing the receive list, setting RS232_Editable and RS232_Details_Visible and
        /// returning 1. Unmatched modes return 0, and Compile_Configuration runs whenever the bus
        /// exists.
        /// </summary>
        public int initialise_rs232_template()
        {
            int ret = 0;

            if (RS232_Buses.Count > 0)
            {
                switch (((RS232_Protocol)RS232_Buses[0]).rx_mode)
                {
                    case (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_DTA_E48_P8:
                        ret = initialise_rs232_DTA_E48_P8(0);
                        break;
                    case (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_AEM_SERIES2:
                        ret = initialise_rs232_AEM_Series2(0);
                        break;
                    case (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_Link_Vipec:
                        ret = initialise_rs232_link_vipec(0);
                        break;
                    case (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_MOTEC_M4_M48:
                        ret = initialise_rs232_Motec_M4_M48(0);
                        break;
                    case (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_EMU_BLACK:
                        ret = initialise_rs232_ecumaster(0);
                        break;
                    case (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_PECTEL_STACK:
                        ret = initialise_rs232_pectel_stack(0);
                        break;
                    case (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_RACE_TECHNOLOGY:
                        ret = initialise_rs232_race_technology(0);
                        break;
                    // Custom mode empties rx_list rather than loading a template, so editing
                    // starts from no items.
                    case (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_CUSTOM:
                        RS232_Protocol rs232 = (RS232_Protocol)RS232_Buses[0];

                        rs232.rx_list.Clear();

                        rs232.hardware.RS232_Editable = 1;
                        rs232.hardware.RS232_Details_Visible = 1;
                        rs232.hardware.name = bv.eia(61469);
                        ret = 1;
                        break;

                    default:
                        break;
                }
                Compile_Configuration();
            }
            return ret;
        }

        /// <summary>
        /// Only rx_mode 1 has an initialiser; any other value, including the template numbered 0,
        /// only recompiles and returns 0. Unlike the other three template methods there is no
        /// branch that clears rx_list.
        /// </summary>
        public int initialise_lin_template()
        {
            int ret = 0;

            if (LIN_Buses.Count > 0)
            {
                switch (((LIN_Protocol)LIN_Buses[0]).rx_mode)
                {
                    case 1:
                        ret = initialise_lin_flex_fuel(0);
                        break;

                    default:
                        break;
                }
                Compile_Configuration();
            }
            return ret;
        }
        /// <summary>
        /// Named byte values 0 to 56, each equal to its suffix, used as the type argument of
        /// Valralio_Device_Setting. They are static and not readonly, so an assignment to one
        /// anywhere in this class would change that type for every setting built afterwards.
        /// </summary>
        private static byte setting_type_0 = 0;
        private static byte setting_type_1 = 1;
        private static byte setting_type_2 = 2;
        private static byte setting_type_3 = 3;
        private static byte setting_type_4 = 4;
        private static byte setting_type_5 = 5;
        private static byte setting_type_6 = 6;
        private static byte setting_type_7 = 7;
        private static byte setting_type_8 = 8;
        private static byte setting_type_9 = 9;
        private static byte setting_type_10 = 10;
        private static byte setting_type_11 = 11;
        private static byte setting_type_12 = 12;
        private static byte setting_type_13 = 13;
        private static byte setting_type_14 = 14;
        private static byte setting_type_15 = 15;
        private static byte setting_type_16 = 16;
        private static byte setting_type_17 = 17;
        private static byte setting_type_18 = 18;
        private static byte setting_type_19 = 19;
        private static byte setting_type_20 = 20;
        private static byte setting_type_21 = 21;
        private static byte setting_type_22 = 22;
        private static byte setting_type_23 = 23;
        private static byte setting_type_24 = 24;
        private static byte setting_type_25 = 25;
        private static byte setting_type_26 = 26;
        private static byte setting_type_27 = 27;
        private static byte setting_type_28 = 28;
        private static byte setting_type_29 = 29;
        private static byte setting_type_30 = 30;
        private static byte setting_type_31 = 31;
        private static byte setting_type_32 = 32;
        private static byte setting_type_33 = 33;
        private static byte setting_type_34 = 34;
        private static byte setting_type_35 = 35;
        private static byte setting_type_36 = 36;
        private static byte setting_type_37 = 37;
        private static byte setting_type_38 = 38;
        private static byte setting_type_39 = 39;
        private static byte setting_type_40 = 40;
        private static byte setting_type_41 = 41;
        private static byte setting_type_42 = 42;
        private static byte setting_type_43 = 43;
        private static byte setting_type_44 = 44;
        private static byte setting_type_45 = 45;
        private static byte setting_type_46 = 46;
        private static byte setting_type_47 = 47;
        private static byte setting_type_48 = 48;
        private static byte setting_type_49 = 49;
        private static byte setting_type_50 = 50;
        private static byte setting_type_51 = 51;
        private static byte setting_type_52 = 52;
        private static byte setting_type_53 = 53;
        private static byte setting_type_54 = 54;
        private static byte setting_type_55 = 55;
        private static byte setting_type_56 = 56;
        /// <summary>
        /// 1024 times 1024 times 1024 is 1,073,741,824, which fits in int (maximum 2,147,483,647);
        /// twice this value would not.
        /// </summary>
        public static int logging_memory_size = 1024*1024*1024;
        /// <summary>
        /// Public, static and writable, so any code can change this limit, and the change holds for
        /// every instance.
        /// </summary>
        public static int logging_files_limit = 200;
        /// <summary>
        /// 57 names at indices 0 to 56, built once by the static initializer before the type is
        /// first used. If bv.eia throws during that step, the failure surfaces as a
        /// TypeInitializationException and the class cannot be used afterwards.
        /// </summary>
        public static string[] functionnames = 
        {
            bv.eia(24211),
            bv.eia(23973),
            bv.eia(17183),
            bv.eia(17175),
            bv.eia(17163),
            bv.eia(17154),
            bv.eia(16636),
            bv.eia(16628),
            bv.eia(16620),
            bv.eia(16603),
            bv.eia(16598),
            bv.eia(16581),
            bv.eia(16560),
            bv.eia(16557),
            bv.eia(16544),
            bv.eia(16551),
            bv.eia(16528),
            bv.eia(16523),
            bv.eia(16504),
            bv.eia(16499),
            bv.eia(16493),
            bv.eia(16487),
            bv.eia(16469),
            bv.eia(16451),
            bv.eia(16433),
            bv.eia(16431),
            bv.eia(16413),
            bv.eia(16406),
            bv.eia(16385),
            bv.eia(16891),
            bv.eia(16885),
            bv.eia(16864),
            bv.eia(16860),
            bv.eia(16845),
            bv.eia(16826),
            bv.eia(16811),
            bv.eia(16792),
            bv.eia(16791),
            bv.eia(16770),
            bv.eia(16753),
            bv.eia(16748),
            bv.eia(16731),
            bv.eia(16726),
            bv.eia(16709),
            bv.eia(17052),
            bv.eia(16688),
            bv.eia(16685),
            bv.eia(16665),
            bv.eia(16658),
            bv.eia(16652),
            bv.eia(56858),
            bv.eia(46055),
            bv.eia(46025),
            bv.eia(46022),
            bv.eia(46004),
            bv.eia(45989),
            bv.eia(45971)
        };
    }
}
