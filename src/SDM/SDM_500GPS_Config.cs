/*
 * Builds the default configuration for one device model by filling, in its constructor, the
 * collections and fields inherited from the base configuration class. It sets up two CAN buses and
 * one RS232 port with their lists of receive-protocol templates, the analog, digital, frequency
 * and auxiliary I/O, internal and math channels, device settings, display pages, a memory address
 * map and device limits. Three public methods later turn the receive mode chosen on a bus into a
 * filled receive list by switching on that mode to per-protocol helpers, then call
 * Compile_Configuration. The mode codes offered in the template lists and the cases in those
 * switches use the same enum values, so the two must change together.
 */
using Valralio.DataTypes;
using System;
using System.Runtime.CompilerServices;

namespace Valralio.SDM
{
    /// <summary>
    /// Every new instance starts from the same default layout because the constructor builds it all
    /// from scratch. The initialise_* methods can be called at any later point and rebuild a bus's
    /// receive list from whatever rx_mode that bus holds at the time of the call.
    /// </summary>
    public class SDM_500GPS_Config : Valralio_Config
    {
        #region Memory allocation parameters
        /// <summary>
        /// 128 × 1024 × 1024 = 134,217,728, which fits easily inside int's 2,147,483,647 limit. In
        /// int arithmetic, any first factor above 2047 would overflow, and in an unchecked context
        /// it would wrap silently. The field is public, static and not readonly, so assigning it
        /// anywhere changes the value seen by every instance.
        /// </summary>
        public static int logging_memory_size = (128 * 1024 * 1024); // 128Mb total
        /// <summary>
        /// Static like the size above, so one value is shared by all instances. Nothing in this
        /// class reads it.
        /// </summary>
        public static int logging_files_limit = 200;
        #endregion

        #region SDM Function Names
        /// <summary>
        /// The trailing comments number each string by its zero-based array index, so inserting or
        /// removing an entry makes every later comment wrong. Many entries put a parenthesised
        /// short form after the name, and some list several items there separated by semicolons.
        /// The array is static and not readonly, and its elements can be reassigned, so any change
        /// is seen by every instance.
        /// </summary>
        public static string[] functionnames = new string[]
    {
        "nGear",  // 0
        "SCirc(scirc)",  // 1
        "FuelConsum(fuelc)",  // 2
        "RPMCirc(rpmc)",  // 3
        "CalcGear(clcg)",  // 4
        "SCirc2(scir)",  // 5
        "RPMCirc(rpmc)",  // 6
        "GemsAccelVectors(cacv)",  // 7
        "GemsAccelVectorsInit(iacv)",  // 8
        "GemsAccelCircle(cacr)",  // 9
        "GemsAccelCircleInit(iacr)",  // 10
        "RPMCirc(rpmc)",  // 11
        "EngineSpeedMgt(e_sp)",  // 12
        "EngineSpeedMgtInit(e_sp)",  // 13
        "GemsGPSalt(gal2)",  // 14
        "GemsGPSAltitude(indicAltiFt;indicAltiM)",  // 15
        "GemsGPSSetAlt(galt)",  // 16
        "GemsGPSSpeedIndics(indicSpeedMph;indicSpeedKmh)",  // 17
        "GemsGPSLapInfoFrag1(lif1)",  // 18
        "GemsGPSLapInfoFrag2(lif2)",  // 19
        "GemsGPSLapInfoGetData(lign)",  // 20
        "GemsGPSLapInfoMgt(lapi;Laptm;fmtLapTime)",  // 21
        "GemsGPSLapInfoSend(qijt)",  // 22
        "GemsGPSLapInfoTrack(lis)",  // 23
        "GemsGPSLapInfoComputeNewLongLat(ncgg)",  // 24
        "GemsGPSLapInfoGetWfpIndex(hjer)",  // 25
        "GemsGPSLapInfoInit(liin;FocSFlag;FocFFlag;reAlignement0;reAlignement_spe0;trackPresent;gpsLietTrack)",  // 26
        "(polo)(PreLap)",  // 27
        "GemsGPSLapInfoSetInit(cstn)",  // 28
        "GemsGPSLatDist(cdst)",  // 29
        "m_prevpos(mpp2;mlf2)", // 30
        "m_storetrackposition(str2)",  // 31
        "m_FormatLat(fm2l)",  // 32
        "m_FormatLong(fm2L)",  // 33
        "GemsGPSPosition(psgp)",  // 34
        "m_LatLongG(ltln)",  // 35
        "m_TargetDistanceCorrector(TrgM;TrgK;TrgS;TrgF;TrgfA;TrgfK)",  // 36
        "GemsGPSTimeMs(timM)",  // 37
        "GemsRemoteLapCoord(dcur)",  // 38
        "GemsLatLongToUTM(tutm)",  // 39
        "GemsAntiBounceUTMGPSInit(upss)",  // 40
        "GemsSpline(cSPl)",  // 41
        "GemsAntiBounceUTMGPS(upsi)",  // 42
        "GemsSplineFact(facSp)",  // 43
        "GemsUTMToLatLong(topla)",  // 44
        "GemsGPSassignCoord(cmvc)",  // 45
        "GemsGPSassignTargetLatLong(ltar)",  // 46
        "GemsGPSrotate(rotct)"  // 47
    };
        #endregion

