/*
 * Bins the rows of the current session into a grid of rectangular cells and draws each cell as a
 * filled, labelled polygon on a LightningChart XY view. The X and Y breakpoint arrays give the
 * cell centres. Re_Get_Channel_Name_And_Function resolves the three channels, derives each cell's
 * edges and accumulates the Z channel's average, sample count, minimum and maximum per cell.
 * Plot_Tuning_Map then picks a value range, rebuilds the palette through Adjust_Palette, and
 * either recreates every polygon or recolours the existing ones in place. An empty intensity grid
 * series exists only for its palette, which colours the cells and draws the legend colorbar. Key
 * presses and clicks on axes or titles change mode, palette, range, breakpoints or channels and
 * trigger a redraw, and Get_Settings/Apply_Settings save and restore that state as key/value
 * tokens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Valralio.Shared.PublishSubscribe;
using Valralio.Shared.Helpers;

using DevExpress.XtraBars.Docking;
using Valralio.Data;
using Valralio.Data.Messages;

using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Titles;
using Arction.WinForms.Charting.Views.ViewXY;
using Arction.WinForms.Charting.SeriesXY;

namespace Valralio.DataForms
{
    /// <summary>
    /// Map-like display of current session data with variable-sized cells
    /// Intended for creating a new fuel/spark tables quickly from data
    /// </summary>
    public partial class UC_Tuning_Map : UC_BaseData
    {
        /// <summary>
        /// Theme selector: 0 picks the dark chart theme in Set_LC_Theme and the transparent-black
        /// first step of the cyclic palette, while any other value picks the light variants.
        /// </summary>
        int lastTheme = 0;
        /// <summary>
        /// Set once Initialize_Chart_Objects has built the axes and intensity series. Set_LC_Theme
        /// checks it, so a theme change before setup does nothing.
        /// </summary>
        bool loaded = false;
        /// <summary>
        /// False while the Data setter runs its first full plot and true afterwards.
        /// ReceiveDataCursorMessage returns early while it is false.
        /// </summary>
        bool dataready = false;
        /// <summary>
        /// Per-breakpoint cell edges, [i,0] lower and [i,1] upper, for the X and Y axes. They are
        /// rebuilt on every high-level plot from box_x/box_y and box_ratio.
        /// </summary>
        double[,] polywidth_x, polywidth_y;
        /// <summary>
        /// Per-cell accumulators indexed [x cell, y cell]: Z average (a running sum until the
        /// averaging pass), sample count, and smallest and largest Z seen. All four are reallocated
        /// on every rebuild.
        /// </summary>
        double[,] polydata, polycount, polyminv, polymaxv;
        /// <summary>
        /// Range of every binned Z sample. It is seeded with +1e6/-1e6 during a rebuild, so if no
        /// sample lands in any cell the maximum stays below the minimum.
        /// </summary>
        double polydata_minv = 0, polydata_maxv = 0;
        /// <summary>
        /// Range of sample counts over occupied cells only. It is used as the palette range in
        /// count mode.
        /// </summary>
        double polycount_minv = 0, polycount_maxv = 0;
        /// <summary>
        /// Range of the per-cell minima over occupied cells. It is used as the palette range in
        /// mode 3.
        /// </summary>
        double polyminv_minv = 0, polyminv_maxv = 0;
        /// <summary>
        /// Range of the per-cell maxima over occupied cells. It is used as the palette range in
        /// mode 4.
        /// </summary>
        double polymaxv_minv = 0, polymaxv_maxv = 0;
        /// <summary>
        /// Chart created and docked by InitializeComponent. Every drawing call in this class goes
        /// through it.
        /// </summary>
        LightningChartUltimate lc;
        /// <summary>
        /// What each cell shows: 0 average, 1 sample count, 2 min-to-max gradient, 3 minimum, 4
        /// maximum. Key 1 cycles it, and every high-level plot resets it to 0.
        /// </summary>
        int PlotMode = 0;
        /// <summary>
        /// Palette style for Adjust_Palette: 0 rainbow, 1 cyclic, 2 altitude, 3 gray-solid. Any
        /// other value falls back to rainbow and is reset to 0.
        /// </summary>
        int dispMode = 0;
        /// <summary>
        /// True only while a channel selection dialog is open. Receive_Keystrokes reports its
        /// value.
        /// </summary>
        bool IgnoreChangeEvents = false;
        /// <summary>
        /// Only written by Apply_Settings and the Data setter and saved by Get_Settings.
        /// </summary>
        bool getdata = false;
        /// <summary>
        /// Row window set when data is assigned: 0 and the current session's row count.
        /// </summary>
        int i_start = 0, i_end = 0;
        /// <summary>
        /// If True, use the user defined min/max range for the palette
        /// </summary>
        bool UseUserRange = false;
        /// <summary>
        /// Palette range of the current plot. Each Plot_Tuning_Map call overwrites it from the user
        /// range or from the computed range that matches PlotMode.
        /// </summary>
        double minv = 0, maxv = 100;
        /// <summary>
        /// User-chosen palette range, used while UseUserRange is true. Key 3 edits it and the
        /// settings string saves it.
        /// </summary>
        double user_minv = 0, user_maxv = 100;

        /// <summary>
        /// Saved and restored through the settings string; no other code here reads it.
        /// </summary>
        int cell_count = 11;
        /// <summary>
        /// Column indexes of the X, Y and Z channels in the session data. Each high-level plot
        /// replaces them with the column that Find_Equivalent_Channel_in_Current_Session returns.
        /// </summary>
        int channel_col_x = 2;
        int channel_col_y = 3;
        int channel_col_z = 4;
        /// <summary>
        /// Channel function tags. Together with the cname_* names they help locate an equivalent
        /// column when the session changes.
        /// </summary>
        DataModel.func map_x = DataModel.func.rpm, map_y = DataModel.func.map1, map_z = DataModel.func.lambda1;
        /// <summary>
        /// Channel names without units, used as lookup hints and saved in settings. They stay empty
        /// until the first high-level plot or restored settings fill them.
        /// </summary>
        string cname_x = "";
        string cname_y = "";
        string cname_z = "";
        /// <summary>
        /// Number formats for the channel values. format_z formats cell labels and legend values.
        /// </summary>
        string format_x = Valralio.Objects.ExtensionMethods.eia(24097);
        string format_y = Valralio.Objects.ExtensionMethods.eia(24097);
        string format_z = Valralio.Objects.ExtensionMethods.eia(24097);

        /// <summary>
        /// Number of breakpoints in use on X (at most 32, the size of box_x) and on Y (at most 24,
        /// the size of box_y). The grid has max_n × max_n2 cells.
        /// </summary>
        int max_n = 16;
        int max_n2 = 8;
        /// <summary>
        /// Breakpoint centres. Only the first max_n (or max_n2) entries are read, and they start as
        /// zeros until settings or the breakpoint dialogs fill them.
        /// </summary>
        double[] box_x = new double[32];
        double[] box_y = new double[24];

        /// <summary>
        /// Fraction of the half-gap to each neighbour that a cell covers. At 1 adjacent cells share
        /// edges, and below 1 there are gaps where samples are dropped. Key 4 limits it to 0.2..1.
        /// </summary>
        double box_ratio = 0.8;

        /// <summary>
        /// Full column names (with units). The X and Y names become axis titles and the Z name is
        /// appended to the chart title.
        /// </summary>
        string x_channel_name = "";
        string y_channel_name = "";
        string z_channel_name = "";

        /// <summary>
        /// Started during chart setup and restarted whenever Data is assigned.
        /// </summary>
        System.Diagnostics.Stopwatch st = new System.Diagnostics.Stopwatch();

        #region Initialize/create
        /// <summary>
        /// Only for design mode. Use constructor that has parameters for parent interface to host it in mainform
        /// </summary>
        public UC_Tuning_Map() : base()
        {
            // Builds only the designer controls. No chart styling or message subscription happens
            // on this path.
            InitializeComponent();
        }
        /// <summary>
        /// Initialize this form as a child of parent form with a link to a parent interface
        /// </summary>        
        public UC_Tuning_Map(PublisherSubscriber pubSub, IChildFormRequests parentinterface, ref DockPanel parentpanel, int initial_theme) : base(pubSub, parentinterface, ref parentpanel)
        {
            // The chart control must exist before Initialize_Chart_Objects styles it, so this call
            // comes first.
            InitializeComponent();
            lastTheme = initial_theme;
            // Cursor messages reach ReceiveDataCursorMessage, which ignores this control's own
            // messages.
            Subscribe<DataCursorPositionChangedMessage>(ReceiveDataCursorMessage);
            loaded = false;
            // Adds the hidden axes and palette series that every later plot indexes as [1] and
            // [0].
            Initialize_Chart_Objects();
        }
        /// <summary>
        /// Initial Setup of the LC chart
        /// </summary>
        void Initialize_Chart_Objects()
        {
            // Starts the stopwatch that the Data setter later restarts.
            st.Start();
            // Runs the setup only once, so a repeated call cannot add another pair of hidden axes
            // or another intensity series.
            if (!loaded)
            {
                // Batches all the changes below into one redraw. It is paired with the EndUpdate
                // at the end of this block.
                lc.BeginUpdate();

                lc.Title.Visible = true;
                // The legend box starts hidden. Plot_Tuning_Map makes it visible on the first
                // plot, where it shows the palette colorbar.
                lc.ViewXY.LegendBoxes[0].Visible = false;
                lc.ViewXY.LegendBoxes[0].ShowCheckboxes = false;
                lc.ViewXY.LegendBoxes[0].Layout = LegendBoxLayout.Vertical;
                lc.ViewXY.LegendBoxes[0].AutoSize = true;
                lc.ViewXY.LegendBoxes[0].Position = LegendBoxPositionXY.TopRight;
                // Size of the intensity colorbar drawn in the legend box.
                lc.ViewXY.LegendBoxes[0].IntensityScales.ScaleSizeDim1 = 80;
                lc.ViewXY.LegendBoxes[0].IntensityScales.ScaleSizeDim2 = 20;

                lc.ActiveView = ActiveView.ViewXY;
                // One font instance serves the tick labels of both primary axes.
                System.Drawing.Font tf = new System.Drawing.Font(Valralio.Objects.ExtensionMethods.eia(18723), 8.0f, System.Drawing.FontStyle.Regular);
                lc.ViewXY.XAxes[0].LabelsFont = tf;
                lc.ViewXY.YAxes[0].LabelsFont = tf;

                // Style primary axes 
                AxisX x1 = lc.ViewXY.XAxes[0];
                // Numeric X axis without scrolling, since the cells are fitted with ZoomToFit
                // rather than scrolled.
                x1.ValueType = AxisValueType.Number;
                x1.ScrollMode = XAxisScrollMode.None;

                // A hidden second X axis, which becomes XAxes[1] after the Add below.
                AxisX x2 = new AxisX(lc.ViewXY);
                x2.Visible = false;
                lc.ViewXY.XAxes.Add(x2);

                // A hidden second Y axis, which becomes YAxes[1].
                AxisY y2 = new AxisY(lc.ViewXY);
                y2.Visible = false;
                lc.ViewXY.YAxes.Add(y2);

                // Use secondary axes for invisible intensity grid which we use only to draw colorbar
                lc.ViewXY.IntensityGridSeries.Clear();

                // This series gets no grid data. Only its ValueRangePalette is used, to colour the
                // polygons through GetColorByValue and to draw the legend colorbar. Clearing the
                // list first makes it IntensityGridSeries[0].
                IntensityGridSeries intensityGridSeries = new IntensityGridSeries(lc.ViewXY, lc.ViewXY.XAxes[1], lc.ViewXY.YAxes[1]);
                intensityGridSeries.Title.Text = "";
                intensityGridSeries.ShowInLegendBox = true;
                // Starts with no steps. Adjust_Palette fills them before the first colouring.
                ValueRangePalette pal = new ValueRangePalette(intensityGridSeries);
                pal.ShowMinValueLegendLabel = false;
                pal.Type = PaletteType.Gradient;
                pal.MinValue = 0;

                intensityGridSeries.ValueRangePalette = pal;
                lc.ViewXY.IntensityGridSeries.Add(intensityGridSeries);

                // Title
                lc.Title.Text = "";
                lc.Title.MouseHighlight = MouseOverHighlight.None;
                lc.Title.Shadow.Style = TextShadowStyle.Off;
                // The chart title uses the same font as the X axis title so the texts match.
                lc.Title.Font = lc.ViewXY.XAxes[0].Title.Font;
                // Placeholder title. Re_Get_Channel_Name_And_Function replaces it with the X
                // channel name.
                lc.ViewXY.XAxes[0].Title.Text = Valralio.Objects.ExtensionMethods.eia(20394);
                lc.ViewXY.XAxes[0].Title.MouseHighlight = MouseOverHighlight.None;
                lc.ViewXY.XAxes[0].Title.Shadow.Style = TextShadowStyle.Off;

                // Placeholder title. It is replaced by the Y channel name.
                lc.ViewXY.YAxes[0].Title.Text = Valralio.Objects.ExtensionMethods.eia(20379);
                lc.ViewXY.YAxes[0].Title.MouseHighlight = MouseOverHighlight.None;
                lc.ViewXY.YAxes[0].Title.Shadow.Style = TextShadowStyle.Off;

                lc.ViewXY.AxisLayout.AutoAdjustMargins = true;
                lc.ViewXY.ZoomToFit();

                //Mouse related to open input dialog
                lc.ViewXY.XAxes[0].Title.MouseClick -= lc_EditorMouseClick;
                // Clicking an axis title opens the channel selector for that axis, and clicking
                // the chart title opens it for Z. Removing each handler before adding it keeps a
                // single subscription.
                lc.ViewXY.XAxes[0].Title.MouseClick += lc_EditorMouseClick;
                lc.ViewXY.YAxes[0].Title.MouseClick -= lc_EditorMouseClick;
                lc.ViewXY.YAxes[0].Title.MouseClick += lc_EditorMouseClick;
                lc.Title.MouseClick -= lc_EditorMouseClick;
                lc.Title.MouseClick += lc_EditorMouseClick;

                //Mouse related to thresholds                
                lc.ViewXY.XAxes[0].MouseDoubleClick -= lc_MouseDoubleClick;
                // Double-clicking an axis opens the breakpoint editor for that axis.
                lc.ViewXY.XAxes[0].MouseDoubleClick += lc_MouseDoubleClick;
                lc.ViewXY.YAxes[0].MouseDoubleClick -= lc_MouseDoubleClick;
                lc.ViewXY.YAxes[0].MouseDoubleClick += lc_MouseDoubleClick;

                // Set before Set_LC_Theme because that method does nothing while loaded is false.
                loaded = true;
                Set_LC_Theme();
                lc.EndUpdate();
            }
        }
        /// <summary>
        /// Applies the dark or light colour scheme to the chart and its titles. Setup calls it, and
        /// so does Set_Theme whenever the host changes the theme.
        /// </summary>
        void Set_LC_Theme()
        {
            if (loaded)
            {
                lc.BeginUpdate();
                // Theme 0 gets a dark chart with a white title and yellow axis titles. Every other
                // value gets a light chart with black text.
                if (lastTheme == 0)
                {                
                    lc.ColorTheme = ColorTheme.Dark;
                    lc.Title.Color = System.Drawing.Color.White;
                    lc.ViewXY.XAxes[0].Title.Color = System.Drawing.Color.Yellow;
                    lc.ViewXY.YAxes[0].Title.Color = System.Drawing.Color.Yellow;                    
                }
                else
                {
                    lc.ColorTheme = ColorTheme.Light;
                    lc.Title.Color = Color.Black;
                    lc.ViewXY.XAxes[0].Title.Color = Color.Black;
                    lc.ViewXY.YAxes[0].Title.Color = Color.Black;
                }
                lc.EndUpdate();
            }
        }
        #endregion
        #region Primary Functions / Plot Display
        /// <summary>
        /// Entry point to plot the tuning map. If Re-get channel name and function is True, re-reads order and formats
        /// of X Y and Z inputs, needed when the user adjusts X Y Z channel assignments.
        /// </summary>
        void Plot_Tuning_Map(bool highlevel, bool redrawpalette)
        {
            // Does nothing until data is assigned. A high-level call re-resolves channels, rebins
            // all samples and recreates every polygon. A low-level call keeps the bins and
            // polygons and only recolours and relabels them. redrawpalette rebuilds the palette
            // steps from the range chosen below.
            if(_data != null)
            {
                if (highlevel)
                {
                    // A high-level plot always returns to average mode, because newly built
                    // polygons are only coloured with averages.
                    PlotMode = 0;
                    Re_Get_Channel_Name_And_Function();                   
                }
                // Pick the value range used by the palette
                if (UseUserRange)
                {
                    minv = user_minv;
                    maxv = user_maxv;
                }
                else
                {
                    // Mode 2 reuses the overall data range. Every per-cell min and max is itself a
                    // binned sample, so both lie inside [polydata_minv, polydata_maxv]. When no
                    // samples were binned, minv is 1e6 and maxv is -1e6, and Adjust_Palette takes
                    // its reversed branch.
                    if (PlotMode == 0)
                    {
                        minv = polydata_minv;
                        maxv = polydata_maxv;
                    }
                    else if (PlotMode == 1)
                    {
                        minv = polycount_minv;
                        maxv = polycount_maxv;
                    }
                    else if (PlotMode == 2)
                    {
                        minv = polydata_minv;
                        maxv = polydata_maxv;
                    }
                    else if (PlotMode == 3)
                    {
                        minv = polyminv_minv;
                        maxv = polyminv_maxv;
                    }
                    else if (PlotMode == 4)
                    {
                        minv = polymaxv_minv;
                        maxv = polymaxv_maxv;
                    }
                }



                // Adjust the palette accordingly        
                ValueRangePalette pal = lc.ViewXY.IntensityGridSeries[0].ValueRangePalette;

                // Without a rebuild the old steps stay, and cells are coloured against the
                // previous range.
                if (redrawpalette)
                {
                    Adjust_Palette(ref pal);
                }
                lc.BeginUpdate();

                // The title prefix depends on the plot mode and is followed by the Z channel's
                // full name.
                if (PlotMode == 0)
                {
                    lc.Title.Text = Valralio.Objects.ExtensionMethods.eia(20360) + z_channel_name;
                }
                else if (PlotMode == 1)
                {
                    lc.Title.Text = Valralio.Objects.ExtensionMethods.eia(20354) + z_channel_name;
                }
                else if (PlotMode == 2)
                {
                    lc.Title.Text = Valralio.Objects.ExtensionMethods.eia(20342) + z_channel_name;
                }
                else if (PlotMode == 3)
                {
                    lc.Title.Text = Valralio.Objects.ExtensionMethods.eia(20334) + z_channel_name;
                }
                else if (PlotMode == 4)
                {
                    lc.Title.Text = Valralio.Objects.ExtensionMethods.eia(20324) + z_channel_name;
                }

                if (highlevel)
                {                    
                    // Polygons are added with i outer and j inner, so cell (i,j) is polygon
                    // i*max_n2 + j. The low-level path relies on that order. With max_n2 = 8, cell
                    // (2,3) is polygon 19.
                    lc.ViewXY.PolygonSeries.Clear();
                    for (int i = 0; i < max_n; i++)
                    {
                        for (int j = 0; j < max_n2; j++)
                        {

                            // Plot Polygon    
                            PolygonSeries p = new PolygonSeries();
                            // Rectangle from the cell edges: lower-left, lower-right, upper-right,
                            // upper-left, then lower-left again to close the outline.
                            p.Points = new PointDouble2D[] { new PointDouble2D(polywidth_x[i, 0], polywidth_y[j, 0]), new PointDouble2D(polywidth_x[i, 1], polywidth_y[j, 0]), new PointDouble2D(polywidth_x[i, 1], polywidth_y[j, 1]), new PointDouble2D(polywidth_x[i, 0], polywidth_y[j, 1]), new PointDouble2D(polywidth_x[i, 0], polywidth_y[j, 0]) };
                            p.Border.Color = Color.DimGray;
                            p.Border.Width = 0;
                            p.Border.Pattern = LinePattern.None;

                            // Cells without samples stay transparent and have no label.
                            Color customcolor = Color.Transparent;

                            if (polycount[i,j] > 0)
                            {
                                p.Title.Text = polydata[i, j].ToString(format_z);
                                // Looks up the colour for the cell's average in the palette steps.
                                pal.GetColorByValue(polydata[i, j], out customcolor);
                            }
                            else
                            {
                                p.Title.Text = "";
                            }
                            p.Fill.Color = customcolor;
                            p.Fill.GradientColor = customcolor;
                            // A linear gradient between two equal colours draws as a solid fill.
                            // Mode 2 later sets two different colours to show the min-to-max
                            // spread.
                            p.Fill.GradientFill = GradientFill.Linear;
                            p.MouseInteraction = false;
                            p.ShowInLegendBox = false;
                            p.Title.Visible = true;
                            p.Title.Color = Color.Black;
                            p.Title.Shadow.Style = TextShadowStyle.Off;

                            // add the series to the chart.
                            lc.ViewXY.PolygonSeries.Add(p);
                        }
                    }
                }
                else // Low Level, Just update data/colors and text
                {
                    // Walks the polygons in the same i-then-j order they were created in. The
                    // count check skips any index beyond the existing polygon list.
                    int cc = 0;
                    for (int i = 0; i < max_n; i++)
                    {
                        for (int j = 0; j < max_n2; j++)
                        {

                            if (cc < lc.ViewXY.PolygonSeries.Count)
                            {
                                PolygonSeries p = lc.ViewXY.PolygonSeries[cc];

                                Color customcolor = Color.Transparent;
                                Color customcolor2 = Color.Transparent;

                                if (polycount[i, j] > 0)
                                {
                                    if (PlotMode == 0)
                                    {

                                        p.Title.Text = polydata[i, j].ToString(format_z);
                                        pal.GetColorByValue(polydata[i, j], out customcolor);

                                        p.Fill.Color = customcolor;
                                        p.Fill.GradientColor = customcolor;
                                    }
                                    else if (PlotMode == 1)
                                    {
                                        // Count mode: the label shows the sample count and the
                                        // colour comes from the count range.
                                        p.Title.Text = Valralio.Objects.ExtensionMethods.eia(20314) + polycount[i, j].ToString();
                                        pal.GetColorByValue(polycount[i, j], out customcolor);

                                        p.Fill.Color = customcolor;
                                        p.Fill.GradientColor = customcolor;
                                    }
                                    else if (PlotMode == 2)
                                    {
                                        // Mode 2 labels the cell with its minimum and maximum. The
                                        // fill runs from the maximum's colour (Fill.Color) to the
                                        // minimum's colour (GradientColor).
                                        p.Title.Text = polyminv[i, j].ToString(format_z) + Valralio.Objects.ExtensionMethods.eia(24532) + polymaxv[i, j].ToString(format_z);
                                        pal.GetColorByValue(polyminv[i, j], out customcolor);
                                        pal.GetColorByValue(polymaxv[i, j], out customcolor2);

                                        p.Fill.Color = customcolor2;
                                        p.Fill.GradientColor = customcolor;
                                    }
                                    else if (PlotMode == 3)
                                    {
                                        // Mode 3 labels and colours by the cell's smallest sample.
                                        p.Title.Text = Valralio.Objects.ExtensionMethods.eia(20316) + polyminv[i, j].ToString(format_z);
                                        pal.GetColorByValue(polyminv[i, j], out customcolor);

                                        p.Fill.Color = customcolor;
                                        p.Fill.GradientColor = customcolor;
                                    }
                                    else if (PlotMode == 4)
                                    {
                                        // Mode 4 labels and colours by the cell's largest sample.
                                        p.Title.Text = Valralio.Objects.ExtensionMethods.eia(20304) + polymaxv[i, j].ToString(format_z);
                                        pal.GetColorByValue(polymaxv[i, j], out customcolor);


                                        p.Fill.Color = customcolor;
                                        p.Fill.GradientColor = customcolor;
                                    }
                                }
                                else
                                {
                                    p.Title.Text = "";
                                }
                            }
                            cc++;
                        }
                    }
                }
                



                if (UseUserRange)
                {
                    // The legend units text shows whether the colorbar uses the user range or the
                    // computed range.
                    lc.ViewXY.IntensityGridSeries[0].LegendBoxUnits = Valralio.Objects.ExtensionMethods.eia(20308);
                }
                else
                {
                    lc.ViewXY.IntensityGridSeries[0].LegendBoxUnits = Valralio.Objects.ExtensionMethods.eia(20301);
                }

                // The legend stays visible from the first plot onward.
                lc.ViewXY.LegendBoxes[0].Visible = true;
                // Fits the axes to the polygons, so the whole grid is shown after every plot.
                lc.ViewXY.ZoomToFit();
                lc.EndUpdate();
            }
        }
        /// <summary>
        /// Resolves the three channels, builds the cell edges, then bins every session row. The
        /// caller needs the final arrays and ranges to choose a palette range and colour cells.
        /// </summary>
        void Re_Get_Channel_Name_And_Function()
        {            
            // Each lookup takes the function tag, the unit-less name and the previous column as
            // hints and returns the column to use in the current session.
            channel_col_x = _data.Find_Equivalent_Channel_in_Current_Session(map_x, cname_x, channel_col_x);
            channel_col_y = _data.Find_Equivalent_Channel_in_Current_Session(map_y, cname_y, channel_col_y);
            channel_col_z = _data.Find_Equivalent_Channel_in_Current_Session(map_z, cname_z, channel_col_z);

            format_x = _data.Get_Column_Format(channel_col_x);
            format_y = _data.Get_Column_Format(channel_col_y);
            format_z = _data.Get_Column_Format(channel_col_z);

            x_channel_name = _data.Get_Column_Name(channel_col_x);
            y_channel_name = _data.Get_Column_Name(channel_col_y);
            z_channel_name = _data.Get_Column_Name(channel_col_z);

            // The unit-less names are kept as lookup hints for the next session and for
            // Get_Settings.
            cname_x = _data.Get_Column_Name_Without_Units(channel_col_x);
            cname_y = _data.Get_Column_Name_Without_Units(channel_col_y);
            cname_z = _data.Get_Column_Name_Without_Units(channel_col_z);            

            // Axis titles show the full names, including units.
            lc.ViewXY.XAxes[0].Title.Text = x_channel_name;
            lc.ViewXY.YAxes[0].Title.Text = y_channel_name;

            // Compute Polygon boxes separately
            // X axis could be linear or piecewise end points in an array, compute each boxes end points to bracket values
            polywidth_x = new double[max_n, 2];
            double x1 = 0, x2 = 0;
            // Example with box_ratio 0.8 and breakpoints 1000, 1500, 3000. Cell 0 mirrors its
            // right gap: 500/2*0.8 = 200, giving [800, 1200]. Middle cell 1 uses 200 to the left
            // and 1500/2*0.8 = 600 to the right, giving [1300, 2100]. Last cell 2 mirrors its left
            // gap, giving [2400, 3600]. Breakpoints must ascend, otherwise a cell's lower edge
            // exceeds its upper edge and no sample can match it.
            for (int i = 0; i < max_n; i++)
            {
                // Three cases, first point, and last points, or in between shared points
                if (i == 0)
                {
                    // The first cell has no left neighbour, so it mirrors its right half-gap on
                    // both sides.
                    x2 = (box_x[i + 1] - box_x[i]) / 2 * box_ratio;
                    polywidth_x[i, 0] = box_x[i] - x2;
                    polywidth_x[i, 1] = box_x[i] + x2;
                }
                else if (i == max_n - 1)
                {
                    // The last cell has no right neighbour, so it mirrors its left half-gap on
                    // both sides.
                    x1 = (box_x[i] - box_x[i - 1]) / 2 * box_ratio;
                    polywidth_x[i, 0] = box_x[i] - x1;
                    polywidth_x[i, 1] = box_x[i] + x1;                    
                }else
                {
                    // An inner cell can be asymmetric: each side covers the scaled half of the gap
                    // on that side. With ratio 1 neighbouring cells meet at the midpoint.
                    x1 = (box_x[i] - box_x[i-1]) / 2 * box_ratio;
                    x2 = (box_x[i + 1] - box_x[i]) / 2 * box_ratio;
                    polywidth_x[i, 0] = box_x[i] - x1;
                    polywidth_x[i, 1] = box_x[i] + x2;
                }
            }

            // Same as for X, Compute Polygon boxes separately for Y axis
            polywidth_y = new double[max_n2, 2];
            // The Y edges are built the same way from box_y and max_n2.
            for (int i = 0; i < max_n2; i++)
            {
                // Three cases, first point, and last points, or in between shared points
                if (i == 0)
                {
                    x2 = (box_y[i + 1] - box_y[i]) / 2 * box_ratio;
                    polywidth_y[i, 0] = box_y[i] - x2;
                    polywidth_y[i, 1] = box_y[i] + x2;
                }
                else if (i == max_n2 - 1)
                {
                    x1 = (box_y[i] - box_y[i - 1]) / 2 * box_ratio;
                    polywidth_y[i, 0] = box_y[i] - x1;
                    polywidth_y[i, 1] = box_y[i] + x1;
                }
                else
                {
                    x1 = (box_y[i] - box_y[i - 1]) / 2 * box_ratio;
                    x2 = (box_y[i + 1] - box_y[i]) / 2 * box_ratio;
                    polywidth_y[i, 0] = box_y[i] - x1;
                    polywidth_y[i, 1] = box_y[i] + x2;
                }
            }

            // compute polygon values grid   
            polydata = new double[max_n, max_n2];
            polycount = new double[max_n, max_n2];
            polyminv = new double[max_n, max_n2];
            polymaxv = new double[max_n, max_n2];
            // Seeds that the first binned sample replaces. If nothing is binned they stay as
            // 1e6/-1e6.
            polydata_maxv = -1e6;
            polydata_minv = 1e6;

            // Init the min, max arrays representing the local min/max observed so far
            for (int i = 0; i < max_n; i++)
            {
                for (int j = 0; j < max_n2; j++)
                {
                    // Per-cell seeds. A cell that receives no sample keeps them, but its zero
                    // count keeps it out of every range and label.
                    polymaxv[i, j] = -1e6;
                    polyminv[i, j] = 1e6;
                }
            }

            // The Y and Z columns are read with the same row index k as X, so they need at least
            // as many rows as the X column.
            double[] x_data = _data.Get_Column_by_Index(channel_col_x);
            double[] y_data = _data.Get_Column_by_Index(channel_col_y);
            double[] z_data = _data.Get_Column_by_Index(channel_col_z);

            // A single-element column on any axis skips binning. All counts then stay zero and
            // every cell draws empty, and the count, min and max ranges keep their earlier values.
            if (!(x_data.Length == 1 || y_data.Length == 1 || z_data.Length == 1)) // Crude test to exit if no data
            {
                for (int k = 0; k < x_data.Length; k++)
                {
                    // Find column using x
                    int c1 = -1;
                    // The first cell whose edges contain the value wins. With ratio 1 and
                    // breakpoints 1000 and 2000, the cells are [500,1500] and [1500,2500], and a
                    // sample of exactly 1500 goes to cell 0.
                    for (int i = 0; i < max_n; i++)
                    {
                        if (x_data[k] >= polywidth_x[i, 0] && x_data[k] <= polywidth_x[i, 1])
                        {
                            c1 = i;
                            break;
                        }
                    }

                    // Find row using y
                    int c2 = -1;
                    // The Y search runs only after an X match. A sample outside every cell on
                    // either axis is dropped without affecting any total.
                    if (c1 != -1)
                    {
                        for (int i = 0; i < max_n2; i++)
                        {
                            if (y_data[k] >= polywidth_y[i, 0] && y_data[k] <= polywidth_y[i, 1])
                            {
                                c2 = i;
                                break;
                            }
                        }
                    }

                    // Add to average and collect min/max data
                    if ((c1 != -1) && (c2 != -1))
                    {
                        // Until the averaging pass below, polydata holds a running sum rather than an
                        // average.
                        polydata[c1, c2] += z_data[k];
                        polycount[c1, c2] += 1;
                        if (z_data[k] > polymaxv[c1, c2]) polymaxv[c1, c2] = z_data[k];
                        if (z_data[k] < polyminv[c1, c2]) polyminv[c1, c2] = z_data[k];
                        // The overall range covers only samples that landed in a cell.
                        if (z_data[k] > polydata_maxv) polydata_maxv = z_data[k];
                        if (z_data[k] < polydata_minv) polydata_minv = z_data[k];
                    }
                }

                // Divide all by count to get average, also compute min/max
                polycount_maxv = -1e6;
                polycount_minv = 1e6;
                polymaxv_maxv = -1e6;
                polymaxv_minv = 1e6;
                polyminv_maxv = -1e6;
                polyminv_minv = 1e6;
                for (int i = 0; i < max_n; i++)
                {
                    for (int j = 0; j < max_n2; j++)
                    {
                        if (polycount[i, j] > 0.0)
                        {
                            // Turns the sum into an average. For example, samples 0.9, 1.0 and 1.1
                            // give a sum of 3.0 and a count of 3, so the average is 1.0.
                            polydata[i, j] = polydata[i, j] / polycount[i, j];
                            if (polyminv[i, j] < polyminv_minv)
                            {
                                polyminv_minv = polyminv[i, j];
                            }
                            if (polyminv[i, j] > polyminv_maxv)
                            {
                                polyminv_maxv = polyminv[i, j];
                            }

                            if (polymaxv[i, j] < polymaxv_minv)
                            {
                                polymaxv_minv = polymaxv[i, j];
                            }
                            if (polymaxv[i, j] > polymaxv_maxv)
                            {
                                polymaxv_maxv = polymaxv[i, j];
                            }

                            if (polycount[i, j] < polycount_minv)
                            {
                                polycount_minv = polycount[i, j];
                            }
                            if (polycount[i, j] > polycount_maxv)
                            {
                                polycount_maxv = polycount[i, j];
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Replaces every palette step with the colour stops of the current dispMode, placed at
        /// fractions of the range from minv to maxv. When maxv is not greater than minv, the stops
        /// are laid out from maxv toward minv and MinValue becomes maxv. The legend's value format
        /// is set to the Z format.
        /// </summary>
        void Adjust_Palette(ref ValueRangePalette pal)
        {
            // Disposes the old steps and empties the list, so each call builds the palette from
            // scratch.
            DisposeAllAndClear(pal.Steps);            

            if (dispMode == 0) // Rainbow        
            {
                // Example with minv 0.8 and maxv 1.2: the stops sit at 0.8, 0.9, 1.0, 1.1 and 1.2,
                // running purple, blue, green, yellow, red.
                if (maxv > minv)
                {
                    pal.MinValue = minv;
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 192, 0, 255), minv)); // Purple                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 0, 0, 255), ((maxv - minv) * 0.25) + minv)); // Blue
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 0, 255, 0), ((maxv - minv) * 0.50) + minv));// Green
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 255, 0), ((maxv - minv) * 0.75) + minv)); // Yellow                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 0, 0), maxv)); // Red
                }
                else
                {
                    // Example with nothing binned (minv 1e6, maxv -1e6): MinValue is -1e6, and the
                    // stops run red -1e6, yellow -5e5, green 0, blue 5e5, purple 1e6. The values
                    // still ascend, but the colour order is inverted. When minv equals maxv, every
                    // stop lands on the same value.
                    pal.MinValue = maxv;
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 0, 0), maxv)); // Red                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 255, 0), ((minv - maxv) * 0.25) + maxv)); // Yellow
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 0, 255, 0), ((minv - maxv) * 0.50) + maxv));// Green
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 0, 0, 255), ((minv - maxv) * 0.75) + maxv)); // Blue                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 192, 0, 255), minv));                     
                }
            }
            else if(dispMode == 1) // Cyclic
            {
                if (maxv > minv)
                {
                    pal.MinValue = minv;
                    // Cyclic mode starts with a fully transparent stop whose RGB follows the
                    // theme, so the lowest values fade into the background.
                    if (lastTheme == 0)
                    {
                        pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(0, 0, 0, 0), minv)); // Transparent Black
                    }
                    else
                    {
                        pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(0, 255, 255, 255), minv)); // Transparent White
                    }
                        pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(0, 0, 0, 0), minv)); // Transparent Black                    
                    // With minv 0 and maxv 100, the stops here are yellow at 33, orange at 66 and
                    // red at 100. The yellow stop has alpha 191, so it is semi-transparent.
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(191, 255, 255, 0), (maxv - minv) * 0.33 + minv)); // Yellow
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 165, 0), (maxv - minv) * 0.66 + minv));// Orange
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 0, 0), maxv)); // Red
                }
                else
                {
                    pal.MinValue = maxv;
                    // In the reversed case the stops run red, orange, yellow, then transparent at
                    // minv.
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 0, 0), maxv)); // Red                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 165, 0), (minv - maxv) * 0.33 + maxv));// Orange
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(191, 255, 255, 0),(minv - maxv) * 0.66 + maxv)); // Yellow                                        
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(0, 0, 0, 0), minv)); // Transparent Black                    
                }
            }
            else if(dispMode == 2) // Altitude
            {
                if (maxv > minv)
                {
                    pal.MinValue = minv;
                    // The altitude stops have partial alphas of 204 and 63, so cells around the
                    // middle of the range are nearly transparent gray.
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 0, 64, 255), minv)); // Blue                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(204, 0, 255, 0), ((maxv - minv) * 0.25) + minv)); // Green
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(63, 100, 100, 100), ((maxv - minv) * 0.50) + minv));// Gray
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(204, 255, 128, 0), ((maxv - minv) * 0.75) + minv)); // Orange                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 0, 0), maxv)); // Red
                }
                else
                {
                    pal.MinValue = maxv;
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 0, 0), maxv)); // Red                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(204, 255, 128, 0), ((minv - maxv) * 0.25) + maxv)); // Orange
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(63, 100, 100, 100), ((minv - maxv) * 0.50) + maxv));// Gray
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(204, 0, 255, 0), ((minv - maxv) * 0.75) + maxv)); // Green                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 0, 64, 255), minv)); // Blue                     
                }
            }
            else if (dispMode == 3) // Gray-Solid
            {
                if (maxv > minv)
                {
                    pal.MinValue = minv;                    
                    // Gray-solid has three stops, at the minimum, the midpoint and the maximum.
                    // For 0..100 that is magenta at 0, faint gray at 50 and yellow at 100.
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 0, 255), minv)); // Magenta                                        
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(63, 100, 100, 100), ((maxv - minv) * 0.50) + minv));// Gray                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 255, 0), maxv)); // Yellow                    
                }
                else
                {
                    pal.MinValue = maxv;
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 255, 0), maxv)); // Yellow                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(63, 100, 100, 100), ((minv - maxv) * 0.50) + maxv));// Gray                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 0, 255), minv)); // Magenta                                                                 
                }
            }
            else // Fall back to rainbow mode
            {
                // An unknown mode is reset to 0 here, so later calls and the key 6 cycle continue
                // from rainbow.
                dispMode = 0; // Set back to 0
                if (maxv > minv)
                {
                    pal.MinValue = minv;
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 0, 255), minv)); // Purple                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 0, 0, 255), ((maxv - minv) * 0.25) + minv)); // Blue
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 0, 255, 0), ((maxv - minv) * 0.50) + minv));// Green
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 255, 0), ((maxv - minv) * 0.75) + minv)); // Yellow                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 0, 0), maxv)); // Red
                }
                else
                {
                    pal.MinValue = maxv;
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 0, 0), maxv)); // Red                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 255, 0), ((minv - maxv) * 0.25) + maxv)); // Yellow
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 0, 255, 0), ((minv - maxv) * 0.50) + maxv));// Green
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 0, 0, 255), ((minv - maxv) * 0.75) + maxv)); // Blue                    
                    pal.Steps.Add(new PaletteStep(pal, Color.FromArgb(255, 255, 0, 255), minv)); // Purple                     
                }
            }
            // Legend values use the Z channel's number format.
            lc.ViewXY.IntensityGridSeries[0].LegendBoxValuesFormat = format_z;
        }
        /// <summary>
        /// Disposes every non-null item and then empties the list. A null list is ignored.
        /// </summary>
        public static void DisposeAllAndClear<T>(List<T> list) where T : IDisposable
        {
            if (list == null)
                return;

            foreach (var item in list)
            {
                IDisposable disposable = item;
                if (disposable != null)
                    disposable.Dispose();
            }
            list.Clear();
        }
        /// <summary>
        /// Opens the channel selector on the current X column and returns true only when the user
        /// picks a different column. In that case the column, function tag, unit-less name, format
        /// and axis title are updated, and the caller replots.
        /// </summary>
        bool Re_Get_X_Name_And_Function()
        {
            if (_data != null)
            {
                // Raised only while the dialog is open, so Receive_Keystrokes reports true during
                // selection.
                IgnoreChangeEvents = true;
                int selected_col = _data.Select_Channel_From_Table(channel_col_x, Valralio.Objects.ExtensionMethods.eia(20288), false, false, true);
                IgnoreChangeEvents = false;
                if (selected_col != channel_col_x)
                {
                    channel_col_x = selected_col;
                    // The new function tag and name become the hints that the high-level replot
                    // passes to Find_Equivalent_Channel_in_Current_Session.
                    map_x = _data.Get_Column_Function(channel_col_x);
                    cname_x = _data.Get_Column_Name_Without_Units(channel_col_x);
                    format_x = _data.Get_Column_Format(channel_col_x);
                    lc.ViewXY.XAxes[0].Title.Text = _data.Get_Column_Name(channel_col_x);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The Y counterpart of Re_Get_X_Name_And_Function, using the Y column, tag, name, format
        /// and axis title.
        /// </summary>
        bool Re_Get_Y_Name_And_Function()
        {
            if (_data != null)
            {
                IgnoreChangeEvents = true;
                int selected_col = _data.Select_Channel_From_Table(channel_col_y, Valralio.Objects.ExtensionMethods.eia(20275), false, false, true);
                IgnoreChangeEvents = false;
                if (selected_col != channel_col_y)
                {
                    channel_col_y = selected_col;
                    map_y = _data.Get_Column_Function(channel_col_y);
                    cname_y = _data.Get_Column_Name_Without_Units(channel_col_y);
                    format_y = _data.Get_Column_Format(channel_col_y);
                    lc.ViewXY.YAxes[0].Title.Text = _data.Get_Column_Name(channel_col_y);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The Z counterpart. The Z format also drives the cell labels and legend values.
        /// </summary>
        bool Re_Get_Z_Name_And_Function()
        {
            if (_data != null)
            {
                IgnoreChangeEvents = true;
                int selected_col = _data.Select_Channel_From_Table(channel_col_z, Valralio.Objects.ExtensionMethods.eia(20258), false, false, true);
                IgnoreChangeEvents = false;
                if (selected_col != channel_col_z)
                {
                    channel_col_z = selected_col;
                    map_z = _data.Get_Column_Function(channel_col_z);
                    cname_z = _data.Get_Column_Name_Without_Units(channel_col_z);
                    format_z = _data.Get_Column_Format(channel_col_z);
                    // The title set here is overwritten by the high-level replot that the caller
                    // runs on a true return.
                    if (PlotMode == 0)
                    {
                        lc.Title.Text = Valralio.Objects.ExtensionMethods.eia(20239) + z_channel_name;
                    }
                    else if (PlotMode == 1)
                    {
                        lc.Title.Text = Valralio.Objects.ExtensionMethods.eia(19705) + z_channel_name;
                    }
                    else if (PlotMode == 2)
                    {
                        lc.Title.Text = Valralio.Objects.ExtensionMethods.eia(19693) + z_channel_name;
                    }
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Redraw the existing cells after the plot mode changed
        /// </summary>
        void Set_Z_Mode()
        {
            // Only replots once polygons exist. The palette is rebuilt because the value range
            // depends on the new mode.
            if (lc.ViewXY.PolygonSeries.Count > 0)
            {
                Plot_Tuning_Map(false, true);
            }
        }
        #endregion
        #region Event handlers and Keydown       
        void lc_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Dispatches on the exact runtime type of the clicked object: an X axis opens the X
            // breakpoint editor and a Y axis the Y editor.
            Type senderType = sender.GetType();

            if (senderType == typeof(AxisX))
            {
                Set_X_Boxes();
            }
            else if (senderType == typeof(AxisY))
            {
                Set_Y_Boxes();
            }
        }

        /// <summary>
        /// Pop up the channel selection dialog
        /// </summary>        
        void lc_EditorMouseClick(object sender, MouseEventArgs e)
        {
            // The type of the clicked title decides which channel to change. A full replot follows
            // only when the selection actually changed.
            Type senderType = sender.GetType();

            if (senderType == typeof(AxisXTitle))
            {
                if (Re_Get_X_Name_And_Function())
                {
                    Plot_Tuning_Map(true, true);
                }

            }
            else if (senderType == typeof(AxisYTitle))
            {
                if (Re_Get_Y_Name_And_Function())
                {
                    Plot_Tuning_Map(true, true);
                }
            }
            else if (senderType == typeof(ChartTitle))
            {
                if (Re_Get_Z_Name_And_Function())
                {
                    Plot_Tuning_Map(true, true);
                }
            }
        }
        #endregion
        #region UC_Base
        public override void Set_Theme(int theme)
        {
            // The stored theme also matters to the cyclic palette's first stop, which only updates
            // at the next palette rebuild.
            lastTheme = theme;
            Set_LC_Theme();
        }
        public override DataModel Data
        {
            get
            {
                return _data;
            }
            set
            {
                // Assigning data resets the row window and runs a full plot with a new palette.
                // Assigning null clears dataready and leaves the chart as it was.
                _data = value;
                dataready = false;
                st.Restart();
                if (_data != null)
                {
                    i_start = 0;
                    // The row window covers the whole current session.
                    i_end = _data.Get_Current_Session_Data().Rows.Count;
                    getdata = false;
                    Plot_Tuning_Map(true, true);
                    // Marked ready only after the first plot has completed.
                    dataready = true;
                }
            }
        }

        public override bool Receive_Keystrokes()
        {
            // Reports true while a channel selection dialog is open.
            return IgnoreChangeEvents;
        }
        /// <summary>
        /// Called from Event subscription
        /// </summary>        
        void ReceiveDataCursorMessage(DataCursorPositionChangedMessage message)
        {
            // Returns for its own messages and for messages that arrive before the first plot. No
            // other work follows these checks.
            if (message.Publisher == this) return;
            if (!dataready) return;
        }
        public override string Get_Settings()
        {
            // Builds a flat sequence of key, value and separator for each setting. Doubles are
            // written in the invariant culture so Apply_Settings can parse them in any locale.
            string returnstring = "";

            returnstring += Valralio.Objects.ExtensionMethods.eia(19685);
            returnstring += this.getdata + Valralio.Objects.ExtensionMethods.eia(18288);

            returnstring += Valralio.Objects.ExtensionMethods.eia(19668);
            returnstring += dispMode + Valralio.Objects.ExtensionMethods.eia(18288);

            returnstring += Valralio.Objects.ExtensionMethods.eia(19650);
            returnstring += UseUserRange + Valralio.Objects.ExtensionMethods.eia(18288);

            returnstring += Valralio.Objects.ExtensionMethods.eia(19632);
            returnstring += user_minv.ToString(System.Globalization.CultureInfo.InvariantCulture) + Valralio.Objects.ExtensionMethods.eia(18288);

            returnstring += Valralio.Objects.ExtensionMethods.eia(19628);
            returnstring += user_maxv.ToString(System.Globalization.CultureInfo.InvariantCulture) + Valralio.Objects.ExtensionMethods.eia(18288);


            returnstring += Valralio.Objects.ExtensionMethods.eia(19608);
            returnstring += cell_count + Valralio.Objects.ExtensionMethods.eia(18288);


            returnstring += Valralio.Objects.ExtensionMethods.eia(19594);
            returnstring += channel_col_x + Valralio.Objects.ExtensionMethods.eia(18288);
            returnstring += Valralio.Objects.ExtensionMethods.eia(19586);
            returnstring += map_x + Valralio.Objects.ExtensionMethods.eia(18288);
            returnstring += Valralio.Objects.ExtensionMethods.eia(19583);
            returnstring += cname_x + Valralio.Objects.ExtensionMethods.eia(18288);

            returnstring += Valralio.Objects.ExtensionMethods.eia(19572);
            returnstring += channel_col_y + Valralio.Objects.ExtensionMethods.eia(18288);
            returnstring += Valralio.Objects.ExtensionMethods.eia(19564);
            returnstring += map_y + Valralio.Objects.ExtensionMethods.eia(18288);
            returnstring += Valralio.Objects.ExtensionMethods.eia(19545);
            returnstring += cname_y + Valralio.Objects.ExtensionMethods.eia(18288);

            returnstring += Valralio.Objects.ExtensionMethods.eia(19550);
            returnstring += channel_col_z + Valralio.Objects.ExtensionMethods.eia(18288);
            returnstring += Valralio.Objects.ExtensionMethods.eia(19542);
            returnstring += map_z + Valralio.Objects.ExtensionMethods.eia(18288);
            returnstring += Valralio.Objects.ExtensionMethods.eia(19523);
            returnstring += cname_z + Valralio.Objects.ExtensionMethods.eia(18288);

            returnstring += Valralio.Objects.ExtensionMethods.eia(19512);
            // Each breakpoint list is written as its count followed by exactly that many values,
            // which matches how Apply_Settings reads it.
            returnstring += max_n + Valralio.Objects.ExtensionMethods.eia(18288);
            for (int i = 0; i < max_n; i++)
            {
                returnstring += box_x[i].ToString(System.Globalization.CultureInfo.InvariantCulture) + Valralio.Objects.ExtensionMethods.eia(18288);
            }

            returnstring += Valralio.Objects.ExtensionMethods.eia(19510);
            returnstring += max_n2 + Valralio.Objects.ExtensionMethods.eia(18288);
            for (int i = 0; i < max_n2; i++)
            {
                returnstring += box_y[i].ToString(System.Globalization.CultureInfo.InvariantCulture) + Valralio.Objects.ExtensionMethods.eia(18288);
            }


            return returnstring;
        }
        public override void Apply_Settings(string sets)
        {
            if (sets != null)
            {
                // Splits the string on commas and walks the tokens. A recognised key consumes
                // itself plus its value token, and an unrecognised token is skipped alone, so the
                // order of keys does not matter.
                string[] strarr = sets.Split(',');
                int count = 0;
                try
                {
                    while (count < strarr.Length)
                    {
                        string setting = strarr[count];

                        if (setting == Valralio.Objects.ExtensionMethods.eia(19492))
                        {
                            count++;
                            // TryParse always assigns its out argument, so a value that fails to
                            // parse sets the field to false or 0 instead of keeping the old value.
                            bool.TryParse(strarr[count], out getdata);
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19476))
                        {
                            count++;
                            int.TryParse(strarr[count], out dispMode);
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19459))
                        {
                            count++;
                            bool.TryParse(strarr[count], out UseUserRange);
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19966))
                        {
                            count++;
                            // Only a sign and a decimal point are accepted, in the invariant
                            // culture: "1.5" parses, but "1,5", "1e3" and values with surrounding
                            // spaces do not.
                            double.TryParse(strarr[count], System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out user_minv);
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19947))
                        {
                            count++;
                            double.TryParse(strarr[count], System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out user_maxv);
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19940))
                        {
                            count++;
                            int.TryParse(strarr[count], out cell_count);
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19927))
                        {
                            count++;
                            int.TryParse(strarr[count], out channel_col_x);
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19916))
                        {
                            count++;
                            // Converts the saved function-tag text back into the enum value.
                            map_x = Valralio.Data.DataModel.Get_Function_From_String(strarr[count]);
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19910))
                        {
                            count++;
                            cname_x = strarr[count];
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19900))
                        {
                            count++;
                            int.TryParse(strarr[count], out channel_col_y);
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19893))
                        {
                            count++;
                            map_y = Valralio.Data.DataModel.Get_Function_From_String(strarr[count]);
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19887))
                        {
                            count++;
                            cname_y = strarr[count];
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19877))
                        {
                            count++;
                            int.TryParse(strarr[count], out channel_col_z);
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19866))
                        {
                            count++;
                            map_z = Valralio.Data.DataModel.Get_Function_From_String(strarr[count]);
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19860))
                        {
                            count++;
                            cname_z = strarr[count];
                            count++;
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19850))
                        {
                            count++;
                            int.TryParse(strarr[count], out max_n);
                            count++;

                            // The values are read only when the count fits the 32-entry array.
                            // Otherwise they stay in the token stream and are skipped one at a
                            // time as unknown tokens.
                            if ((max_n > 0) && (max_n <= 32))
                            {
                                for (int i = 0; i < max_n; i++)
                                {
                                    bool parsed = double.TryParse(strarr[count], System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out box_x[i]);
                                    count++;
                                    if (!parsed)
                                    {
                                        // Steps back so the token that failed to parse is examined
                                        // as the next key. The list ends early, and the remaining
                                        // entries keep their previous values.
                                        count--;
                                        break;
                                    }
                                }
                            }
                        }
                        else if (setting == Valralio.Objects.ExtensionMethods.eia(19833))
                        {
                            count++;
                            int.TryParse(strarr[count], out max_n2);
                            count++;

                            // Same handling for Y, limited to the 24-entry array.
                            if ((max_n2 > 0) && (max_n2 <= 24))
                            {
                                for (int i = 0; i < max_n2; i++)
                                {
                                    bool parsed = double.TryParse(strarr[count], System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out box_y[i]);
                                    count++;
                                    if (!parsed)
                                    {
                                        count--;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            count++;
                        }
                    }

                }
                catch (Exception)
                {
                    // Any exception is rethrown unchanged to the caller.
                    throw;
                }
            }
        }
        public override void Unsubscribe_All()
        {

        }
        /// <summary>
        /// Keyboard shortcuts on the chart: 1 plot mode, 2 toggle user range, 3 edit user range, 4
        /// box ratio, 6 palette style, 7/8 breakpoints, 0 fit view.
        /// </summary>
        void UC_Tuning_Map_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.D1)
            {
                // Cycles 0 through 4 and wraps, then recolours the existing cells.
                PlotMode++;
                if (PlotMode > 4)
                {
                    PlotMode = 0;
                }

                Set_Z_Mode();

            }
            else if (e.KeyCode == Keys.D2)
            {
                // Either way the palette is rebuilt, because the range source changes.
                if (UseUserRange)
                {
                    UseUserRange = false;
                    Plot_Tuning_Map(false, true);
                }
                else
                {
                    UseUserRange = true;
                    Plot_Tuning_Map(false, true);
                }
            }
            else if (e.KeyCode == Keys.D3)
            {
                // Asks for the minimum and then the maximum. Each value that is accepted and
                // parses also turns the user range on. A cancelled dialog (null) or unparsable
                // text keeps the old value.
                object ret = VInput.ShowInputDialog(Valralio.Objects.ExtensionMethods.eia(19828), Valralio.Objects.ExtensionMethods.eia(19807), user_minv.ToString());
                if (ret != null)
                {
                    double temp = user_minv;
                    if (double.TryParse((string)ret, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        this.user_minv = temp;
                        this.UseUserRange = true;
                    }
                }

                ret = VInput.ShowInputDialog(Valralio.Objects.ExtensionMethods.eia(19779), Valralio.Objects.ExtensionMethods.eia(19807), user_maxv.ToString());

                if (ret != null)
                {
                    double temp = user_maxv;
                    if (double.TryParse((string)ret, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        this.user_maxv = temp;
                        this.UseUserRange = true;
                    }
                }

                // One recolour after both dialogs, with a palette rebuilt from the new range.
                Plot_Tuning_Map(false, true);
            }
            else if (e.KeyCode == Keys.D4)
            {
                object ret = VInput.ShowInputDialog(Valralio.Objects.ExtensionMethods.eia(19754), Valralio.Objects.ExtensionMethods.eia(19741), box_ratio.ToString());
                if (ret != null)
                {
                    double temp = box_ratio;
                    if (double.TryParse((string)ret, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        // Clamped into 0.2..1, so 0.1 becomes 0.2 and 1.5 becomes 1.
                        if (temp < 0.2) temp = 0.2;
                        else if (temp > 1) temp = 1;
                        box_ratio = temp;
                    }
                }

                // The cell edges depend on the ratio, so a full rebin and rebuild follows.
                PlotMode = 0;
                Plot_Tuning_Map(true, true);
            }
            else if (e.KeyCode == Keys.D6)
            {
                // Cycles through the four palette styles 0 to 3.
                dispMode++;
                if (dispMode > 3) dispMode = 0;
                Plot_Tuning_Map(false, true);
            }
            else if (e.KeyCode == Keys.D7)
            {
                Set_X_Boxes();
            }
            else if (e.KeyCode == Keys.D8)
            {
                Set_Y_Boxes();
            }
            else if (e.KeyCode == Keys.D0)
            {
                // Fits the axes to the grid again.
                lc.BeginUpdate();
                lc.ViewXY.ZoomToFit();
                lc.EndUpdate();
            }


        }
        /// <summary>
        /// Offers the current X breakpoints for editing in one of two forms. The first is a list of
        /// 2 to 32 comma-separated numbers, all of which must parse. The second is
        /// "start-end/step", which generates evenly spaced points. Any accepted input sets max_n
        /// and triggers a full replot. Entries of box_x beyond the new max_n are left as they were
        /// but are no longer read.
        /// </summary>
        void Set_X_Boxes()
        {
            string default_string = "";
            for (int i = 0; i < max_n; i++)
            {
                default_string += box_x[i].ToString();
                if (i < max_n - 1)
                {
                    default_string += Valralio.Objects.ExtensionMethods.eia(18288);
                }
            }

            // The limit 32 is inserted into the prompt text.
            object s = VInput.ShowInputDialog(Valralio.Objects.ExtensionMethods.eia(19725) + 32 + Valralio.Objects.ExtensionMethods.eia(19718), Valralio.Objects.ExtensionMethods.eia(13037), default_string);
            if (s != null)
            {
                string[] splits = ((string)s).Split(new char[] { ',' });
                if (splits.Length > 1 && splits.Length <= 32)
                {
                    double[] candidates = new double[splits.Length];
                    int parsed_count = 0;
                    for (int i = 0; i < splits.Length; i++)
                    {
                        if (double.TryParse(splits[i], System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out candidates[i]))
                        {
                            parsed_count++;
                        }
                    }

                    // All or nothing: a single bad entry leaves the breakpoints unchanged.
                    if (parsed_count == splits.Length)
                    {
                        for (int i = 0; i < splits.Length; i++)
                        {
                            box_x[i] = candidates[i];
                        }
                        max_n = candidates.Length;
                        Plot_Tuning_Map(true, true);
                    }
                }
                else // Single line single word
                {
                    // A single token, or a list too long for the first form, is tried as a range.
                    // Splitting on '-' means a negative start gives three parts and is rejected.
                    string[] splits2 = ((string)s).Split(new char[] { '/' });

                    if (splits2.Length == 2)
                    {
                        string step_text = splits2[1].Trim();

                        string[] splits3 = splits2[0].Split(new char[] { '-' });

                        if (splits3.Length == 2)
                        {
                            double step = 1.0;
                            double start = 0;
                            double end = 100.0;

                            if (double.TryParse(step_text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out step))
                            {
                                if (double.TryParse(splits3[0].Trim(), System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out start))
                                {
                                    if (double.TryParse(splits3[1].Trim(), System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out end))
                                    {
                                        // The span divided by the step must lie in [0, 32), which
                                        // allows at most 32 points. "0-100/3" gives 33.3 and is
                                        // rejected.
                                        if ((end - start) / step >= 0 && (end - start) / step < 32)
                                        {
                                            // The quotient is truncated. "1000-6000/500" gives 10,
                                            // so there are 11 points from 1000 to 6000. "0-100/30"
                                            // gives 3.33, so there are 4 points (0, 30, 60, 90)
                                            // and 100 is not reached.
                                            max_n = (int)((end - start) / step) + 1;

                                            for (int i = 0; i < max_n; i++)
                                            {
                                                box_x[i] = start + (step) * i;
                                            }
                                            Plot_Tuning_Map(true, true);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The Y counterpart of Set_X_Boxes. It accepts 2 to 24 comma-separated values, or a range
        /// of at most 24 points written into box_y and max_n2.
        /// </summary>
        void Set_Y_Boxes()
        {

            string default_string = "";
            for (int i = 0; i < max_n2; i++)
            {
                default_string += box_y[i].ToString();
                if (i < max_n2 - 1)
                {
                    default_string += Valralio.Objects.ExtensionMethods.eia(18288);
                }
            }

            // The limit 24 is inserted into the prompt text.
            object s = VInput.ShowInputDialog(Valralio.Objects.ExtensionMethods.eia(19725) + 24 + Valralio.Objects.ExtensionMethods.eia(12994), Valralio.Objects.ExtensionMethods.eia(13037), default_string);
            if (s != null)
            {
                string[] splits = ((string)s).Split(new char[] { ',' });
                if (splits.Length > 1 && splits.Length <= 24)
                {
                    double[] candidates = new double[splits.Length];
                    int parsed_count = 0;
                    for (int i = 0; i < splits.Length; i++)
                    {
                        if (double.TryParse(splits[i], System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out candidates[i]))
                        {
                            parsed_count++;
                        }
                    }

                    if (parsed_count == splits.Length)
                    {
                        for (int i = 0; i < splits.Length; i++)
                        {
                            box_y[i] = candidates[i];
                        }
                        max_n2 = candidates.Length;
                        Plot_Tuning_Map(true, true);
                    }
                }
                else // Single line single word
                {
                    string[] splits2 = ((string)s).Split(new char[] { '/' });

                    if (splits2.Length == 2)
                    {
                        string step_text = splits2[1].Trim();

                        string[] splits3 = splits2[0].Split(new char[] { '-' });

                        if (splits3.Length == 2)
                        {
                            double step = 1.0;
                            double start = 0;
                            double end = 100.0;

                            if (double.TryParse(step_text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out step))
                            {
                                if (double.TryParse(splits3[0].Trim(), System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out start))
                                {
                                    if (double.TryParse(splits3[1].Trim(), System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out end))
                                    {
                                        // For example, "20-100/10" gives a quotient of 8, so
                                        // max_n2 becomes 9, with breakpoints 20, 30, ..., 100.
                                        if ((end - start) / step >= 0 && (end - start) / step < 24)
                                        {
                                            max_n2 = (int)((end - start) / step) + 1;
                                            for (int i = 0; i < max_n2; i++)
                                            {
                                                box_y[i] = start + (step) * i;
                                            }
                                            Plot_Tuning_Map(true, true);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
