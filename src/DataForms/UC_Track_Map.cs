/*
 * Draws a GPS track map in a LightningChart inside a dockable user control, shading or barring the
 * driven line by one chosen data channel and following cursor, range and lap-selection messages
 * from the publish/subscribe hub. The constructor builds the chart once through SetupChart.
 * Assigning Data then runs SetupTrackMapGraphCoords, which turns the longitude and latitude
 * columns into track_points and calls UpdateMainColumn to load the channel into Zval and derive
 * per-point colors (mapping), percents (sec_mapping) and perpendicular bars (deltalines).
 * UpdateGraph applies the display mode to markers, line widths and legend, splits the track by the
 * selected range through UpdateRange, and sets main_active, which the cursor, range and lap
 * handlers check before acting. In lap-compare mode two runs, found by their green and red
 * selection colors, are drawn whole with one cursor each, and Get_Settings and Apply_Settings save
 * and restore the view state as comma-separated key and value pairs.
 */
using DevExpress.XtraBars.Docking;
using Valralio.Data;
using Valralio.Data.Messages;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Valralio.Shared.Helpers;
using Valralio.Shared.PublishSubscribe;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Annotations;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.EventMarkers;

namespace Valralio.DataForms
{

    /// <summary>
    /// Inherits _data, the message Subscribe and UnSubscribe calls and the overridable Data, theme,
    /// keystroke and settings members from UC_BaseData; everything drawn lives on the single Chart
    /// created in InitializeComponent.
    /// </summary>
    public class UC_Track_Map : UC_BaseData
    {
        #region Private Variables

        static readonly int max_sec_cnt = 4;
        static readonly int max_spd_cnt = 4;
        /// <summary>
        /// item_max_count sizes pointer_ann to item_max_count + 1, that is seven annotation slots.
        /// </summary>
        static readonly int item_max_count = 6;
        // Cursor Modes
        enum dmode : int { normal = 0, zbars, zcolor };

        /// <summary>
        /// Spread of the channel values, or of the fixed scale when fixed_scale_on is set;
        /// setupScaleColors divides by it to turn each value into a fraction of the scale.
        /// </summary>
        double zrange;
        /// <summary>
        /// Main channel values. In single-run mode UpdateMainColumn pads this to at least
        /// track_points.Length, so any valid track index is also valid here; in compare mode it
        /// holds run A and may be shorter than its track.
        /// </summary>
        double[] Zval; //Map data
        /// <summary>
        /// Run B values of the matching channel in compare mode, shown on the second cursor's
        /// label.
        /// </summary>
        double[] Zval2;
        /// <summary>
        /// ARGB color per sample taken from the palette and read by the coloring callback; it has
        /// Zval's length, but only the first track_len entries are filled.
        /// </summary>
        int[] mapping;
        /// <summary>
        /// Each value as a truncated percent of the color scale; Create_ZBars multiplies it by
        /// bar_scale to size the bar at that point.
        /// </summary>
        int[] sec_mapping;

        // Chart
        Arction.WinForms.Charting.LightningChartUltimate Chart;
        /// <summary>
        /// Guards SetupChart so the chart is built once; Set_Theme clears it to force a rebuild
        /// with the new colors.
        /// </summary>
        bool _setup_done = false;
        /// <summary>
        /// Becomes true at the end of UpdateGraph and is cleared when Data or the theme is set; the
        /// cursor, range and lap handlers return early while it is false, and the coloring callback
        /// leaves colors alone.
        /// </summary>
        bool main_active = false;
        /// <summary>
        /// True while two runs are compared; set from LapSelectionChangedMessage or restored by
        /// Apply_Settings, and reset to false when non-empty Data is assigned.
        /// </summary>
        bool lap_compare = false;

        Arction.WinForms.Charting.Annotations.AnnotationXY[] pointer_ann = new AnnotationXY[item_max_count + 1];
        /// <summary>
        /// 0 selects the dark theme; any other value selects the light one.
        /// </summary>
        int selected_theme = 0;

        /// <summary>
        /// Set only while the coloring callback runs, so Chart_Resize does not zoom in the middle
        /// of a repaint.
        /// </summary>
        bool coloring_active = false;

        // zoom to fit control
        bool zfresize = true;

        /// <summary>
        /// Display mode, cycled by key 1: normal draws plain lines, zbars adds bars beside the
        /// track, and zcolor colors the selected part by value.
        /// </summary>
        dmode mode = dmode.normal;
        /// <summary>
        /// When true the palette spans color_h_min to color_h_max instead of the data's own minimum
        /// and maximum; the defaults give a 0 to 100 scale.
        /// </summary>
        bool fixed_scale_on = false;
        double color_h_min = 0.0;
        double color_h_max = 100.0;

        /// <summary>
        /// Column index of the channel drawn on the map, -1 until one is chosen. main_func and
        /// main_name describe the same channel so UpdateMainColumn can find its equivalent when the
        /// column layout changes.
        /// </summary>
        int main_edit_idx = -1;
        Valralio.Data.DataModel.func main_func = DataModel.func.none;
        string main_name = "";
        /// <summary>
        /// Index of the same channel in run B, found by UpdateMainColumn in compare mode.
        /// </summary>
        int main2_edit_idx = -1;

        /// <summary>
        /// True only while the channel picker dialog is open; Receive_Keystrokes reports it.
        /// </summary>
        bool keystroke_activity = false;
        /// <summary>
        /// Set only for the duration of OnCursorMessage.
        /// </summary>
        bool foci_active = false;

        /// <summary>
        /// Track bounds in degrees. They start inverted, minimum 180 and maximum -180, so the first
        /// compared coordinate replaces each of them.
        /// </summary>
        double _xmin = 180;
        double _xmax = -180;
        double _ymin = 180;
        double _ymax = -180;

        /// <summary>
        /// Positions in series 2's marker list, fixed by the order in which SetupChart adds the
        /// markers: start cursor, end cursor, pointer_lateral (used as the moving cursor), setSTART
        /// (used as the second cursor), setMID and setFINISH. Changing the Add order there breaks
        /// every lookup through these ids.
        /// </summary>
        int start_vis_id = 0;
        int end_vis_id = 1;
        int cursor_vis_id = 2;
        int cursor2_vis_id = 3;
        int mid_vis_id = 4;
        int finish_vis_id = 5;

        /// <summary>
        /// Run and session indices chosen when entering compare mode; -1 means no selected run of
        /// the needed color was found.
        /// </summary>
        int session_A_idx = -1;
        int session_B_idx = -1;
        int runA_idx = -1;
        int runB_idx = -1;
        /// <summary>
        /// Selected range in single-run mode. UpdateRange clamps and stores it, and Display_Sectors
        /// and the coloring callback read it; in compare mode UpdateGraph fills all four from the
        /// runs' start and finish indices.
        /// </summary>
        int runA_start_idx = 0;
        int runA_end_idx = 0;
        int runB_start_idx = 0;
        int runB_end_idx = 0;

        /// <summary>
        /// Sample count of the track when any sample has both coordinates non-zero, otherwise 1; it
        /// limits the color loop and gives the end marker's index.
        /// </summary>
        int track_len = 1;
        int track2_len = 1;

        /// <summary>
        /// Each starts as one default point, so the range and cursor code has an element to index
        /// before any data is set.
        /// </summary>
        SeriesPoint[] track_points = new SeriesPoint[1];
        SeriesPoint[] track2_points = new SeriesPoint[1];
        /// <summary>
        /// Channel minimum and maximum, recomputed by setupScaleColors.
        /// </summary>
        double zmin = 100000000;
        double zmax = -100000000;

        /// <summary>
        /// One bar per track point, built by Create_ZBars; Display_Sectors shows the slice for the
        /// selected range.
        /// </summary>
        SegmentLine[] deltalines = new SegmentLine[1];

        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        #endregion

        #region Creation

        /// <summary>
        /// Builds the chart control, records the theme, subscribes the four message handlers and
        /// styles the chart. Nothing is drawn until Data is assigned, and the handlers stay inert
        /// until UpdateGraph sets main_active.
        /// </summary>
        public UC_Track_Map(PublisherSubscriber pubSub, IChildFormRequests parentinterface, ref DevExpress.XtraBars.Docking.DockPanel parentpanel, int initial_theme) : base(pubSub, parentinterface, ref parentpanel)
        {

            // Must come first: it creates Chart, which SetupChart and every handler use.
            InitializeComponent();
            // Set before SetupChart, which picks its colors from it.
            selected_theme = initial_theme;

            // Unsubscribe_All removes these same four handlers.
            Subscribe<DataCursorPositionChangedMessage>(OnCursorMessage);
            Subscribe<DataRangeChangedMessage>(OnRangeMessage);
            Subscribe<EventPositionMessage>(OnEventMessage);
            Subscribe<LapSelectionChangedMessage>(OnLapChange);

            SetupChart();

        }
        #endregion

        #region Theme Colors

