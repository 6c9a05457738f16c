/*
 * Renders the diagram into a single-page PDF with PDFsharp. Start creates the document, a 600 by
 * 450 page and its XGraphics, sets bmWidth and bmHeight from the page and rebuilds the coordinate
 * transform, so it must run before any drawing call. FinishPDF then saves and disposes, while
 * Finish only disposes. Drawing methods convert data coordinates with CoordToScreenX/Y and hand
 * System.Drawing pens and brushes to the XGraphicsConversions extensions. All text uses one font
 * and is placed by DrawStringWorkaround from its top edge, and horizontal labels are recorded in
 * the labels arrays so that later collision-avoiding labels can move around them.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Drawing;

namespace ScienceKit
{
	/// <summary>
	/// Summary description for DiagramControlPDF.
	/// </summary>
	public class DiagramControlPDF : DiagramControl
	{
		/// <summary>
		/// Created by Start. Every drawing method uses gfx and font directly, so none of them may
		/// run before Start.
		/// </summary>
		PdfDocument       pdf;
		XGraphics         gfx;
		XFont             font;

		public override void Start()
		{
			// PDFsharp finds no font on Linux by itself, so all text uses the system's sans-serif font.
			if (GlobalFontSettings.FontResolver == null)
			{
				// The resolver is process-wide. The null check keeps any resolver that is already
				// installed, so this one is set at most once.
				GlobalFontSettings.FontResolver = new SansSerifFontResolver();
			}

			// create a new PDF document
			pdf = new PdfDocument();
			pdf.Info.Title = "Exported diagram";

			// create an empty page
			PdfPage page        = pdf.AddPage();
			page.Orientation    = PdfSharp.PageOrientation.Landscape;
			// Page size in PDF points. bmWidth and bmHeight below are taken from it so the diagram
			// fills the page.
			page.Width          = 600;
			page.Height         = 450;

			// create an XGraphics object for drawing
			gfx = XGraphics.FromPdfPage(page);

			bmWidth          = (int)page.Width;
			bmHeight         = (int)page.Height;

			// Forgets the labels of a previous rendering so the collision checks in DrawLabel
			// start empty.
			labelsCount = 0;

			SetCoordTransformation();

			// create the font metrix
			XPdfFontOptions metrix = new XPdfFontOptions(PdfFontEncoding.Unicode,
																		 PdfFontEmbedding.Default);
			// The family name only reaches the font resolver. With SansSerifFontResolver
			// installed, every family maps to the same sans-serif face.
			font = new XFont("MSSansSerif", 8.25, XFontStyleEx.Regular);
		}

		/// <summary>
		/// Saves to filename and then disposes the graphics and the document. Use this instead of
		/// Finish when the PDF is to be kept.
		/// </summary>
		public void FinishPDF(string filename)
		{
			// save the document…
			pdf.Save(filename);
			gfx.Dispose();
			pdf.Dispose();
		}

		/// <summary>
		/// Releases the graphics and the document without saving. The null checks let it run even
		/// if Start never did.
		/// </summary>
		public override void Finish()
		{
			if (gfx != null)
			{
				gfx.Dispose();
			}

			if (pdf != null)
			{
				pdf.Dispose();
			}
		}

		/// <summary>
		/// Draws s with (x, y) as its top-left corner. DrawString with a point places the baseline
		/// there, so y is lowered by 80% of the measured text height as an approximate ascent.
		/// Brushes other than SolidBrush come out black through ToXBrush.
		/// </summary>
		private void DrawStringWorkaround(string s, Brush brush, double x, double y)
		{
			gfx.DrawString(s, font, XGraphicsConversions.ToXBrush(brush), x, y+gfx.MeasureString(s, font).Height * 8.0/10);
		}

		/// <summary>
		/// Draws ticks inward from both the bottom and the top edge of the plot area. A non-null
		/// TickLabel is centred 3 units below the bottom edge, e.g. a label 20 wide at xs 100
		/// starts at x 90.
		/// </summary>
		protected override void DrawXAxisTick(float xd, float TickLength, string TickLabel)
		{
			float xs = CoordToScreenX(xd);

			gfx.DrawLine(axisPen, xs, bmHeight - borderBottom, xs, bmHeight - borderBottom - TickLength);
			gfx.DrawLine(axisPen, xs, borderTop, xs, borderTop + TickLength);

			if (TickLabel != null)
			{
				// measure label and center it
				XSize size = gfx.MeasureString(TickLabel, font);
				DrawStringWorkaround(TickLabel, axisBrush, xs - size.Width/2, bmHeight - borderBottom + 3);
			}
		}

		/// <summary>
		/// Draws ticks inward from the left and right edges. A label is right-aligned 3 units left
		/// of the plot area and vertically centred on the tick.
		/// </summary>
		protected override void DrawYAxisTick(float yd, float TickLength, string TickLabel)
		{
			float ys = CoordToScreenY(yd);

			gfx.DrawLine(axisPen, borderLeft + TickLength, ys, borderLeft, ys);
			gfx.DrawLine(axisPen, bmWidth - borderRight - TickLength, ys, bmWidth - borderRight, ys);

			if (TickLabel != null)
			{
				// measure label and center it
				XSize size = gfx.MeasureString(TickLabel, font);
				DrawStringWorkaround(TickLabel, axisBrush, borderLeft - 3 - size.Width, ys - size.Height * 0.5);
			}
		}
		/// <summary>
		/// Fills the four margins with borderColor, outlines the plot area with axisPen, then draws
		/// the axis labels. An empty label string is skipped.
		/// </summary>
		protected override void DrawAxisLabelsAndBorder()
		{
			// draw borders around diagram
			Brush borderBrush = new SolidBrush(borderColor);
			// The top and bottom strips span the full width. The side strips only cover the height
			// between them, so no area is painted twice.
			gfx.DrawRectangle(borderBrush, 0,                   0,                      bmWidth,                              borderTop); 
			gfx.DrawRectangle(borderBrush, 0,                   bmHeight-borderBottom,  bmWidth,                              borderBottom); 
			gfx.DrawRectangle(borderBrush, 0,                   borderTop,              borderLeft,   bmHeight-borderTop-borderBottom);	 
			gfx.DrawRectangle(borderBrush, bmWidth-borderRight, borderTop,              borderRight,  bmHeight-borderTop-borderBottom);
			borderBrush.Dispose();
			
			// draw inner axis border
			gfx.DrawRectangle(axisPen,
				borderLeft, borderTop, 
				bmWidth - borderLeft - borderRight, bmHeight - borderTop - borderBottom);
			
			// draw label for x axis (center & bottom aligned)
			if (axisLabelX != "")
			{
				// measure label and center it
				XSize size = gfx.MeasureString(axisLabelX, font);
				// Centred over the plot area rather than the page, 19 units below its bottom edge,
				// which puts it under the tick labels drawn 3 units below.
				DrawStringWorkaround(axisLabelX, axisBrush, 
					(bmWidth-borderRight+borderLeft - size.Width)/2, bmHeight - borderBottom + 19);
			}
			
			if (axisLabelY != "")
			{
				// measure label and center it
				XSize size = gfx.MeasureString(axisLabelY, font);
				// Rotating by 270 degrees maps a drawing point (x', y') to page (y', -x'), so the
				// text runs upward and y' 0 is the page's left edge. The x' value centres the text
				// on the plot area's height: with bmHeight 450, borderTop 10, borderBottom 40 and
				// text width 60, x' is -240, so the text spans page y 240 up to 180 around the
				// centre 210. Save and Restore keep the rotation from affecting later drawing.
				gfx.Save();
				gfx.RotateTransform(270);
				DrawStringWorkaround(axisLabelY, axisBrush, 
					(-bmHeight+borderBottom-borderTop-size.Width)/2, 0);
				gfx.Restore();

			}
		}

		/// <summary>
		/// Draws a vertical line across the full height of the plot area at data x. A null pen
		/// falls back to blue.
		/// </summary>
		public override void DrawVerticalLine(float xd, System.Drawing.Pen pen)
		{
			if (pen == null)
			{
				pen = System.Drawing.Pens.Blue;
			}

			int x = CoordToScreenX(xd);
			gfx.DrawLine(pen, x, borderTop, x, bmHeight - borderBottom);
		}

		/// <summary>
		/// Horizontal counterpart of DrawVerticalLine, spanning the plot width, with green as the
		/// fallback pen.
		/// </summary>
		public override void DrawHorizontalLine(float yd, System.Drawing.Pen pen)
		{
			if (pen == null)
			{
				pen = System.Drawing.Pens.Green;
			}

			int y = CoordToScreenY(yd);
			gfx.DrawLine(pen, borderLeft, y, bmWidth - borderRight, y);
		}

		/// <summary>
		/// Fills the plot-height band between two data x positions given in either order. The +1
		/// includes both end columns, e.g. screen x 50 and 40 give a rectangle at 40 that is 11
		/// wide.
		/// </summary>
		public override void DrawSelectionBox(float xd1, float xd2)
		{
			int xs1 = CoordToScreenX(xd1);
			int xs2 = CoordToScreenX(xd2);


			if (xs1 < xs2)
			{
				gfx.DrawRectangle(selectionBoxBrush, xs1, borderTop, xs2-xs1+1, bmHeight - borderTop - borderBottom);
			}
			else
			{
				gfx.DrawRectangle(selectionBoxBrush, xs2, borderTop, xs1-xs2+1, bmHeight - borderTop - borderBottom);
			}
		}

		public override void DrawLine(Pen pen, float xd1, float yd1, float xd2, float yd2)
		{		
			gfx.DrawLine(pen,	CoordToScreenX(xd1), CoordToScreenY(yd1), CoordToScreenX(xd2), CoordToScreenY(yd2));
		}
		/// <summary>
		/// Draws a filled 5 by 5 square centred on the point, covering offsets -2 to +2 in both
		/// directions.
		/// </summary>
		public override void DrawPoint(System.Drawing.Brush brush, float xd, float yd)
		{
			gfx.DrawRectangle(brush, CoordToScreenX(xd)-2, CoordToScreenY(yd)-2,5,5);
		}

		/// <summary>
		/// Draws Count values starting at StartIndex, so the caller must keep StartIndex + Count
		/// within both arrays. Points are rounded to integer screen coordinates once and reused for
		/// both the lines and the markers.
		/// </summary>
		public override void DrawLinesFromArray(Pen pen, double[] ArrayX, double[] ArrayY, int StartIndex, int Count, CurveStyle style)
		{
			if (Count == 0)
			{
				return;
			}

			Point [] points = new Point[Count];
			for (int index = 0; index < Count; ++index)
			{
				points[index].X = CoordToScreenX((float)ArrayX[index+StartIndex]);
				points[index].Y = CoordToScreenY((float)ArrayY[index+StartIndex]);
			}

			// A polyline needs at least two points. A single value therefore shows only as a
			// marker in PointsAndLines style and draws nothing in Lines style.
			if ((style == CurveStyle.Lines || style == CurveStyle.PointsAndLines) && Count > 1)
			{
				gfx.DrawLines(pen, points);
			}
			if (style == CurveStyle.Points || style == CurveStyle.PointsAndLines)
			{
				// Markers take the pen's colour. The temporary brush is disposed by the using
				// block.
				using (Brush brush = new SolidBrush(pen.Color))
				{
					for (int index = 0; index < Count; ++index)
					{
						gfx.DrawRectangle(brush, points[index].X-2, points[index].Y-2,5,5);
					}
				}
			}
		}
	
		/// <summary>
		/// Measures the text, applies the shift and a half-size offset for Position, then draws the
		/// label rotated (Slanted, VerticalUp) or horizontal. Only the horizontal kinds are stored
		/// for collision checks. Kinds other than Horizontal first move away from the stored
		/// labels.
		/// </summary>
		public override void DrawLabel(System.Drawing.Brush TextBrush, float xd, float yd, float ShiftX, float ShiftY, LabelPosition Position, LabelOrientation Orientation, string LabelText)
		{
			// measure label label and center it
			XSize size = gfx.MeasureString(LabelText, font);

			float xs = CoordToScreenX(xd) + ShiftX;
			float ys = CoordToScreenY(yd) + ShiftY;

			

			//Position the label

			switch(Position)
			{
				// Each position moves the anchor by half the label size in that direction. Other
				// Position values leave it unchanged.
				case LabelPosition.Above:
					ys -= (float)size.Height / 2;					
					break;

				case LabelPosition.Below:
					ys += (float)size.Height / 2;
					break;

				case LabelPosition.Left:
					xs -= (float)size.Width / 2;
					break;

				case LabelPosition.Right:
					xs += (float)size.Width / 2;
					break;
			}

			// Translating and then rotating by 315 degrees turns the text 45 degrees upward to the
			// right around the anchor. The second translation, in rotated coordinates, offsets it
			// by about a third of its height along the text and about half its height across it.
			if (Orientation == LabelOrientation.Slanted)
			{
				gfx.Save();

				gfx.TranslateTransform(xs, ys);
				gfx.RotateTransform(315);

				gfx.TranslateTransform(-size.Height * 0.3f-1, - size.Height / 2+1);

				DrawStringWorkaround(LabelText, TextBrush, 0,0);

				gfx.Restore();
			}
			else if (Orientation == LabelOrientation.VerticalUp)
			{
				// Same scheme, rotated by 270 degrees so the text reads upward from the anchor.
				gfx.Save();

				gfx.TranslateTransform(xs, ys);
				gfx.RotateTransform(270);

				gfx.TranslateTransform(-size.Height * 0.3f-2, -size.Height / 2);

				DrawStringWorkaround(LabelText, TextBrush, 0,0);

				gfx.Restore();
				
			}
			else
			{ 
				float xs_left;        //   left border of label
				float xs_right;        //   right border of label
				float yd_above;        //   upper border of label
				float yd_below;        //   lower border of label
				// Box used for the overlap tests: the anchor is its left and top edge, extended by
				// the measured size.
				xs_left = xs;
				xs_right = xs + (float)size.Width;
				yd_above = ys;
				yd_below = ys + (float)size.Height;

				// In the collision modes, whenever the box overlaps a stored label, it jumps to
				// just above that label (HorizontalCollMoveUp) or just below it, and the scan
				// restarts from the first stored label. It ends only after a full pass finds no
				// overlap. E.g. against a stored label with top 100 and bottom 112, a box 12 high
				// moves up to top 87 and bottom 99.
				if (Orientation != LabelOrientation.Horizontal)
				{
					bool bStop;


					
					int j;
					do
					{
						bStop = false;
						for (j = 0 ; j < labelsCount ; j++)
						{
							// check for overlap                            
							if(    yd_below > labelsTop[j]
								&& yd_above < labelsBottom[j]
								&& xs_right > labelsLeft[j]
								&& xs_left < labelsRight[j])
							{
								if (Orientation == LabelOrientation.HorizontalCollMoveUp)
								{
									yd_above = labelsTop[j]-(float)size.Height-1;
									yd_below = labelsBottom[j]-(float)size.Height-1;


								}
								else
								{
									yd_above = labelsTop[j]+(float)size.Height+1;
									yd_below = labelsBottom[j]+(float)size.Height+1;
								}
								bStop = true;
								break;

							} // if overlap
						} // for j = ...
					} while (bStop);		
				} // if not horizontal mode

				// Drawn centred on (xs_left, yd_above) after any move.
				DrawStringWorkaround(LabelText, TextBrush, xs_left - size.Width / 2, yd_above - size.Height / 2);

				
				// The box is stored so that later labels in the collision modes avoid it.
				labelsTop[labelsCount] = yd_above;
				labelsBottom[labelsCount] = yd_below;
				labelsLeft[labelsCount] = xs_left;
				labelsRight[labelsCount] = xs_right;
				labelsCount++;


				// Caps the count at 99. Once slot 99 is used, each further label overwrites it
				// instead of growing the arrays.
				if (labelsCount > 99)
				{
					labelsCount=99;
				}
			}
		}
	}

	/// <summary>
	/// Hands the System.Drawing pens, brushes and points of the drawing code on to PDFsharp, which
	/// no longer converts them itself.
	/// </summary>
	internal static class XGraphicsConversions
	{
		/// <summary>
		/// Carries over only the colour (with alpha) and the width. Other Pen settings, such as
		/// dash style, are not transferred.
		/// </summary>
		public static XPen ToXPen(Pen pen)
		{
			return new XPen(XColor.FromArgb(pen.Color.ToArgb()), pen.Width);
		}

		/// <summary>
		/// Any brush that is not a SolidBrush becomes black.
		/// </summary>
		public static XBrush ToXBrush(Brush brush)
		{
			SolidBrush solidBrush = brush as SolidBrush;
			return new XSolidBrush(XColor.FromArgb(solidBrush != null ? solidBrush.Color.ToArgb() : Color.Black.ToArgb()));
		}

		/// <summary>
		/// These extensions accept System.Drawing pens and brushes, so drawing calls that pass them
		/// work against XGraphics.
		/// </summary>
		public static void DrawLine(this XGraphics gfx, Pen pen, double x1, double y1, double x2, double y2)
		{
			gfx.DrawLine(ToXPen(pen), x1, y1, x2, y2);
		}

		/// <summary>
		/// Copies the integer points to XPoint before drawing the polyline.
		/// </summary>
		public static void DrawLines(this XGraphics gfx, Pen pen, Point[] points)
		{
			XPoint[] xpoints = new XPoint[points.Length];
			for (int index = 0; index < points.Length; ++index)
			{
				xpoints[index] = new XPoint(points[index].X, points[index].Y);
			}
			gfx.DrawLines(ToXPen(pen), xpoints);
		}

		public static void DrawRectangle(this XGraphics gfx, Pen pen, double x, double y, double width, double height)
		{
			gfx.DrawRectangle(ToXPen(pen), x, y, width, height);
		}

		/// <summary>
		/// The Brush overload fills the rectangle, while the Pen overload above only outlines it.
		/// </summary>
		public static void DrawRectangle(this XGraphics gfx, Brush brush, double x, double y, double width, double height)
		{
			gfx.DrawRectangle(ToXBrush(brush), x, y, width, height);
		}
	}

	/// <summary>
	/// Serves every typeface from the sans-serif TrueType file that fontconfig names.
	/// </summary>
	internal class SansSerifFontResolver : IFontResolver
	{
		/// <summary>
		/// Bytes of the font file, loaded on the first GetFont and then returned for every face.
		/// </summary>
		byte[] fontData;

		/// <summary>
		/// Every family and style resolves to the single face name "sans-serif", so bold and italic
		/// are not distinguished.
		/// </summary>
		public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
		{
			return new FontResolverInfo("sans-serif");
		}

		public byte[] GetFont(string faceName)
		{
			if (fontData == null)
			{
				// Runs fontconfig's fc-match, which prints the path of the best sans-serif match.
				// The output is read before WaitForExit so that a full pipe cannot block the child
				// process.
				ProcessStartInfo info = new ProcessStartInfo("fc-match", "-f %{file} sans-serif");
				info.UseShellExecute = false;
				info.RedirectStandardOutput = true;
				using (Process process = Process.Start(info))
				{
					string file = process.StandardOutput.ReadToEnd().Trim();
					process.WaitForExit();
					fontData = File.ReadAllBytes(file);
				}
			}
			return fontData;
		}
	}
}
