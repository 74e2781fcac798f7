/*
 * Shows one telemetry channel from a DataModel on a DevExpress circular gauge, or two channels
 * overlaid when compare mode is on. Assigning Data, or a lap-selection message that flips compare
 * mode, calls load_gauge_data. That method fetches the column or columns, fits the scale to their
 * combined minimum and maximum, sets the labels and tick format, and marks the gauge valid.
 * Cursor-position messages then move the needles and value labels to the sample at the cursor
 * index, but they are ignored until such a load has run. Clicking the gauge opens a channel picker
 * and reloads with the chosen channel, and Get_Settings and Apply_Settings save and restore the
 * channel and options as key:value text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Valralio.Data;
using Valralio.Shared.PublishSubscribe;
using DevExpress.XtraGauges;
using DevExpress.XtraGauges.Core;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using System.Drawing;
using System.Linq;
using System.Globalization;

namespace Valralio.DataForms
{
    /// <summary>
    /// Needle and label indexes follow the AddRange order in InitializeComponent. Labels[0] is the
    /// channel name and units, Needles[0] and Labels[1] show the first dataset, and Needles[1] and
    /// Labels[2] show the second dataset used in compare mode.
    /// </summary>
    public class UC_Gauge : UC_BaseData
    {
        /// <summary>
        /// Zero selects the dark styling in Set_Gauge_Theme and load_gauge_data; any other value
        /// selects the light styling.
        /// </summary>
        int _theme = 0;
        /// <summary>
        /// The first array holds the current-session column, or the green lap's column in compare
        /// mode. The second is only filled in compare mode, from the red lap.
        /// </summary>
        double[] _channel_data1, _channel_data2;
        /// <summary>
        /// Scale limits recomputed on every load from the loaded samples, cast to float.
        /// </summary>
        float _minframevalue, _maxframevalue;
        /// <summary>
        /// Gate for Handle_DataCursorChanged: it stays false from a Data assignment or compare
        /// toggle until load_gauge_data has filled the arrays and set the scale.
        /// </summary>
        bool _gauge_data_valid = false;
        /// <summary>
        /// True only while the channel selection table is open, so Receive_Keystrokes reports that
        /// this control wants key input during that time.
        /// </summary>
        bool _wearing_keyboard_hat = false;
        bool _comparemode = false;
        bool _groupbychanneltype = false;
        /// <summary>
        /// In this class these three values are only written by Apply_Settings and read back by
        /// Get_Settings.
        /// </summary>
        double _manminrange = 0;
        double _manmaxrange = 100;
        int _Nticks = 11;
        /// <summary>
        /// Function and name of the last chosen channel, passed with _chan1 to the data model's
        /// Find_Equivalent_Channel calls to pick the column index each time data is loaded.
        /// </summary>
        DataModel.func _func_check = DataModel.func.none;
        string _chan_check = "";
        /// <summary>
        /// Both indexes start at 2. _chan2 is set only in compare mode and is tested against -1
        /// before its samples widen the range.
        /// </summary>
        int _chan1 = 2, _chan2 = 2;
        /// <summary>
        /// Data-model format codes; the tick labels use them only through the switch in
        /// load_gauge_data.
        /// </summary>
        string _format1 = "x0.00", _format2 = "x0.00";
        /// <summary>
        /// gaugeControl1 fills the control and hosts gc, which holds circularGauge1 and receives
        /// the mouse clicks.
        /// </summary>
        GaugeControl gaugeControl1;
        GaugeControl gc;
        CircularGauge circularGauge1;
        ArcScaleBackgroundLayerComponent arcScaleBackgroundLayerComponent1;
        ArcScaleComponent arcScaleComponent1;
        ArcScaleNeedleComponent arcScaleNeedleComponent1;
        LabelComponent labelComponent1;
        LabelComponent labelComponent2;
        ArcScaleNeedleComponent arcScaleNeedleComponent2;
        LabelComponent labelComponent3;
        /// <summary>
        /// required by the designer
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the gauge components first, because every later step reads fields that
        /// InitializeComponent creates.
        /// </summary>
        public UC_Gauge(PublisherSubscriber pubSub, IChildFormRequests parentinterface, ref DevExpress.XtraBars.Docking.DockPanel parentpanel, int initial_theme)
            : base(pubSub, parentinterface, ref parentpanel)
        {
            // build the gauge layout
            InitializeComponent();

            // Hide needle 2 on initial gauge
            this.circularGauge1.Needles[1].Renderable = false;
            // The second needle and the lower value label start hidden, matching the
            // single-channel layout used until compare mode is turned on.
            this.circularGauge1.Labels[2].Renderable = false;
            _theme = initial_theme;

            // Subscribers
            this.Subscribe<Data.Messages.DataCursorPositionChangedMessage>(Handle_DataCursorChanged);
            this.Subscribe<Data.Messages.LapSelectionChangedMessage>(Handle_LapSelectionChanged);

            // Colours depend on _comparemode, which is still false here, so the single-channel
            // label colours are applied.
            Set_Gauge_Theme();
        }
        /// <summary>
        /// Reloads the gauge for the current mode. It does nothing while _data is null, so
        /// _gauge_data_valid then keeps whatever value the caller left. Both branches resolve the
        /// channel again through the data model before reading samples.
        /// </summary>
        private void load_gauge_data()
        {
            if (_data != null)
            {
                if (_comparemode == false)
                {
                    // Re-resolves the stored index against the current session using the saved
                    // function and name, so a restored or previous index is mapped before use.
                    _chan1 = _data.Find_Equivalent_Channel_in_Current_Session(_func_check, _chan_check, _chan1);
                    _channel_data1 = _data.Get_Column_by_Index(_chan1);
                    // Sentinel start values that any real sample replaces. For samples {3.5, -1.2,
                    // 7.0} the loop ends with min -1.2 and max 7.0. An empty array leaves the
                    // scale at 10000000 to -1000000.
                    _minframevalue = +10000000.0f;
                    _maxframevalue = -1000000.0f;
                    // get the range of values coming from the vehicle
                    for (int i = 0; i < _channel_data1.Length; i++)
                    {
                        if ((float)_channel_data1[i] < _minframevalue)
                            _minframevalue = (float)_channel_data1[i];
                        if ((float)_channel_data1[i] > _maxframevalue)
                            _maxframevalue = (float)_channel_data1[i];
                    }
                    // display
                    {
                        // BeginUpdate and EndUpdate batch all the property changes below into one
                        // redraw.
                        circularGauge1.BeginUpdate();
                        circularGauge1.Needles[1].Renderable = false;
                        arcScaleComponent1.MinValue = _minframevalue;
                        arcScaleComponent1.MaxValue = _maxframevalue;
                        // Builds the title as name, a colon, then units, for example "Speed:km/h"
                        // when the model returns those two parts.
                        labelComponent1.Text = _data.Get_Column_Name_Without_Units(_chan1);      // channel name
                        labelComponent1.Text = labelComponent1.Text + ":" + _data.Get_Column_Units(_chan1); // add the units
                        _format1 = _data.Get_Column_Format(_chan1);
                        // Maps the known "x"-prefixed format codes to the same pattern without the
                        // prefix for the tick labels. Any other code, including the default, falls
                        // back to two decimals.
                        switch (_format1)
                        {
                            case "x0.0":
                                arcScaleComponent1.MajorTickmark.FormatString = "0.0";
                                break;
                            case "x0.00":
                                arcScaleComponent1.MajorTickmark.FormatString = "0.00";
                                break;
                            case "x0.000":
                                arcScaleComponent1.MajorTickmark.FormatString = "0.000";
                                break;
                            case "x0.0000":
                                arcScaleComponent1.MajorTickmark.FormatString = "0.0000";
                                break;
                            case "x0.00000":
                                arcScaleComponent1.MajorTickmark.FormatString = "0.00000";
                                break;
                            default:
                                arcScaleComponent1.MajorTickmark.FormatString = "0.00";
                                break;
                        }

                        // Set numbers and text based on selected theme.
                        // Draw 1st needle and turn off 2nd needle
                        this.circularGauge1.Needles[1].Renderable = false;

                        // Single mode uses one colour for both the name and the value label, white
                        // on the dark theme and black otherwise. This mirrors Set_Gauge_Theme, so
                        // a reload keeps the theme colours.
                        if (_theme == 0)
                        {
                            circularGauge1.Labels[0].AppearanceText.TextBrush = new SolidBrushObject(Color.White);
                            circularGauge1.Labels[1].AppearanceText.TextBrush = new SolidBrushObject(Color.White);
                        }
                        else
                        {
                            circularGauge1.Labels[0].AppearanceText.TextBrush = new SolidBrushObject(Color.Black);
                            circularGauge1.Labels[1].AppearanceText.TextBrush = new SolidBrushObject(Color.Black);
                        }
                        // Puts the value label back in its single-channel spot, since compare mode
                        // moves it up to 160.
                        circularGauge1.Labels[1].Position = new PointF2D(125, 175);
                        this.circularGauge1.Labels[2].Renderable = false;
                        // Both needles rest at the scale minimum until the first cursor message
                        // arrives.
                        circularGauge1.Needles[0].Value = arcScaleComponent1.MinValue;
                        circularGauge1.Needles[1].Value = arcScaleComponent1.MinValue;

                        // Placeholders shown until a valid cursor index is received.
                        labelComponent2.Text = "---";
                        labelComponent3.Text = "---";
                        circularGauge1.EndUpdate();
                        // Only now may cursor messages index into _channel_data1.
                        _gauge_data_valid = true;
                    }
                }
                else // compare is selected
                {
                    // Compare mode plots the green lap on the first needle and the red lap on the
                    // second.
                    _chan1 = _data.Find_Equivalent_Channel_in_Current_Session(_func_check, _chan_check, _chan1);
                    #region find the laps selected for the comparison
                    // Each stays -1 when no selected run has that colour, and that -1 is then
                    // passed on as the lap argument.
                    int greenflagid = -1;
                    int redflagid = -1;
                    List<Valralio.Data.BaseRun> this_runs = _data.Get_Runs();
                    for (int i = 0; i < this_runs.Count; i++)
                    {
                        // Takes the first run that is both selected and marked green; the loop
                        // below does the same for red.
                        if (this_runs[i].SEL && this_runs[i].COLOR == Color.Green)
                        {
                            greenflagid = i;
                            break;
                        }
                    }
                    for (int i = 0; i < this_runs.Count; i++)
                    {
                        if (this_runs[i].SEL && this_runs[i].COLOR == Color.Red)
                        {
                            redflagid = i;
                            break;
                        }
                    }
                    #endregion
                    // find the matching channels
                    _chan1 = _data.Find_Equivalent_Channel_in_Current_Session(_func_check, _chan_check, _chan1);
                    // The first dataset reads the resolved channel from the green lap.
                    _channel_data1 = _data.Get_Column_by_Index_for_Lap(_chan1, greenflagid);   // first dataset
                    // Looks up the matching channel in the red lap starting from the green lap's
                    // channel, so the two needles can come from different column indexes.
                    _chan2 = _data.Find_Equivalent_Channel_in_Lap(redflagid, _func_check, _chan_check, _chan1);
                    _channel_data2 = _data.Get_Column_by_Index_for_Lap(_chan2, redflagid);     // second dataset
                    // display
                    circularGauge1.BeginUpdate();
                    string nameA = _data.Get_Column_Name_Without_Units_for_Lap(_chan1, greenflagid);
                    string nameB = _data.Get_Column_Name_Without_Units_for_Lap(_chan2, redflagid);
                    // One name is shown when both laps agree; otherwise it shows "A vs. B". The
                    // units below follow the same rule.
                    if (nameA.Equals(nameB))
                        labelComponent1.Text = nameA;
                    else
                        labelComponent1.Text = nameA + " vs. " + nameB;

                    string unitsA = _data.Get_Column_Name_Units_for_Lap(_chan1, greenflagid);
                    string unitsB = _data.Get_Column_Name_Units_for_Lap(_chan2, redflagid);
                    if (unitsA.Equals(unitsB))
                        labelComponent1.Text = labelComponent1.Text + ":" + unitsA;
                    else
                        labelComponent1.Text = labelComponent1.Text + ":" + unitsA + " vs. " + unitsB;

                    _format1 = _data.Get_Column_Format_for_Lap(_chan1, greenflagid);  // get number format
                    // _format2 is stored here, but the tick labels take their format only from
                    // _format1.
                    _format2 = _data.Get_Column_Format_for_Lap(_chan2, redflagid);  // get number format of the 2nd
                    switch (_format1)
                    {
                        case "x0.0":
                            arcScaleComponent1.MajorTickmark.FormatString = "0.0";
                            break;
                        case "x0.00":
                            arcScaleComponent1.MajorTickmark.FormatString = "0.00";
                            break;
                        case "x0.000":
                            arcScaleComponent1.MajorTickmark.FormatString = "0.000";
                            break;
                        case "x0.0000":
                            arcScaleComponent1.MajorTickmark.FormatString = "0.0000";
                            break;
                        case "x0.00000":
                            arcScaleComponent1.MajorTickmark.FormatString = "0.00000";
                            break;
                        default:
                            arcScaleComponent1.MajorTickmark.FormatString = "0.00";
                            break;
                    }

                    // Draw 2nd needle and text
                    this.circularGauge1.Needles[1].Renderable = true;

                    // Find the Max and Min of the two datasets combined.
                    _minframevalue = +10000000.0f;
                    _maxframevalue = -1000000.0f;
                    // The shared scale spans both datasets. For green {0, 50} and red {-5, 40} the
                    // limits become -5 and 50.
                    for (int i = 0; i < _channel_data1.Length; i++) // first dataset
                    {
                        if ((float)_channel_data1[i] < _minframevalue)
                            _minframevalue = (float)_channel_data1[i];
                        if ((float)_channel_data1[i] > _maxframevalue)
                            _maxframevalue = (float)_channel_data1[i];
                    }

                    // When the red lap has no matching channel, the range comes from the green
                    // data alone.
                    if (_chan2 != -1)
                    {
                        for (int i = 0; i < _channel_data2.Length; i++) // second dataset
                        {
                            if ((float)_channel_data2[i] < _minframevalue)
                                _minframevalue = (float)_channel_data2[i];
                            if ((float)_channel_data2[i] > _maxframevalue)
                                _maxframevalue = (float)_channel_data2[i];
                        }
                    }

                    // Draw 2nd needle and text
                    this.circularGauge1.Needles[1].Renderable = true;

                    // set the Max and Min on both datasets
                    arcScaleComponent1.MinValue = _minframevalue;
                    arcScaleComponent1.MaxValue = _maxframevalue;

                    // Set numbers and text based on selected theme.
                    if (_theme == 0)
                    {
                        // Upper and lower value labels are coloured to match the green and red
                        // laps, with brighter shades on the dark theme.
                        circularGauge1.Labels[1].AppearanceText.TextBrush = new SolidBrushObject(Color.Lime);      // upper number
                        circularGauge1.Labels[2].AppearanceText.TextBrush = new SolidBrushObject(Color.OrangeRed); // lower number
                    }
                    else
                    {
                        circularGauge1.Labels[1].AppearanceText.TextBrush = new SolidBrushObject(Color.Green);
                        circularGauge1.Labels[2].AppearanceText.TextBrush = new SolidBrushObject(Color.DarkRed);
                    }
                    // Moves the first value label up and places the second below it, at 160 and
                    // 185, so both fit under the dial centre at (125,125).
                    circularGauge1.Labels[1].Position = new PointF2D(125, 160);
                    circularGauge1.Labels[2].Position = new PointF2D(125, 185); //lower
                    this.circularGauge1.Labels[2].Renderable = true;

                    // Initialize the needles to min value
                    circularGauge1.Needles[0].Value = arcScaleComponent1.MinValue;
                    circularGauge1.Needles[1].Value = arcScaleComponent1.MinValue;

                    //Initialize simulation numbers to --- and update the gauges
                    labelComponent2.Text = "---";
                    labelComponent3.Text = "---";

                    // The caller Handle_LapSelectionChanged also sets the valid flag after this
                    // returns.
                    circularGauge1.EndUpdate();
                    _gauge_data_valid = true;
                }
            }
        }
        /// <summary>
        /// Applies dark styling when _theme is 0 and light styling otherwise to the background,
        /// scale, tick marks and tick text. The value-label colours depend on the current compare
        /// mode.
        /// </summary>
        private void Set_Gauge_Theme()
        {
            if (_theme == 0)  // Dark theme
            {
                // Both shaders are created as StyleShader in InitializeComponent, so these casts
                // find the objects whose two colours are set.
                var shader = arcScaleBackgroundLayerComponent1.Shader as StyleShader;
                shader.StyleColor1 = Color.FromArgb(255, 16, 16, 16);
                shader.StyleColor2 = Color.Silver;

                var shader2 = arcScaleComponent1.Shader as StyleShader;
                shader2.StyleColor1 = Color.White;
                shader2.StyleColor2 = Color.White;
                arcScaleComponent1.AppearanceTickmarkText.TextBrush = new SolidBrushObject(Color.White);
                arcScaleComponent1.AppearanceMajorTickmark.ContentBrush = new SolidBrushObject(Color.White);
                arcScaleComponent1.AppearanceMajorTickmark.BorderBrush = new SolidBrushObject(Color.White);
                arcScaleComponent1.AppearanceMinorTickmark.ContentBrush = new SolidBrushObject(Color.White);
                arcScaleComponent1.AppearanceMinorTickmark.BorderBrush = new SolidBrushObject(Color.White);
                // In single mode the name label and value label share one colour. In compare mode
                // only the two value labels are recoloured, and the name label keeps its previous
                // brush.
                if (_comparemode == false)
                {
                    circularGauge1.Labels[0].AppearanceText.TextBrush = new SolidBrushObject(Color.White);
                    circularGauge1.Labels[1].AppearanceText.TextBrush = new SolidBrushObject(Color.White);
                }
                else
                {
                    circularGauge1.Labels[1].AppearanceText.TextBrush = new SolidBrushObject(Color.Lime);
                    circularGauge1.Labels[2].AppearanceText.TextBrush = new SolidBrushObject(Color.OrangeRed);
                }
            }
            else
            {
                var shader = arcScaleBackgroundLayerComponent1.Shader as StyleShader;
                shader.StyleColor1 = Color.WhiteSmoke;
                shader.StyleColor2 = Color.Gray;

                var shader2 = arcScaleComponent1.Shader as StyleShader;
                shader2.StyleColor1 = Color.Black;
                shader2.StyleColor2 = Color.Black;
                arcScaleComponent1.AppearanceTickmarkText.TextBrush = new SolidBrushObject(Color.Black);
                arcScaleComponent1.AppearanceMajorTickmark.ContentBrush = new SolidBrushObject(Color.Black);
                arcScaleComponent1.AppearanceMajorTickmark.BorderBrush = new SolidBrushObject(Color.Black);
                arcScaleComponent1.AppearanceMinorTickmark.ContentBrush = new SolidBrushObject(Color.Black);
                arcScaleComponent1.AppearanceMinorTickmark.BorderBrush = new SolidBrushObject(Color.Black);

                if (_comparemode == false)
                {
                    circularGauge1.Labels[0].AppearanceText.TextBrush = new SolidBrushObject(Color.Black);
                    circularGauge1.Labels[1].AppearanceText.TextBrush = new SolidBrushObject(Color.Black);
                }
                else
                {
                    circularGauge1.Labels[1].AppearanceText.TextBrush = new SolidBrushObject(Color.Green);
                    circularGauge1.Labels[2].AppearanceText.TextBrush = new SolidBrushObject(Color.DarkRed);
                }
            }
        }
        /// <summary>
        /// Wired to gc.MouseClick in InitializeComponent, so any click on the gauge opens the
        /// chooser.
        /// </summary>
        private void CircularGauge_Click(object sender, MouseEventArgs e)
        {
            Show_Channel_Chooser();
        }
        /// <summary>
        /// Opens the data model's channel table and reloads only when a different, non-negative
        /// index comes back. A negative result or the same channel leaves the gauge unchanged.
        /// </summary>
        void Show_Channel_Chooser()
        {
            // Before any data is assigned there is nothing to choose from.
            if (_data == null) return;
            int old_chan = _chan1;
            // The flag is raised only for the duration of the table call, which returns the chosen
            // index.
            _wearing_keyboard_hat = true;
            int new_chan = _data.Select_Channel_From_Table(_chan1, "Select Channel", false, false, true);
            _wearing_keyboard_hat = false;
            if (new_chan >= 0 && new_chan != old_chan)
            {
                _chan1 = new_chan;
                // Saves the function and name so later loads, including after Apply_Settings,
                // resolve the channel through them rather than by raw index alone.
                _func_check = _data.Get_Column_Function(_chan1);
                _chan_check = _data.Get_Column_Name_Without_Units(_chan1);
                load_gauge_data();
            }
        }
        /// <summary>
        /// Stores the theme and restyles at once. Label colours follow the current compare mode.
        /// </summary>
        public override void Set_Theme(int theme)
        {
            _theme = theme;
            Set_Gauge_Theme();
        }
        public override DataModel Data
        {
            get
            {
                return this._data;
            }
            // A new model invalidates the loaded arrays first, so cursor messages are ignored
            // until the reload finishes. A non-null model always restarts in single-channel mode.
            set
            {
                this._data = value;
                _gauge_data_valid = false;
                if (_data != null)
                {
                    _comparemode = false;
                    load_gauge_data();
                }
            }

        }
        /// <summary>
        /// This public function allows the parent container (child form) to query the UC to discover if it wishes to handle keystrokes.
        /// This is a passive operation. This function WILL NOT cause the UC to acquire keyboard focus. If you want the UC to handle
        /// keystrokes it should have focus.
        /// </summary>
        /// <returns></returns>
        public override bool Receive_Keystrokes()
        {
            // Reports the flag set around the channel table in Show_Channel_Chooser.
            return _wearing_keyboard_hat;
        }
        #region SUBSCRIBERS AND MESSSAGING
        /// <summary>
        /// Moves the needles to the samples at the cursor. cursor_idx indexes the first dataset and
        /// cursor_idx2 the second, and an out-of-range index leaves that needle and label
        /// unchanged.
        /// </summary>
        private void Handle_DataCursorChanged(Data.Messages.DataCursorPositionChangedMessage msg)
        {
            // Skips messages this control published itself.
            if (msg.Publisher == this) return; // prevent self triggering
            if (_gauge_data_valid == false) return; // disable cursor update while data is being outputted.
            if (msg.index_valid)
            {
                // The second needle is checked separately, so in compare mode the first needle can
                // move while the second stays where it was.
                if (msg.cursor_idx >= 0 && msg.cursor_idx < _channel_data1.Length)
                {
                    circularGauge1.BeginUpdate();
                    circularGauge1.Needles[0].Value = (float)_channel_data1[msg.cursor_idx];
                    labelComponent2.Text = _channel_data1[msg.cursor_idx].ToString(_format1);
                    if (_comparemode == true)
                    {
                        if (msg.cursor_idx2 >= 0 && msg.cursor_idx2 < _channel_data2.Length)
                        {
                            circularGauge1.Needles[1].Value = (float)_channel_data2[msg.cursor_idx2];
                            // Both value labels format their number with _format1, passed straight
                            // to double.ToString.
                            labelComponent3.Text = _channel_data2[msg.cursor_idx2].ToString(_format1);
                        }
                    }
                    circularGauge1.EndUpdate();
                }
            }
        }
        /// <summary>
        /// Reloads only when the compare flag actually changes; other lap-selection changes with
        /// the same flag are ignored here.
        /// </summary>
        void Handle_LapSelectionChanged(Data.Messages.LapSelectionChangedMessage msg)
        {
            if (msg.compare_mode_active != _comparemode)
            {
                _comparemode = msg.compare_mode_active;
                _gauge_data_valid = false;
                load_gauge_data();
                // With no data the load does nothing, so the flag stays false and cursor messages
                // remain ignored.
                if (_data != null) // only set this to true if data is available.
                    _gauge_data_valid = true;
            }
        }

        /// <summary>
        /// Unsubscribe_All() is a public function that is used to unsubscribe from all messages and messagetypes. It is used when a form is closing. The IChildFormRequests interface will 
        /// call Unsubscribe_All() and then call Dispose on all UCs in the list. An alternative is to not UnSubscribe anything and let c# handle the unsubscribes as part of Disposing the objects.
        /// </summary>
        public override void Unsubscribe_All()
        {
            // Removes the same two handlers that the constructor subscribed.
            this.UnSubscribe<Data.Messages.DataCursorPositionChangedMessage>(Handle_DataCursorChanged);
            this.UnSubscribe<Data.Messages.LapSelectionChangedMessage>(Handle_LapSelectionChanged);
        }
        #endregion
        #region SETTINGS
        /// <summary>
        /// This function is used to return the settings with  key-value string pairs so the top level app can save these settings.
        /// </summary>
        /// <returns></returns>
        public override string Get_Settings()
        {
            // engineering tab settings
            var returnstr = "";
            // Produces one key:value pair per setting, each ending in a comma. With the field
            // defaults and no channel chosen the result is
            // "comparemode:False,groupbytype:False,min:0,max:100,ticks:11,chan:2,func:none,name:,".
            // The doubles use invariant culture so the text parses back the same way.
            returnstr += "comparemode:";
            returnstr += _comparemode.ToString() + ",";

            returnstr += "groupbytype:";
            returnstr += _groupbychanneltype.ToString() + ",";

            returnstr += "min:";
            returnstr += _manminrange.ToString(CultureInfo.InvariantCulture) + ",";

            returnstr += "max:";
            returnstr += _manmaxrange.ToString(CultureInfo.InvariantCulture) + ",";

            returnstr += "ticks:";
            returnstr += _Nticks.ToString() + ",";

            // state
            returnstr += "chan:";
            returnstr += _chan1.ToString() + ",";

            returnstr += "func:";
            returnstr += _func_check.ToString() + ",";

            returnstr += "name:";
            returnstr += _chan_check + ",";

            return returnstr;
        }
        /// <summary>
        /// This function is used to retreive settings previously sent by the content of get_settings() so that the user maintains the UC's state after an app restart.
        /// </summary>
        /// <returns></returns>
        public override void Apply_Settings(string sets)
        {
            if (sets != null)
            {
                // Splitting on both separators turns "chan:5,name:RPM," into
                // ["chan","5","name","RPM",""]. Each recognised key consumes itself and the
                // following token.
                string[] settings_array = sets.Split(',', ':');
                int i = 0;
                try
                {
                    while (i < settings_array.Length)
                    {
                        switch (settings_array[i])
                        {
                            //engineering tab
                            case "comparemode":
                                // A TryParse that fails stores false or zero in the out field
                                // rather than keeping the old value.
                                i++;
                                bool.TryParse(settings_array[i], out _comparemode);
                                i++;
                                break;
                            case "groupbytype":
                                i++;
                                bool.TryParse(settings_array[i], out _groupbychanneltype);
                                i++;
                                break;
                            case "min":
                                i++;
                                // Invariant culture with only a decimal point and a leading sign
                                // allowed matches the text written by Get_Settings.
                                double.TryParse(settings_array[i], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out _manminrange);
                                i++;
                                break;
                            case "max":
                                i++;
                                double.TryParse(settings_array[i], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out _manmaxrange);
                                i++;
                                break;
                            case "ticks":
                                i++;
                                int.TryParse(settings_array[i], out _Nticks);
                                i++;
                                break;
                            case "chan":
                                i++;
                                // Restores the raw index. load_gauge_data later maps it through
                                // Find_Equivalent_Channel_in_Current_Session using the func and
                                // name restored alongside it.
                                int.TryParse(settings_array[i], out _chan1);
                                i++;
                                break;
                            case "func":
                                i++;
                                // Converts the enum name written by Get_Settings back to a
                                // function value through the data model.
                                _func_check = DataModel.Get_Function_From_String(settings_array[i]);
                                i++;
                                break;
                            case "name":
                                i++;
                                _chan_check = settings_array[i];
                                i++;
                                break;
                            // Unknown keys and the empty token after the final comma are skipped
                            // one token at a time, so a restored string with extra or unknown keys
                            // still loads the known ones.
                            default:
                                i++;
                                break;
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose() and one exists; the
            // base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the outer control, the inner gc control and the circular gauge with its
        /// background, scale, three labels and two needles. The scale sweeps 300 degrees, from -240
        /// to 60, around centre (125,125) with radius 115, and both needles are bound to that one
        /// scale. The AddRange orders fix the Labels and Needles indexes used throughout the class.
        /// </summary>
        private void InitializeComponent()
        {
            this.gaugeControl1 = new DevExpress.XtraGauges.Win.GaugeControl();
            this.gc = new DevExpress.XtraGauges.Win.GaugeControl();
            this.circularGauge1 = new DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge();
            this.arcScaleBackgroundLayerComponent1 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent();
            this.arcScaleComponent1 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent();
            this.labelComponent1 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.labelComponent2 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.labelComponent3 = new DevExpress.XtraGauges.Win.Base.LabelComponent();
            this.arcScaleNeedleComponent1 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent();
            this.arcScaleNeedleComponent2 = new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent();
            this.gaugeControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleBackgroundLayerComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleNeedleComponent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleNeedleComponent2)).BeginInit();
            this.SuspendLayout();
            // 
            // gaugeControl1
            // 
            this.gaugeControl1.Controls.Add(this.gc);
            this.gaugeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeControl1.Location = new System.Drawing.Point(0, 0);
            this.gaugeControl1.Name = "gaugeControl1";
            this.gaugeControl1.Size = new System.Drawing.Size(476, 437);
            this.gaugeControl1.TabIndex = 0;
            // 
            // gc
            // 
            this.gc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc.Gauges.AddRange(new DevExpress.XtraGauges.Base.IGauge[] {
            this.circularGauge1});
            this.gc.Location = new System.Drawing.Point(0, 0);
            this.gc.Name = "gc";
            this.gc.Size = new System.Drawing.Size(476, 437);
            this.gc.TabIndex = 0;
            this.gc.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CircularGauge_Click);
            // 
            // circularGauge1
            // 
            this.circularGauge1.BackgroundLayers.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleBackgroundLayerComponent[] {
            this.arcScaleBackgroundLayerComponent1});
            this.circularGauge1.Bounds = new System.Drawing.Rectangle(6, 6, 464, 425);
            this.circularGauge1.Labels.AddRange(new DevExpress.XtraGauges.Win.Base.LabelComponent[] {
            this.labelComponent1,
            this.labelComponent2,
            this.labelComponent3});
            this.circularGauge1.Name = "circularGauge1";
            this.circularGauge1.Needles.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleNeedleComponent[] {
            this.arcScaleNeedleComponent1,
            this.arcScaleNeedleComponent2});
            this.circularGauge1.Scales.AddRange(new DevExpress.XtraGauges.Win.Gauges.Circular.ArcScaleComponent[] {
            this.arcScaleComponent1});
            // 
            // arcScaleBackgroundLayerComponent1
            // 
            this.arcScaleBackgroundLayerComponent1.ArcScale = this.arcScaleComponent1;
            this.arcScaleBackgroundLayerComponent1.Name = "arcScaleBackgroundLayerComponent1";
            this.arcScaleBackgroundLayerComponent1.Shader = new DevExpress.XtraGauges.Core.Drawing.StyleShader("backgroundLayerShader");
            this.arcScaleBackgroundLayerComponent1.ShapeType = DevExpress.XtraGauges.Core.Model.BackgroundLayerShapeType.Shape4;
            this.arcScaleBackgroundLayerComponent1.ZOrder = 1000;
            // 
            // arcScaleComponent1
            // 
            this.arcScaleComponent1.AppearanceMajorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject(System.Drawing.Color.White);
            this.arcScaleComponent1.AppearanceMajorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject(System.Drawing.Color.White);
            this.arcScaleComponent1.AppearanceMinorTickmark.BorderBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject(System.Drawing.Color.White);
            this.arcScaleComponent1.AppearanceMinorTickmark.ContentBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject(System.Drawing.Color.White);
            this.arcScaleComponent1.AppearanceScale.Width = 1F;
            this.arcScaleComponent1.AppearanceTickmarkText.Font = new System.Drawing.Font("Arial", 10F);
            this.arcScaleComponent1.AppearanceTickmarkText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject(System.Drawing.Color.White);
            this.arcScaleComponent1.Center = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 125F);
            this.arcScaleComponent1.EndAngle = 60F;
            this.arcScaleComponent1.MajorTickmark.FormatString = "0.0";
            this.arcScaleComponent1.MajorTickmark.ShapeOffset = -2F;
            this.arcScaleComponent1.MajorTickmark.ShapeScale = new DevExpress.XtraGauges.Core.Base.FactorF2D(1F, 1.2F);
            this.arcScaleComponent1.MajorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Style6;
            this.arcScaleComponent1.MajorTickmark.TextOffset = -15F;
            this.arcScaleComponent1.MajorTickmark.TextOrientation = DevExpress.XtraGauges.Core.Model.LabelOrientation.Perpendicular;
            this.arcScaleComponent1.MaxValue = 100F;
            this.arcScaleComponent1.MinorTickCount = 4;
            this.arcScaleComponent1.MinorTickmark.ShapeScale = new DevExpress.XtraGauges.Core.Base.FactorF2D(0.6F, 1F);
            this.arcScaleComponent1.MinorTickmark.ShapeType = DevExpress.XtraGauges.Core.Model.TickmarkShapeType.Style5;
            this.arcScaleComponent1.Name = "arcScaleComponent1";
            this.arcScaleComponent1.RadiusX = 115F;
            this.arcScaleComponent1.RadiusY = 115F;
            this.arcScaleComponent1.Shader = new DevExpress.XtraGauges.Core.Drawing.StyleShader("arcScaleShader");
            this.arcScaleComponent1.StartAngle = -240F;
            // 
            // labelComponent1
            // 
            this.labelComponent1.AppearanceText.Font = new System.Drawing.Font("Arial", 14F);
            this.labelComponent1.AppearanceText.Format = new DevExpress.XtraGauges.Core.Drawing.StringFormatObject(System.Drawing.StringAlignment.Center, System.Drawing.StringAlignment.Near, System.Drawing.StringTrimming.Character, System.Drawing.StringFormatFlags.NoClip);
            this.labelComponent1.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject(System.Drawing.Color.White);
            this.labelComponent1.Name = "labelComponent1";
            this.labelComponent1.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 80F);
            this.labelComponent1.Size = new System.Drawing.SizeF(145F, 50F);
            this.labelComponent1.Text = "--";
            this.labelComponent1.ZOrder = -1001;
            // 
            // labelComponent2
            // 
            this.labelComponent2.AppearanceText.Font = new System.Drawing.Font("Arial", 18F);
            this.labelComponent2.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject(System.Drawing.Color.White);
            this.labelComponent2.Name = "labelComponent2";
            this.labelComponent2.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 175F);
            this.labelComponent2.Text = "---";
            this.labelComponent2.ZOrder = -1001;
            // 
            // labelComponent3
            // 
            this.labelComponent3.AppearanceText.Font = new System.Drawing.Font("Arial", 18F);
            this.labelComponent3.AppearanceText.TextBrush = new DevExpress.XtraGauges.Core.Drawing.SolidBrushObject(System.Drawing.Color.White);
            this.labelComponent3.Name = "labelComponent3";
            this.labelComponent3.Position = new DevExpress.XtraGauges.Core.Base.PointF2D(125F, 175F);
            this.labelComponent3.Text = "---";
            this.labelComponent3.ZOrder = -1001;
            // 
            // arcScaleNeedleComponent1
            // 
            this.arcScaleNeedleComponent1.ArcScale = this.arcScaleComponent1;
            this.arcScaleNeedleComponent1.EndOffset = -5F;
            this.arcScaleNeedleComponent1.Name = "arcScaleNeedleComponent1";
            this.arcScaleNeedleComponent1.Shader = new DevExpress.XtraGauges.Core.Drawing.StyleShader("needleShader");
            this.arcScaleNeedleComponent1.ShapeType = DevExpress.XtraGauges.Core.Model.NeedleShapeType.Style6;
            this.arcScaleNeedleComponent1.StartOffset = -9F;
            this.arcScaleNeedleComponent1.ZOrder = -50;
            // 
            // arcScaleNeedleComponent2
            // 
            this.arcScaleNeedleComponent2.ArcScale = this.arcScaleComponent1;
            this.arcScaleNeedleComponent2.EndOffset = -5F;
            this.arcScaleNeedleComponent2.Name = "arcScaleNeedleComponent2";
            this.arcScaleNeedleComponent2.Shader = new DevExpress.XtraGauges.Core.Drawing.StyleShader("needleShader2");
            this.arcScaleNeedleComponent2.ShapeType = DevExpress.XtraGauges.Core.Model.NeedleShapeType.Style6;
            this.arcScaleNeedleComponent2.StartOffset = -9F;
            this.arcScaleNeedleComponent2.Value = 10F;
            this.arcScaleNeedleComponent2.ZOrder = -50;
            // 
            // UC_Gauge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gaugeControl1);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "UC_Gauge";
            this.Size = new System.Drawing.Size(476, 437);
            this.gaugeControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.circularGauge1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleBackgroundLayerComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelComponent3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleNeedleComponent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.arcScaleNeedleComponent2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
