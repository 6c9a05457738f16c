/*
 * Tests reading and showing simulation output. The cases cover AVS field files (ascii, binary,
 * tab-separated, read under a comma culture), ASCII column files, slices through a point, the
 * binary text view, slice export, and the graph control's choice of reader and display type for
 * each file. WriteField builds synthetic fields whose value at grid index (i, j, k) is 100*i +
 * 10*j + k, so an expected slice can be read straight from the indexes. The graph tests drive a
 * MainForm's graph control through Private: they set CurrentFilename and call UpdateGraph.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace evtalio.Tests
{
    public class OutputTests : TestFiles
    {
        /// <summary>Writes an AVS field of n points per axis with value 100*i + 10*j + k.</summary>
        private string WriteField(string name, params int[] n)
        {
            using (StreamWriter coord = new StreamWriter(Path.Combine(Temp, name + ".coord")))
                for (int d = 0; d < n.Length; d++)
                    for (int i = 0; i < n[d]; i++)
                        coord.WriteLine(i * 0.5);
            // Values are written with i varying fastest, then j, then k. With only two axes, the k
            // loop runs once with k = 0.
            using (StreamWriter dat = new StreamWriter(Path.Combine(Temp, name + ".dat")))
                for (int k = 0; k < (n.Length > 2 ? n[2] : 1); k++)
                    for (int j = 0; j < n[1]; j++)
                        for (int i = 0; i < n[0]; i++)
                            dat.WriteLine(100 * i + 10 * j + k);
            string fld = "# AVS field file\nndim=" + n.Length + "\nveclen=1\ndata=double\nfield=rectilinear\nlabel=potential\n";
            int skip = 0;
            for (int d = 0; d < n.Length; d++)
            {
                fld += "dim" + (d + 1) + "=" + n[d] + "\ncoord " + (d + 1) + " file=" + name + ".coord filetype=ascii skip=" + skip + " offset=0 stride=1\n";
                skip += n[d];
            }
            fld += "variable 1 file=" + name + ".dat filetype=ascii skip=0 offset=0 stride=1\n";
            File.WriteAllText(Path.Combine(Temp, name + ".fld"), fld);
            return Path.Combine(Temp, name + ".fld");
        }

        /// <summary>
        /// Wraps a single SciData in a Datasets with the given display type, which is what
        /// SlicesControl and the slice tests read.
        /// </summary>
        private static Datasets Datas(SciData data, DisplayType type)
        {
            Datasets datas = new Datasets();
            datas.CurrentItem = data;
            datas.Type = type;
            datas.CheckedCurve2D3D = 0;
            return datas;
        }

        private SciData ReadField(params int[] n)
        {
            SciData data = new SciData();
            data.ReadAVS(WriteField("field", n));
            return data;
        }

        [Fact]
        public void SlicesOfA2DFieldRunThroughThePoint()
        {
            Datasets datas = Datas(ReadField(3, 2), DisplayType.xy2D);
            // The point is at x index 2 and y index 1. The slice along x holds 100*i + 10 for i =
            // 0 to 2, which is 10, 110, 210. The slice along y holds 200 + 10*j for j = 0 to 1,
            // which is 200, 210.
            int[] index = SlicesControl.SliceIndex(datas, 2, 1);
            Assert.Equal(new double[] { 10, 110, 210 }, SlicesControl.SliceValues(datas, index, datas.XCoord));
            Assert.Equal(new double[] { 200, 210 }, SlicesControl.SliceValues(datas, index, datas.YCoord));
        }

        [Fact]
        public void SlicesOfA3DFieldLieInTheCurrentPlane()
        {
            Datasets datas = Datas(ReadField(3, 2, 4), DisplayType.xz3D);
            // In the xz3D view, the point's second index is the third axis k, and CurrentZIndex
            // fixes j at 1. Along x the values are 100*i + 10 + 3 = 13, 113, 213. Along the other
            // axis the values are 200 + 10 + k = 210 to 213.
            datas.CurrentZIndex = 1;
            int[] index = SlicesControl.SliceIndex(datas, 2, 3);
            Assert.Equal(new double[] { 13, 113, 213 }, SlicesControl.SliceValues(datas, index, datas.XCoord));
            Assert.Equal(new double[] { 210, 211, 212, 213 }, SlicesControl.SliceValues(datas, index, datas.YCoord));
        }

        [Fact]
        public void SlicesControlShowsNothingForNoPointOr1DData()
        {
            // The control is given a size before it draws. A point at (1, 1) inside the 3 by 2
            // grid draws the horizontal diagram. A point at (-1, -1), or at x index 7 beyond the
            // three columns, clears it, and so does any point on 1D xv1D data.
            SlicesControl slices = new SlicesControl();
            slices.Size = new Size(200, 300);
            slices.Datas = Datas(ReadField(3, 2), DisplayType.xy2D);
            slices.SetNewPoint(new MarkerMovedEventArgs(1, 1));
            PictureBox horizontal = Private.Get<PictureBox>(slices, "horizontalDiagram");
            Assert.NotNull(horizontal.Image);
            slices.SetNewPoint(new MarkerMovedEventArgs(-1, -1));
            Assert.Null(horizontal.Image);
            slices.SetNewPoint(new MarkerMovedEventArgs(7, 1));
            Assert.Null(horizontal.Image);

            SciData curve = new SciData();
            File.WriteAllText(Path.Combine(Temp, "c.dat"), "1 2\n2 3\n");
            curve.ReadASCII(Path.Combine(Temp, "c.dat"));
            slices.Datas = Datas(curve, DisplayType.xv1D);
            slices.SetNewPoint(new MarkerMovedEventArgs(1, 0));
            Assert.Null(horizontal.Image);
        }

        [Fact]
        public void CommaSeparatedColumnsStaySeparate()
        {
            // The header line and the comma separators must give one coordinate column and one
            // value column. Value is indexed as [value column, point index, ...], so [0, 1, 0, 0]
            // is the second row's value, 20.
            File.WriteAllText(Path.Combine(Temp, "c.dat"), "x,y\n0,10\n1,20\n");
            SciData data = new SciData();
            data.ReadASCII(Path.Combine(Temp, "c.dat"));
            Assert.Equal(1, data.NoCoordDim);
            Assert.Equal(1, data.NoValueDim);
            Assert.Equal(20, data.Value[0, 1, 0, 0]);
        }

        [Fact]
        public void FieldWithTabsAndNoLabelReadsPointDecimalsUnderACommaCulture()
        {
            // The coord and data files put all three numbers on one line, separated by tabs, and
            // the .fld text has no label line. The value name is then read as empty.
            File.WriteAllText(Path.Combine(Temp, "t.coord"), "0.5\t1.5\t2.5\n");
            File.WriteAllText(Path.Combine(Temp, "t.dat"), "0.25\t0.75\t1.25\n");
            File.WriteAllText(Path.Combine(Temp, "t.fld"), "# AVS field file\nndim=1\ndim1=3\nveclen=1\ndata=double\nfield=rectilinear\n"
                + "coord 1 file=t.coord filetype=ascii skip=0 offset=0 stride=1\nvariable 1 file=t.dat filetype=ascii skip=0 offset=0 stride=1\n");
            SciData data = new SciData();
            // InCommaCulture runs the read under a culture whose decimal separator is a comma. The
            // files' point decimals must still parse as 1.5 and 1.25, not as other numbers.
            InCommaCulture(() => data.ReadAVS(Path.Combine(Temp, "t.fld")));
            Assert.Equal(1.5, data.Coord[0, 1]);
            Assert.Equal(1.25, data.Value[0, 2, 0, 0]);
            Assert.Equal("", data.ValueName[0]);
        }

        [Fact]
        public void BinaryFieldStartsAtItsOffset()
        {
            // Three doubles are written: 99, 1 and 2. With offset=1, the reader skips one whole
            // value rather than one byte, so the two points read back as 1 and 2.
            using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(Temp, "b.bin"))))
                foreach (double value in new[] { 99.0, 1, 2 })
                    writer.Write(value);
            File.WriteAllText(Path.Combine(Temp, "b.coord"), "0\n1\n");
            File.WriteAllText(Path.Combine(Temp, "b.fld"), "# AVS field file\nndim=1\ndim1=2\nveclen=1\ndata=double\nfield=rectilinear\nlabel=n\n"
                + "coord 1 file=b.coord filetype=ascii skip=0 offset=0 stride=1\nvariable 1 file=b.bin filetype=binary skip=0 offset=1 stride=1\n");
            SciData data = new SciData();
            data.ReadAVS(Path.Combine(Temp, "b.fld"));
            Assert.Equal(new[] { 1.0, 2 }, new[] { data.Value[0, 0, 0, 0], data.Value[0, 1, 0, 0] });
        }

        [Fact]
        public void BinaryViewShowsAShortFile()
        {
            // The control character between B and C is shown as a dot in the binary view.
            File.WriteAllText(Path.Combine(Temp, "b.raw"), "AB\u0001C");
            ViewTextControl view = new ViewTextControl();
            view.UpdateText(Path.Combine(Temp, "b.raw"), TextFileType.Binary);
            Assert.Equal("AB.C", Private.Get<RichTextBox>(view, "richTextBox1").Text);
        }

        [Fact]
        public void ExportSliceAsDataWritesTheSlice()
        {
            SciData data = ReadField(3, 2);
            // In the slice index, -1 marks the axis that varies, and j = 1 and k = 0 are fixed.
            // The slice is therefore 10, 110, 210, and the third point read back from the exported
            // ASCII file is 210.
            data.Export1DSlice(new[] { -1, 1, 0 }, Path.Combine(Temp, "slice.dat"));
            SciData slice = new SciData();
            slice.ReadASCII(Path.Combine(Temp, "slice.dat"));
            Assert.Equal(3, slice.NoPoints[0]);
            Assert.Equal(210, slice.Value[0, 2, 0, 0]);
        }

        /// <summary>
        /// Sets the private file name and calls UpdateGraph directly, without the UI. The same
        /// graph control of the form is returned on every call.
        /// </summary>
        private GraphControl ShowFile(MainForm form, string file)
        {
            GraphControl graph = Private.Get<GraphControl>(form, "graphControl1");
            Private.Set(graph, "CurrentFilename", file);
            Private.Call(graph, "UpdateGraph");
            return graph;
        }

        private static ViewGraphControl GraphView(GraphControl graph)
        {
            return Private.Get<ViewGraphControl>(graph, "viewGraphControl1");
        }

        [Fact]
        public void GraphShowsEachDataFileWithItsReader()
        {
            // p.plt has the same base name as p.dat. The ValueName assertion shows that its two
            // legend entries name p.dat's two value columns, the columns after the first one.
            File.WriteAllText(Path.Combine(Temp, "p.dat"), "0 1 2\n1 2 3\n2 5 4\n");
            File.WriteAllText(Path.Combine(Temp, "p.plt"), "plot2d\n-\nprofile\nposition\nenergy\n-\n-\nlegend\n2\nelectrons\nholes\n");
            File.WriteAllText(Path.Combine(Temp, "m.mtx"), "1 2 3\n4 5 6\n");
            using (MainForm form = new MainForm())
            {
                GraphControl graph = ShowFile(form, Path.Combine(Temp, "p.dat"));
                Assert.Equal(DisplayType.xv1D, GraphView(graph).Datas.Type);
                Assert.Equal(new[] { "electrons", "holes" }, GraphView(graph).Datas.CurrentItem.ValueName);

                ShowFile(form, WriteField("f", 3, 2));
                Assert.Equal(DisplayType.xy2D, GraphView(graph).Datas.Type);

                // A field with three sizes is shown as xy3D, while one with two sizes is shown as
                // xy2D.
                ShowFile(form, WriteField("g", 3, 2, 2));
                Assert.Equal(DisplayType.xy3D, GraphView(graph).Datas.Type);

                // The 2-row by 3-column matrix is read as a 2D field with 3 points along the first
                // axis.
                ShowFile(form, Path.Combine(Temp, "m.mtx"));
                Assert.Equal(DisplayType.xy2D, GraphView(graph).Datas.Type);
                Assert.Equal(3, GraphView(graph).Datas.CurrentItem.NoPoints[0]);
            }
        }

        [Fact]
        public void ZoomedIntoOneColumnTheMapStillShowsEachRow()
        {
            using (MainForm form = new MainForm())
            {
                // The 3 by 3 field has x coordinates 0, 0.5 and 1, so the range 0.45 to 0.55 holds
                // only the middle column. Its rows hold 100, 110 and 120. The pixels near the top
                // and near the bottom of one screen column must differ, which shows the rows are
                // still drawn separately.
                ViewGraphControl view = GraphView(ShowFile(form, WriteField("f", 3, 3)));
                Private.Get<CheckBox>(view, "FullSizeCheckBox").Checked = false;
                Private.Get<ScienceKit.FloatTextBox>(view, "minXEdit").Value = 0.45f;
                Private.Get<ScienceKit.FloatTextBox>(view, "maxXEdit").Value = 0.55f;
                Private.Call(view, "UpdateDiagr");
                ScienceKit.DiagramControl diagram = Private.Get<ScienceKit.DiagramControl>(view, "diagram");
                int x = diagram.BorderLeft + 5;
                Assert.NotEqual(diagram.bm.GetPixel(x, diagram.BorderTop + 5), diagram.bm.GetPixel(x, diagram.Height - diagram.BorderBottom - 5));
            }
        }

        [Fact]
        public void KeepAsOverlayKeepsTheShownData()
        {
            File.WriteAllText(Path.Combine(Temp, "a.dat"), "0 1\n1 2\n");
            File.WriteAllText(Path.Combine(Temp, "b.dat"), "0 3\n1 4\n");
            using (MainForm form = new MainForm())
            {
                GraphControl graph = ShowFile(form, Path.Combine(Temp, "a.dat"));
                // After KeepAsOverlay, the data shown so far becomes the overlay, and the next
                // file shown becomes the current item.
                graph.KeepAsOverlay();
                ShowFile(form, Path.Combine(Temp, "b.dat"));
                Assert.Equal(Path.Combine(Temp, "a.dat"), GraphView(graph).Datas.OverlayItem.Filename);
                Assert.Equal(Path.Combine(Temp, "b.dat"), GraphView(graph).Datas.CurrentItem.Filename);
            }
        }

        [Fact]
        public void ExportSliceAsImageWritesAPng()
        {
            using (MainForm form = new MainForm())
            {
                GraphControl graph = ShowFile(form, WriteField("f", 3, 2));
                string png = Path.Combine(Temp, "slice.png");
                // The exported slice image is expected to be 600 by 450 pixels, whatever the size
                // of the form.
                GraphView(graph).ExportSliceImage(GraphView(graph).Datas.XCoord, png);
                using (Image image = Image.FromFile(png))
                    Assert.Equal(new Size(600, 450), image.Size);
            }
        }
    }
}
