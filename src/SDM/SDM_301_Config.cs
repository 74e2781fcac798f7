/*
 * Builds the fixed description of one device model on top of Valralio_Config. The constructor sets
 * the device type and fills the lists it inherits: one CAN bus and one RS232 bus with their
 * receive-protocol templates, analogue, digital and frequency inputs, two auxiliary outputs,
 * internal channels, alarm flags, eight math channels, device settings and the list of available
 * display pages. It ends by setting the memory address map and the buffer sizes. The two
 * initialise_*_template methods are called after construction. Each reads rx_mode from bus 0, runs
 * the matching protocol initialiser or sets up the editable custom case, and then calls
 * Compile_Configuration. The template codes given in the constructor must match the case labels in
 * those switches, and many statements reach list entries by a fixed index, so the order of the Add
 * calls is part of what the code relies on.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Valralio.SDM
{
    /// <summary>
    /// Declares no instance fields of its own. Every list and ADDR_/DEVICE_ field it fills
    /// (CAN_Buses, Settings, Pages_Selection and the rest) comes from Valralio_Config, so code
    /// holding a Valralio_Config reference sees exactly what this constructor put there. The
    /// members declared here are the constructor, the two template initialisers and a group of
    /// static byte fields shared by every instance.
    /// </summary>
    public class SDM_301_Config : Valralio_Config
    {
        
        /// <summary>
        /// Takes no arguments, so every instance starts with the same hardware description. The
        /// order of steps matters in three places. Add_SDM300500_Functions runs before any list is
        /// filled. CAN and RS232 templates are added through index 0 right after their bus is
        /// added. Initialise_Display_Pages runs only after Display_Pages has received its first
        /// page. Keep these dependencies in place when reordering blocks.
        /// </summary>
        public SDM_301_Config()
        {
            // The numeric type and its string form are both set before Add_SDM300500_Functions is
            // called, so that call already runs with the type in place.
            device_type = DEVICE_TYPE_SDM301;
            device_type_str = "SDM301";
            // Runs before the buses, inputs, channels and pages below are added. If it adds
            // entries to any list that this constructor also fills, those entries come first, and
            // every fixed-index access below (CAN_Buses[0], RS232_Buses[0], Pages_Selection[n])
            // would then point at a different element.
            Add_SDM300500_Functions();
           
            // Creates the only CAN bus this class sets up, with its hardware port set to 1. The
            // template statements that follow go through CAN_Buses[0] rather than can1, and they
            // reach the bus created here when CAN_Buses is empty before this Add.
            Valralio.DataTypes.CAN_Protocol can1 = new Valralio.DataTypes.CAN_Protocol();
            can1.hardware.CAN_Port = 1;
            // Each template pairs a display name with a numeric code, and these codes are the case
            // labels that initialise_can1_template switches on. The codes are 0 for the "Invalid"
            // entry, 255 for "Custom", then 1 to 18 and 20 to 26 in list order; 19 is used neither
            // here nor in the switch. A template added here without a matching case gets result 0
            // from that method, so a new protocol needs both a template line and a case.
            CAN_Buses.Add(can1);
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Invalid", 0));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Custom", 255));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("AEM Infinity", 1));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("AEM Series 2", 2));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("BMW_DME_DDE", 3));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("DTA S40", 4));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Ecumaster V2", 5));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("EFI Analytics EURO 1096", 6));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("EFI Analytics EuroIV", 7));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Emtron",8));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("ISO15765-4", 9));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Haltech v2", 10));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Haltech v1", 11));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Link G4+", 12));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("MBE 9A", 13));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Mectronik MKE1", 14));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Mectronik MKE4", 15));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Mectronik MKE6", 16));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Megasquirt", 17));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Motec M800 Dataset 3", 18));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Motec M1", 20));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SC Tornado", 21));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SYBELE", 22));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Syvecs 350Z", 23));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Syvecs S6plus (997)", 24));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Syvecs GTR", 25));
            ((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("Syvecs VALRALIO", 26));




            // Builds the RS232 bus the same way as the CAN bus: one protocol object with its
            // hardware port set to 1, added to RS232_Buses and then reached as RS232_Buses[0]. The
            // same condition applies: index 0 is this bus only if the list is empty beforehand.
            Valralio.DataTypes.RS232_Protocol RS1 = new Valralio.DataTypes.RS232_Protocol();
            RS1.hardware.RS232_Port = 1;
            // The RS232 template codes are listed out of numeric order (0, 255, 2, 1, 7, 6, 4, 5,
            // 8, 9, 3), so a template's position in protocol_templates is not its code.
            // initialise_rs232_template compares rx_mode against members of RS232_RX_Mode_Types
            // cast to ushort rather than against literals. Whether a template here reaches its
            // initialiser therefore depends on that enum's values matching these numbers.
            RS232_Buses.Add(RS1);
            ((Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.RS232_RX_Protocol_Template("Invalid", 0));
            ((Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.RS232_RX_Protocol_Template("Custom", 255));
            ((Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.RS232_RX_Protocol_Template("AEM Series 2", 2));
            ((Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.RS232_RX_Protocol_Template("DTA E48+P8", 1));
            ((Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.RS232_RX_Protocol_Template("Ecumaster V1", 7));
            ((Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.RS232_RX_Protocol_Template("MoTeC M4/M48", 6));
            ((Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.RS232_RX_Protocol_Template("InfoBox", 4));
            ((Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.RS232_RX_Protocol_Template("Unknown protocol", 5));
            ((Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.RS232_RX_Protocol_Template("Pectel Stack", 8));
            ((Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.RS232_RX_Protocol_Template("Race Technology", 9));
            ((Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0])).protocol_templates.Add(new Valralio.DataTypes.RS232_RX_Protocol_Template("Gill/Link Vipec",3));






            //Create Analog Input Objects and add to AN_Inputs list
            Valralio.DataTypes.ANALOG_Input a1 = new Valralio.DataTypes.ANALOG_Input();
            // Input numbers count from 1 while pins go downward: input 1 uses pin 11 and input 2
            // uses pin 10. Both analogue inputs set pull_up_available to 1, while pull_up_enabled
            // is left at whatever ANALOG_Input's constructor gives it.
            a1.pin = 11;
            a1.input_number = 1;
            a1.pull_up_available = 1;
            Valralio.DataTypes.ANALOG_Input a2 = new Valralio.DataTypes.ANALOG_Input();
            a2.pin = 10;
            a2.input_number = 2;
            a2.pull_up_available = 1;
            // Each input is fully configured before it is added, and a1 goes in before a2, so
            // AN_Inputs[0] is input 1 and AN_Inputs[1] is input 2, assuming the list was empty
            // beforehand.
            AN_Inputs.Add(a1);
            AN_Inputs.Add(a2);

            //Create Digital Input Objects and add to DI_Inputs list
            Valralio.DataTypes.DIGITAL_Input d1 = new Valralio.DataTypes.DIGITAL_Input();
            // The digital inputs reuse the pin and input numbers of the analogue inputs, so pins
            // 11 and 10 each appear in both AN_Inputs and DI_Inputs as separate objects. Nothing
            // in this class links the two objects for one pin; setting a field on one does not
            // change the other.
            d1.pin = 11;
            d1.input_number = 1;
            d1.pull_up_available = 1;
            
            Valralio.DataTypes.DIGITAL_Input d2 = new Valralio.DataTypes.DIGITAL_Input();
            d2.pin = 10;
            d2.input_number = 2;
            d2.pull_up_available = 1;
            DI_Inputs.Add(d1);
            DI_Inputs.Add(d2);

            //Create Frequency Input Objects and add to FREQ_Inputs list
            Valralio.DataTypes.FREQUENCY_Input f1 = new Valralio.DataTypes.FREQUENCY_Input();
            // Only input 1 on pin 11 gets a frequency object, so pin 11 is described three times
            // (analogue, digital and frequency) and pin 10 twice. Unlike the analogue and digital
            // inputs, this one sets both pull-up fields to 0 explicitly rather than relying on
            // defaults.
            f1.pin = 11;
            f1.input_number = 1;
            f1.pull_up_available = 0;   //Turn off pull-up configuration
            f1.pull_up_enabled = 0;     //Turn off pull-up

            FREQ_Inputs.Add(f1);
           

            //Create AUX Output Objects and add to AUX_Outputs list
            Valralio.DataTypes.AUX_Output o1 = new Valralio.DataTypes.AUX_Output();
            // Output numbers 1 and 2 map to pins 21 and 22, which no input above uses. Both
            // outputs set is_high_side to false explicitly.
            o1.output_number = 1;
            o1.pin = 21;
            o1.is_high_side = false;

            Valralio.DataTypes.AUX_Output o2 = new Valralio.DataTypes.AUX_Output();
            o2.output_number = 2;
            o2.pin = 22;
            o2.is_high_side = false;
            // Added in output-number order, so AUX_Outputs[0] is output 1 on pin 21 and
            // AUX_Outputs[1] is output 2 on pin 22.
            AUX_Outputs.Add(o1);
            AUX_Outputs.Add(o2);

            //Add Intern Channels
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("AC", "AC", (byte)0, (byte)24, (byte)0));
            // Each internal channel takes a name, a second string and three byte values, and takes
            // its position in INT_Channels from the order of these calls. The list is not sorted
            // or grouped; the GPS entries, for example, are split between the two blocks, so code
            // that needs a particular channel must not assume a neighbour.
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("Date", "Date", (byte)0, (byte)0, (byte)0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("GPS fix", "GPS fix", (byte)0, (byte)119, (byte)2));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("GPS sats", "GPS sats", (byte)0, (byte)119, (byte)2));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("HTV1", "HTV1", (byte)0, (byte)118, (byte)2));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("Millisecond", "Millisecond", (byte)0, (byte)128, (byte)0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("Minute", "Minute", (byte)0, (byte)48, (byte)0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("Hour", "Hour", (byte)0, (byte)48, (byte)0));
            
            
            // Besides this entry and the last one, every call passes the same text for both
            // strings. Here the second string is shortened to "GPS long", and the last entry uses
            // "Intern ch 14". A change to either string should be made deliberately.
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("GPS longitude", "GPS long", (byte)0, (byte)0, (byte)0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("GPS course", "GPS course", (byte)0, (byte)29, (byte)1));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("Accel Updates", "Accel Updates", (byte)0, (byte)19, (byte)3));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("GPS altitude", "GPS altitude", (byte)0, (byte)29, (byte)1));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("GPS latitude", "GPS latitude", (byte)0, (byte)0, (byte)0));
            // This is the fourteenth and last internal channel, so its 1-based position matches
            // the number in its name. Below, INT_Flags is passed by ref to
            // Add_SDM_builtin_ALARMSFLAGS, which lets that method replace the list object itself,
            // not only add to it. A reference to INT_Flags taken before that call may therefore
            // differ from the one stored afterwards.
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel("Intern channel 14", "Intern ch 14", (byte)0, (byte)29, (byte)4));
            
            //Add builtin alarm flags
            Add_SDM_builtin_ALARMSFLAGS(ref INT_Flags);


            //Add MATH Channels ( A - H) 
            Valralio.DataTypes.MATH_Channel m_a = new Valralio.DataTypes.MATH_Channel();
            // Eight MATH_Channel objects are created with their default constructor and differ
            // only by their position in MATH_Channels. The locals m_a to m_h are not used again
            // after their Add, so by the comment above position 0 is channel A and position 7 is
            // channel H; adding or removing one shifts every letter after it.
            MATH_Channels.Add(m_a);

            Valralio.DataTypes.MATH_Channel m_b = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(m_b);

            Valralio.DataTypes.MATH_Channel m_c = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(m_c);
            
            Valralio.DataTypes.MATH_Channel m_d = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(m_d);

            Valralio.DataTypes.MATH_Channel m_e = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(m_e);

            Valralio.DataTypes.MATH_Channel m_f = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(m_f);

            Valralio.DataTypes.MATH_Channel m_g = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(m_g);

            Valralio.DataTypes.MATH_Channel m_h = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(m_h);

            //Add Settings
            Settings.Add(new Valralio_Device_Setting("Front left wheel speed", 0));
            // Settings are appended in a fixed order, so each setting's index in Settings comes
            // only from its position among these calls. Inserting or removing a line shifts every
            // later index. The same description text appears on several entries, so a setting
            // cannot be located reliably by its text; use its position instead.
            Settings.Add(new Valralio_Device_Setting("Rear left shock output", _1));
            Settings.Add(new Valralio_Device_Setting("Rear left wheel speed", _1));
            Settings.Add(new Valralio_Device_Setting("Front right shock output", _1));
            Settings.Add(new Valralio_Device_Setting("Front right wheel speed", _1));
            Settings.Add(new Valralio_Device_Setting("Rear right shock output", _1));
            Settings.Add(new Valralio_Device_Setting("Rear right shock output", _1));
            Settings.Add(new Valralio_Device_Setting("Front left brake speed", _1));
            Settings.Add(new Valralio_Device_Setting("Driveshaft speed", _1));
            // Some entries pass a second string before the numeric value. Which
            // Valralio_Device_Setting constructor that selects, and what is done with the second
            // string, is decided in that class, not here.
            Settings.Add(new Valralio_Device_Setting("CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", "CAN BUS:The SDM will transmit the active display page.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:The SDM will transmit using this CAN id.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:The SDM will transmit this high byte first.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:The SDM will transmit this low byte first.", "CAN BUS:The SDM will transmit using this CAN id.", 0));
            Settings.Add(new Valralio_Device_Setting("The number of selected digital inputs that are pulled to ground to start logging, 0 = disabled.", "CAN BUS:The SDM will repeat this message at the following rate.", 0));
            Settings.Add(new Valralio_Device_Setting("The selected analogue input that will initiate logging if it rises above the trigger voltage.", 0));
            Settings.Add(new Valralio_Device_Setting("The analogue input number to trigger logging when it falls below the voltage specified.", 0));
            Settings.Add(new Valralio_Device_Setting("The analogue input number to trigger logging when it falls below the voltage specified.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:The first page transmitted in each packet", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:The number of pages which will be transmitted in each transmission cycle", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:The SDM will transmit using these CANd params.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:this bit describes the illumination status byte.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:this bit describes the illumination status byte.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:this bit describes the illumination status byte.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:this bit describes the illumination status byte.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:this bit describes the illumination status byte.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:this bit describes the illumination status byte.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:this bit describes the illumination status byte.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:this bit describes the illumination status byte.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:The SDM will transmit this high byte first.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN BUS:The SDM will transmit this low byte first.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this high byte last.", "CAN BUS:The SDM will transmit the rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this low byte last.", "CAN 2.0B BUS:The SDM will transmit this high byte first", 0));
            Settings.Add(new Valralio_Device_Setting("CAN m5 BUS:This is the channels which will be transmitted in each packet.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this low byte last.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this message every set number of milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this message every set number of milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN m6 BUS:This is the channels which will be transmitted in each packet.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this high byte last.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this low byte last.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this message every set number of milliseconds.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            // _3 and the other _N arguments are the static byte fields declared at the end of this
            // class, each holding the number in its name. For example, this call passes 3 with
            // static type byte, while neighbouring calls pass the int literal 0.
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this message every set number of milliseconds.", _3));
            Settings.Add(new Valralio_Device_Setting("CAN m8 BUS:This is the channels which will be transmitted in each packet.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this high byte last.", _4));
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this low byte last.", _4));
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this message every set number of milliseconds.", _4));
            Settings.Add(new Valralio_Device_Setting("CAN 2.0B BUS:The SDM will transmit this message every set number of milliseconds.", _4));
            Settings.Add(new Valralio_Device_Setting("Custom Rx Protocol:This is the channels which will be received in each datagram.", _4));
            Settings.Add(new Valralio_Device_Setting("CAN m2.5 BUS:This will affect whether the datagram is validated using the message content or the message data", _4));
            Settings.Add(new Valralio_Device_Setting("CAN m2.5 BUS:This is the high byte of the of the message content against which the incoming datagram is matched", _4));
            Settings.Add(new Valralio_Device_Setting("CAN m2.5 BUS:The SDM will transmit this high byte last.", _4));
            Settings.Add(new Valralio_Device_Setting("CAN m2.5 BUS:This is the low byte of the of the message content against which the incoming datagram is matched", _4));
            Settings.Add(new Valralio_Device_Setting("CAN m3 BUS:The SDM will transmit this high byte last.", _4));
            Settings.Add(new Valralio_Device_Setting("CAN m3 BUS:The SDM will transmit this low byte last.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN m3 BUS:The SDM will transmit this message every set number of milliseconds.", _5));
            Settings.Add(new Valralio_Device_Setting("CAN m3 BUS:The SDM will transmit this message every set number of milliseconds.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN m4 BUS:The SDM will transmit this high byte last.", _3));
            Settings.Add(new Valralio_Device_Setting("CAN m4 BUS:The SDM will transmit this low byte last.", _2));
            Settings.Add(new Valralio_Device_Setting("CAN m4 BUS:The SDM will transmit this message every set number of milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN m4 BUS:The SDM will transmit this message every set number of milliseconds.", _6));
            Settings.Add(new Valralio_Device_Setting("CAN m5 BUS:The SDM will transmit this high byte last.", _6));
            Settings.Add(new Valralio_Device_Setting("CAN m5 BUS:The SDM will transmit this low byte last.", _6));
            Settings.Add(new Valralio_Device_Setting("CAN m5 BUS:The SDM will transmit this message every set number of milliseconds.", _6));
            Settings.Add(new Valralio_Device_Setting("CAN m5 BUS:The SDM will transmit this message every set number of milliseconds.", _6));
            Settings.Add(new Valralio_Device_Setting("CAN m6 BUS:The SDM will transmit this high byte last.", _6));
            Settings.Add(new Valralio_Device_Setting("CAN m6 BUS:The SDM will transmit this low byte last.", _6));
            Settings.Add(new Valralio_Device_Setting("CAN m6 BUS:The SDM will transmit this message every set number of milliseconds.", _6));
            Settings.Add(new Valralio_Device_Setting("CAN m6 BUS:The SDM will transmit this message every set number of milliseconds.", _6));
            Settings.Add(new Valralio_Device_Setting("CAN m7 BUS:The SDM will transmit this high byte last.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN m7 BUS:The SDM will transmit this low byte last.", _7));
            Settings.Add(new Valralio_Device_Setting("CAN m7 BUS:The SDM will transmit this message every set number of milliseconds.", _8));
            Settings.Add(new Valralio_Device_Setting("CAN m7 BUS:The SDM will transmit this message every set number of milliseconds.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN m8 BUS:The SDM will transmit this high byte last.", _9));
            Settings.Add(new Valralio_Device_Setting("CAN m8 BUS:The SDM will transmit this low byte last.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN m8 BUS:The SDM will transmit this message every set number of milliseconds.", _10));
            Settings.Add(new Valralio_Device_Setting("CAN m8 BUS:The SDM will transmit this message every set number of milliseconds.", 0));
            
            Settings.Add(new Valralio_Device_Setting("CAN m9 BUS:The SDM will accept a datagram with any id when enabled.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("CAN m9 BUS:The SDM will discard a datagram with any id when enabled.", _11));
            Settings.Add(new Valralio_Device_Setting("RS232 BUS: Enable this option to enable custom message assembly.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("RS232 BUS: Select no parity to use with the RS232 BUS.", _12));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M3 Sensor: Can be enabled to calculate the amount of fuel that should be added or removed from the cylinders after a gear shift only for the Ernst Sequential gearboxes", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M3 Sensor: Can be enabled to calculate the amount of ignition timing that should be subtracted from the ignition map off of a trigger of this input.", _13));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M4 Sensor: Can be enabled to calculate the amount of ignition timing that should be subtracted from the ignition map off of a trigger of this input.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper IP Sensor: Can be enabled to calculate the amount of fuel that should be added or removed from the cylinders after a gear shift only for the Ernst Sequential gearboxes", _14));
            Settings.Add(new Valralio_Device_Setting("Damper LF Sensor: Can be enabled to calculate the amount of fuel that should be added or removed from the cylinders after a gear shift only for the Ernst Sequential gearboxes", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper LR Sensor: Can be enabled to calculate the amount of fuel that should be added or removed from the cylinders after a gear shift only for the Ernst Sequential gearboxes", _15));
            Settings.Add(new Valralio_Device_Setting("Damper RF Sensor: Can be enabled to calculate the amount of fuel that should be added or removed from the cylinders after a gear shift only for the Ernst Sequential gearboxes", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper RR Sensor: Can be enabled to calculate the amount of fuel that should be added or removed from the cylinders after a gear shift only for the Ernst Sequential gearboxes", _16));
            Settings.Add(new Valralio_Device_Setting("Damper RR Sensor: Can be enabled to calculate the amount of fuel that should be added or removed from the cylinders after a gear shift only for the Ernst Sequential gearboxes", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M3 Sensor: When the combined pulse per revolution average exceeds the setpoint multiply the Engine fuel charge multiplier to reach the setpoint.", _17));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M3 Sensor: When the combined pulse per revolution average falls below the setpoint divide the Engine fuel charge multiplier to reach the setpoint.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", _18));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M3 Sensor: When the SDM enters zero position add the setpoint to the ignition when the zero position activity timer has passed this setpoint.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            // From here some entries pass plain int literals (22, 23, 24, 25, 32, 36) instead of
            // the _N byte fields. The argument type therefore differs between the two styles,
            // which matters only if Valralio_Device_Setting declares separate overloads for byte
            // and int.
            Settings.Add(new Valralio_Device_Setting("Damper Laser M3 Sensor: When the SDM enters zero position add the setpoint to the ignition until the absolute pulse per revolution change exceeds this setpoint value.", 22));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M4 Sensor: When the SDM enters zero position add the setpoint to the ignition when the zero position activity timer has passed this setpoint.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M4 Sensor: When the SDM enters zero position add the setpoint to the ignition until the absolute pulse per revolution change exceeds this setpoint value.", 23));
            Settings.Add(new Valralio_Device_Setting("Damper IP Sensor: When the combined pulse per revolution average exceeds the setpoint multiply the Engine fuel charge multiplier to reach the setpoint.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper IP Sensor: When the combined pulse per revolution average falls below the setpoint divide the Engine fuel charge multiplier to reach the setpoint.", 24));
            Settings.Add(new Valralio_Device_Setting("Damper LF Sensor: When the combined pulse per revolution average exceeds the setpoint multiply the Engine fuel charge multiplier to reach the setpoint.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper LF Sensor: When the combined pulse per revolution average falls below the setpoint divide the Engine fuel charge multiplier to reach the setpoint.", 25));
            Settings.Add(new Valralio_Device_Setting("Damper LR Sensor: When the combined pulse per revolution average exceeds the setpoint multiply the Engine fuel charge multiplier to reach the setpoint.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper LR Sensor: When the combined pulse per revolution average falls below the setpoint divide the Engine fuel charge multiplier to reach the setpoint.", "CAN BUS:The SDM will transmit the message id.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper RF Sensor: When the combined pulse per revolution average exceeds the setpoint multiply the Engine fuel charge multiplier to reach the setpoint.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper RF Sensor: When the combined pulse per revolution average falls below the setpoint divide the Engine fuel charge multiplier to reach the setpoint.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper RR Sensor: When the combined pulse per revolution average exceeds the setpoint multiply the Engine fuel charge multiplier to reach the setpoint.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper RR Sensor: When the combined pulse per revolution average falls below the setpoint divide the Engine fuel charge multiplier to reach the setpoint.", 32));
            Settings.Add(new Valralio_Device_Setting("Damper IP Sensor: When the SDM enters zero position add the setpoint to the ignition when the zero position activity timer has passed this setpoint.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper IP Sensor: When the SDM enters zero position add the setpoint to the ignition until the absolute pulse per revolution change exceeds this setpoint value.", 36));
            Settings.Add(new Valralio_Device_Setting("Damper LF Sensor: When the SDM enters zero position add the setpoint to the ignition when the zero position activity timer has passed this setpoint.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper LF Sensor: When the SDM enters zero position add the setpoint to the ignition until the absolute pulse per revolution change exceeds this setpoint value.", "CAN BUS:The SDM will transmit the message id.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper LR Sensor: When the SDM enters zero position add the setpoint to the ignition when the zero position activity timer has passed this setpoint.", "CAN m2.5 BUS:This enables the CAN transmission", 0));
            Settings.Add(new Valralio_Device_Setting("Damper LR Sensor: When the SDM enters zero position add the setpoint to the ignition until the absolute pulse per revolution change exceeds this setpoint value.", "CAN m2.5 BUS:This enables the CAN transmission", 0));
            Settings.Add(new Valralio_Device_Setting("Damper RF Sensor: When the SDM enters zero position add the setpoint to the ignition when the zero position activity timer has passed this setpoint.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper RF Sensor: When the SDM enters zero position add the setpoint to the ignition until the absolute pulse per revolution change exceeds this setpoint value.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper RR Sensor: When the SDM enters zero position add the setpoint to the ignition when the zero position activity timer has passed this setpoint.", "CAN m2.5 BUS:The SDM will transmit this low byte last.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper RR Sensor: When the SDM enters zero position add the setpoint to the ignition until the absolute pulse per revolution change exceeds this setpoint value.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M3 Sensor: Multiplier that will be calculated during gear changes as the laser distance changes and will be multiplied by the calculated fuel charge in the cylinder.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M3 Sensor: Multiplier that will be calculated during gear changes as the laser distance changes and will be multiplied by the calculated fuel charge in the cylinder.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M3 Sensor: Multiplier that will be calculated during gear changes as the laser distance changes and will be multiplied by the calculated fuel charge in the cylinder.", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds.", 0));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M4 Sensor: Multiplier that will be calculated during gear changes as the laser distance changes and will be multiplied by the calculated fuel charge in the cylinder.", "CAN 2.0B BUS:The SDM will transmit this low byte first", 0));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M4 Sensor: Multiplier that will be calculated during gear changes as the laser distance changes and will be multiplied by the calculated fuel charge in the cylinder.", "CAN m2.5 BUS:This enables the CAN transmission", 0));
            Settings.Add(new Valralio_Device_Setting("Damper Laser M4 Sensor: Multiplier that will be calculated during gear changes as the laser distance changes and will be multiplied by the calculated fuel charge in the cylinder.", "CAN m3 BUS:The SDM will transmit this high byte first.", 0));
            // This is the last setting added here. DEVICE_settings_number, assigned further down,
            // is an independent constant and is not computed from Settings.Count, so adding or
            // removing settings does not change it.
            Settings.Add(new Valralio_Device_Setting("Damper IP Sensor: Multiplier that will be calculated during gear changes as the laser distance changes and will be multiplied by the calculated fuel charge in the cylinder.", 0));





            // Each page is added to Pages_Selection and its page settings are then attached by
            // casting Pages_Selection[i], where i must equal the number of pages added before it.
            // For example, "Shock Absorbers" is the seventh Add, so its settings go to index 6
            // even though its third constructor argument is 15. Inserting a page anywhere means
            // renumbering every later cast index.
            Pages_Selection.Add(new Display_Page_300_500("Standard screen 1", false, 0, true, "Standard screen 1"));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo needle", "Engine Speed"));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("RPM needle", "Driveshaft Speed"));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Time units", 1));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo gauge units", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Alarms mode", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Display item 1", "VSS"));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Display item 1 size", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Display item 2", "VSS"));
            // This entry shares its first string with index 0. The third argument (1 here, 0
            // there) and the last string ("T3" versus "Standard screen 1") differ, so the first
            // string alone does not tell the two pages apart.
            Pages_Selection.Add(new Display_Page_300_500("Standard screen 1", false, 1, true, "T3"));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo gauge units", 0));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Tacho gauge mode", 0));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo display mode", 0));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Tacho display mode", 0));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("RPM units", 0));
            Pages_Selection.Add(new Display_Page_300_500("Standard screen 2", false, 2, true, "T2"));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo gauge units", 0));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Tacho gauge mode", 0));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo decimal places", 1));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Tacho decimal places", 1));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Tacho display mode", 0));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("RPM units", 0));
            // Index 3 starts its settings with the same four labels and values as index 0 (both
            // needles, time units and speedo gauge units) and then diverges with its logging and
            // left-side items. Index 4 below starts the same way too.
            Pages_Selection.Add(new Display_Page_300_500("Standard screen 3", false, 3, true, "Dashboard 1"));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo needle", "Engine Speed"));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("RPM needle", "Driveshaft Speed"));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Time units", 1));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo gauge units", 0));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Logging mode", 0));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Left side top item", 0));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Left side middle item top", 0));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Left side middle item bottom", 0));
            Pages_Selection.Add(new Display_Page_300_500("GPS analysis", false, 4, true, "Tracking"));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo needle", "Engine Speed"));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("RPM needle", "Driveshaft Speed"));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Time units", 1));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo gauge units", 0));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Tacho display mode", 0));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("RPM units", 0));
            // Page setting values are strings on some pages and numbers on others, even for the
            // same label. "Speedo needle" is "Engine Speed" on indexes 0, 3 and 4 but 0 here. The
            // Valralio_Display_Page_Setting_300_500 overload chosen follows the argument's type.
            Pages_Selection.Add(new Display_Page_300_500("AFR set point", false, 5, true, "User Defined 0"));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo needle", 0));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Time units", 1));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo gauge units", 0));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Speedo display mode", 0));
            // This is the seventh page, so its settings below are attached through index 6, while
            // 15 is only the value passed as the third argument. The same gap appears for the next
            // two pages: index 7 passes 12 and index 8 passes 9.
            Pages_Selection.Add(new Display_Page_300_500("Shock Absorbers", false, 15, true, "Shock Absorbers"));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Style", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 2", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 2 Units", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 2 Size", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 1", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Shock Absorber gauge units", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 1 Units", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 1 Size", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 3 Units", 0));
            // The item labels are added out of numeric order ("Item 8" first, "Item 14" last, with
            // no "Item 1"), so a setting's place in this page's list comes from the order of these
            // calls and not from the number in its label. All eighteen settings use the value 1.
            Pages_Selection.Add(new Display_Page_300_500("Two 3D gauges", false, 12, true, "Two 3D gauges"));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 8", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Style A", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Style B", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Style C", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Style D", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Style E", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 3", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 4", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 12", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 2", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 11", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 10", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 5", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 6", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 7", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 9", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 13", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item 14", 1));
            // Some labels on this page are bare digits ("1" to "6") and "Item style" appears
            // twice. Lookups on this page by label text would be ambiguous, so position in
            // Settings is the dependable key.
            Pages_Selection.Add(new Display_Page_300_500("3D Gauges", false, 9, true, "Test Page"));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Set to 0 after log", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item style", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Units", 0));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Positive position", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Graph position", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("5", 0));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item style", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Negative position", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("1", 0));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item style C", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("2", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item style D", 0));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("3", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item style E", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("4", 0));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item style F", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item position F", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("6", 0));
            // Indexes 9 to 12 get no page settings. From this page on, the second constructor
            // argument is true, whereas every earlier page passes false. The fourth argument is
            // true for this page and false from the next one onward.
            Pages_Selection.Add(new Display_Page_300_500("ECU Cal Data", true, 60, true, "ECU Cal Data"));
            Pages_Selection.Add(new Display_Page_300_500("Analogue Inputs", true, 16, false, "Analogue Inputs"));
            Pages_Selection.Add(new Display_Page_300_500("CAN Messages", true, 201, false, "Test CAN1"));
            Pages_Selection.Add(new Display_Page_300_500("Valralio Dashboard", true, 22, false, "TEST Dashboard"));
            // This is index 13, the only page between 9 and 16 that receives settings. Its entries
            // alternate Item_gauge_n and Item_text_n. After the first two, every value is the
            // inherited OBD_PARAMS member, whose type decides which setting constructor is used.
            Pages_Selection.Add(new Display_Page_300_500("Shock Absorbers and Wheels", true, 23, false, "Shock Absorbers and Wheels"));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_1", "FL"));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Show frequency inputs", "CAN BUS:The SDM will transmit this CAN message day=always and at the following rate in milliseconds."));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_1", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_2", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_2", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_3", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_3", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_4", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_4", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_5", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_5", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_6", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_6", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_7", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_7", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_8", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_8", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_9", OBD_PARAMS));
            // Indexes 14 to 16 are added without page settings. They follow the pattern begun at
            // index 9: second argument true, fourth argument false.
            Pages_Selection.Add(new Display_Page_300_500("OBD Live data", true, 50, false, "OBD LIVE DATA"));
            Pages_Selection.Add(new Display_Page_300_500("TEST Dashboard", true, 200, false, "TEST Dashboard"));
            Pages_Selection.Add(new Display_Page_300_500("Custom Dashboard", true, 40, false, "Custom Dashboard"));
            // Only this page and the next one pass a sixth argument (true), so they use a
            // different Display_Page_300_500 constructor from every other page. This page's
            // settings are attached through index 17.
            Pages_Selection.Add(new Display_Page_300_500("Dashboard 1", true, 210, false, "Dashboard 1", true));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Logging mode", "Default"));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_1", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_1", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_2", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_2", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_3", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_3", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_4", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_4", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_5", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_5", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_6", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_6", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_7", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_7", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_gauge_8", 1));
            ((Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Item_text_8", 1));
            // Index 18. Apart from its first entry, each setting here uses the three-argument
            // form: a label, the number 2 and a string value such as "Analogue_1" or "KPH". The
            // label groups item_1 to item_3 each carry source, selection and setting fields, with
            // unit fields only for items 1 and 2.
            Pages_Selection.Add(new Display_Page_300_500("Dashboard 2", true, 211, false, "Dashboard 2", true));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Logging mode", "Default"));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Select item 1", 2, "Engine speed"));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("item_1_source", 2, "Analogue"));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("item_1_selection", 2, "Analogue_1"));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("item_1_setting", 2, "AFR set point"));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("item_1_units", 2, "AFR"));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("item_2_source", 2, "GPS"));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("item_2_selection", 2, "GPS speed"));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("item_2_setting", 2, "VSS"));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("item_2_units", 2, "KPH"));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("item_3_source", 2, "CPUIO"));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("item_3_selection", 2, "ShiftButton_up"));
            ((Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500("item_3_setting", 2, "Fuel_PW"));
            // Display_Pages receives a new page object built from Pages_Selection[0], not that
            // entry itself, so the two lists hold different page objects. The "as" cast yields
            // null if element 0 is not a Display_Page_300_500; what the constructor does with null
            // is decided in that class.
            this.Display_Pages.Add(new Display_Page_300_500(Pages_Selection[0] as Display_Page_300_500));
            // Called only after Display_Pages holds the page added above, so it never runs on an
            // empty Display_Pages as built here.
            Initialise_Display_Pages();



            // Start offsets of each block in the device's memory map, written in hex. The gap from
            // one start to the next gives a block's size. For example, ADDR_PARAMETER_LIMITS minus
            // ADDR_SETTINGS is 0x0640, which is 1600 bytes, or 8 bytes for each of the 200
            // DEVICE_settings_number entries set below.
            ADDR_SETTINGS = 0x0000;
            ADDR_PARAMETER_LIMITS = 0x0640;
            // Chart labels start 0x200 (512) bytes after parameter limits, which is 4 bytes for
            // each of the 128 DEVICE_display_parameters_limits. The next gap, to ADDR_PAGES_LIST,
            // is 0x400 (1024) bytes, which is 8 bytes for each of the 128
            // DEVICE_display_parameter_chart_labels.
            ADDR_CHART_LABELS = 0x0840;
            ADDR_PAGES_LIST = 0x0c40;
            ADDR_PAGES_CONFIG = 0x0C60;
            ADDR_PAGES_TOTAL = 0x0F50;
            ADDR_REVIEW_DATASETS = 0x0F60;
            ADDR_REVIEW_GRAPH_FACTORS = 0x1200;
            // The analogue, digital and aux blocks sit next to each other. Analogues span 0x1540 -
            // 0x1420 = 0x120 (288) bytes, digitals 0x50 (80) bytes and aux 0x60 (96) bytes before
            // ADDR_PAGE_NAMES.
            ADDR_ANALOGS = 0x1420;
            ADDR_DIGITALS = 0x1540;
            ADDR_AUX = 0x1590;
            ADDR_PAGE_NAMES = 0x15F0;
            // The CAN receive block runs from 0x1730 to 0x3730, 0x2000 (8192) bytes, which is 32
            // bytes for each of the 256 DEVICE_max_can_rx_items assigned below. Changing either
            // value without the other changes that per-item share.
            ADDR_CAN_RX = 0x1730;
            ADDR_CAN_SETUP = 0x3730;
            // The CAN transmit block spans 0x3A70 - 0x3770 = 0x300 (768) bytes, which is 48 bytes
            // for each of the 16 DEVICE_max_can_tx_messages.
            ADDR_CAN_TX = 0x3770;
            ADDR_INTERNS = 0x3A70;
            // The custom RS232 block spans 0x4D00 - 0x3D00 = 0x1000 (4096) bytes, which is 32
            // bytes for each of the 128 DEVICE_max_rs232_rx_items.
            ADDR_CUSTOM_RS232 = 0x3D00;
            ADDR_RS232_SETUP = 0x4D00;
            ADDR_ECU_CAL_NAMES = 0x4D20;
            ADDR_NOTES = 0x4DE0;
            ADDR_CAN_RS232_MODES = 0x4FF0;
            // Assignment order is not address order. ADDR_MATH_CHANNELS (0x4E60) lies between
            // ADDR_NOTES (0x4DE0) and ADDR_CAN_RS232_MODES (0x4FF0) even though it is assigned
            // after both. Check neighbours by value, not by line position, when moving a block.
            ADDR_MATH_CHANNELS = 0x4E60;
            ADDR_FREQUENCY = 0x5000;
            ADDR_ALARMS_CUSTOM = 0x8000;
            // The three offsets are consecutive single bytes, 0x7FB0, 0x7FB1 and 0x7FB2, one for
            // each axis in the order long, lat, vert.
            ADDR_ACCEL_OFFSET_LONG = 0x7FB0;
            ADDR_ACCEL_OFFSET_LAT = 0x7FB1;
            ADDR_ACCEL_OFFSET_VERT = 0x7FB2;

            DEVICE_settings_number = 200;
            // The empty index, 128, is at least as large as the 126-entry log buffer size, so it
            // never equals a valid index 0 to 125 into a buffer of that size.
            DEVICE_logbuffer_size = 126; // logbuffer[126]
            DEVICE_logbuffer_empty_index = 128;
            // This assigns a static member through the Data_Item type name, so the value applies
            // to every Data_Item in the process, not only those tied to this configuration.
            // Constructing any instance of this class resets it to 128.
            Valralio.DataTypes.Data_Item.Logbuffer_empty_position = 128;
            DEVICE_flagbuffer_size = 128;
            DEVICE_display_parameters_limits = 128;
            DEVICE_display_parameter_chart_labels = 128;
            DEVICE_log_graph_factors = 00;
            // With 24 pages at 18 bytes of configuration each, a full page set needs 24 × 18 = 432
            // bytes. Each page setting occupies DEVICE_bytes_per_page_setting, that is 1 byte.
            DEVICE_max_pages_number = 24;
            DEVICE_bytes_per_page_configuration = 18;
            DEVICE_bytes_per_page_setting = 1;
            DEVICE_review_datasets_number = 20;

            // These item limits are the counts used in the address-gap examples above: 256 CAN
            // receive items, 16 CAN transmit messages and 128 RS232 receive items.
            DEVICE_max_can_rx_items = 256;
            DEVICE_max_can_tx_messages = 16;
            DEVICE_max_rs232_rx_items = 128;

            DEVICE_display_type = 2;

            // The settings range is set to span 0x0000 up to 0x6000, that is 24576 bytes from the
            // start of the map.
            ADDR_SETTINGS_RANGE_START = 0x0000;
            ADDR_SETTINGS_RANGE_END = 0x6000;
                        

        }
      
        /// <summary>
        /// Applies the receive template selected by rx_mode on CAN bus 0 and then compiles the
        /// configuration. It returns 0 when there is no bus or when rx_mode has no case; otherwise
        /// it returns whatever the chosen initialiser returns, or 1 for the custom code 255. Call
        /// it after rx_mode has been set, since it reads the value only once, at the switch.
        /// </summary>
        public int initialise_can1_template()
        {
            // Stays 0 unless a case assigns it, so both an empty bus list and an unmatched code
            // return 0.
            int result = 0;
            // With no CAN bus, the method returns 0 straight away and skips Compile_Configuration
            // as well. An instance built by this constructor holds one bus, unless it is removed
            // after construction.
            if (CAN_Buses.Count > 0)
            {
                // Bus 0 is cast to CAN_Protocol, and the cast throws InvalidCastException if that
                // element is some other type. Any code without a case, such as 0 for the "Invalid"
                // template or 19, leaves result at 0, but Compile_Configuration below still runs.
                // Every protocol initialiser receives 0 as its argument.
                switch (((Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0])).rx_mode)
                {
                    case 1:
                        result = (initialise_can_AEM_INFINITY(0));
                        break;
                    case 2:
                        result = (initialise_can_AEM_SERIES2(0));
                        break;
                    case 3:
                        result = (initialise_can_BMW_DME_DDE(0));
                        break;
                    case 4:
                        result = (initialise_can_DTA_S(0));
                        break;
                    case 5:
                        result = (initialise_can_ECUMASTER(0));
                        break;
                    case 6:
                        result = (initialise_can_EFI_EURO_1_96(0));
                        break;
                    case 7:
                        result = (initialise_can_EFI_EURO4(0));
                        break;
                    case 8:
                        result = (initialise_can_EMTRON(0));
                        break;
                    case 9:
                        result = (initialise_ISO15765(0));
                        break;
                    case 10:
                        result = (initialise_can_HALTECH_V2(0));
                        break;
                    case 11:
                        result = (initialise_can_HALTECH_V1(0));
                        break;
                    case 12:
                        result = (initialise_can_LINK_G4_PLUS(0));
                        break;
                    case 13:
                        result = (initialise_can_MBE_9A(0));
                        break;
                    case 14:
                        result = (initialise_can_MECTRONIK_MKE1(0));
                        break;
                    case 15:
                        result = (initialise_can_MECTRONIK_MKE4(0));
                        break;
                    case 16:
                        result = (initialise_can_MECTRONIK_MKE6(0));
                        break;
                    case 17:
                        result = (initialise_can_MEGASQUIRT(0));
                        break;
                    case 18:
                        result = (initialise_can_Motec_M800_Dataset3(0));
                        break;
                    case 20:
                        result = initialise_can_MOTEC_M1(0);
                        break;
                    case 21:
                        result = initialise_can_SC_TORNADO(0);
                        break;
                    case 22:
                        result = initialise_can_SYBELE(0);
                        break;
                    case 23:
                        result = initialise_can_syvecs_350Z(0);
                        break;
                    case 24:
                        result = initialise_can_syvecs_S6plus_997(0);
                        break;
                    case 25:
                        result = initialise_can_syvecs_GTR(0);
                        break;
                    case 26:
                        result = initialise_can_syvecs_VALRALIO(0);
                        break;
                    // Code 255 has no initialiser. The bus's receive list is emptied, CAN_Editable
                    // and CAN_Details_Visible are set to 1, and the hardware name becomes
                    // "Custom", leaving an empty receive list marked editable and visible. This is
                    // the only branch that sets result directly; in every other matched branch
                    // result is the value the initialiser returns.
                    case 255:
                        {
                            Valralio.DataTypes.CAN_Protocol temp_bus = (Valralio.DataTypes.CAN_Protocol)(CAN_Buses[0]);
                            temp_bus.rx_list.Clear();
                            temp_bus.hardware.CAN_Editable = 1;
                            temp_bus.hardware.CAN_Details_Visible = 1;
                            temp_bus.hardware.name = "Custom";
                            result = 1;
                        }
                        break;
                }
                // Called after every branch of the switch, including unmatched codes and the
                // custom case, so Compile_Configuration runs whenever a CAN bus exists, whatever
                // result ends up being.
                Compile_Configuration();
            }
            return result;
        }
       
        /// <summary>
        /// The RS232 counterpart of initialise_can1_template, with the same structure: it checks
        /// that bus 0 exists, switches on its rx_mode, runs the matching initialiser or the custom
        /// setup, compiles, and returns result. Most case labels here are RS232_RX_Mode_Types
        /// members cast to ushort instead of numeric literals.
        /// </summary>
        public int initialise_rs232_template()
        {
            int result = 0;
            if (RS232_Buses.Count > 0)
            {
                // Bus 0 is cast to RS232_Protocol, which throws InvalidCastException if the
                // element is another type. As in the CAN method, a code without an assigning case
                // leaves result at 0 while Compile_Configuration still runs.
                switch (((Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0])).rx_mode)
                {
                    case (ushort)Valralio.DataTypes.RS232_RX_Mode_Types.RS232_RX_MODE_DTA_E48_P8:
                        result = (initialise_rs232_DTA_E48_P8(0));
                        break;
                    case (ushort)Valralio.DataTypes.RS232_RX_Mode_Types.RS232_RX_MODE_AEM_SERIES2:
                        result = (initialise_rs232_AEM_Series2(0));
                        break;
                    case (ushort)Valralio.DataTypes.RS232_RX_Mode_Types.RS232_RX_MODE_Link_Vipec:
                        result = (initialise_rs232_link_vipec(0));
                        break;
                    case 4:
                        break;
                    case 5:
                
                        break;
                    case (ushort)Valralio.DataTypes.RS232_RX_Mode_Types.RS232_RX_MODE_MOTEC_M4_M48:
                        result = (initialise_rs232_Motec_M4_M48(0));
                        break;
                    case (ushort)Valralio.DataTypes.RS232_RX_Mode_Types.RS232_RX_MODE_EMU_BLACK:
                        result = (initialise_rs232_ecumaster(0));
                        break;
                    case (ushort)Valralio.DataTypes.RS232_RX_Mode_Types.RS232_RX_MODE_PECTEL_STACK:
                        result = (initialise_rs232_pectel_stack(0));
                        break;
                    case (ushort)Valralio.DataTypes.RS232_RX_Mode_Types.RS232_RX_MODE_RACE_TECHNOLOGY:
                        result = (initialise_rs232_race_technology(0));
                        break;

                    // The custom mode mirrors CAN code 255. The receive list is cleared,
                    // RS232_Editable and RS232_Details_Visible are set to 1, the name is set to
                    // "Custom", and result becomes 1 without calling any initialiser.
                    case (ushort)Valralio.DataTypes.RS232_RX_Mode_Types.RS232_RX_MODE_CUSTOM:
                        {
                        Valralio.DataTypes.RS232_Protocol temp_bus = (Valralio.DataTypes.RS232_Protocol)(RS232_Buses[0]);
                        temp_bus.rx_list.Clear();
                        temp_bus.hardware.RS232_Editable = 1;
                        temp_bus.hardware.RS232_Details_Visible = 1;
                        temp_bus.hardware.name = "Custom";
                        result = 1;
                        }
                        break;

                }
                // Like the CAN method, this runs after every branch whenever an RS232 bus exists.
                // Only an empty RS232_Buses skips it.
                Compile_Configuration();
            }
            return result;
        
        }

        /// <summary>
        /// Static, non-readonly byte fields, each holding the number in its name (_4 is 4). C#
        /// initialises them before their first use, so the constructor always reads these values
        /// unless something assigns to them. Because they are static and writable, such an
        /// assignment would change what every later construction passes to the settings that use
        /// them.
        /// </summary>
        static byte _0 = 0, _1 = 1, _2 = 2, _3 = 3, _4 = 4, _5 = 5, _6 = 6, _7 = 7, _8 = 8, 
       _9 = 9, _10 = 10, _11 = 11, _12 = 12, _13 = 13, _14 = 14, _15 = 15, _16 = 16, _17 = 17, _18 = 18;


    }

}
