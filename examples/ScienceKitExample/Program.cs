/*
 * Draws the same sine diagram twice, once into a PDF file and once onto a 600 by 450 PNG bitmap,
 * both written to one output folder. Setup and Draw take the shared DiagramControl base type, so
 * both renderers get identical ranges, labels and drawing calls. Each renderer follows the same
 * order: Setup, Start, Draw, then the output is written out.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ScienceKit;

namespace ScienceKitExample
{
    /// <summary>
    /// Draws one diagram (a sine curve with axes and a label) into diagram.pdf and diagram.png in
    /// the folder given as argument, or the current folder.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // With no argument, both files go into the current working directory.
            string folder = args.Length > 0 ? args[0] : ".";

            DiagramControlPDF pdf = new DiagramControlPDF();
            Setup(pdf);
            pdf.Start();
            Draw(pdf);
            pdf.FinishPDF(System.IO.Path.Combine(folder, "diagram.pdf"));

            // The using blocks dispose the bitmap and its Graphics even if saving throws.
            using (Bitmap bitmap = new Bitmap(600, 450))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // A new Bitmap starts fully transparent, so the white fill gives the PNG an opaque
                // background.
                graphics.Clear(Color.White);
                graphics.SetClip(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                DiagramControlGraphic image = new DiagramControlGraphic();
                Setup(image);
                image.Start(graphics);
                Draw(image);
                bitmap.Save(System.IO.Path.Combine(folder, "diagram.png"), ImageFormat.Png);
            }
            Console.WriteLine("wrote diagram.pdf and diagram.png");
        }

        static void Setup(DiagramControl diagram)
        {
            diagram.MinX = 0f;
            // The X range matches the sampled span 0 to 7, and the Y range of -1.2 to 1.2 leaves a
            // margin above and below the sine peaks at ±1.
            diagram.MaxX = 7f;
            diagram.MinY = -1.2f;
            diagram.MaxY = 1.2f;
            diagram.AxisLabelX = "x";
            diagram.AxisLabelY = "sin(x)";
        }

        static void Draw(DiagramControl diagram)
        {
            // Seventy-one samples with x = i / 10 cover 0.0 to 7.0 in steps of 0.1; for example, i
            // = 70 gives 7.0.
            double[] x = new double[71];
            double[] y = new double[71];
            for (int i = 0; i < x.Length; i++)
            {
                x[i] = i / 10.0;
                y[i] = Math.Sin(x[i]);
            }
            diagram.DrawGrid();
            diagram.DrawLinesFromArray(Pens.Blue, x, y, 0, x.Length, CurveStyle.Lines);
            diagram.DrawAxes();
            // Places the label at x = π/2 ≈ 1.571 and y = 1, where sin reaches its maximum.
            diagram.DrawLabel(Brushes.Red, (float)(Math.PI / 2), 1f, 0f, -8f, LabelPosition.Above, LabelOrientation.Horizontal, "maximum");
        }
    }
}