        // create the SDM500-GPS configuration upon creation of the object
        public SDM_500GPS_Config() : base()
        {
            #region Device Specification
            // The base constructor has already run (": base()") by this point, so these
            // assignments overwrite whatever it set. device_type takes the base class's constant
            // for this model, and device_type_str holds the matching display text.
            device_type = Valralio_Config.DEVICE_TYPE_SDM500GPS;
            device_type_str = "SDM500GPS";
            // Runs before any bus, input, channel or setting is added below, so anything it adds
            // to the inherited collections ends up ahead of the entries this constructor creates.
            Add_SDM300500_Functions();
            #endregion

            #region Comms Interfaces
            // Each bus object is created, given its physical port number through hardware.CAN_Port
            // and then appended. The template block below and initialise_can1_template both reach
            // this bus as CAN_Buses[0], so that indexing relies on the list being empty before
            // this Add.
            CAN_Protocol can_1 = new CAN_Protocol();        //CAN1
            can_1.hardware.CAN_Port = 1;
            CAN_Buses.Add(can_1);

            // Port 2 lands at index 1. initialise_can2_template guards that position with Count >
            // 1 and passes 1 as the bus index to every CAN2 helper.
            CAN_Protocol can_2 = new CAN_Protocol();        //CAN2
            can_2.hardware.CAN_Port = 2;
            // Once both buses are in the list, each gets its own template list, and the CAN2 list
            // is much shorter than the CAN1 list. Every template pairs a display name with a
            // ushort mode code from CAN_RX_Mode_Types, and both lists begin with NONE followed by
            // CUSTOM. A code offered here only takes effect if the matching
            // initialise_can*_template switch has a case for it. Every CAN1 and CAN2 template
            // except NONE has such a case.
            CAN_Buses.Add(can_2);

            //CAN 1 templates
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("NONE", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_NONE));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("CUSTOM", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_CUSTOM));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("AEM INFINITY", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_AEM_INFINITY));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("AEM SERIES 2", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_AEM_SERIES2));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("BMW DME/DDE", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_BMW_DME_DDE));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("DTA S20", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_DTA_S));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("ECUMASTER EMU/V3", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_ECUMASTER));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("EFI EURO 1/96", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_EFI_EURO_1_96));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("EFI EURO 4", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_EFI_EURO4));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("EMTRON V2.28", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_EMTRON));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("GENERIC 11BIT", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_GENERIC_11BIT));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("HALTECH V1", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_HALTECH_V1));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("HALTECH V2", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_HALTECH_V2));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("LINK G4+", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_LINK_G4_PLUS));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("MAXXECU", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MAXXECU));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("MBE 900 SERIES", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MBE_9A));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("MECTRONIK MKE1", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MECTRONIK_MKE1));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("MECTRONIK MKE4", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MECTRONIK_MKE4));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("MECTRONIK MKE6", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MECTRONIK_MKE6));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("MEGASQUIRT 11.4", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MEGASQUIRT));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("MOTEC M880/M1000", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_Motec_M800));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("MOTEC M1", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MOTEC_M1));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("SC TORNADO", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_SC_TORNADO));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("SYBELE", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_SYBELE));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("SYVECS 350Z", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_SYVECS_350Z));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("SYVECS S6+ 997", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_SYVECS_S6PLUS_997));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("SYVECS GTR", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_SYVECS_GTR));
            ((CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new CAN_RX_Protocol_Template("SYVECS VALRALIO", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_SYVECS_VALRALIO));

            //CAN 2 templates
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template("NONE", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_NONE));
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template("CUSTOM", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_CUSTOM));
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template("AEM 4CH WIDEBAND", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_AEM_4CH_WIDEBAND));
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template("BOSCH ABS", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_BOSCH_ABS));
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template("HP POWERBOX", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_HP_POWERBOX));
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template("MOTEC LTC", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MOTEC_LTC));
            ((CAN_Protocol)CAN_Buses[1]).protocol_templates.Add(new CAN_RX_Protocol_Template("VALRALIO KNOCK", (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_VALRALIO_KNOCK));

            // There is a single RS232 port, and it sits at index 0, the only position
            // initialise_rs232_template reads. Its template list after this follows the same
            // pattern as the CAN lists, with codes from RS232_RX_Mode_Types that are matched
            // against the cases in that method.
            RS232_Protocol rs232_1 = new RS232_Protocol();     //RS232
            // The port number is stored on the hardware sub-object, as for the CAN buses, and is
            // set before the Add so the object goes into the list already complete.
            rs232_1.hardware.RS232_Port = 1;
            RS232_Buses.Add(rs232_1);

            //RS232 templates
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template("NONE", (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_NONE));
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template("CUSTOM", (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_CUSTOM));
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template("AEM SERIES 2", (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_AEM_SERIES2));
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template("DTA E48/P8", (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_DTA_E48_P8));
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template("ECUMASTER EMU BLACK", (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_EMU_BLACK));
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template("MOTEC M4/M48", (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_MOTEC_M4_M48));
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template("PMU2", (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_PMU2));
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template("LINK G4S", (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_LINK_G4S));
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template("PECTEL STACK", (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_PECTEL_STACK));
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template("RACE TECHNOLOGY", (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_RACE_TECHNOLOGY));
            ((RS232_Protocol)RS232_Buses[0]).protocol_templates.Add(new RS232_RX_Protocol_Template("LINK/VIPEC", (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_Link_Vipec));

            #endregion

            #region I/O Config

            //Restore Analog Inputs
            ANALOG_Input ANIN01 = new ANALOG_Input();
            // Each input object carries pin (the connector pin), input_number (counted from 1) and
            // pull_up_available. Both analog inputs set pull_up_available to 1.
            ANALOG_Input ANIN02 = new ANALOG_Input();

            // ANIN01 and DIGIN01 both use pin 11, and ANIN02 and DIGIN02 both use pin 10. Pin
            // numbers are therefore not unique across the input lists, and finding an input by pin
            // also needs the kind of list.
            ANIN01.pin = 11;
            ANIN01.input_number = 1;
            ANIN01.pull_up_available = 1;

            ANIN02.pin = 10;
            ANIN02.input_number = 2;
            ANIN02.pull_up_available = 1;

            // The inputs are appended in input_number order, so within this list an input's index
            // is its input_number minus 1; for example, ANIN02 is at index 1.
            AN_Inputs.Add(ANIN01);
            AN_Inputs.Add(ANIN02);

            //DIGITAL INPUTS
            DIGITAL_Input DIGIN01 = new DIGITAL_Input();
            // The digital list has three entries. The third, on pin 13, sets pull_up_available to
            // 0, while the first two set it to 1.
            DIGITAL_Input DIGIN02 = new DIGITAL_Input();
            DIGITAL_Input DIGIN03 = new DIGITAL_Input();


            DIGIN01.pin = 11;
            DIGIN01.input_number = 1;
            DIGIN01.pull_up_available = 1;

            DIGIN02.pin = 10;
            DIGIN02.input_number = 2;
            DIGIN02.pull_up_available = 1;

            DIGIN03.pin = 13;
            DIGIN03.input_number = 3;
            DIGIN03.pull_up_available = 0;

            // The same ordering holds here: DIGIN03 is at index 2. Changing the order of these Add
            // calls would break the link between index and input_number.
            DI_Inputs.Add(DIGIN01);
            DI_Inputs.Add(DIGIN02);
            DI_Inputs.Add(DIGIN03);


            //FREQUENCY INPUTS
            FREQUENCY_Input FREQIN01 = new FREQUENCY_Input();
            // Frequency inputs carry a pull_up_enabled field beside pull_up_available, and both
            // fields are set explicitly on each object below.
            FREQUENCY_Input FREQIN02 = new FREQUENCY_Input();

            FREQIN01.pin = 11;          //Same as DI01
            FREQIN01.input_number = 1;
            FREQIN01.pull_up_available = 0;
            FREQIN01.pull_up_enabled = 0;

            // input_number starts again at 1 in the frequency list. FREQIN02 is therefore
            // frequency input 2, even though it sits on the pin of digital input 3.
            FREQIN02.pin = 13;         // Same as DI03
            FREQIN02.input_number = 2;
            FREQIN02.pull_up_available = 0;
            FREQIN02.pull_up_enabled = 1;

            // As with the other lists, FREQIN01 goes to index 0 and FREQIN02 to index 1.
            FREQ_Inputs.Add(FREQIN01);
            FREQ_Inputs.Add(FREQIN02);

            //AUX OUTPUTS
            AUX_Output AUXOUT01 = new AUX_Output();
            // There are two auxiliary outputs, both low side (is_high_side false), on pins 21 and
            // 22. output_number is set before pin here, while the inputs set pin first. These are
            // independent field writes, so the order makes no difference.
            AUX_Output AUXOUT02 = new AUX_Output();

            AUXOUT01.output_number = 1;
            AUXOUT01.pin = 21;
            AUXOUT01.is_high_side = false;

            AUXOUT02.output_number = 2;
            AUXOUT02.pin = 22;
            AUXOUT02.is_high_side = false;

            // Output 1 is appended first, which keeps list index equal to output_number minus 1,
            // as in the input lists.
            AUX_Outputs.Add(AUXOUT01);
            AUX_Outputs.Add(AUXOUT02);

            #endregion

            #region Internal Channels Configuration . id_name strings to be localised
            // Thirty-three internal channels are appended in a fixed order. Each takes an
            // identifier pair followed by numeric arguments, and the third argument is 0 in every
            // entry. Entries with four arguments use a shorter constructor overload than those
            // with five. Each channel's position in INT_Channels follows the order of these calls,
            // so adding a channel at the end leaves the positions of all earlier ones unchanged.
            INT_Channels.Add(new INTERN_Channel(IDII1_, IDII1__, 0, 24, 00));
            // This entry and the others that pass only two numbers (IDII9_, IDII13_, IDII28_,
            // IDII32_ and IDII33_) use the four-argument overload.
            INT_Channels.Add(new INTERN_Channel(IDII2_, IDII2__, 0, 0));
            INT_Channels.Add(new INTERN_Channel(IDII3_, IDII3__, 0, 119, 2));
            INT_Channels.Add(new INTERN_Channel(IDII4_, IDII4__, 0, 119, 2));
            INT_Channels.Add(new INTERN_Channel(IDII5_, IDII5__, 0, 118, 2));
            INT_Channels.Add(new INTERN_Channel(IDII6_, IDII6__, 0, 128, 0));
            INT_Channels.Add(new INTERN_Channel(IDII7_, IDII7__, 0, 48, 0));
            INT_Channels.Add(new INTERN_Channel(IDII8_, IDII8__, 0, 48, 0));
            INT_Channels.Add(new INTERN_Channel(IDII9_, IDII9__, 0, 0));
            INT_Channels.Add(new INTERN_Channel(IDII10_, IDII10__, 0, 29, 1));
            INT_Channels.Add(new INTERN_Channel(IDII11_, IDII11__, 0, 19, 3));
            INT_Channels.Add(new INTERN_Channel(IDII12_, IDII12__, 0, 29, 1));
            INT_Channels.Add(new INTERN_Channel(IDII13_, IDII13__, 0, 0));
            INT_Channels.Add(new INTERN_Channel(IDII14_, IDII14__, 0, 29, 4));
            INT_Channels.Add(new INTERN_Channel(IDII15_, IDII15__, 0, 13, 0));
            INT_Channels.Add(new INTERN_Channel(IDII16_, IDII16__, 0, 13, 0));
            INT_Channels.Add(new INTERN_Channel(IDII17_, IDII17__, 0, 13, 0));
            INT_Channels.Add(new INTERN_Channel(IDII18_, IDII18__, 0, 32, 0));
            INT_Channels.Add(new INTERN_Channel(IDII19_, IDII19__, 0, 32, 0));
            INT_Channels.Add(new INTERN_Channel(IDII20_, IDII20__, 0, 32, 0));
            INT_Channels.Add(new INTERN_Channel(IDII21_, IDII21__, 0, 29, 1));
            INT_Channels.Add(new INTERN_Channel(IDII22_, IDII22__, 0, 45, 0));
            INT_Channels.Add(new INTERN_Channel(IDII23_, IDII23__, 0, 44, 0));
            INT_Channels.Add(new INTERN_Channel(IDII24_, IDII24__, 0, 17, 0));
            INT_Channels.Add(new INTERN_Channel(IDII25_, IDII25__, 0, 123, 2));
            INT_Channels.Add(new INTERN_Channel(IDII26_, IDII26__, 0, 123, 2));
            INT_Channels.Add(new INTERN_Channel(IDII27_, IDII27__, 0, 22, 1));
            INT_Channels.Add(new INTERN_Channel(IDII28_, IDII28__, 0, 0));
            INT_Channels.Add(new INTERN_Channel(IDII29_, IDII29__, 0, 100, 0));
            INT_Channels.Add(new INTERN_Channel(IDII30_, IDII30__, 0, 100, 0));
            INT_Channels.Add(new INTERN_Channel(IDII31_, IDII31__, 0, 2, 1));
            INT_Channels.Add(new INTERN_Channel(IDII32_, IDII32__, 0, 0));
            INT_Channels.Add(new INTERN_Channel(IDII33_, IDII33__, 0, 0));

            // INT_Flags is passed by ref, so the helper can change the collection and can also
            // replace the field with a new instance. The call comes after every internal channel
            // has been added.
            Add_SDM_builtin_ALARMSFLAGS(ref INT_Flags);
            #endregion

            #region Math Channels

            // Eight math channels start out default-constructed, and each one is appended straight
            // after it is created. The local variables are not used again, so they only fix the
            // order Math_01 to Math_08 in MATH_Channels.
            MATH_Channel Math_01 = new MATH_Channel();
            MATH_Channels.Add(Math_01);
            MATH_Channel Math_02 = new MATH_Channel();
            MATH_Channels.Add(Math_02);
            MATH_Channel Math_03 = new MATH_Channel();
            MATH_Channels.Add(Math_03);
            MATH_Channel Math_04 = new MATH_Channel();
            MATH_Channels.Add(Math_04);
            MATH_Channel Math_05 = new MATH_Channel();
            MATH_Channels.Add(Math_05);
            MATH_Channel Math_06 = new MATH_Channel();
            MATH_Channels.Add(Math_06);
            MATH_Channel Math_07 = new MATH_Channel();
            MATH_Channels.Add(Math_07);
            MATH_Channel Math_08 = new MATH_Channel();
            MATH_Channels.Add(Math_08);

            #endregion

            #region Device settings

            // Clearing first means the list holds exactly the entries added below, whatever the
            // base constructor left in it. Each entry's position follows the order of the Add
            // calls. The finished list has 140 entries, the last named "Setting 140", which is
            // below the 200 given later by DEVICE_settings_number.
            Settings.Clear();
            // Two constructor forms are used: (name, value) and (name, group label, value). Labels
            // repeat ("GROUP B" appears many times), so a label alone does not pick out one entry.
            Settings.Add(new Valralio_Device_Setting("Warning", 0));
            // The value argument is a plain number, 1 to 18 for most entries here. Other
            // entries pass numbers such as 22 to 26, 32, 36 and 43 in the same argument.
            Settings.Add(new Valralio_Device_Setting("Engine Speed", 1));
            Settings.Add(new Valralio_Device_Setting("Vehicle Speed", 1));
            Settings.Add(new Valralio_Device_Setting("Laptime", 1));
            Settings.Add(new Valralio_Device_Setting("TargetLaptime", 1));
            Settings.Add(new Valralio_Device_Setting("LaptimeDifference", 1));
            // Names are not unique in this list. "Distance" is added here and twice more further
            // down, and "Zero", "EngineSpeed", "Missing fuel", "T1" and "T5" each appear twice. A
            // name alone therefore does not identify one entry; only its position does.
            Settings.Add(new Valralio_Device_Setting("Distance", 1));
            Settings.Add(new Valralio_Device_Setting("T", 1));
            Settings.Add(new Valralio_Device_Setting("DistancePred", 1));
            // This is the first of the labelled entries ("GROUP A"). In the calls that pass a
            // label, the value argument is 0 in every case except "T9", which passes 18.
            Settings.Add(new Valralio_Device_Setting("Zero", "GROUP A", 0));
            Settings.Add(new Valralio_Device_Setting("Accel.Distance", 0));
            Settings.Add(new Valralio_Device_Setting("Acceleration", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("Accel.Time", "GROUP C", 0));
            Settings.Add(new Valralio_Device_Setting("Zero", "GROUP D", 0));
            Settings.Add(new Valralio_Device_Setting("Accel.Distance", 0));
            Settings.Add(new Valralio_Device_Setting("Acceleration", 0));
            Settings.Add(new Valralio_Device_Setting("Accel.Time", 0));
            Settings.Add(new Valralio_Device_Setting("Fuelconsum.(trip)", 0));
            Settings.Add(new Valralio_Device_Setting("FuelConsumptionLC", 0));
            Settings.Add(new Valralio_Device_Setting("FuelConsumption", 0));
            Settings.Add(new Valralio_Device_Setting("FuelInjDC", 0));
            Settings.Add(new Valralio_Device_Setting("Speedmbox", 0));
            Settings.Add(new Valralio_Device_Setting("Rpm20S", 0));
            Settings.Add(new Valralio_Device_Setting("Rpm", 0));
            Settings.Add(new Valralio_Device_Setting("InstantLMax", 0));
            Settings.Add(new Valralio_Device_Setting("LBalance", 0));
            Settings.Add(new Valralio_Device_Setting("Temperatures", 0));
            Settings.Add(new Valralio_Device_Setting("20In10th", 0));
            Settings.Add(new Valralio_Device_Setting("Temperaturesm", 0));
            Settings.Add(new Valralio_Device_Setting("v", 0));
            Settings.Add(new Valralio_Device_Setting("LambdaAFR", "GROUP E", 0));
            Settings.Add(new Valralio_Device_Setting("InjDC20Perc", "GROUP F", 0));
            Settings.Add(new Valralio_Device_Setting("RpmDrv20perc", 0));
            Settings.Add(new Valralio_Device_Setting("MBoxDrv20perc", 0));
            Settings.Add(new Valralio_Device_Setting("FuelLapDelta", 0));
            Settings.Add(new Valralio_Device_Setting("InstantLMax", 0));
            Settings.Add(new Valralio_Device_Setting("LBalance", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("Temperatures", 0));
            Settings.Add(new Valralio_Device_Setting("20In10th", 0));
            Settings.Add(new Valralio_Device_Setting("Temperaturesm", "GROUP B", 0));
            // From here the plain values step up through the teens ("v" 3, the "…Perc" and fuel
            // entries 4, "EngineSpeed" 5, the offsets and G entries 6, and so on), with labelled
            // entries between them passing 0.
            Settings.Add(new Valralio_Device_Setting("v", 3));
            Settings.Add(new Valralio_Device_Setting("LambdaAFR", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("InjDC20Perc", 4));
            Settings.Add(new Valralio_Device_Setting("RpmDrv20perc", 4));
            Settings.Add(new Valralio_Device_Setting("MBoxDrv20perc", 4));
            Settings.Add(new Valralio_Device_Setting("FuelLapDelta", 4));
            Settings.Add(new Valralio_Device_Setting("FuelConsTarget", 4));
            Settings.Add(new Valralio_Device_Setting("EngineSpeed", 4));
            Settings.Add(new Valralio_Device_Setting("FuelConsTarget2", 4));
            Settings.Add(new Valralio_Device_Setting("FuelConsLeft", 4));
            Settings.Add(new Valralio_Device_Setting("DistOnFuel", 4));
            Settings.Add(new Valralio_Device_Setting("FuelLapMoving", 4));
            Settings.Add(new Valralio_Device_Setting("FuLapDelta", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("EngineSpeed", 5));
            Settings.Add(new Valralio_Device_Setting("LongG", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("LatG", 3));
            Settings.Add(new Valralio_Device_Setting("GTotal", 2));
            Settings.Add(new Valralio_Device_Setting("GLong min", 0));
            Settings.Add(new Valralio_Device_Setting("GLong max", 6));
            Settings.Add(new Valralio_Device_Setting("OffsetLong", 6));
            Settings.Add(new Valralio_Device_Setting("OffsetLat", 6));
            Settings.Add(new Valralio_Device_Setting("OffsetVert", 6));
            Settings.Add(new Valralio_Device_Setting("GForce", 6));
            Settings.Add(new Valralio_Device_Setting("DiffircculLap", 6));
            Settings.Add(new Valralio_Device_Setting("IsTargetLap1", 6));
            Settings.Add(new Valralio_Device_Setting("IsTargetLap2", 6));
            Settings.Add(new Valralio_Device_Setting("Distance", 6));
            Settings.Add(new Valralio_Device_Setting("distancepred", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("Distance", 7));
            Settings.Add(new Valralio_Device_Setting("distancepred", 8));
            Settings.Add(new Valralio_Device_Setting("Laptime", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("LapAverage", 9));
            Settings.Add(new Valralio_Device_Setting("NewBestLaptime", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("targetlaptime", 10));
            Settings.Add(new Valralio_Device_Setting("Delta", 0));
            Settings.Add(new Valralio_Device_Setting("DownloadImpossible", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("Longitude", 11));
            Settings.Add(new Valralio_Device_Setting("Latitude", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("DownloadFinished", 12));
            Settings.Add(new Valralio_Device_Setting("ZAxis", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("Orientation", 13));

            // "T1" to "T10" alternate between labelled entries with value 0 and plain entries with
            // values that rise from 14 to 17. "T9" is the only entry that combines a label with a
            // non-zero value (18).
            Settings.Add(new Valralio_Device_Setting("T1", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("T2", 14));
            Settings.Add(new Valralio_Device_Setting("T3", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("T4", 15));
            Settings.Add(new Valralio_Device_Setting("T5", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("T6", 16));
            Settings.Add(new Valralio_Device_Setting("T7", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("T8", 17));
            Settings.Add(new Valralio_Device_Setting("T9", "GROUP B", 18));
            Settings.Add(new Valralio_Device_Setting("T10", "GROUP B", 0));

            // "Missing fuel" is added twice in a row, with values 22 and 23, separated by a
            // labelled entry. Because the list is kept in position order, both copies stay in the
            // list as separate entries.
            Settings.Add(new Valralio_Device_Setting("Missing fuel", 22));
            Settings.Add(new Valralio_Device_Setting("Heated Lambda", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("Missing fuel", 23));
            Settings.Add(new Valralio_Device_Setting("TPS sensor", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("EGT", 24));
            Settings.Add(new Valralio_Device_Setting("Overheating", "GROUP B", 0));

            // This block holds the only values above 25: "P1" passes 32, "P3" passes 36, "ToF3Dur"
            // passes 26 and "ToF4Dur" passes 43.
            Settings.Add(new Valralio_Device_Setting("fuel<60l", 25));
            Settings.Add(new Valralio_Device_Setting("warning", "GROUP B", 0));
            Settings.Add(new Valralio_Device_Setting("Error", "GROUP G", 0));
            Settings.Add(new Valralio_Device_Setting("ExactDistanceLap", 0));
            Settings.Add(new Valralio_Device_Setting("ExactDistanceT", 0));
            Settings.Add(new Valralio_Device_Setting("ExactDistanceM", "GROUP B", 0));
            // "this.Settings" is the same member as the unqualified "Settings" used elsewhere; the
            // prefix changes nothing.
            this.Settings.Add(new Valralio_Device_Setting("P1", 32));
            this.Settings.Add(new Valralio_Device_Setting("P2", "GROUP B", 0));
            this.Settings.Add(new Valralio_Device_Setting("P3", 36));
            this.Settings.Add(new Valralio_Device_Setting("P4", 0));
            this.Settings.Add(new Valralio_Device_Setting("P5", "GROUP G", 0));
            this.Settings.Add(new Valralio_Device_Setting("P6", "GROUP H", 0));
            this.Settings.Add(new Valralio_Device_Setting("K1", "GROUP H", 0));
            this.Settings.Add(new Valralio_Device_Setting("K5", 0));
            this.Settings.Add(new Valralio_Device_Setting("K9", 0));
            this.Settings.Add(new Valralio_Device_Setting("K17", "GROUP I", 0));
            this.Settings.Add(new Valralio_Device_Setting("T1", 0));
            this.Settings.Add(new Valralio_Device_Setting("T5", 0));
            this.Settings.Add(new Valralio_Device_Setting("T17", 0));
            this.Settings.Add(new Valralio_Device_Setting("T13", "GROUP B", 0));
            // The "ToF" entries run from 1Hz to 6Hz and then from 1Dur to 6Dur. Labels "GROUP J",
            // "GROUP H" and "GROUP K" sit on the first three, and "GROUP L" on the last two and on
            // the "FuelConsumptionLC" entry that follows them.
            this.Settings.Add(new Valralio_Device_Setting("ToF1Hz", "GROUP J", 0));
            this.Settings.Add(new Valralio_Device_Setting("ToF2Hz", "GROUP H", 0));
            this.Settings.Add(new Valralio_Device_Setting("ToF3Hz", "GROUP K", 0));
            this.Settings.Add(new Valralio_Device_Setting("ToF4Hz", 0));
            this.Settings.Add(new Valralio_Device_Setting("ToF5Hz", 0));
            this.Settings.Add(new Valralio_Device_Setting("ToF6Hz", 1));
            this.Settings.Add(new Valralio_Device_Setting("ToF1Dur", 2));
            this.Settings.Add(new Valralio_Device_Setting("ToF2Dur", 3));
            this.Settings.Add(new Valralio_Device_Setting("ToF3Dur", 26));
            this.Settings.Add(new Valralio_Device_Setting("ToF4Dur", 43));
            this.Settings.Add(new Valralio_Device_Setting("ToF5Dur", "GROUP L", 0));
            this.Settings.Add(new Valralio_Device_Setting("ToF6Dur", "GROUP L", 0));
            this.Settings.Add(new Valralio_Device_Setting("FuelConsumptionLC", "GROUP L", 0));
            // The last ten entries carry numbered placeholder names, "Setting 131" to "Setting
            // 140", matching their position counted from 1. For example, this line adds the 131st
            // entry. All of them have value 0, and one is labelled "GROUP M".
            Settings.Add(new Valralio_Device_Setting("Setting 131", 0));
            Settings.Add(new Valralio_Device_Setting("Setting 132", 0));
            Settings.Add(new Valralio_Device_Setting("Setting 133", 0));
            Settings.Add(new Valralio_Device_Setting("Setting 134", "GROUP M", 0));
            Settings.Add(new Valralio_Device_Setting("Setting 135", 0));
            Settings.Add(new Valralio_Device_Setting("Setting 136", 0));
            Settings.Add(new Valralio_Device_Setting("Setting 137", 0));
            Settings.Add(new Valralio_Device_Setting("Setting 138", 0));
            Settings.Add(new Valralio_Device_Setting("Setting 139", 0));
            Settings.Add(new Valralio_Device_Setting("Setting 140", 0));

            #endregion

            #region Display setting selection and default layout

            // Each page is built from a name, a flag, a number, a second flag and a layout string.
            // Its settings are then added through Pages_Selection[i], cast back to
            // Display_Page_300_500. The index in each cast must equal the page's position in the
            // list, so inserting a page above an existing one shifts positions and attaches later
            // settings to the wrong page. Page 0 gets eight settings, three of them with string
            // values.
            Pages_Selection.Add(new Display_Page_300_500("PAGE 0", false, 0, true, "PAGE 0"));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 1", "VALUE 1"));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 2", "VALUE 2"));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 3", 1));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 4", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 5", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 6", "VALUE 3"));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 7", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 8", "VALUE 3"));

            // Pages 1 and 2 both add settings named "SETTING 9", "SETTING 10", "SETTING 12" and
            // "SETTING 13". Each Add creates a separate object, so the pages do not share one
            // instance.
            Pages_Selection.Add(new Display_Page_300_500("PAGE 1", false, 1, true, "LAYOUT 1"));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 9", 0));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 10", 0));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 11", 0));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 12", 0));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 13", 0));

            // Page 2 places settings 14 and 15, both with value 1, between its copies of 10 and
            // 12. That gives it six settings to page 1's five.
            Pages_Selection.Add(new Display_Page_300_500("PAGE 2", false, 2, true, "LAYOUT 2"));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 9", 0));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 10", 0));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 14", 1));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 15", 1));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 12", 0));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 13", 0));

            // Pages 3 and 4 begin with the same four settings as page 0 ("SETTING 1" to "SETTING
            // 4", with the same values) and differ only in what follows.
            Pages_Selection.Add(new Display_Page_300_500("PAGE 3", false, 3, true, "LAYOUT 3"));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 1", "VALUE 1"));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 2", "VALUE 2"));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 3", 1));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 4", 0));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 16", 0));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 17", 0));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 18", 0));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 19", 0));

            Pages_Selection.Add(new Display_Page_300_500("PAGE 4", false, 4, true, "LAYOUT 4"));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 1", "VALUE 1"));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 2", "VALUE 2"));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 3", 1));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 4", 0));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 12", 0));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 13", 0));

            // Page 5 has four settings, two of which repeat "SETTING 3" (value 1) and "SETTING 4"
            // (value 0) from page 0.
            Pages_Selection.Add(new Display_Page_300_500("PAGE 5", false, 5, true, "LAYOUT 5"));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 20", 0));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 3", 1));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 4", 0));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 21", 0));

            // Page 6 passes 15 as its number although its position is 6, so that number is not the
            // list index. Page 7 (12) and page 8 (9) also differ from their positions.
            Pages_Selection.Add(new Display_Page_300_500("PAGE 6", false, 15, true, "PAGE 6"));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 22", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 23", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 24", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 25", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 26", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 27", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 28", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 29", 0));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 30", 0));

            // All eighteen of page 7's settings ("SETTING 31" to "SETTING 48") have value 1.
            Pages_Selection.Add(new Display_Page_300_500("PAGE 7", false, 12, true, "PAGE 7"));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 31", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 32", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 33", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 34", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 35", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 36", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 37", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 38", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 39", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 40", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 41", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 42", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 43", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 44", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 45", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 46", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 47", 1));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 48", 1));

            // Page 8 has eighteen settings whose values follow the repeating pattern 1, 1, 0, from
            // "SETTING 49" to "SETTING 66".
            Pages_Selection.Add(new Display_Page_300_500("PAGE 8", false, 9, true, "LAYOUT 8"));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 49", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 50", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 51", 0));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 52", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 53", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 54", 0));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 55", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 56", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 57", 0));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 58", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 59", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 60", 0));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 61", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 62", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 63", 0));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 64", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 65", 1));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 66", 0));

            // Pages 9 to 12 pass true as the first flag and add no settings. Only page 9 passes
            // true as the second flag. The empty object-initializer braces { } set nothing and
            // behave like a plain constructor call.
            Pages_Selection.Add(new Display_Page_300_500("PAGE 9", true, 60, true, "LAYOUT 9") { });
            Pages_Selection.Add(new Display_Page_300_500("PAGE 10", true, 16, false, "PAGE 10") { });
            Pages_Selection.Add(new Display_Page_300_500("PAGE 11", true, 201, false, "LAYOUT 11") { });
            Pages_Selection.Add(new Display_Page_300_500("PAGE 12", true, 22, false, "LAYOUT 12") { });
            // Page 13 is reached as index 13, which holds only while pages 0 to 12 are each added
            // once above it. Its settings start with two string values and then pass OBD_PARAMS
            // for "SETTING 69" to "SETTING 84", sixteen entries in all.
            Pages_Selection.Add(new Display_Page_300_500("PAGE 13", true, 23, false, "PAGE 13") { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 67", "VALUE 4") { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 68", "GROUP B") { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 69", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 70", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 71", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 72", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 73", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 74", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 75", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 76", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 77", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 78", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 79", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 80", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 81", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 82", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 83", OBD_PARAMS) { });
            ((Display_Page_300_500)Pages_Selection[13]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 84", OBD_PARAMS) { });

            // Pages 14 to 18 add no settings of their own. Like pages 10 to 12, they pass true and
            // then false as the two flags.
            Pages_Selection.Add(new Display_Page_300_500("PAGE 14", true, 50, false, "LAYOUT 14") { });
            Pages_Selection.Add(new Display_Page_300_500("PAGE 15", true, 200, false, "PAGE 15") { });
            Pages_Selection.Add(new Display_Page_300_500("PAGE 16", true, 40, false, "LAYOUT 16") { });
            Pages_Selection.Add(new Display_Page_300_500("PAGE 17", true, 30, false, "LAYOUT 17") { });
            Pages_Selection.Add(new Display_Page_300_500("PAGE 18", true, 21, false, "PAGE 18") { });
            // Pages 19 and 20 use the six-argument constructor, whose extra trailing argument is
            // true here. Page 19 then adds "SETTING 85" with a string value and sixteen settings
            // with value 1.
            Pages_Selection.Add(new Display_Page_300_500("PAGE 19", true, 210, false, "LAYOUT 19", true) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 85", "VALUE 5") { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 86", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 87", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 88", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 89", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 90", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 91", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 92", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 93", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 94", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 95", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 96", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 97", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 98", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 99", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 100", 1) { });
            ((Display_Page_300_500)Pages_Selection[19]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 101", 1) { });

            // Page 20 repeats "SETTING 85" from page 19. Its other twelve settings use a
            // three-argument form: a name, the number 2 and a string value. The finished
            // Pages_Selection holds 21 pages, at indexes 0 to 20.
            Pages_Selection.Add(new Display_Page_300_500("PAGE 20", true, 211, false, "LAYOUT 20", true) { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 85", "VALUE 5") { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 102", 2, "VALUE 6") { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 103", 2, "VALUE 7") { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 104", 2, "VALUE 8") { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 105", 2, "VALUE 9") { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 106", 2, "VALUE 10") { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 107", 2, "VALUE 11") { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 108", 2, "VALUE 12") { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 109", 2, "VALUE 13") { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 110", 2, "VALUE 14") { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 111", 2, "VALUE 15") { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 112", 2, "VALUE 16") { });
            ((Display_Page_300_500)Pages_Selection[20]).Settings.Add(new Valralio_Display_Page_Setting_300_500("SETTING 113", 2, "VALUE 17") { });

            // Display_Pages receives one page, built from Pages_Selection[0] by the constructor
            // that takes a page. That happens before Initialise_Display_Pages runs, so the call
            // sees both Pages_Selection and this entry already in place.
            Display_Pages.Add(new Display_Page_300_500((Display_Page_300_500)Pages_Selection[0]) { });

            Initialise_Display_Pages();

            #endregion

            #region device base memory locations

            // These are base addresses for each block of the device configuration in memory.
            // Changing one without checking its neighbours can make blocks overlap. For example,
            // ADDR_PAGES_LIST at 3136 leaves 32 before ADDR_PAGES_CONFIG at 3168, and
            // ADDR_SETTINGS at 0 leaves 1600 before ADDR_PARAMETER_LIMITS.
            ADDR_SETTINGS = 0x000;
            ADDR_PARAMETER_LIMITS = 1600;
            ADDR_CHART_LABELS = 2112;
            ADDR_PAGES_LIST = 3136;
            ADDR_PAGES_CONFIG = 3168;
            ADDR_PAGES_TOTAL = 3920;
            ADDR_REVIEW_DATASETS = 3936;
            ADDR_REVIEW_GRAPH_FACTORS = 4608;
            ADDR_ANALOGS = 5152;
            ADDR_DIGITALS = 5440;
            ADDR_AUX = 5520;
            ADDR_PAGE_NAMES = 5616;
            ADDR_CAN_RX = 5936;
            // ADDR_CAN_RX at 5936 leaves 8192 before ADDR_CAN_SETUP at 14128, the widest gap in
            // the map below ADDR_TRACK_DATA.
            ADDR_CAN_SETUP = 14128;
            ADDR_CAN_TX = 14192;
            ADDR_INTERNS = 14960;
            ADDR_CUSTOM_RS232 = 15616;
            ADDR_RS232_SETUP = 19712;
            ADDR_ECU_CAL_NAMES = 19744;
            ADDR_NOTES = 19936;
            ADDR_CAN_RS232_MODES = 20464;
            // ADDR_MATH_CHANNELS is lower than ADDR_CAN_RS232_MODES even though it is assigned
            // after it. These are plain field writes, so only the values matter, not the order of
            // the lines.
            ADDR_MATH_CHANNELS = 20064;
            ADDR_FREQUENCY = 20480;
            // ADDR_TRACK_DATA at 24176 is 400 below ADDR_SETTINGS_RANGE_END (24576, which is
            // 0x6000), set further down.
            ADDR_TRACK_DATA = 24176;
            ADDR_ALARMS_CUSTOM = 0x8000; // = 32,768
            // The three accelerometer offsets take consecutive addresses 0x7FB0 to 0x7FB2, which
            // starts 0x50 (80) below ADDR_ALARMS_CUSTOM at 0x8000. Like that block, they lie above
            // ADDR_SETTINGS_RANGE_END.
            ADDR_ACCEL_OFFSET_LONG = 0x7FB0; // 32688
            ADDR_ACCEL_OFFSET_LAT = 0x7FB1; // 32689
            ADDR_ACCEL_OFFSET_VERT = 0x7FB2; // 32690

            #endregion

            #region device specific parameters

            // DEVICE_settings_number (200) is above the 140 entries the Settings list holds after
            // this constructor.
            DEVICE_settings_number = 200;
            DEVICE_logbuffer_size = 126;
            // 0x80 is 128, the same as DEVICE_flagbuffer_size and 2 more than
            // DEVICE_logbuffer_size (126).
            DEVICE_logbuffer_empty_index = 0x80;
            // This takes the same 0x80 as DEVICE_logbuffer_empty_index, but through Data_Item
            // rather than this object. When one of the two changes, the other needs the same
            // value.
            Data_Item.Logbuffer_empty_position = 0x80;
            DEVICE_flagbuffer_size = 128;
            // These three fields also use 0x80 (128), the same count as the empty-index value
            // above.
            DEVICE_display_parameters_limits = 0x80;
            DEVICE_display_parameter_chart_labels = 0x80;
            DEVICE_log_graph_factors = 0x80;
            // Up to 24 pages at 18 bytes each gives 24 × 18 = 432. Pages_Selection as built above
            // holds 21 pages.
            DEVICE_max_pages_number = 24;
            DEVICE_bytes_per_page_configuration = 18;
            DEVICE_review_datasets_number = 20;
            // DEVICE_max_can_rx_items (256) is twice DEVICE_max_rs232_rx_items (128) below.
            DEVICE_max_can_rx_items = 256;
            DEVICE_max_can_tx_messages = 16;
            DEVICE_max_rs232_rx_items = 128;
            DEVICE_display_type = 2;
            DEVICE_max_log_rate = 12;
            // The settings range runs from 0 to 24576 (0x6000). ADDR_ALARMS_CUSTOM and the
            // accelerometer offsets set above lie outside it.
            ADDR_SETTINGS_RANGE_START = 0;
            ADDR_SETTINGS_RANGE_END = 24576;

        }
        #endregion

        #region COMMS Configuration

        #region CAN RX Templates
        // used for populating CAN1.rx_list
        public int initialise_can1_template()
        {
            // ret stays 0 when no case matches, which covers the NONE mode and any code missing
            // from this switch. When a case does match, ret takes the helper's return value, or 1
            // for CUSTOM.
            int ret = 0;
            // With no CAN bus in the list, the method returns 0 without switching and without
            // calling Compile_Configuration.
            if ( CAN_Buses.Count > 0 )
            {
                // rx_mode is compared against enum values cast to ushort, which are the same codes
                // stored in the CAN1 templates. Every helper receives 0, this bus's index in
                // CAN_Buses.
                switch (((CAN_Protocol)CAN_Buses[0]).rx_mode)
                {
                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_AEM_INFINITY:
                        ret = initialise_can_AEM_INFINITY(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_AEM_SERIES2:
                        ret = initialise_can_AEM_SERIES2(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_BMW_DME_DDE:
                        ret = initialise_can_BMW_DME_DDE(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_DTA_S:
                        ret = initialise_can_DTA_S(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_ECUMASTER:
                        ret = initialise_can_ECUMASTER(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_EFI_EURO_1_96:
                        ret = initialise_can_EFI_EURO_1_96(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_EFI_EURO4:
                        ret = initialise_can_EFI_EURO4(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_EMTRON:
                        ret = initialise_can_EMTRON(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_GENERIC_11BIT:
                        // The generic 11-bit mode calls initialise_ISO15765, a helper named after
                        // that ISO standard rather than after the mode itself.
                        ret = initialise_ISO15765(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_HALTECH_V1:
                        ret = initialise_can_HALTECH_V1(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_HALTECH_V2:
                        ret = initialise_can_HALTECH_V2(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_LINK_G4_PLUS:
                        ret = initialise_can_LINK_G4_PLUS(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MBE_9A:
                        ret = initialise_can_MBE_9A(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MECTRONIK_MKE1:
                        ret = initialise_can_MECTRONIK_MKE1(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MECTRONIK_MKE4:
                        ret = initialise_can_MECTRONIK_MKE4(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MECTRONIK_MKE6:
                        ret = initialise_can_MECTRONIK_MKE6(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MEGASQUIRT:
                        ret = initialise_can_MEGASQUIRT(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_Motec_M800:
                        // This mode uses the helper with the Dataset3 suffix, so loading a
                        // different data set for it means changing this call.
                        ret = initialise_can_Motec_M800_Dataset3(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MOTEC_M1:
                        ret = initialise_can_MOTEC_M1(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_SC_TORNADO:
                        ret = initialise_can_SC_TORNADO(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_SYBELE:
                        ret = initialise_can_SYBELE(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_SYVECS_350Z:
                        ret = initialise_can_syvecs_350Z(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_SYVECS_S6PLUS_997:
                        ret = initialise_can_syvecs_S6plus_997(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_SYVECS_GTR:
                        ret = initialise_can_syvecs_GTR(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_SYVECS_VALRALIO:
                        ret = initialise_can_syvecs_VALRALIO(0);
                        break;

                    // The order of cases in a switch has no effect, so placing this mode after the
                    // others changes nothing.
                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MAXXECU:
                        ret = initialise_can_MaxxEcu(0);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_CUSTOM:
                        // Custom mode starts from an empty receive list and sets both hardware
                        // flags to 1. ret is set to 1 directly because no helper runs.
                        CAN_Protocol can1 = (CAN_Protocol)CAN_Buses[0];
                        can1.rx_list.Clear();
                        can1.hardware.CAN_Editable = 1;
                        can1.hardware.CAN_Details_Visible = 1;
                        can1.hardware.name = "CUSTOM";
                        ret = 1;
                        break;
                }

                // Compile_Configuration runs whenever the bus exists, even when no case matched
                // and the receive list was left as it was.
                Compile_Configuration();
            }
            return ret;
        }
        /// <summary>
        /// This is the same dispatch for the second bus. It needs at least two buses and passes
        /// index 1 to each helper. A code that only appears in the CAN1 template list matches no
        /// case here and leaves ret at 0.
        /// </summary>
        public int initialise_can2_template()
        {
            int ret = 0;
            if ( CAN_Buses.Count > 1 )
            {
                // Only the CAN2 codes have cases here: five protocol modes plus CUSTOM. NONE falls
                // through with ret 0, as it does on CAN1.
                switch (((CAN_Protocol)CAN_Buses[1]).rx_mode)
                {
                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_VALRALIO_KNOCK:
                        ret = initialise_can_VALRALIO_KNOCK(1);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_AEM_4CH_WIDEBAND:
                        ret = initialise_can_AEM_4CH_WIDEBAND(1);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_MOTEC_LTC:
                        ret = initialise_can_MOTEC_LTC(1);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_BOSCH_ABS:
                        ret = initialise_can_BOSCH_ABS(1);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_HP_POWERBOX:
                        ret = initialise_can_HP_Powerbox(1);
                        break;

                    case (ushort)CAN_RX_Mode_Types.CAN_RX_MODE_CUSTOM:
                        // This mirrors the CAN1 custom branch, but it works on index 1, so only
                        // the second bus's receive list is cleared and opened for editing.
                        CAN_Protocol can2 = (CAN_Protocol)CAN_Buses[1];
                        can2.rx_list.Clear();
                        can2.hardware.CAN_Editable = 1;
                        can2.hardware.CAN_Details_Visible = 1;
                        can2.hardware.name = "CUSTOM";
                        ret = 1;
                        break;
                }

                // As in the CAN1 method, the configuration is compiled whenever the second bus
                // exists, whether or not a case matched.
                Compile_Configuration();
            }
            return ret;
        }
        #endregion // CAN
        #region RS232 Templates
        // used for populating RS232.rx_list
        public int initialise_rs232_template()
        {
            // This follows the same pattern for the single RS232 port at index 0, using
            // RS232_RX_Mode_Types codes. With no RS232 port in the list, it returns 0 without
            // compiling.
            int ret = 0;
            if (RS232_Buses.Count > 0)
            {
                // Every RS232 template code except NONE has a case below, and each helper is
                // passed 0, the port's index in RS232_Buses.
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

                    case (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_PMU2:
                        break;

                    case (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_LINK_G4S:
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

                    case (ushort)RS232_RX_Mode_Types.RS232_RX_MODE_CUSTOM: // custom - open up for editing
                        RS232_Protocol rs232 = (RS232_Protocol)RS232_Buses[0];
                        rs232.rx_list.Clear();
                        rs232.hardware.RS232_Editable = 1;
                        rs232.hardware.RS232_Details_Visible = 1;
                        rs232.hardware.name = "CUSTOM";
                        ret = 1;
                        break;
                }

                // Compile_Configuration runs after every branch, including those that leave ret at
                // 0 and those that set up the custom list.
                Compile_Configuration();
            }
            return ret;
        }
        #endregion // rs232
        #endregion // comms
    }
}
