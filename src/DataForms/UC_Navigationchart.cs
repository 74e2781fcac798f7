/*
 * Draws an RPM trace and one speed-like channel against time or distance, with a green band and
 * two draggable markers that select a range. Dragging the markers or the band publishes a
 * DataRangeChangedMessage carrying the nearest sample indices. A DataRangeChangedMessage published
 * by another panel moves the band instead. A LapSelectionChangedMessage switches between the
 * normal layout (setup_chart) and a compare layout (setup_chart_for_comparison), which shows the
 * selected green lap and, if distinct, the red lap on its own X axis and Y segment. Every setup
 * rebuilds the chart from compare_active, distance_mode and theme, and chart_ready gates all
 * message traffic until a setup with data has finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Docking;
using Valralio.Data;
using Valralio.Data.Messages;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.SeriesXY;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.Views.ViewXY;
using Valralio.Shared.PublishSubscribe;
using static Valralio.Data.DataModel;


namespace Valralio.DataForms
{
	/// <summary>
	/// Every setup path clears and rebuilds the chart's collections, so the positions in them are
	/// the contract between methods: band 0 is the green window and band 1 the red one, marker 0 is
	/// the start edge and marker 1 the finish edge, series 0 is RPM and series 1 the speed-like
	/// channel, and Y axes 2 and 3 exist only in a two-lap comparison.
	/// </summary>
	public class UC_Navigationchart : UC_BaseData
	{
		#region Constructor & Methods

		/// <summary>
		/// If _data is still null when this runs, setup_chart builds only axes and bands and leaves
		/// chart_ready false, so both message handlers ignore traffic until the Data setter
		/// supplies a model and rebuilds.
		/// </summary>
		public UC_Navigationchart(PublisherSubscriber pubSub, IChildFormRequests parentinterface, ref DockPanel parentpanel, int initial_theme) : base(pubSub, parentinterface, ref parentpanel)
		{
			InitializeComponent();

			theme = initial_theme;

			// Subscribe to actions:
            this.Subscribe<DataRangeChangedMessage>(Subscriptions_DataRangeChangedMessage);
			this.Subscribe<LapSelectionChangedMessage>(Subscriptions_LapSelectionChangedMessage);

			setup_chart();
		}

		/// <summary>
		/// Sets the display theme.
		/// </summary>
		/// <param name="theme">The display theme</param>
		public override void Set_Theme(int theme)
		{
			// Colours are fixed into axes, series, bands and markers during setup, so a theme
			// change has to rebuild whichever layout is currently active rather than recolour in
			// place.
			this.theme = theme;
			if (compare_active == false)
			{
				setup_chart();
			}
			else
			{
				setup_chart_for_comparison();
			}
		}

		/// <summary>
		/// Initializes the chart.
		/// </summary>
		private void setup_chart()
		{
			// Cleared first so that any message arriving while the collections are half rebuilt is
			// ignored; it is set true again only at the end, and only if _data is non-null.
			chart_ready = false;
			// Batches every change below into one redraw; the matching EndUpdate is near the end
			// of the method, and the method has no early return between them.
			_chart.BeginUpdate();

			// Set theme:
			if (theme == 0)
			{
				// Theme 0 selects dark; any other value selects light.
				_chart.ColorTheme = ColorTheme.Dark;
			}
			else
			{
				_chart.ColorTheme = ColorTheme.Light;
			}

			_chart.ViewXY.AxisLayout.AutoAdjustMargins = true;
			_chart.ViewXY.AxisLayout.XAxisTitleAutoPlacement = false;
			_chart.ViewXY.AxisLayout.YAxisTitleAutoPlacement = false;

			// Title:
			_chart.Title.Align = ChartTitleAlignment.LeftTop;
			_chart.Title.Offset.Y += 15;
			_chart.Title.Font = new System.Drawing.Font(_chart.Title.Font.FontFamily, 10.0f);
			_chart.Title.Text = lang.language_entry(LanguageIndex.NAVIGATE_TITLE) + ":";
			_chart.Title.Visible = false;

			Font font8 = new Font("Segoe UI Semilight", 8f, FontStyle.Regular);

			// X axis:
			_chart.ViewXY.XAxes.Clear();

			// The normal layout has exactly one X axis, so every conversion in this method goes
			// through XAxes[0].
			AxisX xdistance = new AxisX(_chart.ViewXY);
			// Scroll mode needs to be none when we are using a single axis, otherwise when we zoom
			// into certain locations on the chart we lose control of the mouse
			xdistance.Units.MouseHighlight = MouseOverHighlight.None;
			// In time mode the axis holds DateTime values, and the samples are converted with
			// DateTimeToAxisValue. In distance mode the raw distance column is plotted as plain
			// numbers.
			if (!distance_mode)
			{
				xdistance.ValueType = AxisValueType.DateTime;
				xdistance.Units.Text = lang.language_entry(LanguageIndex.AXIS_TIME) + ":";
				xdistance.AutoFormatLabels = true;
			}
			else
			{
				xdistance.ValueType = AxisValueType.Number;
				xdistance.Units.Text = lang.language_entry(LanguageIndex.AXIS_DISTANCE) + ":";
				xdistance.AutoFormatLabels = true;
			}

			xdistance.ScrollMode = XAxisScrollMode.None;
			xdistance.Title.Visible = false;
			xdistance.LabelTicksGap = 0;
			xdistance.LabelsPosition = Alignment.AfterLine;
			xdistance.LabelsFont = font8;

			xdistance.Units.Visible = false;
			xdistance.Units.VerticalAlign = XAxisTitleAlignmentVertical.Bottom;
			// This date origin is the reference point that DateTimeToAxisValue and
			// AxisValueToDateTime use, so every conversion of a sample, run boundary or label must
			// go through an axis configured this way.
			xdistance.DateOriginDay = 1;
			xdistance.DateOriginMonth = 1;
			xdistance.DateOriginYear = 2010;
			_chart.ViewXY.XAxes.Add(xdistance);
			_chart.ViewXY.XAxes[0].Visible = true;

			// Y axes:
			_chart.ViewXY.AxisLayout.YAxesLayout = YAxesLayout.Stacked;
			// Stacked Y axes share the full plot height, with the single X axis below the primary
			// stack.
			_chart.ViewXY.AxisLayout.XAxisAutoPlacement = XAxisAutoPlacement.BelowPrimaryAxisStack;
			_chart.ViewXY.YAxes.Clear();
			_chart.ViewXY.AxisLayout.YAxisAutoPlacement = YAxisAutoPlacement.OppositeToXAxis;
			// YAxes[0] carries RPM, and the RPM series below binds to it by index.
			AxisY aylabelleft = new AxisY(_chart.ViewXY);
			aylabelleft.LabelsFont = font8;
			aylabelleft.AutoDivSeparationPercent = 5;
			aylabelleft.AllowAutoYFit = true;
			aylabelleft.Alignment = AlignmentHorizontal.Left;
			aylabelleft.LabelTicksGap = 0.0f;
			aylabelleft.Units.Visible = true;
			aylabelleft.Units.Text = lang.language_entry(LanguageIndex.AXIS_RPM) + ":";
			aylabelleft.Units.VerticalAlign = YAxisTitleAlignmentVertical.Top;
			aylabelleft.Units.HorizontalAlign = YAxisTitleAlignmentHorizontal.Right;
			aylabelleft.Units.DistanceToAxis = 5;
			_chart.ViewXY.YAxes.Add(aylabelleft);

			// YAxes[1] starts with a ground speed label, but the channel search below overwrites
			// its text, or hides it when no speed-like channel is assigned.
			AxisY axselecteditemright = new AxisY(_chart.ViewXY);
			axselecteditemright.LabelsFont = font8;
			axselecteditemright.AutoDivSeparationPercent = 5;
			axselecteditemright.AllowAutoYFit = true;
			axselecteditemright.Alignment = AlignmentHorizontal.Left;
			axselecteditemright.LabelTicksGap = 0.0f;
			axselecteditemright.Units.Visible = true;
			axselecteditemright.Units.Text = lang.language_entry(LanguageIndex.AXIS_GROUND_SPEED);
			axselecteditemright.Units.VerticalAlign = YAxisTitleAlignmentVertical.Top;
			axselecteditemright.Units.HorizontalAlign = YAxisTitleAlignmentHorizontal.Left;
			axselecteditemright.Units.DistanceToAxis = 30;
			_chart.ViewXY.YAxes.Add(axselecteditemright);

			// These axis colours match the line colours chosen for the two series below: yellow
			// and red on dark, black and purple on light.
			if (_chart.ColorTheme == ColorTheme.Dark)
			{
				_chart.ViewXY.YAxes[0].MajorDivTickStyle.Color = Color.White;
				_chart.ViewXY.YAxes[0].MinorDivTickStyle.Color = Color.Gray;
				_chart.ViewXY.YAxes[0].Title.Visible = false;
				_chart.ViewXY.YAxes[0].AxisColor = Color.Yellow;
				_chart.ViewXY.YAxes[0].LabelsColor = Color.Yellow;
				_chart.ViewXY.YAxes[0].Units.Color = Color.Yellow;
				_chart.ViewXY.YAxes[1].MajorDivTickStyle.Color = Color.White;
				_chart.ViewXY.YAxes[1].MinorDivTickStyle.Color = Color.Gray;
				_chart.ViewXY.YAxes[1].Title.Visible = false;
				_chart.ViewXY.YAxes[1].AxisColor = Color.Red;
				_chart.ViewXY.YAxes[1].LabelsColor = Color.Red;
				_chart.ViewXY.YAxes[1].Units.Color = Color.Red;
			}
			else
			{
				_chart.ViewXY.YAxes[0].MajorDivTickStyle.Color = Color.Black;
				_chart.ViewXY.YAxes[0].MinorDivTickStyle.Color = Color.DarkGray;
				_chart.ViewXY.YAxes[0].Title.Visible = false;
				_chart.ViewXY.YAxes[0].AxisColor = Color.Black;
				_chart.ViewXY.YAxes[0].LabelsColor = Color.Black;
				_chart.ViewXY.YAxes[0].Units.Color = Color.Black;
				_chart.ViewXY.YAxes[1].MajorDivTickStyle.Color = Color.Black;
				_chart.ViewXY.YAxes[1].MinorDivTickStyle.Color = Color.DarkGray;
				_chart.ViewXY.YAxes[1].Title.Visible = false;
				_chart.ViewXY.YAxes[1].AxisColor = Color.Purple;
				_chart.ViewXY.YAxes[1].LabelsColor = Color.Purple;
				_chart.ViewXY.YAxes[1].Units.Color = Color.Purple;
			}

			// Selection window:
			_chart.ViewXY.Bands.Clear();
			// Band 0 is the green selection window. Its ValuesChanged handler refreshes the labels
			// and publishes the new range through updateOthers.
			Band band = new Band();
			band.Fill.Color = Color.FromArgb(100, 0, 255, 0);
			band.Fill.GradientColor = Color.FromArgb(100, 0, 255, 0);
			band.Binding = AxisBinding.XAxis;
			band.MouseHighlight = MouseOverHighlight.WeakenOtherItems;
			band.Behind = true;
			if (theme == 0)
			{
				band.Title.Color = System.Drawing.Color.White;
			}
			else
			{
				band.Title.Color = System.Drawing.Color.Black;
			}
			band.Title.Text = lang.language_entry(LanguageIndex.NAVIGATE_TIME) + ":";
			band.Title.Visible = true;
			band.Title.VerticalAlign = AlignmentVertical.Top;
			band.Title.HorizontalAlign = AlignmentHorizontal.Left;
			band.Title.MouseInteraction = false;
			band.Title.MouseHighlight = MouseOverHighlight.None;
			band.ValuesChanged -= _band_ValuesChanged;
			band.ValuesChanged += _band_ValuesChanged;
			_chart.ViewXY.Bands.Add(band);

			// The red band is added but hidden in this layout, so the band collection always has
			// the same two positions whichever layout built it.
			Band band2 = new Band();
			band2.Fill.Color = Color.FromArgb(100, 255, 0, 0);
			band2.Fill.GradientColor = Color.FromArgb(100, 255, 0, 0);
			band2.Binding = AxisBinding.XAxis;
			band2.MouseHighlight = MouseOverHighlight.WeakenOtherItems;
			band2.Behind = true;
			if (theme == 0)
			{
				band2.Title.Color = System.Drawing.Color.White;
			}
			else
			{
				band2.Title.Color = System.Drawing.Color.Black;
			}
			band2.Title.Text = lang.language_entry(LanguageIndex.NAVIGATE_TIME) + ":";
			band2.Title.Visible = false;
			band2.Title.VerticalAlign = AlignmentVertical.Top;
			band2.Title.HorizontalAlign = AlignmentHorizontal.Left;
			band2.Title.MouseInteraction = false;
			band2.Title.MouseHighlight = MouseOverHighlight.None;
			band2.ValuesChanged -= _band_ValuesChanged;
			band2.ValuesChanged += _band_ValuesChanged;
            band2.Visible = false;
			_chart.ViewXY.Bands.Add(band2);

			// Data:
			if (_data != null)
			{
				// RPM Data:
				_chart.ViewXY.PointLineSeries.Clear();
				// The RPM series must be added first. updateOthers and the DataRangeChangedMessage
				// handler both read PointLineSeries[0] and expect the RPM samples there.
				PointLineSeries plsRPM = new PointLineSeries(_chart.ViewXY, _chart.ViewXY.XAxes[0], _chart.ViewXY.YAxes[0]); // primary axis
				plsRPM.MouseInteraction = false;
				plsRPM.LineVisible = true;
				plsRPM.LineStyle.Width = 2.0f;
				if (_chart.ColorTheme == ColorTheme.Dark)
				{
					plsRPM.LineStyle.Color = System.Drawing.Color.Yellow;
				}
				else
				{
					plsRPM.LineStyle.Color = System.Drawing.Color.Black;
				}

				if (_data != null)
				{
					// The X values are built one by one from the model's time column, converted
					// through XAxes[0], so they share that axis's date origin.
					double[] temp_rpm_col = _data.Get_Column_by_Function(func.rpm);
					double[] temp_time_col;
					if (!distance_mode)
					{
						DateTime[] temp_rpm_time_col = _data.Get_Time_Column();
						temp_time_col = new double[temp_rpm_time_col.Length];
						for (int i = 0; i < temp_time_col.Length; i++)
						{
							temp_time_col[i] = (_chart.ViewXY.XAxes[0].DateTimeToAxisValue(temp_rpm_time_col[i]));
						}
					}
					else
					{
						temp_time_col = _data.Get_Distance_Column();
					}
					plsRPM.AddPoints(temp_time_col, temp_rpm_col, false);
					_chart.ViewXY.PointLineSeries.Add(plsRPM);
				}

				// Speed Data:
				PointLineSeries plsSpeed = new PointLineSeries(_chart.ViewXY, _chart.ViewXY.XAxes[0], _chart.ViewXY.YAxes[1]); // primary axis
				plsSpeed.MouseInteraction = false;
				plsSpeed.LineVisible = true;
				plsSpeed.LineStyle.Width = 2.0f;
				if (_chart.ColorTheme == ColorTheme.Dark)
				{
					plsSpeed.LineStyle.Color = System.Drawing.Color.Red;
				}
				else
				{
					plsSpeed.LineStyle.Color = System.Drawing.Color.Purple;
				}
				if (_data != null)
				{
					double[] temp_sp_col;
					// speed can be any one of the following functions, check each in turn until one is bound
					// to a channel regardless of whether it is derived from it or has explicit column mapping
					if (_data.Check_if_Function_is_Assigned(func.ground_speed))
					{
						temp_sp_col = _data.Get_Column_by_Function(func.ground_speed);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_GROUND_SPEED);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned(func.drive_speed))
					{
						temp_sp_col = _data.Get_Column_by_Function(func.drive_speed);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_DRIVE_SPEED);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned(func.FL_wheel_speed))
					{
						temp_sp_col = _data.Get_Column_by_Function(func.FL_wheel_speed);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_FL_WHEEL_SPEED);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned(func.FR_wheel_speed))
					{
						temp_sp_col = _data.Get_Column_by_Function(func.FR_wheel_speed);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_FR_WHEEL_SPEED);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned(func.RL_wheel_speed))
					{
						temp_sp_col = _data.Get_Column_by_Function(func.RL_wheel_speed);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_RL_WHEEL_SPEED);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned(func.RR_wheel_speed))
					{
						temp_sp_col = _data.Get_Column_by_Function(func.RR_wheel_speed);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_RR_WHEEL_SPEED);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned(func.map1))
					{
						temp_sp_col = _data.Get_Column_by_Function(func.map1);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_MAP1);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned(func.tps1))
					{
						temp_sp_col = _data.Get_Column_by_Function(func.tps1);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_TPS1);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else
					{
						// When none of these channels is assigned, a single Y value of 0.0 is
						// supplied and the right axis is hidden with an empty label.
						temp_sp_col = new double[1] {0.0};
						_chart.ViewXY.YAxes[1].Units.Text = "";
						_chart.ViewXY.YAxes[1].Visible = false;
					}

					double[] temp_time_col;
					if(!distance_mode)
					{
						DateTime[] temp_sp_time_col = _data.Get_Time_Column();
						temp_time_col = new double[temp_sp_time_col.Length];
						for (int i = 0; i < temp_time_col.Length; i++)
						{
							temp_time_col[i] = (_chart.ViewXY.XAxes[0].DateTimeToAxisValue(temp_sp_time_col[i]));
						}
					}
					else
					{
						temp_time_col = _data.Get_Distance_Column();
					}

					plsSpeed.AddPoints(temp_time_col, temp_sp_col, false);
					_chart.ViewXY.PointLineSeries.Add(plsSpeed);
				}

				// OFF_CENTRE is the marker symbol width and VERT_ADJUST its height. Integer
				// division gives offsets of -(11/2) = -5 for the start marker and +5 for the
				// finish marker, which push the two symbols to opposite sides of their X value.
				int OFF_CENTRE = 11;
				int VERT_ADJUST = 15;

				// Event Marker for Window:
				_chart.ViewXY.ChartEventMarkers.Clear();
				// The start marker must be added before the finish marker. cem_MovedByMouse,
				// Focus_Markers and text_from_numerics all treat marker 0 as the band's begin and
				// marker 1 as its end.
				ChartEventMarker cemStart = new ChartEventMarker();
				cemStart.VerticalPosition = ChartEventMarkerVerticalPosition.Bottom;
				cemStart.Symbol.BitmapImage = ChartTools.ImageFromResource("check_box_16x16.png", System.Reflection.Assembly.GetExecutingAssembly());
				cemStart.Symbol.BitmapAlphaLevel = 200;
				cemStart.Symbol.BitmapImageTintColor = Color.FromArgb(255, 150, 255, 150);
				cemStart.MouseHighlight = MouseOverHighlight.WeakenOtherItems;
				cemStart.Symbol.Shape = Shape.RectangleRotated;
				cemStart.Symbol.Width = OFF_CENTRE;
				cemStart.Symbol.Height = VERT_ADJUST;
				cemStart.Offset.X = -(OFF_CENTRE/2);
				cemStart.Label.Shadow.Style = TextShadowStyle.Fast;
				cemStart.Label.HorizontalAlign = AlignmentHorizontal.Left;

				if (_chart.ColorTheme == ColorTheme.Dark)
				{
					cemStart.Label.Color = Color.White;
				}
				else
				{
					cemStart.Label.Color = Color.Black;
				}

				// Both markers share one handler, which tells them apart by comparing the sender
				// with the marker collection's entries.
				cemStart.MovedByMouse -= cem_MovedByMouse;
				cemStart.MovedByMouse += cem_MovedByMouse;
				_chart.ViewXY.ChartEventMarkers.Add(cemStart);

				ChartEventMarker cemFinish = new ChartEventMarker();
				cemFinish.VerticalPosition = ChartEventMarkerVerticalPosition.Bottom;
				cemFinish.Symbol.BitmapImage = ChartTools.ImageFromResource("check_box_16x16.png", System.Reflection.Assembly.GetExecutingAssembly());
				cemFinish.Symbol.BitmapAlphaLevel = 200;
				cemFinish.Symbol.BitmapImageTintColor = Color.FromArgb(255, 150, 255, 150);
				cemFinish.MouseHighlight = MouseOverHighlight.WeakenOtherItems;
				cemFinish.Symbol.Shape = Shape.RectangleRotated;
				// Rotating the finish symbol by 180 degrees mirrors it relative to the start
				// symbol, so the two point in opposite directions.
				cemFinish.Symbol.Angle = 180;
				cemFinish.Symbol.Width = OFF_CENTRE;
				cemFinish.Symbol.Height = VERT_ADJUST;
				cemFinish.Offset.X = OFF_CENTRE / 2;
				cemFinish.Label.Shadow.Style = TextShadowStyle.Fast;
				cemFinish.MovedByMouse -= cem_MovedByMouse;
				cemFinish.MovedByMouse += cem_MovedByMouse;
				cemFinish.Label.HorizontalAlign = AlignmentHorizontal.Left;

				if (_chart.ColorTheme == ColorTheme.Dark)
				{
					cemFinish.Label.Color = Color.White;
				}
				else
				{
					cemFinish.Label.Color = Color.Black;
				}

				_chart.ViewXY.ChartEventMarkers.Add(cemFinish);
			}

			// Misc:
			_chart.ViewXY.LegendBoxes[0].Visible = false;
			// With scrolling, zooming, panning and mouse-wheel actions all disabled, the X range
			// stays fitted to the whole recording, so band and marker values always map onto the
			// full data set.
			_chart.ViewXY.XAxes[0].MouseScrolling = false; // get rid of the ability to scroll the axis when we have bands in a single axis layout
			_chart.ViewXY.XAxes[0].ZoomingEnabled = false;
			_chart.ViewXY.XAxes[0].PanningEnabled = false;
			_chart.ViewXY.YAxes[0].MouseScrolling = false; // get rid of the ability to scroll the axis when we have bands in a single axis layout
			_chart.ViewXY.YAxes[0].ZoomingEnabled = false;
			_chart.ViewXY.YAxes[0].PanningEnabled = false;
			_chart.ViewXY.ZoomPanOptions.MouseWheelZooming = MouseWheelZooming.None; // no zooming with the mouse wheel
			// ZoomToFit has to run before Focus_Markers. The band is then placed at the fitted
			// Minimum and Maximum, so it initially covers everything.
			_chart.ViewXY.ZoomToFit();
			_chart.ViewXY.ZoomPanOptions.LeftMouseButtonAction = MouseButtonAction.None;
			_chart.ViewXY.ZoomPanOptions.RightMouseButtonAction = MouseButtonAction.None;
			_chart.ViewXY.ZoomPanOptions.AxisMouseWheelAction = AxisMouseWheelAction.None;
			Focus_Markers(_chart.ViewXY.XAxes[0].Minimum, _chart.ViewXY.XAxes[0].Maximum);

			_chart.EndUpdate();
			// Without data there are no series or markers, so the chart stays marked not ready and
			// the message handlers keep returning early.
			if (_data != null)
			{
				chart_ready = true;
			}
		}

		/// <summary>
		/// Initializes the chart in compare mode 
		/// </summary>
		private void setup_chart_for_comparison()
		{
			// The same readiness protocol as setup_chart applies: handlers are blocked until the
			// compare layout is fully rebuilt with data.
			chart_ready = false;
			_chart.BeginUpdate();

			// Set theme:
			if (theme == 0)
			{
				_chart.ColorTheme = ColorTheme.Dark;
			}
			else
			{
				_chart.ColorTheme = ColorTheme.Light;
			}

			// this can be known internally
			definite_a_index = _data.Get_Session_Index(start_lap_index);
			// The rest of the compare layout depends on one test. Only when both session indices
			// are found (neither is -1) and they differ does the chart split into two Y segments
			// with a second X axis.
			definite_b_index = _data.Get_Session_Index(finish_lap_index);

			// AXES:
			_chart.ViewXY.AxisLayout.AutoAdjustMargins = true;
			_chart.ViewXY.AxisLayout.XAxisTitleAutoPlacement = false;
			_chart.ViewXY.AxisLayout.YAxisTitleAutoPlacement = false;

			// Title:
			_chart.Title.Align = ChartTitleAlignment.LeftTop;
			_chart.Title.Offset.Y += 15;
			_chart.Title.Font = new System.Drawing.Font(_chart.Title.Font.FontFamily, 10.0f);
			_chart.Title.Text = lang.language_entry(LanguageIndex.NAVIGATE_TITLE) + ":";
			_chart.Title.Visible = false;

			Font font8 = new Font("Segoe UI Semilight", 8f, FontStyle.Regular);

			// setup_axis must run first, because setup_Y_axes toggles XAxes[1] visibility and
			// setup_second_Y_axes binds to XAxes[1].
			setup_axis();
			setup_Y_axes();

			// DATA:
			if (_data != null)
			{
				// In compare mode the bands are built with MoveByMouse off and no ValuesChanged
				// handler, and the event markers are cleared but never re-added. Nothing in this
				// layout can be dragged, and text_from_numerics leaves the labels alone.
				setup_bands();

				// Clear previous event markers:
				_chart.ViewXY.ChartEventMarkers.Clear();

				// RPM Data:
				_chart.ViewXY.PointLineSeries.Clear();
				PointLineSeries plsRPM = new PointLineSeries(_chart.ViewXY, _chart.ViewXY.XAxes[0], _chart.ViewXY.YAxes[0]); // primary axis
				plsRPM.MouseInteraction = false;
				plsRPM.LineVisible = true;
				plsRPM.LineStyle.Width = 2.0f;
				if (_chart.ColorTheme == ColorTheme.Dark)
				{
					plsRPM.LineStyle.Color = System.Drawing.Color.Yellow;
				}
				else
				{
					plsRPM.LineStyle.Color = System.Drawing.Color.Black;
				}

				if (_data != null)
				{
					// The first lap's RPM is fetched per session for start_lap_index and plotted
					// on XAxes[0] against YAxes[0].
					double[] temp_rpm_col = _data.Get_Column_by_Function_for_Session(func.rpm, start_lap_index);
					double[] temp_time_col;
					if (!distance_mode)
					{
						DateTime[] temp_sp_time_col = _data.Get_Time_Column_for_Session(start_lap_index);
						temp_time_col = new double[temp_sp_time_col.Length];
						for (int i = 0; i < temp_time_col.Length; i++)
						{
							temp_time_col[i] = (_chart.ViewXY.XAxes[0].DateTimeToAxisValue(temp_sp_time_col[i]));
						}
					}
					else
					{
						temp_time_col = _data.Get_Distance_Column_for_Session(start_lap_index);
					}

					// Records the green lap's first and last X value. The time or distance column
					// therefore has to hold at least one entry, because both index 0 and Length-1
					// are read.
					axis_start = temp_time_col[0];
					axis_finish = temp_time_col[temp_time_col.Length - 1];

					plsRPM.AddPoints(temp_time_col, temp_rpm_col, true);
					_chart.ViewXY.PointLineSeries.Add(plsRPM);
				}

				// Speed Data:
				PointLineSeries plsSpeed = new PointLineSeries(_chart.ViewXY, _chart.ViewXY.XAxes[0], _chart.ViewXY.YAxes[1]); // primary axis
				plsSpeed.MouseInteraction = false;
				plsSpeed.LineVisible = true;
				plsSpeed.LineStyle.Width = 2.0f;
				if (_chart.ColorTheme == ColorTheme.Dark)
				{
					plsSpeed.LineStyle.Color = System.Drawing.Color.Red;
				}
				else
				{
					plsSpeed.LineStyle.Color = System.Drawing.Color.Purple;
				}
				if (_data != null)
				{
					double[] temp_sp_col;
					// speed can be any one of the following functions, check each in turn until one is bound
					// to a channel regardless of whether it is derived from it or has explicit column mapping
					if (_data.Check_if_Function_is_Assigned_for_Lap(func.ground_speed, start_lap_index))
					{
						temp_sp_col = _data.Get_Column_by_Function_for_Session(func.ground_speed, start_lap_index);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_GROUND_SPEED);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned_for_Lap(func.drive_speed, start_lap_index))
					{
						temp_sp_col = _data.Get_Column_by_Function_for_Session(func.drive_speed, start_lap_index);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_DRIVE_SPEED);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned_for_Lap(func.FL_wheel_speed, start_lap_index))
					{
						temp_sp_col = _data.Get_Column_by_Function_for_Session(func.FL_wheel_speed, start_lap_index);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_FL_WHEEL_SPEED);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned_for_Lap(func.FR_wheel_speed, start_lap_index))
					{
						temp_sp_col = _data.Get_Column_by_Function_for_Session(func.FR_wheel_speed, start_lap_index);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_FR_WHEEL_SPEED);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned_for_Lap(func.RL_wheel_speed, start_lap_index))
					{
						temp_sp_col = _data.Get_Column_by_Function_for_Session(func.RL_wheel_speed, start_lap_index);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_RL_WHEEL_SPEED);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned_for_Lap(func.RR_wheel_speed, start_lap_index))
					{
						temp_sp_col = _data.Get_Column_by_Function_for_Session(func.RR_wheel_speed, start_lap_index);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_RR_WHEEL_SPEED);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned_for_Lap(func.map1, start_lap_index))
					{
						temp_sp_col = _data.Get_Column_by_Function_for_Session(func.map1, start_lap_index);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_MAP1);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else if (_data.Check_if_Function_is_Assigned_for_Lap(func.tps1, start_lap_index))
					{
						temp_sp_col = _data.Get_Column_by_Function_for_Session(func.tps1, start_lap_index);
						_chart.ViewXY.YAxes[1].Units.Text = lang.language_entry(LanguageIndex.AXIS_TPS1);
						_chart.ViewXY.YAxes[1].Visible = true;
					}
					else
					{
						temp_sp_col = new double[1] { 0.0 };
						_chart.ViewXY.YAxes[1].Units.Text = "";
						_chart.ViewXY.YAxes[1].Visible = false;
					}

					double[] temp_time_col;
					if (!distance_mode)
					{
						DateTime[] temp_sp_time_col = _data.Get_Time_Column_for_Session(start_lap_index);
						temp_time_col = new double[temp_sp_time_col.Length];
						for (int i = 0; i < temp_time_col.Length; i++)
						{
							temp_time_col[i] = (_chart.ViewXY.XAxes[0].DateTimeToAxisValue(temp_sp_time_col[i]));
						}
					}
					else
					{
						temp_time_col = _data.Get_Distance_Column_for_Session(start_lap_index);
					}

					plsSpeed.AddPoints(temp_time_col, temp_sp_col, true);
					_chart.ViewXY.PointLineSeries.Add(plsSpeed);
				}

				// Window:
				if ((definite_a_index != -1 && definite_b_index != -1) && definite_a_index != definite_b_index)
				{
					// Setup second RPM and Speed series:
					setup_second_Y_axes();
				}

				// Move the bands to the selected laps:
				setup_window();
			}

			// Misc:
			_chart.ViewXY.LegendBoxes[0].Visible = false;
			// In this method ZoomToFit runs before the zoom and pan options are disabled. Each
			// axis is then fitted to the series bound to it, so the two laps each fill their own X
			// axis.
			_chart.ViewXY.ZoomToFit();

			_chart.ViewXY.XAxes[0].MouseScrolling = false; // get rid of the ability to scroll the axis when we have bands in a single axis layout
			_chart.ViewXY.XAxes[0].ZoomingEnabled = false;
			_chart.ViewXY.XAxes[0].PanningEnabled = false;
			_chart.ViewXY.YAxes[0].MouseScrolling = false; // get rid of the ability to scroll the axis when we have bands in a single axis layout
			_chart.ViewXY.YAxes[0].ZoomingEnabled = false;
			_chart.ViewXY.YAxes[0].PanningEnabled = false;
			_chart.ViewXY.ZoomPanOptions.MouseWheelZooming = MouseWheelZooming.None; // no zooming with the mouse wheel
			_chart.ViewXY.ZoomPanOptions.LeftMouseButtonAction = MouseButtonAction.None;
			_chart.ViewXY.ZoomPanOptions.RightMouseButtonAction = MouseButtonAction.None;
			_chart.ViewXY.ZoomPanOptions.AxisMouseWheelAction = AxisMouseWheelAction.None;

			_chart.EndUpdate();
			if (_data != null)
			{
				chart_ready = true;
			}
		}

		/// <summary>
		/// Setups the two X axis and set them to visible.
		/// </summary>
		private void setup_axis()
		{
			// AXES:
			_chart.ViewXY.AxisLayout.XAxisTitleAutoPlacement = false;
			_chart.ViewXY.AxisLayout.YAxisTitleAutoPlacement = false;

			// Builds exactly two X axes with identical value type, font and date origin. XAxes[0]
			// carries the green lap and XAxes[1] the red lap, so each lap gets its own X range.
			_chart.ViewXY.XAxes.Clear();

			AxisX xdistance = new AxisX(_chart.ViewXY);
			// Scroll mode needs to be none when we are using a single axis, otherwise when we zoom
			// into certain locations on the chart we lose control of the mouse
			xdistance.Units.MouseHighlight = MouseOverHighlight.None;
			if (!distance_mode)
			{
				xdistance.ValueType = AxisValueType.DateTime;
				xdistance.Units.Text = lang.language_entry(LanguageIndex.AXIS_TIME) + ":";
				xdistance.AutoFormatLabels = true;
			}
			else
			{
				xdistance.ValueType = AxisValueType.Number;
				xdistance.Units.Text = lang.language_entry(LanguageIndex.AXIS_DISTANCE) + ":";
				xdistance.AutoFormatLabels = true;
			}

			xdistance.ScrollMode = XAxisScrollMode.None; 
			xdistance.Title.Visible = false;
			xdistance.LabelTicksGap = 0;
			xdistance.LabelsPosition = Alignment.AfterLine;

			Font font8 = new Font("Segoe UI Semilight", 8f, FontStyle.Regular);

			xdistance.LabelsFont = font8;

			xdistance.Units.Visible = false;
			xdistance.Units.VerticalAlign = XAxisTitleAlignmentVertical.Bottom;
			xdistance.DateOriginDay = 1;
			xdistance.DateOriginMonth = 1;
			xdistance.DateOriginYear = 2010;
			// The two axes are given different Position values (100 here, 0 for the second axis).
			// The first-lap axis uses the same value as the right-hand Y axis in setup_Y_axes.
			xdistance.Position = 100;
			_chart.ViewXY.XAxes.Add(xdistance);
			_chart.ViewXY.XAxes[0].Visible = true;

			// The second axis is configured like the first, so converting the same DateTime
			// through either axis uses the same origin.
			AxisX alternative_xdistance = new AxisX(_chart.ViewXY);
			alternative_xdistance.Units.MouseHighlight = MouseOverHighlight.None;
			if (!distance_mode)
			{
				alternative_xdistance.ValueType = AxisValueType.DateTime;
				alternative_xdistance.Units.Text = lang.language_entry(LanguageIndex.AXIS_TIME) + ":";
				alternative_xdistance.AutoFormatLabels = true;
			}
			else
			{
				alternative_xdistance.ValueType = AxisValueType.Number;
				alternative_xdistance.Units.Text = lang.language_entry(LanguageIndex.AXIS_DISTANCE) + ":";
				alternative_xdistance.AutoFormatLabels = true;
				alternative_xdistance.Units.VerticalAlign = XAxisTitleAlignmentVertical.Bottom;
			}

			alternative_xdistance.ScrollMode = XAxisScrollMode.None; 
			alternative_xdistance.Title.Visible = false;
			alternative_xdistance.LabelTicksGap = 0;
			alternative_xdistance.LabelsPosition = Alignment.AfterLine;

			alternative_xdistance.LabelsFont = font8;

			alternative_xdistance.Units.Visible = false;
			alternative_xdistance.Units.VerticalAlign = XAxisTitleAlignmentVertical.Bottom;
			alternative_xdistance.Position = 0;
			alternative_xdistance.DateOriginDay = 1;
			alternative_xdistance.DateOriginMonth = 1;
			alternative_xdistance.DateOriginYear = 2010;
			_chart.ViewXY.XAxes.Add(alternative_xdistance);
			// Left visible here; setup_Y_axes hides it again when there is only one distinct lap
			// to show.
			_chart.ViewXY.XAxes[1].Visible = true;
		}

		/// <summary>
		/// Setups the Y axes in compare mode. Treated as a single X axis but two segmented Y axes
		/// </summary>
		private void setup_Y_axes()
		{
			_chart.ViewXY.YAxes.Clear();

			// Y axis placement is switched to Primary for the compare layout, replacing the
			// OppositeToXAxis placement used by setup_chart.
			_chart.ViewXY.AxisLayout.YAxisAutoPlacement = YAxisAutoPlacement.Primary;


			Font font8 = new Font("Segoe UI Semilight", 8f, FontStyle.Regular);

			// If the a index and b index are different:
			if ((definite_a_index != -1 && definite_b_index != -1) && definite_a_index != definite_b_index)
			{
				_chart.ViewXY.AxisLayout.YAxesLayout = YAxesLayout.SegmentedStacked;
				_chart.ViewXY.AxisLayout.AutoShrinkSegmentsGap = true;
				_chart.ViewXY.AxisLayout.SegmentsGap = 4;
				_chart.ViewXY.AxisLayout.XAxisAutoPlacement = XAxisAutoPlacement.BelowSecondaryAxisStack;
				_chart.ViewXY.XAxes[1].Visible = true;
				_chart.ViewXY.AxisLayout.Segments.Clear();
				for (int i = 0; i < 2; i++)
				{
					YAxisSegment segment = new YAxisSegment();
					segment.Height = 100;
					_chart.ViewXY.AxisLayout.Segments.Add(segment);
				}
			}
			else
			{
				_chart.ViewXY.XAxes[1].Visible = false;
				_chart.ViewXY.AxisLayout.XAxisAutoPlacement = XAxisAutoPlacement.BelowPrimaryAxisStack;
				_chart.ViewXY.AxisLayout.YAxesLayout = YAxesLayout.Stacked;
			}

			AxisY aylabelleft = new AxisY(_chart.ViewXY);

			aylabelleft.LabelsFont = font8;
			aylabelleft.AutoDivSeparationPercent = 5;
			aylabelleft.AllowAutoYFit = true;
			aylabelleft.Alignment = AlignmentHorizontal.Left;
			aylabelleft.LabelTicksGap = 0.0f;
			aylabelleft.Units.Visible = true;
			aylabelleft.Units.Text = lang.language_entry(LanguageIndex.AXIS_RPM) + ":";
			aylabelleft.Units.VerticalAlign = YAxisTitleAlignmentVertical.Top;
			aylabelleft.Units.HorizontalAlign = YAxisTitleAlignmentHorizontal.Right;
			aylabelleft.Units.DistanceToAxis = 5;
			aylabelleft.Position = 0; // axis is positioned on the left side of the chart

			// Both first-lap axes go into segment 0. Their order in YAxes (RPM at 0, speed at 1)
			// matches the series bindings in setup_chart_for_comparison.
			aylabelleft.SegmentIndex = 0;
			_chart.ViewXY.YAxes.Add(aylabelleft);

			AxisY axselecteditemright = new AxisY(_chart.ViewXY);

			axselecteditemright.LabelsFont = font8;
			axselecteditemright.AutoDivSeparationPercent = 5;
			axselecteditemright.AllowAutoYFit = true;
			axselecteditemright.Alignment = AlignmentHorizontal.Left;
			axselecteditemright.LabelTicksGap = 0.0f;
			axselecteditemright.Units.Visible = true;
			axselecteditemright.Units.Text = lang.language_entry(LanguageIndex.AXIS_GROUND_SPEED);
			axselecteditemright.Units.VerticalAlign = YAxisTitleAlignmentVertical.Top;
			axselecteditemright.Units.HorizontalAlign = YAxisTitleAlignmentHorizontal.Left;
			axselecteditemright.Units.DistanceToAxis = 30;
			axselecteditemright.Position = 100; // axis is positioned on the right side of the chart

			axselecteditemright.SegmentIndex = 0;
			_chart.ViewXY.YAxes.Add(axselecteditemright);

			// Colour theme:
			if (_chart.ColorTheme == ColorTheme.Dark)
			{
				_chart.ViewXY.YAxes[0].MajorDivTickStyle.Color = Color.White;
				_chart.ViewXY.YAxes[0].MinorDivTickStyle.Color = Color.Gray;
				_chart.ViewXY.YAxes[0].Title.Visible = false;
				_chart.ViewXY.YAxes[0].AxisColor = Color.Yellow;
				// In compare mode the tick labels are white on dark (black on light), while the
				// axis line and units keep the series colour. The normal layout colours its labels
				// to match the series instead.
				_chart.ViewXY.YAxes[0].LabelsColor = Color.White;
				_chart.ViewXY.YAxes[0].Units.Color = Color.Yellow;
				_chart.ViewXY.YAxes[1].MajorDivTickStyle.Color = Color.White;
				_chart.ViewXY.YAxes[1].MinorDivTickStyle.Color = Color.Gray;
				_chart.ViewXY.YAxes[1].Title.Visible = false;
				_chart.ViewXY.YAxes[1].AxisColor = Color.Red;
				_chart.ViewXY.YAxes[1].LabelsColor = Color.White;
				_chart.ViewXY.YAxes[1].Units.Color = Color.Red;
			}
			else
			{
				_chart.ViewXY.YAxes[0].MajorDivTickStyle.Color = Color.Black;
				_chart.ViewXY.YAxes[0].MinorDivTickStyle.Color = Color.DarkGray;
				_chart.ViewXY.YAxes[0].Title.Visible = false;
				_chart.ViewXY.YAxes[0].AxisColor = Color.Black;
				_chart.ViewXY.YAxes[0].LabelsColor = Color.Black;
				_chart.ViewXY.YAxes[0].Units.Color = Color.Black;
				_chart.ViewXY.YAxes[1].MajorDivTickStyle.Color = Color.Black;
				_chart.ViewXY.YAxes[1].MinorDivTickStyle.Color = Color.DarkGray;
				_chart.ViewXY.YAxes[1].Title.Visible = false;
				_chart.ViewXY.YAxes[1].AxisColor = Color.Purple;
				_chart.ViewXY.YAxes[1].LabelsColor = Color.Black;
				_chart.ViewXY.YAxes[1].Units.Color = Color.Purple;
			}

			// If the a index and b index are different:
			if ((definite_a_index != -1 && definite_b_index != -1) && definite_a_index != definite_b_index)
			{
				AxisY ay2labelleft = new AxisY(_chart.ViewXY);

				ay2labelleft.LabelsFont = font8;
				ay2labelleft.AutoDivSeparationPercent = 5;
				ay2labelleft.AllowAutoYFit = true;
				ay2labelleft.Alignment = AlignmentHorizontal.Left;
				ay2labelleft.LabelTicksGap = 0.0f;
				ay2labelleft.Units.Visible = true;
				ay2labelleft.Units.Text = lang.language_entry(LanguageIndex.AXIS_RPM) + ":";
				ay2labelleft.Units.VerticalAlign = YAxisTitleAlignmentVertical.Top;
				ay2labelleft.Units.HorizontalAlign = YAxisTitleAlignmentHorizontal.Right;
				ay2labelleft.Units.DistanceToAxis = 5;
				ay2labelleft.Visible = true;

				ay2labelleft.Position = 0; // axis is positioned on the left side of the chart

				ay2labelleft.SegmentIndex = 1;
				_chart.ViewXY.YAxes.Add(ay2labelleft);

				AxisY ay2selecteditemright = new AxisY(_chart.ViewXY);

				ay2selecteditemright.LabelsFont = font8;
				ay2selecteditemright.AutoDivSeparationPercent = 5;
				ay2selecteditemright.AllowAutoYFit = true;
				ay2selecteditemright.Alignment = AlignmentHorizontal.Left;
				ay2selecteditemright.LabelTicksGap = 0.0f;
				ay2selecteditemright.Units.Visible = true;
				ay2selecteditemright.Units.Text = lang.language_entry(LanguageIndex.AXIS_GROUND_SPEED);
				ay2selecteditemright.Units.VerticalAlign = YAxisTitleAlignmentVertical.Top;
				ay2selecteditemright.Units.HorizontalAlign = YAxisTitleAlignmentHorizontal.Left;
				ay2selecteditemright.Units.DistanceToAxis = 30;
				ay2selecteditemright.Visible = true;

				ay2selecteditemright.Position = 100; // axis is positioned on the right side of the chart

				ay2selecteditemright.SegmentIndex = 1;
				_chart.ViewXY.YAxes.Add(ay2selecteditemright);

				// Colour theme:
				if (_chart.ColorTheme == ColorTheme.Dark)
				{
					_chart.ViewXY.YAxes[2].MajorDivTickStyle.Color = Color.White;
					_chart.ViewXY.YAxes[2].MinorDivTickStyle.Color = Color.Gray;
					_chart.ViewXY.YAxes[2].Title.Visible = false;
					_chart.ViewXY.YAxes[2].AxisColor = Color.Yellow;
					_chart.ViewXY.YAxes[2].LabelsColor = Color.White;
					_chart.ViewXY.YAxes[2].Units.Color = Color.Yellow;
					_chart.ViewXY.YAxes[3].MajorDivTickStyle.Color = Color.White;
					_chart.ViewXY.YAxes[3].MinorDivTickStyle.Color = Color.Gray;
					_chart.ViewXY.YAxes[3].Title.Visible = false;
					_chart.ViewXY.YAxes[3].AxisColor = Color.Red;
					_chart.ViewXY.YAxes[3].LabelsColor = Color.White;
					_chart.ViewXY.YAxes[3].Units.Color = Color.Red;
				}
				else
				{
					_chart.ViewXY.YAxes[2].MajorDivTickStyle.Color = Color.Black;
					_chart.ViewXY.YAxes[2].MinorDivTickStyle.Color = Color.DarkGray;
					_chart.ViewXY.YAxes[2].Title.Visible = false;
					_chart.ViewXY.YAxes[2].AxisColor = Color.Black;
					_chart.ViewXY.YAxes[2].LabelsColor = Color.Black;
					_chart.ViewXY.YAxes[2].Units.Color = Color.Black;
					_chart.ViewXY.YAxes[3].MajorDivTickStyle.Color = Color.Black;
					_chart.ViewXY.YAxes[3].MinorDivTickStyle.Color = Color.DarkGray;
					_chart.ViewXY.YAxes[3].Title.Visible = false;
					_chart.ViewXY.YAxes[3].AxisColor = Color.Purple;
					_chart.ViewXY.YAxes[3].LabelsColor = Color.Black;
					_chart.ViewXY.YAxes[3].Units.Color = Color.Purple;
				}
			}
		}

		/// <summary>
		/// Initialises all the bands for each axis going forward
		/// </summary>
		private void setup_bands()
		{
			// Selection windows:
			_chart.ViewXY.Bands.Clear();
			// The green band is not draggable here (MoveByMouse is false) and gets no
			// ValuesChanged handler, so moving it in compare mode never publishes a range.
			Band band = new Band();
			band.Fill.Color = Color.FromArgb(100, 0, 255, 0);
			band.Fill.GradientColor = Color.FromArgb(100, 0, 255, 0);
			band.Binding = AxisBinding.XAxis;
			band.MoveByMouse = false;
			band.Behind = true;
			if (theme == 0)
			{
				band.Title.Color = System.Drawing.Color.White;
			}
			else
			{
				band.Title.Color = System.Drawing.Color.Black;
			}

			band.Title.Text = lang.language_entry(LanguageIndex.NAVIGATE_TIME) + ":";
			band.Title.Visible = false;
			band.Title.VerticalAlign = AlignmentVertical.Top;
			band.Title.HorizontalAlign = AlignmentHorizontal.Left;
			band.Title.MouseInteraction = false;
			band.Title.MouseHighlight = MouseOverHighlight.None;
			// With LimitYToStackSegment set, each band is drawn only within the height of its own
			// Y segment instead of across the whole plot.
			band.LimitYToStackSegment = true;

			// If the a index and b index are different:
			if ((definite_a_index != -1 && definite_b_index != -1) && definite_a_index != definite_b_index)
			{
				band.AssignYAxisIndex = 0;
				band.AssignXAxisIndex = 0;
			}

			_chart.ViewXY.Bands.Add(band);

			Band band2 = new Band();
			band2.Fill.Color = Color.FromArgb(100, 255, 0, 0);
			band2.Fill.GradientColor = Color.FromArgb(100, 255, 0, 0);
			band2.Binding = AxisBinding.XAxis;
			band2.MoveByMouse = false;
			band2.Behind = true;
			if (theme == 0)
			{
				band2.Title.Color = System.Drawing.Color.White;
			}
			else
			{
				band2.Title.Color = System.Drawing.Color.Black;
			}
			band2.Title.Text = lang.language_entry(LanguageIndex.NAVIGATE_TIME) + ":";
			band2.Title.Visible = false;
			band2.Title.VerticalAlign = AlignmentVertical.Top;
			band2.Title.HorizontalAlign = AlignmentHorizontal.Left;
			band2.Title.MouseInteraction = false;
			band2.Title.MouseHighlight = MouseOverHighlight.None;
			band2.LimitYToStackSegment = true;

			// If the a index and b index are different:
			if ((definite_a_index != -1 && definite_b_index != -1) && definite_a_index != definite_b_index)
			{
				band2.AssignYAxisIndex = 2;
				band2.AssignXAxisIndex = 1;
			}
			_chart.ViewXY.Bands.Add(band2);
		}
		
		/// <summary>
		/// Move the bands to their correct positions
		/// </summary>
		private void setup_window()
		{
			// start_lap_index is used as a list index without a range check, so it must point to
			// an existing run; only finish_lap_index is tested for a negative value below.
			List<BaseRun> runs = _data.Get_Runs();

			if (!distance_mode)
			{
				// In time mode the run's start and finish DateTimes are converted through
				// XAxes[0], the axis the green lap's series is plotted on.
				double start_time = _chart.ViewXY.XAxes[0].DateTimeToAxisValue(runs[start_lap_index].Get_Start_Time()); // band 0
				double finish_time = _chart.ViewXY.XAxes[0].DateTimeToAxisValue(runs[start_lap_index].Get_Finish_Time()); // band 0

				_chart.ViewXY.Bands[0].SetValues(start_time, finish_time);
			}
			else
			{
				_chart.ViewXY.Bands[0].SetValues(runs[start_lap_index].Get_Start_Distance(), runs[start_lap_index].Get_Finish_Distance());
			}

			// With no red lap selected (-1), band 1 keeps whatever values it had and only the
			// green window is placed.
			if (finish_lap_index < 0)
			{
				return;
			}

			if (!distance_mode)
			{
				// If the a index and b index are different:
				if ((definite_a_index != -1 && definite_b_index != -1) && definite_a_index != definite_b_index)
				{
					double start_time = _chart.ViewXY.XAxes[1].DateTimeToAxisValue(runs[finish_lap_index].Get_Start_Time()); // band 1
					double finish_time = _chart.ViewXY.XAxes[1].DateTimeToAxisValue(runs[finish_lap_index].Get_Finish_Time()); // band 1

					_chart.ViewXY.Bands[1].SetValues(start_time, finish_time);
				}
				else
				{
					double start_time = _chart.ViewXY.XAxes[0].DateTimeToAxisValue(runs[finish_lap_index].Get_Start_Time()); // band 1
					double finish_time = _chart.ViewXY.XAxes[0].DateTimeToAxisValue(runs[finish_lap_index].Get_Finish_Time()); // band 1

					_chart.ViewXY.Bands[1].SetValues(start_time, finish_time);
				}
			}
			else
			{
				// If the a index and b index are different:
				if ((definite_a_index != -1 && definite_b_index != -1) && definite_a_index != definite_b_index)
				{
					// Run distances are already axis values, so in distance mode no conversion is
					// needed whichever axis band 1 is tied to.
					_chart.ViewXY.Bands[1].SetValues(runs[finish_lap_index].Get_Start_Distance(), runs[finish_lap_index].Get_Finish_Distance());
				}
				else
				{
					_chart.ViewXY.Bands[1].SetValues(runs[finish_lap_index].Get_Start_Distance(), runs[finish_lap_index].Get_Finish_Distance());
				}
			}
		}
		
		/// <summary>
		/// Adds the second lap's RPM and speed series on the second X axis in compare mode
		/// </summary>
		private void setup_second_Y_axes()
		{
			// New Red and Purple scales in compare mode
			PointLineSeries plsRPM2 = new PointLineSeries(_chart.ViewXY, _chart.ViewXY.XAxes[1], _chart.ViewXY.YAxes[2]);
			// assign to the second primary axis on the second X axis, this causes the axis to jump down to the lower X axis on the chart
			plsRPM2.MouseInteraction = false;
			plsRPM2.LineVisible = true;
			plsRPM2.LineStyle.Width = 2.0f;
			if (_chart.ColorTheme == ColorTheme.Dark)
			{
				plsRPM2.LineStyle.Color = System.Drawing.Color.Yellow;
			}
			else
			{
				plsRPM2.LineStyle.Color = System.Drawing.Color.Black;
			}

			// RPM2 Data:
			if (_data != null)
			{
				double[] temp_rpm_col = _data.Get_Column_by_Function_for_Session(func.rpm, finish_lap_index);
				double[] temp_time_col;
				if (!distance_mode)
				{
					DateTime[] temp_sp_time_col = _data.Get_Time_Column_for_Session(finish_lap_index);
					temp_time_col = new double[temp_sp_time_col.Length];
					for (int i = 0; i < temp_time_col.Length; i++)
					{
						// The red lap's samples are converted through XAxes[1], matching the axis
						// the series is bound to.
						temp_time_col[i] = (_chart.ViewXY.XAxes[1].DateTimeToAxisValue(temp_sp_time_col[i]));
					}
				}
				else
				{
					temp_time_col = _data.Get_Distance_Column_for_Session(finish_lap_index);
				}

				// Records the red lap's first and last X value. As for the green lap, the column
				// must hold at least one entry.
				last_axis_start = temp_time_col[0];
				last_axis_finish = temp_time_col[temp_time_col.Length - 1];

				plsRPM2.AddPoints(temp_time_col, temp_rpm_col, false);
				_chart.ViewXY.PointLineSeries.Add(plsRPM2);
			}

			// Speed2 Data:
			PointLineSeries plsSpeed2 = new PointLineSeries(_chart.ViewXY, _chart.ViewXY.XAxes[1], _chart.ViewXY.YAxes[3]);
			// assign to the second second axis on the second X axis, this causes the axis to jump down to the lower X axis on the chart
			plsSpeed2.MouseInteraction = false;
			plsSpeed2.LineVisible = true;
			plsSpeed2.LineStyle.Width = 2.0f;
			if (_chart.ColorTheme == ColorTheme.Dark)
			{
				plsSpeed2.LineStyle.Color = System.Drawing.Color.Red;
			}
			else
			{
				plsSpeed2.LineStyle.Color = System.Drawing.Color.Purple;
			}

			if (_data != null)
			{
				double[] temp_sp_col;
				// Uses the same channel priority as the first lap, but labels or hides YAxes[3],
				// so each lap's speed axis names its own channel.
				if (_data.Check_if_Function_is_Assigned_for_Lap(func.ground_speed, finish_lap_index))
				{
					temp_sp_col = _data.Get_Column_by_Function_for_Session(func.ground_speed, finish_lap_index);
					_chart.ViewXY.YAxes[3].Units.Text = lang.language_entry(LanguageIndex.AXIS_GROUND_SPEED);
					_chart.ViewXY.YAxes[3].Visible = true;
				}
				else if (_data.Check_if_Function_is_Assigned_for_Lap(func.drive_speed, finish_lap_index))
				{
					temp_sp_col = _data.Get_Column_by_Function_for_Session(func.drive_speed, finish_lap_index);
					_chart.ViewXY.YAxes[3].Units.Text = lang.language_entry(LanguageIndex.AXIS_DRIVE_SPEED);
					_chart.ViewXY.YAxes[3].Visible = true;
				}
				else if (_data.Check_if_Function_is_Assigned_for_Lap(func.FL_wheel_speed, finish_lap_index))
				{
					temp_sp_col = _data.Get_Column_by_Function_for_Session(func.FL_wheel_speed, finish_lap_index);
					_chart.ViewXY.YAxes[3].Units.Text = lang.language_entry(LanguageIndex.AXIS_FL_WHEEL_SPEED);
					_chart.ViewXY.YAxes[3].Visible = true;
				}
				else if (_data.Check_if_Function_is_Assigned_for_Lap(func.FR_wheel_speed, finish_lap_index))
				{
					temp_sp_col = _data.Get_Column_by_Function_for_Session(func.FR_wheel_speed, finish_lap_index);
					_chart.ViewXY.YAxes[3].Units.Text = lang.language_entry(LanguageIndex.AXIS_FR_WHEEL_SPEED);
					_chart.ViewXY.YAxes[3].Visible = true;
				}
				else if (_data.Check_if_Function_is_Assigned_for_Lap(func.RL_wheel_speed, finish_lap_index))
				{
					temp_sp_col = _data.Get_Column_by_Function_for_Session(func.RL_wheel_speed, finish_lap_index);
					_chart.ViewXY.YAxes[3].Units.Text = lang.language_entry(LanguageIndex.AXIS_RL_WHEEL_SPEED);
					_chart.ViewXY.YAxes[3].Visible = true;
				}
				else if (_data.Check_if_Function_is_Assigned_for_Lap(func.RR_wheel_speed, finish_lap_index))
				{
					temp_sp_col = _data.Get_Column_by_Function_for_Session(func.RR_wheel_speed, finish_lap_index);
					_chart.ViewXY.YAxes[3].Units.Text = lang.language_entry(LanguageIndex.AXIS_RR_WHEEL_SPEED);
					_chart.ViewXY.YAxes[3].Visible = true;
				}
				else if (_data.Check_if_Function_is_Assigned_for_Lap(func.map1, finish_lap_index))
				{
					temp_sp_col = _data.Get_Column_by_Function_for_Session(func.map1, finish_lap_index);
					_chart.ViewXY.YAxes[3].Units.Text = lang.language_entry(LanguageIndex.AXIS_MAP1);
					_chart.ViewXY.YAxes[3].Visible = true;
				}
				else if (_data.Check_if_Function_is_Assigned_for_Lap(func.tps1, finish_lap_index))
				{
					temp_sp_col = _data.Get_Column_by_Function_for_Session(func.tps1, finish_lap_index);
					_chart.ViewXY.YAxes[3].Units.Text = lang.language_entry(LanguageIndex.AXIS_TPS1);
					_chart.ViewXY.YAxes[3].Visible = true;
				}
				else
				{
					temp_sp_col = new double[1] { 0.0 };
					_chart.ViewXY.YAxes[3].Units.Text = "";
					_chart.ViewXY.YAxes[3].Visible = false;
				}

				double[] temp_time_col;

				if (!distance_mode)
				{
					DateTime[] temp_sp_time_col = _data.Get_Time_Column_for_Session(finish_lap_index);
					temp_time_col = new double[temp_sp_time_col.Length];
					for (int i = 0; i < temp_time_col.Length; i++)
					{
						temp_time_col[i] = (_chart.ViewXY.XAxes[1].DateTimeToAxisValue(temp_sp_time_col[i]));
					}
				}
				else
				{
					temp_time_col = _data.Get_Distance_Column_for_Session(finish_lap_index);
				}

				plsSpeed2.AddPoints(temp_time_col, temp_sp_col, false);
				_chart.ViewXY.PointLineSeries.Add(plsSpeed2);
			}
		}

		/// <summary>
		/// push computer-readable axis range to human-readable date-time markers
		/// </summary>
		/// <param name="axis_start">The axis start.</param>
		/// <param name="axis_finish">The axis finish.</param>
		private void Focus_Markers(double axis_start, double axis_finish)
		{
			// Does nothing until at least one band exists. Band 0's begin is set to axis_start and
			// its end to axis_finish, with no reordering.
			if (_chart != null && _chart.ViewXY.Bands.Count > 0)
			{
				_chart.BeginUpdate();
				// The handler is detached while the band is moved from code. Otherwise
				// _band_ValuesChanged could call updateOthers and echo a range that arrived from
				// another panel back out as a new message.
				_chart.ViewXY.Bands[0].ValuesChanged -= _band_ValuesChanged;
				_chart.ViewXY.Bands[0].ValueBegin = axis_start;
				_chart.ViewXY.Bands[0].ValueEnd = axis_finish;
				// Markers exist only in the normal layout with data. When any are present both are
				// assumed, because index 1 is written as well.
				if (_chart.ViewXY.ChartEventMarkers.Count > 0)
				{
					_chart.ViewXY.ChartEventMarkers[0].XValue = axis_start;
					_chart.ViewXY.ChartEventMarkers[1].XValue = axis_finish;
				}

				// Reattached after both edges are set, so user drags of the band publish again.
				_chart.ViewXY.Bands[0].ValuesChanged += _band_ValuesChanged;
				text_from_numerics(axis_start, axis_finish);
				_chart.EndUpdate();
			}
		}

		/// <summary>
		/// Called when the user drags one of the two window markers on the chart
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		private void cem_MovedByMouse(object sender, MouseEventArgs e)
		{
			if (_chart != null && _chart.ViewXY.Bands.Count > 0)
			{
				_chart.BeginUpdate();

				// The sender is compared by identity with marker 0 and marker 1 to pick which band
				// edge follows the drag. A sender matching neither leaves the band unchanged but
				// still refreshes the labels.
				if (sender == _chart.ViewXY.ChartEventMarkers[0])
				{
					// Unlike Focus_Markers, the band's ValuesChanged handler stays attached here,
					// so a marker drag can reach _band_ValuesChanged and be published to other
					// panels.
					_chart.ViewXY.Bands[0].ValueBegin = ((ChartEventMarker)sender).XValue;
				}
				else if (sender == _chart.ViewXY.ChartEventMarkers[1])
				{
					_chart.ViewXY.Bands[0].ValueEnd = ((ChartEventMarker)sender).XValue;
				}

				text_from_numerics(_chart.ViewXY.Bands[0].ValueBegin, _chart.ViewXY.Bands[0].ValueEnd);

				((MouseMoveItem)sender).ResetLocation();

				_chart.EndUpdate();
			}
		}

		/// <summary>
		/// Called when the band values have changed
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Arction.WinForms.Charting.SeriesXY.ValuesChangedEventArgs"/> instance containing the event data.</param>
		private void _band_ValuesChanged(object sender, ValuesChangedEventArgs e)
		{
			// Update bands/ranges:
			_chart.BeginUpdate();
			// Labels are refreshed from band 0's current edges before the new range is published.
			text_from_numerics(_chart.ViewXY.Bands[0].ValueBegin, _chart.ViewXY.Bands[0].ValueEnd);
			
			_chart.EndUpdate();

			// Update all other panels:
			updateOthers(e.NewBeginValue, e.NewEndValue);
		}

		/// <summary>
		/// Texts the range from numerics.
		/// </summary>
		/// <param name="obegin">The obegin.</param>
		/// <param name="oend">The oend.</param>
		private void text_from_numerics(double obegin, double oend)
		{
			// Without markers (compare mode, or no data) neither the markers nor the band title
			// change. Otherwise the markers are first snapped to the given values, so they follow
			// the band.
			if (_chart.ViewXY.ChartEventMarkers.Count > 0)
			{
				_chart.ViewXY.ChartEventMarkers[0].XValue = obegin;
				_chart.ViewXY.ChartEventMarkers[1].XValue = oend;
				if (!distance_mode)
				{
					// In time mode, negative axis values are clamped to 0 before conversion, so a
					// value such as -3.2 is shown as the axis origin time instead of a time before
					// it.
					if (obegin < 0)
					{
						obegin = 0;
					}

					if (oend < 0)
					{
						oend = 0;
					}

					DateTime begin = _chart.ViewXY.XAxes[0].AxisValueToDateTime(obegin);
					DateTime end = _chart.ViewXY.XAxes[0].AxisValueToDateTime(oend);
					TimeSpan timespan = end.Subtract(begin);
					// Each marker shows its clock time. The band title shows the span as minutes,
					// seconds and milliseconds; for example, a span of 65.5 seconds shows as
					// 01:05:500.
					_chart.ViewXY.ChartEventMarkers[0].Label.Text = begin.ToString("hh:mm:ss");
					_chart.ViewXY.ChartEventMarkers[1].Label.Text = end.ToString("hh:mm:ss");
					_chart.ViewXY.Bands[0].Title.Text = timespan.ToString(@"mm\:ss\:fff");
				}
				else
				{
					// Distances are shown with two decimals, and the band title holds their
					// difference. For example, edges 12.5 and 100 give labels 12.50 and 100.00 and
					// a title of 87.50.
					_chart.ViewXY.ChartEventMarkers[0].Label.Text = obegin.ToString("0.00");
					_chart.ViewXY.ChartEventMarkers[1].Label.Text = oend.ToString("0.00");
					_chart.ViewXY.Bands[0].Title.Text = (oend - obegin).ToString("0.00");
				}
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the data model.
		/// </summary>
		/// <value>The data.</value>
		public override DataModel Data
		{
			get { return _data; }
			set
			{
				// Assigning a model always returns the control to the normal layout and clears
				// compare_active, whatever layout was showing before.
				_data = value;
				chart_ready = false;
				compare_active = false;
				setup_chart();
			}
		}

		/// <summary>
		/// Sets the distance mode on the chart.
		/// </summary>
		/// <param name="_distance_mode">if set to <c>true</c> then use distance based axes, otherwise use time based axes.</param>
		public override void Set_Distance_Mode(bool _distance_mode)
		{
			// Nothing is rebuilt when the mode is unchanged. A change has to rebuild the active
			// layout, because axis value types and every X value depend on it.
			if (_distance_mode != distance_mode)
			{
				chart_ready = false;
				distance_mode = _distance_mode;
				if (compare_active == false)
				{
					setup_chart();
				}
				else
				{
					setup_chart_for_comparison();
				}
			}
		}

		#endregion

		#region Eventhandlers
		/// <summary>
		/// Handles DataRangeChangedMessage messages from the subscriber.
		/// </summary>
		/// <param name="e">The <see cref="Valralio.Data.Messages.DataRangeChangedMessage"/> instance containing the event data.</param>
		private void Subscriptions_DataRangeChangedMessage(DataRangeChangedMessage e)
		{
			// Need to make sure we don't respond to the message we send out
			if (e.Publisher == this || !chart_ready)
			{
				// Messages this control published itself are skipped (it passes itself as
				// publisher in updateOthers), as is everything that arrives before a setup with
				// data has finished.
				return;
			}
			else
			{
				// The flag is held for the duration of the update, so updateOthers refuses to
				// republish if moving the band raises ValuesChanged.
				drag_handler = true;
				if (!compare_active)
				{
					// Ranges are applied only in the normal layout. The message's sample indices
					// are looked up in the RPM series' X values, so index 10 and index 50 become
					// the X values of samples 10 and 50.
					PointLineSeries pls = _chart.ViewXY.PointLineSeries[0];
					double[] axes = pls.GetXValues();
					// Indices that are negative or not below the series length are ignored, and
					// the band stays where it was.
					if (e.startidx >= 0 && e.endidx >= 0 && e.startidx < axes.Length && e.endidx < axes.Length)
					{
						double new_start = axes[e.startidx];
						double new_end = axes[e.endidx];
						Focus_Markers(new_start, new_end);
					}
				}
				drag_handler = false;
			}
		}

		/// <summary>
		/// Handles LapSelectionChangedMessage messages from the subscriber.
		/// </summary>
		/// <param name="e">The <see cref="Valralio.Data.Messages.LapSelectionChangedMessage"/> instance containing the event data.</param>
		private void Subscriptions_LapSelectionChangedMessage(LapSelectionChangedMessage e)
		{
			if (!chart_ready)
			{
				return;
			}
			else if (e.compare_mode_active != compare_active)
			{
				// The chart is rebuilt only when compare mode flips. A new lap choice that arrives
				// while compare mode is already on does not rebuild the chart.
				compare_active = e.compare_mode_active;
				if (compare_active == false)
				{
					setup_chart();
				}
				else
				{
					// Both lap indices are reset to -1, so any colour with no selected run stays
					// at -1 after the searches below.
					start_lap_index = -1;
					finish_lap_index = -1;

					// find the indices here:
					List<BaseRun> temp_runs = _data.Get_Runs();
					for (int i = 0; i < temp_runs.Count; i++)
					{
						// Takes the first run that is both selected and green as the first
						// compared lap, with its sample start and finish indices.
						if (temp_runs[i].SEL == true && temp_runs[i].COLOR == Color.Green)
						{
							a_start_index = temp_runs[i].Get_Start_Index();
							a_end_index = temp_runs[i].Get_Finish_Index();
							start_lap_index = i;
							break; // stop at the first lap found selected AND it is GREEN
						}
					}

					for (int i = 0; i < temp_runs.Count; i++)
					{
						// Takes the first run that is both selected and red as the second compared
						// lap.
						if (temp_runs[i].SEL == true && temp_runs[i].COLOR == Color.Red)
						{
							b_start_index = temp_runs[i].Get_Start_Index();
							b_end_index = temp_runs[i].Get_Finish_Index();
							finish_lap_index = i;
							break; // stop at the first lap found selected AND it is RED
						}
					}

					setup_chart_for_comparison();
				}
			}
		}

		/// <summary>
		/// Updates all other 'listeners' with new range
		/// </summary>
		/// <param name="obegin">The obegin.</param>
		/// <param name="oend">The oend.</param>
		private void updateOthers(double obegin, double oend)
		{
			// Publishing is blocked before a setup with data has finished, and while an incoming
			// range is being applied (drag_handler).
			if (chart_ready && !drag_handler)
			{
				LineSeriesValueSolveResult temp1, temp2;
				// Nearest sample indices come from the RPM series when it has more than one point.
				// Otherwise they come from series 1, the speed-like channel.
				if (_chart.ViewXY.PointLineSeries[0].PointCount > 1)
				{
					temp1 = _chart.ViewXY.PointLineSeries[0].SolveYValueAtXValue(obegin);
					temp2 = _chart.ViewXY.PointLineSeries[0].SolveYValueAtXValue(oend);
				}
				else
				{
					temp1 = _chart.ViewXY.PointLineSeries[1].SolveYValueAtXValue(obegin);
					temp2 = _chart.ViewXY.PointLineSeries[1].SolveYValueAtXValue(oend);
				}

				// The message carries both the raw axis values and the nearest sample indices.
				// Receivers of this type use the indices, as the handler above does.
				DataRangeChangedMessage dce = new DataRangeChangedMessage(obegin, oend, temp1.NearestDataPointIndex,
				                                                          temp2.NearestDataPointIndex);
				// The control passes itself as publisher, so its own DataRangeChangedMessage
				// handler recognises and skips the echo.
				PublisherSubscriber.Publish(this, dce);
			}
		}

		#endregion

		public override string Get_Settings()
		{
			// Produces comma-terminated key:value pairs, for example
			// FROZEN:True,DISTANCE_MODE:False,WIDTH:0, in which FROZEN holds compare_active.
			string settings = "";
			settings += "FROZEN:";
			settings += this.compare_active.ToString() + ",";
			settings += "DISTANCE_MODE:";
			settings += this.distance_mode.ToString() + ",";
			settings += "WIDTH:";
			settings += this.panel_width.ToString() + ",";
			return settings;
		}

		public override void Apply_Settings(string sets)
		{
			if (sets != null)
			{
				// Splitting on both separators makes keys and values alternate.
				// FROZEN:True,WIDTH:250, becomes FROZEN, True, WIDTH, 250 and a trailing empty
				// token, which the default case skips.
				string[] tokens = sets.Split(new char[] { ',', ':' });
				int i = 0;
				try
				{
					// Only the fields are assigned; the chart is not rebuilt here. A key that is
					// the last token makes the value read go past the array, and the resulting
					// IndexOutOfRangeException is rethrown.
					while (i < tokens.Length)
					{
						switch (tokens[i])
						{
							case "FROZEN":
								i++;
								// When TryParse fails, the out field is set to its default (false
								// here, 0 for WIDTH), so a malformed value resets the setting
								// rather than keeping it.
								Boolean.TryParse(tokens[i], out compare_active);
								i++;
								break;
							case "DISTANCE_MODE":
								i++;
								Boolean.TryParse(tokens[i], out distance_mode);
								i++;
								break;
							case "WIDTH":
								i++;
								Int32.TryParse(tokens[i], out panel_width);
								i++;
								break;
							default:
								i++;
								continue;
						}
					}
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

		public override void Unsubscribe_All()
		{
			// Removes exactly the two subscriptions made in the constructor, with the same handler
			// delegates.
			this.UnSubscribe<DataRangeChangedMessage>(Subscriptions_DataRangeChangedMessage);
			this.UnSubscribe<LapSelectionChangedMessage>(Subscriptions_LapSelectionChangedMessage);
		}

		private void _chart_DoubleClick(object sender, EventArgs e)
		{
            DateTime axisMin = _chart.ViewXY.XAxes[0].AxisValueToDateTime(_chart.ViewXY.XAxes[0].Minimum);
            DateTime axisMax = _chart.ViewXY.XAxes[0].AxisValueToDateTime(_chart.ViewXY.XAxes[0].Maximum);
            DateTime minDate = _chart.ViewXY.XAxes[0].MinimumDateTime;
            DateTime maxDate = _chart.ViewXY.XAxes[0].MaximumDateTime;

            double min = _chart.ViewXY.XAxes[0].DateTimeToAxisValue(minDate);
            double max = _chart.ViewXY.XAxes[0].DateTimeToAxisValue(maxDate);
		}

		#region Window Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit dispose. The chart, as a child in
			// Controls, is disposed with the control by the base class.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Initialization

		/// <summary>
		/// Required method for Designer support - do not modify  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Navigationchart));
			Arction.WinForms.Charting.ChartOptions chartOptions1 = new Arction.WinForms.Charting.ChartOptions();
			this._chart = new Arction.WinForms.Charting.LightningChartUltimate();
			this.SuspendLayout();
			// 
			// _chart
			// 
			this._chart.BackColor = System.Drawing.Color.Gray;
			this._chart.Background = ((Arction.WinForms.Charting.Fill)(resources.GetObject("_chart.Background")));
			this._chart.ChartManager = null;
			this._chart.Dock = System.Windows.Forms.DockStyle.Fill;
			this._chart.HorizontalScrollBars = ((System.Collections.Generic.List<Arction.WinForms.Charting.HorizontalScrollBar>)(resources.GetObject("_chart.HorizontalScrollBars")));
			this._chart.Location = new System.Drawing.Point(0, 0);
			this._chart.Margin = new System.Windows.Forms.Padding(4);
			this._chart.MinimumSize = new System.Drawing.Size(110, 90);
			this._chart.Name = "_chart";
			chartOptions1.FallbackWpfImagePresentation = false;
			this._chart.Options = chartOptions1;
			this._chart.RenderOptions = ((Arction.WinForms.Charting.Views.RenderOptionsCommon)(resources.GetObject("_chart.RenderOptions")));
			this._chart.Size = new System.Drawing.Size(703, 218);
			this._chart.TabIndex = 1;
			this._chart.Title = ((Arction.WinForms.Charting.Titles.ChartTitle)(resources.GetObject("_chart.Title")));
			this._chart.VerticalScrollBars = ((System.Collections.Generic.List<Arction.WinForms.Charting.VerticalScrollBar>)(resources.GetObject("_chart.VerticalScrollBars")));
			this._chart.View3D = ((Arction.WinForms.Charting.Views.View3D.View3D)(resources.GetObject("_chart.View3D")));
			this._chart.ViewPie3D = ((Arction.WinForms.Charting.Views.ViewPie3D.ViewPie3D)(resources.GetObject("_chart.ViewPie3D")));
			this._chart.ViewPolar = ((Arction.WinForms.Charting.Views.ViewPolar.ViewPolar)(resources.GetObject("_chart.ViewPolar")));
			this._chart.ViewSmith = ((Arction.WinForms.Charting.Views.ViewSmith.ViewSmith)(resources.GetObject("_chart.ViewSmith")));
			this._chart.ViewXY = ((Arction.WinForms.Charting.Views.ViewXY.ViewXY)(resources.GetObject("_chart.ViewXY")));
            this._chart.DoubleClick += new System.EventHandler(this._chart_DoubleClick);
			// 
			// UC_Navigationchart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._chart);
			this.Name = "UC_Navigationchart";
			this.Size = new System.Drawing.Size(703, 218);
			this.ResumeLayout(false);

		}

		#endregion

		#region Data storage
		/// <summary>
		/// Index into Get_Runs() of the selected green lap, or -1 when none was found. It drives
		/// band 0 and the first lap's series in compare mode.
		/// </summary>
		private int start_lap_index;
		/// <summary>
		/// Index into Get_Runs() of the selected red lap, or -1. setup_window skips band 1 when
		/// this is negative.
		/// </summary>
		private int finish_lap_index;
		/// <summary>
		/// True only after a setup with non-null data has completed; both message handlers and
		/// updateOthers check it first.
		/// </summary>
		private bool chart_ready = false;
		/// <summary>
		/// True only while an incoming DataRangeChangedMessage is being applied, so the resulting
		/// band changes are not republished.
		/// </summary>
		private bool drag_handler = false;
		/// <summary>
		/// When false the X axes hold DateTime values built from the time column; when true they
		/// hold raw distances.
		/// </summary>
		private bool distance_mode = false;
		/// <summary>
		/// Chooses between setup_chart and setup_chart_for_comparison on every rebuild, and is
		/// saved under the FROZEN key.
		/// </summary>
		private bool compare_active = false;
		/// <summary>
		/// Saved under the WIDTH key by Get_Settings and restored by Apply_Settings.
		/// </summary>
		private int panel_width = 0;
		/// <summary>
		/// 0 selects the dark colour scheme; any other value selects the light one.
		/// </summary>
		private int theme = 0;

		/// <summary>
		/// Sample start and finish indices of the green and red laps, copied from the runs when
		/// compare mode is entered.
		/// </summary>
		private int a_start_index = 0;
		private int a_end_index = 0;
		private int b_start_index = 0;
		private int b_end_index = 0;
		/// <summary>
		/// Session indices of the green and red laps. Both must differ from -1 and from each other
		/// for the two-segment comparison layout.
		/// </summary>
		private int definite_a_index;
		private int definite_b_index;
		/// <summary>
		/// First and last X value of the red lap's series, recorded by setup_second_Y_axes.
		/// </summary>
		private double last_axis_start;
		private double last_axis_finish;
		/// <summary>
		/// First and last X value of the green lap's series, recorded by
		/// setup_chart_for_comparison.
		/// </summary>
		private double axis_start;
		private double axis_finish;

		/// <summary>
		/// The single chart, docked to fill the control. Each setup method clears and repopulates
		/// its axes, bands, markers and series.
		/// </summary>
		private LightningChartUltimate _chart;
		private System.ComponentModel.IContainer components = null;

		#endregion
	}
}
