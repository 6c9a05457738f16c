using System;
using System.Drawing;
using System.Windows.Forms;
using ScienceKit;

namespace evtalio
{
	/// <summary>
	/// Shows the horizontal and the vertical 1D slice of a 2D or 3D data set through the pointer
	/// position, one diagram above the other.
	/// </summary>
	public class SlicesControl : UserControl
	{
		private DiagramControl horizontalDiagram;
		private DiagramControl verticalDiagram;
		private Datasets datas;
		private int xCoordIndex = -1;
		private int yCoordIndex = -1;

		public SlicesControl()
		{
			this.horizontalDiagram = new DiagramControl();
			this.verticalDiagram = new DiagramControl();
			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.ColumnCount = 1;
			table.RowCount = 2;
			table.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			table.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.horizontalDiagram.Dock = DockStyle.Fill;
			this.verticalDiagram.Dock = DockStyle.Fill;
			table.Controls.Add(this.horizontalDiagram, 0, 0);
			table.Controls.Add(this.verticalDiagram, 0, 1);
			this.Controls.Add(table);
		}

		/// <summary>
		/// The data set whose slices are shown; null while slices are switched off.
		/// </summary>
		public Datasets Datas
		{
			get { return datas; }
			set
			{
				datas = value;
				SetNewPoint(new MarkerMovedEventArgs(-1, -1));
			}
		}

		/// <summary>
		/// Called on every pointer move with grid indices along Datas.XCoord and Datas.YCoord;
		/// (-1, -1) clears both diagrams.
		/// </summary>
		public void SetNewPoint(MarkerMovedEventArgs e)
		{
			xCoordIndex = e.XCoordIndex;
			yCoordIndex = e.YCoordIndex;
			UpdateSlices();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateSlices();
		}

		/// <summary>
		/// Returns the grid indices of the slices through the point, with -1 for the axis that
		/// varies along dim, or null when the point does not fit the data.
		/// </summary>
		internal static int[] SliceIndex(Datasets datas, int xCoordIndex, int yCoordIndex)
		{
			if (datas == null || datas.CurrentItem == null || datas.XCoord < 0 || datas.YCoord < 0 || datas.CheckedCurve2D3D < 0
				|| datas.CheckedCurve2D3D >= datas.CurrentItem.NoValueDim || datas.YCoord >= datas.CurrentItem.NoCoordDim)
				return null;
			int[] index = new int[3];
			index[datas.XCoord] = xCoordIndex;
			index[datas.YCoord] = yCoordIndex;
			if (datas.ZCoord >= 0 && datas.ZCoord < datas.CurrentItem.NoCoordDim)
				index[datas.ZCoord] = datas.CurrentZIndex;
			for (int i = 0; i < 3; i++)
			{
				if (index[i] < 0 || index[i] >= datas.CurrentItem.NoPoints[i])
					return null;
			}
			return index;
		}

		/// <summary>
		/// Returns the values of the checked component along coordinate dim through index.
		/// </summary>
		internal static double[] SliceValues(Datasets datas, int[] index, int dim)
		{
			SciData data = datas.CurrentItem;
			double[] values = new double[data.NoPoints[dim]];
			int[] i = (int[])index.Clone();
			for (i[dim] = 0; i[dim] < values.Length; i[dim]++)
				values[i[dim]] = data.Value[datas.CheckedCurve2D3D, i[0], i[1], i[2]];
			return values;
		}

		/// <summary>
		/// Draws the slice along coordinate dim (Datas.XCoord: horizontal, Datas.YCoord: vertical)
		/// into the diagram; start begins the diagram once its ranges are set.
		/// </summary>
		internal static void PlotSlice(DiagramControl diagram, Datasets datas, int[] index, int dim, Action start)
		{
			SciData data = datas.CurrentItem;
			bool horizontal = (dim == datas.XCoord);
			diagram.MinX = (float)(horizontal ? datas.XCoordMinDisplay : datas.YCoordMinDisplay);
			diagram.MaxX = (float)(horizontal ? datas.XCoordMaxDisplay : datas.YCoordMaxDisplay);
			diagram.MinY = (float)datas.MinValue();
			diagram.MaxY = (float)datas.MaxValue();
			diagram.AxisLabelX = data.CoordName[dim] + " (" + (horizontal ? datas.CoordXChar : datas.CoordYChar) + ')';
			diagram.AxisLabelY = data.ValueName[datas.CheckedCurve2D3D];
			start();
			double[] coords = new double[data.NoPoints[dim]];
			for (int i = 0; i < coords.Length; i++)
				coords[i] = data.Coord[dim, i];
			diagram.DrawGrid();
			diagram.DrawLinesFromArray(Pens.Blue, coords, SliceValues(datas, index, dim), 0, coords.Length, coords.Length < 20 ? CurveStyle.PointsAndLines : CurveStyle.Lines);
			diagram.DrawAxes();
		}

		private void UpdateSlices()
		{
			int[] index = SliceIndex(datas, xCoordIndex, yCoordIndex);
			if (index == null)
			{
				horizontalDiagram.Image = null;
				verticalDiagram.Image = null;
				return;
			}
			PlotSlice(horizontalDiagram, datas, index, datas.XCoord, horizontalDiagram.Start);
			horizontalDiagram.Finish();
			PlotSlice(verticalDiagram, datas, index, datas.YCoord, verticalDiagram.Start);
			verticalDiagram.Finish();
		}
	}
}