        /// <summary>
        /// Builds the whole chart layout inside one BeginUpdate/EndUpdate: two visible map axes,
        /// two hidden axes carrying an intensity series whose palette feeds the legend, a line
        /// collection for z-bars, three track series and six markers on series 2. Each collection
        /// is cleared first, so calling it again after Set_Theme rebuilds the chart instead of
        /// adding to it.
        /// </summary>
        void SetupChart()
        {
            // Skipped once setup is done; Set_Theme clears the flag before calling.
            if (!_setup_done)
            {
                Chart.BeginUpdate();

                // Apply black theme
                if (selected_theme == 0)
                {
                    Chart.ColorTheme = ColorTheme.Dark;
                }
                else
                {
                    Chart.ColorTheme = ColorTheme.Light;
                }

                Chart.Title.Visible = false;

                Chart.ViewXY.AxisLayout.AutoAdjustMargins = true;
                Chart.ViewXY.AxisLayout.XAxisTitleAutoPlacement = false;

                // The legend box holds only the palette scale; UpdateGraph makes it visible in
                // z-color mode only.
                Chart.ViewXY.LegendBoxes[0].Visible = false;
                Chart.ViewXY.LegendBoxes[0].ShowCheckboxes = false;
                Chart.ViewXY.LegendBoxes[0].Layout = LegendBoxLayout.VerticalColumnsFlow;
                Chart.ViewXY.LegendBoxes[0].AutoSize = true;
                Chart.ViewXY.LegendBoxes[0].Position = LegendBoxPositionXY.TopLeft;
                Chart.ViewXY.LegendBoxes[0].IntensityScales.ScaleSizeDim1 = 80;
                Chart.ViewXY.LegendBoxes[0].IntensityScales.ScaleSizeDim2 = 20;

                // Left drag pans and right drag zooms; double-click and key handling are wired in
                // InitializeComponent.
                Chart.ViewXY.ZoomPanOptions.LeftMouseButtonAction = MouseButtonAction.Pan;
                Chart.ViewXY.ZoomPanOptions.RightMouseButtonAction = MouseButtonAction.Zoom;
                Chart.ViewXY.ZoomPanOptions.AspectRatioOptions.AspectRatio = ViewAspectRatio.AxisRanges;

                Chart.RenderOptions.AntiAliasLevel = 4;

                //Setup Axis
                Chart.ViewXY.XAxes.Clear();

                //Left X
                AxisX axis_x = new AxisX(Chart.ViewXY);
                axis_x.ValueType = AxisValueType.Time;
                axis_x.ScrollMode = XAxisScrollMode.None;
                axis_x.MajorGrid.Color = Color.FromArgb(40, 0, 0, 0);
                // Both axes use map coordinates in degrees, so X carries longitude and Y latitude,
                // matching the points built from the GPS columns; the labels are hidden and the
                // axes serve only for placement.
                axis_x.ValueType = AxisValueType.MapCoordsDegNESW;
                axis_x.Title.Text = "Data";
                axis_x.Title.Visible = false;
                // Placeholder range; ZoomToFit replaces it once data is set.
                axis_x.SetRange(-10, 35);
                axis_x.LabelTicksGap = 0;
                Font axis_font_x = new Font("Arial", 8, FontStyle.Regular);
                axis_x.LabelsFont = axis_font_x;
                axis_x.Title.DistanceToAxis = 10;
                axis_x.Units.Visible = true;

                // Units text follows the current mode, using the same three texts that
                // Chart_KeyDown and UpdateGraph write.
                if (mode == dmode.normal)
                {
                    axis_x.Units.Text = "Distance [m]";
                }
                else if (mode == dmode.zbars)
                {
                    axis_x.Units.Text = "Z-Schemes";
                }
                else
                {
                    axis_x.Units.Text = "Z-Colors";
                }

                axis_x.Units.VerticalAlign = XAxisTitleAlignmentVertical.Bottom;
                axis_x.Units.DistanceToAxis = 5;
                axis_x.Units.MouseHighlight = MouseOverHighlight.None;
                axis_x.Units.MouseInteraction = false;
                axis_x.LabelsVisible = false;
                Chart.ViewXY.XAxes.Add(axis_x);

                //Setup Axis
                Chart.ViewXY.YAxes.Clear();
                //Left Y
                AxisY axis_y = new AxisY(Chart.ViewXY);
                axis_y.MajorGrid.Color = Color.FromArgb(40, 0, 0, 0);
                axis_y.Title.Text = "Track";
                axis_y.Title.Visible = false;
                axis_y.Title.DistanceToAxis = 80;
                axis_y.ValueType = AxisValueType.MapCoordsDegNESW;
                axis_y.SetRange(40, 70);
                axis_y.LabelTicksGap = 0;
                axis_y.LabelsFont = axis_font_x;
                axis_y.LabelsVisible = false;

                // The Y units label starts hidden, but UpdateGraph shows it with the channel name,
                // and clicking it opens the channel picker in Units_MouseClick.
                axis_y.Units.Visible = false;
                axis_y.Units.Text = "mph";
                axis_y.Units.HorizontalAlign = YAxisTitleAlignmentHorizontal.Left;
                axis_y.Units.DistanceToAxis = 30;
                axis_y.Units.MouseClick += new MouseEventHandler(Units_MouseClick);
                Chart.ViewXY.AxisLayout.YAxisTitleAutoPlacement = false;

                if (Chart.ColorTheme == ColorTheme.Dark)
                {
                    // Index 0 modulo the length is always 0, so this picks the first default
                    // series color for the theme.
                    axis_y.Units.Color = Arction.WinForms.Charting.DefaultColors.SeriesForBlackBackground[0 % Arction.WinForms.Charting.DefaultColors.SeriesForBlackBackground.Length];
                }
                else
                {
                    axis_y.Units.Color = Arction.WinForms.Charting.DefaultColors.Series[0 % Arction.WinForms.Charting.DefaultColors.SeriesForBlackBackground.Length];
                }

                Chart.ViewXY.YAxes.Add(axis_y);

                // Colored Lines Hidden X Axis
                AxisX hidden_x_axis = new AxisX(Chart.ViewXY);
                hidden_x_axis.Visible = false;
                Chart.ViewXY.XAxes.Add(hidden_x_axis);

                //Colored Lines Hidden Y Axis
                AxisY hidden_y_axis = new AxisY(Chart.ViewXY);
                hidden_y_axis.Visible = false;
                Chart.ViewXY.YAxes.Add(hidden_y_axis);

                //Add Intensity Series and assign to the hidden axis
                Chart.ViewXY.IntensityGridSeries.Clear();
                // Index 1 on each axis list is the hidden axis, because it was added after the
                // visible one. The series holds no grid data here; it is kept for its
                // ValueRangePalette, which setupScaleColors replaces and the legend shows.
                IntensityGridSeries map_series = new IntensityGridSeries(Chart.ViewXY, Chart.ViewXY.XAxes[1], Chart.ViewXY.YAxes[1]);
                map_series.Title.Text = "";
                map_series.ShowInLegendBox = true;

                // Starting palette only; setupScaleColors assigns a new one each time the channel
                // is loaded.
                ValueRangePalette map_palette = new ValueRangePalette(map_series);
                map_palette.ShowMinValueLegendLabel = false;
                map_palette.Type = PaletteType.Uniform;
                map_palette.MinValue = 0;
                map_series.ValueRangePalette = map_palette;
                map_series.LegendBoxUnits = "";

                Chart.ViewXY.IntensityGridSeries.Add(map_series);

                // Setup the Z Line Collections
                Chart.ViewXY.LineCollections.Clear();
                // Z-bar lines use the visible map axes so each bar sits at track coordinates;
                // Display_Sectors fills its Lines, and UpdateGraph shows it only in zbars mode.
                LineCollection linecollection = new LineCollection(Chart.ViewXY, Chart.ViewXY.XAxes[0], Chart.ViewXY.YAxes[0]);
                linecollection.MouseInteraction = false;

                if (Chart.ColorTheme == ColorTheme.Dark)
                {
                    linecollection.LineStyle.Color = Color.Lime;
                }
                else
                {
                    linecollection.LineStyle.Color = Color.DarkGreen;
                }

                linecollection.LineStyle.Width = 6;
                linecollection.Visible = false;
                linecollection.ShowInLegendBox = false;

                Chart.ViewXY.LineCollections.Add(linecollection);

                // Setup the track lines
                // [0] track before the selected range
                // [1] track after the selected range
                // [2] selected range of the track
                Chart.ViewXY.FreeformPointLineSeries.Clear();

                // In compare mode the roles change: UpdateCompareRange empties series 0, puts run
                // A on series 1 and run B on series 2.
                FreeformPointLineSeries freelc0 = new FreeformPointLineSeries(Chart.ViewXY, Chart.ViewXY.XAxes[0], Chart.ViewXY.YAxes[0]);
                freelc0.LineStyle.Color = Color.Blue;
                freelc0.PointsVisible = false;
                freelc0.MouseInteraction = false;
                freelc0.ShowInLegendBox = false;
                Chart.ViewXY.FreeformPointLineSeries.Add(freelc0);

                FreeformPointLineSeries freelc1 = new FreeformPointLineSeries(Chart.ViewXY, Chart.ViewXY.XAxes[0], Chart.ViewXY.YAxes[0]);
                freelc1.LineStyle.Color = Color.Red;
                freelc1.PointsVisible = false;
                freelc1.MouseInteraction = false;
                freelc1.ShowInLegendBox = false;
                Chart.ViewXY.FreeformPointLineSeries.Add(freelc1);

                FreeformPointLineSeries freelc2 = new FreeformPointLineSeries(Chart.ViewXY, Chart.ViewXY.XAxes[0], Chart.ViewXY.YAxes[0]);
                freelc2.LineStyle.Color = Color.Green;
                // The coloring handler is attached here and detached at the next step, so series 2
                // starts with its plain color; UpdateGraph attaches it only in z-color mode.
                freelc2.CustomLinePointColoringAndShaping += Track_CustomLinePointColoringAndShaping;
                freelc2.MouseInteraction = false;
                freelc2.PointsVisible = false;
                freelc2.ShowInLegendBox = false;
                Chart.ViewXY.FreeformPointLineSeries.Add(freelc2);

                Chart.ViewXY.FreeformPointLineSeries[2].CustomLinePointColoringAndShaping -= Track_CustomLinePointColoringAndShaping;

                // Setup ref markers
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers.Clear();
                // All six markers are attached to series 2; the order of the Add calls below
                // defines the ids declared near the top of the class.
                SeriesEventMarker start_cursor = new SeriesEventMarker(Chart.ViewXY.FreeformPointLineSeries[2]);
                SeriesEventMarker end_cursor = new SeriesEventMarker(Chart.ViewXY.FreeformPointLineSeries[2]);
                SeriesEventMarker pointer_lateral = new SeriesEventMarker(Chart.ViewXY.FreeformPointLineSeries[2]);
                SeriesEventMarker setSTART = new SeriesEventMarker(Chart.ViewXY.FreeformPointLineSeries[2]);
                SeriesEventMarker setMID = new SeriesEventMarker(Chart.ViewXY.FreeformPointLineSeries[2]);
                SeriesEventMarker setFINISH = new SeriesEventMarker(Chart.ViewXY.FreeformPointLineSeries[2]);

                // Start Cursor
                start_cursor.MouseInteraction = false;
                start_cursor.Symbol.Shape = Shape.Ellipse;
                start_cursor.Symbol.Color1 = Color.Transparent;
                start_cursor.Symbol.Color2 = Color.Transparent;
                start_cursor.Symbol.BorderColor = Color.Green;
                start_cursor.Symbol.BorderWidth = 2;
                start_cursor.Symbol.Width = 15;
                start_cursor.Symbol.Height = 15;
                // Green border and label mark the start of the selected range; UpdateGraph shows
                // it only outside compare mode.
                start_cursor.Label.Text = "Cursor 1";
                start_cursor.Label.HorizontalAlign = AlignmentHorizontal.Right;
                start_cursor.Label.VerticalAlign = AlignmentVertical.Bottom;
                start_cursor.HorizontalPosition = SeriesEventMarkerHorizontalPosition.Left;
                start_cursor.VerticalPosition = SeriesEventMarkerVerticalPosition.Middle;
                start_cursor.Label.Font = axis_font_x;
                start_cursor.Visible = false;

                // Both cursor labels are colored here, including end_cursor, which is configured
                // further down.
                if (Chart.ColorTheme == ColorTheme.Dark)
                {
                    start_cursor.Label.Color = Color.White;
                    end_cursor.Label.Color = Color.White;
                }
                else
                {
                    start_cursor.Label.Color = Color.Black;
                    end_cursor.Label.Color = Color.Black;
                }
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers.Add(start_cursor);

                // End Cursor
                end_cursor.MouseInteraction = false;
                end_cursor.Symbol.Shape = Shape.Ellipse;
                end_cursor.Symbol.Color1 = Color.Transparent;
                end_cursor.Symbol.Color2 = Color.Transparent;
                // Red border marks the end of the selected range.
                end_cursor.Symbol.BorderColor = Color.Red;
                end_cursor.Symbol.BorderWidth = 2;
                end_cursor.Symbol.Width = 15;
                end_cursor.Symbol.Height = 15;
                end_cursor.Label.Text = "Cursor 2";
                end_cursor.Label.Font = axis_font_x;
                end_cursor.Label.HorizontalAlign = AlignmentHorizontal.Right;
                end_cursor.Label.VerticalAlign = AlignmentVertical.Top;
                end_cursor.HorizontalPosition = SeriesEventMarkerHorizontalPosition.Left;
                end_cursor.VerticalPosition = SeriesEventMarkerVerticalPosition.Middle;
                end_cursor.Visible = false;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers.Add(end_cursor);

                //Pointer Lateral
                pointer_lateral.MouseInteraction = false;
                // This marker is cursor_vis_id, the moving data cursor; UpdateGraph recolors it by
                // theme in single mode and green in compare mode.
                pointer_lateral.Symbol.Shape = Shape.Ellipse;
                pointer_lateral.Symbol.Color1 = Color.Transparent;
                pointer_lateral.Symbol.Color2 = Color.Transparent;

                if (Chart.ColorTheme == ColorTheme.Dark)
                {
                    pointer_lateral.Symbol.BorderColor = Color.Yellow;
                }
                else
                {
                    pointer_lateral.Symbol.BorderColor = Color.Black;
                }

                pointer_lateral.Symbol.BorderWidth = 2;
                pointer_lateral.Symbol.Width = 15;
                pointer_lateral.Symbol.Height = 15;
                pointer_lateral.Label.Visible = true;
                pointer_lateral.Label.Font = axis_font_x;
                pointer_lateral.Label.HorizontalAlign = AlignmentHorizontal.Right;
                pointer_lateral.Label.VerticalAlign = AlignmentVertical.Bottom;
                pointer_lateral.HorizontalPosition = SeriesEventMarkerHorizontalPosition.Left;
                pointer_lateral.VerticalPosition = SeriesEventMarkerVerticalPosition.Middle;
                pointer_lateral.Visible = false;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers.Add(pointer_lateral);

                //Second cursor
                setSTART.MouseInteraction = false;
                // This triangle is cursor2_vis_id, run B's cursor in compare mode; UpdateGraph
                // colors it red there and hides it otherwise.
                setSTART.Symbol.Shape = Shape.Triangle;
                setSTART.Symbol.Color1 = Color.Transparent;
                setSTART.Symbol.Color2 = Color.Transparent;

                if (Chart.ColorTheme == ColorTheme.Dark)
                {
                    setSTART.Symbol.BorderColor = Color.Yellow;
                }
                else
                {
                    setSTART.Symbol.BorderColor = Color.Black;
                }
                setSTART.Symbol.BorderWidth = 2;
                setSTART.Symbol.Width = 15;
                setSTART.Symbol.Height = 15;
                setSTART.Label.Visible = true;
                setSTART.Label.Font = axis_font_x;
                setSTART.Label.HorizontalAlign = AlignmentHorizontal.Right;
                setSTART.Label.VerticalAlign = AlignmentVertical.Top;
                setSTART.HorizontalPosition = SeriesEventMarkerHorizontalPosition.Left;
                setSTART.VerticalPosition = SeriesEventMarkerVerticalPosition.Middle;
                setSTART.Visible = false;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers.Add(setSTART);

                //set mid
                setMID.MouseInteraction = false;
                // setMID is positioned in SetupTrackMapGraphCoords, but UpdateGraph keeps it
                // hidden in both modes.
                setMID.Symbol.Shape = Shape.Cross;
                setMID.Symbol.Color1 = Color.Transparent;
                setMID.Symbol.Color2 = Color.Transparent;
                setMID.Symbol.BorderColor = Color.Purple;
                setMID.Symbol.BorderWidth = 2;
                setMID.Symbol.Width = 16;
                setMID.Symbol.Height = 16;
                setMID.Label.Visible = true;
                setMID.Label.Font = axis_font_x;
                setMID.Label.HorizontalAlign = AlignmentHorizontal.Right;
                setMID.HorizontalPosition = SeriesEventMarkerHorizontalPosition.Left;
                setMID.VerticalPosition = SeriesEventMarkerVerticalPosition.Middle;
                setMID.Visible = false;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers.Add(setMID);

                //set finish
                setFINISH.MouseInteraction = false;
                // The finish marker is a square filled with the background color; UpdateGraph
                // places it at the data model's finish line and shows it in both modes.
                setFINISH.Symbol.Shape = Shape.Rectangle;

                if (Chart.ColorTheme == ColorTheme.Dark)
                {
                    setFINISH.Symbol.Color1 = Color.Black;
                    setFINISH.Symbol.Color2 = Color.Black;
                    setFINISH.Symbol.BorderColor = Color.White;
                }
                else
                {
                    setFINISH.Symbol.Color1 = Color.White;
                    setFINISH.Symbol.Color2 = Color.White;
                    setFINISH.Symbol.BorderColor = Color.Black;
                }
                setFINISH.Symbol.BorderWidth = 1.5f;
                setFINISH.Symbol.Width = 16;
                setFINISH.Symbol.Height = 16;
                setFINISH.Label.Visible = false;
                setFINISH.Visible = false;
                setFINISH.HorizontalPosition = SeriesEventMarkerHorizontalPosition.Left;
                setFINISH.VerticalPosition = SeriesEventMarkerVerticalPosition.Middle;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers.Add(setFINISH);

                // Chart_Resize zooms only when zfresize is false and no coloring is running.
                Chart.Resize += Chart_Resize;

                // prevent infinite repeat of draws and size checks etc
                _setup_done = true;
                Chart.EndUpdate();
            }
        }

