/*
 * Shows the folders under a chosen output folder as a tree, or as a flat list of its top-level
 * folders, and reports the folder the user picks through SelectedFolderChanged. Setting
 * OutputFolder stores the path in the recent-folders combo box and the settings, points the file
 * system watcher at it and rebuilds the view with UpdateTree. Folders are read lazily:
 * PopulateTreeNode reads a node's folders and, in tree mode, one level further.
 * KnownDirectoriesLUT is how the watcher handlers find the nodes to add, remove or rename, and
 * those handlers run on the control's thread through SynchronizingObject. The updating flag keeps
 * programmatic combo box changes from re-entering comboBox1_Leave.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace evtalio
{
	public partial class OutputFolderView : UserControl
	{
		private string outputPath = "";
		private string selectedFolder = "";
		/// <summary>
		/// Maps the full path of every read folder to the collection holding its subfolder nodes.
		/// The output folder maps to the tree view's Nodes in list mode, or to the root node's
		/// Nodes in tree mode. UpdateTree rebuilds it from empty.
		/// </summary>
		private Dictionary<string, TreeNodeCollection> KnownDirectoriesLUT = new Dictionary<string, TreeNodeCollection>();

		public OutputFolderView()
		{
			InitializeComponent();
			LoadRecentFolders();
			outputPathTreeView.Sorted = true;
		}

		public event SelectedFolderChangedEventHandler SelectedFolderChanged;

		public string OutputFolder
		{
			get { return outputPath; }
			set
			{
				if (!Directory.Exists(value))
				{
					outputPath = "";
					fileSystemWatcher1.EnableRaisingEvents = false;
				}
				else
				{
					outputPath = Path.GetFullPath(value);
					// A trailing separator is dropped except on a drive root: "C:\sims\" becomes
					// "C:\sims", while "C:\" keeps the length of 3 that UpdateTree tests for.
					if (outputPath[outputPath.Length - 1] == Path.DirectorySeparatorChar && outputPath.Length>3)
						outputPath = outputPath.Substring(0, outputPath.Length - 1);
					AddRecentFolder(outputPath);
					fileSystemWatcher1.Path = outputPath;
					fileSystemWatcher1.EnableRaisingEvents = true;
				}
				UpdateTree();
			}
		}

		public string SelectedFolder
		{
			get { return selectedFolder; }
			set
			{
				// The path is matched ignoring case, and the rest is walked one folder name at a
				// time from the top level (below the root node in tree mode). Each matched node
				// but the last is expanded, which reads further levels through AfterExpand. The
				// walk stops at the first name not found, so the deepest existing folder is
				// selected, or none.
				if (value.StartsWith(outputPath, true, null))
				{
					char[] sep = new char[]{Path.DirectorySeparatorChar};
					string[] f = value.Substring(outputPath.Length).Split(sep, StringSplitOptions.RemoveEmptyEntries);
					TreeNodeCollection c = outputPathTreeView.Nodes;
					if (!ListView && c.Count > 0) c = c[0].Nodes;
					TreeNode n = null;
					for (int i = 0; i < f.Length; i++)
						if (!c.ContainsKey(f[i])) break;
						else
						{
							n = c[c.IndexOfKey(f[i])];
							if (i < f.Length - 1) n.Expand();
							c = n.Nodes;
						}
					outputPathTreeView.SelectedNode = n;
				}
			}
		}

		public void RefreshView()
		{
			// Re-applies the typed text first, which may switch to the default folder after an
			// error message.
			comboBox1_Leave(this, new EventArgs());
			UpdateTree();
		}

		public bool ListView
		{
			get { return listView; }
			set
			{
				listView = value;
				outputPathTreeView.ShowRootLines = !listView;
				fileSystemWatcher1.IncludeSubdirectories = !listView;
				UpdateTree();
			}
		}
		private bool listView = false;
		private bool updating = false;

		private void LoadRecentFolders()
		{
			updating = true;
			comboBox1.Items.Clear();
			// The setting holds paths separated by '*'; folders that no longer exist are dropped.
			string[] folds = Properties.Settings.Default.RecentGraphOutputFolders.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string s in folds)
				if (Directory.Exists(s))
					comboBox1.Items.Add(s);

			updating = false;
		}

		private void AddRecentFolder(string folder)
		{
			int n = comboBox1.Items.IndexOf(folder);
			if (n == 0) return;
			// Removing and inserting items can change the selection, which raises comboBox1_Leave.
			updating = true;
			// The folder moves to the front and the list is cut to eight, dropping the oldest; the
			// write-back joins entries with '*' as LoadRecentFolders expects.
			if (n > 0) comboBox1.Items.RemoveAt(n);
			comboBox1.Items.Insert(0, folder);
			if (comboBox1.Items.Count > 8) comboBox1.Items.RemoveAt(8);
			updating = false;

			string s = "";
			foreach (string x in comboBox1.Items)
			{
				if (s == "") s = x;
				else s += '*' + x;
			}

			Properties.Settings.Default.RecentGraphOutputFolders = s;
		}

		private void selectButton_Click(object sender, EventArgs e)
		{
			folderBrowserDialog1.SelectedPath = comboBox1.Text;
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
				OutputFolder = folderBrowserDialog1.SelectedPath;
		}

		private void DefaultButton_Click(object sender, EventArgs e)
		{
			OutputFolder = Properties.Settings.Default.SimOutput;
		}

		private void comboBox1_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
				comboBox1_Leave(sender, new EventArgs());
		}

		private void comboBox1_Leave(object sender, EventArgs e)
		{
			if (updating) return;
			// A missing path is reported and replaced by the default folder; if that is missing
			// too, OutputFolder becomes empty.
			if (Directory.Exists(comboBox1.Text))
				OutputFolder = comboBox1.Text;
			else
			{
				string line = "Path '" + comboBox1.Text + "' does not exist.";
				line += Environment.NewLine + Environment.NewLine;
				line += "Using default output folder instead.";
				MessageBox.Show(line, "Can't set path", MessageBoxButtons.OK, MessageBoxIcon.Error);
				DefaultButton_Click(this, new EventArgs());
			}
		}

		private void UpdateTree()
		{
			// The home button is usable only when the default folder exists and differs, ignoring
			// case, from the one shown.
			DefaultButton.Enabled = Directory.Exists(Properties.Settings.Default.SimOutput) &&
				string.Compare(Properties.Settings.Default.SimOutput, this.outputPath, true) != 0;

			if (comboBox1.Text != outputPath)
			{
				updating = true;
				comboBox1.Text = outputPath;
				updating = false;
			}

			KnownDirectoriesLUT.Clear();
			outputPathTreeView.Nodes.Clear();
			if (this.outputPath != "")
			{
				outputPathTreeView.BeginUpdate();
				if (ListView)
				{
					KnownDirectoriesLUT.Add(outputPath, outputPathTreeView.Nodes);
					PopulateTreeNode(null);
				}
				else
				{
					TreeNode tr;
					// A drive root such as "C:\" has no name after its separator, so it is shown
					// whole. Name equals Text so that IndexOfKey finds nodes by folder name.
					if (outputPath.Length == 3)
						tr = new TreeNode(outputPath, 0, 2);
					else
						tr = new TreeNode(outputPath.Substring(outputPath.LastIndexOf(Path.DirectorySeparatorChar) + 1), 0, 2);
					tr.Tag = outputPath;
					tr.Name = tr.Text;
					outputPathTreeView.Nodes.Add(tr);
					KnownDirectoriesLUT.Add(outputPath, tr.Nodes);
					PopulateTreeNode(tr);
					tr.Expand();
				}
				outputPathTreeView.EndUpdate();

				SelectedFolder = selectedFolder;
			}
			if (outputPathTreeView.SelectedNode == null)
			{
				selectedFolder = "";
				if (SelectedFolderChanged != null)
					SelectedFolderChanged(this, new EventArgs());
			}
		}

		void PopulateTreeNode(TreeNode n)
		{
			GetDirectories(n);
			TreeNodeCollection c;
			if (n == null) c = outputPathTreeView.Nodes;
			else c = n.Nodes;
			foreach (TreeNode s in c)
			{
				// A folder is marked with images 1 and 3 when it holds a .log named after itself
				// plus a .in, .tmplt or .xml of that name, e.g. "C:\sims\run1" holding "run1.log"
				// and "run1.in".
				string s2 = s.Tag.ToString() + Path.DirectorySeparatorChar + Path.GetFileName(s.Tag.ToString());
				if (File.Exists(s2 + ".log"))
					if (File.Exists(s2 + ".in") || File.Exists(s2 + ".tmplt") || File.Exists(s2 + ".xml"))
					{
						s.ImageIndex = 1;
						s.SelectedImageIndex = 3;
					}
			}
			// In tree mode each child's folders are read too, so children with subfolders show an
			// expand glyph before being opened.
			if (listView) return;
			foreach (TreeNode m in c)
				GetDirectories(m);
		}

		private void GetDirectories(TreeNode parentNode)
		{
			string[] arrDirectories;

			// A folder that can't be read is skipped silently, keeping whatever nodes were added
			// before the error.
			try
			{
				TreeNodeCollection c;
				if (parentNode == null)
				{
					c = outputPathTreeView.Nodes;
					// A collection with nodes is treated as already read, so nothing is added
					// twice; an empty folder is read again each time.
					if (c.Count > 0) return;
					arrDirectories = Directory.GetDirectories(outputPath);
				}
				else
				{
					c = parentNode.Nodes;
					if (c.Count > 0) return;
					arrDirectories = Directory.GetDirectories(parentNode.Tag.ToString());
				}

				for (int i=0; i<arrDirectories.Length; i++)
				{
					TreeNode newNode = new TreeNode(arrDirectories[i].Substring(arrDirectories[i].LastIndexOf(Path.DirectorySeparatorChar) + 1), 0, 2);
					newNode.Tag = arrDirectories[i];
					newNode.Name = newNode.Text;
					c.Add(newNode);
					KnownDirectoriesLUT.Add(arrDirectories[i], newNode.Nodes);
				}
				return;
			}
			catch { }
		}

		private void outputPathTreeView_AfterExpand(object sender, TreeViewEventArgs e)
		{
			PopulateTreeNode(e.Node);
		}

		private void outputPathTreeView_DoubleClick(object sender, EventArgs e)
		{
			if (outputPathTreeView.SelectedNode == null)
				return;
			if (!outputPathTreeView.SelectedNode.IsExpanded)
			{
				outputPathTreeView.SelectedNode.Collapse();
				return;
			}
			PopulateTreeNode(outputPathTreeView.SelectedNode);
		}

		private void outputPathTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			selectedFolder = e.Node.Tag.ToString();
			if (SelectedFolderChanged != null) SelectedFolderChanged(this, new EventArgs());
		}

		private void panel1_SizeChanged(object sender, EventArgs e)
		{
			// Below 261 pixels only the combo box shows, filling the panel. Otherwise it starts
			// after the label and leaves 61 pixels for the buttons: a 447-pixel panel gives a box
			// 308 wide, ending at 386, before the browse button at 391.
			bool wide = panel1.Width > 260;
			label1.Visible = wide;
			SelectButton.Visible = wide;
			DefaultButton.Visible = wide;
			if (wide)
			{
				comboBox1.Left = 78;
				comboBox1.Width = panel1.Width - 139;
			}
			else
			{
				comboBox1.Left = 0;
				comboBox1.Width = panel1.Width;
			}
		}

		private void fileSystemWatcher1_Created(object sender, FileSystemEventArgs e)
		{
			// Only folders under an already read parent are added, and only when not known yet.
			string tag = e.FullPath;
			string parenttag = Path.GetDirectoryName(tag);
			if (KnownDirectoriesLUT.ContainsKey(parenttag))
				if (!KnownDirectoriesLUT.ContainsKey(tag))
				{
					// A folder whose own subfolders were not read yet is read whole, which finds
					// the new one too; a node alone would make it count as read.
					TreeNodeCollection above;
					if (KnownDirectoriesLUT[parenttag].Count == 0 && KnownDirectoriesLUT.TryGetValue(Path.GetDirectoryName(parenttag), out above))
					{
						GetDirectories(above[above.IndexOfKey(Path.GetFileName(parenttag))]);
						return;
					}
					TreeNode newNode = new TreeNode(tag.Substring(tag.LastIndexOf(Path.DirectorySeparatorChar) + 1), 0, 2);
					newNode.Tag = tag;
					newNode.Name = newNode.Text;
					KnownDirectoriesLUT[parenttag].Add(newNode);
					KnownDirectoriesLUT.Add(tag, newNode.Nodes);
				}
		}

		private void fileSystemWatcher1_Deleted(object sender, FileSystemEventArgs e)
		{
			string tag = e.FullPath;
			string parenttag = Path.GetDirectoryName(tag);
			if (KnownDirectoriesLUT.ContainsKey(parenttag))
				if (KnownDirectoriesLUT.ContainsKey(tag))
				{
					KnownDirectoriesLUT[parenttag].RemoveByKey(tag.Substring(tag.LastIndexOf(Path.DirectorySeparatorChar) + 1));
					KnownDirectoriesLUT.Remove(tag);
					// The folders below it are gone too.
					foreach (string key in new List<string>(KnownDirectoriesLUT.Keys))
						if (key.StartsWith(tag + Path.DirectorySeparatorChar)) KnownDirectoriesLUT.Remove(key);
				}
			// A selection at or below the deleted path, ignoring case, triggers a rebuild, so it
			// falls back to an existing folder.
			if (selectedFolder.StartsWith(tag, true, null)) UpdateTree();
		}

		private void fileSystemWatcher1_Renamed(object sender, RenamedEventArgs e)
		{
			string oldtag = e.OldFullPath;
			string tag = e.FullPath;
			string parenttag = Path.GetDirectoryName(oldtag);
			if (KnownDirectoriesLUT.ContainsKey(parenttag))
				if (KnownDirectoriesLUT.ContainsKey(oldtag))
				{
					TreeNodeCollection c = KnownDirectoriesLUT[parenttag];
					TreeNode n = c[c.IndexOfKey(oldtag.Substring(oldtag.LastIndexOf(Path.DirectorySeparatorChar) + 1))];
					n.Tag = tag;
					n.Text = tag.Substring(tag.LastIndexOf(Path.DirectorySeparatorChar) + 1);
					n.Name = n.Text;
					TreeNodeCollection t = KnownDirectoriesLUT[oldtag];
					KnownDirectoriesLUT.Remove(oldtag);
					KnownDirectoriesLUT.Add(tag, t);
					// Descendants still hold the old prefix, which RenameBelow replaces; the
					// re-sort places the node by its new name.
					RenameBelow(KnownDirectoriesLUT, t, oldtag, tag);
					outputPathTreeView.Sort();
				}
			// After a rebuild the stored old path resolves to the deepest folder along it that
			// still exists, or to none.
			if (selectedFolder.StartsWith(oldtag, true, null)) UpdateTree();
		}

		/// <summary>
		/// Gives the entries below a renamed folder the new path, in their tags and in the lookup
		/// table.
		/// </summary>
		internal static void RenameBelow(Dictionary<string, TreeNodeCollection> lut, TreeNodeCollection nodes, string oldtag, string tag)
		{
			// Each tag keeps its part after the old prefix: renaming "C:\s\a" to "C:\s\b" turns
			// "C:\s\a\x" into "C:\s\b\x", and recursion covers every read level.
			foreach (TreeNode node in nodes)
			{
				string old = node.Tag.ToString();
				node.Tag = tag + old.Substring(oldtag.Length);
				lut.Remove(old);
				lut.Add(node.Tag.ToString(), node.Nodes);
				RenameBelow(lut, node.Nodes, oldtag, tag);
			}
		}
	}
}
