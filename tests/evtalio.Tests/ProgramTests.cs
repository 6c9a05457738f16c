/*
 * Tests the about box and the two folder views. For OutputFolderView, the cases cover the listing
 * of run folders, the following of created and renamed folders, and the recent-folder combo box.
 * For SimulationFolderView, the case checks that entries survive a file created in a folder that
 * has not been expanded yet. File system watcher events are switched off, and the handlers are
 * called directly with hand-built event args, so the results do not depend on the timing of real
 * notifications.
 */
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
            // Nodes[0] is the root for the output folder. run_b is created first, yet run_a is
            // listed first, so the children are sorted by name.
            TreeNodeCollection runs = Private.Get<TreeView>(view, "outputPathTreeView").Nodes[0].Nodes;
            Assert.Equal(new[] { "run_a", "run_b" }, new[] { runs[0].Text, runs[1].Text });
        }

        [Fact]
        public void OutputFolderViewFollowsCreatedAndRenamedFolders()
        {
            Directory.CreateDirectory(Path.Combine(Temp, "run", "sub", "old"));
            OutputFolderView view = new OutputFolderView();
            view.OutputFolder = Temp;
            Private.Get<FileSystemWatcher>(view, "fileSystemWatcher1").EnableRaisingEvents = false;
            TreeNode run = Private.Get<TreeView>(view, "outputPathTreeView").Nodes[0].Nodes["run"];

            Directory.CreateDirectory(Path.Combine(Temp, "run", "sub", "new"));
            // The folder new is created on disk and the Created handler is told about it.
            // Expanding run with PopulateTreeNode must then show both new and old under sub.
            Private.Call(view, "fileSystemWatcher1_Created", view, new FileSystemEventArgs(WatcherChangeTypes.Created, Path.Combine(Temp, "run", "sub"), "new"));
            Private.Call(view, "PopulateTreeNode", run);
            Assert.Equal(new[] { "new", "old" }, run.Nodes["sub"].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n));

            Directory.Move(Path.Combine(Temp, "run"), Path.Combine(Temp, "run2"));
            // The event names run2 as the new name and run as the old one. The assertion shows
            // that the handler rewrites the Tag paths of descendants that were already listed.
            Private.Call(view, "fileSystemWatcher1_Renamed", view, new RenamedEventArgs(WatcherChangeTypes.Renamed, Temp, "run2", "run"));
            Assert.Equal(Path.Combine(Temp, "run2", "sub", "old"), run.Nodes["sub"].Nodes["old"].Tag);

            // A double click with nothing selected does nothing.
            Private.Call(new OutputFolderView(), "outputPathTreeView_DoubleClick", view, System.EventArgs.Empty);
        }

        [Fact]
        public void FileCreatedInAnUnreadFolderKeepsItsEntries()
        {
            Directory.CreateDirectory(Path.Combine(Temp, "a", "b"));
            File.WriteAllText(Path.Combine(Temp, "a", "b", "x.in"), "");
            SimulationFolderView view = new SimulationFolderView();
            view.SimFolder = Temp;
            Private.Get<FileSystemWatcher>(view, "fileSystemWatcherFile").EnableRaisingEvents = false;
            Private.Get<FileSystemWatcher>(view, "fileSystemWatcherDirectory").EnableRaisingEvents = false;
            // Unlike the output view, the simulation view puts the folder's entries directly at
            // the top level of the tree, with no root node.
            TreeNode a = Private.Get<TreeView>(view, "simPathTreeView").Nodes["a"];

            File.WriteAllText(Path.Combine(Temp, "a", "b", "y.in"), "");
            // y.in appears in a/b before a has been expanded. After expanding a, both x.in and
            // y.in must be listed.
            Private.Call(view, "fileSystemWatcher1_FileCreated", view, new FileSystemEventArgs(WatcherChangeTypes.Created, Path.Combine(Temp, "a", "b"), "y.in"));
            Private.Call(view, "PopulateTreeNode", a);
            Assert.Equal(new[] { "x.in", "y.in" }, a.Nodes["b"].Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n));
        }

        [Fact]
        public void PickingARecentFolderOpensItAndPutsItFirst()
        {
            string[] folders = { "a", "b", "c" };
            OutputFolderView view = new OutputFolderView();
            // Each folder set is added to the recent list, newest first: c, b, a. Choosing index 1
            // opens b and moves it to the front, giving b, c, a.
            foreach (string folder in folders)
                view.OutputFolder = Directory.CreateDirectory(Path.Combine(Temp, folder)).FullName;
            ComboBox recent = Private.Get<ComboBox>(view, "comboBox1");
            recent.SelectedIndex = 1;
            Assert.Equal(Path.Combine(Temp, "b"), view.OutputFolder);
            Assert.Equal(new[] { "b", "c", "a" }, recent.Items.Cast<string>().Select(Path.GetFileName));
        }
    }
}
