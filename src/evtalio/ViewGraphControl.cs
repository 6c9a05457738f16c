/*
 * A WinForms control that plots one dataset, plus an optional overlay dataset. It draws curves
 * against a single coordinate, or a colour-mapped plane of a grid with two or three coordinates,
 * and lets the user zoom, choose curves and step through slices. Setting Data or OverlayData
 * passes the item to the Datasets object, whose AnyItemChanged and TypeChanged handlers rebuild
 * the curve list and widgets and then call UpdateDiagr. UpdateDiagr sets the axis ranges from the
 * edit boxes or the data and draws axes, curves and labels. For planes it also builds per-pixel
 * data index maps that DrawInnerRect uses to fill the bitmap directly. The shared updating flag
 * makes UpdateDiagr and DrawInnerRect return at once, so several widgets can change in a row
 * before a single redraw. Mouse handlers report the pointer position to MainForm and raise
 * MarkerMoved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using ScienceKit;

namespace evtalio
{
	public partial class ViewGraphControl : UserControl
	{
		/// <summary>
		/// One pen per value dimension, indexed by curve number; GraphBrush holds a solid brush of
		/// the same colour at each index, and both arrays are rebuilt together in the MaxNoCurves
		/// setter.
		/// </summary>
		Pen[] GraphPen;
		Brush[] GraphBrush;
		/// <summary>
		/// Width 0F makes GDI+ draw one-device-pixel lines whatever the transform; the gray pen is
		/// used for every overlay curve in 1D views.
		/// </summary>
		Pen OverlayPen = new Pen(Color.Gray, 0F);
		Pen Grid1DPen = new Pen(Color.LightGray, 0F);
		/// <summary>
		/// Alpha 127 makes the grid lines over the colour map half transparent, so the cell colours
		/// still show through them.
		/// </summary>
		Pen Grid2DPen = new Pen(Color.FromArgb(127, 127, 127, 127));
		/// <summary>
		/// Pixel borders around the plot area; UpdateDiagr resets the diagram to these on every
		/// redraw before widening them for the dataset name and the aspect ratio.
		/// </summary>
		private const int defBorderTop = 8, defBorderBottom = 38, defBorderLeft = 48, defBorderRight = 10;
		/// <summary>
		/// Initial pen capacity set by the constructor; the Data setter raises it when a dataset
		/// has more value dimensions than this.
		/// </summary>
		private const int defMaxNoCurves = 64;

		private MainForm mainForm;
		public MainForm MainFormReference { get { return mainForm; } set { mainForm = value; } }

		/// <summary>
		/// A 7x7 black cross drawn on the snapped point in 1D views; SmallArrowX and SmallArrowY
		/// hold the top-left corner of its last drawing so that area can be invalidated to erase
		/// it.
		/// </summary>
		Bitmap SmallArrowBitmap;
		int SmallArrowX, SmallArrowY;
		/// <summary>
		/// Last pointer position in data coordinates; MousePosAssigned says whether it is valid,
		/// and it is cleared when the data changes and after each zoom in or out.
		/// </summary>
		float MousePosX, MousePosY;
		bool MousePosAssigned = false;
		Datasets datas = new Datasets();
		public Datasets Datas { get { return datas; } }

		int maxNoCurves;
		/// <summary>
		/// The setter only grows the capacity; a smaller or equal value is ignored. The value must
		/// be at least 16, since the first sixteen slots are filled unconditionally from the
		/// settings colours.
		/// </summary>
		int MaxNoCurves
		{
			get { return maxNoCurves; }
			set
			{
				if (value > maxNoCurves)
				{
					maxNoCurves = value;
					GraphPen = new Pen[maxNoCurves];
					GraphBrush = new Brush[maxNoCurves];
					GraphPen[0] = new Pen(Properties.Settings.Default.GraphColor00, 0F);
					GraphPen[1] = new Pen(Properties.Settings.Default.GraphColor01, 0F);
					GraphPen[2] = new Pen(Properties.Settings.Default.GraphColor02, 0F);
					GraphPen[3] = new Pen(Properties.Settings.Default.GraphColor03, 0F);
					GraphPen[4] = new Pen(Properties.Settings.Default.GraphColor04, 0F);
					GraphPen[5] = new Pen(Properties.Settings.Default.GraphColor05, 0F);
					GraphPen[6] = new Pen(Properties.Settings.Default.GraphColor06, 0F);
					GraphPen[7] = new Pen(Properties.Settings.Default.GraphColor07, 0F);
					GraphPen[8] = new Pen(Properties.Settings.Default.GraphColor08, 0F);
					GraphPen[9] = new Pen(Properties.Settings.Default.GraphColor09, 0F);
					GraphPen[10] = new Pen(Properties.Settings.Default.GraphColor10, 0F);
					GraphPen[11] = new Pen(Properties.Settings.Default.GraphColor11, 0F);
					GraphPen[12] = new Pen(Properties.Settings.Default.GraphColor12, 0F);
					GraphPen[13] = new Pen(Properties.Settings.Default.GraphColor13, 0F);
					GraphPen[14] = new Pen(Properties.Settings.Default.GraphColor14, 0F);
					GraphPen[15] = new Pen(Properties.Settings.Default.GraphColor15, 0F);
					// A fixed seed of 0 gives the same sequence of extra colours on every rebuild,
					// so curve 16 and beyond keep their colours when the capacity grows.
					Random rnd = new Random(0);
					for (int i = 16; i < maxNoCurves; i++)
					{
						GraphPen[i] = new Pen(Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256)), 0F);
					}
					// Brushes copy the pen colours, so a curve's brush always matches its pen.
					for (int i = 0; i < maxNoCurves; i++)
					{
						GraphBrush[i] = new SolidBrush(GraphPen[i].Color);
					}
				}
			}
		}
		#region Constructor
		ColorScale scale;

		/// <summary>
		/// The display type, pen capacity and widget defaults are set before the Datasets events
		/// are subscribed at the end. The setup above, including PlaneRadioButton_Click setting the
		/// type, therefore does not run datas_AnyItemChanged or datas_TypeChanged.
		/// </summary>
		public ViewGraphControl()
		{
			InitializeComponent();
			datas.OverlayItem = null;
			splitContainer1.Height = 200;
			// Hiding the header leaves the list as plain check rows.
			CurvesListView.HeaderStyle = ColumnHeaderStyle.None;	//	suppress complaining about unassigned columnHeader
			PlaneRadioButton_Click(this, EventArgs.Empty);

			FullSizeCheckBox.Checked = true;
			ColorAutoScaleCheckBox.Checked = true;

			scale = new ColorScale();
			comboBox1.SelectedIndex = 0;

			// Creates 64 pens and brushes before any data arrives, because datas_AnyItemChanged
			// indexes GraphPen by curve number.
			MaxNoCurves = defMaxNoCurves;

			// The two lines cross at pixel 3 of 7, so the cross is centred; mouse handling
			// subtracts 3 from the target point to put this centre on it.
			SmallArrowBitmap = new Bitmap(7, 7);
			Graphics g = Graphics.FromImage(SmallArrowBitmap);
			g.DrawLine(Pens.Black, 3, 0, 3, 6);
			g.DrawLine(Pens.Black, 0, 3, 6, 3);
			g.Dispose();

			// Steps of one keep the track bar on whole data indices along the slice coordinate;
			// its maximum is set in datas_TypeChanged.
			SlicePosTrackBar.SmallChange = 1;
			SlicePosTrackBar.LargeChange = 1;
			SlicePosTrackBar.TickFrequency = 1;
			SlicePosTrackBar.Minimum = 0;
			datas.AnyItemChanged += new System.EventHandler(this.datas_AnyItemChanged);
			datas.TypeChanged += new System.EventHandler(this.datas_TypeChanged);
			zoomPen = new Pen(Color.Gray);
			zoomPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
		}
		#endregion
		#region properties for various view settings
		/// <summary>
		/// A null value is ignored, so the overlay cannot be cleared through this property. The
		/// check box is ticked with updating raised, so any redraw that the tick triggers returns
		/// early inside UpdateDiagr.
		/// </summary>
		public SciData OverlayData
		{
			get { return datas.OverlayItem; }
			set
			{
				if (value == null)
					return;
				updating = true;
				overlayCheckBox.Checked = !(value == null);	// to avoid changing the overlayItem of a 2D/3D with that of other 2D/3D
				updating = false;
				datas.OverlayItem = value;
			}
		}
		/// <summary>
		/// Null is ignored. Datasets with zero or more than three coordinates, or with no value
		/// dimensions, are rejected. Pens are grown before the item is stored, so the curve list
		/// built from it can index GraphPen for every value dimension.
		/// </summary>
		public SciData Data
		{
			get { return datas.CurrentItem; }
			set
			{
				if (value == null)
					return;
				if (value.NoCoordDim < 1 || value.NoCoordDim > 3)
					throw new Exception("Only 1 to 3 independent variables allowed for plots");
				if (value.NoValueDim == 0)
					throw new Exception("No dependent variables in data");
				if (value.NoValueDim > MaxNoCurves)
					MaxNoCurves = value.NoValueDim;
				datas.CurrentItem = value;
			}
		}
		#endregion
		#region data changed event handlers
		/// <summary>
		/// Rebuilds the widgets for a new current or overlay item. updating stays raised
		/// throughout, so the ItemChecked and redraw handlers fired by the changes below skip
		/// drawing; a single UpdateDiagr at the end draws the result. MarkerMoved with -1, -1 tells
		/// listeners there is no marker position.
		/// </summary>
		private void datas_AnyItemChanged(object sender, EventArgs e)
		{
			updating = true;
			zoomSelectingArea = false;
			MousePosAssigned = false;
			overlayCheckBox.Visible = !(datas.OverlayItem == null);
			if (MarkerMoved != null)
				MarkerMoved(this, new MarkerMovedEventArgs(-1, -1));
			// The spin increment is one tenth of the order of magnitude, e.g. OrderMagnCoord 3
			// gives 10^2 = 100 per click.
			minXEdit.Increment = (float)Math.Pow(10.0, datas.OrderMagnCoord - 1);
			maxXEdit.Increment = (float)Math.Pow(10.0, datas.OrderMagnCoord - 1);
			// In 1D the Y axis shows values, so its increments follow the value magnitude; in 2D
			// and 3D it shows a coordinate.
			if (datas.Type == DisplayType.xv1D)
			{
				minYEdit.Increment = (float)Math.Pow(10.0, datas.OrderMagnValue - 1);
				maxYEdit.Increment = (float)Math.Pow(10.0, datas.OrderMagnValue - 1);
			}
			else
			{
				minYEdit.Increment = (float)Math.Pow(10.0, datas.OrderMagnCoord - 1);
				maxYEdit.Increment = (float)Math.Pow(10.0, datas.OrderMagnCoord - 1);
			}
			MaxColorEdit.Increment = (float)Math.Pow(10.0, datas.OrderMagnValue - 1);
			MinColorEdit.Increment = (float)Math.Pow(10.0, datas.OrderMagnValue - 1);

			if (datas.OverlayItem != null)
			{
				// The overlay can be shown only if it comes from a different file and has no more
				// coordinates than the current item.
				overlayCheckBox.Enabled = (datas.OverlayItem.Filename != datas.CurrentItem.Filename) && (datas.OverlayItem.NoCoordDim <= datas.CurrentItem.NoCoordDim);
			}

			// For 3D data the radio buttons choose the plane; for one or two coordinates the
			// display type is the enum value numerically equal to NoCoordDim.
			if (datas.CurrentItem.NoCoordDim == 3)
			{
				PlaneRadioButton_Click(this, EventArgs.Empty);
			}
			else
				datas.Type = (DisplayType)(datas.CurrentItem.NoCoordDim);

			CurvesListView.Items.Clear();
			for (int i = 0; i < datas.CurrentItem.NoValueDim; i++)
			{
				// Unnamed value dimensions get a 1-based label, e.g. index 0 becomes "curve no.
				// 1".
				string valuename = datas.CurrentItem.ValueName[i];
				if (valuename == "")
					valuename = "curve no. " + (i + 1);
				ListViewItem item = new ListViewItem(valuename);
				item.ForeColor = GraphPen[i].Color;
				if (datas.Type == DisplayType.xv1D)	//	select all curves in 1D view
					item.Checked = true;
				CurvesListView.Items.Add(item);
			}
			// A width of -1 makes WinForms size the column to its longest item.
			columnHeader1.Width = -1;
			// 2D and 3D views show one curve at a time, so only the first is ticked; the resulting
			// ItemChecked sets CheckedCurve2D3D to 0.
			if (datas.Type != DisplayType.xv1D)
				CurvesListView.Items[0].Checked = true;	// also raises the ItemChecked event
			SelectAllButton.Enabled = (datas.Type == DisplayType.xv1D);
			CurvesListView.Refresh();

			LogYCheckBox.Visible = (datas.Type == DisplayType.xv1D);
			LogXCheckBox.Visible = (datas.Type == DisplayType.xv1D);
			GraphStyleGroupBox.Visible = (datas.Type == DisplayType.xv1D);
			// Relies on the DisplayType ordering: values from xy3D upward are the plane views of
			// 3D data, which need the slice track bar.
			SlicePanel.Visible = (datas.Type >= DisplayType.xy3D);
			exportHorizontalSliceToolStripMenuItem.Enabled = (datas.Type > DisplayType.xv1D);
			exportVerticalSliceToolStripMenuItem.Enabled = (datas.Type > DisplayType.xv1D);
			if (datas.Type == DisplayType.xv1D)
				splitContainer1.Panel1MinSize = 10;	//	do not show colorscale
			else
				splitContainer1.Panel1MinSize = 150;	//	show colorscale

			splitContainer1.Panel1Collapsed = (datas.Type == DisplayType.xv1D);	//	show colorscale in 2D views

			updating = false;
			UpdateDiagr();
		}
		/// <summary>
		/// Runs when the display type changes. It relabels the axes, and for 3D views sets the
		/// track bar range over the slice coordinate's points. The previous slice position is kept
		/// when it lies inside the new range, otherwise the middle point is chosen, e.g. 11 points
		/// give index 5.
		/// </summary>
		private void datas_TypeChanged(object sender, EventArgs e)
		{
			zoomSelectingArea = false;
			CoordXLabel.Text = datas.CoordXChar + ":";
			CoordYLabel.Text = datas.CoordYChar + ":";
			SliceLabel.Text = datas.CoordZChar + ":";
			if (datas.Type >= DisplayType.xy3D)
			{
				SlicePosTrackBar.Maximum = datas.CurrentItem.NoPoints[datas.ZCoord] - 1;
				if (datas.CurrentZValue < datas.CurrentItem.CoordMin[datas.ZCoord] || datas.CurrentZValue > datas.CurrentItem.CoordMax[datas.ZCoord])
					SlicePosTrackBar.Value = datas.CurrentItem.NoPoints[datas.ZCoord] / 2;
				else
					SlicePosTrackBar.Value = FindCoordIndex(datas.CurrentZValue, datas.ZCoord);
				// The track bar raises ValueChanged only on a change, so when bitmap is null, as
				// PlaneRadioButton_Click leaves it, the handler is called directly to refresh the
				// slice and run a full UpdateDiagr.
				if (bitmap == null)	//	see DisplayTypes.cs
					this.SlicePosTrackBar_ValueChanged(this, EventArgs.Empty);
			}
			else
				datas.CurrentZIndex = 0;
		}
		#endregion
		#region event handlers for UI widgets
		/// <summary>
		/// Stores the slice index and its coordinate value, and shows the value with 7 significant
		/// digits. Update paints the text box at once.
		/// </summary>
		private void SlicePosTrackBar_ValueChanged(object sender, EventArgs e)
		{
			if (datas.CurrentItem != null)
			{
				datas.CurrentZIndex = SlicePosTrackBar.Value;
				datas.CurrentZValue = datas.CurrentItem.Coord[datas.ZCoord, datas.CurrentZIndex];
				SliceTextBox.Text = NumberConversion.FormatFloat((float)datas.CurrentZValue, 7);
				SliceTextBox.Update();
				// With an existing bitmap only the colour map is redrawn, reusing the pixel index
				// maps; otherwise the whole diagram is rebuilt.
				if (bitmap != null)	//	see DisplayTypes.cs
				{
					DrawInnerRect();
					diagram.Finish();	// display the new bitmap
				}
				else
					UpdateDiagr();
				// The slices through the pointer position follow the new slice.
				if (MarkerMoved != null && MousePosAssigned)
					MarkerMoved(this, new MarkerMovedEventArgs(FindCoordIndex(MousePosX, datas.XCoord), FindCoordIndex(MousePosY, datas.YCoord)));
			}
		}
		/// <summary>
		/// Redraws the whole diagram. It returns at once with no data or while updating is raised,
		/// so callers that change several edits set updating first and call this once.
		/// </summary>
		public void UpdateDiagr()
		{
			if (datas.CurrentItem == null)
				return;
			if (updating)
				return;
			// Auto scaling takes the colour range from the data; a range that is empty or inverted
			// is reverted to the edits' previous values.
			if (ColorAutoScaleCheckBox.Checked)
			{
				MaxColorEdit.Value = (float)datas.MaxValue();
				MinColorEdit.Value = (float)datas.MinValue();
			}
			if (MaxColorEdit.Value <= MinColorEdit.Value)
			{
				MaxColorEdit.Value = MaxColorEdit.OldValue;
				MinColorEdit.Value = MinColorEdit.OldValue;
			}
			scale.Minimum = MinColorEdit.Value;
			scale.Maximum = MaxColorEdit.Value;
			// Full size takes both axes from the data extents; in 1D the Y axis spans the values,
			// widened to include the overlay when it is shown.
			if (FullSizeCheckBox.Checked)
			{
				maxXEdit.Value = (float)datas.MaxCoord(datas.XCoord);
				minXEdit.Value = (float)datas.MinCoord(datas.XCoord);
				if (datas.CurrentItem.NoCoordDim == 1)
				{
					if (overlayCheckBox.Enabled && overlayCheckBox.Checked)
					{
						maxYEdit.Value = (float)Math.Max(datas.MaxValue(), datas.MaxValueOverlay());
						minYEdit.Value = (float)Math.Min(datas.MinValue(), datas.MinValueOverlay());
					}
					else
					{
						maxYEdit.Value = (float)datas.MaxValue();
						minYEdit.Value = (float)datas.MinValue();
					}
				}
				else
				{
					maxYEdit.Value = (float)datas.MaxCoord(datas.YCoord);
					minYEdit.Value = (float)datas.MinCoord(datas.YCoord);
				}
			}
			else if (datas.CurrentItem.NoCoordDim > 1)
			{
				if (maxXEdit.Value > datas.MaxCoord(datas.XCoord))
					maxXEdit.Value = (float)datas.MaxCoord(datas.XCoord);
				if (minXEdit.Value < datas.MinCoord(datas.XCoord))
					minXEdit.Value = (float)datas.MinCoord(datas.XCoord);
				if (maxYEdit.Value > datas.MaxCoord(datas.YCoord))
					maxYEdit.Value = (float)datas.MaxCoord(datas.YCoord);
				if (minYEdit.Value < datas.MinCoord(datas.YCoord))
					minYEdit.Value = (float)datas.MinCoord(datas.YCoord);
			}
			// An empty or inverted axis range reverts both edits to their previous values.
			if (minXEdit.Value >= maxXEdit.Value)
			{
				maxXEdit.Value = maxXEdit.OldValue;
				minXEdit.Value = minXEdit.OldValue;
			}
			if (minYEdit.Value >= maxYEdit.Value)
			{
				maxYEdit.Value = maxYEdit.OldValue;
				minYEdit.Value = minYEdit.OldValue;
			}

			// Log scales apply only to 1D views. A non-positive limit is replaced: a maximum of 1,
			// and a minimum one thousandth of the maximum, e.g. max 50 gives min 0.05.
			diagram.LogX = LogXCheckBox.Checked && (datas.CurrentItem.NoCoordDim == 1);
			diagram.LogY = LogYCheckBox.Checked && (datas.CurrentItem.NoCoordDim == 1);
			if (diagram.LogX)
			{
				if (maxXEdit.Value <= 0)
					maxXEdit.Value = 1.0f;
				if (minXEdit.Value <= 0)
					minXEdit.Value = maxXEdit.Value * 0.001f;
			}
			if (diagram.LogY)
			{
				if (maxYEdit.Value <= 0)
					maxYEdit.Value = 1.0f;
				if (minYEdit.Value <= 0)
					minYEdit.Value = maxYEdit.Value * 0.001f;
			}
			diagram.MaxX = maxXEdit.Value;
			diagram.MinX = minXEdit.Value;
			diagram.MaxY = maxYEdit.Value;
			diagram.MinY = minYEdit.Value;

			// The displayed range is copied into datas for drawing the axes.
			datas.XCoordMinDisplay = diagram.MinX;	//	for showing the axis
			datas.XCoordMaxDisplay = diagram.MaxX;
			datas.YCoordMinDisplay = diagram.MinY;
			datas.YCoordMaxDisplay = diagram.MaxY;

			try
			{
				diagram.BorderTop = defBorderTop;
				diagram.BorderBottom = defBorderBottom;
				diagram.BorderLeft = defBorderLeft;
				diagram.BorderRight = defBorderRight;
				int width;
				int height;
				float ratio;
				int dx;
				int dy;
				// In planes the borders are widened so one data unit has the same length on both
				// axes, if the ranges differ by less than a factor of 8. Example: inner 400x300
				// px, x range 10, y range 5, ratio 0.5; 300 is not below 200, so dy = 50 is added
				// top and bottom, leaving 400x200 px. Outside that factor the plot is stretched to
				// fill the area.
				if (datas.CurrentItem.NoCoordDim > 1)	//	2D and 3D
				{	//	to keep the ratio of y axis to x axis identical to what it is in the data set (when ~1)
					if (datas.CurrentItem.Name != "")
						diagram.BorderTop += 15;	//	for datasetname
					width = diagram.Width - diagram.BorderLeft - diagram.BorderRight - 1;
					height = diagram.Height - diagram.BorderTop - diagram.BorderBottom - 1;
					ratio = (diagram.MaxY - diagram.MinY) / (diagram.MaxX - diagram.MinX);
					if (ratio < 8 && ratio > 0.125)
					{
						if (height < width * ratio)
						{
							dx = (int)Math.Round((width - height / ratio) / 2);
							diagram.BorderLeft += dx;
							diagram.BorderRight += dx;
						}
						else
						{
							dy = (int)Math.Round((height - width * ratio) / 2);
							diagram.BorderTop += dy;
							diagram.BorderBottom += dy;
						}
					}
				}

				// The diagram's bitmap is kept so DrawInnerRect can later lock and write its
				// pixels.
				diagram.Start();
				bitmap = diagram.bm;
				diagram.AxisLabelX = datas.CurrentItem.CoordName[datas.XCoord] + " (" + datas.CoordXChar + ')';

				// The Y label is the coordinate name in planes, the single value name for a
				// one-curve 1D plot, and empty for several curves.
				if (datas.CurrentItem.NoCoordDim > 1)
					diagram.AxisLabelY = datas.CurrentItem.CoordName[datas.YCoord] + " (" + datas.CoordYChar + ')';
				else
					if (datas.CurrentItem.NoValueDim == 1)
						diagram.AxisLabelY = datas.CurrentItem.ValueName[0];
					else
						diagram.AxisLabelY = "";
				if (datas.CurrentItem.NoCoordDim == 1)	//	1D
				{
					int j;
					int NX = datas.CurrentItem.NoPoints[0];
					double[] xvalues = new double[NX];
					double[] yvalues = new double[NX];
					CurveStyle curveStyle;
					// Auto style marks the points only for sparse data: fewer than 20 samples get
					// points and lines.
					if (AutoRadioButton.Checked)
					{
						if (NX < 20)
							curveStyle = CurveStyle.PointsAndLines;
						else
							curveStyle = CurveStyle.Lines;
					}
					else if (LineRadioButton.Checked)
						curveStyle = CurveStyle.Lines;
					else if (PointsRadioButton.Checked)
						curveStyle = CurveStyle.Points;
					else
						curveStyle = CurveStyle.PointsAndLines;

					for (j = 0; j < NX; j++)
						xvalues[j] = datas.CurrentItem.Coord[0, j];
					
					// The grid draws a vertical line at every X sample position.
					if (ShowGridCheckBox.Checked)
					{
						for (j = 0; j < NX; j++)
							diagram.DrawVerticalLine((float)xvalues[j], Grid1DPen);
					}
					// Only ticked curves are drawn; yvalues is refilled for each one.
					for (int i = 0; i < datas.CurrentItem.NoValueDim; i++)
					{
						if (CurvesListView.Items[i].Checked)
						{
							for (j = 0; j < NX; j++)
								yvalues[j] = datas.CurrentItem.Value[i, j, 0, 0];
							diagram.DrawLinesFromArray(GraphPen[i], xvalues, yvalues, 0, NX, curveStyle);
						}
					}
					// Every value dimension of the overlay is drawn, with the gray pen and plain
					// lines.
					if (overlayCheckBox.Enabled && overlayCheckBox.Checked)
					{	//	only 1D data sets are allowed as overlay, no check at the moment
						NX = datas.OverlayItem.NoPoints[0];
						xvalues = new double[NX];
						yvalues = new double[NX];
						for (j = 0; j < NX; j++)
							xvalues[j] = datas.OverlayItem.Coord[0, j];
						for (int i = 0; i < datas.OverlayItem.NoValueDim; i++)
						{
							for (j = 0; j < NX; j++)
								yvalues[j] = datas.OverlayItem.Value[i, j, 0, 0];
							diagram.DrawLinesFromArray(OverlayPen, xvalues, yvalues, 0, NX, CurveStyle.Lines);	//	OverlayPen is gray
						}
					}
				}
				else	//	2D and 3D
				{
					// Maps each pixel column and row of the inner rectangle to the nearest data
					// index, so DrawInnerRect looks the data up by pixel. Overlay maps are built
					// only for overlays with two or three coordinates.
					int InnerWidth = diagram.Width - diagram.BorderLeft - diagram.BorderRight - 1;
					int InnerHeight = diagram.Height - diagram.BorderTop - diagram.BorderBottom - 1;
					xdindex = new int[InnerWidth];
					int ix0 = diagram.BorderLeft + 1;
					for (int ix = 0; ix < InnerWidth; ix++)
						xdindex[ix] = FindCoordIndex(diagram.ScreenToCoordX(ix + ix0), datas.XCoord);
					ydindex = new int[InnerHeight];
					int iy0 = diagram.BorderTop + 1;
					for (int iy = 0; iy < InnerHeight; iy++)
						ydindex[iy] = FindCoordIndex(diagram.ScreenToCoordY(iy + iy0), datas.YCoord);
					if (datas.OverlayItem != null && datas.OverlayItem.NoCoordDim > 1)
					{
						xdindexoverlay = new int[InnerWidth];
						for (int ix = 0; ix < InnerWidth; ix++)
							xdindexoverlay[ix] = FindOverlayCoordIndex(diagram.ScreenToCoordX(ix + ix0), datas.XCoord);
						ydindexoverlay = new int[InnerHeight];
						for (int iy = 0; iy < InnerHeight; iy++)
							ydindexoverlay[iy] = FindOverlayCoordIndex(diagram.ScreenToCoordY(iy + iy0), datas.YCoord);
					}
					// innerRect is set only for a non-empty inner area, since locking bits needs a
					// rectangle with a positive size.
					if (InnerWidth > 0 && InnerHeight > 0)
					{
						innerRect = new Rectangle(ix0, iy0, InnerWidth, InnerHeight);
						DrawInnerRect();
					}
				}
				diagram.DrawAxes();
				#region SciDataName
				// In 1D the name sits in the upper left of the plot; in planes it is drawn bold
				// and centred in the 15 px that were added to the top border. The original font is
				// restored after the bold copy is disposed.
				if (datas.CurrentItem.Name != "")
				{
					if (datas.CurrentItem.NoCoordDim == 1)	//	1D
						diagram.DrawLabel(Brushes.Black, diagram.MinX, diagram.MaxY, 12, 24, LabelPosition.Right, LabelOrientation.Horizontal, datas.CurrentItem.Name);
					else	//	2D and 3D
					{
						Font tempFont = diagram.DiagramFont;
						diagram.DiagramFont = new Font(tempFont, FontStyle.Bold);
						diagram.DrawLabel(Brushes.Black, (diagram.MinX + diagram.MaxX) / 2, diagram.MaxY, 0, -12, LabelPosition.Centered, LabelOrientation.Horizontal, datas.CurrentItem.Name);
						diagram.DiagramFont.Dispose();
						diagram.DiagramFont = tempFont;
					}
				}
				#endregion
			}
			catch (Exception ex)
			{
				// On any failure the message is drawn in red, and Finish still runs so whatever
				// was drawn is shown.
				diagram.DrawLabel(Brushes.Red, diagram.MinX, diagram.MaxY, 50, 150, LabelPosition.Right, LabelOrientation.Horizontal, "Cannot draw diagram: " + ex.Message);
			}
			diagram.Finish();
		}
		#region 2D and 3D
		/// <summary>
		/// Fills innerRect of the bitmap with the colour of the checked curve, writing 32-bit
		/// pixels through LockBits. A pixel row that maps to the same data row as the one above is
		/// copied from it; within a row, a pixel whose column maps to the same data column copies
		/// its left neighbour. The colour scale is therefore asked once per visible data cell.
		/// </summary>
		private unsafe void DrawInnerRect()	//  The background
		{
			if (updating)
				return;
			int ZIndex = datas.CurrentZIndex;
			int ZCoord = datas.ZCoord;	//	0, 1 or 2
			// CheckedCurve2D3D is -1 when no curve is ticked.
			int i = datas.CheckedCurve2D3D;
			int noCoordOverlay = 0;
			int zcoordOverlay = 0;
			int zcoordbase = 2;
			if (overlayCheckBox.Enabled && overlayCheckBox.Checked)
			{
				scale.MaximumOverlay = datas.MaxValueOverlay();
				scale.MinimumOverlay = datas.MinValueOverlay();
				noCoordOverlay = datas.OverlayItem.NoCoordDim;
				// A 3D overlay on 3D data is sliced along the same axis, at the overlay index
				// nearest to the current slice value. Otherwise zcoordbase stays 2 and
				// zcoordOverlay stays 0.
				if (noCoordOverlay == 3)
				{
					if (datas.CurrentItem.NoCoordDim == 3)
					{
						zcoordbase = ZCoord;
						zcoordOverlay = FindOverlayCoordIndex(datas.CurrentZValue, zcoordbase);
					}
				}
			}
			BitmapData bitmapData = bitmap.LockBits(innerRect, ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
			int width = innerRect.Width;
			int height = innerRect.Height;
			if (datas.CheckedCurve2D3D < 0)
				ZCoord = -1; // if (CheckedCurve2D3D < 0), the bitmap is filled with 0, never mind the situation (xy3D, yz2D or xz2D). To avoid out-of-range,

			unsafe
			{
				// For 32-bit pixels the stride equals width times 4, so p[i0 - width] is the same
				// column in the previous row.
				int* p = (int*)bitmapData.Scan0;
				int previousxd = -1;	//	previous x data index
				int previousyd = -1;
				int i0 = 0;
				for (int iy = 0; iy < height; iy++)	//	works for case !(yd > ydmax)
				{
					if (ydindex[iy] == previousyd)
					{
						for (int ix = 0; ix < width; ix++)
						{
							p[i0] = p[i0 - width];
							i0++;
						}
					}
					else
					{
						// A new data row starts its first column afresh.
						previousxd = -1;
						for (int ix = 0; ix < width; i0++, ix++)
						{
							if (xdindex[ix] == previousxd)
								p[i0] = p[i0 - 1];
							else
							{
								previousxd = xdindex[ix];
								previousyd = ydindex[iy];
								// ZCoord tells which array index is fixed by the slice: 2 gives
								// Value[curve, x, y, z], 1 gives Value[curve, x, z, y] and 0 gives
								// Value[curve, z, x, y]. The screen Y then runs along the
								// remaining index.
								switch (ZCoord)
								{
									case 2:
										p[i0] = scale.GetColorAsInt(datas.CurrentItem.Value[i, previousxd, previousyd, ZIndex]);
										break;
									case 1:
										p[i0] = scale.GetColorAsInt(datas.CurrentItem.Value[i, previousxd, ZIndex, previousyd]);
										break;
									case 0:
										p[i0] = scale.GetColorAsInt(datas.CurrentItem.Value[i, ZIndex, previousxd, previousyd]);
										break;
									default:
										p[i0] = 0;
										break;
								}
								// For overlays with two or three coordinates, the colour the
								// overlay scale returns for its first value dimension is written
								// over the pixel.
								if (noCoordOverlay > 1)
								{	//	display the overlay, if it is visible.
									switch (zcoordbase)
									{
										case 2:
											p[i0] = scale.GetColorAsIntOverlay(datas.OverlayItem.Value[0, xdindexoverlay[ix], ydindexoverlay[iy], zcoordOverlay]);
											break;
										case 1:
											p[i0] = scale.GetColorAsIntOverlay(datas.OverlayItem.Value[0, xdindexoverlay[ix], zcoordOverlay, ydindexoverlay[iy]]);
											break;
										default:
											p[i0] = scale.GetColorAsIntOverlay(datas.OverlayItem.Value[0, zcoordOverlay, xdindexoverlay[ix], ydindexoverlay[iy]]);
											break;
									}
								}
							}
						}
					}
				}
			}
			bitmap.UnlockBits(bitmapData);

			// A 1D overlay is drawn as white lines over the colour map once the bits are unlocked.
			if (noCoordOverlay == 1)
			{	//	draw 1D overlay for 2D or 3D data set
				//	only 1D data sets are allowed as overlay, no check at the moment
				int NX = datas.OverlayItem.NoPoints[0];
				double[] xvalues = new double[NX];
				double[] yvalues = new double[NX];
				for (int j = 0; j < NX; j++)
					xvalues[j] = datas.OverlayItem.Coord[0, j];
				for (int i1 = 0; i1 < datas.OverlayItem.NoValueDim; i1++)
				{
					for (int j = 0; j < NX; j++)
						yvalues[j] = datas.OverlayItem.Value[i1, j, 0, 0];
					diagram.DrawLinesFromArray(Pens.White, xvalues, yvalues, 0, NX, CurveStyle.Lines);
				}
			}

			#region show grid when option is checked
			// Grid lines are drawn where neighbouring pixel rows or columns map to different data
			// indices, i.e. on cell boundaries. The translation puts the origin at the inner
			// rectangle's corner.
			if (ShowGridCheckBox.Checked)
			{
				Graphics g = Graphics.FromImage(bitmap);
				g.TranslateTransform(innerRect.X, innerRect.Y);
				for (int iy = 1; iy < height; iy++)
				{
					if (ydindex[iy - 1] != ydindex[iy])
						g.DrawLine(Grid2DPen, 0, iy, width - 1, iy);
				}
				for (int ix = 1; ix < width; ix++)
				{
					if (xdindex[ix - 1] != xdindex[ix])
						g.DrawLine(Grid2DPen, ix, 0, ix, height - 1);
				}
				g.Dispose();
			}
			#endregion
		}
		/// <summary>
		/// Linear search for the sample nearest to value along one coordinate of the current item.
		/// Ties keep the first index, e.g. samples 0, 1, 2 and value 1.5 give 1. The result is -1
		/// when the coordinate has no points.
		/// </summary>
		private int FindCoordIndex(double value, int coord)
		{
			double mindif = Double.MaxValue;
			int index = -1;
			for (int i = 0; i < datas.CurrentItem.NoPoints[coord]; i++)
			{
				if (Math.Abs(value - datas.CurrentItem.Coord[coord, i]) < mindif)
				{
					index = i;
					mindif = Math.Abs(value - datas.CurrentItem.Coord[coord, i]);
				}
			}
			return index;
		}
		/// <summary>
		/// The same nearest-sample search over the overlay item's coordinates.
		/// </summary>
		private int FindOverlayCoordIndex(double value, int coord)
		{
			double mindif = Double.MaxValue;
			int index = -1;
			for (int i = 0; i < datas.OverlayItem.NoPoints[coord]; i++)
			{
				if (Math.Abs(value - datas.OverlayItem.Coord[coord, i]) < mindif)
				{
					index = i;
					mindif = Math.Abs(value - datas.OverlayItem.Coord[coord, i]);
				}
			}
			return index;
		}
		/// <summary>
		/// Returns the ticked curve whose value at sample coordIndex is closest to value, or -1
		/// when no curve is ticked; used to pick a curve under the pointer in 1D.
		/// </summary>
		private int FindClosestValueIndex1D(double value, int coordIndex)
		{
			double mindif = Double.MaxValue;
			int index = -1;
			for (int i = 0; i < datas.CurrentItem.NoValueDim; i++)
			{
				if (CurvesListView.Items[i].Checked)
				{
					if (Math.Abs(value - datas.CurrentItem.Value[i, coordIndex, 0, 0]) < mindif)
					{
						index = i;
						mindif = Math.Abs(value - datas.CurrentItem.Value[i, coordIndex, 0, 0]);
					}
				}
			}
			return index;
		}
		#endregion

		private void panel1_SizeChanged(object sender, EventArgs e)
		{
			// The colour scale group keeps at least 150 px of height, and its colour bar fills the
			// space between the two colour edits less 8 px.
			groupBox2.Height = Math.Max(panel1.Height - groupBox2.Top - 12, 150);
			pictureBox2.Height = MinColorEdit.Top - MaxColorEdit.Bottom - 8;
		}
		/// <summary>
		/// The range edits can be typed into only when the view is not locked to full size.
		/// </summary>
		private void FullSizeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			maxXEdit.Enabled = !FullSizeCheckBox.Checked;
			minXEdit.Enabled = !FullSizeCheckBox.Checked;
			maxYEdit.Enabled = !FullSizeCheckBox.Checked;
			minYEdit.Enabled = !FullSizeCheckBox.Checked;
			UpdateDiagr();
		}
		private void ColorAutoScaleCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			MaxColorEdit.Enabled = !ColorAutoScaleCheckBox.Checked;
			MinColorEdit.Enabled = !ColorAutoScaleCheckBox.Checked;
			UpdateDiagr();
		}
		private void SomethingChanged(object sender, EventArgs e)
		{
			UpdateDiagr();
		}
		#endregion
		public event MarkerMovedEventHandler MarkerMoved;
		/// <summary>
		/// A left press with the zoom tool starts a rubber-band selection, or zooms out when Shift
		/// is held. The rectangle starts off-screen, so the first erase in the move handler touches
		/// nothing visible.
		/// </summary>
		private void diagram_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && zoomToolSelected)
			{
				if ((ModifierKeys & Keys.Shift) != 0)
				{
					this.zoomOutToolStripMenuItem_Click(this, EventArgs.Empty);
					return;
				}
				zoomStartX = e.X;
				zoomStartY = e.Y;
				zoomRectangle = new Rectangle(-10, -10, 0, 0);
				zoomSelectingArea = true;
			}
		}
		/// <summary>
		/// Converts the pointer to data coordinates, finds the nearest data indices and raises
		/// MarkerMoved. It writes the X, Y and value labels in MainForm and, while zooming, redraws
		/// the rubber band. Exceptions are shown in the value label.
		/// </summary>
		private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
		{
			if (mainForm == null)
				return;
			try
			{
				if (datas.CurrentItem == null)
				{
					mainForm.PointerXLabelText = datas.CoordXChar + " = ?";
					mainForm.PointerYLabelText = datas.CoordYChar + " = ?";
					mainForm.PointerValueLabelText = "value = ?";
					return;
				}
				MousePosX = diagram.ScreenToCoordX(e.X);
				MousePosY = diagram.ScreenToCoordY(e.Y);
				MousePosAssigned = true;
				int indexX = FindCoordIndex(MousePosX, datas.XCoord);
				int indexY;
				// In 1D the Y index is the nearest ticked curve rather than a coordinate index;
				// MarkerMoved then gets 0 for Y.
				if (datas.CurrentItem.NoCoordDim == 1)
					indexY = FindClosestValueIndex1D(MousePosY, indexX);
				else
					indexY = FindCoordIndex(MousePosY, datas.YCoord);
				if (MarkerMoved != null)
				{
					if (datas.CurrentItem.NoCoordDim == 1)
						MarkerMoved(this, new MarkerMovedEventArgs(indexX, 0));
					else
						MarkerMoved(this, new MarkerMovedEventArgs(indexX, indexY));
				}
				float posX;
				float posY;
				float posV;
				// Snap-to-grid reports the nearest sample instead of the raw pointer. In 1D it
				// also moves the cross to that sample on the chosen curve.
				if (mainForm.snapToGridSelected)
				{
					posX = (float)datas.CurrentItem.Coord[datas.XCoord, indexX];
					if (indexY < 0)
					{
						posY = float.NaN;
					}
					else
						if (datas.CurrentItem.NoCoordDim == 1)
						{
							posY = (float)datas.CurrentItem.Value[indexY, indexX, 0, 0];

							float y = posY;

							// With a log Y axis the value is passed to CoordToScreenY as its
							// base-10 logarithm, and non-positive values become 0.
							if (diagram.LogY)
							{
								if (y <= 0)
								{
									y = 0;
								}
								else
								{
									y = (float)Math.Log10(y);
								}
							}


							Graphics g = diagram.CreateGraphics();
							// The old cross area is invalidated and repainted at once before the
							// cross is drawn at its new place, so only one cross is visible.
							diagram.Invalidate(new Rectangle(SmallArrowX, SmallArrowY, 7, 7));
							diagram.Update();
							// Subtracting 3 centres the 7 px cross on the point, and adding 0.5
							// before the int cast rounds instead of truncating.
							SmallArrowX = (int)(diagram.CoordToScreenX((float)datas.CurrentItem.Coord[datas.XCoord, indexX]) - 3 + 0.5);
							SmallArrowY = (int)(diagram.CoordToScreenY(y) - 3 + 0.5);


							g.DrawImageUnscaled(SmallArrowBitmap, SmallArrowX, SmallArrowY);
							g.Dispose();
						}
						else
							posY = (float)datas.CurrentItem.Coord[datas.YCoord, indexY];
				}
				else
				{
					posX = MousePosX;
					posY = MousePosY;
				}
				// 1D views have no single value under the pointer, so NaN leaves the value label
				// empty. In planes the index order matches DrawInnerRect.
				if (datas.CurrentItem.NoCoordDim == 1)
					posV = float.NaN;
				else
					if (datas.ZCoord == 2)
						posV = (float)datas.CurrentItem.Value[datas.CheckedCurve2D3D, indexX, indexY, datas.CurrentZIndex];
					else
						if (datas.ZCoord == 1)
							posV = (float)datas.CurrentItem.Value[datas.CheckedCurve2D3D, indexX, datas.CurrentZIndex, indexY];
					else
						posV = (float)datas.CurrentItem.Value[datas.CheckedCurve2D3D, datas.CurrentZIndex, indexX, indexY];
				mainForm.PointerXLabelText = "  " + datas.CoordXChar + ": " + NumberConversion.FormatFloat(posX, 6);
				if (float.IsNaN(posY))
				{
					mainForm.PointerYLabelText = "";
				}
				else
					mainForm.PointerYLabelText = datas.CoordYChar + ": " + NumberConversion.FormatFloat(posY, 6);
				if (float.IsNaN(posV))
				{
					mainForm.PointerValueLabelText = "";
				}
				else
					mainForm.PointerValueLabelText = "value: " + NumberConversion.FormatFloat(posV, 7);
			}
			catch (Exception ex)
			{
				mainForm.PointerValueLabelText = ex.Message;
			}
			if (zoomSelectingArea)
			{
				Graphics g = diagram.CreateGraphics();
				try
				{
					// GDI+ DrawRectangle covers one pixel beyond Width and Height, so the erase
					// area is grown by one to remove the whole previous outline.
					zoomRectangle.Width += 1;
					zoomRectangle.Height += 1;
					diagram.Invalidate(zoomRectangle);
					diagram.Update();

					// Builds a rectangle with positive size for any drag direction from the start
					// point.
					if (e.X < zoomStartX)
					{
						if (e.Y < zoomStartY)
							zoomRectangle = new Rectangle(e.X, e.Y, zoomStartX - e.X, zoomStartY - e.Y);
						else
							zoomRectangle = new Rectangle(e.X, zoomStartY, zoomStartX - e.X, e.Y - zoomStartY);
					}
					else
						if (e.Y < zoomStartY)
							zoomRectangle = new Rectangle(zoomStartX, e.Y, e.X - zoomStartX, zoomStartY - e.Y);
						else
							zoomRectangle = new Rectangle(zoomStartX, zoomStartY, e.X - zoomStartX, e.Y - zoomStartY);
					g.DrawRectangle(zoomPen, zoomRectangle);
				}
				finally
				{
					if (g != null)
						g.Dispose();
				}
			}
		}
		/// <summary>
		/// Erases the snap cross and clears the pointer labels when the pointer leaves the plot.
		/// </summary>
		private void pictureBox1_MouseLeave(object sender, EventArgs e)
		{
			diagram.Invalidate(new Rectangle(SmallArrowX, SmallArrowY, 7, 7));
			diagram.Update();
			if (mainForm == null)
				return;
			mainForm.PointerXLabelText = "";
			mainForm.PointerYLabelText = "";
			mainForm.PointerValueLabelText = "";
		}
		/// <summary>
		/// Zooms to the dragged rectangle when it has a positive size. Screen Y grows downward, so
		/// the rectangle's bottom edge gives the new Y minimum.
		/// </summary>
		private void diagram_MouseUp(object sender, MouseEventArgs e)
		{
			if (zoomSelectingArea && zoomRectangle.Width > 0 && zoomRectangle.Height > 0)
			{
				float minXold = minXEdit.Value;
				float maxXold = maxXEdit.Value;
				float minYold = minYEdit.Value;
				float maxYold = maxYEdit.Value;
				float minXnew = diagram.ScreenToCoordX(zoomRectangle.X);
				float maxXnew = diagram.ScreenToCoordX(zoomRectangle.X + zoomRectangle.Width);
				float minYnew = diagram.ScreenToCoordY(zoomRectangle.Y + zoomRectangle.Height);
				float maxYnew = diagram.ScreenToCoordY(zoomRectangle.Y);
				updating = true;
				FullSizeCheckBox.Checked = false;

				// Five animation steps, w = 0, 0.25, 0.5, 0.75 and 1, each blending old and new
				// limits, e.g. old max 10 and new max 6 give 8 at w = 0.5. updating suppresses
				// redraws while the four edits change, and one UpdateDiagr follows.
				for (float w = 0; w < 1.1; w += 0.25f)
				{
					updating = true;
					maxXEdit.Value = maxXold * (1 - w) + maxXnew * w;
					minXEdit.Value = minXold * (1 - w) + minXnew * w;
					maxYEdit.Value = maxYold * (1 - w) + maxYnew * w;
					minYEdit.Value = minYold * (1 - w) + minYnew * w;
					updating = false;
					UpdateDiagr();
				}
			}
			zoomSelectingArea = false;
		}
		/// <summary>
		/// Clearing bitmap makes datas_TypeChanged run a full redraw for the new plane instead of
		/// only repainting the colour map.
		/// </summary>
		private void PlaneRadioButton_Click(object sender, EventArgs e)
		{
			pictureBox1_MouseLeave(sender, EventArgs.Empty); // remove the small arrow, or it would stay in the corner of the diagram area.
			bitmap = null;	//	see DisplayTypes.cs
			if (PlaneXYRadioButton.Checked)
				datas.Type = DisplayType.xy3D;
			else if (PlaneXZRadioButton.Checked)
				datas.Type = DisplayType.xz3D;
			else
				datas.Type = DisplayType.yz3D;
		}
		/// <summary>
		/// When true, UpdateDiagr and DrawInnerRect return at once; set around groups of widget
		/// changes so they give one redraw.
		/// </summary>
		private bool updating = false;
		/// <summary>
		/// For each pixel column of innerRect, the index of the nearest X sample; ydindex does the
		/// same for rows. Both are rebuilt in UpdateDiagr and read by DrawInnerRect, the grid and
		/// the overlay drawing.
		/// </summary>
		private int[] xdindex;	//	x data index on screen
		private int[] ydindex;
		private int[] xdindexoverlay;	//	overlay x data index on screen
		private int[] ydindexoverlay;
		private Rectangle innerRect;
		/// <summary>
		/// The diagram's bitmap from the last full redraw; null forces a full redraw on the next
		/// slice change.
		/// </summary>
		private Bitmap bitmap;
		private bool zoomToolSelected = true;
		public bool ZoomToolSelected
		{
			get { return zoomToolSelected; }
			// Changing the tool cancels any rubber band in progress.
			set
			{
				zoomSelectingArea = false;
				zoomToolSelected = value;
			}
		}
		/// <summary>
		/// Paints the colour bar with the chosen scale type, highest value at the top. Row i gets
		/// value h - 1 - i on a scale from 1 to h - 2.
		/// </summary>
		private void pictureBox2_SizeChanged(object sender, EventArgs e)
		{
			int w = pictureBox2.Width - 1;
			int h = pictureBox2.Height - 1;
			if (h > 0)
			{
				Bitmap image = new Bitmap(w, h);
				Graphics g = Graphics.FromImage(image);
				ColorScale scale1 = new ColorScale();
				scale1.Type = (ColorScaleType)comboBox1.SelectedIndex;
				scale1.Minimum = 1;
				scale1.Maximum = h - 2;
				for (int i = 0; i < h; i++)
					using (Pen pen = new Pen(scale1.GetColor(h - 1 - i)))
						g.DrawLine(pen, 0, i, w, i);
				g.Dispose();
				pictureBox2.Image = image;
			}
		}
		/// <summary>
		/// Redraws the colour bar and then the diagram with the new scale type.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			pictureBox2_SizeChanged(this, EventArgs.Empty);
			scale.Type = (ColorScaleType)comboBox1.SelectedIndex;
			UpdateDiagr();
		}
		/// <summary>
		/// In planes the list acts like radio buttons: every other item is unticked, and
		/// CheckedCurve2D3D becomes the index of the item if it is now ticked, or stays -1. The
		/// handler is detached while unticking, so those changes do not re-enter it. In 1D
		/// CheckedCurve2D3D stays -1.
		/// </summary>
		private void CurvesListView_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			datas.CheckedCurve2D3D = -1;
			if (datas.Type != DisplayType.xv1D)
			{
				this.CurvesListView.ItemChecked -= new ItemCheckedEventHandler(this.CurvesListView_ItemChecked); // avoid running this event twice.
				for (int i = 0; i < CurvesListView.Items.Count; i++)
				{
					if (CurvesListView.Items[i] != e.Item)
						CurvesListView.Items[i].Checked = false;
					else
						if (CurvesListView.Items[i].Checked)
						datas.CheckedCurve2D3D = i;
				}
				this.CurvesListView.ItemChecked += new ItemCheckedEventHandler(this.CurvesListView_ItemChecked);
			}
			UpdateDiagr();
		}
		private void SelectAllButton_Click(object sender, EventArgs e)
		{
			// updating avoids one redraw per item; a single redraw follows.
			updating = true;
			foreach (ListViewItem item in CurvesListView.Items)
				item.Checked = true;
			updating = false;
			UpdateDiagr();
		}
		private void SelectNoneButton_Click(object sender, EventArgs e)
		{
			updating = true;
			foreach (ListViewItem item in CurvesListView.Items)
				item.Checked = false;
			updating = false;
			UpdateDiagr();
		}
		/// <summary>
		/// Needs a pointer position. The window halves in both directions around the pointer,
		/// clamped so it stays inside the old range. Example: X range 0 to 8 gives w = 2; a pointer
		/// at 7 is clamped to 6, so the new range is 4 to 8. The zoom is animated in five steps
		/// like the drag zoom.
		/// </summary>
		private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!MousePosAssigned)
				return;
			float minXold = minXEdit.Value;
			float maxXold = maxXEdit.Value;
			float minYold = minYEdit.Value;
			float maxYold = maxYEdit.Value;
			float w = (maxXold - minXold) / 4;
			float h = (maxYold - minYold) / 4;
			MousePosX = Math.Min(MousePosX, maxXold - w);
			MousePosX = Math.Max(MousePosX, minXold + w);
			MousePosY = Math.Min(MousePosY, maxYold - h);
			MousePosY = Math.Max(MousePosY, minYold + h);
			updating = true;
			FullSizeCheckBox.Checked = false;
			for (float t = 0; t <= 1; t += 0.25f)
			{
				updating = true;
				maxXEdit.Value = maxXold * (1 - t) + (MousePosX + w) * t;
				minXEdit.Value = minXold * (1 - t) + (MousePosX - w) * t;
				maxYEdit.Value = maxYold * (1 - t) + (MousePosY + h) * t;
				minYEdit.Value = minYold * (1 - t) + (MousePosY - h) * t;
				updating = false;
				UpdateDiagr();
			}
			MousePosAssigned = false;
		}
		/// <summary>
		/// Doubles both ranges around their centres, e.g. X 0 to 8 has centre 4 and width 8, giving
		/// -4 to 12, in five animated steps.
		/// </summary>
		private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			float minXold = (float)minXEdit.Value;
			float maxXold = (float)maxXEdit.Value;
			float minYold = (float)minYEdit.Value;
			float maxYold = (float)maxYEdit.Value;
			float width = maxXold - minXold;
			float height = maxYold - minYold;
			MousePosX = (maxXold + minXold) / 2;
			MousePosY = (maxYold + minYold) / 2;
			updating = true;
			FullSizeCheckBox.Checked = false;
			for (float w = 0; w <= 1; w += 0.25f)
			{
				updating = true;
				maxXEdit.Value = maxXold * (1 - w) + (MousePosX + width) * w;
				minXEdit.Value = minXold * (1 - w) + (MousePosX - width) * w;
				maxYEdit.Value = maxYold * (1 - w) + (MousePosY + height) * w;
				minYEdit.Value = minYold * (1 - w) + (MousePosY - height) * w;
				updating = false;
				UpdateDiagr();
			}
			MousePosAssigned = false;
		}
		/// <summary>
		/// Ticking full size takes the ranges from the data again in UpdateDiagr.
		/// </summary>
		private void zoomToFullSizeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FullSizeCheckBox.Checked = true;
			UpdateDiagr();
		}
		/// <summary>
		/// Exports a 1D line of data through the pointer and the current slice. Each displayed
		/// coordinate gets its index, and the coordinate that varies along the line is marked -1. A
		/// horizontal slice varies X; any other sender varies Y. The default name adds "_1Dslice"
		/// and that coordinate number, e.g. run.dat becomes run_1Dslice0.dat next to the source
		/// file.
		/// </summary>
		private void exportSliceDataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int[] index = new int[3];
			if (datas.XCoord >= 0)
				index[datas.XCoord] = FindCoordIndex(MousePosX, datas.XCoord);
			if (datas.YCoord >= 0)
				index[datas.YCoord] = FindCoordIndex(MousePosY, datas.YCoord);
			if (datas.ZCoord >= 0)
				index[datas.ZCoord] = datas.CurrentZIndex;
			int excludeCoord;
			if (sender == exportHorizontalSliceDataToolStripMenuItem)
			{
				excludeCoord = datas.XCoord;
				saveFileDialog1.Title = "Export Horizontal Slice as Data";
			}
			else
			{
				excludeCoord = datas.YCoord;
				saveFileDialog1.Title = "Export Vertical Slice as Data";
			}
			index[excludeCoord] = -1;
			saveFileDialog1.FileName = System.IO.Path.Combine
				(System.IO.Path.GetDirectoryName(datas.CurrentItem.Filename), 
				System.IO.Path.GetFileNameWithoutExtension(datas.CurrentItem.Filename) + "_1Dslice" + excludeCoord + ".dat");
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				try
				{
					datas.CurrentItem.Export1DSlice(index, saveFileDialog1.FileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Can't save slice data", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		/// <summary>
		/// Uses the same slice choice and file naming as the data export, saved as PNG.
		/// </summary>
		private void exportSliceImageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int excludeCoord;
			if (sender == exportHorizontalSliceImageToolStripMenuItem)
			{
				excludeCoord = datas.XCoord;
				saveFileDialog2.Title = "Export Horizontal Slice as Image";
			}
			else
			{
				excludeCoord = datas.YCoord;
				saveFileDialog2.Title = "Export Vertical Slice as Image";
			}
			saveFileDialog2.FileName = System.IO.Path.Combine
				(System.IO.Path.GetDirectoryName(datas.CurrentItem.Filename), 
				System.IO.Path.GetFileNameWithoutExtension(datas.CurrentItem.Filename) + "_1Dslice" + excludeCoord + ".png");
			if (saveFileDialog2.ShowDialog() == DialogResult.OK)
			{
				try
				{
					ExportSliceImage(excludeCoord, saveFileDialog2.FileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Can't save slice image", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		/// <summary>
		/// Draws the same slice as the data export, through the pointer position and the current
		/// slice, with ScienceKit into a bitmap and saves it as PNG.
		/// </summary>
		internal void ExportSliceImage(int excludeCoord, string filename)
		{
			int[] index = SlicesControl.SliceIndex(datas, FindCoordIndex(MousePosX, datas.XCoord), FindCoordIndex(MousePosY, datas.YCoord));
			if (index == null)
				throw new Exception("No slice at the pointer position");
			// The slice is drawn on a 600x450 white bitmap clipped to its full size. The callback
			// starts the diagram on this Graphics.
			using (Bitmap image = new Bitmap(600, 450))
			{
				using (Graphics graphics = Graphics.FromImage(image))
				{
					graphics.Clear(Color.White);
					graphics.SetClip(new Rectangle(0, 0, image.Width, image.Height));
					DiagramControlGraphic sliceDiagram = new DiagramControlGraphic();
					SlicesControl.PlotSlice(sliceDiagram, datas, index, excludeCoord, () => sliceDiagram.Start(graphics));
				}
				image.Save(filename, ImageFormat.Png);
			}
		}
		/// <summary>
		/// After dragging an axis the diagram already holds the new X range; it is copied into the
		/// edits, full size is turned off and one redraw follows.
		/// </summary>
		private void diagram_AxisDraggedX(object sender, EventArgs e)
		{
			updating = true;
			FullSizeCheckBox.Checked = false;
			maxXEdit.Value = (float)diagram.MaxX;
			minXEdit.Value = (float)diagram.MinX;
			updating = false;
			UpdateDiagr();
		}
		/// <summary>
		/// Same as the X axis drag, for the Y range.
		/// </summary>
		private void diagram_AxisDraggedY(object sender, EventArgs e)
		{
			updating = true;
			FullSizeCheckBox.Checked = false;
			maxYEdit.Value = (float)diagram.MaxY;
			minYEdit.Value = (float)diagram.MinY;
			updating = false;
			UpdateDiagr();
		}
		/// <summary>
		/// Rubber-band state: the press point in pixels, the last outline drawn, whether a
		/// selection is under way, and the dashed pen used to draw it.
		/// </summary>
		int zoomStartX, zoomStartY;
		Rectangle zoomRectangle;
		bool zoomSelectingArea;
		Pen zoomPen;
	}
}
