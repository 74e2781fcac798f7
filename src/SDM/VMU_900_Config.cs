/*
 * Builds the default configuration for one device type by filling state inherited from
 * Valralio_Config. The constructor sets the device type and refills the static Data_Item
 * channel-function list. It then appends one CAN bus, one RS232 bus, two each of analog, digital
 * and frequency inputs, two AUX outputs, the internal channels, eight math channels and the device
 * settings. Last, it sets the memory address map and the numeric limits for this unit.
 * Channel_Functions and Data_Item.Logbuffer_empty_position are static, so building this config
 * also changes them for all Data_Item code. The static colour fields are initialised before the
 * constructor body runs, so the settings that read colour_1 to colour_3 get 1, 2 and 3.
 */
namespace Valralio.SDM
{
    /// <summary>
    /// The constructor fills the collections and fields inherited from Valralio_Config with this
    /// unit's defaults. Each call to it adds a fresh set of buses, inputs and channels to this
    /// instance's lists.
    /// </summary>
    public class VMU_900_Config : Valralio_Config
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        public VMU_900_Config()
        {
            // Settings.
            device_type = DEVICE_TYPE_VMU900;
            // device_type just above takes the numeric constant, and this field takes whatever
            // bv.eia returns for 46340; the two are set side by side, so changing the unit type
            // means changing both lines.
            device_type_str = bv.eia(46340);
            // Add Channel Functions.
            Valralio.DataTypes.Data_Item.Channel_Functions.Clear();
            // Clear runs first because Channel_Functions is static and shared with all Data_Item
            // code; without it, building a second config would append a second copy of these 46
            // entries. Entries keep the order of the Add calls, so each one's position in the list
            // is its place in this sequence, and inserting or moving a line shifts every later
            // entry by one.
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(41566));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40863));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40781));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40716));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40143));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40119));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40094));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40068));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40033));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40010));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(39988));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(39961));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(39939));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40427));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40393));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40369));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40344));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40323));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40302));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(40237));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33512));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33463));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33394));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33372));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33348));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33327));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33302));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33757));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33734));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33700));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33666));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33632));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33614));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33567));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33004));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(32957));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(32906));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(32859));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(32808));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33273));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33238));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33191));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33146));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33113));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(33048));
            Valralio.DataTypes.Data_Item.Channel_Functions.Add(bv.eia(34523));
            // CAN -------------------------
            // Add CAN_1
            Valralio.DataTypes.CAN_Protocol c = new Valralio.DataTypes.CAN_Protocol();
            // This line needs the new CAN_Protocol to already hold a hardware object; if hardware
            // were null, it would throw NullReferenceException. Ports are numbered from 1, and
            // this unit gets a single CAN bus.
            c.hardware.CAN_Port = 1;
            CAN_Buses.Add(c);
            // RS232 -----------------------
            // Add RS232_1 protocol.
            Valralio.DataTypes.RS232_Protocol r = new Valralio.DataTypes.RS232_Protocol();
            // This follows the same pattern as the CAN bus: port numbering starts at 1, and only
            // one RS232 bus is added, so RS232_Buses gains exactly one entry per construction.
            r.hardware.RS232_Port = 1;
            RS232_Buses.Add(r);
            // ANALOG ----------------------
            Valralio.DataTypes.ANALOG_Input an1 = new Valralio.DataTypes.ANALOG_Input();
            // pin and input_number are both 1-based and equal for each input, and
            // pull_up_available is an integer flag set to 1 on both. They are added as an1, then
            // an2, so on a list that starts empty, AN_Inputs[0] is input 1 and AN_Inputs[1] is
            // input 2.
            an1.pin = 1;
            an1.input_number = 1;
            an1.pull_up_available = 1;
            Valralio.DataTypes.ANALOG_Input an2 = new Valralio.DataTypes.ANALOG_Input();
            an2.pin = 2;
            an2.input_number = 2;
            an2.pull_up_available = 1;
            AN_Inputs.Add(an1);
            AN_Inputs.Add(an2);
            // DIGITAL ----------------------
            Valralio.DataTypes.DIGITAL_Input di1 = new Valralio.DataTypes.DIGITAL_Input();
            // The digital inputs use the same numbering as the analog inputs: pins 1 and 2 match
            // input_number 1 and 2, and both carry the pull-up flag 1.
            di1.pin = 1;
            di1.input_number = 1;
            di1.pull_up_available = 1;
            Valralio.DataTypes.DIGITAL_Input di2 = new Valralio.DataTypes.DIGITAL_Input();
            di2.pin = 2;
            di2.input_number = 2;
            di2.pull_up_available = 1;
            DI_Inputs.Add(di1);
            DI_Inputs.Add(di2);
            // FREQUENCY ------------------
            Valralio.DataTypes.FREQUENCY_Input fr1 = new Valralio.DataTypes.FREQUENCY_Input();
            // The frequency inputs repeat the same scheme, with pins and input numbers 1 and 2 and
            // pull_up_available set to 1, added in ascending order.
            fr1.pin = 1;
            fr1.input_number = 1;
            fr1.pull_up_available = 1;
            Valralio.DataTypes.FREQUENCY_Input fr2 = new Valralio.DataTypes.FREQUENCY_Input();
            fr2.pin = 2;
            fr2.input_number = 2;
            fr2.pull_up_available = 1;
            FREQ_Inputs.Add(fr1);
            FREQ_Inputs.Add(fr2);
            // AUX -------------------------
            Valralio.DataTypes.AUX_Output aux1 = new Valralio.DataTypes.AUX_Output();
            // AUX outputs have no pull-up field; each is marked is_high_side = true instead, with
            // output_number and pin both 1-based and equal.
            aux1.output_number = 1;
            aux1.pin = 1;
            aux1.is_high_side = true;
            Valralio.DataTypes.AUX_Output aux2 = new Valralio.DataTypes.AUX_Output();
            aux2.output_number = 2;
            aux2.pin = 2;
            aux2.is_high_side = true;
            AUX_Outputs.Add(aux1);
            AUX_Outputs.Add(aux2);
            // INTERNAL Channels.
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(63297), bv.eia(63301), 0, 118, 2));
            // INT_Channels gains 59 entries in this block. Each is built from two bv.eia values
            // followed by three integers. The first integer is 0 in every entry, the second ranges
            // from 0 to 128 and the third from 0 to 4. The order of the Add calls fixes each
            // channel's index in the list.
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(63339), bv.eia(63328), 0, 119, 2));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(63324), bv.eia(63317), 0, 119, 2));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(18432), bv.eia(63292), 0, 128, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(61359), bv.eia(61350), 0, 29, 1));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34462), bv.eia(56088), 0, 17, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(56082), bv.eia(56077), 0, 123, 2));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(55547), bv.eia(55539), 0, 123, 2));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(55534), bv.eia(55526), 0, 22, 2));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(55506), bv.eia(55491), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(55471), bv.eia(55449), 0, 100, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(55437), bv.eia(55431), 0, 100, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(55400), bv.eia(55385), 0, 100, 1));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(55364), bv.eia(55359), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(55341), bv.eia(55333), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(56219), bv.eia(49804), 0, 32, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(56184), bv.eia(49789), 0, 32, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(49771), bv.eia(49760), 0, 32, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(49714), bv.eia(49696), 0, 32, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(49665), bv.eia(50172), 0, 32, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(50136), bv.eia(50134), 0, 32, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(50101), bv.eia(50090), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(50074), bv.eia(50067), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(50051), bv.eia(50040), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(50024), bv.eia(50030), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(50003), bv.eia(50006), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(49979), bv.eia(49983), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34455), bv.eia(34446), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(23595), bv.eia(59467), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(59463), bv.eia(59453), 0, 29, 1));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(59436), bv.eia(59431), 0, 19, 3));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(59402), bv.eia(59395), 0, 29, 1));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(59889), bv.eia(59894), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(59878), bv.eia(59871), 0, 29, 4));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(56128), bv.eia(56134), 0, 45, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(56117), bv.eia(56106), 0, 44, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34416), bv.eia(34412), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34388), bv.eia(34382), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34339), bv.eia(34333), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34814), bv.eia(34792), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34765), bv.eia(34745), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34716), bv.eia(34706), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34674), bv.eia(34668), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34651), bv.eia(34640), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34611), bv.eia(34604), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34586), bv.eia(34579), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34034), bv.eia(34031), 0, 0, 0));
            // This entry and the next five reuse, in the same order, the second arguments and the
            // fourth-argument value 32 of the six entries whose block starts with bv.eia(56219):
            // 49804, 49789, 49760, 49696, 50172 and 50134. A change to one of those shared values
            // should be checked against both groups.
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34013), bv.eia(49804), 0, 32, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(34005), bv.eia(49789), 0, 32, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(33994), bv.eia(49760), 0, 32, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(33986), bv.eia(49696), 0, 32, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(33971), bv.eia(50172), 0, 32, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(33953), bv.eia(50134), 0, 32, 0));
            // These six continue the pairing: they reuse the second arguments 50090, 50067, 50040,
            // 50030, 50006 and 49983 from the six entries that follow the earlier group, with 0
            // for both trailing integers.
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(33950), bv.eia(50090), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(33942), bv.eia(50067), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(33934), bv.eia(50040), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(33926), bv.eia(50030), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(33919), bv.eia(50006), 0, 0, 0));
            INT_Channels.Add(new Valralio.DataTypes.INTERN_Channel(bv.eia(33909), bv.eia(49983), 0, 0, 0));
            // MATH Channels.
            Valralio.DataTypes.MATH_Channel math_1 = new Valralio.DataTypes.MATH_Channel();
            // Eight MATH_Channel objects are added with default field values and nothing set on
            // them, in order math_1 to math_8, so they sit at indices 0 to 7 when the list starts
            // empty.
            MATH_Channels.Add(math_1);
            Valralio.DataTypes.MATH_Channel math_2 = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(math_2);
            Valralio.DataTypes.MATH_Channel math_3 = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(math_3);
            Valralio.DataTypes.MATH_Channel math_4 = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(math_4);
            Valralio.DataTypes.MATH_Channel math_5 = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(math_5);
            Valralio.DataTypes.MATH_Channel math_6 = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(math_6);
            Valralio.DataTypes.MATH_Channel math_7 = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(math_7);
            Valralio.DataTypes.MATH_Channel math_8 = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(math_8);
            // SETTINGS. ---------------------------------
            Settings.Add(new Valralio_Device_Setting(bv.eia(33896), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57621), bv.eia(57383), 0x0000));
            // This setting, the next one and the one built from bv.eia(61160) all share
            // bv.eia(59091) as their second argument.
            Settings.Add(new Valralio_Device_Setting(bv.eia(59122), bv.eia(59091), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(59077), bv.eia(59091), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(33867), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(59734), bv.eia(62829), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(59703), bv.eia(59668), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(61160), bv.eia(59091), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(33834), 0x0000));
            // colour_1 to colour_3 are static fields with initialisers, which run before any
            // instance constructor, so these three settings receive 1, 2 and 3.
            Settings.Add(new Valralio_Device_Setting(bv.eia(61270), colour_1));
            Settings.Add(new Valralio_Device_Setting(bv.eia(61239), colour_2));
            Settings.Add(new Valralio_Device_Setting(bv.eia(61204), colour_3));
            // 0x001A is 26 and 0x002B on the next line is 43. Together with 0x001A again for
            // bv.eia(34221), these are the only nonzero literal values in the settings list.
            Settings.Add(new Valralio_Device_Setting(bv.eia(60661), 0x001A));
            Settings.Add(new Valralio_Device_Setting(bv.eia(60626), 0x002B));
            // This setting and the next one share bv.eia(60560) as their second argument and both
            // start at 0.
            Settings.Add(new Valralio_Device_Setting(bv.eia(60595), bv.eia(60560), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(60546), bv.eia(60560), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(60515), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(60480), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(60449), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(33805), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(34272), bv.eia(34241), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(34221), 0x001A));
            Settings.Add(new Valralio_Device_Setting(bv.eia(34186), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(34146), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(55660), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(55629), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(55594), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(55563), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(34117), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(34082), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(34051), 0x0000));
            Settings.Add(new Valralio_Device_Setting(bv.eia(35553), 0x0000));
            // CHANNEL SETUP.
            ADDR_SETTINGS_RANGE_START = 0;
            ADDR_SETTINGS_RANGE_END = 0x3000;
            ADDR_SETTINGS = 0x0000;
            // Spacing between consecutive starts: 0x0130 is 304 and 0x0250 is 592, a gap of 288
            // units for the analogs. Then 32 units lie between the digitals and 624, and 64
            // between the frequency start and 688. Moving one start without moving the next
            // changes the size of the span before it.
            ADDR_ANALOGS = 0x0130;
            ADDR_DIGITALS = 0x0250;
            ADDR_FREQUENCY = 624;
            ADDR_AUX = 688;
            // The 4096 units from 784 to 4880 work out to 32 for each of the 128
            // DEVICE_max_can_rx_items set below. From 4880 to 4912 is 32 units. From 4912 to
            // 0x1630 (5680) is 768 units, or 48 for each of the 16 DEVICE_max_can_tx_messages.
            ADDR_CAN_RX = 784;
            ADDR_CAN_SETUP = 4880;
            ADDR_CAN_TX = 4912;
            ADDR_INTERNS = 0x1630;
            ADDR_CUSTOM_RS232 = 0x29F0;
            ADDR_RS232_SETUP = 13376;
            ADDR_NOTES = 0x2A10;
            // 0x2A90 is 10896 and ADDR_CAN_RS232_MODES 0x2FF0 is 12272, a span of 1376 units,
            // which is 172 for each of the eight math channels added above. ADDR_NOTES at 0x2A10
            // (10768) sits 128 units before this start.
            ADDR_MATH_CHANNELS = 0x2A90;
            ADDR_CAN_RS232_MODES = 0x2FF0;
            ADDR_SETTINGS_RANGE_END = 0x3000;
            // 0x8000 is 32768, which lies outside the 0 to 0x3000 (12288) settings range assigned
            // above.
            ADDR_ALARMS_CUSTOM = 0x8000;
            // Numeric values.
            DEVICE_settings_number = 100;
            // The log buffer holds 62 entries, so its indices run from 0 to 61, while the empty
            // marker set on the next two lines is 64 and lies outside that range. The static
            // Data_Item field and the instance DEVICE_logbuffer_empty_index both receive the same
            // 64.
            DEVICE_logbuffer_size = 62;
            // Because this field is static, building this config changes the empty marker for all
            // Data_Item code, not just for this instance.
            Valralio.DataTypes.Data_Item.Logbuffer_empty_position = 64;
            DEVICE_logbuffer_empty_index = 64;
            DEVICE_flagbuffer_size = 64;
            // The display limits, chart labels, graph factors, page count, bytes per page, review
            // datasets and display type are all left at 0 for this unit.
            DEVICE_display_parameters_limits = 0;
            DEVICE_display_parameter_chart_labels = 0;
            DEVICE_log_graph_factors = 0;
            DEVICE_max_pages_number = 0;
            DEVICE_bytes_per_page_configuration = 0;
            DEVICE_review_datasets_number = 0;
            // CAN and RS232 receive both allow 128 items, and CAN transmit allows 16 messages;
            // these counts match the spacing worked out for the CAN address regions above.
            DEVICE_max_can_rx_items = 128;
            DEVICE_max_can_tx_messages = 16;
            DEVICE_max_rs232_rx_items = 128;
            DEVICE_display_type = 0;
        }
        /// =================================================================================
        public int initialise_can1_template()
        {
            int result = 0;
            return result;
        }

        #region Colours
        // Start of colour definitions.
        private static byte colour_0 = 0;
        /// <summary>
        /// Each colour field holds the number in its own name, from 0 to 18. They are static and
        /// set once per type before any constructor runs.
        /// </summary>
        private static byte colour_1 = 1;
        private static byte colour_2 = 2;
        private static byte colour_3 = 3;
        private static byte colour_4 = 4;
        private static byte colour_5 = 5;
        private static byte colour_6 = 6;
        private static byte colour_7 = 7;
        private static byte colour_8 = 8;
        private static byte colour_9 = 9;
        private static byte colour_10 = 10;
        private static byte colour_11 = 11;
        private static byte colour_12 = 12;
        private static byte colour_13 = 13;
        private static byte colour_14 = 14;
        private static byte colour_15 = 15;
        private static byte colour_16 = 16;
        private static byte colour_17 = 17;
        private static byte colour_18 = 18;
        // End of colour definitions.
        // ====================================
        #endregion
    }
}
