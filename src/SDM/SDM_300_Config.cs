/*
 * Fills a Valralio_Config subclass with the set-up for device type DEVICE_TYPE_SDM300. The
 * constructor populates inherited collections in a fixed order: one CAN bus and one RS232 bus with
 * their selectable receive templates, internal channels, built-in flags, eight math channels, the
 * device settings, a catalogue of nineteen selectable display pages and one initial display page.
 * It then sets the memory map addresses and the device's buffer sizes and limits. The two public
 * methods later apply the template chosen by a bus's rx_mode: they switch on the mode and call the
 * matching initialiser for the first bus, or, for mode 255, empty the receive list and open the
 * bus for editing. In either case they then recompile the configuration. Many lists are reached by
 * position, so inserting or removing an entry shifts every later index that the code casts and
 * uses.
 */
namespace Valralio.SDM
{
    /// <summary>
    /// Declares no instance fields of its own, only the static byte codes below. Everything the
    /// constructor sets lands in inherited members such as CAN_Buses, RS232_Buses, Settings,
    /// Pages_Selection and the ADDR_ and DEVICE_ fields, so callers read the result through those
    /// members.
    /// </summary>
    public class SDM_300_Config : Valralio_Config
    {
        /// <summary>
        /// Private static codes numbered 0 to 18 in declaration order, passed as setting values
        /// further down. Changing one changes the value of every setting that names it. For
        /// example, MAP_250KPA = 4 is given to ten consecutive settings, and MAP_40KPA = 1 is given
        /// to eight.
        /// </summary>
        static byte MAP_NA_41BAR = 0, MAP_40KPA = 1, MAP_100KPA = 2, MAP_150KPA = 3, MAP_250KPA = 4, MAP_250PSI = 5, MAP_300KPA = 6, TPS_8P2K = 7, TPS_500R = 8, TPS_4K7 = 9, TPS_INT = 10, O2_SLOW = 11, O2_FAST = 12, FUELCAL_NONE = 13, FUELCAL_ECU = 14, FUELCAL_10 = 15, FUELCAL_12 = 16, FUELCAL_16 = 17, BOOST_NONE = 18;

