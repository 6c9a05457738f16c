using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace evtalio.Tests
{
    public class ProgramTests : TestFiles
    {
        [Fact]
        public void AboutBoxShowsProductAndVersion()
        {
            using (AboutBox1 about = new AboutBox1())
            {
                Assert.Equal("evtalio", Private.Get<Label>(about, "labelProductName").Text);
                Assert.StartsWith("Version 1.", Private.Get<Label>(about, "labelVersion").Text);
            }
        }

        [Fact]
        public void OutputFolderViewListsTheRunFolders()
        {
            Directory.CreateDirectory(Path.Combine(Temp, "run_b"));
            Directory.CreateDirectory(Path.Combine(Temp, "run_a"));
            OutputFolderView view = new OutputFolderView();
            view.OutputFolder = Temp;
            TreeNodeCollection runs = Private.Get<TreeView>(view, "outputPathTreeView").Nodes[0].Nodes;
            Assert.Equal(new[] { "run_a", "run_b" }, new[] { runs[0].Text, runs[1].Text });
        }

        [Fact]
        public void PickingARecentFolderOpensItAndPutsItFirst()
        {
            string[] folders = { "a", "b", "c" };
            OutputFolderView view = new OutputFolderView();
            foreach (string folder in folders)
                view.OutputFolder = Directory.CreateDirectory(Path.Combine(Temp, folder)).FullName;
            ComboBox recent = Private.Get<ComboBox>(view, "comboBox1");
            recent.SelectedIndex = 1;
            Assert.Equal(Path.Combine(Temp, "b"), view.OutputFolder);
            Assert.Equal(new[] { "b", "c", "a" }, recent.Items.Cast<string>().Select(Path.GetFileName));
        }
    }
}
