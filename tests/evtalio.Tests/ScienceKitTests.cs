/*
 * Exercises the ScienceKit diagram classes, the float text box, number formatting and AsciiTable
 * parsing. A shared Draw routine paints a grid, a three-point curve, axes and a label, so that one
 * drawing can be checked both as a PDF page and on a Graphics target. Each diagram has Start
 * called before it draws or converts coordinates, and the log-axis drag test calls Start again
 * after moving so that the new limits take effect. Table writes raw text into the per-test Temp
 * folder and loads it, so each table test checks how title, header, separators and column count
 * are recognised.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using ScienceKit;
using Xunit;

namespace evtalio.Tests
{
    public class ScienceKitTests : TestFiles
    {
        /// <summary>
        /// Shared drawing sequence for the PDF and bitmap tests; the curve runs through (-1,0),
        /// (0,1) and (1,0), and the arguments 0 and 3 take in all three entries.
        /// </summary>
        private static void Draw(DiagramControl diagram)
        {
            diagram.DrawGrid();
            diagram.DrawLinesFromArray(Pens.Blue, new double[] { -1, 0, 1 }, new double[] { 0, 1, 0 }, 0, 3, CurveStyle.PointsAndLines);
            diagram.DrawAxes();
            diagram.DrawLabel(Brushes.Red, 0f, 0.5f, 0f, 0f, LabelPosition.Centered, LabelOrientation.Horizontal, "peak");
        }

        [Fact]
        public void PdfHoldsOnePageWithTheAxisLabel()
        {
            // The axis label is set before Start and drawing, and its text is then looked for in
            // the written page.
            DiagramControlPDF diagram = new DiagramControlPDF();
            diagram.AxisLabelX = "Position";
            diagram.Start();
            Draw(diagram);
            string file = Path.Combine(Temp, "d.pdf");
            diagram.FinishPDF(file);

            // Import mode is enough to count pages and read their content streams.
            using (PdfDocument pdf = PdfReader.Open(file, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(1, pdf.PageCount);
                // Decodes the page's first content stream as ASCII; PDF text operators write
                // literal strings in parentheses, so "(Position)" shows the label was emitted as
                // text.
                string content = System.Text.Encoding.ASCII.GetString(pdf.Pages[0].Contents.Elements.GetDictionary(0).Stream.UnfilteredValue);
                Assert.Contains("(Position)", content);
            }
        }

        [Fact]
        public void GraphicDiagramFillsTheGraphicsItDrawsInto()
        {
            using (Bitmap bitmap = new Bitmap(300, 200))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                // The clip matches the bitmap, and the asserts below expect the plot to span it:
                // MaxX maps to 300 minus BorderRight and MinY to 200 minus BorderBottom.
                graphics.SetClip(new Rectangle(0, 0, 300, 200));
                DiagramControlGraphic diagram = new DiagramControlGraphic();
                diagram.Start(graphics);
                Draw(diagram);
                Assert.Equal(300 - diagram.BorderRight, diagram.CoordToScreenX(diagram.MaxX));
                Assert.Equal(200 - diagram.BorderBottom, diagram.CoordToScreenY(diagram.MinY));
                // On a background cleared to white, the pixel at x = BorderLeft and half height
                // (100) must be black after Draw.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(diagram.BorderLeft, 100).ToArgb());
            }
        }
    
        [Fact]
        public void LogXAxisPutsZeroLeftOfThePlot()
        {
            using (Bitmap bitmap = new Bitmap(300, 200))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                DiagramControlGraphic diagram = new DiagramControlGraphic();
                diagram.LogX = true;
                diagram.MinX = 1;
                diagram.MaxX = 100;
                diagram.Start(graphics);
                // On a log axis from 1 to 100, zero has no logarithm, yet it must still map to a
                // screen x left of MinX rather than inside the plot.
                Assert.True(diagram.CoordToScreenX(0) < diagram.CoordToScreenX(diagram.MinX));
            }
        }

        [Fact]
        public void SinglePointWithALineStyleDrawsNoLine()
        {
            using (Bitmap bitmap = new Bitmap(300, 200))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.SetClip(new Rectangle(0, 0, 300, 200));
                DiagramControlGraphic diagram = new DiagramControlGraphic();
                diagram.Start(graphics);
                diagram.DrawLinesFromArray(Pens.Blue, new double[] { 0 }, new double[] { 0 }, 0, 1, CurveStyle.PointsAndLines);
                // A single point has no segment to join, but the point itself must still be
                // painted blue at its own screen position.
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(diagram.CoordToScreenX(0), diagram.CoordToScreenY(0)).ToArgb());
            }
        }

        [Fact]
        public void SlidingALogAxisKeepsTheGrabbedValueUnderTheCursor()
        {
            DiagramControl diagram = new DiagramControl();
            diagram.Size = new Size(300, 200);
            diagram.LogX = true;
            diagram.MinX = 1;
            diagram.MaxX = 100;
            diagram.DragAxisX = DiagramControl.DragAxisStyle.Slide;
            diagram.Start();
            int x = diagram.CoordToScreenX(10);
            // Grabs the x axis at the screen position of value 10, at y = 180 near the bottom of
            // the 200-high control, and slides 100 pixels right.
            Private.Call(diagram, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, 180, 0));
            Private.Call(diagram, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, x + 100, 180, 0));
            // Sliding must keep MinX above zero, as a log axis needs.
            Assert.True(diagram.MinX > 0);
            // Start is called again so the conversion below uses the limits changed by the drag;
            // value 10 must then sit under the cursor, to zero decimals.
            diagram.Start();
            Assert.Equal(10, diagram.ScreenToCoordX(x + 100), 0);
        }

        [Fact]
        public void NumbersAreEnteredFormattedAndReadFromTables()
        {
            FloatTextBox box = new FloatTextBox();
            box.Text = "1,5";
            // A comma is accepted as the decimal point, so "1,5" gives 1.5; the unparsable "abc"
            // below leaves the previous value untouched.
            box.Evaluate();
            Assert.Equal(1.5f, box.Value);
            box.Text = "abc";
            box.Evaluate();
            Assert.Equal(1.5f, box.Value);

            Assert.Equal("1.5E6", NumberConversion.FormatFloat(1500000f, 5));
            Assert.Equal("0.125", NumberConversion.FormatFloat(0.125f, 5));

            AsciiTable table = Table("title\nx;y\n1,5;2\n3;4\n");
            Assert.Equal(2, table.NumColumns);
            Assert.Equal(new[] { 1.5, 2 }, table.ParseLine(table.FirstDataLine));
            Assert.Equal(3, table.LastDataLine);
        }

        private AsciiTable Table(string text)
        {
            // Every call writes the same file name, which is safe because Temp is new for each
            // test instance.
            string file = Path.Combine(Temp, "t.txt");
            File.WriteAllText(file, text);
            AsciiTable table = new AsciiTable();
            table.LoadFile(file);
            return table;
        }

        [Fact]
        public void LinesWithAQuotedLabelAreData()
        {
            // Data starts right after the title; the quoted label counts as a column, giving
            // three, and the last line's third value is 4.
            AsciiTable table = Table("title\n\"a\"\t1\t2\n\"b\"\t3\t4\n");
            Assert.Equal(1, table.FirstDataLine);
            Assert.Equal(3, table.NumColumns);
            Assert.Equal(4, table.ParseLine(table.LastDataLine)[2]);
        }

        [Fact]
        public void TabTableFindsItsColumnHeaderLine()
        {
            AsciiTable table = Table("title\nz\tE\tn\n1\t2\t3\n");
            // With a title and then the "z E n" line, both ColumnHeaderLine and NumHeaderLines are
            // expected to be 1.
            Assert.Equal(1, table.ColumnHeaderLine);
            Assert.Equal(1, table.NumHeaderLines);
            Assert.Equal(new[] { 1.0, 2, 3 }, table.ParseLine(table.FirstDataLine));
        }

        [Fact]
        public void SpaceTableWithLeadingAndRepeatedSpacesReadsItsColumns()
        {
            AsciiTable table = Table("   1.5   2\n   3     4\n");
            // Leading and repeated spaces must not create empty columns, so "   3     4" parses to
            // exactly two values.
            Assert.Equal(2, table.NumColumns);
            Assert.Equal(new[] { 3.0, 4 }, table.ParseLine(table.LastDataLine));
        }
    }
}