        /// <summary>
        /// Lets the user pick the channel by clicking the Y axis units label. The dialog runs with
        /// keystroke_activity raised, so Receive_Keystrokes returns true for its duration, and a
        /// new channel is kept only when the dialog returns a valid index that differs from the
        /// current one. The redraw reloads the values, rebuilding palette and bars, then refreshes
        /// markers and the range.
        /// </summary>
        void Units_MouseClick(object sender, MouseEventArgs e)
        {
            int old_idx = main_edit_idx;

            keystroke_activity = true;
            int new_idx = _data.Select_Channel_From_Table(main_edit_idx, "Select Channel", false, false, true);
            keystroke_activity = false;

            // A negative result or the same index leaves the channel and the chart unchanged.
            if ((new_idx >= 0) && (new_idx != old_idx))
            {
                main_edit_idx = new_idx;
                // Function and name are stored with the index so the choice can be matched again
                // in another session or run.
                main_func = _data.Get_Column_Function(main_edit_idx);
                main_name = _data.Get_Column_Name_Without_Units(main_edit_idx);

                // Outside compare mode the redraw waits until the first UpdateGraph has run; in
                // compare mode it happens at once.
                if (lap_compare == false)
                {
                    if (main_active == true)
                    {
                        UpdateMainColumn();
                        UpdateGraph();
                    }
                }
                else
                {
                    UpdateMainColumn();
                    UpdateGraph();
                }
            }
        }

