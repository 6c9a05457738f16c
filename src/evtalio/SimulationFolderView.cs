using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using System.IO;

namespace evtalio
{
	/// <summary>
	/// Summary description for SimulationFolderView.
	/// </summary>
	public class SimulationFolderView : System.Windows.Forms.UserControl
	{
	    public RunControl RunControlReference = null;
		public event SelectedFileChangedEventHandler SelectedFileChanged;
		public event OpenFolderNodeEventHandler OpenFolderNode;
		private string simPath = "";
		private bool listView = false;
		private string selectedFile = "";
		private Dictionary<string, TreeNodeCollection> KnownPathsLUT = new Dictionary<string, TreeNodeCollection>();
		private string OldSimPath = "";
		private System.IO.FileSystemWatcher fileSystemWatcherFile;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label SimTimeLabel;
		private System.Windows.Forms.LinkLabel SimPathLabel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TreeView simPathTreeView;
		private System.Windows.Forms.ImageList imageList1;
		private System.IO.FileSystemWatcher fileSystemWatcherDirectory;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		class SimPathNodeSorter:System.Collections.IComparer
		{
			public int Compare(object x,object y)
			{
				TreeNode node0 = x as TreeNode;
				TreeNode node1 = y as TreeNode;
				// ImageIndex 0 marks a folder throughout this class; folders sort before files,
				// and names compare without case.
				if(node0.ImageIndex==0)
					if(node1.ImageIndex==0) // both are folders, sort by name
						return string.Compare(node0.Text,node1.Text,true);
					else // x is folder, y not, folders always come first
						return -1;
				else // x is file
					if(node1.ImageIndex==0) // y is folder
						return 1;
					else 
						return string.Compare(node0.Text,node1.Text,true);
			}
		}

		
		public SimulationFolderView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The custom sorter takes over from the default text ordering, so watcher inserts and
			// the Sort call after a rename keep folders first.
			simPathTreeView.Sorted=true;
			simPathTreeView.TreeViewNodeSorter= new SimPathNodeSorter();
			// Runs the not-found path so the watchers start disabled and the labels start empty,
			// since the designer turns the watchers on.
			SimFolder="";
		}
		
		#region Properties
		public string SimFolder
		{
			get
			{
				return simPath;
			}
			set
			{
				if(!Directory.Exists(value))
				{
					simPath="";
					fileSystemWatcherFile.EnableRaisingEvents=false;
					fileSystemWatcherDirectory.EnableRaisingEvents=false;
					label2.Text="No folder selected.";
					SimPathLabel.Text=""; 
					SimTimeLabel.Text="";
					UpdateTree();
				}
				else
				{
					simPath=System.IO.Path.GetFullPath(value);
					// Trims a trailing separator so that watcher paths and tree keys compare
					// equal; the length check keeps drive roots such as "C:\" whole.
					if(simPath[simPath.Length-1]==System.IO.Path.DirectorySeparatorChar&&simPath.Length>3)
						simPath=simPath.Substring(0,simPath.Length-1);
					
					fileSystemWatcherFile.Path=simPath;
					fileSystemWatcherFile.EnableRaisingEvents=true;
					
					fileSystemWatcherDirectory.Path=simPath;
					fileSystemWatcherDirectory.EnableRaisingEvents=true;

					if(listView)
						label2.Text="Files in selected folder";
					else 
						label2.Text="Output files of simulation";
					
					SimPathLabel.Text=System.IO.Path.GetFileName(simPath);
					
					UpdateTree();
					
					if(RunControlReference != null)
					{
						if(RunControlReference.IsRunning(simPath))
						{
							SimTimeLabel.Text="(still running)";
							SimTimeLabel.Visible=true;
						}
						else
						{
							try
							{
								DateTime startTime=Directory.GetLastWriteTime(simPath);
								TimeSpan duration=DateTime.Now-startTime;
								
								// TimeSpan.Minutes, Hours and Days are components, not totals, so
								// each step only reads the unit that its range allows; e.g. 90
								// minutes falls in the hour step and shows "1 hour ago".
								if(duration<TimeSpan.FromMinutes(1))
									SimTimeLabel.Text= "(just changed)";
								else if(duration<TimeSpan.FromHours(1))
									SimTimeLabel.Text= "("+duration.Minutes.ToString()+" minute"+(duration.Minutes==1?"":"s")+" ago)";
								else if(duration<TimeSpan.FromDays(1))
									SimTimeLabel.Text= "("+duration.Hours.ToString()+" hour"+(duration.Hours==1?"":"s")+" ago)";
								else if(duration<TimeSpan.FromDays(31))
									SimTimeLabel.Text= "("+duration.Days.ToString()+" day"+(duration.Days==1?"":"s")+" ago)";
								else
									SimTimeLabel.Text="(finished on "+startTime.ToShortDateString()+")";	
							}
							catch(Exception ex)
							{
								SimTimeLabel.Text="Can't get last write time ("+ex.Message+")";
							}
							SimTimeLabel.Visible=true;
						}

						// The path label auto-sizes, so the time label is moved after each text
						// change to stay 8 pixels to its right.
						SimTimeLabel.Left=SimPathLabel.Right+8;
						panel1.Update();
					}
				}
			}
		}
		public string SelectedFile
		{
			get
			{
				return selectedFile;
			}
		}
		/// <summary>
		/// Forces update of treeview
		/// </summary>
		public void RefreshView() 
		{
			UpdateTree();
		}
		public bool ListView
		{
			get
			{
				return listView;
			}
			set
			{
				this.listView=value;
				simPathTreeView.ShowRootLines=!this.listView;
				
				// In list view only the top level is shown, so changes in subfolders are ignored.
				fileSystemWatcherFile.IncludeSubdirectories=!listView;
				fileSystemWatcherDirectory.IncludeSubdirectories=!listView;

				UpdateTree();
			}
		}
		#endregion Properties