        /// <summary>
        /// Calls base() before anything else, then builds every list in order. The casts on
        /// CAN_Buses[0], RS232_Buses[0] and Pages_Selection[n] assume that base() leaves those
        /// lists empty, so that the first item added here lands at index 0.
        /// </summary>
        public SDM_300_Config() : base()
        {
            // Sets the device identity from the base-class constant. The display text beside it,
            // like every name, label and template title in this constructor, comes from a bv.eia
            // call with an integer key.
            device_type = Valralio_Config.DEVICE_TYPE_SDM300;
            device_type_str = bv.eia(60847);

            // Runs before any bus, channel, flag or setting is added, so whatever it registers is
            // in place ahead of the lists built below.
            Add_SDM300500_Functions();

            //ADD CAN BUS1 
            DataTypes.CAN_Protocol CB1 = new DataTypes.CAN_Protocol(); CB1.hardware.CAN_Port = 1; CAN_Buses.Add(CB1);
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(14971), 0));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61469), 255));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61458), 1));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61441), 2));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61948), 3));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61921), 4));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61927), 5));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61905), 6));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61900), 7));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61894), 8));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61887), 9));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61868), 10));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61849), 11));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61842), 12));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61839), 13));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61831), 14));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61812), 15));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61797), 16));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61778), 17));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61755), 18));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61731), 20));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61722), 21));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61719), 22));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(61708), 23));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(63224), 24));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(63220), 25));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new DataTypes.CAN_RX_Protocol_Template(bv.eia(63201), 26));
            //ADD RS232 BUS
            DataTypes.RS232_Protocol RS232 = new DataTypes.RS232_Protocol(); RS232.hardware.RS232_Port = 1; RS232_Buses.Add(RS232);
            ((Valralio.DataTypes.RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new DataTypes.RS232_RX_Protocol_Template(bv.eia(14971), 0));
            ((Valralio.DataTypes.RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new DataTypes.RS232_RX_Protocol_Template(bv.eia(61469), 255));
            ((Valralio.DataTypes.RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new DataTypes.RS232_RX_Protocol_Template(bv.eia(61441), 2));
            ((Valralio.DataTypes.RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new DataTypes.RS232_RX_Protocol_Template(bv.eia(61027), 1));
            ((Valralio.DataTypes.RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new DataTypes.RS232_RX_Protocol_Template(bv.eia(61009), 7));
            ((Valralio.DataTypes.RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new DataTypes.RS232_RX_Protocol_Template(bv.eia(60997), 6));
            ((Valralio.DataTypes.RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new DataTypes.RS232_RX_Protocol_Template(bv.eia(60976), 4));
            ((Valralio.DataTypes.RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new DataTypes.RS232_RX_Protocol_Template(bv.eia(60973), 5));
            ((Valralio.DataTypes.RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new DataTypes.RS232_RX_Protocol_Template(bv.eia(60964), 8));
            ((Valralio.DataTypes.RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new DataTypes.RS232_RX_Protocol_Template(bv.eia(60938), 9));
            ((Valralio.DataTypes.RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new DataTypes.RS232_RX_Protocol_Template(bv.eia(61434), 3));

            //SETUP INTERNAL CHANNELS
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(60836), bv.eia(60827), 0, 24, 0));
            // Each internal channel takes two bv.eia strings and three numbers. The third number
            // is 0 in every entry. The last two vary, for example 119 with 2 or 29 with 1, and
            // three entries, this one included, pass 0, 0, 0. Channels are appended in the order
            // written, so a channel's position in INT_Channels follows this sequence.
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(23609), bv.eia(63355), 0, 0, 0));
            // This channel and the next share the numeric arguments 119 and 2 but use different
            // name keys, so the numbers alone do not identify a channel.
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(63339), bv.eia(63328), 0, 119, 2));
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(63324), bv.eia(63317), 0, 119, 2));
            // Uses 118 with 2, close to but distinct from the two entries before it.
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(63297), bv.eia(63301), 0, 118, 2));
            // The largest middle number among the channels, 128, paired with 0.
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(18432), bv.eia(63292), 0, 128, 0));
            // This channel and the next both pass 48 and 0.
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(63275), bv.eia(63267), 0, 48, 0));
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(63263), bv.eia(63255), 0, 48, 0));
            // The second of the three entries whose numeric arguments are all zero.
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(23595), bv.eia(59467), 0, 0, 0));
            // Opens a stretch where the last argument is non-zero: 1, 3, 1, and later 4.
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(59463), bv.eia(59453), 0, 29, 1));
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(59436), bv.eia(59431), 0, 19, 3));
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(59402), bv.eia(59395), 0, 29, 1));
            // The third all-zero entry.
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(59889), bv.eia(59894), 0, 0, 0));
            // The fourteenth and last internal channel. The built-in flags that follow are added
            // by reference into INT_Flags, so that method fills the inherited list directly.
            INT_Channels.Add(new DataTypes.INTERN_Channel(bv.eia(59878), bv.eia(59871), 0, 29, 4));
            //ADD BUILT-IN FLAGS
            Add_SDM_builtin_ALARMSFLAGS(ref INT_Flags);
            //ADD MATH CHANNELS
            MATH_Channels.Add(new DataTypes.MATH_Channel());
            // The eight math channels are created with no arguments, so they all start out
            // identical. Only their count and order come from this constructor.
            MATH_Channels.Add(new DataTypes.MATH_Channel());
            MATH_Channels.Add(new DataTypes.MATH_Channel());
            MATH_Channels.Add(new DataTypes.MATH_Channel());
            MATH_Channels.Add(new DataTypes.MATH_Channel());
            MATH_Channels.Add(new DataTypes.MATH_Channel());
            MATH_Channels.Add(new DataTypes.MATH_Channel());
            // The eighth and last math channel. The 400 bytes reserved between ADDR_MATH_CHANNELS
            // and ADDR_CAN_RS232_MODES further down work out to 50 per channel.
            MATH_Channels.Add(new DataTypes.MATH_Channel());
            //ADD SETTINGS
            Settings.Add(new Valralio_Device_Setting(bv.eia(63234), 0));
            // This setting and the next seven take MAP_40KPA, which is the value 1. Two-argument
            // settings pass a bv.eia string and a value. The three-argument form below passes two
            // bv.eia strings and then the value.
            Settings.Add(new Valralio_Device_Setting(bv.eia(62702), MAP_40KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(62671), MAP_40KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(62636), MAP_40KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(62605), MAP_40KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(62570), MAP_40KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(62539), MAP_40KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(62504), MAP_40KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(60801), MAP_40KPA));
            // The first three-argument setting. A second bv.eia string comes before the numeric
            // value, here 0.
            Settings.Add(new Valralio_Device_Setting(bv.eia(62930), bv.eia(60782), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(62880), 0));
            // bv.eia(62829) is the middle argument here and in many later settings. It is also the
            // second argument of one page setting, so all of those entries share that key.
            Settings.Add(new Valralio_Device_Setting(bv.eia(62860), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(62818), bv.eia(62787), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64243), bv.eia(64208), 0));
            // Value 0 is used by most settings from here until MAP_150KPA appears.
            Settings.Add(new Valralio_Device_Setting(bv.eia(64145), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64126), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64095), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64060), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64029), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64506), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64475), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64440), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64409), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64390), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64354), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64323), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(60738), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63720), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(60707), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63612), 0));
            // One of several three-argument entries inside the run of zeros, each with its own
            // middle key.
            Settings.Add(new Valralio_Device_Setting(bv.eia(60672), bv.eia(53985), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(53969), bv.eia(53950), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63581), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(53918), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(53887), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63525), 0));
            // bv.eia(62829) returns as the middle argument. From here on it appears far more often
            // than any other middle key.
            Settings.Add(new Valralio_Device_Setting(bv.eia(63489), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63982), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63951), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63916), bv.eia(62829), 0));
            // MAP_150KPA is 3. It is used twice: here and again a few entries further down.
            Settings.Add(new Valralio_Device_Setting(bv.eia(63887), MAP_150KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63852), bv.eia(62829), 0));
            // The ten consecutive settings starting here all take MAP_250KPA (4).
            Settings.Add(new Valralio_Device_Setting(bv.eia(63823), MAP_250KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63788), MAP_250KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(63757), MAP_250KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65258), MAP_250KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65227), MAP_250KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65192), MAP_250KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65161), MAP_250KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65142), MAP_250KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65111), MAP_250KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65076), MAP_250KPA));
            // A three-argument entry with bv.eia(62829) and 0 separates the MAP_250KPA group from
            // the single MAP_250PSI entry.
            Settings.Add(new Valralio_Device_Setting(bv.eia(65045), bv.eia(62829), 0));
            // MAP_250PSI (5) is used only by this setting.
            Settings.Add(new Valralio_Device_Setting(bv.eia(65524), MAP_250PSI));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65493), bv.eia(62829), 0));
            // The second and last use of MAP_150KPA.
            Settings.Add(new Valralio_Device_Setting(bv.eia(65460), MAP_150KPA));
            // MAP_100KPA (2) appears only here.
            Settings.Add(new Valralio_Device_Setting(bv.eia(65429), MAP_100KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65394), 0));
            // The nine consecutive settings starting here take MAP_300KPA (6).
            Settings.Add(new Valralio_Device_Setting(bv.eia(65363), MAP_300KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65328), MAP_300KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65297), MAP_300KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64766), MAP_300KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64735), MAP_300KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64700), MAP_300KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64669), MAP_300KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64634), MAP_300KPA));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64603), MAP_300KPA));
            // From here the settings mostly alternate between a three-argument entry with
            // bv.eia(62829) and 0 and a two-argument entry carrying the next code, from TPS_8P2K =
            // 7 up to FUELCAL_16 = 17. TPS_8P2K and TPS_500R sit side by side without a separator.
            Settings.Add(new Valralio_Device_Setting(bv.eia(64568), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64539), TPS_8P2K));
            Settings.Add(new Valralio_Device_Setting(bv.eia(65016), TPS_500R));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64985), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64952), TPS_4K7));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64921), bv.eia(62829), 0));
            // TPS_INT (10) is followed by a plain two-argument 0 entry before the pattern resumes.
            Settings.Add(new Valralio_Device_Setting(bv.eia(64888), TPS_INT));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64857), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64838), bv.eia(62829), 0));
            // O2_SLOW (11) and O2_FAST (12) each get their own separator pair.
            Settings.Add(new Valralio_Device_Setting(bv.eia(64793), O2_SLOW));
            Settings.Add(new Valralio_Device_Setting(bv.eia(64774), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58073), O2_FAST));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58054), bv.eia(62829), 0));
            // FUELCAL_NONE through FUELCAL_16 (13 to 17) continue the alternation one code at a
            // time.
            Settings.Add(new Valralio_Device_Setting(bv.eia(58009), FUELCAL_NONE));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57990), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57945), FUELCAL_ECU));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57926), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57881), FUELCAL_10));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57862), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58329), FUELCAL_12));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58310), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58265), FUELCAL_16));
            // BOOST_NONE (18) is passed in the three-argument form as the value after
            // bv.eia(62829). Every other named code uses the two-argument form.
            Settings.Add(new Valralio_Device_Setting(bv.eia(58246), bv.eia(62829), BOOST_NONE));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58215), bv.eia(62829), 0));
            // Values 22 to 25 are written as literals because no constant with those values is
            // declared. They keep the alternation with bv.eia(62829) separators.
            Settings.Add(new Valralio_Device_Setting(bv.eia(58182), 22));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58151), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(58118), 23));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57575), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57542), 24));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57511), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57478), 25));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57447), bv.eia(62829), 0));
            // bv.eia(57383) is the middle argument here and in one more entry further down.
            Settings.Add(new Valralio_Device_Setting(bv.eia(57414), bv.eia(57383), 0));
            // Two plain zero settings break the alternation before it resumes.
            Settings.Add(new Valralio_Device_Setting(bv.eia(57835), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57800), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57769), bv.eia(62829), 0));
            // The literals 32 and 36 follow the same separator-then-value layout as 22 to 25.
            Settings.Add(new Valralio_Device_Setting(bv.eia(57736), 32));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57705), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57672), 36));
            Settings.Add(new Valralio_Device_Setting(bv.eia(57641), 0));
            // The second use of bv.eia(57383) as the middle key.
            Settings.Add(new Valralio_Device_Setting(bv.eia(57621), bv.eia(57383), 0));
            // bv.eia(59091) is the middle argument of this entry, the next one, and one more near
            // the end of the list.
            Settings.Add(new Valralio_Device_Setting(bv.eia(59122), bv.eia(59091), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(59077), bv.eia(59091), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(59789), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(59753), 0));
            // A three-argument entry with its own middle key, followed by three plain zeros.
            Settings.Add(new Valralio_Device_Setting(bv.eia(53852), bv.eia(53821), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(53785), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(53766), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(54247), 0));
            // The last use of bv.eia(62829) in the settings list.
            Settings.Add(new Valralio_Device_Setting(bv.eia(59734), bv.eia(62829), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(59703), bv.eia(59668), 0));
            // The third and last setting that uses bv.eia(59091) as its middle key.
            Settings.Add(new Valralio_Device_Setting(bv.eia(61160), bv.eia(59091), 0));
            Settings.Add(new Valralio_Device_Setting(bv.eia(61129), bv.eia(54212), 0));
            // The last setting. The list holds 121 entries in total, fewer than the
            // DEVICE_settings_number of 200 set further down.
            Settings.Add(new Valralio_Device_Setting(bv.eia(61069), 0));

            //ADD PAGES
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(54157), false, 0, true, bv.eia(54157)));
            ((Valralio.Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54146), bv.eia(54133)));
            ((Valralio.Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54081), bv.eia(59277)));
            ((Valralio.Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54057), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54055), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54027), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53494), bv.eia(53469)));
            ((Valralio.Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53443), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53411), bv.eia(53469)));
            // Each Pages_Selection.Add must come before the Settings.Add calls that cast
            // Pages_Selection[n], because n is the list position. This page is index 1 only
            // because exactly one page was added before it.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(53398), false, 1, true, bv.eia(53376)));
            ((Valralio.Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53383), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53373), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53344), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53330), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53316), 0));
            // Index 2. Its first two and last two settings reuse page 1's keys 53383, 53373, 53330
            // and 53316, with two further settings set to 1 in between.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(53291), false, 2, true, bv.eia(53287)));
            ((Valralio.Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53383), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53373), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58518), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53276), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53330), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53316), 0));
            // Index 3 begins with the same four settings as page 0, using keys 54146, 54081, 54057
            // and 54055 with the same values, and then adds four of its own at 0.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(20778), false, 3, true, bv.eia(53263)));
            ((Valralio.Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54146), bv.eia(54133)));
            ((Valralio.Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54081), bv.eia(59277)));
            ((Valralio.Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54057), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54055), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53252), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53751), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53734), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53705), 0));
            // Index 4 has the same four leading settings as pages 0 and 3, followed by the two
            // trailing keys that pages 1 and 2 also use.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(53688), false, 4, true, bv.eia(53686)));
            ((Valralio.Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54146), bv.eia(54133)));
            ((Valralio.Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54081), bv.eia(59277)));
            ((Valralio.Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54057), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54055), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53330), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53316), 0));
            // Index 5. Its third constructor argument, 5, still equals its list position.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(20805), false, 5, true, bv.eia(22763)));
            ((Valralio.Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53679), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54057), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54055), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53648), 0));
            // From here the list position and the third constructor argument differ. This page is
            // Pages_Selection[6] but is built with 15, so the settings below attach to it through
            // index 6, not 15.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(53639), false, 15, true, bv.eia(53639)));
            ((Valralio.Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53631), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53600), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53589), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53574), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53549), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53520), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(53511), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55019), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55007), 0));
            // Position 7, built with 12. All eighteen of its settings are created with the value
            // 1.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(28430), false, 12, true, bv.eia(28430)));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58372), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58868), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58852), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58836), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58820), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58804), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54979), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54965), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54951), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54921), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54907), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54893), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58756), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58743), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58726), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58697), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58680), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(58667), 1));
            // Position 8, built with 9. Its eighteen settings repeat the pattern 1, 1, 0 six
            // times.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(54879), false, 9, true, bv.eia(54841)));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54845), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54829), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54810), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54805), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54789), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55282), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55277), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55261), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55242), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55237), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55221), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55202), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55197), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55181), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55162), 0));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55157), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55141), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55122), 0));
            // The first page that passes true as the second argument. Every page after it does the
            // same, while all earlier pages pass false. It is also the last page to pass true as
            // the fourth argument.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(55117), true, 60, true, bv.eia(55083)));
            // Positions 10 to 12 get no settings, and nothing is cast to their indices.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(55073), true, 16, false, bv.eia(55073)));
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(55066), true, 201, false, bv.eia(13483)));
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(55048), true, 22, false, bv.eia(54520)));
            // Position 13, built with 23. Sixteen of its eighteen settings take OBD_PARAMS. That
            // member is not declared in this class, so it is inherited, and each setting gets
            // whatever value it holds when this code runs.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(60022), true, 23, false, bv.eia(60022)));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(60000), bv.eia(59986)));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(59922), bv.eia(62829)));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(60402), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(60377), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(60358), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(60333), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(60298), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(60275), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(60242), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(60219), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(60186), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(60174), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(59628), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(59600), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(59582), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(59554), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(59520), OBD_PARAMS));
            ((Valralio.Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(59508), OBD_PARAMS));
            // Positions 14, 15 and 16 carry no settings. They are built with 50, 200 and 40.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(54526), true, 50, false, bv.eia(54506)));
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(60028), true, 200, false, bv.eia(60028)));
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(54502), true, 40, false, bv.eia(54483)));
            // Position 17 passes a sixth argument, true, which only this page and the next supply.
            // Its first setting uses the (string, string) form and the remaining sixteen are 1.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(54476), true, 210, false, bv.eia(54454), true));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54434), bv.eia(54420)));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54382), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54353), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54336), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54323), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54306), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54293), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54276), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54775), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54758), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54729), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54715), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54701), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54687), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54657), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54643), 1));
            ((Valralio.Display_Page_300_500)Pages_Selection[17]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54629), 1));
            // Position 18 is the last page in the catalogue, making nineteen in all. It shares its
            // first setting with position 17. The other twelve use the three-argument form, each
            // with the value 2 and its own bv.eia string.
            Pages_Selection.Add(new Display_Page_300_500(bv.eia(54615), true, 211, false, bv.eia(54578), true));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54434), bv.eia(54420)));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54567), 2, bv.eia(54546)));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(54528), 2, bv.eia(56063)));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(56045), 2, bv.eia(56024)));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(56022), 2, bv.eia(56005)));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55987), 2, bv.eia(55982)));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55964), 2, bv.eia(55947)));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55929), 2, bv.eia(55924)));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55906), 2, bv.eia(55889)));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55887), 2, bv.eia(55866)));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55848), 2, bv.eia(55846)));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(55831), 2, bv.eia(55813)));
            ((Valralio.Display_Page_300_500)Pages_Selection[18]).Settings.Add(new Valralio_Display_Page_Setting_300_500(bv.eia(56306), 2, bv.eia(56288)));

            //VALRALIO SETUP
            Display_Pages.Add(new Display_Page_300_500((Display_Page_300_500)Pages_Selection[0]));
            // Runs once, after Display_Pages holds its first page. That page is a new object
            // constructed from Pages_Selection[0], not the catalogue entry itself, and the whole
            // catalogue is complete by this point.
            Initialise_Display_Pages();


            //MEMORY MAP
            ADDR_SETTINGS = 0x0000;
            // The span from ADDR_SETTINGS at 0 up to this address is 0x640, or 1600 bytes.
            ADDR_PARAMETER_LIMITS = 0x0640;
            // The 0x200 = 512 bytes from ADDR_PARAMETER_LIMITS to here equal 4 × 128, and
            // DEVICE_display_parameters_limits is set to 128 below.
            ADDR_CHART_LABELS = 0x0840;

            // The chart-label region spans 0x400 = 1024 bytes, which is 8 × 128, and
            // DEVICE_display_parameter_chart_labels is also 128.
            ADDR_PAGES_LIST = 0x0C40;
            // The page list gets 0x20 = 32 bytes, against a DEVICE_max_pages_number of 24.
            ADDR_PAGES_CONFIG = 0x0C60;
            // Page configuration gets 0x2F0 = 752 bytes. The product of DEVICE_max_pages_number
            // and DEVICE_bytes_per_page_configuration, 24 × 18 = 432, fits inside it.
            ADDR_PAGES_TOTAL = 0x0F50;
            // The page total occupies the 0x10 bytes before ADDR_REVIEW_DATASETS.
            ADDR_REVIEW_DATASETS = 0x0F60;
            // Review datasets get 0x2A0 = 672 bytes, and DEVICE_review_datasets_number is 20.
            ADDR_REVIEW_GRAPH_FACTORS = 0x1200;
            // Review graph factors get 0x220 = 544 bytes, up to ADDR_ANALOGS.
            ADDR_ANALOGS = 0x1420;
            // Analogs get 0x120 = 288 bytes, and digitals, from here, get 0x50 = 80 bytes.
            ADDR_DIGITALS = 0x1540;
            ADDR_AUX = 0x1590;
            // Aux gets 0x60 = 96 bytes before this address. Page names then get 0x140 = 320 bytes
            // up to ADDR_CAN_RX.
            ADDR_PAGE_NAMES = 0x15F0;

            // CAN receive items span 0x2000 = 8192 bytes up to ADDR_CAN_SETUP, which is 32 bytes
            // for each of the 256 DEVICE_max_can_rx_items.
            ADDR_CAN_RX = 0x1730;
            ADDR_CAN_SETUP = 0x3730;
            // CAN setup gets 0x40 = 64 bytes before this address. CAN transmit then spans 0x300 =
            // 768 bytes up to ADDR_INTERNS, which is 48 bytes for each of the 16
            // DEVICE_max_can_tx_messages.
            ADDR_CAN_TX = 0x3770;
            ADDR_INTERNS = 0x3A70;
            // Internal channels get 0x290 = 656 bytes before this address. Custom RS232 spans
            // 0x1000 = 4096 bytes up to ADDR_RS232_SETUP, which is 32 bytes for each of the 128
            // DEVICE_max_rs232_rx_items, the same per-item size as the CAN receive area.
            ADDR_CUSTOM_RS232 = 0x3D00;
            ADDR_RS232_SETUP = 0x4D00;
            // RS232 setup gets 0x20 = 32 bytes before this address. ECU calibration names then get
            // 0xC0 = 192 bytes up to ADDR_NOTES.
            ADDR_ECU_CAL_NAMES = 0x4D20;
            ADDR_NOTES = 0x4DE0;
            // ADDR_CAN_RS232_MODES (0x4FF0) is set before ADDR_MATH_CHANNELS but lies above it.
            // These assignments are not in address order, so compare the values, not their
            // sequence, when checking regions for overlap.
            ADDR_CAN_RS232_MODES = 0x4FF0;

            // 0x4E60 lies between ADDR_NOTES (0x4DE0), which leaves notes 0x80 = 128 bytes, and
            // ADDR_CAN_RS232_MODES. The 0x190 = 400 bytes up to the latter are 50 bytes for each
            // of the eight math channels.
            ADDR_MATH_CHANNELS = 0x4E60;
            // Sits 0x10 bytes after ADDR_CAN_RS232_MODES.
            ADDR_FREQUENCY = 0x5000;

            // Custom alarms start at 0x8000, the highest address set here.
            ADDR_ALARMS_CUSTOM = 0x8000;

            // The three accelerometer offsets occupy single consecutive addresses, 0x7FB0 to
            // 0x7FB2, just below ADDR_ALARMS_CUSTOM.
            ADDR_ACCEL_OFFSET_LONG = 0x7FB0;
            ADDR_ACCEL_OFFSET_LAT = 0x7FB1;
            ADDR_ACCEL_OFFSET_VERT = 0x7FB2;

            //16BIT DEVICE DEFAULTS
            DEVICE_settings_number = 200;
            // The log buffer holds 126 positions, numbered 0 to 125.
            DEVICE_logbuffer_size = 126;
            // 128 lies outside 0 to 125, so it can mark an empty slot without matching any real
            // position.
            DEVICE_logbuffer_empty_index = 128;
            // Logbuffer_empty_position is reached through the type name, so it is static and
            // shared by every Data_Item. Building this configuration therefore sets it for all
            // Data_Item instances in the program, including those belonging to configurations
            // built earlier.
            DataTypes.Data_Item.Logbuffer_empty_position = DEVICE_logbuffer_empty_index;
            // The flag buffer is sized at 128, two more than the log buffer.
            DEVICE_flagbuffer_size = 128;
            // Parameter limits and chart labels are both 128, which matches the region arithmetic
            // above.
            DEVICE_display_parameters_limits = 128;
            DEVICE_display_parameter_chart_labels = 128;
            // Graph factors are set to 0, even though a 544-byte region is reserved for them
            // above.
            DEVICE_log_graph_factors = 0;
            // 24 pages at 18 configuration bytes each, with one byte per page setting.
            DEVICE_max_pages_number = 24;
            DEVICE_bytes_per_page_configuration = 18;
            DEVICE_bytes_per_page_setting = 1;
            // 20 review datasets.
            DEVICE_review_datasets_number = 20;
            // These three limits match the region sizes computed for ADDR_CAN_RX, ADDR_CAN_TX and
            // ADDR_CUSTOM_RS232 above.
            DEVICE_max_can_rx_items = 256;
            DEVICE_max_can_tx_messages = 16;
            DEVICE_max_rs232_rx_items = 128;
            // Display type 2 is the last of the device defaults.
            DEVICE_display_type = 2;

            //DEVICE ECU SUPPORT
            ADDR_SETTINGS_RANGE_START = 0x000;
            // 24576 is 0x6000. The range 0x000 to 0x6000 covers every region from ADDR_SETTINGS
            // through ADDR_FREQUENCY (0x5000) but not the accelerometer offsets at 0x7FB0 to
            // 0x7FB2 or ADDR_ALARMS_CUSTOM at 0x8000.
            ADDR_SETTINGS_RANGE_END = 24576;
        }

        /// <summary>
        /// Applies the receive template selected by rx_mode on the first CAN bus. It returns the
        /// initialiser's result, 1 for custom mode 255, or 0 when there is no bus or no handler for
        /// the mode. For example, rx_mode 10 calls initialise_can_HALTECH_V2(0) and returns its
        /// value, while rx_mode 0 or 19 returns 0 after still recompiling.
        /// </summary>
        public int initialise_can1_template()
        {
            // Stays 0 for modes 0 and 19 and for any value that has no case.
            int success = 0;
            // Guards the cast of CAN_Buses[0]. With no bus, the method returns 0 and skips
            // Compile_Configuration.
            if (CAN_Buses.Count > 0)
            {
                //APPLY TEMPLATE SETTINGS
                switch (((DataTypes.CAN_Protocol)CAN_Buses[0]).rx_mode)
                {
                    // These case numbers match the second arguments of the CAN templates
                    // registered in the constructor: 1 to 18, 20 to 26, and 255. The template
                    // registered with 0 has no case and so falls to default.
                    case 1: success = initialise_can_AEM_INFINITY(0); break;
                    case 2: success = initialise_can_AEM_SERIES2(0); break;
                    case 3: success = initialise_can_BMW_DME_DDE(0); break;
                    case 4: success = initialise_can_DTA_S(0); break;
                    case 5: success = initialise_can_ECUMASTER(0); break;
                    case 6: success = initialise_can_EFI_EURO_1_96(0); break;
                    case 7: success = initialise_can_EFI_EURO4(0); break;
                    case 8: success = initialise_can_EMTRON(0); break;
                    case 9: success = initialise_ISO15765(0); break;
                    case 10: success = initialise_can_HALTECH_V2(0); break;
                    case 11: success = initialise_can_HALTECH_V1(0); break;
                    case 12: success = initialise_can_LINK_G4_PLUS(0); break;
                    case 13: success = initialise_can_MBE_9A(0); break;
                    case 14: success = initialise_can_MECTRONIK_MKE1(0); break;
                    case 15: success = initialise_can_MECTRONIK_MKE4(0); break;
                    case 16: success = initialise_can_MECTRONIK_MKE6(0); break;
                    case 17: success = initialise_can_MEGASQUIRT(0); break;
                    case 18: success = initialise_can_Motec_M800_Dataset3(0); break;
                    // The run jumps from 18 to 20. Case 19 below breaks without an initialiser,
                    // and no CAN template is registered with 19.
                    case 20: success = initialise_can_MOTEC_M1(0); break;
                    case 21: success = initialise_can_SC_TORNADO(0); break;
                    case 22: success = initialise_can_SYBELE(0); break;
                    case 23: success = initialise_can_syvecs_350Z(0); break;
                    case 24: success = initialise_can_syvecs_S6plus_997(0); break;
                    case 25: success = initialise_can_syvecs_GTR(0); break;
                    // The highest numbered template, 26, is the last initialiser in the switch.
                    case 26: success = initialise_can_syvecs_VALRALIO(0); break;
                    // Custom mode loads no template. It leaves the bus with an empty receive list
                    // and sets both hardware flags to 1.
                    case 255: DataTypes.CAN_Protocol CB = (DataTypes.CAN_Protocol)CAN_Buses[0];
                        // Clearing first removes any items left by an earlier template before the
                        // bus is marked editable.
                        CB.rx_list.Clear();
                        CB.hardware.CAN_Editable = 1;
                        CB.hardware.CAN_Details_Visible = 1;
                        // Uses the same key, 61469, as the constructor's template registered with
                        // 255, so the bus name matches that entry.
                        CB.hardware.name = bv.eia(61469);
                        // Reports success without calling any initialiser.
                        success = 1; break;
                    // Mode 19 ends with success still 0, the same as default, but
                    // Compile_Configuration still runs afterwards.
                    case 19: break;
                    default: break;
                }

                //UPDATE ACTIVE BYTE COUNTS
                Compile_Configuration();
            }
            // A missing bus and an unhandled mode both return 0, so the result cannot tell them
            // apart.
            return success;
        }

        /// <summary>
        /// The RS232 counterpart of initialise_can1_template. It switches on the first RS232 bus's
        /// rx_mode, calls the matching initialiser or applies custom mode 255, recompiles whenever
        /// a bus exists, and returns 1 or the initialiser's result on success, and 0 otherwise.
        /// </summary>
        public int initialise_rs232_template()
        {
            // Stays 0 when there is no bus, when the mode has no case, or when the mode's case
            // calls no initialiser.
            int success = 0;
            // Guards the cast of RS232_Buses[0]. With no bus, nothing is recompiled.
            if (RS232_Buses.Count > 0)
            {
                //APPLY TEMPLATE SETTINGS
                switch (((DataTypes.RS232_Protocol)RS232_Buses[0]).rx_mode)
                {
                    // Each case label is an enum_packet_mode value cast to byte, so its number
                    // comes from that enum rather than from this file.
                    case (byte)enum_packet_mode.RS232_DTAe88p8: success = initialise_rs232_DTA_E48_P8(0); break;
                    case (byte)enum_packet_mode.RS232_AEM2: success = initialise_rs232_AEM_Series2(0); break;
                    case (byte)enum_packet_mode.RS232_VIPEC: success = initialise_rs232_link_vipec(0); break;
                    // RS232_DTAe48 and RS232_Motec_SDM have cases that call no initialiser. Like
                    // an unknown mode, they return 0 while still recompiling.
                    case (byte)enum_packet_mode.RS232_DTAe48: break;
                    case (byte)enum_packet_mode.RS232_Motec_SDM: break;
                    // RS232_Motec_M84 is handled by initialise_rs232_Motec_M4_M48.
                    case (byte)enum_packet_mode.RS232_Motec_M84: success = initialise_rs232_Motec_M4_M48(0); break;
                    case (byte)enum_packet_mode.RS232_ECUMASTER: success = initialise_rs232_ecumaster(0); break;
                    case (byte)enum_packet_mode.RS232_PECTEL_STACK: success = initialise_rs232_pectel_stack(0); break;
                    case (byte)enum_packet_mode.RS232_RACE_TECHNOLOGY: success = initialise_rs232_race_technology(0); break;
                    // Custom mode mirrors the CAN method: it empties rx_list, sets RS232_Editable
                    // and RS232_Details_Visible to 1, names the bus from key 61469, and returns 1.
                    case 255: DataTypes.RS232_Protocol RS232 = (DataTypes.RS232_Protocol)RS232_Buses[0];
                        RS232.rx_list.Clear();
                        RS232.hardware.RS232_Editable = 1;
                        RS232.hardware.RS232_Details_Visible = 1;
                        RS232.hardware.name = bv.eia(61469);
                        success = 1; break;
                    // Any mode without a case leaves success at 0, and the configuration is still
                    // recompiled below.
                    default: break;
                }

                //UPDATE ACTIVE BYTE COUNTS
                Compile_Configuration();
            }
            // As with the CAN method, a missing bus and an unhandled mode both return 0.
            return success;
        }
    }
}
