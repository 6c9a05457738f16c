/*
 * Keeps two SciData slots, overlay at index 0 and current item at index 1, and derives the plot
 * ranges from them. Setting either slot through its property runs CalcMinMax before AnyItemChanged
 * fires, so handlers read ranges that are already fresh. Setting Type maps the display kind onto
 * axis indices and labels and then raises TypeChanged. The display-coordinate properties are plain
 * stored values that CalcMinMax never touches.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace evtalio
{
    public class Datasets
    {
        public List<SciData> Items = new List<SciData>();

        // [0] = overlay and [1] = normal item
        public Datasets()
        {
            // The two null entries make Items[0] and Items[1] indexable from the start; both
            // shortcut properties rely on the list keeping at least two entries.
            Items.Add(null);
            Items.Add(null);
            // Going through the property rather than the field sets all axes to -1 and all labels
            // to '?' and raises TypeChanged.
            Type = DisplayType.none;
        }

        // shortcuts for first and second items for convenience
        public SciData CurrentItem
        {
            get { return this.Items[1]; }
            // Writing Items[1] directly would skip CalcMinMax and the event; only these setters
            // keep the ranges in step with the items.
            set { this.Items[1] = value; OnAnyItemChanged(); }
        }

        public SciData OverlayItem
        {
            get { return this.Items[0]; }
            set { this.Items[0] = value; OnAnyItemChanged(); }
        }

        #region vars accessed externally

        private double[] minCoord = new double[3];
        private double[] maxCoord = new double[3];
        private double minValue;
        private double maxValue = 1.0;
        private double minValueOverlay;
        private double maxValueOverlay = 1.0;
        /// <summary>
        /// Any span narrower than this is widened by 1 on each side, so a scale never collapses to
        /// zero width.
        /// </summary>
        private const float MinScaleSize = 1e-16f;
        private const float platz = 0.02f;

        private double xCoordMinDisplay;
        private double xCoordMaxDisplay = 1.0;
        private double yCoordMinDisplay;
        private double yCoordMaxDisplay = 1.0;

        /// <summary>
        /// coordaxis must be 0 to 2; axes at or beyond CurrentItem.NoCoordDim keep whatever an
        /// earlier calculation left, or 0.
        /// </summary>
        public double MinCoord(int coordaxis)
        {
            return minCoord[coordaxis];
        }

        public double MaxCoord(int coordaxis)
        {
            return maxCoord[coordaxis];
        }

        public double MinValue()
        {
            return minValue;
        }

        public double MinValueOverlay()
        {
            return minValueOverlay;
        }

        public double MaxValue()
        {
            return maxValue;
        }

        public double MaxValueOverlay()
        {
            return maxValueOverlay;
        }

        public double XCoordMinDisplay
        {
            get { return xCoordMinDisplay; }
            set { xCoordMinDisplay = value; }
        }

        public double XCoordMaxDisplay
        {
            get { return xCoordMaxDisplay; }
            set { xCoordMaxDisplay = value; }
        }

        public double YCoordMinDisplay
        {
            get { return yCoordMinDisplay; }
            set { yCoordMinDisplay = value; }
        }

        public double YCoordMaxDisplay
        {
            get { return yCoordMaxDisplay; }
            set { yCoordMaxDisplay = value; }
        }

        private int orderMagnCoord = 0;
        private int orderMagnValue = 0;

        public int OrderMagnCoord
        {
            get { return orderMagnCoord; }
        }

        public int OrderMagnValue
        {
            get { return orderMagnValue; }
        }

        private float closeToNothing = 0;

        public float CloseToNothing
        {
            get { return closeToNothing; }
        }

        public char CoordXChar = 'x';
        public char CoordYChar = 'y';
        public char CoordZChar = 'z';

        DisplayType type;
        public DisplayType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
                // XCoord, YCoord and ZCoord are indices into the item's coordinate arrays; for
                // xz3D the horizontal axis shows coordinate 0, the vertical axis coordinate 2 and
                // the depth axis coordinate 1, with -1 meaning the axis is not used.
                switch (type)
                {
                    case DisplayType.xv1D:
                        CoordXChar = 'x'; CoordYChar = 'y'; CoordZChar = '?';
                        XCoord = 0; YCoord = -1; ZCoord = -1;
                        break;
                    case DisplayType.xy2D:
                        CoordXChar = 'x'; CoordYChar = 'y'; CoordZChar = '?';
                        XCoord = 0; YCoord = 1; ZCoord = 2;
                        break;
                    case DisplayType.xy3D:
                        CoordXChar = 'x'; CoordYChar = 'y'; CoordZChar = 'z';
                        XCoord = 0; YCoord = 1; ZCoord = 2;
                        break;
                    case DisplayType.xz3D:
                        CoordXChar = 'x'; CoordYChar = 'z'; CoordZChar = 'y';
                        XCoord = 0; YCoord = 2; ZCoord = 1;
                        break;
                    case DisplayType.yz3D:
                        CoordXChar = 'y'; CoordYChar = 'z'; CoordZChar = 'x';
                        XCoord = 1; YCoord = 2; ZCoord = 0;
                        break;

                    default:
                        CoordXChar = '?'; CoordYChar = '?'; CoordZChar = '?';
                        XCoord = -1; YCoord = -1; ZCoord = -1;
                        break;
                }
                // Raised only after labels and indices are updated, so handlers see the new
                // mapping.
                OnTypeChanged();
            }
        }
        public int YCoord = 1;
        public int XCoord = 0;
        public int ZCoord = 2;

        

        public double CurrentZValue = float.MinValue;
        public int CurrentZIndex = 0;
        public int CheckedCurve2D3D = -1;

        #endregion vars accessed externally

        #region event system

        public event EventHandler TypeChanged;

        public void OnTypeChanged()
        {
            if (TypeChanged != null)
                TypeChanged(this, EventArgs.Empty);
        }

        public event EventHandler AnyItemChanged;

        public void OnAnyItemChanged()
        {
            // The recalculation comes before the event so subscribers never read stale ranges.
            CalcMinMax();
            if (AnyItemChanged != null)
                AnyItemChanged(this, EventArgs.Empty);
        }

        #endregion

        private void CalcMinMax()
        {

            // With no current item the previous ranges stay as they were; an overlay alone is
            // never measured.
            if (CurrentItem == null)
                return;
            // saving min and max coord: (needed for resizing plot)
            // CurrentItem.NoCoordDim should be always >= OverlayItem.NoCoordDim
            for (int X = 0; X < CurrentItem.NoCoordDim; X++)
            {
                // make sure there is a difference between min and max independent of machine resolution
                maxCoord[X] = CurrentItem.CoordMax[X];
                minCoord[X] = CurrentItem.CoordMin[X];
                // A constant coordinate of 5 gives a span of 0, so the range becomes 4 to 6.
                if (maxCoord[X] - minCoord[X] < MinScaleSize)
                {
                    maxCoord[X] = maxCoord[X] + 1;
                    minCoord[X] = minCoord[X] - 1;
                }
            }
            // minValue and maxValue of CurrentItem
            maxValue = CurrentItem.ValueMax[0];
            minValue = CurrentItem.ValueMin[0];
            // The value range is the union over all value dimensions of the current item.
            for (int X = 1; X < CurrentItem.NoValueDim; X++)
            {
                if (CurrentItem.ValueMax[X] > maxValue)
                    maxValue = CurrentItem.ValueMax[X];
                if (CurrentItem.ValueMin[X] < minValue)
                    minValue = CurrentItem.ValueMin[X];
            }

            // make sure there is a difference between min and max independent of machine resolution
            if (maxValue - minValue < MinScaleSize)
            {
                maxValue = maxValue + 1;
                minValue = minValue - 1;
            }

            // add some space for 1D plot
            if (CurrentItem.NoCoordDim == 1)
            {
                // In 1D about 2% of the span is added on each side, then rounded outward to three
                // significant digits; 123.44 becomes 124 at the top and 123.46 becomes 123 at the
                // bottom.
                double diff = 0.02f * (maxCoord[0] - minCoord[0]);
                maxCoord[0] = RoundUp3Digits(maxCoord[0] + diff);
                minCoord[0] = RoundDown3Digits(minCoord[0] - diff);

                diff = 0.02f * (maxValue - minValue);
                maxValue = RoundUp3Digits(maxValue + diff);
                minValue = RoundDown3Digits(minValue - diff);
            }

            // minValue and maxValue of OverlayItem
            if (OverlayItem != null)
            {
                // The overlay range is not widened by MinScaleSize and, when OverlayItem is null,
                // keeps its previous values; its 1D padding below depends on the current item's
                // dimension count.
                maxValueOverlay = OverlayItem.ValueMax[0];
                minValueOverlay = OverlayItem.ValueMin[0];
                for (int X = 1; X < OverlayItem.NoValueDim; X++)
                {
                    if (OverlayItem.ValueMax[X] > maxValueOverlay)
                        maxValueOverlay = OverlayItem.ValueMax[X];
                    if (OverlayItem.ValueMin[X] < minValueOverlay)
                        minValueOverlay = OverlayItem.ValueMin[X];
                }

                // add some space for 1D plot
                if (CurrentItem.NoCoordDim == 1)
                {
                    double diff = 0.02f * (maxValueOverlay - minValueOverlay);
                    maxValueOverlay = RoundUp3Digits(maxValueOverlay + diff);
                    minValueOverlay = RoundDown3Digits(minValueOverlay - diff);
                }
            }

            // order of magnitude for display unit
            orderMagnValue = (int)Math.Floor(Math.Log10(Math.Max(Math.Abs(this.maxValue), Math.Abs(this.minValue))));

            // order of magnitude for display unit
            orderMagnCoord = 100000;
            // Starting at 100000 lets the first Min take the first axis's exponent; the result is
            // the smallest decimal exponent over all axes, so a largest magnitude of 250 on one
            // axis gives 2.
            for (int X = 0; X < CurrentItem.NoCoordDim; X++)
                orderMagnCoord = Math.Min(orderMagnCoord,
                    (int)Math.Floor(Math.Log10(Math.Max(Math.Abs(this.maxCoord[X]), Math.Abs(this.minCoord[X])))));

            // Five decades below the coordinate magnitude, so orderMagnCoord 2 gives 0.001.
            closeToNothing = (float)Math.Pow(10, (double)(orderMagnCoord - 5));

        }

        private double RoundDown3Digits(double x)
        {
            // Zero is returned directly because Log10(0) is negative infinity and would make p
            // zero.
            if (x == 0) return 0;
            // p is the power of ten of the leading digit, so x / p has a magnitude between 1 and
            // 10.
            double p = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(x))));
            // Shifting by half a hundredth before rounding to two decimals turns round-to-nearest
            // into rounding down to three significant digits; 123.46 gives 1.2296, rounds to 1.23
            // and returns 123.
            return Math.Round((x / p) - 0.005, 2) * p;
        }

        private double RoundUp3Digits(double x)
        {
            if (x == 0) return 0;
            double p = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(x))));
            // The mirror of RoundDown3Digits: adding half a hundredth rounds up, so 123.44 gives
            // 1.2394, rounds to 1.24 and returns 124.
            return Math.Round((x / p) + 0.005, 2) * p;
        }
    }
}
