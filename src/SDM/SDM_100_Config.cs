/*
 * Builds the fixed description of one device type. The constructor fills the inherited lists in
 * order: one CAN bus with its receive templates, two math channels, engine-log items, internal
 * broadcast channels, device settings and selectable display pages. It then sets the byte address
 * of each configuration region and the device's buffer sizes and count limits. Buses and pages are
 * filled through hard-coded list positions, so each index depends on the order of the Add calls.
 * initialise_can1_template runs separately: it reads the first bus's rx_mode, dispatches to one of
 * the inherited protocol initialisers, and then recompiles the configuration.
 */
using Valralio.DataTypes;
using System;

namespace Valralio.SDM
{
    /// <summary>
    /// Derives from Valralio_Config and does all of its work in the constructor and
    /// initialise_can1_template. The lists, ADDR_* and DEVICE_* members it assigns without
    /// declaring them come from that base class, since the class is not partial.
    /// </summary>
    public class SDM_100_Config : Valralio_Config
    {
        /// <summary>
        /// Static byte values passed to Valralio_Device_Setting below. Their static type is byte,
        /// so overload resolution sees a byte argument here, unlike the int literals such as 0, 22
        /// or 36 used for other entries in the same list.
        /// </summary>
        static byte PARAM_IDX_1 = 1;
        static byte PARAM_IDX_2 = 2;
        static byte PARAM_IDX_3 = 3;
        static byte PARAM_IDX_4 = 4;
        static byte PARAM_IDX_5 = 5;
        static byte PARAM_IDX_6 = 6;
        static byte PARAM_IDX_7 = 7;
        static byte PARAM_IDX_8 = 8;
        static byte PARAM_IDX_9 = 9;
        static byte PARAM_IDX_10 = 10;
        static byte PARAM_IDX_11 = 11;
        static byte PARAM_IDX_12 = 12;
        static byte PARAM_IDX_13 = 13;
        static byte PARAM_IDX_14 = 14;
        static byte PARAM_IDX_15 = 15;
        static byte PARAM_IDX_16 = 16;
        static byte PARAM_IDX_17 = 17;
        static byte PARAM_IDX_18 = 18;


        static byte PARAM_IDX_0 = 0;


