/*
 * Draws two-dimensional diagrams into an off-screen bitmap shown by a PictureBox, and lets the
 * user rescale an axis by dragging in its border. Data values on linear or base-10 logarithmic
 * axes are mapped to pixels inside a bordered plot area. A drawing pass begins with Start, which
 * sizes the bitmap, clears the plot area, forgets placed labels and computes the mapping fields
 * m11, dx, m22 and dy from the bounds; the Draw methods then paint through gr using that mapping,
 * and Finish hands the bitmap to Image. Every drawing method needs Start to have run, since gr and
 * the mapping are set only there. Mouse handlers change the bounds during a drag and raise
 * AxisDraggedX or AxisDraggedY, but the new bounds reach the pixel mapping only on the next Start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ScienceKit
{
    /// <summary>
    /// Subclasses can override the virtual drawing steps and use the protected mapping fields to
    /// draw in data coordinates.
    /// </summary>
    public class DiagramControl : PictureBox
    {
        /// <summary>
        /// Capacity of the four label-box arrays; DrawLabel keeps labelsCount at most maxLabels - 1
        /// so the next write stays inside them.
        /// </summary>
        protected const int maxLabels = 100;

        private IContainer components;

        /// <summary>
        /// When set, the axis maps the log10 of a value linearly to pixels, so both of its bounds
        /// must be positive.
        /// </summary>
        protected bool logX;
        protected bool logY;
        /// <summary>
        /// Bitmap the drawing methods paint into; Start replaces it with a new one and Finish makes
        /// it the shown Image.
        /// </summary>
        public Bitmap bm;
        /// <summary>
        /// Graphics over bm, recreated by Start, which disposes the previous one first.
        /// </summary>
        protected Graphics gr;
        /// <summary>
        /// Size of bm as the graphics reports it; all border arithmetic uses these values rather
        /// than the control size.
        /// </summary>
        protected int bmWidth;
        protected int bmHeight;
        /// <summary>
        /// Width and height of the plot area inside the borders.
        /// </summary>
        protected int dWidth;
        protected int dHeight;
        /// <summary>
        /// Mapping from data to pixels: screen x = v * m11 + dx and screen y = v * m22 + dy, where
        /// v is the value or, on a log axis, its log10. m22 is negative because pixel y grows
        /// downward.
        /// </summary>
        protected float m11;
        protected float m22;
        protected float dx;
        protected float dy;
        /// <summary>
        /// Number of label boxes recorded in labelsTop, labelsBottom, labelsLeft and labelsRight;
        /// reset by Start.
        /// </summary>
        protected int labelsCount;
        /// <summary>
        /// Drag style allowed for each axis; None disables dragging it.
        /// </summary>
        private DragAxisStyle dragAxisX;
        private DragAxisStyle dragAxisY;
        /// <summary>
        /// Axis grabbed by the current press, set by OnMouseDown and cleared by OnMouseUp.
        /// </summary>
        private DragAxis drag;
        /// <summary>
        /// Data value under the cursor when the drag began, kept for the whole drag as the value
        /// that should follow the cursor.
        /// </summary>
        private float mouseDownCoordinate;

        /// <summary>
        /// Border widths in pixels around the plot area; ticks, tick labels, axis titles and the
        /// drag zones live in them.
        /// </summary>
        protected int borderTop = 10;
        protected int borderBottom = 40;
        protected int borderLeft = 40;
        protected int borderRight = 10;
        /// <summary>
        /// Axis bounds in data units; SetCoordTransformation may widen equal bounds in place.
        /// </summary>
        protected float minX = -1f;
        protected float minY = -1f;
        protected float maxX = 1f;
        protected float maxY = 1f;
        protected Color diagramColor = Color.White;
        protected Color borderColor = SystemColors.Control;
        protected Color axisColor = Color.Black;
        /// <summary>
        /// Pen and brush follow AxisColor only when it is set through the property.
        /// </summary>
        protected Pen axisPen = Pens.Black;
        protected Brush axisBrush = Brushes.Black;
        protected Font diagramFont = new Font("Microsoft Sans Serif", 8.25f);
        protected string axisLabelX = "";
        protected string axisLabelY = "";
        /// <summary>
        /// Pixel boxes of labels already placed by DrawLabel, indexed 0 to labelsCount - 1.
        /// </summary>
        protected float[] labelsTop = new float[maxLabels];
        protected float[] labelsBottom = new float[maxLabels];
        protected float[] labelsLeft = new float[maxLabels];
        protected float[] labelsRight = new float[maxLabels];
        protected Brush selectionBoxBrush = new SolidBrush(Color.FromArgb(210, 210, 220));
        protected Pen gridPen = new Pen(Color.FromArgb(230, 230, 230));

        public DiagramControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        public int BorderTop
        {
            get { return borderTop; }
            set { borderTop = value; }
        }

        public int BorderBottom
        {
            get { return borderBottom; }
            set { borderBottom = value; }
        }

        public int BorderLeft
        {
            get { return borderLeft; }
            set { borderLeft = value; }
        }

        public int BorderRight
        {
            get { return borderRight; }
            set { borderRight = value; }
        }

        /// <summary>
        /// Bounds take effect on the next Start, where SetCoordTransformation may widen equal
        /// bounds or throw for invalid ones.
        /// </summary>
        public float MinX
        {
            get { return minX; }
            set { minX = value; }
        }

        public float MinY
        {
            get { return minY; }
            set { minY = value; }
        }

        public float MaxX
        {
            get { return maxX; }
            set { maxX = value; }
        }

        public float MaxY
        {
            get { return maxY; }
            set { maxY = value; }
        }

        /// <summary>
        /// A change only takes effect on the next Start, which recomputes the mapping.
        /// </summary>
        public bool LogX
        {
            get { return logX; }
            set { logX = value; }
        }

        public bool LogY
        {
            get { return logY; }
            set { logY = value; }
        }

        public Color DiagramColor
        {
            get { return diagramColor; }
            set { diagramColor = value; }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public Color AxisColor
        {
            get { return axisColor; }
            // Builds a fresh pen and brush so the frame, tick marks and axis text use the new
            // color.
            set
            {
                axisColor = value;
                axisPen = new Pen(axisColor);
                axisBrush = new SolidBrush(axisColor);
            }
        }

        public Font DiagramFont
        {
            get { return diagramFont; }
            set { diagramFont = value; }
        }

        public string AxisLabelX
        {
            get { return axisLabelX; }
            set { axisLabelX = value; }
        }

        public string AxisLabelY
        {
            get { return axisLabelY; }
            set { axisLabelY = value; }
        }

        /// <summary>
        /// Clamps the size so the plot area is at least 2 by 2 pixels; for example, a 30 by 30
        /// control with default borders gets a 52 by 52 bitmap. Only the plot area is filled with
        /// diagramColor; the borders are painted later by DrawAxisLabelsAndBorder.
        /// </summary>
        public virtual void Start()
        {
            int width = Width;
            int height = Height;
            if (width < borderLeft + borderRight + 2)
            {
                width = borderLeft + borderRight + 2;
            }
            if (height < borderTop + borderBottom + 2)
            {
                height = borderTop + borderBottom + 2;
            }
            bm = new Bitmap(width, height);
            if (gr != null)
            {
                gr.Dispose();
            }
            gr = Graphics.FromImage(bm);
            using (Brush background = new SolidBrush(diagramColor))
            {
                gr.FillRectangle(background, borderLeft, borderTop, width - borderLeft - borderRight, height - borderTop - borderBottom);
            }
            // Read from the graphics once it exists; SetCoordTransformation needs these values, so
            // its call stays last.
            bmWidth = (int)gr.VisibleClipBounds.Width;
            bmHeight = (int)gr.VisibleClipBounds.Height;
            // Labels from an earlier pass are not on the new bitmap, so their boxes are forgotten.
            labelsCount = 0;
            SetCoordTransformation();
        }

        /// <summary>
        /// Does nothing when Start has never run; otherwise it shows bm and repaints at once.
        /// </summary>
        public virtual void Finish()
        {
            if (bm == null)
            {
                return;
            }
            Image previous = Image;
            Image = bm;
            // The bitmap shown before came from an earlier Start and is not drawn any more.
            if (previous != null && previous != bm)
            {
                previous.Dispose();
            }
            Refresh();
        }

        /// <summary>
        /// Checks and adjusts the bounds, then solves the mapping. minX lands on borderLeft and
        /// maxX on borderLeft + dWidth; minY lands on the plot area's bottom edge and maxY on
        /// borderTop. It throws rather than produce a zero or negative scale or take the log of a
        /// non-positive bound.
        /// </summary>
        protected void SetCoordTransformation()
        {
            // Equal bounds would make the scale infinite, so they are spread: linear 5 and 5
            // become 4 and 6, log 5 and 5 become 4.5 and 5.5. Log bounds of 0 stay 0 and 0, which
            // the check below rejects.
            if (maxX == minX)
            {
                if (logX)
                {
                    maxX *= 1.1f;
                    minX *= 0.9f;
                }
                else
                {
                    maxX++;
                    minX--;
                }
            }
            if (maxY == minY)
            {
                if (logY)
                {
                    maxY *= 1.1f;
                    minY *= 0.9f;
                }
                else
                {
                    maxY++;
                    minY--;
                }
            }
            if (maxX <= minX)
            {
                throw new Exception("Diagram MaxX must be larger than MinX");
            }
            if (maxY <= minY)
            {
                throw new Exception("Diagram MaxY must be larger than MinY");
            }
            if (logX)
            {
                if (maxX <= 0f)
                {
                    throw new Exception("Diagram MaxX must be positive for logarithmic x axis");
                }
                if (minX <= 0f)
                {
                    throw new Exception("Diagram MinX must be positive for logarithmic x axis");
                }
            }
            if (logY)
            {
                if (maxY <= 0f)
                {
                    throw new Exception("Diagram MaxY must be positive for logarithmic y axis");
                }
                if (minY <= 0f)
                {
                    throw new Exception("Diagram MinY must be positive for logarithmic y axis");
                }
            }
            // Example: a 400 by 300 bitmap with default borders gives dWidth 350 and dHeight 250.
            dWidth = bmWidth - borderLeft - borderRight;
            dHeight = bmHeight - borderTop - borderBottom;
            if (logX)
            {
                // Same solve on log10 values: with bounds 1 and 1000 and dWidth 350, m11 is 350 /
                // 3, so 10 lands one third of the way across.
                m11 = dWidth / (float)(Math.Log10(maxX) - Math.Log10(minX));
                dx = borderLeft - (float)Math.Log10(minX) * m11;
            }
            else
            {
                // With bounds -1 and 1 and dWidth 350, m11 = 175 and dx = 215, so value 0 maps to
                // pixel 215, the centre of the plot area.
                m11 = dWidth / (maxX - minX);
                dx = borderLeft - minX * m11;
            }
            if (logY)
            {
                m22 = -dHeight / (float)(Math.Log10(maxY) - Math.Log10(minY));
                dy = dHeight + borderTop - (float)Math.Log10(minY) * m22;
            }
            else
            {
                // With bounds -1 and 1 and dHeight 250, m22 = -125 and dy = 135, so 1 maps to 10
                // (borderTop) and -1 to 260 (the plot area's bottom edge).
                m22 = -dHeight / (maxY - minY);
                dy = dHeight + borderTop - minY * m22;
            }
        }

        /// <summary>
        /// Draws a grid line at every major tick position from GetAxisTicks; anything drawn later
        /// in the pass paints over it.
        /// </summary>
        public virtual void DrawGrid()
        {
            float[] ticks = GetAxisTicks(minX, maxX, logX);
            for (int i = 0; i < ticks.Length; i++)
            {
                DrawVerticalLine(ticks[i], gridPen);
            }
            ticks = GetAxisTicks(minY, maxY, logY);
            for (int i = 0; i < ticks.Length; i++)
            {
                DrawHorizontalLine(ticks[i], gridPen);
            }
        }

        /// <summary>
        /// Returns the major tick values inside min to max. On a log axis these are the powers of
        /// ten in range: 2 to 500 gives 10 and 100, while 2 to 8 gives an empty array. On a linear
        /// axis the step is the largest power of ten not above half the range, and ticks start at
        /// the first multiple of the step not below min.
        /// </summary>
        protected float[] GetAxisTicks(float min, float max, bool log)
        {
            float[] ticks;
            if (log)
            {
                int firstExponent = (int)Math.Ceiling(Math.Log10(min));
                int lastExponent = (int)Math.Floor(Math.Log10(max));
                ticks = new float[lastExponent - firstExponent + 1];
                for (int i = 0; i < ticks.Length; i++)
                {
                    ticks[i] = (float)Math.Pow(10d, firstExponent + i);
                }
            }
            else
            {
                // Example: 0 to 250 gives a half range of 125, step 100, first 0 and (int)(250 /
                // 100 + 1) = 3 ticks: 0, 100 and 200. For -1 to 1 the step is 1 and the ticks are
                // -1, 0 and 1.
                float step = (float)Math.Pow(10d, Math.Floor(Math.Log10((max - min) / 2f)));
                float first = (float)Math.Ceiling(min / step) * step;
                ticks = new float[(int)((max - first) / step + 1f)];
                for (int i = 0; i < ticks.Length; i++)
                {
                    ticks[i] = first + i * step;
                }
            }
            return ticks;
        }

        /// <summary>
        /// Paints the borders, frame and axis titles first, then labelled major ticks and, on log
        /// axes, short unlabelled ticks at 2 to 9 times each power of ten. The border fill covers
        /// the strips outside the plot area, so anything drawn there earlier in the pass is hidden.
        /// </summary>
        public virtual void DrawAxes()
        {
            DrawAxisLabelsAndBorder();
            float[] ticks = GetAxisTicks(minX, maxX, logX);
            float tickLength = logX ? 5 : 4;
            float value, minor;
            if (logX)
            {
                // Minor ticks below the first major tick: the decade beneath it is walked downward
                // from 9 times its base until a value drops below minX, drawing those below maxX.
                // Example: minX 3 gives base 1 and ticks at 9, 8, and so on down to 3, stopping at
                // 2.
                value = (float)Math.Pow(10d, Math.Ceiling(Math.Log10(minX))) / 10f;
                for (int i = 9; i > 1; i--)
                {
                    minor = value * i;
                    if (minor < minX)
                    {
                        break;
                    }
                    if (minor < maxX)
                    {
                        DrawXAxisTick(minor, 2f, null);
                    }
                }
            }
            for (int i = 0; i < ticks.Length; i++)
            {
                value = ticks[i];
                DrawXAxisTick(value, tickLength, FloatToStringDisplay(value));
                if (logX)
                {
                    // j starts at 1, so a short tick also lands on the major position itself; the
                    // loop stops at the first multiple above maxX.
                    for (int j = 1; j < 10; j++)
                    {
                        if (value * j > maxX)
                        {
                            break;
                        }
                        DrawXAxisTick(value * j, 2f, null);
                    }
                }
            }
            ticks = GetAxisTicks(minY, maxY, logY);
            tickLength = logY ? 5 : 4;
            if (logY)
            {
                // Same minor-tick walk as for the x axis, on the y bounds.
                value = (float)Math.Pow(10d, Math.Ceiling(Math.Log10(minY))) / 10f;
                for (int i = 9; i > 1; i--)
                {
                    minor = value * i;
                    if (minor < minY)
                    {
                        break;
                    }
                    if (minor < maxY)
                    {
                        DrawYAxisTick(minor, 2f, null);
                    }
                }
            }
            for (int i = 0; i < ticks.Length; i++)
            {
                value = ticks[i];
                DrawYAxisTick(value, tickLength, FloatToStringDisplay(value));
                if (logY)
                {
                    for (int j = 1; j < 10; j++)
                    {
                        if (value * j > maxY)
                        {
                            break;
                        }
                        DrawYAxisTick(value * j, 2f, null);
                    }
                }
            }
        }

        /// <summary>
        /// Zero prints as 0. Magnitudes from 0.001 up to below 100000 print with up to five
        /// decimals and no trailing zeros, such as 12.5. Anything else uses three significant
        /// digits in exponent form, so 250000 prints as 2.50E5. Both formats use the current
        /// culture's decimal separator.
        /// </summary>
        protected static string FloatToStringDisplay(float f)
        {
            if (f == 0f)
            {
                return "0";
            }
            if (Math.Abs(f) < 100000d && Math.Abs(f) >= 0.001)
            {
                return f.ToString("0.#####");
            }
            return f.ToString("0.00E0");
        }

        /// <summary>
        /// Adding 0.5 before the int cast rounds to the nearest pixel for non-negative results,
        /// since the cast truncates toward zero.
        /// </summary>
        public int CoordToScreenX(float xd)
        {
            if (logX)
            {
                if (xd > 0f)
                {
                    return (int)((float)Math.Log10(xd) * m11 + dx + 0.5);
                }
                // A non-positive value on a log axis lies left of every positive one, so it goes
                // to a far off-screen pixel on the left instead of failing in Log10.
                return -100000;
            }
            return (int)(xd * m11 + dx + 0.5);
        }

        public int CoordToScreenY(float yd)
        {
            if (logY)
            {
                if (yd > 0f)
                {
                    return (int)((float)Math.Log10(yd) * m22 + dy + 0.5);
                }
                // A non-positive value on a log y axis lies below every positive one, so it goes
                // to a far off-screen pixel below the plot, as pixel y grows downward.
                return 100000;
            }
            return (int)(yd * m22 + dy + 0.5);
        }

        /// <summary>
        /// Inverse of CoordToScreenX without rounding, used to read the data value under the mouse.
        /// </summary>
        public float ScreenToCoordX(int xs)
        {
            if (logX)
            {
                return (float)Math.Pow(10d, (xs - dx) / m11);
            }
            return (xs - dx) / m11;
        }

        public float ScreenToCoordY(int ys)
        {
            if (logY)
            {
                return (float)Math.Pow(10d, (ys - dy) / m22);
            }
            return (ys - dy) / m22;
        }

        /// <summary>
        /// Draws the tick inward from both the bottom and the top edge of the plot area. When a
        /// label is given, it is centred horizontally 3 pixels below the bottom edge; a null label
        /// draws only the marks, as for minor ticks.
        /// </summary>
        protected virtual void DrawXAxisTick(float xd, float TickLength, string TickLabel)
        {
            float x = CoordToScreenX(xd);
            gr.DrawLine(axisPen, x, (float)(bmHeight - borderBottom), x, bmHeight - borderBottom - TickLength);
            gr.DrawLine(axisPen, x, (float)borderTop, x, borderTop + TickLength);
            if (TickLabel != null)
            {
                gr.DrawString(TickLabel, diagramFont, axisBrush, x - gr.MeasureString(TickLabel, diagramFont).Width / 2f, (float)(bmHeight - borderBottom + 3));
            }
        }

        /// <summary>
        /// Ticks go inward from the left and right edges; the label is right-aligned to end 1 pixel
        /// left of the plot area and centred vertically on the tick.
        /// </summary>
        protected virtual void DrawYAxisTick(float yd, float TickLength, string TickLabel)
        {
            float y = CoordToScreenY(yd);
            gr.DrawLine(axisPen, borderLeft + TickLength, y, (float)borderLeft, y);
            gr.DrawLine(axisPen, bmWidth - borderRight - TickLength, y, (float)(bmWidth - borderRight), y);
            if (TickLabel != null)
            {
                SizeF size = gr.MeasureString(TickLabel, diagramFont);
                gr.DrawString(TickLabel, diagramFont, axisBrush, borderLeft - 1 - size.Width, y - size.Height * 0.5f);
            }
        }

        /// <summary>
        /// Fills the four border strips with borderColor, covering the border area that Start
        /// leaves unpainted and anything drawn past the plot area, then outlines the plot area.
        /// </summary>
        protected virtual void DrawAxisLabelsAndBorder()
        {
            using (Brush borderBrush = new SolidBrush(borderColor))
            {
                gr.FillRectangle(borderBrush, 0, 0, bmWidth, borderTop);
                gr.FillRectangle(borderBrush, 0, bmHeight - borderBottom, bmWidth, borderBottom);
                gr.FillRectangle(borderBrush, 0, borderTop, borderLeft, bmHeight - borderTop - borderBottom);
                gr.FillRectangle(borderBrush, bmWidth - borderRight, borderTop, borderRight, bmHeight - borderTop - borderBottom);
            }
            gr.DrawRectangle(axisPen, borderLeft, borderTop, bmWidth - borderLeft - borderRight, bmHeight - borderTop - borderBottom);
            // The x title is centred under the plot area, 19 pixels below its bottom edge, clear
            // of the tick labels that start 3 pixels below it.
            if (axisLabelX != "")
            {
                gr.DrawString(axisLabelX, diagramFont, axisBrush, (bmWidth - borderRight + borderLeft - gr.MeasureString(axisLabelX, diagramFont).Width) / 2f, (float)(bmHeight - borderBottom + 19));
            }
            if (axisLabelY != "")
            {
                // Rotating by 270 degrees makes text read bottom to top, so the x argument becomes
                // minus the screen y and the y argument becomes the screen x. The negative x
                // argument therefore centres the title along the plot height, and the y argument
                // places it borderLeft - 50 pixels from the left edge, clamped at 0.
                Matrix transform = gr.Transform;
                gr.RotateTransform(270f);
                gr.DrawString(axisLabelY, diagramFont, axisBrush, (-bmHeight + borderBottom - borderTop - gr.MeasureString(axisLabelY, diagramFont).Width) / 2f, (float)Math.Max(0, borderLeft - 50));
                // Restores the saved transform so later drawing is not rotated.
                gr.Transform = transform;
            }
        }

        /// <summary>
        /// A null pen falls back to blue; the line spans the full height of the plot area at the
        /// mapped x.
        /// </summary>
        public virtual void DrawVerticalLine(float xd, Pen pen)
        {
            if (pen == null)
            {
                pen = Pens.Blue;
            }
            int x = CoordToScreenX(xd);
            gr.DrawLine(pen, x, borderTop, x, bmHeight - borderBottom);
        }

        /// <summary>
        /// A null pen falls back to green; the line spans the full width of the plot area at the
        /// mapped y.
        /// </summary>
        public virtual void DrawHorizontalLine(float yd, Pen pen)
        {
            if (pen == null)
            {
                pen = Pens.Green;
            }
            int y = CoordToScreenY(yd);
            gr.DrawLine(pen, borderLeft, y, bmWidth - borderRight, y);
        }

        /// <summary>
        /// Fills the full plot height between two x values given in either order; the + 1 includes
        /// both edge pixels, so equal values give a 1-pixel strip.
        /// </summary>
        public virtual void DrawSelectionBox(float xd1, float xd2)
        {
            int x1 = CoordToScreenX(xd1);
            int x2 = CoordToScreenX(xd2);
            if (x1 < x2)
            {
                gr.FillRectangle(selectionBoxBrush, x1, borderTop, x2 - x1 + 1, bmHeight - borderTop - borderBottom);
                return;
            }
            gr.FillRectangle(selectionBoxBrush, x2, borderTop, x1 - x2 + 1, bmHeight - borderTop - borderBottom);
        }

        /// <summary>
        /// Draws a straight segment between the two mapped points; on a log axis a non-positive
        /// value maps far off-screen, as in CoordToScreenX.
        /// </summary>
        public virtual void DrawLine(Pen pen, float xd1, float yd1, float xd2, float yd2)
        {
            gr.DrawLine(pen, CoordToScreenX(xd1), CoordToScreenY(yd1), CoordToScreenX(xd2), CoordToScreenY(yd2));
        }

        /// <summary>
        /// Fills a 5 by 5 square centred on the mapped pixel.
        /// </summary>
        public virtual void DrawPoint(Brush brush, float xd, float yd)
        {
            gr.FillRectangle(brush, CoordToScreenX(xd) - 2, CoordToScreenY(yd) - 2, 5, 5);
        }

        /// <summary>
        /// Maps Count consecutive elements starting at StartIndex from both arrays, narrowing each
        /// from double to float. Each array must hold at least StartIndex + Count elements, or
        /// indexing throws. Points, when drawn, are 5 by 5 squares in the pen's color.
        /// </summary>
        public virtual void DrawLinesFromArray(Pen pen, double[] ArrayX, double[] ArrayY, int StartIndex, int Count, CurveStyle style)
        {
            if (Count <= 0)
            {
                return;
            }
            Point[] points = new Point[Count];
            for (int i = 0; i < Count; i++)
            {
                points[i].X = CoordToScreenX((float)ArrayX[i + StartIndex]);
                points[i].Y = CoordToScreenY((float)ArrayY[i + StartIndex]);
            }
            // DrawLines needs at least two points, so a single point draws no line.
            if ((style == CurveStyle.Lines || style == CurveStyle.PointsAndLines) && Count > 1)
            {
                gr.DrawLines(pen, points);
            }
            if (style == CurveStyle.Points || style == CurveStyle.PointsAndLines)
            {
                using (Brush pointBrush = new SolidBrush(pen.Color))
                {
                    for (int i = 0; i < Count; i++)
                    {
                        gr.FillRectangle(pointBrush, points[i].X - 2, points[i].Y - 2, 5, 5);
                    }
                }
            }
        }

        /// <summary>
        /// Position moves the anchor by half the text's height or width. Slanted and VerticalUp
        /// draw rotated text and return without checking or recording a box. Other orientations
        /// draw the text centred on the anchor; all except Horizontal first move it past earlier
        /// labels it would overlap, and all of them record their box.
        /// </summary>
        public virtual void DrawLabel(Brush TextBrush, float xd, float yd, float ShiftX, float ShiftY, LabelPosition Position, LabelOrientation Orientation, string LabelText)
        {
            SizeF size = gr.MeasureString(LabelText, diagramFont);
            float x = CoordToScreenX(xd) + ShiftX;
            float y = CoordToScreenY(yd) + ShiftY;
            switch (Position)
            {
                case LabelPosition.Above:
                    y -= size.Height * 0.5f;
                    break;
                case LabelPosition.Below:
                    y += size.Height * 0.5f;
                    break;
                case LabelPosition.Left:
                    x -= size.Width * 0.5f;
                    break;
                case LabelPosition.Right:
                    x += size.Width * 0.5f;
                    break;
            }
            // A 315-degree rotation makes the text rise to the right from the anchor; the last
            // translate shifts it by fractions of its height so it starts near that point.
            if (Orientation == LabelOrientation.Slanted)
            {
                Matrix transform = gr.Transform;
                gr.TranslateTransform(x, y);
                gr.RotateTransform(315f);
                gr.TranslateTransform(-size.Height * 0.3f - 1f, -size.Height * 0.5f + 1f);
                gr.DrawString(LabelText, diagramFont, TextBrush, 0f, 0f);
                gr.Transform = transform;
                transform.Dispose();
                return;
            }
            if (Orientation == LabelOrientation.VerticalUp)
            {
                Matrix transform = gr.Transform;
                gr.TranslateTransform(x, y);
                gr.RotateTransform(270f);
                gr.TranslateTransform(-size.Height * 0.3f - 2f, -size.Height * 0.5f);
                gr.DrawString(LabelText, diagramFont, TextBrush, 0f, 0f);
                gr.Transform = transform;
                transform.Dispose();
                return;
            }
            // This box starts at the anchor and spans the measured text size; it is what gets
            // compared against earlier labels and stored.
            float left = x;
            float right = x + size.Width;
            float top = y;
            float bottom = y + size.Height;
            if (Orientation != LabelOrientation.Horizontal)
            {
                bool moved;
                // On an overlap, HorizontalCollMoveUp moves the label above the box it hit and any
                // other orientation moves it below, with a 1-pixel gap. The scan then restarts
                // from the first label, because the new spot may overlap one already passed. Only
                // the vertical position changes.
                do
                {
                    moved = false;
                    for (int i = 0; i < labelsCount; i++)
                    {
                        if (bottom > labelsTop[i] && top < labelsBottom[i] && right > labelsLeft[i] && left < labelsRight[i])
                        {
                            if (Orientation == LabelOrientation.HorizontalCollMoveUp)
                            {
                                top = labelsTop[i] - size.Height - 1f;
                                bottom = labelsBottom[i] - size.Height - 1f;
                            }
                            else
                            {
                                top = labelsTop[i] + size.Height + 1f;
                                bottom = labelsBottom[i] + size.Height + 1f;
                            }
                            moved = true;
                            break;
                        }
                    }
                } while (moved);
            }
            gr.DrawString(LabelText, diagramFont, TextBrush, left - size.Width * 0.5f, top - size.Height * 0.5f);
            // Slots fill from 0, but once labelsCount reaches maxLabels - 1 it stays there. From
            // the hundredth recorded label on, each new box is written to the last slot.
            labelsTop[labelsCount] = top;
            labelsBottom[labelsCount] = bottom;
            labelsLeft[labelsCount] = left;
            labelsRight[labelsCount] = right;
            labelsCount++;
            if (labelsCount > maxLabels - 1)
            {
                labelsCount = maxLabels - 1;
            }
        }

        /// <summary>
        /// Allows dragging in the bottom border; OnMouseMove shows what each style changes.
        /// </summary>
        [DefaultValue(DragAxisStyle.None)]
        [Browsable(true)]
        [Category("Misc")]
        [Description("Allow rescaling x axis by dragging axis with mouse")]
        public DragAxisStyle DragAxisX
        {
            get { return dragAxisX; }
            set { dragAxisX = value; }
        }

        [Description("Allow rescaling y axis by dragging axis with mouse")]
        [Browsable(true)]
        [Category("Misc")]
        [DefaultValue(DragAxisStyle.None)]
        public DragAxisStyle DragAxisY
        {
            get { return dragAxisY; }
            set { dragAxisY = value; }
        }

        /// <summary>
        /// Raised on each left-button mouse move during an x drag, after the bounds are updated and
        /// whether or not they changed. The control does not redraw by itself, so the new bounds
        /// show only after Start and fresh drawing.
        /// </summary>
        [Browsable(true)]
        [Description("Occurs when the x axis is dragged")]
        [Category("Action")]
        public event EventHandler AxisDraggedX;

        [Description("Occurs when the y axis is dragged")]
        [Browsable(true)]
        [Category("Action")]
        public event EventHandler AxisDraggedY;

        /// <summary>
        /// A press in the left border between the top and bottom borders starts a y drag, and one
        /// in the bottom border between the left and right borders starts an x drag, if that axis
        /// allows dragging. Any button starts it. The grabbed data value is stored, and base is
        /// skipped, so MouseDown is not raised for an axis grab.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (dragAxisY != DragAxisStyle.None && e.X < borderLeft && e.Y > borderTop && e.Y < bmHeight - borderBottom)
            {
                mouseDownCoordinate = ScreenToCoordY(e.Y);
                drag = DragAxis.Y;
                return;
            }
            if (dragAxisX != DragAxisStyle.None && e.Y > bmHeight - borderBottom && e.X > borderLeft && e.X < bmWidth - borderRight)
            {
                mouseDownCoordinate = ScreenToCoordX(e.X);
                drag = DragAxis.X;
                return;
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// With the left button down and a drag active, it converts the cursor to a data value and
        /// moves the bounds so the grabbed value would sit under the cursor. Without the button, it
        /// only picks the cursor shape for the region under the mouse.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                float coordinate;
                switch (drag)
                {
                    case DragAxis.None:
                        base.OnMouseMove(e);
                        return;
                    case DragAxis.X:
                        // The mapping is rebuilt only by Start, so moves before a redraw measure
                        // the cursor with the old mapping and each applies its change to the
                        // already changed bounds.
                        coordinate = ScreenToCoordX(e.X);
                        switch (dragAxisX)
                        {
                            case DragAxisStyle.Slide:
                                // Shifts both bounds so the data value under the cursor stays the
                                // one that was grabbed; a log axis shifts by the ratio.
                                if (logX)
                                {
                                    maxX = maxX / coordinate * mouseDownCoordinate;
                                    minX = minX / coordinate * mouseDownCoordinate;
                                    break;
                                }
                                // Example: with bounds 0 and 10, grabbed at 4 and the cursor now
                                // at 5, both bounds shift by -1, to -1 and 9.
                                maxX = maxX - coordinate + mouseDownCoordinate;
                                minX = minX - coordinate + mouseDownCoordinate;
                                break;
                            // Max keeps minX fixed and scales the range by (grabbed - min) /
                            // (cursor - min). With bounds 0 and 10, grabbed at 5 and the cursor at
                            // 4, maxX becomes 12.5, where 5 sits at 40% of the width as 4 did. The
                            // guard keeps both distances positive, so the factor is never zero or
                            // negative and never divides by zero.
                            case DragAxisStyle.Max:
                                if (coordinate > minX && mouseDownCoordinate > minX)
                                {
                                    maxX = minX + (maxX - minX) / (coordinate - minX) * (mouseDownCoordinate - minX);
                                }
                                break;
                            // Min mirrors Max, keeping maxX fixed and scaling the distance from
                            // it.
                            case DragAxisStyle.Min:
                                if (coordinate < maxX && mouseDownCoordinate < maxX)
                                {
                                    minX = maxX - (maxX - minX) / (maxX - coordinate) * (maxX - mouseDownCoordinate);
                                }
                                break;
                        }
                        if (AxisDraggedX != null)
                        {
                            AxisDraggedX(this, EventArgs.Empty);
                        }
                        return;
                    case DragAxis.Y:
                        // The y cases mirror the x ones, using minY and maxY.
                        coordinate = ScreenToCoordY(e.Y);
                        switch (dragAxisY)
                        {
                            case DragAxisStyle.Slide:
                                if (logY)
                                {
                                    maxY = maxY / coordinate * mouseDownCoordinate;
                                    minY = minY / coordinate * mouseDownCoordinate;
                                    break;
                                }
                                maxY = maxY - coordinate + mouseDownCoordinate;
                                minY = minY - coordinate + mouseDownCoordinate;
                                break;
                            case DragAxisStyle.Max:
                                if (coordinate > minY && mouseDownCoordinate > minY)
                                {
                                    maxY = minY + (maxY - minY) / (coordinate - minY) * (mouseDownCoordinate - minY);
                                }
                                break;
                            case DragAxisStyle.Min:
                                if (coordinate < maxY && mouseDownCoordinate < maxY)
                                {
                                    minY = maxY - (maxY - minY) / (maxY - coordinate) * (maxY - mouseDownCoordinate);
                                }
                                break;
                        }
                        if (AxisDraggedY != null)
                        {
                            AxisDraggedY(this, EventArgs.Empty);
                        }
                        return;
                    default:
                        return;
                }
            }
            // Cursor shape: vertical resize over a draggable y zone, horizontal resize over a
            // draggable x zone, a cross inside the plot area, otherwise the default.
            if (dragAxisY != DragAxisStyle.None && e.X < borderLeft && e.Y > borderTop && e.Y < bmHeight - borderBottom)
            {
                Cursor = Cursors.SizeNS;
            }
            else if (dragAxisX != DragAxisStyle.None && e.Y > bmHeight - borderBottom && e.X > borderLeft && e.X < bmWidth - borderRight)
            {
                Cursor = Cursors.SizeWE;
            }
            else if (e.X >= borderLeft && e.X <= bmWidth - borderRight && e.Y >= borderTop && e.Y < bmHeight - borderBottom)
            {
                Cursor = Cursors.Cross;
            }
            else
            {
                Cursor = Cursors.Default;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing any button ends the drag.
            drag = DragAxis.None;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Which axis the current press grabbed.
        /// </summary>
        private enum DragAxis
        {
            None = 0,
            X = 1,
            Y = 2,
        }

        /// <summary>
        /// How a drag changes an axis: Slide shifts both bounds, Max moves only the maximum, Min
        /// moves only the minimum.
        /// </summary>
        public enum DragAxisStyle
        {
            None = 0,
            Slide = 1,
            Max = 2,
            Min = 3,
        }
    }
}