        #endregion

        #region Track Map Cursor
        // Build the track points from GPS Long and Lat
        void SetupTrackMapGraphCoords()
        {
            // Single-run path. The lat column is indexed with the long column's count, so both
            // must be at least that long, and reading index 0 for the markers needs a non-empty
            // column; the Data setter calls this only when the row count is above zero.
            if (lap_compare == false)
            {
                double[] long_col = _data.Get_Column_by_Function(DataModel.func.gps_long);
                double[] lat_col = _data.Get_Column_by_Function(DataModel.func.gps_lat);

                // Find the first non-zero values of long and lat
                double startx = 0, starty = 0;
                // The first sample with both coordinates non-zero seeds the carry-forward value.
                // Only when one is found does track_len become the full count; a track with no
                // valid fix keeps track_len at 1.
                int count = long_col.Length;
                track_len = 1;
                for (int o = 0; o < count; o++)
                {
                    if ((long_col[o] != 0) && (lat_col[o] != 0))
                    {
                        startx = long_col[o];
                        starty = lat_col[o];
                        track_len = count;
                        break;
                    }
                }

                // Reset to inverted bounds before scanning, so bounds from an earlier track do not
                // survive.
                _xmax = -180;
                _xmin = 180;
                _ymax = -180;
                _ymin = 180;

                // Now plot out the points of the track map
                track_points = new SeriesPoint[long_col.Length];
                for (int j = 0; j < count; j++)
                {
                    if ((long_col[j] != 0) && (lat_col[j] != 0))
                    {
                        track_points[j].X = long_col[j];
                        track_points[j].Y = lat_col[j];

                        startx = long_col[j];
                        starty = lat_col[j];
                    }
                    else
                    {
                        track_points[j].X = startx;
                        track_points[j].Y = starty;
                    }

                    // Bounds come from the raw column values, not from the carried-forward points.
                    if (long_col[j] > _xmax)
                    {
                        _xmax = long_col[j];
                    }

                    if (long_col[j] < _xmin)
                    {
                        _xmin = long_col[j];
                    }

                    if (lat_col[j] > _ymax)
                    {
                        _ymax = lat_col[j];
                    }

                    if (lat_col[j] < _ymin)
                    {
                        _ymin = lat_col[j];
                    }
                }

                // Widens each bound by 5% of its span on both sides; a longitude span of 10 to 12
                // becomes 9.9 to 12.1.
                double range = _xmax - _xmin;
                _xmin -= range * 0.05;
                _xmax += range * 0.05;
                range = _ymax - _ymin;
                _ymin -= range * 0.05;
                _ymax += range * 0.05;

                // Must run after track_points is rebuilt: it pads Zval to track_points.Length, and
                // Create_ZBars walks the new points.
                UpdateMainColumn();

                // Series 2 holds the whole track until UpdateRange splits it into before, inside
                // and after.
                Chart.ViewXY.FreeformPointLineSeries[2].Points = track_points;

                // Markers use the raw first sample, which can be zero when the track begins
                // without a fix, unlike track_points.
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[start_vis_id].XValue = long_col[0];
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[start_vis_id].YValue = lat_col[0];

                // With a valid fix this is the last sample; without one track_len is 1 and the end
                // marker falls on the first sample.
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[end_vis_id].XValue = long_col[track_len - 1];
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[end_vis_id].YValue = lat_col[track_len - 1];

                // The cursor, second cursor and middle markers all start at the first sample until
                // messages move them.
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].XValue = long_col[0];
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].YValue = lat_col[0];

                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].XValue = long_col[0];
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].YValue = lat_col[0];

                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[mid_vis_id].XValue = long_col[0];
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[mid_vis_id].YValue = lat_col[0];
            }
            else
            {
                // Compare path: each run's columns come from its own lap, and each run gets its
                // own carry-forward value and length, but the bounds span both runs.
                double[] longA_col = _data.Get_Column_by_Function_for_Lap(DataModel.func.gps_long, runA_idx);
                double[] latA_col = _data.Get_Column_by_Function_for_Lap(DataModel.func.gps_lat, runA_idx);
                double[] longB_col = _data.Get_Column_by_Function_for_Lap(DataModel.func.gps_long, runB_idx);
                double[] latB_col = _data.Get_Column_by_Function_for_Lap(DataModel.func.gps_lat, runB_idx);

                double startAx = 0, startAy = 0;
                double startBx = 0, startBy = 0;
                int countA = longA_col.Length;
                int countB = longB_col.Length;
                track_len = 1;
                track2_len = 1;

                // Find the first non-zero values of long and lat for both runs
                for (int o = 0; o < countA; o++)
                {
                    if ((longA_col[o] != 0) && (latA_col[o] != 0))
                    {
                        startAx = longA_col[o];
                        startAy = latA_col[o];
                        track_len = countA;
                        break;
                    }
                }

                for (int o = 0; o < countB; o++)
                {
                    if ((longB_col[o] != 0) && (latB_col[o] != 0))
                    {
                        startBx = longB_col[o];
                        startBy = latB_col[o];
                        track2_len = countB;
                        break;
                    }
                }

                _xmax = -180;
                _xmin = 180;
                _ymax = -180;
                _ymin = 180;

                track_points = new SeriesPoint[longA_col.Length];
                for (int j = 0; j < countA; j++)
                {
                    if ((longA_col[j] != 0) && (latA_col[j] != 0))
                    {
                        track_points[j].X = longA_col[j];
                        track_points[j].Y = latA_col[j];
                        startAx = longA_col[j];
                        startAy = latA_col[j];
                    }
                    else
                    {
                        track_points[j].X = startAx;
                        track_points[j].Y = startAy;
                    }

                    if (longA_col[j] > _xmax)
                    {
                        _xmax = longA_col[j];
                    }
                    if (longA_col[j] < _xmin)
                    {
                        _xmin = longA_col[j];
                    }
                    if (latA_col[j] > _ymax)
                    {
                        _ymax = latA_col[j];
                    }
                    if (latA_col[j] < _ymin)
                    {
                        _ymin = latA_col[j];
                    }
                }

                // Run B's points follow the same carry-forward rule into track2_points, which
                // UpdateCompareCursors and UpdateCompareRange read.
                track2_points = new SeriesPoint[longB_col.Length];
                for (int j = 0; j < countB; j++)
                {
                    if ((longB_col[j] != 0) && (latB_col[j] != 0))
                    {
                        track2_points[j].X = longB_col[j];
                        track2_points[j].Y = latB_col[j];
                        startBx = longB_col[j];
                        startBy = latB_col[j];
                    }
                    else
                    {
                        track2_points[j].X = startBx;
                        track2_points[j].Y = startBy;
                    }

                    if (longB_col[j] > _xmax)
                    {
                        _xmax = longB_col[j];
                    }
                    if (longB_col[j] < _xmin)
                    {
                        _xmin = longB_col[j];
                    }
                    if (latB_col[j] > _ymax)
                    {
                        _ymax = latB_col[j];
                    }
                    if (latB_col[j] < _ymin)
                    {
                        _ymin = latB_col[j];
                    }
                }

                double range = _xmax - _xmin;
                _xmin -= range * 0.05;
                _xmax += range * 0.05;
                range = _ymax - _ymin;
                _ymin -= range * 0.05;
                _ymax += range * 0.05;

                // In compare mode this only loads Zval and Zval2; no palette, mapping or bars are
                // built.
                UpdateMainColumn();

                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[start_vis_id].XValue = longA_col[0];
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[start_vis_id].YValue = latA_col[0];

                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[end_vis_id].XValue = longA_col[track_len - 1];
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[end_vis_id].YValue = latA_col[track_len - 1];

                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].XValue = longA_col[0];
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].YValue = latA_col[0];

                // The second cursor starts on run B's first sample, the others on run A's.
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].XValue = longB_col[0];
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].YValue = latB_col[0];

                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[mid_vis_id].XValue = longA_col[0];
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[mid_vis_id].YValue = latA_col[0];
            }
        }
        #endregion

        #region Channel Setup

        // After the chart setup, data set, etc.. then call this to display the latest channels.
        void UpdateMainColumn()
        {
            // Does nothing before data is set.
            if (_data != null)
            {

                // Try to find main_func in this sessions headers
                main_edit_idx = _data.Find_Equivalent_Channel_in_Current_Session(main_func, main_name, main_edit_idx);

                if (lap_compare == false)
                {
                    // Now display the data
                    Zval = _data.Get_Column_by_Index(main_edit_idx);
                    // With no main channel picked the column is empty; it reads as zeros along the track.
                    Array.Resize(ref Zval, Math.Max(Zval.Length, track_points.Length));

                    // Zval was padded to at least the track length and never shrunk, so mapping
                    // and sec_mapping, sized from it, cover every track index.
                    mapping = new int[Zval.Length];
                    sec_mapping = new int[Zval.Length];

                    // Order matters: setupScaleColors fills sec_mapping, which Create_ZBars reads
                    // to size each bar.
                    setupScaleColors();
                    Create_ZBars();
                }
                else
                {
                    // Now display the data
                    Zval = _data.Get_Column_by_Index_for_Lap(main_edit_idx, runA_idx);
                    // Try to find main_func in the second run
                    main2_edit_idx = _data.Find_Equivalent_Channel_in_Lap(runB_idx, main_func, main_name, main_edit_idx);
                    // No padding here, so Zval and Zval2 can be shorter than their tracks;
                    // UpdateCompareCursors checks their lengths before labeling.
                    Zval2 = _data.Get_Column_by_Index_for_Lap(main2_edit_idx, runB_idx);
                }

            }
        }

        /// <summary>
        /// Finds the channel's range, builds a five-step palette on the intensity series and, in
        /// single-run mode, stores for each track sample its palette color in mapping and its
        /// percent of the scale in sec_mapping. The palette is assigned to the series at the end,
        /// so the legend shows it in z-color mode.
        /// </summary>
        void setupScaleColors()
        {
            // Start values are inverted so the first sample replaces both; Zval is not empty in
            // single mode because it is padded to the track length.
            zmax = -1000000;
            zmin = 1000000;
            ValueRangePalette palette;

            for (int i = 0; i < Zval.Length; i++)
            {
                if (Zval[i] < zmin)
                {
                    zmin = Zval[i];
                }
                if (Zval[i] > zmax)
                {
                    zmax = Zval[i];
                }
            }
            zrange = zmax - zmin;
            // A fixed scale replaces the data range for both the palette and the percent
            // calculation.
            if (fixed_scale_on == true)
            {
                zmax = color_h_max;
                zmin = color_h_min;
                zrange = color_h_max - color_h_min;
            }

            // A new palette is attached on each call, and its starting steps are disposed and
            // cleared so only the five steps below remain.
            palette = new ValueRangePalette(Chart.ViewXY.IntensityGridSeries[0]);
            DisposeAllAndClear(palette.Steps);

            palette.MinValue = zmin;

            if (lap_compare == false)
            {
                // Five evenly spaced steps: purple at the minimum, then blue, green, yellow and
                // red at 25, 50, 75 and 100 percent of the span. For zmin 0 and zmax 200 the steps
                // sit at 0, 50, 100, 150 and 200.
                if (zmax > zmin)
                {
                    palette.MinValue = zmin;
                    palette.Steps.Add(new PaletteStep(palette, Color.FromArgb(255, 192, 0, 255), zmin));
                    palette.Steps.Add(new PaletteStep(palette, Color.FromArgb(255, 0, 0, 255), (zmax - zmin) * 0.25 + zmin));
                    palette.Steps.Add(new PaletteStep(palette, Color.FromArgb(255, 0, 255, 0), (zmax - zmin) * 0.5 + zmin));
                    palette.Steps.Add(new PaletteStep(palette, Color.FromArgb(255, 255, 255, 0), (zmax - zmin) * 0.75 + zmin));
                    palette.Steps.Add(new PaletteStep(palette, Color.FromArgb(255, 255, 0, 0), zmax));
                }
                else
                {
                    // Reached when zmax is not above zmin: all values equal, or a fixed scale
                    // whose minimum is at or above its maximum. Steps are then listed from zmax
                    // down, red first; with every value 30, all five steps sit at 30.
                    palette.MinValue = zmax;
                    palette.Steps.Add(new PaletteStep(palette, Color.FromArgb(255, 255, 0, 0), zmax));
                    palette.Steps.Add(new PaletteStep(palette, Color.FromArgb(255, 255, 255, 0), (zmin - zmax) * 0.25 + zmax));
                    palette.Steps.Add(new PaletteStep(palette, Color.FromArgb(255, 0, 255, 0), (zmin - zmax) * 0.5 + zmax));
                    palette.Steps.Add(new PaletteStep(palette, Color.FromArgb(255, 0, 0, 255), (zmin - zmax) * 0.75 + zmax));
                    palette.Steps.Add(new PaletteStep(palette, Color.FromArgb(255, 192, 0, 255), zmin));
                }

                // Assign each data value the correct scale color
                for (int k = 0; k < track_len; k++)
                {
                    double scale_fraction = Zval[k];
                    if (zrange != 0)
                    {
                        // scale_fraction is the value's fraction of the scale, and sec_mapping stores it as a
                        // truncated percent. For example, zmin 20, zrange 100 and value 70 give
                        // 50. With a fixed scale, values outside it give results below 0 or above
                        // 100. With zrange 0 the raw value is kept.
                        scale_fraction = (Zval[k] - zmin) / zrange;
                    }
                    Color c;
                    // The palette lookup uses the raw value while sec_mapping uses the fraction;
                    // mapping keeps the color as a packed ARGB int, the form the coloring callback
                    // writes.
                    palette.GetColorByValue(Zval[k], out c);
                    mapping[k] = c.ToArgb();
                    sec_mapping[k] = (int)(scale_fraction * 100);
                }

            }
            // The new palette replaces the series palette, which the legend box shows.
            Chart.ViewXY.IntensityGridSeries[0].ValueRangePalette = palette;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Rebuilds the chart with the new theme's colors and reloads everything on it. main_active
        /// is cleared before the reload and UpdateGraph sets it again; ZoomToFit then frames the
        /// rebuilt series.
        /// </summary>
        public override void Set_Theme(int theme)
        {
            selected_theme = theme;

            // Clearing the flag is what lets SetupChart run again.
            _setup_done = false;

            SetupChart();

            Chart.BeginUpdate();

            main_active = false;
            // SetupChart recreated the palette series, track series and markers, so the channel,
            // palette, bars and points must all be pushed again.
            UpdateMainColumn();
            UpdateGraph();

            Chart.ViewXY.ZoomToFit();
            Chart.EndUpdate();

        }

        /// <summary>
        /// Assigning data resets the view to a single run showing the ground speed channel over the
        /// whole file, then builds the track and zooms to fit. Null or empty data leaves the chart
        /// as it was, but stops message handling by clearing main_active.
        /// </summary>
        public override DataModel Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;

                main_active = false;

                if (_data != null && _data.Get_Data_Rows_Count() > 0)
                {
                    this.lap_compare = false;

                    // Defaults the channel to the ground speed column; main_func and main_name are
                    // left as they were, and UpdateMainColumn re-resolves from all three.
                    main_edit_idx = _data.Get_Function_Column_Index(DataModel.func.ground_speed);

                    runA_start_idx = 0;
                    runB_start_idx = 0;
                    // The range ends at the row count, one past the last index; UpdateRange clamps
                    // it, so with 1000 rows the end marker lands on index 999 and runA_end_idx
                    // becomes 999.
                    runA_end_idx = _data.Get_Data_Rows_Count();
                    runB_end_idx = _data.Get_Data_Rows_Count();

                    SetupTrackMapGraphCoords();
                    UpdateGraph();

                    Chart.BeginUpdate();
                    // Zooming runs after the points are set so the fit covers the new track.
                    Chart.ViewXY.ZoomToFit();
                    Chart.EndUpdate();
                }

            }
        }

        /// <summary>
        /// True only while the channel picker is open.
        /// </summary>
        public override bool Receive_Keystrokes()
        {
            return keystroke_activity;

        }
        #endregion

        #region Chart Events

        // Colors the selected track range by the value of the main channel
        private void Track_CustomLinePointColoringAndShaping(object sender, CustomLinePointColoringAndShapingEventArgs e)
        {
            // Runs on each repaint of series 2 while it is attached, which UpdateGraph does only
            // in z-color mode.
            if (mode == dmode.zcolor)
            {
                // Raised for the whole callback so Chart_Resize skips zooming during the repaint.
                coloring_active = true;
                Chart.BeginUpdate();
                if (main_active == true)
                {
                    // For each screen coordinate the nearest point of series 2 is found. Series 2
                    // holds only the selected slice, which starts at runA_start_idx, so that
                    // offset maps the slice index back into mapping; for a range starting at 300,
                    // nearest index 5 reads mapping[305].
                    int count = e.Coords.Count();
                    for (int i = 0; i < count; i++)
                    {
                        double nearest_x, nearest_y;
                        int nearest_idx;
                        Chart.ViewXY.FreeformPointLineSeries[2].SolveNearestDataPointByCoord((int)e.Coords[i].X, (int)e.Coords[i].Y, out nearest_x, out nearest_y, out nearest_idx);
                        // Indices past mapping keep the color the chart supplied.
                        if (nearest_idx + runA_start_idx < mapping.Length)
                        {
                            e.Colors[i] = mapping[nearest_idx + runA_start_idx];
                        }
                    }
                }
                Chart.EndUpdate();
                coloring_active = false;
            }
        }

        /// <summary>
        /// Zooms to fit once after zfresize has been cleared, then sets it again; nothing happens
        /// while the coloring callback is running.
        /// </summary>
        private void Chart_Resize(object sender, EventArgs e)
        {
            if ((zfresize == false) && (coloring_active == false))
            {
                Chart.BeginUpdate();
                Chart.ViewXY.ZoomToFit();
                zfresize = true;
                Chart.EndUpdate();
            }
        }

        private void Chart_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keys on the chart: 1 cycles the display mode, 2 toggles the fixed color scale, and 3
        /// asks for the fixed scale limits. Each change ends with a redraw.
        /// </summary>
        private void Chart_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.D1)
            {
                // Cycle is normal, zbars, zcolor, then back to normal; UpdateGraph applies the
                // legend, line widths, coloring handler and bar visibility for the new mode.
                switch (mode)
                {
                    case dmode.normal:
                        mode = dmode.zbars;
                        Chart.ViewXY.XAxes[0].Units.Text = "Z-Schemes";
                        break;
                    case dmode.zbars:
                        mode = dmode.zcolor;
                        Chart.ViewXY.XAxes[0].Units.Text = "Z-Colors";
                        break;
                    default:
                        mode = dmode.normal;
                        Chart.ViewXY.XAxes[0].Units.Text = "Distance [m]";
                        break;
                }

                UpdateGraph();
            }

            // Checked separately from key 1, but a key press matches only one branch.
            if (e.KeyCode == Keys.D2)
            {
                if (fixed_scale_on == true)
                {
                    fixed_scale_on = false;
                }
                else
                {
                    fixed_scale_on = true;
                }

                // Reloading the column rebuilds the palette, percents and bars against the new
                // scale.
                UpdateMainColumn();
                UpdateGraph();
            }
            else if (e.KeyCode == Keys.D3)
            {
                // Each prompt is independent: a cancelled dialog (null) or text that fails to
                // parse keeps the old limit, and any accepted value turns the fixed scale on.
                object response = VInput.ShowInputDialog("Color Scale Minimum?", "XRK Setup", color_h_min.ToString());
                if (response != null)
                {
                    Double _dmin = color_h_min;
                    // Parsing uses the invariant culture and allows only a sign and a decimal
                    // point, so input such as -5.5 parses while 1e3 or a thousands separator does
                    // not.
                    if (Double.TryParse((string)response, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _dmin))
                    {
                        color_h_min = _dmin;
                        fixed_scale_on = true;
                    }
                }

                response = VInput.ShowInputDialog("Color Scale Maximum?", "XRK Setup", color_h_max.ToString());
                if (response != null)
                {
                    Double _dmax = color_h_max;
                    if (Double.TryParse((string)response, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _dmax))
                    {
                        color_h_max = _dmax;
                        fixed_scale_on = true;
                    }
                }
                // Reloads and redraws even when both prompts were cancelled.
                UpdateMainColumn();
                UpdateGraph();
            }
        }
        #endregion

        #region Messages

        /// <summary>
        /// Moves the map cursors to the sample index published by another view. Messages from this
        /// control and messages before the first UpdateGraph are ignored; in compare mode both
        /// runs' indices are used.
        /// </summary>
        void OnCursorMessage(DataCursorPositionChangedMessage e)
        {
            if ((e.Publisher == this) || (main_active == false))
            {
                return;
            }

            foci_active = true;

            if (lap_compare == false)
            {
                UpdateCursor(e.cursor_idx);
            }
            else
            {
                UpdateCompareCursors(e.cursor_idx, e.cursor_idx2);
            }

            foci_active = false;
        }

        /// <summary>
        /// Applies a range selection published by another view, in single-run mode only. Start
        /// before end is used as is; start after end draws from start to the track end; 0 and 0
        /// shows the whole track; equal non-zero indices are ignored.
        /// </summary>
        void OnRangeMessage(DataRangeChangedMessage e)
        {
            if ((e.Publisher == this) || (main_active == false))
            {
                return;
            }

            if (lap_compare == false)
            {
                if (e.startidx < e.endidx)
                {
                    UpdateRange(e.startidx, e.endidx);
                }
                else if (e.startidx > e.endidx)
                {
                    // track_len equals the point count when the track has a fix, and UpdateRange
                    // clamps that to the last index: with 1000 points, (500, 200) draws 500 to
                    // 999.
                    UpdateRange(e.startidx, track_len);
                }
                else if ((e.startidx == 0) && (e.endidx == 0))
                {
                    UpdateRange(0, track_len);
                }
            }
        }

        void OnEventMessage(EventPositionMessage e)
        {
        }

        /// <summary>
        /// Reacts only when the view is active and the compare flag changes. Entering compare mode
        /// picks run A as the first selected run colored green and run B as the first selected run
        /// colored red, and rebuilds both tracks only when both were found; leaving it rebuilds the
        /// single track. UpdateGraph redraws either way.
        /// </summary>
        void OnLapChange(LapSelectionChangedMessage e)
        {
            if (main_active == false)
            {
                return;
            }

            if (lap_compare != e.compare_mode_active)
            {
                lap_compare = e.compare_mode_active;
                if (lap_compare == true)
                {
                    // Compare mode starts in normal mode; the key handler can change it
                    // afterwards.
                    mode = dmode.normal;
                    runA_idx = -1;
                    runB_idx = -1;

                    List<BaseRun> sel = _data.Get_Runs();
                    for (int j = 0; j < sel.Count; j++)
                    {
                        if (sel[j].SEL == true)
                        {
                            if (sel[j].COLOR == Color.Green)
                            {
                                runA_idx = j;
                                break;
                            }
                        }
                    }

                    for (int j = 0; j < sel.Count; j++)
                    {
                        if (sel[j].SEL == true)
                        {
                            if (sel[j].COLOR == Color.Red)
                            {
                                runB_idx = j;
                                break;
                            }
                        }
                    }

                    if (runA_idx != -1)
                    {
                        // Session indices only decide whether both runs exist; the rebuild reads
                        // the runs through runA_idx and runB_idx.
                        session_A_idx = sel[runA_idx].Get_Session_Idx();
                    }
                    else
                    {
                        session_A_idx = -1;
                    }

                    if (runB_idx != -1)
                    {
                        session_B_idx = sel[runB_idx].Get_Session_Idx();
                    }
                    else
                    {
                        session_B_idx = -1;
                    }

                    // With a run missing, the previous track points stay in place.
                    if ((session_A_idx != -1) && (session_B_idx != -1))
                    {
                        SetupTrackMapGraphCoords();
                    }
                }
                else
                {
                    SetupTrackMapGraphCoords();
                }

                UpdateGraph();
            }
        }
        #endregion

        #region Graph Functions

        /// <summary>
        /// Applies the current mode to markers, line widths, legend and bars, redraws the track
        /// split by the stored range, places the finish marker and sets main_active. In compare
        /// mode it looks up the green and red runs again and shows both tracks whole. Changes of
        /// mode, channel, theme or data end here.
        /// </summary>
        void UpdateGraph()
        {
            if (_data != null)
            {
                double finish_x, finish_y;

                if (lap_compare == false)
                {
                    // The moving cursor's color follows the theme: yellow on dark, black on light.
                    if (selected_theme == 0)
                    {
                        Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Symbol.BorderColor = Color.Yellow;
                        Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Label.Color = Color.Yellow;
                    }
                    else
                    {
                        Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Symbol.BorderColor = Color.Black;
                        Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Label.Color = Color.Black;
                    }

                    // Single mode shows the range start and end markers and the moving cursor, and
                    // hides the second cursor and the middle marker.
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[start_vis_id].Visible = true;
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[end_vis_id].Visible = true;
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Visible = true;
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].Visible = false;
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[mid_vis_id].Visible = false;

                    if (mode == dmode.zcolor)
                    {
                        // Z-color shows the palette in the legend, titled with the channel units,
                        // and attaches the coloring handler to the selected slice, drawn 6 px wide
                        // against 1 px for the rest.
                        Chart.ViewXY.LegendBoxes[0].Visible = true;
                        Chart.ViewXY.FreeformPointLineSeries[2].CustomLinePointColoringAndShaping += Track_CustomLinePointColoringAndShaping;
                        Chart.ViewXY.IntensityGridSeries[0].Title.Text = _data.Get_Column_Units(main_edit_idx);
                        Chart.ViewXY.FreeformPointLineSeries[0].LineStyle.Width = 1;
                        Chart.ViewXY.FreeformPointLineSeries[1].LineStyle.Width = 1;
                        Chart.ViewXY.FreeformPointLineSeries[2].LineStyle.Width = 6;
                    }
                    else
                    {
                        // Other modes remove the coloring handler; removing a handler that is not
                        // attached does nothing.
                        Chart.ViewXY.LegendBoxes[0].Visible = false;
                        Chart.ViewXY.FreeformPointLineSeries[2].CustomLinePointColoringAndShaping -= Track_CustomLinePointColoringAndShaping;
                        Chart.ViewXY.FreeformPointLineSeries[0].LineStyle.Width = 1;
                        Chart.ViewXY.FreeformPointLineSeries[1].LineStyle.Width = 1;
                        Chart.ViewXY.FreeformPointLineSeries[2].LineStyle.Width = 4;
                    }

                    Chart.ViewXY.YAxes[0].Units.Visible = true;
                    // The channel name goes on the clickable Y units label that opens the picker.
                    Chart.ViewXY.YAxes[0].Units.Text = _data.Get_Column_Name(main_edit_idx);

                    if (mode == dmode.zbars)
                    {
                        Chart.ViewXY.LineCollections[0].Visible = true;
                    }
                    else
                    {
                        Chart.ViewXY.LineCollections[0].Visible = false;
                    }

                    // Redraws with the stored range; UpdateRange clamps it to the track.
                    UpdateRange(runA_start_idx, runA_end_idx);
                }
                else
                {
                    // Compare mode does not color by value: the handler is removed and the two
                    // cursors take their runs' colors, green for A and red for B, matching how the
                    // runs are picked.
                    Chart.ViewXY.FreeformPointLineSeries[2].CustomLinePointColoringAndShaping -= Track_CustomLinePointColoringAndShaping;

                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Symbol.BorderColor = Color.Green;
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Label.Color = Color.Green;
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].Symbol.BorderColor = Color.Red;
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].Label.Color = Color.Red;

                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[start_vis_id].Visible = false;
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[end_vis_id].Visible = false;
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Visible = true;
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].Visible = true;
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[mid_vis_id].Visible = false;

                    Chart.ViewXY.FreeformPointLineSeries[1].LineStyle.Width = 1.5f;
                    Chart.ViewXY.FreeformPointLineSeries[2].LineStyle.Width = 1.5f;

                    if (mode == dmode.zbars)
                    {
                        Chart.ViewXY.LineCollections[0].Visible = true;
                    }
                    else
                    {
                        Chart.ViewXY.LineCollections[0].Visible = false;
                    }

                    // Runs are looked up again here with the same first-green and first-red rule
                    // used in OnLapChange.
                    int runA = -1;
                    int runB = -1;
                    List<BaseRun> sel = _data.Get_Runs();
                    for (int j = 0; j < sel.Count; j++)
                    {
                        if ((sel[j].SEL == true) && (sel[j].COLOR == Color.Green))
                        {
                            runA = j;
                            break;
                        }
                    }

                    for (int j = 0; j < sel.Count; j++)
                    {
                        if ((sel[j].SEL == true) && (sel[j].COLOR == Color.Red))
                        {
                            runB = j;
                            break;
                        }
                    }

                    if ((runA != -1) && (runB != -1))
                    {
                        // The run start and finish indices are stored in the range fields;
                        // UpdateCompareRange then shows both tracks in full.
                        runA_start_idx = sel[runA].Get_Start_Index();
                        runA_end_idx = sel[runA].Get_Finish_Index();
                        runB_start_idx = sel[runB].Get_Start_Index();
                        runB_end_idx = sel[runB].Get_Finish_Index();
                        UpdateCompareRange(runA_start_idx, runA_end_idx, runB_start_idx, runB_end_idx);
                    }

                    // mode is reset to normal on entering compare mode, but the key handler can
                    // move it on, so the units text is refreshed here.
                    if (mode == dmode.normal)
                    {
                        Chart.ViewXY.XAxes[0].Units.Text = "Distance [m]";
                    }
                    else if (mode == dmode.zbars)
                    {
                        Chart.ViewXY.XAxes[0].Units.Text = "Z-Schemes";
                    }
                    else
                    {
                        Chart.ViewXY.XAxes[0].Units.Text = "Z-Colors";
                    }
                }

                // The finish line position comes from the data model and is shown in both modes.
                _data.Get_Finish_Line(out finish_x, out finish_y);
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[finish_vis_id].Visible = true;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[finish_vis_id].XValue = finish_x;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[finish_vis_id].YValue = finish_y;

                // From here on the message handlers act on incoming messages.
                main_active = true;
            }
        }

        /// <summary>
        /// Places the moving cursor on track point idx and labels it with the channel value to two
        /// decimals, so 3.14159 shows as 3.14. Zval is at least as long as track_points in single
        /// mode, keeping the label lookup in range; an index outside the track hides the cursor.
        /// </summary>
        void UpdateCursor(int idx)
        {
            Chart.BeginUpdate();
            if ((idx >= 0) && (idx < track_points.Length))
            {
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Visible = true;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].XValue = track_points[idx].X;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].YValue = track_points[idx].Y;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Label.Text = Zval[idx].ToString("0.00");
            }
            else
            {
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Visible = false;
            }
            Chart.EndUpdate();
        }

        /// <summary>
        /// Places run A's cursor on track_points and run B's on track2_points, each labeled from
        /// its own value array, or with --- when that array is shorter than the track. Each cursor
        /// is hidden on its own when its index is outside its track.
        /// </summary>
        void UpdateCompareCursors(int idx, int idx2)
        {
            Chart.BeginUpdate();
            if ((idx >= 0) && (idx < track_points.Length))
            {
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Visible = true;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].XValue = track_points[idx].X;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].YValue = track_points[idx].Y;
                if ((idx >= 0) && (idx < Zval.Length))
                {
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Label.Text = Zval[idx].ToString("0.00");
                }
                else
                {
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Label.Text = "---";
                }
            }
            else
            {
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor_vis_id].Visible = false;
            }

            if ((idx2 >= 0) && (idx2 < track2_points.Length))
            {
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].Visible = true;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].XValue = track2_points[idx2].X;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].YValue = track2_points[idx2].Y;
                if ((idx2 >= 0) && (idx2 < Zval2.Length))
                {
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].Label.Text = Zval2[idx2].ToString("0.00");
                }
                else
                {
                    Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].Label.Text = "---";
                }
            }
            else
            {
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[cursor2_vis_id].Visible = false;
            }
            Chart.EndUpdate();
        }

        // Splits the track into the part before, inside and after the selected range
        void UpdateRange(int start_idx, int end_idx)
        {
            // One update wraps the marker moves and the three series changes so they draw
            // together.
            Chart.BeginUpdate();

            // In z-bar mode the bar lines are refreshed from deltalines for the stored range.
            if (mode == dmode.zbars)
            {
                Display_Sectors();
            }

            // An out-of-range start falls back to the first point.
            if ((start_idx >= 0) && (start_idx < track_points.Length))
            {
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[start_vis_id].XValue = track_points[start_idx].X;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[start_vis_id].YValue = track_points[start_idx].Y;
                runA_start_idx = start_idx;
            }
            else
            {
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[start_vis_id].XValue = track_points[0].X;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[start_vis_id].YValue = track_points[0].Y;
                runA_start_idx = 0;
            }

            // The end must lie inside the track and after the requested start, otherwise it falls
            // back to the last point. Either way runA_end_idx ends at or above runA_start_idx, so
            // the slice lengths below are never negative.
            if ((end_idx >= 0) && (end_idx > start_idx) && (end_idx < track_points.Length))
            {
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[end_vis_id].XValue = track_points[end_idx].X;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[end_vis_id].YValue = track_points[end_idx].Y;
                runA_end_idx = end_idx;
            }
            else
            {
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[end_vis_id].XValue = track_points[track_points.Length - 1].X;
                Chart.ViewXY.FreeformPointLineSeries[2].SeriesEventMarkers[end_vis_id].YValue = track_points[track_points.Length - 1].Y;
                runA_end_idx = track_points.Length - 1;
            }

            // The three slices cover the track without overlap: with 1000 points and range 200 to
            // 600, before holds 0 to 199, inside 200 to 599 and after 600 to 999, so the end point
            // starts the after series.
            SeriesPoint[] before = new SeriesPoint[runA_start_idx];
            SeriesPoint[] inside = new SeriesPoint[runA_end_idx - runA_start_idx];
            SeriesPoint[] after = new SeriesPoint[track_points.Length - runA_end_idx];
            Array.Copy(track_points, 0, before, 0, runA_start_idx);
            Array.Copy(track_points, runA_start_idx, inside, 0, runA_end_idx - runA_start_idx);
            Array.Copy(track_points, runA_end_idx, after, 0, track_points.Length - runA_end_idx);

            // Series 0 and 1 draw the parts outside the range, and series 2, which carries the
            // markers and the coloring handler, draws the selected part.
            Chart.ViewXY.FreeformPointLineSeries[0].Points = before;
            Chart.ViewXY.FreeformPointLineSeries[1].Points = after;
            Chart.ViewXY.FreeformPointLineSeries[2].Points = inside;

            Chart.EndUpdate();
        }

        /// <summary>
        /// Shows the two runs whole: series 0 is emptied, series 1 draws run A and series 2 draws
        /// run B.
        /// </summary>
        void UpdateCompareRange(int startA_idx, int endA_idx, int startB_idx, int endB_idx)
        {
            Chart.BeginUpdate();
            Chart.ViewXY.FreeformPointLineSeries[0].Points = null;
            Chart.ViewXY.FreeformPointLineSeries[1].Points = track_points;
            Chart.ViewXY.FreeformPointLineSeries[2].Points = track2_points;
            Chart.EndUpdate();
        }

        // Builds a bar perpendicular to the track at each point, sized by the channel value
        void Create_ZBars()
        {
            // Bar length in degrees per percent of the scale: a value at 100 percent draws a bar
            // 2e-4 degrees long.
            double bar_scale = 2e-06;
            double last_ax = 0.0;
            double last_ay = 0.0;
            double last_bx = 0.0;
            double last_by = 0.0;

            // One bar per track point; sec_mapping has at least this many entries because Zval was
            // padded to the track length.
            deltalines = new SegmentLine[track_points.Length];

            for (int i = 0; i < track_points.Length; i++)
            {
                // Direction comes from two averaged neighbors (see Get_Averaged_Point): away from
                // the track ends, before is the mean of points i-20 to i-16 and after the mean of
                // points i to i+4.
                SeriesPoint before = Get_Averaged_Point(i - 10);
                SeriesPoint after = Get_Averaged_Point(i + 10);

                deltalines[i].AX = track_points[i].X;
                deltalines[i].AY = track_points[i].Y;

                // A point equal to the previous bar's start reuses that bar's end, so a stationary
                // stretch keeps one bar instead of computing a direction from identical points.
                if ((deltalines[i].AX == last_ax) && (deltalines[i].AY == last_ay))
                {
                    deltalines[i].BX = last_bx;
                    deltalines[i].BY = last_by;
                }
                else
                {
                    // Adding a quarter turn to the heading makes the bar perpendicular, on the
                    // left of travel: heading east gives angle 0, which becomes pi/2, so the bar
                    // points north, bar_scale times the percent long.
                    double angle = Math.Atan2(after.Y - before.Y, after.X - before.X);
                    angle += Math.PI / 2;
                    deltalines[i].BX = deltalines[i].AX + bar_scale * sec_mapping[i] * Math.Cos(angle);
                    deltalines[i].BY = deltalines[i].AY + bar_scale * sec_mapping[i] * Math.Sin(angle);

                    last_ax = deltalines[i].AX;
                    last_ay = deltalines[i].AY;
                    last_bx = deltalines[i].BX;
                    last_by = deltalines[i].BY;
                }
            }

            // The new bars are shown for the current range right away.
            Display_Sectors();
        }

        /// <summary>
        /// Returns the first point for idx below 10, the last point for idx within 10 of the end,
        /// and otherwise the mean of the five points idx-10 to idx-6. For idx 30 that is points 20
        /// to 24; on a track of 20 points or fewer only the two end branches are reached.
        /// </summary>
        SeriesPoint Get_Averaged_Point(int idx)
        {
            if (idx < 10)
            {
                return track_points[0];
            }
            else if ((idx >= 10) && (idx < track_points.Length - 10))
            {
                return new SeriesPoint()
                {
                    X = (track_points[idx - 10].X + track_points[idx - 9].X + track_points[idx - 8].X + track_points[idx - 7].X + track_points[idx - 6].X) / 5.0,
                    Y = (track_points[idx - 10].Y + track_points[idx - 9].Y + track_points[idx - 8].Y + track_points[idx - 7].Y + track_points[idx - 6].Y) / 5.0
                };
            }
            else
            {
                return track_points[track_points.Length - 1];
            }
        }

        // draws the sector indicators on the map
        void Display_Sectors()
        {
            Chart.BeginUpdate();

            // Copies the bars from runA_start_idx up to but not including runA_end_idx; deltalines
            // must be at least runA_end_idx long, which holds when it was built for the current
            // track and the end is at most the point count.
            SegmentLine[] lines = new SegmentLine[runA_end_idx - runA_start_idx];
            Array.Copy(deltalines, runA_start_idx, lines, 0, runA_end_idx - runA_start_idx);

            Chart.ViewXY.LineCollections[0].Clear();
            Chart.ViewXY.LineCollections[0].Lines = lines;

            Chart.EndUpdate();
        }

        /// <summary>
        /// Disposes each non-null item and then empties the list; a null list is left alone.
        /// setupScaleColors uses it to drop a new palette's starting steps.
        /// </summary>
        public static void DisposeAllAndClear<T>(List<T> list) where T : IDisposable
        {
            if (list != null)
            {
                foreach (T item in list)
                {
                    IDisposable disposable = item;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                list.Clear();
            }
        }
        #endregion

        #region Settings
        /// <summary>
        /// Saves the view state as alternating key and value tokens, each followed by a comma; with
        /// default fields and no channel this gives
        /// flags,False,mode,normal,norm_sensitivity,False,min,0,max,100,main_edit_idx,-1,main_func,none,main_name,,
        /// . Doubles use the invariant culture so their decimal point is never a comma.
        /// Apply_Settings reads the same layout.
        /// </summary>
        public override string Get_Settings()
        {
            string ret_val = "";
            ret_val += "flags,";
            ret_val += lap_compare.ToString() + ",";
            ret_val += "mode,";
            ret_val += mode.ToString() + ",";
            ret_val += "norm_sensitivity,";
            ret_val += fixed_scale_on.ToString() + ",";
            ret_val += "min,";
            ret_val += color_h_min.ToString(CultureInfo.InvariantCulture) + ",";
            ret_val += "max,";
            ret_val += color_h_max.ToString(CultureInfo.InvariantCulture) + ",";
            ret_val += "main_edit_idx,";
            ret_val += main_edit_idx.ToString() + ",";
            ret_val += "main_func,";
            ret_val += main_func.ToString() + ",";
            ret_val += "main_name,";
            ret_val += main_name + ",";
            return ret_val;
        }

        /// <summary>
        /// Restores fields from the Get_Settings layout by walking the tokens: a known key takes
        /// the next token as its value and both are skipped, while any other token, including the
        /// empty one after the trailing comma, is skipped alone. Only fields change; nothing is
        /// redrawn here.
        /// </summary>
        public override void Apply_Settings(string sets)
        {
            if (sets != null)
            {
                string[] parts = sets.Split(',');

                int i = 0;
                try
                {
                    while (i < parts.Length)
                    {
                        string key = parts[i];
                        switch (key)
                        {

                            case "flags":
                                i++;
                                // A TryParse failure still writes its out field, setting it to
                                // false, 0 or 0.0; for example min,abc sets color_h_min to 0.
                                Boolean.TryParse(parts[i], out lap_compare);
                                i++;
                                break;

                            case "mode":
                                i++;
                                switch (parts[i])
                                {
                                    case "normal":
                                        mode = dmode.normal;
                                        break;
                                    case "zbars":
                                        mode = dmode.zbars;
                                        break;
                                    case "zcolor":
                                        mode = dmode.zcolor;
                                        break;
                                    // Unknown mode names fall back to normal.
                                    default:
                                        mode = dmode.normal;
                                        break;
                                }
                                i++;
                                break;

                            case "norm_sensitivity":
                                i++;
                                Boolean.TryParse(parts[i], out fixed_scale_on);
                                i++;
                                break;

                            case "min":
                                i++;
                                Double.TryParse(parts[i], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out color_h_min);
                                i++;
                                break;

                            case "max":
                                i++;
                                Double.TryParse(parts[i], NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out color_h_max);
                                i++;
                                break;

                            case "main_edit_idx":
                                i++;
                                Int32.TryParse(parts[i], out main_edit_idx);
                                i++;
                                break;

                            case "main_func":
                                i++;
                                // The function is resolved through DataModel; the name is kept
                                // separately below so UpdateMainColumn can match by both.
                                main_func = DataModel.Get_Function_From_String(parts[i]);
                                i++;
                                break;

                            case "main_name":
                                i++;
                                main_name = (parts[i]);
                                i++;
                                break;

                            default:
                                i++;
                                break;
                        }

                    }
                }
                catch (Exception)
                {
                    // A key as the last token has no value, so parts[i] throws
                    // IndexOutOfRangeException; it reaches the caller unchanged, after any earlier
                    // keys have already been applied.
                    throw;
                }
            }
        }
        #endregion

        /// <summary>
        /// Removes the four handlers the constructor subscribed.
        /// </summary>
        public override void Unsubscribe_All()
        {
            UnSubscribe<DataCursorPositionChangedMessage>(OnCursorMessage);
            UnSubscribe<DataRangeChangedMessage>(OnRangeMessage);
            UnSubscribe<EventPositionMessage>(OnEventMessage);
            UnSubscribe<LapSelectionChangedMessage>(OnLapChange);
        }

        #region Initialize
        /// <summary>
        /// Disposes the component container on explicit disposal, then lets the base control
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates Chart, restores its background, title, views and scroll bars from the control's
        /// resources, docks it to fill the control and wires the double-click and key-down
        /// handlers; the constructor runs it before SetupChart, which needs Chart to exist.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Track_Map));
            Arction.WinForms.Charting.ChartOptions chartOptions1 = new Arction.WinForms.Charting.ChartOptions();
            this.Chart = new Arction.WinForms.Charting.LightningChartUltimate();
            this.SuspendLayout();
            // 
            // Chart
            // 
            this.Chart.BackColor = System.Drawing.Color.Gray;
            this.Chart.Background = ((Arction.WinForms.Charting.Fill)(resources.GetObject("Chart.Background")));
            this.Chart.ChartManager = null;
            this.Chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Chart.HorizontalScrollBars = ((System.Collections.Generic.List<Arction.WinForms.Charting.HorizontalScrollBar>)(resources.GetObject("Chart.HorizontalScrollBars")));
            this.Chart.Location = new System.Drawing.Point(0, 0);
            this.Chart.MinimumSize = new System.Drawing.Size(110, 90);
            this.Chart.Name = "Chart";
            chartOptions1.FallbackWpfImagePresentation = false;
            this.Chart.Options = chartOptions1;
            this.Chart.RenderOptions = ((Arction.WinForms.Charting.Views.RenderOptionsCommon)(resources.GetObject("Chart.RenderOptions")));
            this.Chart.Size = new System.Drawing.Size(518, 277);
            this.Chart.TabIndex = 0;
            this.Chart.Title = ((Arction.WinForms.Charting.Titles.ChartTitle)(resources.GetObject("Chart.Title")));
            this.Chart.VerticalScrollBars = ((System.Collections.Generic.List<Arction.WinForms.Charting.VerticalScrollBar>)(resources.GetObject("Chart.VerticalScrollBars")));
            this.Chart.View3D = ((Arction.WinForms.Charting.Views.View3D.View3D)(resources.GetObject("Chart.View3D")));
            this.Chart.ViewPie3D = ((Arction.WinForms.Charting.Views.ViewPie3D.ViewPie3D)(resources.GetObject("Chart.ViewPie3D")));
            this.Chart.ViewPolar = ((Arction.WinForms.Charting.Views.ViewPolar.ViewPolar)(resources.GetObject("Chart.ViewPolar")));
            this.Chart.ViewSmith = ((Arction.WinForms.Charting.Views.ViewSmith.ViewSmith)(resources.GetObject("Chart.ViewSmith")));
            this.Chart.ViewXY = ((Arction.WinForms.Charting.Views.ViewXY.ViewXY)(resources.GetObject("Chart.ViewXY")));
            this.Chart.DoubleClick += new System.EventHandler(this.Chart_DoubleClick);
            this.Chart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Chart_KeyDown);
            // 
            // UC_Track_Map
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Chart);
            this.Name = "UC_Track_Map";
            this.Size = new System.Drawing.Size(518, 277);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