        /// <summary>
        /// The order of the steps matters. CAN templates reach the bus through CAN_Buses[0], and
        /// page settings reach each page through Pages_Selection[n] right after the matching Add.
        /// Display_Pages is seeded from Pages_Selection[0] only after every page exists, and
        /// Initialise_Display_Pages runs after that seeding.
        /// </summary>
        public SDM_100_Config()
        {
            //
            // Device Type Identifier. 
            //
            device_type = DEVICE_TYPE_SDM100;
            // The identifier and its string are assigned before Add_SDM300500_Functions runs, so
            // both are already in place if that call reads them.
            device_type_str = "SDM100";
            // Runs before any bus, channel, setting or page is added here. Anything it appends to
            // those shared lists therefore comes first, which would shift the CAN_Buses[0] and
            // Pages_Selection[n] lookups below.
            Add_SDM300500_Functions();

            //CAN Recieve.. 

            Valralio.DataTypes.CAN_Protocol C = new Valralio.DataTypes.CAN_Protocol();

            // The new bus is marked as hardware port 1 before it is put in the list.
            C.hardware.CAN_Port = 1;

            // The template calls that follow reach this bus through CAN_Buses[0], which is C only
            // if CAN_Buses was empty before this Add. Any bus added earlier would receive these
            // templates instead. The cast on each call throws InvalidCastException if entry 0 is
            // not a CAN_Protocol.
            CAN_Buses.Add(C);

            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD RealTime", 0));


            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD Status", 255));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD Diagnostic1", 1));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD Diagnostic2", 2));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD Diagnostic3", 3));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD Diagnostic4", 4));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD SDMR", 5));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD DataAq", 6));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD Diag4Ext", 7));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD BMW", 8));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD User", 9));

            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD User2", 10));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD User3", 11));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD User4", 12));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("SD User5", 13));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M800 Extended", 14));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M800 NTC Temperatures", 15));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M800 Wideband Lambda", 16));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M800 Analog Inputs", 17));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M800 IO", 18));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M800 Knock+Raw", 20));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M800 TC Speed Approximation", 21));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M800 Tooth Timing", 22));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M800 Main Outputs", 23));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M800 Open Closed Loop Mode", 24));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M800 Engine Performance", 25));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M800 PID and Valve Duty", 26));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M400 Extended", 27));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M400 Analog Inputs", 28));
            ((Valralio.DataTypes.CAN_Protocol)CAN_Buses[0]).protocol_templates.Add(new Valralio.DataTypes.CAN_RX_Protocol_Template("M400 Inj Ign Timing", 29));


            // Two math channels are added with no further setup here, so they keep whatever the
            // MATH_Channel constructor gives them.
            Valralio.DataTypes.MATH_Channel M1 = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(M1);

            Valralio.DataTypes.MATH_Channel M2 = new Valralio.DataTypes.MATH_Channel();
            MATH_Channels.Add(M2);

            //Log Channels. 
            Engine_Log_Item E = new Engine_Log_Item(0x01, "Engine Temp.", "Kelvin");
            // Each log item is created and then appended, so ENG_LOG_PARAMETERS keeps this exact
            // order. The first eight items use 0x01 as the leading argument and the last eight use
            // 0x03.
            ENG_LOG_PARAMETERS.Add(E);
            Engine_Log_Item E2 = new Engine_Log_Item(0x01, "Engine Pos.", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E2);
            Engine_Log_Item E3 = new Engine_Log_Item(0x01, "TC Inlet Pres.", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E3);
            Engine_Log_Item E4 = new Engine_Log_Item(0x01, "TC Outlet Pres.", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E4);
            Engine_Log_Item E5 = new Engine_Log_Item(0x01, "MAP Pressure", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E5);
            Engine_Log_Item E6 = new Engine_Log_Item(0x01, "Air Flow", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E6);
            Engine_Log_Item E7 = new Engine_Log_Item(0x01, "Vref Sensors", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E7);
            Engine_Log_Item E8 = new Engine_Log_Item(0x01, "Brake Line Pres.", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E8);
            Engine_Log_Item E11 = new Engine_Log_Item(0x03, "Lambda", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E11);
            Engine_Log_Item E12 = new Engine_Log_Item(0x03, "Boost Target", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E12);
            Engine_Log_Item E13 = new Engine_Log_Item(0x03, "Main Output Duty", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E13);
            Engine_Log_Item E14 = new Engine_Log_Item(0x03, "Not Active", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E14);
            Engine_Log_Item E15 = new Engine_Log_Item(0x03, "Turbo Speed", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E15);
            Engine_Log_Item E16 = new Engine_Log_Item(0x03, "Turbo Speed 2", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E16);
            Engine_Log_Item E17 = new Engine_Log_Item(0x03, "SDM Voltage", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E17);
            Engine_Log_Item E18 = new Engine_Log_Item(0x03, "SDM Ignition", "Kelvin");
            ENG_LOG_PARAMETERS.Add(E18);

            //Channel Broadcasting. 
            INT_Channels.Add(new INTERN_Channel("Time", "[sec]", 0x00, 0x00, (byte)0));
            // Six more internal channels follow Time, in list order. The last constructor argument
            // is written with a (byte) cast, so the int literal is passed as a byte rather than an
            // int.
            INT_Channels.Add(new INTERN_Channel("Battery Voltage", "[V]", 0x00, 0x77, (byte)2));
            INT_Channels.Add(new INTERN_Channel("Ignition Voltage", "[V]", 0x00, 0x77, (byte)2));
            INT_Channels.Add(new INTERN_Channel("Main Voltage", "[V]", 0x00, 0x76, (byte)2));
            INT_Channels.Add(new INTERN_Channel("Status Word", "", 0x00, 0x80, (byte)0));
            INT_Channels.Add(new INTERN_Channel("NTC 1 temp", "[°C]", 0x00, 0x30, (byte)0));
            INT_Channels.Add(new INTERN_Channel("NTC 2 temp", "[°C]", 0x00, 0x30, (byte)0));

            // The (ushort) cast makes this first argument a ushort for overload resolution, unlike
            // the byte PARAM_IDX fields and int literals used by the entries after it. Settings
            // keeps the order of these Add calls.
            Settings.Add(new Valralio_Device_Setting("Engine RPM", (ushort)0));
            Settings.Add(new Valralio_Device_Setting("TChrg-Out-Water-SDM Temp 4", PARAM_IDX_1));
            Settings.Add(new Valralio_Device_Setting("Coolant and TChrg Temp", PARAM_IDX_1));
            Settings.Add(new Valralio_Device_Setting("Trans Temp 2", PARAM_IDX_1));
            Settings.Add(new Valralio_Device_Setting("Trans Temp 1", PARAM_IDX_1));
            Settings.Add(new Valralio_Device_Setting("Oil Temp", PARAM_IDX_1));
            Settings.Add(new Valralio_Device_Setting("Intercooler Temp", PARAM_IDX_1));
            Settings.Add(new Valralio_Device_Setting("Analog In 11 Temp", PARAM_IDX_1));
            // From here on some entries pass a second string before the number, which selects a
            // three-argument Valralio_Device_Setting constructor. The two-argument entries keep
            // passing a PARAM_IDX byte or an int literal.
            Settings.Add(new Valralio_Device_Setting("M800 Inlet NTC 1", "M800_INLET", 0));
            Settings.Add(new Valralio_Device_Setting("M800 Outlet NTC 2", "M800_OUTLET", 0));
            Settings.Add(new Valralio_Device_Setting("M400 Oil NTC 6", 0));
            Settings.Add(new Valralio_Device_Setting("M400 Fuel NTC 8", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Engine Position", "ENG_POS", 0));
            Settings.Add(new Valralio_Device_Setting("MAP", "MAP_SENSOR", 0));
            Settings.Add(new Valralio_Device_Setting("BRK Line", 0));
            Settings.Add(new Valralio_Device_Setting("TPS", 0));
            Settings.Add(new Valralio_Device_Setting("Trans Line Pressure", 0));
            Settings.Add(new Valralio_Device_Setting("page7-5", 0));
            Settings.Add(new Valralio_Device_Setting("page7-6", 0));
            Settings.Add(new Valralio_Device_Setting("Status", 0));
            Settings.Add(new Valralio_Device_Setting("Out Duty %", 0));
            Settings.Add(new Valralio_Device_Setting("Tgt Boost", 0));
            Settings.Add(new Valralio_Device_Setting("Final Torque Tgt", 0));
            Settings.Add(new Valralio_Device_Setting("MOT Phase Current", 0));
            Settings.Add(new Valralio_Device_Setting("Tgt Lambda", 0));
            Settings.Add(new Valralio_Device_Setting("Fuel Press Out %", 0));
            Settings.Add(new Valralio_Device_Setting("Wastegate Out %", 0));
            Settings.Add(new Valralio_Device_Setting("AuxOut Temp", PARAM_IDX_11));
            Settings.Add(new Valralio_Device_Setting("SDM Temperature", 0));
            Settings.Add(new Valralio_Device_Setting("Rev limit Source", 0));
            Settings.Add(new Valralio_Device_Setting("Turbo 1 Speed", PARAM_IDX_1));
            Settings.Add(new Valralio_Device_Setting("AFM", PARAM_IDX_3));
            Settings.Add(new Valralio_Device_Setting("Turbo 2 Speed", PARAM_IDX_2));
            Settings.Add(new Valralio_Device_Setting("Sensors Voltage", 0));
            Settings.Add(new Valralio_Device_Setting("Lambda Voltage", 0));
            Settings.Add(new Valralio_Device_Setting("Vanos Intake", 0));
            Settings.Add(new Valralio_Device_Setting("Ignition Timing 1", 0));
            Settings.Add(new Valralio_Device_Setting("Ignition Timing 2", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Ignition Timing 3", 0));
            Settings.Add(new Valralio_Device_Setting("Vanos Exhaust", 0));
            Settings.Add(new Valralio_Device_Setting("Ignition Timing 4", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Ignition Timing 5", PARAM_IDX_3));
            Settings.Add(new Valralio_Device_Setting("Ignition Timing 6", "M800_NTC", 0));
            // Ten consecutive entries, from Idle Tgt RPM to Torque Tgt, all pass the same byte,
            // PARAM_IDX_4. An index value is therefore not unique to one setting.
            Settings.Add(new Valralio_Device_Setting("Idle Tgt RPM", PARAM_IDX_4));
            Settings.Add(new Valralio_Device_Setting("Engine Torque", PARAM_IDX_4));
            Settings.Add(new Valralio_Device_Setting("Wheel Torque", PARAM_IDX_4));
            Settings.Add(new Valralio_Device_Setting("Retard Torque", PARAM_IDX_4));
            Settings.Add(new Valralio_Device_Setting("Torque Reserve", PARAM_IDX_4));
            Settings.Add(new Valralio_Device_Setting("Stall Torque", PARAM_IDX_4));
            Settings.Add(new Valralio_Device_Setting("Clutch Torque", PARAM_IDX_4));
            Settings.Add(new Valralio_Device_Setting("MOT Torque Tgt", PARAM_IDX_4));
            Settings.Add(new Valralio_Device_Setting("MOT Torque Actual", PARAM_IDX_4));
            Settings.Add(new Valralio_Device_Setting("Torque Tgt", PARAM_IDX_4));
            Settings.Add(new Valralio_Device_Setting("Knock Sum", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Injector 1", PARAM_IDX_5));
            Settings.Add(new Valralio_Device_Setting("Injector 2", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Injector 3", PARAM_IDX_3));
            Settings.Add(new Valralio_Device_Setting("Injector 4", PARAM_IDX_2));
            Settings.Add(new Valralio_Device_Setting("Injector 5", 0));
            Settings.Add(new Valralio_Device_Setting("Injector 6", PARAM_IDX_6));
            Settings.Add(new Valralio_Device_Setting("Boost Actual", PARAM_IDX_6));
            Settings.Add(new Valralio_Device_Setting("Boost Tgt", PARAM_IDX_6));
            Settings.Add(new Valralio_Device_Setting("Fueling Target", PARAM_IDX_6));
            Settings.Add(new Valralio_Device_Setting("Lambda", PARAM_IDX_6));
            Settings.Add(new Valralio_Device_Setting("Wastegate Tgt", PARAM_IDX_6));
            Settings.Add(new Valralio_Device_Setting("AF Correction", PARAM_IDX_6));
            Settings.Add(new Valralio_Device_Setting("Fuel Press", PARAM_IDX_6));
            Settings.Add(new Valralio_Device_Setting("Fuel Press Tgt", PARAM_IDX_6));
            Settings.Add(new Valralio_Device_Setting("Spot", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Linear Accelerometer X.", PARAM_IDX_7));
            Settings.Add(new Valralio_Device_Setting("Linear Accelerometer Y.", PARAM_IDX_8));
            Settings.Add(new Valralio_Device_Setting("Linear Accelerometer Z.", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Angular Velocity X.", PARAM_IDX_9));
            Settings.Add(new Valralio_Device_Setting("Angular Velocity Y.", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Angular Velocity Z.", PARAM_IDX_10));
            Settings.Add(new Valralio_Device_Setting("Acceleration Tgt", 0));
            Settings.Add(new Valralio_Device_Setting("Actual Boost Target", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Boost Ctrlr Mode", PARAM_IDX_11));
            Settings.Add(new Valralio_Device_Setting("Boost PID Error", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Boost PID P/I/D", PARAM_IDX_12));
            Settings.Add(new Valralio_Device_Setting("Boost Duty Delta", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Boost Req MAF", PARAM_IDX_13));
            Settings.Add(new Valralio_Device_Setting("Boost Actual MAF", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("MAP Max", PARAM_IDX_14));
            Settings.Add(new Valralio_Device_Setting("Boost Load Based Min", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("AccTrd Tgt", PARAM_IDX_15));
            Settings.Add(new Valralio_Device_Setting("AccTrd Mode", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("AccTrd Offset", PARAM_IDX_16));
            Settings.Add(new Valralio_Device_Setting("AccTrd PID Error", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("AccTrd PID P/I/D", PARAM_IDX_17));
            // This is the only three-argument entry whose last argument is not 0. It passes
            // PARAM_IDX_18, the highest of the byte fields declared above.
            Settings.Add(new Valralio_Device_Setting("AccTrd Duty Delta", "M800_NTC", PARAM_IDX_18));
            Settings.Add(new Valralio_Device_Setting("AccTrd Final Motor Torque Target", "M800_NTC", 0));
            // The PARAM_IDX fields stop at 18, so the larger values here and below (22, 23, 24,
            // 25, 32 and 36) are int literals, which the compiler types as int rather than byte.
            Settings.Add(new Valralio_Device_Setting("AccTrd Final Tgt Actual MAF", 22));
            Settings.Add(new Valralio_Device_Setting("AccTrd Load Based Limit", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("AccTrd vehicle SPD", 23));
            Settings.Add(new Valralio_Device_Setting("Lambda Tgt", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Lambda Ctrlr Mode", 24));
            Settings.Add(new Valralio_Device_Setting("Lambda PID Error", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Lambda PID P/I/D", 25));
            Settings.Add(new Valralio_Device_Setting("Lambda Corr", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Lambda Stoich", "M800_DEVICE", 0));
            Settings.Add(new Valralio_Device_Setting("MAP Error", 0));
            Settings.Add(new Valralio_Device_Setting("Motec M800 Inlet Temp....", 0));
            Settings.Add(new Valralio_Device_Setting("Motec M800 Device 2....", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Temp", 32));
            Settings.Add(new Valralio_Device_Setting("Stepper", "M800_NTC", 0));
            Settings.Add(new Valralio_Device_Setting("Motec M800 Device 3....", 36));
            Settings.Add(new Valralio_Device_Setting("Duty 1", 0));
            Settings.Add(new Valralio_Device_Setting("Duty 2", "M800_DEVICE", 0));
            Settings.Add(new Valralio_Device_Setting("Motec M800 Device 4....", "PRG_TRACE", 0));
            Settings.Add(new Valralio_Device_Setting("MAF Actual", "PRG_TRACE", 0));

            // Each page is built from a name, a bool, a page number, a second bool and a label,
            // and then receives its settings through the index it was just added at; this first
            // page is Pages_Selection[0]. The page number is separate from the list position:
            // Extended Info sits at index 4 but is given 6.
            Pages_Selection.Add(new Display_Page_300_500("Temperatures", false, 0, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Engine RPM", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("TChrg-Out-Water-SDM Temp", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Coolant and TChrg Temp", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Oil Temp", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Intake Air Temp", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Intercooler Temp", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Trans Temp", 0));
            ((Display_Page_300_500)Pages_Selection[0]).Settings.Add(new Valralio_Display_Page_Setting_300_500("TPS", 0));

            // This page is Pages_Selection[1]. Inserting or removing a page anywhere earlier
            // shifts every later hard-coded index by one, and the casts would then add settings to
            // the wrong page.
            Pages_Selection.Add(new Display_Page_300_500("Diagnostic_1", false, 1, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Engine RPM", 0x00));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("TChrg-Out-Water-SDM Temp", 0));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Coolant and TChrg Temp", 0));
            ((Display_Page_300_500)Pages_Selection[1]).Settings.Add(new Valralio_Display_Page_Setting_300_500("TPS", 0));

            Pages_Selection.Add(new Display_Page_300_500("Diagnostic_2", false, 2, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Engine RPM", 0x00));
            ((Display_Page_300_500)Pages_Selection[2]).Settings.Add(new Valralio_Display_Page_Setting_300_500("TPS", 0));

            Pages_Selection.Add(new Display_Page_300_500("Diagnostic_3", false, 3, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[3]).Settings.Add(new Valralio_Display_Page_Setting_300_500("MAP", 0));
            // Index 4, page number 6. Its first setting uses the constructor that takes a second
            // string instead of a number.
            Pages_Selection.Add(new Display_Page_300_500("Extended Info", false, 6, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Engine Position", "ENG_POS_PAGE"));
            ((Display_Page_300_500)Pages_Selection[4]).Settings.Add(new Valralio_Display_Page_Setting_300_500("TPS", 0x00));

            Pages_Selection.Add(new Display_Page_300_500("Diagnostic_5_SDMR", false, 7, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Status", 0));
            ((Display_Page_300_500)Pages_Selection[5]).Settings.Add(new Valralio_Display_Page_Setting_300_500("TPS", 0x00));
            Pages_Selection.Add(new Display_Page_300_500("Diagnostic_6_DataAQ", false, 8, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Status", 0));

            ((Display_Page_300_500)Pages_Selection[6]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Status", 0));

            Pages_Selection.Add(new Display_Page_300_500("Diag_7_Diag4Ext", false, 9, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Engine RPM", 0x00));
            ((Display_Page_300_500)Pages_Selection[7]).Settings.Add(new Valralio_Display_Page_Setting_300_500("TPS", 0x00));

            // 0xA and 0x0B are 10 and 11, which continue the page numbers after 9. The three
            // RS-232 pages then carry 20, 21 and 22.
            Pages_Selection.Add(new Display_Page_300_500("Diag_8_SD", false, 0xA, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Engine RPM", 0x00));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("TChrg-Out-Water-SDM Temp", 0x00));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("Coolant and TChrg Temp", 0x00));
            ((Display_Page_300_500)Pages_Selection[8]).Settings.Add(new Valralio_Display_Page_Setting_300_500("TPS", 0x00));

            Pages_Selection.Add(new Display_Page_300_500("Checksums", false, 0x0B, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500("PRG_ECU1", 0));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500("TChrg-Out-Water-SDM Temp", 0x00));
            ((Display_Page_300_500)Pages_Selection[9]).Settings.Add(new Valralio_Display_Page_Setting_300_500("TPS", 0x00));

            // Indexes 10 to 12 pass 0x01 as the second argument for every setting, where the
            // earlier pages pass 0 or a string.
            Pages_Selection.Add(new Display_Page_300_500("RS-232_1", false, 20, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_ND[1]", 0x01));
            ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_ND[2]", 0x01));
            ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_ND[3]", 0x01));
            ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M400_ND[1]", 0x01));
            ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M400_ND[2]", 0x01));
            ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M400_ND[3]", 0x01));
            ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M400_ND[4]", 0x01));
            ((Display_Page_300_500)Pages_Selection[10]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M400_ND[5]", 0x01));

            // This page receives sixteen settings, the same count as Advanced Configuration at
            // index 14.
            Pages_Selection.Add(new Display_Page_300_500("RS-232_2", false, 21, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[1]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[2]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[3]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[4]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[5]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[6]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[7]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[8]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[9]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[10]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[11]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[12]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[13]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[14]", 0x01));
            ((Display_Page_300_500)Pages_Selection[11]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[15]", 0x01));

            // Continues the numbering at [16] and then adds the IO entries, for eight settings in
            // all.
            Pages_Selection.Add(new Display_Page_300_500("RS-232_3", false, 22, true, "Show Page"));
            ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[16]", 0x01));
            ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[17]", 0x01));
            ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_AI[18]", 0x01));
            ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_IO", 0x01));
            ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_IO[1]", 0x01));
            ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_IO[2]", 0x01));
            ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M400_IO[1]", 0x01));
            ((Display_Page_300_500)Pages_Selection[12]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M400_IO[2]", 0x01));

            // TEST becomes Pages_Selection[13] and gets no settings, but it still takes a
            // position, which is why Advanced Configuration below is index 14. Both of its bools
            // are the reverse of those used by the pages above: true, then false.
            Pages_Selection.Add(new Display_Page_300_500("TEST", true, 200, false, "TEST"));

            // This is the only page built with a sixth argument. Its settings pass either a second
            // string or OBD_PARAMS in place of a literal.
            Pages_Selection.Add(new Display_Page_300_500("Advanced Configuration", true, 23, false, "Advanced Configuration", true));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("PRG_ServiceHistory", "PRG_ServiceHistory"));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M800_NTC", "M800_NTC"));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[6]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[7]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[8]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[9]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[A]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[B]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[C]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[D]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[E]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[F]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[10]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[11]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("OBD2_M[12]", OBD_PARAMS));
            ((Display_Page_300_500)Pages_Selection[14]).Settings.Add(new Valralio_Display_Page_Setting_300_500("M400_TEMP", OBD_PARAMS));

            // Display_Pages gets one entry, a new Display_Page_300_500 built from
            // Pages_Selection[0] (Temperatures). This step must come after Pages_Selection is
            // complete.
            Display_Pages.Add(new Display_Page_300_500((Display_Page_300_500)Pages_Selection[0]));
            // Runs only after Pages_Selection is filled and Display_Pages holds its first entry.
            Initialise_Display_Pages();

            // The regions assigned next all start inside 0x000 to 0x35F0, that is 0 to 13808.
            // Apart from the 32768 values, they are listed in ascending order, so each region's
            // size is the distance to the next start. For example, the settings region runs from 0
            // to 1200, which is 1200 bytes.
            ADDR_SETTINGS_RANGE_START = 0x000;
            ADDR_SETTINGS_RANGE_END = 0x35F0;

            ADDR_SETTINGS = 0;
            // Parameter limits span 1200 to 1456 (256 bytes), and chart labels then run to 1968
            // (512 bytes).
            ADDR_PARAMETER_LIMITS = 1200;
            ADDR_CHART_LABELS = 1456;  //valid 31/08/2020
            // The pages list takes 32 bytes, from 1968 to 2000.
            ADDR_PAGES_LIST = 1968;
            // Page configuration runs to 2288, which is 288 bytes. That equals
            // DEVICE_max_pages_number (16) times DEVICE_bytes_per_page_configuration (18), both
            // set below. A larger product would run past ADDR_PAGES_TOTAL at 2288.
            ADDR_PAGES_CONFIG = 2000;
            ADDR_PAGES_TOTAL = 2288;
            // Math channels occupy 416 bytes, from 2304 up to ADDR_ANALOGS at 2720.
            ADDR_MATH_CHANNELS = 2304;
            // 32768 (0x8000) lies above ADDR_SETTINGS_RANGE_END. The same value is given to
            // several regions here and below, and the counts set later for review datasets and log
            // graph factors are 0.
            ADDR_REVIEW_DATASETS = 32768;
            ADDR_REVIEW_GRAPH_FACTORS = 32768;
            // Analogs take 2720 to 3296 (576 bytes), digitals 3296 to 3360 (64), frequency 3360 to
            // 3536 (176), and page names 3536 to 3744 (208).
            ADDR_ANALOGS = 2720;
            ADDR_DIGITALS = 3296;
            ADDR_FREQUENCY = 3360;
            ADDR_AUX = 32768;
            ADDR_PAGE_NAMES = 3536;
            // CAN receive takes 3744 to 7840, which is 4096 bytes. With DEVICE_max_can_rx_items at
            // 128, that is 32 bytes per item.
            ADDR_CAN_RX = 3744;
            // CAN setup is 32 bytes, from 7840 to 7872, and the CAN transmit region runs 768 bytes
            // up to 8640.
            ADDR_CAN_SETUP = 7840;
            ADDR_CAN_TX = 7872;
            // Interns take 640 bytes, up to 9280.
            ADDR_INTERNS = 8640;
            // Custom RS232 spans 9280 to 13376, which is 4096 bytes. With
            // DEVICE_max_rs232_rx_items at 128, that is 32 bytes per item, the same size as in the
            // CAN receive region.
            ADDR_CUSTOM_RS232 = 9280;
            ADDR_RS232_SETUP = 13376;
            // ECU cal names take 192 bytes, notes 128, and the CAN/RS232 modes 16.
            ADDR_ECU_CAL_NAMES = 13408;
            ADDR_NOTES = 13600;
            ADDR_CAN_RS232_MODES = 13728;
            // Engine-log parameters start at 13744, and the 64 bytes left end exactly at
            // ADDR_SETTINGS_RANGE_END, 0x35F0 = 13808. Any region that grows before this point
            // pushes the layout past the range end.
            ADDR_ENG_LOG_PARAMETERS = 13744;
            ADDR_ALARMS_CUSTOM = 32768;

            // The three accelerometer offsets also share 32768, above the 0x35F0 range end.
            ADDR_ACCEL_OFFSET_LONG = 32768;
            ADDR_ACCEL_OFFSET_LAT = 32768;
            ADDR_ACCEL_OFFSET_VERT = 32768;

            // These ADDR_ENGINE_LOG_OFFSET values are offsets within the engine-log area, not
            // addresses in the range above. ODO, TRIP1, TRIP2 and ENGHOUR each sit 4 bytes apart.
            ADDR_ENGINE_LOG_OFFSET_ODO = 0;
            ADDR_ENGINE_LOG_OFFSET_TRIP1 = 4;
            ADDR_ENGINE_LOG_OFFSET_TRIP2 = 8;
            ADDR_ENGINE_LOG_OFFSET_ENGHOUR = 12;
            // DATETIME at 28 leaves 16 bytes after ENGHOUR at 12, and the alarms log begins 4
            // bytes later, at 32.
            ADDR_ENGINE_LOG_OFFSET_DATETIME = 28;

            ADDR_ENGINE_LOG_OFFSET_ALARMS_LOG = 32;       //Start of Alarms Logged Log... 
            ADDR_ENGINE_LOG_OFFSET_ALARMS_LOG_IDX = 832;  //(100 x 8 bytes)+32 = 832 
            // The alarm accumulators start 16 bytes after the log index: 832 + 16 = 848.
            ADDR_ENGINE_LOG_OFFSET_ALARMS_ACCU = 848;

            // The 100 here is the entry count used in the 832 offset above. Changing it without
            // recomputing ALARMS_LOG_IDX and every offset after it makes those areas overlap. For
            // example, 120 entries would need the index at 32 + 120 × 8 = 992, which is where the
            // accumulator area now starts.
            DEVICE_alarms_log_cnt = 100;
            // There are 32 accumulators, and the 976 − 848 = 128 bytes between ALARMS_ACCU and
            // MAXMIN give 4 bytes to each.
            DEVICE_alarms_log_accu = 32;

            // Max/min values take the 16 bytes from 976 to 992, just before the accumulator area.
            ADDR_ENGINE_LOG_OFFSET_MAXMIN = 976;
            ADDR_ENGINE_LOG_OFFSET_ACCU = 992;  

            //Update to device specificatiosn.. 
            DEVICE_settings_number = 150;
            DEVICE_logbuffer_size = 62;
            DEVICE_logbuffer_empty_index = 64;
            // Logbuffer_empty_position is reached through the Data_Item type, so it is static.
            // This assignment is shared by every Data_Item, not only those of this configuration,
            // and a configuration constructed afterwards that sets it replaces this value.
            Valralio.DataTypes.Data_Item.Logbuffer_empty_position = DEVICE_logbuffer_empty_index;
            DEVICE_flagbuffer_size = 64;

            DEVICE_display_parameters_limits = 0;
            DEVICE_display_parameter_chart_labels = 64;
            DEVICE_log_graph_factors = 0;
            // Pages_Selection above holds 15 pages, at indexes 0 to 14. The limit of 16 also feeds
            // the 288-byte page configuration region.
            DEVICE_max_pages_number = 16;
            DEVICE_bytes_per_page_configuration = 18;
            DEVICE_bytes_per_page_setting = 1;
            DEVICE_review_datasets_number = 0;
            // 128 CAN receive items and 128 RS232 receive items match the two 4096-byte regions at
            // 32 bytes per item.
            DEVICE_max_can_rx_items = 128;
            DEVICE_max_can_tx_messages = 0;
            DEVICE_max_rs232_rx_items = 128;

            DEVICE_display_type = 1;

        }

        /// <summary>
        /// Applies the receive protocol selected by the first bus's rx_mode and reports the result.
        /// It returns 0 when there is no bus or when rx_mode has no case. For 0xFF it returns 1,
        /// and for any other matched case it returns what the selected initialiser returns. Set
        /// rx_mode before calling, because it is read only at call time.
        /// </summary>
        public int initialise_can1_template()
        {
            // Stays 0 unless a case assigns it.
            int success = 0;

            // With no buses the method returns 0 straight away, and Compile_Configuration is not
            // called.
            if (CAN_Buses.Count > 0)
            {

                // rx_mode is read from CAN_Buses[0]. The cast throws InvalidCastException if that
                // entry is not a CAN_Protocol.
                switch (((CAN_Protocol)CAN_Buses[0]).rx_mode)
                {
                    // Each numbered case calls an initialiser not declared in this class and keeps
                    // whatever int it returns, so any meaning of a nonzero success comes from
                    // those methods.
                    case 0x01: { success = initialise_can_AEM_INFINITY(0); break; }
                    case 0x02: { success = initialise_can_AEM_SERIES2(0); break; }
                    case 0x03: { success = initialise_can_BMW_DME_DDE(0); break; }
                    case 0x04: { success = initialise_can_DTA_S(0); break; }
                    case 0x05: { success = initialise_can_ECUMASTER(0); break; }
                    case 0x06: { success = initialise_can_EFI_EURO_1_96(0); break; }
                    case 0x07: { success = initialise_can_EFI_EURO4(0); break; }
                    case 0x08: { success = initialise_can_EMTRON(0); break; }
                    case 0x09: { success = initialise_ISO15765(0); break; }
                    case 0x0A: { success = initialise_can_HALTECH_V2(0); break; }
                    case 0x0B: { success = initialise_can_HALTECH_V1(0); break; }
                    case 0x0C: { success = initialise_can_LINK_G4_PLUS(0); break; }
                    case 0x0D: { success = initialise_can_MBE_9A(0); break; }
                    case 0x0E: { success = initialise_can_MECTRONIK_MKE1(0); break; }
                    case 0x0F: { success = initialise_can_MECTRONIK_MKE4(0); break; }
                    case 0x10: { success = initialise_can_MECTRONIK_MKE6(0); break; }
                    case 0x11: { success = initialise_can_MEGASQUIRT(0); break; }
                    // Case 0x12 is followed by 0x14, and no case handles 0x13, so that value
                    // leaves success at 0.
                    case 0x12: { success = initialise_can_Motec_M800_Dataset3_small_uSDM(0); break; }
                    case 0x14: { success = initialise_can_MOTEC_M1(0); break; }
                    case 0x15: { success = initialise_can_SC_TORNADO(0); break; }
                    case 0x16: { success = initialise_can_SYBELE(0); break; }

                    case 0x17: { success = initialise_can_syvecs_350Z(0); break; }
                    case 0x18: { success = initialise_can_syvecs_S6plus_997(0); break; }
                    case 0x19: { success = initialise_can_syvecs_GTR(0); break; }
                    case 0x1A: { success = initialise_can_syvecs_VALRALIO(0); break; }
                    // 0x1D follows 0x1A; 0x1B and 0x1C have no case and fall through the switch
                    // with success still 0.
                    case 0x1D: { success = initialise_can_MOTEC_LTC(0); break; }
                    // 0xFF is 255, the number given to the "SD Status" template in the
                    // constructor. This branch configures the bus directly instead of calling an
                    // initialiser, and it writes that same name into the hardware.
                    case 0xFF:
                        {
                            CAN_Protocol can_bus = ((CAN_Protocol)CAN_Buses[0]);
                            success = 1;
                            // Clearing rx_list drops any receive items already on the bus, so this
                            // mode starts with an empty list. The two hardware flags are then set
                            // to 1 before the name is assigned.
                            can_bus.rx_list.Clear();
                            can_bus.hardware.CAN_Editable = 1;
                            can_bus.hardware.CAN_Details_Visible = 1;
                            can_bus.hardware.name = "SD Status";
                            break;
                        }
                }

                // Runs for every rx_mode once a bus exists, including values with no case and a 0
                // result, so the configuration is recompiled even when no initialiser ran.
                Compile_Configuration();
            }
            // A 0 can mean no bus, an rx_mode with no case, or an initialiser that itself returned
            // 0. Callers cannot tell these apart from the return value alone.
            return success;
        }
    }

}
