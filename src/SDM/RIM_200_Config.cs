/*
 * Builds the fixed configuration for the RIM200 device type by assigning fields inherited from
 * Valralio_Config in a single constructor. After the base constructor runs, it narrows the channel
 * function list. It then registers the hardware in add order: one CAN bus, four analog inputs,
 * fourteen digital inputs and sixteen RGB LEDs. It finishes with the device's address map and its
 * buffer sizes and item limits, all given as literal values with no input.
 */
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Valralio.DataTypes;
using Valralio.SDM;

namespace Valralio.SDM
{
    public class RIM_200_Config : Valralio_Config
    {
        /// <summary>
        /// The base constructor runs first, so each assignment here replaces whatever that
        /// constructor set for the same field, and any field not assigned here keeps the base
        /// value.
        /// </summary>
        public RIM_200_Config() : base()
        {
            // The numeric type and its text form are set side by side; change them together so
            // they keep naming the same device.
            device_type = DEVICE_TYPE_RIM200;
            device_type_str = "RIM200";

            // Clearing before adding leaves "Accelerometer" as the only entry, whatever the list
            // held before this constructor ran.
            Data_Item.Channel_Functions.Clear();
            Data_Item.Channel_Functions.Add("Accelerometer");

            #region "hardware"
            // Only one CAN bus is registered for this device, on port 1.
            CAN_Protocol can_bus = new CAN_Protocol();
            can_bus.hardware.CAN_Port = 1;
            CAN_Buses.Add(can_bus);

            // Analog inputs are numbered 1 to 4 in the order they are added below, on pins 9 to
            // 12, and only inputs 1 and 2 report a pull-up as available.
            ANALOG_Input a0 = new ANALOG_Input();
            a0.pin = 9;
            a0.input_number = 1;
            a0.pull_up_available = 1;
            ANALOG_Input a1 = new ANALOG_Input();
            a1.pin = 10;
            a1.input_number = 2;
            a1.pull_up_available = 1;
            ANALOG_Input a2 = new ANALOG_Input();
            a2.pin = 11;
            a2.input_number = 3;
            a2.pull_up_available = 0;
            ANALOG_Input a3 = new ANALOG_Input();
            a3.pin = 12;
            a3.input_number = 4;
            a3.pull_up_available = 0;

            AN_Inputs.Add(a0);
            AN_Inputs.Add(a1);
            AN_Inputs.Add(a2);
            AN_Inputs.Add(a3);

            // None of the fourteen digital inputs has a connector name or a pull-up. Input numbers
            // run from 1 to 14 in add order. Pins run 7 and 8, then 17 to 23, then 25 to 29, so
            // pin 24 is skipped.
            DIGITAL_Input d0 = new DIGITAL_Input();
            d0.connector = "";
            d0.pin = 7;
            d0.input_number = 1;
            d0.pull_up_available = 0;

            DIGITAL_Input d1 = new DIGITAL_Input();
            d1.connector = "";
            d1.pin = 8;
            d1.input_number = 2;
            d1.pull_up_available = 0;

            DIGITAL_Input d2 = new DIGITAL_Input();
            d2.connector = "";
            d2.pin = 17;
            d2.input_number = 3;
            d2.pull_up_available = 0;

            DIGITAL_Input d3 = new DIGITAL_Input();
            d3.connector = "";
            d3.pin = 18;
            d3.input_number = 4;
            d3.pull_up_available = 0;

            DIGITAL_Input d4 = new DIGITAL_Input();
            d4.connector = "";
            d4.pin = 19;
            d4.input_number = 5;
            d4.pull_up_available = 0;

            DIGITAL_Input d5 = new DIGITAL_Input();
            d5.connector = "";
            d5.pin = 20;
            d5.input_number = 6;
            d5.pull_up_available = 0;

            DIGITAL_Input d6 = new DIGITAL_Input();
            d6.connector = "";
            d6.pin = 21;
            d6.input_number = 7;
            d6.pull_up_available = 0;

            DIGITAL_Input d7 = new DIGITAL_Input();
            d7.connector = "";
            d7.pin = 22;
            d7.input_number = 8;
            d7.pull_up_available = 0;

            DIGITAL_Input d8 = new DIGITAL_Input();
            d8.connector = "";
            d8.pin = 23;
            d8.input_number = 9;
            d8.pull_up_available = 0;

            DIGITAL_Input d9 = new DIGITAL_Input();
            d9.connector = "";
            d9.pin = 25;
            d9.input_number = 10;
            d9.pull_up_available = 0;

            DIGITAL_Input d10 = new DIGITAL_Input();
            d10.connector = "";
            d10.pin = 26;
            d10.input_number = 11;
            d10.pull_up_available = 0;

            DIGITAL_Input d11 = new DIGITAL_Input();
            d11.connector = "";
            d11.pin = 27;
            d11.input_number = 12;
            d11.pull_up_available = 0;

            DIGITAL_Input d12 = new DIGITAL_Input();
            d12.connector = "";
            d12.pin = 28;
            d12.input_number = 13;
            d12.pull_up_available = 0;

            DIGITAL_Input d13 = new DIGITAL_Input();
            d13.connector = "";
            d13.pin = 29;
            d13.input_number = 14;
            d13.pull_up_available = 0;

            // Inputs are added in ascending input_number order, d0 with number 1 through d13 with
            // number 14.
            DI_Inputs.Add(d0);
            DI_Inputs.Add(d1);
            DI_Inputs.Add(d2);
            DI_Inputs.Add(d3);
            DI_Inputs.Add(d4);
            DI_Inputs.Add(d5);
            DI_Inputs.Add(d6);
            DI_Inputs.Add(d7);
            DI_Inputs.Add(d8);
            DI_Inputs.Add(d9);
            DI_Inputs.Add(d10);
            DI_Inputs.Add(d11);
            DI_Inputs.Add(d12);
            DI_Inputs.Add(d13);

            // Each LED is given only its number, 1 to 16; every other LED setting keeps whatever a
            // new LED_RGB starts with.
            LED_RGB led1 = new LED_RGB();
            led1.led_number = 1;
            LED_RGB led2 = new LED_RGB();
            led2.led_number = 2;
            LED_RGB led3 = new LED_RGB();
            led3.led_number = 3;
            LED_RGB led4 = new LED_RGB();
            led4.led_number = 4;
            LED_RGB led5 = new LED_RGB();
            led5.led_number = 5;
            LED_RGB led6 = new LED_RGB();
            led6.led_number = 6;
            LED_RGB led7 = new LED_RGB();
            led7.led_number = 7;
            LED_RGB led8 = new LED_RGB();
            led8.led_number = 8;
            LED_RGB led9 = new LED_RGB();
            led9.led_number = 9;
            LED_RGB led10 = new LED_RGB();
            led10.led_number = 10;
            LED_RGB led11 = new LED_RGB();
            led11.led_number = 11;
            LED_RGB led12 = new LED_RGB();
            led12.led_number = 12;
            LED_RGB led13 = new LED_RGB();
            led13.led_number = 13;
            LED_RGB led14 = new LED_RGB();
            led14.led_number = 14;
            LED_RGB led15 = new LED_RGB();
            led15.led_number = 15;
            LED_RGB led16 = new LED_RGB();
            led16.led_number = 16;

            // The LEDs are added in ascending led_number order, the same way as the inputs above.
            LED_Outputs.Add(led1);
            LED_Outputs.Add(led2);
            LED_Outputs.Add(led3);
            LED_Outputs.Add(led4);
            LED_Outputs.Add(led5);
            LED_Outputs.Add(led6);
            LED_Outputs.Add(led7);
            LED_Outputs.Add(led8);
            LED_Outputs.Add(led9);
            LED_Outputs.Add(led10);
            LED_Outputs.Add(led11);
            LED_Outputs.Add(led12);
            LED_Outputs.Add(led13);
            LED_Outputs.Add(led14);
            LED_Outputs.Add(led15);
            LED_Outputs.Add(led16);
            
            #endregion "hardware"

            // These addresses rise strictly from 1600 to 60000 in the order listed. Every one of
            // them falls inside the settings range assigned just below, so keep both the order and
            // that bound when moving a block.
            ADDR_PARAMETER_LIMITS = 1600;
            ADDR_CHART_LABELS = 3648;
            ADDR_PAGES_LIST = 7744;
            ADDR_PAGE_NAMES = 7792;
            ADDR_PAGES_TOTAL = 8416;
            ADDR_PAGES_CONFIG = 8432;
            ADDR_PAGES_CUSTOM_CONFIG = 11504;
            ADDR_REVIEW_DATASETS = 16880;
            ADDR_REVIEW_GRAPH_FACTORS = 17120;
            ADDR_ECU_CAL_NAMES = 19168;
            ADDR_NOTES = 19360;
            ADDR_SETTINGS = 19872;
            ADDR_ANALOGS = 21872;
            ADDR_DIGITALS = 24176;
            ADDR_FREQUENCY = 24304;
            ADDR_AUX = 24688;
            ADDR_LEDS = 24720;
            ADDR_INTERNS = 24816;
            ADDR_CAN_RX = 26096;
            ADDR_CAN_SETUP = 42480;
            ADDR_CAN_TX = 42608;
            ADDR_CUSTOM_RS232 = 45680;
            ADDR_RS232_SETUP = 53872;
            ADDR_MATH_CHANNELS = 53936;
            ADDR_MATH_1D_TABLES = 55472;
            ADDR_MATH_2D_TABLES = 56752;
            ADDR_FLAGS_CUSTOM = 58096;
            ADDR_ALARMS_CUSTOM = 59248;
            ADDR_CAN_RS232_MODES = 59728;
            ADDR_TRACK_DATA = 60000;

            // The settings range runs from 0 to 60416, so ADDR_TRACK_DATA at 60000 is the last
            // listed address and leaves 416 before the range end.
            ADDR_SETTINGS_RANGE_START = 0;
            ADDR_SETTINGS_RANGE_END = 60416;

            DEVICE_settings_number = 100;
            DEVICE_logbuffer_size = 62;
            // The value 64 is written both to Data_Item and to DEVICE_logbuffer_empty_index, two
            // above the log buffer size of 62 set just before; change the two together.
            Data_Item.Logbuffer_empty_position = 64;
            DEVICE_logbuffer_empty_index = 64;
            DEVICE_flagbuffer_size = 64;

            // These display, page, graph-factor and review-dataset limits are all set to zero for
            // this device rather than left at the base values.
            DEVICE_display_parameters_limits = 0;
            DEVICE_display_parameter_chart_labels = 0;

            DEVICE_log_graph_factors = 0;
            DEVICE_max_pages_number = 0;
            DEVICE_bytes_per_page_configuration = 0;
            DEVICE_review_datasets_number = 0;
            // This device allows 128 CAN receive items and 32 CAN transmit messages, while RS232
            // receive items and the display type are set to zero.
            DEVICE_max_can_rx_items = 128;
            DEVICE_max_can_tx_messages = 32;
            DEVICE_max_rs232_rx_items = 0;
            DEVICE_display_type = 0;
        }
    }
}
