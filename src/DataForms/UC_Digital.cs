/*
 * Shows one data channel as a dial gauge whose needle tracks the shared data cursor. Assigning
 * Data, or a lap-selection message that flips compare mode, runs Update_Data, which loads the
 * channel's samples and fits the tachometer scale to their minimum and maximum. Cursor messages
 * then move the needles by indexing those samples. In compare mode a second needle and label show
 * a comparison lap on the same scale. The data_ready flag is set only after a load, so cursor
 * messages are ignored until one has finished.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Valralio.Data.Messages;
using Valralio.Shared.PublishSubscribe;

namespace Valralio.DataForms
{
    public partial class UC_Digital : UC_BaseData
    {
        // Variables
        private int theme = 0;
        private bool init = false;
        /// <summary>
        /// Cleared before each reload and set at its end; MessageDataCursorPositionChanged returns
        /// early while it is false, so data is not indexed before it is filled.
        /// </summary>
        private bool data_ready = false;
        /// <summary>
        /// Returned by Receive_Keystrokes and never set to true here, so the panel reports that it
        /// takes no keystrokes.
        /// </summary>
        private bool keylog = false;
        /// <summary>
        /// Picks the single-lap or two-lap branch of Update_Data; it is changed by lap-selection
        /// messages and reset to false whenever a new Data model is assigned.
        /// </summary>
        private bool compare_mode_active = false;
        private bool update_pending = false;
        /// <summary>
        /// Samples of the channel for the current or reference lap, indexed by the cursor's
        /// cursor_idx.
        /// </summary>
        private double[] data;
        /// <summary>
        /// Samples for the comparison lap, indexed by cursor_idx2; only filled in compare mode.
        /// </summary>
        private double[] data_2;
        private float data_min;
        private float data_max;
        private double thresh_L = 0.0;
        private double thresh_U = 100.0;
        private int chart_column_2 = 11;
        /// <summary>
        /// Passed as a hint to the channel lookup and then overwritten by its result, so each
        /// lookup starts from the column found last time.
        /// </summary>
        private int initial_column = 2;
        private Valralio.Data.DataModel.func selected_function = Valralio.Data.DataModel.func.none;
        private string selected_channel = "T2_EXH";
        private int column_2 = 2;
        /// <summary>
        /// Number format reported by the data model for the column, such as "0.00"; mapped to a
        /// tick-label format string in Update_Data.
        /// </summary>
        private string column_format = "RPM";
        private string column_format_2 = "RPM";

        // Constructor
        public UC_Digital(Valralio.Shared.PublishSubscribe.PublisherSubscriber pubSub,
            IChildFormRequests parentinterface, ref DevExpress.XtraBars.Docking.DockPanel parentpanel, 
            int initial_theme)
            : base(pubSub, parentinterface, ref parentpanel)
        {
            // Create form
            InitializeComponent();

            // The compare needle and its label stay hidden until compare mode turns them on.
            circularGauge1.Needles[1].Renderable = false;   // 2nd compare needle
            circularGauge1.Labels[2].Renderable = false;   // 2nd compare label

            theme = initial_theme;

            // Subscribe to relevant messages
            Subscribe<DataCursorPositionChangedMessage>(MessageDataCursorPositionChanged);
            Subscribe<LapSelectionChangedMessage>(MessageLapSelectionChanged);

            init = false;
        }
        
        // Other Events
        private void Update_Data()
        {
            // Update the chart
            if (_data != null)
            {
                // Determine which data column corresponds to the current lap's selected channel
                if (compare_mode_active == false)
                {
                    // Resolves the column that holds the selected channel in the current session.
                    initial_column = _data.Find_Equivalent_Channel_in_Current_Session(selected_function, selected_channel, initial_column);
                    data = _data.Get_Column_by_Index(initial_column);
                    // Seeds are chosen so the first sample replaces both; samples {800, 6500,
                    // 3200} give a scale of 800 to 6500. With no samples the seeds stay, leaving
                    // data_min above data_max.
                    data_min = Convert.ToSingle(10000000);
                    data_max = Convert.ToSingle(-1000000);
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (data[i] < data_min)
                        {
                            data_min = Convert.ToSingle(data[i]);
                        }
                        if (data[i] > data_max)
                        {
                            data_max = Convert.ToSingle(data[i]);
                        }
                    }

                    // BeginUpdate and EndUpdate batch the property changes below so the gauge
                    // redraws once.
                    circularGauge1.BeginUpdate();

                    circularGauge1.Needles[1].Renderable = false;   // 2nd compare needle
                    arcScaleTachometer.MinValue = data_min;
                    arcScaleTachometer.MaxValue = data_max;
                    column_format = _data.Get_Column_Format(initial_column);
                    // "0.00", "0.000" and "0.0000" keep that many decimals on tick text; "0.0",
                    // "0" and any other value use the plain "{0}" format.
                    switch (column_format)
                    {
                        case "0.0":
                            arcScaleTachometer.MajorTickmark.FormatString = "{0}";
                            break;
                        case "0":
                            arcScaleTachometer.MajorTickmark.FormatString = "{0}";
                            break;
                        case "0.00":
                            arcScaleTachometer.MajorTickmark.FormatString = "{0:0.00}";
                            break;
                        case "0.000":
                            arcScaleTachometer.MajorTickmark.FormatString = "{0:0.000}";
                            break;
                        case "0.0000":
                            arcScaleTachometer.MajorTickmark.FormatString = "{0:0.0000}";
                            break;
                        default:
                            arcScaleTachometer.MajorTickmark.FormatString = "{0}";
                            break;
                    }
                    
                    circularGauge1.Needles[1].Renderable = false;   // 2nd compare needle
                    // In single-lap mode Labels[1] is white and sits at y 175; compare mode moves
                    // it to y 160 so Labels[2] fits at y 185.
                    circularGauge1.Labels[1].AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject(Color.White);
                    circularGauge1.Labels[1].Position = new DevExpress.XtraGauges.Core.Base.PointF2D(125, 175);
                    circularGauge1.Labels[2].Renderable = false;   // 2nd compare label
                    // Updating the tachometer's actual value
                    arcScaleNeedleTach.Value = arcScaleTachometer.MinValue;
                    circularGauge1.Needles[1].Value = arcScaleTachometer.MinValue;

                    circularGauge1.EndUpdate();
                    data_ready = true;

                }
                else
                {                   
                    initial_column = _data.Find_Equivalent_Channel_in_Current_Session(selected_function, selected_channel, initial_column);

                    // Find the indices / entries for the added channels from laps 1 and 2, then push these into data and data_2
                    int ref_run = -1;
                    int cmp_run = -1;
                    // The reference lap is the first selected run coloured green; ref_run stays -1
                    // if none matches.
                    for (int i = 0; i < _data.Get_Runs().Count; i++)
                    {
                        if ((_data.Get_Runs()[i].SEL) && (_data.Get_Runs()[i].COLOR == Color.Green))
                        {
                            ref_run = i;
                            break;
                        }
                    }
                    // The comparison lap is the first selected run coloured red; cmp_run stays -1
                    // if none matches.
                    for (int i = 0; i < _data.Get_Runs().Count; i++)
                    {
                        if ((_data.Get_Runs()[i].SEL) && (_data.Get_Runs()[i].COLOR == Color.Red))
                        {
                            cmp_run = i;
                            break;
                        }
                    }
                    
                    initial_column = _data.Find_Equivalent_Channel_in_Current_Session(selected_function, selected_channel, initial_column);
                    data = _data.Get_Column_by_Index_for_Lap(initial_column, ref_run);
                    // Looks up the same channel in the comparison lap, using the reference column
                    // as the hint.
                    column_2 = _data.Find_Equivalent_Channel_in_Lap(cmp_run, selected_function, selected_channel, initial_column);
                    data_2 = _data.Get_Column_by_Index_for_Lap(column_2, cmp_run);


                    // Begin updating the gauge
                    circularGauge1.BeginUpdate();

                    // Setting proper units
                    string col_name = _data.Get_Column_Name_Without_Units_for_Lap(initial_column, ref_run);
                    string col_name_2 = _data.Get_Column_Name_Without_Units_for_Lap(column_2, cmp_run);
                    if (col_name.Equals(col_name_2))
                    {
                        
                    }
                    else
                    {
                        
                    }
                    string col_units = _data.Get_Column_Name_Units_for_Lap(initial_column, ref_run);
                    string col_units_2 = _data.Get_Column_Name_Units_for_Lap(column_2, cmp_run);
                    if (col_units.Equals(col_units_2))
                    {
                        
                    }
                    else
                    {
                        
                    }
                    
                    column_format = _data.Get_Column_Format_for_Lap(initial_column, ref_run);
                    column_format_2 = _data.Get_Column_Format_for_Lap(column_2, cmp_run);

                    // Tick text follows the reference lap's format only. column_format_2 is read but
                    // not applied to the scale.
                    switch (column_format)
                    {
                        case "0.0":
                            arcScaleTachometer.MajorTickmark.FormatString = "{0}";
                            break;
                        case "0":
                            arcScaleTachometer.MajorTickmark.FormatString = "{0}";
                            break;
                        case "0.00":
                            arcScaleTachometer.MajorTickmark.FormatString = "{0:0.00}";
                            break;
                        case "0.000":
                            arcScaleTachometer.MajorTickmark.FormatString = "{0:0.000}";
                            break;
                        case "0.0000":
                            arcScaleTachometer.MajorTickmark.FormatString = "{0:0.0000}";
                            break;
                        default:
                            arcScaleTachometer.MajorTickmark.FormatString = "{0}";
                            break;
                    }

                    // Turn on the compare needle
                    circularGauge1.Needles[1].Renderable = true;   // 2nd compare needle

                    // The range spans both laps so the two needles share one scale; a reference
                    // lap of 1000 to 6000 and a compare lap of 900 to 6200 give 900 to 6200.
                    data_min = Convert.ToSingle(10000000);
                    data_max = Convert.ToSingle(-1000000);
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (data[i] < data_min)
                        {
                            data_min = Convert.ToSingle(data[i]);
                        }
                        if (data[i] > data_max)
                        {
                            data_max = Convert.ToSingle(data[i]);
                        }
                    }
                    // Comparison samples widen the range only when the channel was found in that
                    // lap.
                    if (column_2 != -1)
                    {
                        for (int i = 0; i < data_2.Length; i++)
                        {
                            if (data_2[i] < data_min)
                            {
                                data_min = Convert.ToSingle(data_2[i]);
                            }
                            if (data_2[i] > data_max)
                            {
                                data_max = Convert.ToSingle(data_2[i]);
                            }
                        }
                    }

                    circularGauge1.Needles[1].Renderable = true;
                    arcScaleTachometer.MinValue = data_min;
                    arcScaleTachometer.MaxValue = data_max;
                    // Labels to differentiate compare needles
                    circularGauge1.Labels[1].AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject(Color.Lime);
                    circularGauge1.Labels[2].AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject(Color.OrangeRed);
                    circularGauge1.Labels[1].Position = new DevExpress.XtraGauges.Core.Base.PointF2D(125, 160);
                    circularGauge1.Labels[2].Position = new DevExpress.XtraGauges.Core.Base.PointF2D(125, 185);
                    circularGauge1.Labels[2].Renderable = true;

                    // Updating the tachometer's actual value
                    arcScaleNeedleTach.Value = arcScaleTachometer.MinValue;
                    circularGauge1.Needles[1].Value = arcScaleTachometer.MinValue;

                    circularGauge1.EndUpdate();

                    data_ready = true;
                }
            }
        }

        private void Theme_Switch()
        {
        }

        /// <summary>
        /// Stores the theme index and then calls Theme_Switch.
        /// </summary>
        public override void Set_Theme(int theme)
        {
            // Set the form's theme
            this.theme = theme;
            Theme_Switch();
        }

        /// <summary>
        /// Assigning a non-null model resets compare mode to off and rebuilds the gauge; assigning
        /// null only stores the reference, leaving data_ready and the needles as they were.
        /// </summary>
        public override Valralio.Data.DataModel Data
        {
            get { return _data; }
            set
            {
                _data = value;
                if (_data != null)
                {
                    data_ready = false;
                    compare_mode_active = false;
                    Update_Data();
                }
            }
        }

        public override bool Receive_Keystrokes()
        {
            return keylog;
        }

        // Subscribers
        private void MessageDataCursorPositionChanged(DataCursorPositionChangedMessage e)
        {
            // Messages this panel published itself are skipped, as are all messages before a load
            // has completed.
            if ((e.Publisher == this) || (data_ready == false))
            { 
                // If this data cursor message is published by this form, then tne needle is already up to date
                return;
            }

            // An invalid or out-of-range cursor index leaves both needles where they are.
            if ((e.index_valid) && (e.cursor_idx >= 0) && (e.cursor_idx < data.Length))
            {
                circularGauge1.BeginUpdate();

                arcScaleNeedleTach.Value = Convert.ToSingle(data[e.cursor_idx]);

                // The compare needle uses the second cursor index, since the two laps are indexed
                // separately, and moves only in compare mode when that index fits data_2.
                if ((compare_mode_active == true) &&(e.cursor_idx2 >= 0) && (e.cursor_idx2 < data_2.Length))
                {
                    circularGauge1.Needles[1].Value = Convert.ToSingle(data_2[e.cursor_idx2]);
                }

                circularGauge1.EndUpdate();
            }
        }

        private void MessageLapSelectionChanged(LapSelectionChangedMessage e)
        {
            // Acts only when the compare flag actually changes, so repeated messages with the same
            // flag do not reload the data.
            if (e.compare_mode_active != compare_mode_active)
            {
                compare_mode_active = e.compare_mode_active;
                data_ready = false;
                Update_Data();
                // With no data model loaded, data_ready stays false and cursor messages remain
                // ignored.
                if (_data != null)
                {
                    data_ready = true;
                }
            }
        }

        /// <summary>
        /// Removes both handlers added in the constructor; the two lists must stay in step.
        /// </summary>
        public override void Unsubscribe_All()
        {
            // Unsubscribe from all messages
            UnSubscribe<DataCursorPositionChangedMessage>(MessageDataCursorPositionChanged);
            UnSubscribe<LapSelectionChangedMessage>(MessageLapSelectionChanged);
        }
    }
}
