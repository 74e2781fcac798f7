/*
 * Shows the distribution of one data channel as a percentage histogram, drawn with LightningChart
 * bar series inside a docked user control. The constructor builds the chart, subscribes to range
 * and lap-selection messages and configures the chart once. After that, every redraw goes through
 * Refresh_Graphic_Theme: it finds the channel's minimum and maximum, picks a bin width, builds bin
 * edges and fills the bars with each bin's share of the counted rows. In normal mode only rows
 * from top_idx up to bot_idx are counted; the Data setter and DataRangeChangedMessage set that
 * range. In compare mode, series 0 holds the selected run flagged green and series 1 the selected
 * run flagged red, and both are binned on the first run's edges. Clicking the X axis units title
 * opens a channel picker, and Get_Settings and Apply_Settings store the mode and channel as
 * comma-separated key/value pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

using Valralio.Shared.PublishSubscribe;

using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Views.ViewXY;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Titles;

using Valralio.Data;
using Valralio.Data.Messages;

namespace Valralio.DataForms
{
    public partial class UC_Histogram : UC_BaseData
    {
        #region " Attributes "

        /// <summary>
        /// theme of data source
        /// </summary>
        private int _theme = 0;

        /// <summary>
        /// indicates if the form initialization has finished or not
        /// </summary>
        private bool load_finished = false;
        /// <summary>
        /// indicates if the data source has been loaded or not
        /// </summary>
        private bool data_loaded = false;
        /// <summary>
        /// indicates if the control is receiving data to display or not
        /// </summary>
        private bool receiving_data = false;
        /// <summary>
        /// indicates the comparison mode between two or more laps
        /// </summary>
        private bool compare_mode = false;

        /// <summary>
        /// index of the lap to be analyzed
        /// </summary>
        private int sel_lap_idx = 0;
        /// <summary>
        /// index of the comparison lap to be analyzed
        /// </summary>
        private int comp_lap_idx = 0;

        /// <summary>
        /// limit array indexes for which the analysis is done
        /// </summary>
        private int top_idx = 0; private int bot_idx = 0;
        /// <summary>
        /// Row range of the comparison run in compare mode, taken from that run's start and finish
        /// indexes; only their difference is used, as the count of rows read from the run's column.
        /// </summary>
        private int topcmp_idx = 0; private int botcmp_idx = 0;

        /// <summary>
        /// variable to store the channel units / description to be analyzed and plotted
        /// </summary>
        private int sel_channel_index = 4;
        /// <summary>
        /// Function and name without units of the chosen channel, kept next to the index so each
        /// redraw can look the channel up again through the Find_Equivalent_Channel calls and
        /// reassign sel_channel_index.
        /// </summary>
        private DataModel.func sel_channel_func = DataModel.func.none;
        /// <summary>
        /// Set from Get_Column_Name_Without_Units when a channel is picked, or from a stored
        /// setting.
        /// </summary>
        private string sel_channel_name = "";

        /// <summary>
        /// Designer container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The single chart hosting both bar series; it is created in Initialize_Visual_Components
        /// and filled with content by Configure_Graphic_Style.
        /// </summary>
        private Arction.WinForms.Charting.LightningChartUltimate lightningChartUltimate1;

        #endregion

        #region " Constructor / Desctructor / destroyer"

        /// <summary>
        /// Builds the visual components only: no subscriptions, no chart configuration and no
        /// theme, so nothing is drawn until the chart is configured elsewhere.
        /// </summary>
        public UC_Histogram()
        {
            Initialize_Visual_Components();
        }

        /// <summary>
        /// Main constructor; the base receives the message hub, the parent request interface and
        /// the dock panel, and initial_theme selects the dark theme when 0 and the light gray theme
        /// otherwise.
        /// </summary>
        public UC_Histogram(PublisherSubscriber pubSub, IChildFormRequests parentinterface, ref DockPanel parentpanel, int initial_theme) : base(pubSub, parentinterface, ref parentpanel)
        {
            Initialize_Visual_Components();

            _theme = initial_theme;

            #region " register actions and subscribe events "

            // Both handlers are removed again in Unsubscribe_All with delegates built from the
            // same methods.
            Subscribe(new Action<DataRangeChangedMessage>(Data_Range_Received));
            Subscribe(new Action<LapSelectionChangedMessage>(Lap_Compare_Changed));
            #endregion

            // Must be false before Configure_Graphic_Style runs, because that method configures
            // the chart only while this flag is false.
            load_finished = false;

            // The chart must be built by Initialize_Visual_Components before this call, since
            // every setting below dereferences lightningChartUltimate1.
            Configure_Graphic_Style();
        }

        #endregion

        #region " graphic functions "

        /// <summary>
        /// One-time chart setup. It styles axes and legend, creates bar series 0 (main or selected
        /// run) and 1 (comparison run), adds hidden extra axes and hooks the units-title click. It
        /// ends by setting load_finished and drawing the current data.
        /// </summary>
        private void Configure_Graphic_Style()
        {
            // Guards against a second run, which would clear the bar series, add further hidden
            // axes and attach the click handler again.
            if (!load_finished)
            {
                lightningChartUltimate1.BeginUpdate();

                if (_theme == 0)
                {
                    lightningChartUltimate1.ColorTheme = ColorTheme.Dark;
                }
                else
                {
                    lightningChartUltimate1.ColorTheme = ColorTheme.LightGray;
                }

                lightningChartUltimate1.Title.Visible = false;

                // The legend is hidden; the bars carry their own percentage labels instead.
                lightningChartUltimate1.ViewXY.LegendBoxes[0].Visible = false;
                lightningChartUltimate1.ViewXY.LegendBoxes[0].ShowCheckboxes = false;
                lightningChartUltimate1.ViewXY.LegendBoxes[0].Layout = LegendBoxLayout.Vertical;
                lightningChartUltimate1.ViewXY.LegendBoxes[0].AutoSize = true;
                lightningChartUltimate1.ViewXY.LegendBoxes[0].Position = LegendBoxPositionXY.TopRight;
                lightningChartUltimate1.ViewXY.LegendBoxes[0].IntensityScales.ScaleSizeDim1 = 80;
                lightningChartUltimate1.ViewXY.LegendBoxes[0].IntensityScales.ScaleSizeDim2 = 20;

                lightningChartUltimate1.ActiveView = ActiveView.ViewXY;

                // bv.FontName supplies the typeface; both axes share one 8 pt regular font object.
                Font labelfont = new Font(bv.FontName, 8.0f, FontStyle.Regular);

                lightningChartUltimate1.ViewXY.XAxes[0].LabelsFont = labelfont;
                lightningChartUltimate1.ViewXY.YAxes[0].LabelsFont = labelfont;

                AxisX xax = lightningChartUltimate1.ViewXY.XAxes[0];
                xax.ValueType = AxisValueType.Number;
                xax.ScrollMode = XAxisScrollMode.None;
                xax.Title.Visible = false;
                xax.Units.Visible = true;
                xax.Units.HorizontalAlign = XAxisTitleAlignmentHorizontal.Left;
                xax.Units.VerticalAlign = XAxisTitleAlignmentVertical.Top;
                xax.Units.DistanceToAxis = 5;
                // Placeholder text; Refresh_Graphic_Theme replaces it with the channel name, or
                // with "sel vs cmp" in compare mode.
                xax.Units.Text = bv.Text;

                xax.Units.MoveByMouse = false;

                // With automatic spacing off, the Y axis divisions come from MajorDivCount, which
                // the redraw sets to the bin count so that grid lines fall on the bin edges.
                lightningChartUltimate1.ViewXY.YAxes[0].AutoDivSpacing = false;

                if (_theme == 0)
                {
                    xax.Units.Color = DefaultColors.SeriesForBlackBackground[0 % DefaultColors.SeriesForBlackBackground.Length];
                }
                else
                {
                    xax.Units.Color = DefaultColors.Series[0 % DefaultColors.SeriesForBlackBackground.Length];
                }

                lightningChartUltimate1.ViewXY.YAxes[0].Title.Visible = false;

                #region " histogram "

                // Exactly two series are expected from here on: the redraw addresses BarSeries[0]
                // and BarSeries[1] directly.
                lightningChartUltimate1.ViewXY.BarSeries.Clear();

                // Series 0: the whole-data histogram in normal mode, or the green selected run in
                // compare mode.
                This_Add_Bar_Series();
                // Series 1: the red comparison run; it is cleared in normal mode.
                This_Add_Bar_Series();

                #region " configure bar chart's parameters "

                // BarViewOptions
                lightningChartUltimate1.ViewXY.BarViewOptions.Grouping =
                     BarsGrouping.ByIndexFitWidth;

                lightningChartUltimate1.ViewXY.BarViewOptions.Orientation =
                     BarsOrientation.Vertical;

                lightningChartUltimate1.ViewXY.BarViewOptions.Stacking =
                    BarsStacking.None;

                // Keeps bars from being forced to start at the axis minimum.
                lightningChartUltimate1.ViewXY.BarViewOptions.KeepBaseLevelAtAxisMinimum = false;

                // Margin and spacing used by ByIndexFitWidth grouping.
                lightningChartUltimate1.ViewXY.BarViewOptions.IndexGroupingFitSideMargins = 1;
                lightningChartUltimate1.ViewXY.BarViewOptions.IndexGroupingFitGroupDistance = 2;

                // BarSeries
                // BarSeries.LabelStyle
                lightningChartUltimate1.ViewXY.BarSeries[0].LabelStyle.HorizAlign = BarsTitleHorizontalAlign.Center;
                lightningChartUltimate1.ViewXY.BarSeries[0].LabelStyle.Angle = 0.0;
                // Overrides the Center alignment set two lines above, so Right is the alignment in
                // effect for series 0.
                lightningChartUltimate1.ViewXY.BarSeries[0].LabelStyle.HorizAlign = BarsTitleHorizontalAlign.Right;
                lightningChartUltimate1.ViewXY.BarSeries[0].LabelStyle.Outside = true;
                lightningChartUltimate1.ViewXY.BarSeries[0].LabelStyle.Shadow.Style = TextShadowStyle.Off;

                // BarSeries.BarThickness
                lightningChartUltimate1.ViewXY.BarSeries[0].BarThickness = 16;

                // Fill
                lightningChartUltimate1.ViewXY.BarSeries[0].Fill.GradientFill = GradientFill.Solid;
                lightningChartUltimate1.ViewXY.BarSeries[0].IncludeInAutoFit= true;

                lightningChartUltimate1.ViewXY.BarSeries[1].LabelStyle.HorizAlign = BarsTitleHorizontalAlign.Center;
                lightningChartUltimate1.ViewXY.BarSeries[1].LabelStyle.Angle = 0.0;
                lightningChartUltimate1.ViewXY.BarSeries[1].LabelStyle.HorizAlign = BarsTitleHorizontalAlign.Right;
                lightningChartUltimate1.ViewXY.BarSeries[1].LabelStyle.Outside = true;
                lightningChartUltimate1.ViewXY.BarSeries[1].LabelStyle.Shadow.Style = TextShadowStyle.Off;
                lightningChartUltimate1.ViewXY.BarSeries[1].BarThickness = 16;
                lightningChartUltimate1.ViewXY.BarSeries[1].Fill.GradientFill = GradientFill.Solid;
                lightningChartUltimate1.ViewXY.BarSeries[1].IncludeInAutoFit = true;

                // Extra hidden X and Y axes; the bar series are bound to axis 0 in
                // This_Add_Bar_Series, so nothing in this file is drawn against these.
                AxisX xax2 = new AxisX(lightningChartUltimate1.ViewXY); xax2.Visible = false;
                lightningChartUltimate1.ViewXY.XAxes.Add(xax2);

                AxisY yax2 = new AxisY(lightningChartUltimate1.ViewXY); yax2.Visible = false;
                lightningChartUltimate1.ViewXY.YAxes.Add(yax2);

                lightningChartUltimate1.ViewXY.AxisLayout.AutoAdjustMargins = true;

                // Zoom and pan are disabled because the redraw sets both axis ranges explicitly
                // each time.
                lightningChartUltimate1.ViewXY.XAxes[0].ZoomingEnabled = false;
                lightningChartUltimate1.ViewXY.XAxes[0].PanningEnabled = false;
                lightningChartUltimate1.ViewXY.YAxes[0].ZoomingEnabled = false;
                lightningChartUltimate1.ViewXY.YAxes[0].PanningEnabled = false;                


                // Only the X axis units title is hooked; This_Channel_Clicked also checks that the
                // sender is an AxisXTitle.
                lightningChartUltimate1.ViewXY.XAxes[0].Units.MouseClick += This_Channel_Clicked;

                #endregion

                #endregion

                // Fits the view once while no data is drawn; later redraws set the ranges
                // themselves.
                lightningChartUltimate1.ViewXY.ZoomToFit();

                // Must be set before Update_Channel_Data, which does nothing while load_finished
                // is false.
                load_finished = true;

                Update_Channel_Data();

                lightningChartUltimate1.EndUpdate();
            }
        }

        /// <summary>
        /// Creates a bar series bound to the first X and Y axes and appends it, so its position in
        /// BarSeries is the call order.
        /// </summary>
        private void This_Add_Bar_Series()
        {
            // Built before the hidden axes are added, so XAxes[0] and YAxes[0] are the visible
            // axes.
            BarSeries bseries = new BarSeries(lightningChartUltimate1.ViewXY, lightningChartUltimate1.ViewXY.XAxes[0], lightningChartUltimate1.ViewXY.YAxes[0]);
            lightningChartUltimate1.ViewXY.BarSeries.Add(bseries);
        }

        #endregion

        #region " Histogram "

        /// <summary>
        /// Clicking the units title opens the channel picker; the chart is redrawn only when a
        /// different channel was picked.
        /// </summary>
        private void This_Channel_Clicked(object sender, MouseEventArgs e)
        {
            // The handler is attached to the units title only, so this check limits it to title
            // clicks.
            if (sender.GetType() == typeof(AxisXTitle))
            {
                if (This_Open_Histogram_Logic_Form())
                {
                    Refresh_Graphic_Theme(compare_mode);
                }
            }
        }

        /// <summary>
        /// Updates the channel data and analysis results.
        /// </summary>
        private void Update_Channel_Data()
        {
            // Ignored until Configure_Graphic_Style has set load_finished, so a Set_Theme call
            // made earlier only stores the theme.
            if (load_finished)
            {
                lightningChartUltimate1.BeginUpdate();

                if (_theme == 0)
                {
                    lightningChartUltimate1.ColorTheme = ColorTheme.Dark;
                }
                else
                {
                    lightningChartUltimate1.ColorTheme = ColorTheme.LightGray;
                }

                // Reapplies the theme-dependent bar and label colours, which the ColorTheme
                // assignment above does not set, and redraws the data.
                Refresh_Graphic_Theme(false);

                lightningChartUltimate1.EndUpdate();
            }
        }

        /// <summary>
        /// Redraws both series from the current mode, channel and row ranges. Normal mode bins the
        /// whole channel but counts only rows top_idx to bot_idx. Compare mode bins the green run
        /// and counts both runs on those edges. Each bin's bar height is its percentage of the
        /// counted rows.
        /// </summary>
        private void Refresh_Graphic_Theme(bool just_selected)
        {
            // Nothing is drawn until a data model with a log is set.
            if (_data != null && _data.Get_Data_Rows_Count() > 0)
            {
                lightningChartUltimate1.BeginUpdate();

                // Normal mode: a single wide bar series over the whole data set.
                if (!compare_mode)
                {
                    if (_theme == 0)
                    {
                        lightningChartUltimate1.ViewXY.BarSeries[0].Fill.Color = DefaultColors.SeriesForBlackBackground[0 % DefaultColors.SeriesForBlackBackground.Length];
                        lightningChartUltimate1.ViewXY.BarSeries[0].LabelStyle.Color = Color.White;
                    }
                    else
                    {
                        lightningChartUltimate1.ViewXY.BarSeries[0].Fill.Color = DefaultColors.Series[0 % DefaultColors.SeriesForBlackBackground.Length];
                        lightningChartUltimate1.ViewXY.BarSeries[0].LabelStyle.Color = Color.Black;
                    }

                    // The comparison series is emptied so that no bars from compare mode remain.
                    lightningChartUltimate1.ViewXY.BarSeries[1].Clear();

                    lightningChartUltimate1.ViewXY.BarSeries[0].BarThickness = 24;
                    
                    // Re-resolves the channel by function and name in the current session; the
                    // stored index is the last argument passed to the lookup.
                    sel_channel_index = _data.Find_Equivalent_Channel_in_Current_Session(sel_channel_func, sel_channel_name, sel_channel_index);
                    lightningChartUltimate1.ViewXY.XAxes[0].Units.Text = _data.Get_Column_Name(sel_channel_index);

                    // get maximum values
                    double minvalue = 1000000.0; double maxvalue = -1000000.0;
                    // Min and max are taken over the whole column, not only the selected row
                    // range, so the bin edges stay the same when only the range changes.
                    double[] ch = _data.Get_Column_by_Index(sel_channel_index);

                    // For an empty column minvalue stays 1000000 and maxvalue -1000000.
                    // This_Get_Divisions then returns no edges and no bars are added.
                    for (int ist = 0; ist < ch.Length; ist ++)
                    {
                        if (ch[ist] < minvalue) {
                            minvalue = ch[ist];
                        }
                        if (ch[ist] > maxvalue) {
                            maxvalue = ch[ist];
                        }
                    }

                    // Example: values from 3.7 to 9.1 give a span of 5.4, a bin width of 0.5 and
                    // edges 3.5, 4.0, …, 9.5.
                    List<double> div = This_Get_Divisions(minvalue, maxvalue, This_Get_Bin_Width(maxvalue - minvalue));
                    
                    // get histogram for the ch. inside range centered at div values
                    List<double> ch1_percent = This_Get_Histogram(ch, div, top_idx, bot_idx);

                    // Cap of the percentage axis, raised in steps of 40, 60, 80 and 100 by the
                    // tallest bar. The percentages total 100, so at most one bar exceeds 50, and
                    // the last assignment in the loop matches the tallest bar.
                    double xmax = 40.0;

                    lightningChartUltimate1.ViewXY.BarSeries[0].Clear();
                    lightningChartUltimate1.ViewXY.BarSeries[1].Clear();
                    // One bar per bin, so a list of n edges gives n − 1 bars.
                    for (int ich = 0; ich < (div.Count - 1) ; ich++)
                    {
                        // Each bar sits at the centre of its bin, e.g. bin 4.0–4.5 at 4.25, and is
                        // labelled with its percentage to three decimals.
                        lightningChartUltimate1.ViewXY.BarSeries[0].AddValue(((div[ich] + div[ich + 1]) / 2.0), ch1_percent[ich], ch1_percent[ich].ToString("0.000") + "%", false);
                        if (ch1_percent[ich] > 40)
                        {
                            xmax = 60;
                        }
                        if (ch1_percent[ich] > 60)
                        {
                            xmax = 80;
                        }
                        if (ch1_percent[ich] > 80)
                        {
                            xmax = 100;
                        }
                    }

                    // The X axis carries the percentages and the Y axis the channel's value range,
                    // from the first edge to the last.
                    lightningChartUltimate1.ViewXY.XAxes[0].SetRange(0.0, xmax);
                    // With no edges (no values to bin) the value axis stays as it was.
                    if (div.Count > 0)
                    {
                        lightningChartUltimate1.ViewXY.YAxes[0].SetRange(div[0], div[div.Count - 1]);
                        lightningChartUltimate1.ViewXY.YAxes[0].MajorDivCount = div.Count - 1;
                    }
                }
                else
                {
                    // Compare mode: green or red bars on the dark theme, dark green or dark red on
                    // the light theme, each thinner than in normal mode so that two bars fit in a
                    // bin.
                    if (_theme == 0)
                    {
                        lightningChartUltimate1.ViewXY.BarSeries[0].Fill.Color = Color.FromArgb(255, Color.Lime);
                        lightningChartUltimate1.ViewXY.BarSeries[1].Fill.Color = Color.FromArgb(255, Color.Red);
                        lightningChartUltimate1.ViewXY.BarSeries[0].LabelStyle.Color = Color.Lime;
                        lightningChartUltimate1.ViewXY.BarSeries[1].LabelStyle.Color = Color.Red;
                    }
                    else
                    {
                        lightningChartUltimate1.ViewXY.BarSeries[0].Fill.Color = Color.FromArgb(255, Color.DarkGreen);
                        lightningChartUltimate1.ViewXY.BarSeries[1].Fill.Color = Color.FromArgb(255, Color.DarkRed);
                        lightningChartUltimate1.ViewXY.BarSeries[0].LabelStyle.Color = Color.DarkGreen;
                        lightningChartUltimate1.ViewXY.BarSeries[1].LabelStyle.Color = Color.DarkRed;
                    }

                    // Half-width bars so that the two series sit side by side inside each bin.
                    lightningChartUltimate1.ViewXY.BarSeries[0].BarThickness = 12;
                    lightningChartUltimate1.ViewXY.BarSeries[1].BarThickness = 12;

                    // The channel is looked up in the selected run; with no green run sel_lap_idx
                    // is -1, and the condition below then skips drawing.
                    sel_channel_index = _data.Find_Equivalent_Channel_in_Lap(sel_lap_idx, sel_channel_func, sel_channel_name, sel_channel_index);

                    // Stays empty when the selected run cannot be drawn; the comparison histogram
                    // then has no bins, and the Y axis range is left unchanged.
                    List<double> div = new List<double>();
                    // Compare mode starts from a 30 % cap, with an extra step to 40.
                    double xmax = 30;

                    // Draws only for a found channel index above 0, a non-empty row range and an
                    // existing selected run.
                    if (sel_channel_index > 0 && (bot_idx > top_idx) && sel_lap_idx != -1)
                    {
                        double minvalue = 1000000.0; double maxvalue = -1000000.0;

                        // get the channel data
                        double[] ch1 = _data.Get_Column_by_Index_for_Lap(sel_channel_index, sel_lap_idx);

                        for (int ist = 0; ist < ch1.Length; ist++)
                        {
                            if (ch1[ist] < minvalue)
                            {
                                minvalue = ch1[ist];
                            }
                            if (ch1[ist] > maxvalue)
                            {
                                maxvalue = ch1[ist];
                            }
                        }

                        // Edges come from the selected run's own min and max; the comparison run
                        // reuses them, so its values below the first edge fall in bin 0 and values
                        // above the last edge are not counted.
                        div = This_Get_Divisions(minvalue, maxvalue, This_Get_Bin_Width(maxvalue - minvalue));

                        // get histogram for the ch. inside range centered at div values
                        List<double> ch1_percent = This_Get_Histogram(ch1, div, 0, bot_idx - top_idx);

                        lightningChartUltimate1.ViewXY.BarSeries[0].Clear();

                        for (int ich = 0; ich < (div.Count - 1); ich++)
                        {
                            // The selected run's bar sits two thirds into its bin, e.g. bin 2–4 at
                            // 3.332, and the comparison bar sits one third in at 2.666, so the two
                            // do not overlap.
                            lightningChartUltimate1.ViewXY.BarSeries[0].AddValue((div[ich + 1] - div[ich]) * (0.666) + div[ich], ch1_percent[ich], ch1_percent[ich].ToString("0.000") + "%", false);
                            if (ch1_percent[ich] > 30)
                            {
                                xmax = 40;
                            }
                            if (ch1_percent[ich] > 40)
                            {
                                xmax = 60;
                            }
                            if (ch1_percent[ich] > 60)
                            {
                                xmax = 80;
                            }
                            if (ch1_percent[ich] > 80)
                            {
                                xmax = 100;
                            }
                        }
                    }

                    // The comparison run's channel is looked up separately, starting from the
                    // index just resolved for the selected run.
                    int cmp_channel_index = _data.Find_Equivalent_Channel_in_Lap(comp_lap_idx, sel_channel_func, sel_channel_name, sel_channel_index);

                    // Drawn only when a red run exists and its row range is non-empty; otherwise
                    // series 1 keeps what it held before.
                    if (cmp_channel_index > 0 && (botcmp_idx > topcmp_idx) && comp_lap_idx != -1)
                    {
                        // get the channel data
                        double[] ch2 = _data.Get_Column_by_Index_for_Lap(cmp_channel_index, comp_lap_idx);

                        // get histogram for the ch2 inside range centered at div values
                        List<double> cmp_percent = This_Get_Histogram(ch2, div, 0, botcmp_idx - topcmp_idx);

                        lightningChartUltimate1.ViewXY.BarSeries[1].Clear();

                        for (int ich = 0; ich < (div.Count - 1); ich++)
                        {
                            // Positioned one third into the bin, left of the selected run's bar.
                            lightningChartUltimate1.ViewXY.BarSeries[1].AddValue((div[ich+1] - div[ich]) * (0.333) + div[ich], cmp_percent[ich], cmp_percent[ich].ToString("0.000") + "%", false);
                            if (cmp_percent[ich] > 30)
                            {
                                xmax = 40;
                            }
                            if (cmp_percent[ich] > 40)
                            {
                                xmax = 60;
                            }
                            if (cmp_percent[ich] > 60)
                            {
                                xmax = 80;
                            }
                            if (cmp_percent[ich] > 80)
                            {
                                xmax = 100;
                            }
                        }
                    }

                    // Both series raise the same xmax, so the axis is applied once after both
                    // loops.
                    lightningChartUltimate1.ViewXY.XAxes[0].SetRange(0.0, xmax);
                    // With no edges (no values to bin) the value axis stays as it was.
                    if (div.Count > 0)
                    {
                        lightningChartUltimate1.ViewXY.YAxes[0].SetRange(div[0], div[div.Count - 1]);
                        lightningChartUltimate1.ViewXY.YAxes[0].MajorDivCount = div.Count - 1;
                    }

                    // Axis title is the channel name once when both indexes point to the same run,
                    // and "sel vs cmp" otherwise.
                    string sel = _data.Get_Column_Name_for_Lap(sel_channel_index, sel_lap_idx);
                    string cmp = _data.Get_Column_Name_for_Lap(cmp_channel_index,comp_lap_idx);
                    if (sel_lap_idx.Equals(comp_lap_idx))
                    {
                        lightningChartUltimate1.ViewXY.XAxes[0].Units.Text = sel;
                    }
                    else
                    {
                        lightningChartUltimate1.ViewXY.XAxes[0].Units.Text = sel + " vs " + cmp;
                    }
                }

                lightningChartUltimate1.EndUpdate();
            }
        }

        /// <summary>
        /// Maps the value span to a bin width from a fixed ladder of 1, 2 and 5 steps, giving
        /// roughly 8 to 20 bins. E.g. a span of 37 is above 16 but not above 40, giving 2.0 and 19
        /// bins. A span of 0.4 or less, including zero or a negative span, falls through to the
        /// default 1.0.
        /// </summary>
        private double This_Get_Bin_Width(double span)
        {
            // Default for the smallest spans and for the negative span of an empty column.
            double ret = 1.0;

            if (span > 8000.0)
            {
                ret = 1000.0;
            }
            else if (span > 4000.0)
            {
                ret = 500.0;
            }
            else if (span > 1600.0)
            {
                ret = 200.0;
            }
            else if (span > 800.0)
            {
                ret = 100.0;
            }
            else if (span > 400.0)
            {
                ret = 50.0;
            }
            else if (span > 160.0)
            {
                ret = 20.0;
            }
            else if (span > 80.0)
            {
                ret = 10.0;
            }
            else if (span > 40.0)
            {
                ret = 5.0;
            }
            else if (span > 16.0)
            {
                ret = 2.0;
            }
            else if (span > 8.0)
            {
                ret = 1.0;
            }
            else if (span > 4.0)
            {
                ret = 0.5;
            }
            else if (span > 1.6)
            {
                ret = 0.2;
            }
            else if (span > 0.8)
            {
                ret = 0.1;
            }
            else if (span > 0.4)
            {
                ret = 0.05;
            }
            return ret;
        }

        /// <summary>
        /// Builds ascending bin edges spaced delta apart, starting at or below min and ending at or
        /// above max. The number of edges is one more than the number of bins.
        /// </summary>
        private List<double> This_Get_Divisions(double min, double max, double delta)
        {
            double minrounded = 0.0;
            // For non-negative min the start is rounded down to a multiple of delta: min 3.7 with
            // delta 2 gives 2.0. For negative min the C# remainder is negative too, so adding it
            // also moves the start below min.
            if (min >= 0) {
                minrounded = min - (min % delta);
            } else {
                minrounded = min + (min % delta);
            }

            // Always overwritten by one of the two branches below.
            int divs = 16;

            // If max lands exactly on an edge, that edge is the last one; otherwise one more edge
            // is added above max. With start 2, delta 2: max 10 gives 4+1 = 5 edges (2…10), and
            // max 9.1 gives 3+2 = 5 edges (2…10). A negative difference, as with an empty column,
            // gives a count below one and an empty list.
            if (((max - minrounded) % delta) == 0.0)
            {
                divs = (int)((max - minrounded) / delta) + 1;
            }
            else
            {
                divs = (int)((max - minrounded) / delta) + 2;
            }

            List<double> ret = new List<double>();
            for (int icount = 0; icount < divs; icount ++)
            {
                ret.Add(minrounded + (icount * delta));
            }

            return ret;
        }

        /// <summary>
        /// Counts rows top to bot−1 of ch into the bins given by div and returns each bin's share
        /// of the counted rows in percent. bot must not exceed ch.Length. The result holds
        /// div.Count − 1 entries, or none when div has fewer than two edges.
        /// </summary>
        private List<double> This_Get_Histogram(double[] ch, List<double> div, int top, int bot)
        {
            double total = 0.0;

            List<double> ret = new List<double>();
            for (int idiv = 0; idiv < (div.Count - 1); idiv ++)
            {
                ret.Add(0.0);
            }

            // Each value goes to the first bin whose upper edge is at or above it. An edge value
            // belongs to the lower bin, values below the first edge land in bin 0, and values
            // above the last edge are not counted. Example: values 3, 5, 5, 9 on edges 2, 4, 6, 8,
            // 10 give counts 1, 2, 0, 1.
            for (int isel = top; isel < bot; isel++)
            {
                for (int idiv = 0; idiv < (div.Count - 1); idiv ++)
                {
                    // The break stops the value from also being counted in higher bins.
                    if (ch[isel] <= div[idiv + 1])
                    {
                        ret[idiv] += 1.0;
                        total ++;
                        break;
                    }
                }
            }

            // Percentages are relative to counted rows only; the example counts become 25, 50, 0
            // and 25 percent.
            for (int idiv = 0; idiv < (div.Count - 1); idiv ++)
            {
                // With nothing counted, e.g. an empty row range, every bin is 0 instead of
                // dividing by zero.
                if (total  > 0.0) {
                    ret[idiv] = (ret[idiv] * 100) / total;
                } else {
                    ret[idiv] = 0.0;
                }
            }

            return ret;
        }

        #endregion

        #region " picking a channel by clicking the axis title "

        /// <summary>
        /// Opens the channel selection table and returns true only when a different channel was
        /// chosen; it then stores the new index, function and name.
        /// </summary>
        private bool This_Open_Histogram_Logic_Form()
        {
            if (_data != null)
            {
                // receiving_data is true while the selection table is open, and Receive_Keystrokes
                // reports it to the caller.
                receiving_data = true;
                // The current index is passed in as the preselected channel; the result is
                // compared with it below.
                int sel = _data.Select_Channel_From_Table(sel_channel_index, caption_select_channel, false, true, true);
                receiving_data = false;
                // Choosing the same channel again leaves everything unchanged and skips the
                // redraw.
                if (sel != sel_channel_index)
                {
                    sel_channel_index = sel;
                    // Function and plain name are stored so later redraws can find the same
                    // channel in another session or run.
                    sel_channel_func = _data.Get_Column_Function(sel_channel_index);
                    sel_channel_name = _data.Get_Column_Name_Without_Units(sel_channel_index);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores the theme and redraws with the matching colours; before chart setup has finished
        /// only the value is stored.
        /// </summary>
        public override void Set_Theme(int theme)
        {
            _theme = theme;
            Update_Channel_Data();
        }

        #endregion


        #region "  publish/subscribe "

        /// <summary>
        /// Setting a model resets the row range to all rows of the current session, leaves compare
        /// mode and redraws. Assigning null only clears the loaded flag.
        /// </summary>
        public override DataModel Data
        {
            get
            {
                return _data;
            }
            set
            {
                // data_loaded stays false during the reset so that range messages arriving
                // meanwhile are ignored.
                _data = value;
                data_loaded = false;
                if (_data != null)
                {
                    // The whole current session is the default range until a
                    // DataRangeChangedMessage narrows it.
                    top_idx = 0;
                    bot_idx = _data.Get_Current_Session_Data().Rows.Count;
                    compare_mode = false;
                    // bv.MoreText is appended after the column name; Refresh_Graphic_Theme writes
                    // the plain column name here when the model has rows.
                    lightningChartUltimate1.ViewXY.XAxes[0].Units.Text = _data.Get_Column_Name(sel_channel_index) + bv.MoreText;
                    Refresh_Graphic_Theme(false);
                    data_loaded = true;
                }
            }
        }

        /// <summary>
        /// Tells the caller whether keystrokes should go to this control, which is true only while
        /// the channel picker is open.
        /// </summary>
        public override bool Receive_Keystrokes()
        {
            return receiving_data;
        }

        /// <summary>
        /// Narrows the counted rows to the published start and end indexes and redraws. Messages
        /// this control published, messages before data is loaded and messages during compare mode
        /// are ignored.
        /// </summary>
        private void Data_Range_Received(DataRangeChangedMessage m)
        {
            if (m.Publisher != this)
            {
                if (data_loaded)
                {
                    if (!compare_mode)
                    {
                        top_idx = m.startidx;
                        bot_idx = m.endidx;

                        // A reversed range keeps the start and extends to the last row: start 500
                        // with end 200 counts from 500 to the row count.
                        if (bot_idx < top_idx)
                        {
                            bot_idx = _data.Get_Data_Rows_Count();
                        }
                        else if ((top_idx == 0) && (bot_idx == 0))
                        {
                            // A 0–0 range is read as no selection and counts every row.
                            top_idx = 0;
                            bot_idx = _data.Get_Data_Rows_Count();
                        }

                        Refresh_Graphic_Theme(false);
                    }
                }
            }
        }

        /// <summary>
        /// Switches between normal and compare mode, and acts only when the published state differs
        /// from the current one.
        /// </summary>
        private void Lap_Compare_Changed(LapSelectionChangedMessage m)
        {
            if (m.compare_mode_active != compare_mode)
            {
                compare_mode = m.compare_mode_active;
                // Range messages are ignored while the mode switch runs.
                data_loaded = false;

                // Entering compare mode: the first selected green run becomes the main run and the
                // first selected red run the comparison run. A missing colour leaves its index at
                // -1, and Refresh_Graphic_Theme then skips that series.
                if (compare_mode)
                {
                    // -1 marks "no run found"; the draw conditions test for it.
                    sel_lap_idx = -1;
                    comp_lap_idx = -1;
                    List<BaseRun> runs = _data.Get_Runs();
                    for (int ilap = 0; ilap < runs.Count; ilap ++)
                    {
                        if (runs[ilap].SEL && runs[ilap].COLOR == Color.Green)
                        {
                            top_idx = runs[ilap].Get_Start_Index(); bot_idx = runs[ilap].Get_Finish_Index(); sel_lap_idx = ilap;
                            break;
                        }
                    }
                    // Searched separately from the green run; a run has one colour, so the two
                    // searches match different runs.
                    for (int ilap = 0; ilap < runs.Count; ilap++)
                    {
                        if (runs[ilap].SEL && runs[ilap].COLOR == Color.Red)
                        {
                            topcmp_idx = runs[ilap].Get_Start_Index(); botcmp_idx = runs[ilap].Get_Finish_Index(); comp_lap_idx = ilap;
                            break;
                        }
                    }
                    
                    // After a switch both modes redraw at once, because the range stored in
                    // top_idx and bot_idx has just changed.
                    Refresh_Graphic_Theme(true);
                }
                else
                {
                    // Leaving compare mode restores the full data range; a range set before
                    // compare mode is not restored.
                    top_idx = 0;
                    bot_idx = _data.Get_Data_Rows_Count();
                    Refresh_Graphic_Theme(true);
                }

                // data_loaded is set again only when a model is present.
                if (_data != null)
                {
                    data_loaded = true;
                }
            }
        }

        /// <summary>
        /// Writes the mode and channel as key,value pairs, each followed by a comma, so the string
        /// ends with a comma. Keys come from bv; Apply_Settings reads this same layout.
        /// </summary>
        public override string Get_Settings()
        {
            string ret = "";
            ret += bv.CompareModeActive + bv.CommaText;
            ret += compare_mode.ToString() + bv.CommaText;
            ret += bv.HistogramChannelIndex + bv.CommaText;
            ret += sel_channel_index.ToString() + bv.CommaText;
            ret += bv.HistogramChannelFunction + bv.CommaText;
            ret += sel_channel_func.ToString() + bv.CommaText;
            ret += bv.HistogramChannelName + bv.CommaText;
            ret += sel_channel_name + bv.CommaText;
            return ret;
        }

        /// <summary>
        /// Reads the key,value pairs written by Get_Settings in any order and skips unknown tokens,
        /// including the empty one after the trailing comma. The values only take effect at the
        /// next redraw.
        /// </summary>
        public override void Apply_Settings(string sets)
        {
            if (sets != null)
            {
                // A channel name containing a comma would split into extra tokens here.
                string[] set = sets.Split(',');

                try
                {
                    // After a matching key, iset is advanced to consume its value, so the loop
                    // continues with the next key.
                    for (int iset = 0; iset < set.Length; iset++)
                    {
                        switch (set[iset])
                        {
                            case bv.CompareModeActive:
                                // When parsing fails, TryParse leaves compare_mode false; likewise
                                // a bad index becomes 0.
                                bool.TryParse(set[++iset], out compare_mode);
                                break;
                            case bv.HistogramChannelIndex:
                                int.TryParse(set[++iset], out sel_channel_index);
                                break;
                            case bv.HistogramChannelFunction:
                                // The function name is turned back into a DataModel.func value by
                                // DataModel.Get_Function_From_String.
                                sel_channel_func = DataModel.Get_Function_From_String(set[++iset]);
                                break;
                            case bv.HistogramChannelName:
                                sel_channel_name = set[++iset];
                                break;
                            default:
                                break;
                        } // switch
                    } // for
                } // try
                catch (Exception)
                {
                    // A key in the last position has no value, and set[++iset] then throws
                    // IndexOutOfRangeException, which is passed on to the caller.
                    throw;
                }
            }
        }

        /// <summary>
        /// Removes the two handlers subscribed in the main constructor, using new delegates to the
        /// same methods.
        /// </summary>
        public override void Unsubscribe_All()
        {
            UnSubscribe<DataRangeChangedMessage>(new Action<DataRangeChangedMessage>(Data_Range_Received));
            UnSubscribe<LapSelectionChangedMessage>(new Action<LapSelectionChangedMessage>(Lap_Compare_Changed));
        }

        #endregion


        #region " Component Designer generated code "

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void Initialize_Visual_Components()
        {
            // Called by both constructors. It creates the chart, restores its views, titles and
            // scroll bars from the control's resources, and docks it to fill the control.
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Histogram));
            ChartOptions chartOptions1 = new ChartOptions();
            this.lightningChartUltimate1 = new Arction.WinForms.Charting.LightningChartUltimate();
            this.SuspendLayout();
            // 
            // lightningChartUltimate1
            // 
            this.lightningChartUltimate1.BackColor = System.Drawing.Color.Gray;
            // These chart parts are read from the resources stored for UC_Histogram, so the
            // resource entries must match these names.
            this.lightningChartUltimate1.Background = ((Arction.WinForms.Charting.Fill)(resources.GetObject("lightningChartUltimate1.Background")));
            this.lightningChartUltimate1.ChartManager = null;
            this.lightningChartUltimate1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lightningChartUltimate1.HorizontalScrollBars = ((System.Collections.Generic.List<Arction.WinForms.Charting.HorizontalScrollBar>)(resources.GetObject("lightningChartUltimate1.HorizontalScrollBars")));
            this.lightningChartUltimate1.Location = new System.Drawing.Point(0, 0);
            this.lightningChartUltimate1.MinimumSize = new System.Drawing.Size(110, 90);
            this.lightningChartUltimate1.Name = "lightningChartUltimate1";
            chartOptions1.FallbackWpfImagePresentation = false;
            this.lightningChartUltimate1.Options = chartOptions1;
            this.lightningChartUltimate1.RenderOptions = ((Arction.WinForms.Charting.Views.RenderOptionsCommon)(resources.GetObject("lightningChartUltimate1.RenderOptions")));
            this.lightningChartUltimate1.Size = new System.Drawing.Size(667, 361);
            this.lightningChartUltimate1.TabIndex = 1;
            this.lightningChartUltimate1.Title = ((Arction.WinForms.Charting.Titles.ChartTitle)(resources.GetObject("lightningChartUltimate1.Title")));
            this.lightningChartUltimate1.VerticalScrollBars = ((System.Collections.Generic.List<Arction.WinForms.Charting.VerticalScrollBar>)(resources.GetObject("lightningChartUltimate1.VerticalScrollBars")));
            this.lightningChartUltimate1.View3D = ((Arction.WinForms.Charting.Views.View3D.View3D)(resources.GetObject("lightningChartUltimate1.View3D")));
            this.lightningChartUltimate1.ViewPie3D = ((Arction.WinForms.Charting.Views.ViewPie3D.ViewPie3D)(resources.GetObject("lightningChartUltimate1.ViewPie3D")));
            this.lightningChartUltimate1.ViewPolar = ((Arction.WinForms.Charting.Views.ViewPolar.ViewPolar)(resources.GetObject("lightningChartUltimate1.ViewPolar")));
            this.lightningChartUltimate1.ViewSmith = ((Arction.WinForms.Charting.Views.ViewSmith.ViewSmith)(resources.GetObject("lightningChartUltimate1.ViewSmith")));
            this.lightningChartUltimate1.ViewXY = ((Arction.WinForms.Charting.Views.ViewXY.ViewXY)(resources.GetObject("lightningChartUltimate1.ViewXY")));
            // 
            // UC_Histogram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // The chart is the control's only child and fills it.
            this.Controls.Add(this.lightningChartUltimate1);
            this.Name = "UC_Histogram";
            this.Size = new System.Drawing.Size(667, 361);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