		#region Events
		private void SimPathLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try{
				System.Diagnostics.Process.Start(simPath);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "Can't open folder in Windows Explorer", MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		#endregion Click
		/// <summary>
		/// Updates simPathTreeView
		/// at the moment this is always called after every change of simulation folder etc..
		/// </summary> 
		private void UpdateTree()
		{
			// The lookup maps full paths to child collections and must match the rebuilt tree
			// exactly, otherwise the watcher handlers would add nodes to collections that are no
			// longer shown.
			KnownPathsLUT.Clear();
			
			this.simPathTreeView.Nodes.Clear();
			if(simPath!="")
			{
				KnownPathsLUT.Add(simPath,simPathTreeView.Nodes);
				simPathTreeView.BeginUpdate();
				PopulateTreeNode(null);
				simPathTreeView.EndUpdate();
				// check if we need to select an item in this new folder
				if(selectedFile.StartsWith(OldSimPath,true,null))
				{
					// we need to go through the tree and expand nodes
					// we can go through simPathTreeView.Nodes by indices if their Key value is the same as their own content
					char[] separators=new char[]{System.IO.Path.DirectorySeparatorChar};
					// The remainder after OldSimPath is split into path segments, e.g.
					// "C:\run\a\b.dat" with OldSimPath "C:\run" gives {"a","b.dat"}; each segment
					// is matched against node Name keys, which GetDirectories sets to the node
					// text.
					string[] ntemp=selectedFile.Substring(OldSimPath.Length).Split(separators,StringSplitOptions.RemoveEmptyEntries);
					TreeNodeCollection col=simPathTreeView.Nodes;
					TreeNode lastNode=null;
					for(int i=0;i<ntemp.Length;i++)
					{
						// Stops at the first segment no longer on disk, so the deepest node that
						// still exists is selected.
						if(!col.ContainsKey(ntemp[i]))
							break;
						lastNode=col[col.IndexOfKey(ntemp[i])];
						if(lastNode.ImageIndex==0)
							lastNode.Expand();
						col=lastNode.Nodes;
					}
					// Cleared before SelectedNode is set so that AfterSelect writes the new path;
					// if nothing matched, lastNode stays null and the block after this one reports
					// an empty selection.
					selectedFile="";
					simPathTreeView.SelectedNode=lastNode;
				}

			}
			if(simPathTreeView.SelectedNode==null)
			{
				selectedFile="";
				
				if(SelectedFileChanged!=null)
					SelectedFileChanged(this, new System.EventArgs());
			}
			
			// Saved only after the reselection above, because that code needs the folder the
			// selection was made in.
			OldSimPath=simPath;
		}

		/// <summary>
		/// Loads the node's children and, in tree view, one level further down, so that unexpanded
		/// folders already have children and show an expand sign.
		/// </summary>
		private void PopulateTreeNode(TreeNode n)
		{
			GetDirectories(n);
			if(!this.listView)
			{
				TreeNodeCollection nnc; // if n=null, go through the root nodes
				if(n==null)
					nnc=this.simPathTreeView.Nodes;
				else
					nnc=n.Nodes;
				foreach(TreeNode node in nnc)
					GetDirectories(node);
			}
		}
		
		private void GetDirectories(TreeNode parentNode)
		{

			try
			{
				string[] dirs,files;
				TreeNodeCollection childnodes;
				if(parentNode==null)
				{
					
					// we need the root directories - count if we know this already
					// will usually be a very short collection
					childnodes=this.simPathTreeView.Nodes;
					// A collection that already has nodes has been loaded; returning keeps later
					// expansions from listing the entries a second time.
					if(childnodes.Count>0)
						return;
					dirs=Directory.GetDirectories(simPath);
					files=System.IO.Directory.GetFiles(simPath);
				}
				else
				{	// we need to check if this is a directory
					if(parentNode.ImageIndex!=0)
						return;
					childnodes=parentNode.Nodes;
					if(childnodes.Count>0)
						return;
					dirs=Directory.GetDirectories(parentNode.Tag.ToString());
					files=Directory.GetFiles(parentNode.Tag.ToString());
				}

				for (int i=0;i<dirs.Length;i++)
				{
					TreeNode node=new TreeNode(dirs[i].Substring(dirs[i].LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1),0,1);
					node.Tag=dirs[i];
					node.Name=node.Text;
					childnodes.Add(node);
					// Any exception, including a duplicate key here, is swallowed by the empty
					// catch and leaves the level partly filled.
					this.KnownPathsLUT.Add(dirs[i],node.Nodes);
				}

				for(int i=0;i<files.Length;i++)
				{
					int index=GetFileImageIndex(files[i]);
				
					if(index>=0)		// -1 means WE shall ignore this file type
					{
						TreeNode node=new TreeNode(System.IO.Path.GetFileName(files[i]),index,index);
						node.Tag=files[i];
						node.Name=node.Text;
						childnodes.Add(node);
						this.KnownPathsLUT.Add(files[i],node.Nodes);
					}
				}
				
			}
			catch
			{}
		}
		
		/// <summary>
		/// Index values match the imageList1 slots: 0 and 1 folder, 2 unknown, 3 input, 4 text, 5
		/// XY data, 6 field, 7 binary, 8 matrix.
		/// </summary>
		private int GetFileImageIndex(string Filename)
		{ // returns index for arial treeview icons and -1 if this file type is to be ignored
			string name=System.IO.Path.GetFileName(Filename);
			string extension=System.IO.Path.GetExtension(name).ToLower();
			// The setting moves .txt files onto the .dat branch; the aliases let .sav and .mat
			// share icons with .raw and .mtx.
			if(extension==".txt"&&Properties.Settings.Default.ConsiderTxtAsData)
				extension=".dat";
			if(extension==".sav")
				extension=".raw";
			if(extension==".mat")
				extension=".mtx";

			switch(extension)
			{
				case ".in":
					return 3;
				case ".log":
					return 4;
				case ".txt":
					return 4;
				case ".fld":
					return 6;
				case ".raw":
					return 7;
				case ".mtx":
					return 8;
				case ".plt":
					return -1;	// ignore this one - don't show
				case ".coord":
					return -1;	// ignore this one - don't show
				case ".v":
					return -1;
				case ".orgproj":	// the output data is in binary in a second file
					return -1;
				case ".dat":
					// if the file name ends with _ij or _ijk we can show it, otherwise we need to check if there is an accompanying .fld file, is so ignore it
					if(File.Exists(System.IO.Path.ChangeExtension(Filename,".fld")))
						return -1;
					else
						break;
				default:
					return 2;
			}
			// Names ending in _ij.dat or _ijk.dat get the unknown icon; any other .dat gets the XY
			// data icon.
			if(name.EndsWith("_ij.dat"))
				return 2;
			if(name.EndsWith("_ijk.dat"))
				return 2;
			return 5;
		}

		private void simPathTreeView_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			PopulateTreeNode(e.Node);
		}

		private void simPathTreeView_DoubleClick(object sender, System.EventArgs e)
		{
			// double clicking a folder toggles expansion
			if(simPathTreeView.SelectedNode==null)
				return;
			if(listView) // in softlist view: double click on folder or project opens that folder
			{
				if(simPathTreeView.SelectedNode.ImageIndex==0)
				{
					if(OpenFolderNode!=null)
						OpenFolderNode (this, new System.Windows.Forms.TreeViewEventArgs(simPathTreeView.SelectedNode));
					return;
				}
			}
			else
			{
				if(!simPathTreeView.SelectedNode.IsExpanded)
				{
					// Double-click has already toggled the node by this point, so a collapsed node
					// just stays collapsed.
					simPathTreeView.SelectedNode.Collapse();
					return;
				}
				PopulateTreeNode(simPathTreeView.SelectedNode);
			}
		}

		private void simPathTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Folders leave selectedFile unchanged, but the event still fires.
			if(e.Node.ImageIndex!=0)
				selectedFile=e.Node.Tag.ToString();
			if(SelectedFileChanged!=null)
				SelectedFileChanged(this, new System.EventArgs());
		}

		#region File system watcher events (create, delete, rename)

		/// <summary>
		/// A folder whose entries were not read yet is read whole, which finds a new entry too; a
		/// node alone would make it count as read. Returns false for a folder read already.
		/// </summary>
		private bool ReadUnreadFolder(string patha)
		{
			TreeNodeCollection above;
			if(KnownPathsLUT[patha].Count>0||!KnownPathsLUT.TryGetValue(Path.GetDirectoryName(patha),out above))
				return false;
			GetDirectories(above[above.IndexOfKey(Path.GetFileName(patha))]);
			return true;
		}

		private void fileSystemWatcher1_DirectoryCreated(object sender, System.IO.FileSystemEventArgs e)
		{
			string path=e.FullPath;
			string patha=Path.GetDirectoryName(path);
			// Only entries under a parent that is loaded are added; unloaded folders list their
			// contents when expanded, and the second check avoids a duplicate key.
			if (this.KnownPathsLUT.ContainsKey(patha)&&!KnownPathsLUT.ContainsKey(path)) // if the PARENT path is known, add this new directory to the collection - to prevent runaway... 
			{	// we only care about folders which are already shown in the tree
				if(ReadUnreadFolder(patha))
					return;
				TreeNode node=new TreeNode(path.Substring(path.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1),0,1);
				node.Tag=path;
				node.Name=node.Text;
				this.KnownPathsLUT[patha].Add(node);
				this.KnownPathsLUT.Add(path,node.Nodes);
			}
		}

		private void fileSystemWatcher1_FileCreated(object sender, System.IO.FileSystemEventArgs e)
		{
			string path=e.FullPath;
			string patha=Path.GetDirectoryName(path);
			
			if (this.KnownPathsLUT.ContainsKey(patha)&&!KnownPathsLUT.ContainsKey(path)) // if the PARENT path is known, add this new directory to the collection - to prevent runaway... 
			{
				if(ReadUnreadFolder(patha))
					return;
				int index=this.GetFileImageIndex(path);
				if(index>=0) // increase smoothness of adding things by not insert necessarily
				{   
					TreeNode node=new TreeNode(System.IO.Path.GetFileName(path),index,index);
					node.Tag=path;
					node.Name=node.Text;
					this.KnownPathsLUT[patha].Add(node);
					this.KnownPathsLUT.Add(path,node.Nodes);
				}
			}

		}

		private void fileSystemWatcher1_Deleted(object sender, System.IO.FileSystemEventArgs e)
		{
			string path=e.FullPath;
			string patha=System.IO.Path.GetDirectoryName(path);
			
			if (this.KnownPathsLUT.ContainsKey(patha)&&this.KnownPathsLUT.ContainsKey(path))
			{
				// Tree nodes are keyed by file name, the lookup by full path, so both are removed.
				KnownPathsLUT[patha].RemoveByKey(path.Substring(path.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1));
				KnownPathsLUT.Remove(path);
				// The entries below it are gone too.
				foreach(string key in new List<string>(KnownPathsLUT.Keys))
					if(key.StartsWith(path+System.IO.Path.DirectorySeparatorChar)) KnownPathsLUT.Remove(key);
			}
			// Deleting the selected entry or a folder above it means a rebuild, which clears the
			// selection.
			if(selectedFile.StartsWith(path,true,null))
				this.UpdateTree();
		}

		private void fileSystemWatcher1_Renamed(object sender, System.IO.RenamedEventArgs e)
		{
			
			string oldpath=e.OldFullPath;
			string path=e.FullPath;
			string patha=System.IO.Path.GetDirectoryName(oldpath);
			// The old parent path is used to find the node, so a move into another folder leaves
			// the tree out of step.
			if (this.KnownPathsLUT.ContainsKey(patha)&&this.KnownPathsLUT.ContainsKey(oldpath)) // we assume only file name, not path, changes - so parent paths need to be identical - merely reinsertion needed to reshuffle things
			{
				TreeNode node=KnownPathsLUT[patha][KnownPathsLUT[patha].IndexOfKey(oldpath.Substring(oldpath.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1))];
				node.Tag=path;
				node.Text=path.Substring(path.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1);
				node.Name=node.Text;
				// The child collection moves to the new key, and deeper entries take the new prefix.
				TreeNodeCollection temp=KnownPathsLUT[oldpath];
				KnownPathsLUT.Remove(oldpath);
				KnownPathsLUT.Add(path,temp);
				OutputFolderView.RenameBelow(KnownPathsLUT,temp,oldpath,path);
				simPathTreeView.Sort();
				
			}
			if(string.Compare(selectedFile,oldpath,true)==0)
			{
				this.selectedFile=path;
				if(SelectedFileChanged!=null)
						SelectedFileChanged(this, new System.EventArgs());
			}
			else if (this.selectedFile.StartsWith(oldpath,true,null))
				this.UpdateTree();

			}

		#endregion
		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				fileSystemWatcherFile.Dispose();
				fileSystemWatcherDirectory.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimulationFolderView));
			this.fileSystemWatcherFile = new System.IO.FileSystemWatcher();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SimPathLabel = new System.Windows.Forms.LinkLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.SimTimeLabel = new System.Windows.Forms.Label();
			this.simPathTreeView = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.fileSystemWatcherDirectory = new System.IO.FileSystemWatcher();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherFile)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherDirectory)).BeginInit();
			this.SuspendLayout();
			// 
			// fileSystemWatcherFile
			// 
			this.fileSystemWatcherFile.EnableRaisingEvents = true;
			this.fileSystemWatcherFile.IncludeSubdirectories = true;
			this.fileSystemWatcherFile.NotifyFilter = System.IO.NotifyFilters.FileName;
			this.fileSystemWatcherFile.SynchronizingObject = this;
			this.fileSystemWatcherFile.Renamed += new System.IO.RenamedEventHandler(this.fileSystemWatcher1_Renamed);
			this.fileSystemWatcherFile.Deleted += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Deleted);
			this.fileSystemWatcherFile.Created += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_FileCreated);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.SimPathLabel);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.SimTimeLabel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(479, 29);
			this.panel1.TabIndex = 9;
			// 
			// SimPathLabel
			// 
			this.SimPathLabel.AutoSize = true;
			this.SimPathLabel.Location = new System.Drawing.Point(124, 7);
			this.SimPathLabel.Name = "SimPathLabel";
			this.SimPathLabel.Size = new System.Drawing.Size(77, 13);
			this.SimPathLabel.TabIndex = 10;
			this.SimPathLabel.TabStop = true;
			this.SimPathLabel.Text = "simulation path";
			this.SimPathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.SimPathLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SimPathLabel_LinkClicked);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(124, 13);
			this.label2.TabIndex = 15;
			this.label2.Text = "Output files of simulation ";
			// 
			// SimTimeLabel
			// 
			this.SimTimeLabel.AutoSize = true;
			this.SimTimeLabel.Location = new System.Drawing.Point(261, 7);
			this.SimTimeLabel.Name = "SimTimeLabel";
			this.SimTimeLabel.Size = new System.Drawing.Size(78, 13);
			this.SimTimeLabel.TabIndex = 16;
			this.SimTimeLabel.Text = "(started ... ago)";
			this.SimTimeLabel.Visible = false;
			// 
			// simPathTreeView
			// 
			this.simPathTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.simPathTreeView.HideSelection = false;
			this.simPathTreeView.ImageIndex = 0;
			this.simPathTreeView.ImageList = this.imageList1;
			this.simPathTreeView.Location = new System.Drawing.Point(0, 29);
			this.simPathTreeView.Name = "simPathTreeView";
			this.simPathTreeView.SelectedImageIndex = 0;
			this.simPathTreeView.Size = new System.Drawing.Size(479, 215);
			this.simPathTreeView.TabIndex = 8;
			this.simPathTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.simPathTreeView_AfterSelect);
			this.simPathTreeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.simPathTreeView_AfterExpand);
			this.simPathTreeView.DoubleClick += new System.EventHandler(this.simPathTreeView_DoubleClick);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "FolderIcon.bmp");
			this.imageList1.Images.SetKeyName(1, "FolderOpenedIcon.bmp");
			this.imageList1.Images.SetKeyName(2, "UnknownIcon.bmp");
			this.imageList1.Images.SetKeyName(3, "InputFileIcon.bmp");
			this.imageList1.Images.SetKeyName(4, "NotepadIcon.bmp");
			this.imageList1.Images.SetKeyName(5, "XYDataIcon.bmp");
			this.imageList1.Images.SetKeyName(6, "AVSDataIcon.bmp");
			this.imageList1.Images.SetKeyName(7, "BinaryIcon.bmp");
			this.imageList1.Images.SetKeyName(8, "MatrixIcon.png");
			// 
			// fileSystemWatcherDirectory
			// 
			this.fileSystemWatcherDirectory.EnableRaisingEvents = true;
			this.fileSystemWatcherDirectory.IncludeSubdirectories = true;
			this.fileSystemWatcherDirectory.NotifyFilter = System.IO.NotifyFilters.DirectoryName;
			this.fileSystemWatcherDirectory.SynchronizingObject = this;
			this.fileSystemWatcherDirectory.Renamed += new System.IO.RenamedEventHandler(this.fileSystemWatcher1_Renamed);
			this.fileSystemWatcherDirectory.Deleted += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Deleted);
			this.fileSystemWatcherDirectory.Created += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_DirectoryCreated);
			// 
			// SimulationFolderView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.simPathTreeView);
			this.Controls.Add(this.panel1);
			this.Name = "SimulationFolderView";
			this.Size = new System.Drawing.Size(479, 244);
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherFile)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherDirectory)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// SyncScrool is not used anymore. It is replaced by LineContentsEditorControl.
	/// Now only Win32 is used.
	/// </summary>
	public class Win32 {
		public const int WM_SETREDRAW=0x000B;
		public const int WM_USER=0x0400;
		public const int EM_GETSCROLLPOS=(WM_USER + 221);
		public const int EM_SETSCROLLPOS=(WM_USER + 222);

		[System.Runtime.InteropServices.DllImport("user32")] public static extern int SendMessage(
							   IntPtr hwnd,           // handle to destination window 
							   int wMsg,              // message 
							   int wParam,            // first message parameter 
							   IntPtr lParam // second message parameter 
							   );

		[System.Runtime.InteropServices.DllImport("user32")] public static extern int PostMessage(
								 IntPtr hwnd,           // handle to destination window 
								 int wMsg,              // message 
								 int wParam,            // first message parameter 
								 int lParam   // second message parameter 
								 );
		
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public struct POINT
		{
			public int x;
			public int y;
		}
		private Win32() {}

	}

}
