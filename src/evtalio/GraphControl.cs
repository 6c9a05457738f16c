/*
 * A user control that browses simulation output, loads a chosen file and shows it as a graph, with
 * an optional slice panel, or as text. Picking a folder in the output view sets the simulation
 * view's folder. Picking a file there stores its path, points the file watcher at that one file
 * and calls UpdateGraph. UpdateGraph writes the title and date labels, chooses a reader by
 * extension to fill a SciData, and picks the text or graph view. SelectViewControl switches which
 * view is visible and pushes matching enable flags to the main form. Each write to the watched
 * file runs UpdateGraph again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;

namespace evtalio
{
    public class GraphControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Only equality tests are made on these values, so the numbers themselves carry no meaning
        /// here.
        /// </summary>
        enum ViewModes { Nothing = -2, Text = 0, Graph = 2 }

        private MainForm mainForm = null;

        /// <summary>
        /// Path of the file on show, compared with each new selection so that picking the same file
        /// again does not reload it.
        /// </summary>
        private string CurrentFilename = "";
        /// <summary>
        /// Set together with FileTypeStr by UpdateGraph and handed to the text view, so a text view
        /// shows the last loaded file's type.
        /// </summary>
        private TextFileType FileType;
        private string FileTypeStr = "";
        /// <summary>
        /// Parsed contents of the current file, or null when the file is not plotted.
        /// SelectViewControl and ShowSlices read its NoCoordDim.
        /// </summary>
        private SciData data = null;

        /// <summary>
        /// Set by UpdateAll when the text view was visible, so the next load stays in text view,
        /// then cleared by UpdateGraph.
        /// </summary>
        private bool SetTextViewAfterUpdate = false;

        int watchercount = 0;

        private bool showSlices;

        #region Designer-Code

        private System.ComponentModel.IContainer components = null;

        private SplitContainer splitContainer1;

        private ViewGraphControl viewGraphControl1;
        private ViewTextControl viewTextControl1;
        private SplitContainer splitContainer2;
        private Panel panel3;
        private Label TitleLabel;
        private Label FileDateLabel;
        public OutputFolderView outputFolderView1;
        private SimulationFolderView simulationFolderView1;
        private FileSystemWatcher fileSystemWatcher1;

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.viewTextControl1 = new evtalio.ViewTextControl();
            this.viewGraphControl1 = new evtalio.ViewGraphControl();
            this.slicesControl1 = new evtalio.SlicesControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.FileDateLabel = new System.Windows.Forms.Label();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.outputFolderView1 = new evtalio.OutputFolderView();
            this.simulationFolderView1 = new evtalio.SimulationFolderView();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.panel3.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer1.Panel1.Controls.Add(this.panel3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(817, 446);
            this.splitContainer1.SplitterDistance = 245;
            this.splitContainer1.TabIndex = 5;
            this.splitContainer1.TabStop = false;
            // 
            // splitContainer3
            // 
            this.splitContainer3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.Location = new System.Drawing.Point(0, 19);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer3.Panel1.Controls.Add(this.viewTextControl1);
            this.splitContainer3.Panel1.Controls.Add(this.viewGraphControl1);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer3.Panel2.Controls.Add(this.slicesControl1);
            this.splitContainer3.Size = new System.Drawing.Size(817, 226);
            this.splitContainer3.SplitterDistance = 550;
            this.splitContainer3.TabIndex = 10;
            // 
            // viewTextControl1
            // 
            this.viewTextControl1.Location = new System.Drawing.Point(17, 16);
            this.viewTextControl1.Message = "label1";
            this.viewTextControl1.Name = "viewTextControl1";
            this.viewTextControl1.Size = new System.Drawing.Size(150, 150);
            this.viewTextControl1.TabIndex = 6;
            this.viewTextControl1.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // viewGraphControl1
            // 
            this.viewGraphControl1.Data = null;
            this.viewGraphControl1.Location = new System.Drawing.Point(196, 16);
            this.viewGraphControl1.MainFormReference = null;
            this.viewGraphControl1.Name = "viewGraphControl1";
            this.viewGraphControl1.OverlayData = null;
            this.viewGraphControl1.Size = new System.Drawing.Size(150, 150);
            this.viewGraphControl1.TabIndex = 8;
            // 
            // slicesControl1
            // 
            this.slicesControl1.Datas = null;
            this.slicesControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slicesControl1.Location = new System.Drawing.Point(0, 0);
            this.slicesControl1.Name = "slicesControl1";
            this.slicesControl1.Size = new System.Drawing.Size(263, 226);
            this.slicesControl1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.FileDateLabel);
            this.panel3.Controls.Add(this.TitleLabel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(817, 19);
            this.panel3.TabIndex = 9;
            // 
            // FileDateLabel
            // 
            this.FileDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FileDateLabel.AutoSize = true;
            this.FileDateLabel.Location = new System.Drawing.Point(742, 3);
            this.FileDateLabel.Name = "FileDateLabel";
            this.FileDateLabel.Size = new System.Drawing.Size(72, 13);
            this.FileDateLabel.TabIndex = 1;
            this.FileDateLabel.Text = "FileDateLabel";
            this.FileDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Location = new System.Drawing.Point(3, 3);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(53, 13);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "TitleLabel";
            // 
            // splitContainer2
            // 
            this.splitContainer2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel1.Controls.Add(this.outputFolderView1);
            this.splitContainer2.Panel1MinSize = 50;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer2.Panel2.Controls.Add(this.simulationFolderView1);
            this.splitContainer2.Panel2MinSize = 50;
            this.splitContainer2.Size = new System.Drawing.Size(817, 197);
            this.splitContainer2.SplitterDistance = 396;
            this.splitContainer2.TabIndex = 0;
            this.splitContainer2.TabStop = false;
            // 
            // outputFolderView1
            // 
            this.outputFolderView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputFolderView1.ListView = false;
            this.outputFolderView1.Location = new System.Drawing.Point(0, 0);
            this.outputFolderView1.MinimumSize = new System.Drawing.Size(30, 30);
            this.outputFolderView1.Name = "outputFolderView1";
            this.outputFolderView1.OutputFolder = "";
            this.outputFolderView1.SelectedFolder = "";
            this.outputFolderView1.Size = new System.Drawing.Size(396, 197);
            this.outputFolderView1.TabIndex = 9;
            // 
            // simulationFolderView1
            // 
            this.simulationFolderView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simulationFolderView1.ListView = false;
            this.simulationFolderView1.Location = new System.Drawing.Point(0, 0);
            this.simulationFolderView1.Name = "simulationFolderView1";
            this.simulationFolderView1.SimFolder = "";
            this.simulationFolderView1.Size = new System.Drawing.Size(417, 197);
            this.simulationFolderView1.TabIndex = 10;
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Changed += new System.IO.FileSystemEventHandler(this.FileWatcher_Changed);
            // 
            // GraphControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "GraphControl";
            this.Size = new System.Drawing.Size(817, 446);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer - Code

        /// <summary>
        /// Both view controls share splitContainer3.Panel1 and are docked Fill, so only their
        /// Visible flags decide which one shows. ShowSlices = false collapses the slice panel
        /// before any data exists.
        /// </summary>
        public GraphControl()
        {
            InitializeComponent();
            this.TitleLabel.Text = "";

            this.FileDateLabel.Text = "";

            this.viewTextControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            ShowSlices = false;

            viewGraphControl1.MarkerMoved += new MarkerMovedEventHandler(viewGraphControl1_MarkerMoved);

            outputFolderView1.SelectedFolderChanged += new SelectedFolderChangedEventHandler(outputFolderView1_SelectedFolderChanged);
            
            simulationFolderView1.SelectedFileChanged += new SelectedFileChangedEventHandler(simulationFolderView1_SelectedFileChanged);
            simulationFolderView1.OpenFolderNode += new OpenFolderNodeEventHandler(simulationFolderView1_OpenFolderNode);

            // Applies the stored tree or list choice to both folder views.
            UpdateTreeAndListView();
        }

        #region Public Methods

        public MainForm MainFormReference
        {
            get
            {
                return mainForm;
            }
            set
            {
                mainForm = value;
                viewGraphControl1.MainFormReference = value;
                // Mode Nothing sets every view flag on the new main form to false, except
                // graphViewEnabled when data is already loaded.
                SelectViewControl(ViewModes.Nothing);
            }
        }

        public RunControl RunControlReference
        {
            get
            {
                return simulationFolderView1.RunControlReference;
            }
            set
            {
                simulationFolderView1.RunControlReference = value;
            }
        }

        public System.Drawing.Font TextFont
        {
            get
            {
                return this.viewTextControl1.TextFont;
            }
            set
            {
                this.viewTextControl1.TextFont = value;
            }
        }

        /// <summary>
        /// One setting drives both views in opposite ways. When it is true, the output view is a
        /// tree and the simulation view is a list.
        /// </summary>
        public void UpdateTreeAndListView()
        {
            bool showFolderBrowserTreeView = Properties.Settings.Default.OutputFolderBrowserTreeView;
            (this.outputFolderView1).ListView = !(showFolderBrowserTreeView);
            (this.simulationFolderView1).ListView = (showFolderBrowserTreeView);
        }

        public void UpdateAll()
        {
            // Remembers the active view so the reload started by the next file selection opens the
            // same view.
            SetTextViewAfterUpdate = viewTextControl1.Visible;
            // "?" never equals a real selected path, so the next selection event always reloads,
            // even for the same file, and starts watching it again.
            CurrentFilename = "?";
            // Stops watching until a file is selected again, when
            // simulationFolderView1_SelectedFileChanged turns raising events back on.
            this.fileSystemWatcher1.EnableRaisingEvents = false;

            try
            {
                // On first use the output folder comes from settings. Later calls only refresh the
                // folder already set.
                if (outputFolderView1.OutputFolder == "")
                {
                    outputFolderView1.OutputFolder = Properties.Settings.Default.SimOutput;
                }
                else
                {
                    outputFolderView1.RefreshView();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Can't refresh output folder view", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void outputFolderView1_SelectedFolderChanged(object sender, EventArgs e)
        {
            try
            {
                ///////// SIMULATION FOLDER CHANGED //////////
                this.simulationFolderView1.SimFolder = this.outputFolderView1.SelectedFolder;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Can't set simulation folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void simulationFolderView1_SelectedFileChanged(object sender, EventArgs e)
        {
            /////////// SELECTED FILE IN SIMULATION FOLDER CHANGED /////////
            if (this.simulationFolderView1.SelectedFile == "")
            {
                // An empty selection clears both views, both labels and the watcher, so nothing
                // stale stays on screen.
                SelectViewControl(ViewModes.Nothing);

                this.TitleLabel.Text = "";
                this.FileDateLabel.Text = "";

                this.fileSystemWatcher1.EnableRaisingEvents = false;
                return;
            }

            // check whether file is already active
            if (CurrentFilename == simulationFolderView1.SelectedFile)
                return;

            // new file selected
            CurrentFilename = simulationFolderView1.SelectedFile;

            // The watcher watches the file's folder, filtered to its file name. For example,
            // out\run1\result.dat gives Path out\run1 and Filter result.dat, so only that file's
            // writes raise Changed.
            this.fileSystemWatcher1.Path = System.IO.Path.GetDirectoryName(CurrentFilename);
            this.fileSystemWatcher1.Filter = System.IO.Path.GetFileName(CurrentFilename);
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.UpdateGraph();
        }


        /// <summary>
        /// Runs on the UI thread because the watcher's SynchronizingObject is this control, so
        /// UpdateGraph may touch the labels and views here.
        /// </summary>
        private void FileWatcher_Changed(Object sender, FileSystemEventArgs e)
        {
            UpdateGraph();

            watchercount++;
            if (Properties.Settings.Default.ShowNonworkingFeatures == true)
            {
                // Replaces the title that UpdateGraph just wrote with a call counter.
                TitleLabel.Text = "FileWatcher called, time:" + DateTime.Now.ToLongTimeString() + ", counter:" + watchercount.ToString();
            }
        }

        private void UpdateGraph()
        {
            Application.UseWaitCursor = true;

            TitleLabel.Text = CurrentFilename;

            DateTime lastwritetime = System.IO.File.GetLastWriteTime(CurrentFilename);
            String str;
            // Only the date parts are compared. A file written earlier today shows " (written
            // today at " plus the short time, and any older file shows its short date.
            if (lastwritetime.Date.CompareTo(System.DateTime.Now.Date) == 0)
                str = " (written today at " + lastwritetime.ToShortTimeString();
            else
                str = " (written on " + lastwritetime.ToShortDateString();

            FileDateLabel.ForeColor = SystemColors.ControlText;
            // The label turns red when the run is active and its folder changed after the file
            // itself did.
            if (this.RunControlReference.IsRunning(CurrentFilename) && System.IO.Directory.GetLastWriteTime(System.IO.Path.GetDirectoryName(CurrentFilename)) > lastwritetime)
            {
                FileDateLabel.ForeColor = Color.Red;
                str += ", not updated yet";
            }
            FileDateLabel.Text = str + ")";
            // The label sizes itself to its text, so it is moved to stay flush with the panel's
            // right edge.
            FileDateLabel.Left = panel3.Width - FileDateLabel.Width;
            // Repaints the header now, before the file read below, which may take a while.
            panel3.Update();

            // check data file
            data = null;
            {
                // Lowercasing makes ".FLD" match ".fld". The next lines map aliases: ".sav" is
                // read as ".raw", ".mat" as ".mtx", and ".txt" as ".dat" when ConsiderTxtAsData is
                // set.
                string ext = Path.GetExtension(CurrentFilename).ToLower();
                if (ext == ".txt" && Properties.Settings.Default.ConsiderTxtAsData)
                    ext = ".dat";
                if (ext == ".sav")
                    ext = ".raw";
                if (ext == ".mat")
                    ext = ".mtx";

                switch (ext)
                {
                    case ".fld":
                        data = new SciData();
                        try
                        {
                            data.ReadAVS(CurrentFilename);
                            // A file with NoCoordDim of 4 sets FileTypeStr to "4-dimensional AVS
                            // files not supported" and clears data. The ".fld" branch below then
                            // keeps this message, because it only overwrites the text when data is
                            // not null.
                            if (data.NoCoordDim < 1 || data.NoCoordDim > 3)
                            {
                                FileTypeStr = data.NoCoordDim + "-dimensional AVS files not supported";
                                data = null;
                            }
                        }
                        catch (Exception e)
                        {
                            data = null;
                            FileTypeStr = "Can't read AVS data file: " + e.Message;
                        }
                        break;
                    case ".mtx":
                        data = new SciData();
                        try
                        {
                            data.ReadMatrix(CurrentFilename);
                            // A matrix with no rows is treated like a failed read, so the file
                            // falls back to text view.
                            if (data.NoPoints[0] == 0)
                                data = null;
                        }
                        catch
                        {
                            data = null;
                        }
                        break;
                    case ".dat":
                        data = new SciData();
                        try
                        {
                            data.ReadASCII(CurrentFilename);
                            if (data.NoPoints[0] == 0)
                                data = null;
                        }
                        catch
                        {
                            data = null;
                        }
                        break;
                    case ".in":
                        FileTypeStr = "input file";
                        FileType = TextFileType.InputFile;
                        break;
                    case ".tmplt":
                        FileTypeStr = "template input file";
                        FileType = TextFileType.InputFile;
                        break;
                    case ".xml":
                        FileTypeStr = "XML file";
                        FileType = TextFileType.InputFile;
                        break;
                    case ".log":
                        FileTypeStr = "log file";
                        FileType = TextFileType.LogFile;
                        break;
                    case ".raw":
                        FileTypeStr = "binary file";
                        FileType = TextFileType.Binary;
                        break;
                    case ".txt":
                        FileTypeStr = "text file";
                        FileType = TextFileType.TextFile;
                        break;
                    // Unknown extensions are still tried as ASCII data. If points are found, the
                    // file is plotted, but its text-view type is TextFile.
                    default:
                        data = new SciData();
                        try
                        {
                            data.ReadASCII(CurrentFilename);
                            if (data.NoPoints[0] == 0)
                                data = null;
                        }
                        catch
                        {
                            data = null;
                        }
                        break;
                }

                // Second pass: once reading has succeeded or failed, this builds the description
                // that depends on data. For example, a 20 x 30 matrix gives "ASCII matrix file 20
                // x 30".
                if (ext == ".fld")
                {
                    if (data != null)
                        FileTypeStr = data.NoCoordDim + "D AVS file";
                    FileType = TextFileType.DataFile;
                }
                else if (ext == ".mtx")
                {
                    if (data == null)
                        FileTypeStr = "Can't read ASCII matrix file";
                    else
                        FileTypeStr = "ASCII matrix file " + data.NoPoints[0] + " x " + data.NoPoints[1];
                    FileType = TextFileType.DataFile;
                }
                else if (ext == ".dat")
                {
                    if (data == null)
                        FileTypeStr = "No points found in ASCII data file";
                    else
                        FileTypeStr = "ASCII data file with " + data.NoPoints[0] + " points";
                    FileType = TextFileType.DataFile;
                }
                else if (ext == ".in" || ext == ".tmplt" || ext == ".xml" || ext == ".log" || ext == ".raw" || ext == ".txt")
                {
                    // assigned above
                }
                else //unknown file type
                {
                    if (data != null)
                        FileTypeStr = "unknown data file with " + data.NoPoints[0] + " points";
                    else
                        FileTypeStr = "unknown file";
                    FileType = TextFileType.TextFile;
                }

                TitleLabel.Text += "   (" + FileTypeStr + ")";

                /////////// show data ///////////
                if (SetTextViewAfterUpdate)
                {
                    SetTextViewAfterUpdate = false;
                    switchToTextView();
                }
                else if (data == null)
                {
                    switchToTextView();
                }
                else
                {
                    switchToGraphView();
                }

                Application.UseWaitCursor = false;
            }
        }

        private void SelectViewControl(ViewModes mode)
        {
            // In graph mode the slice panel opens only when slices are on and the data has at
            // least two coordinate dimensions. The other modes always collapse it.
            if (mode == ViewModes.Graph)
                this.splitContainer3.Panel2Collapsed = !showSlices || data.NoCoordDim < 2;

            // make selected control visible
            this.viewTextControl1.Visible = (mode == ViewModes.Text);
            this.viewGraphControl1.Visible = (mode == ViewModes.Graph);

            if (mode != ViewModes.Graph)
                this.splitContainer3.Panel2Collapsed = true;

            // With no main form attached, only the local controls change.
            if (mainForm == null)
                return;

            mainForm.pointersVisible = (mode == ViewModes.Graph);
            mainForm.graphViewSelected = (mode == ViewModes.Graph);
            // In text mode the graph button stays enabled while data is loaded, so the user can
            // switch back.
            mainForm.graphViewEnabled = (mode == ViewModes.Graph || (this.data != null));
            mainForm.textViewSelected = (mode == ViewModes.Text);
            mainForm.textViewEnabled = (mode != ViewModes.Nothing);
            mainForm.keepOverlayEnabled = (mode == ViewModes.Graph);
            mainForm.HintsEnabled = (mode == ViewModes.Graph);

            // The && stops NoCoordDim from being read unless the mode is Graph, which
            // switchToGraphView only enters with data set.
            mainForm.showSlicesEnabled = (mode == ViewModes.Graph && data.NoCoordDim > 1);
        }

        public void switchToGraphView()
        {
            // Text-only files never reach the graph path, so SelectViewControl is not asked for
            // graph mode without data.
            if (this.data == null)
                return;

            try
            {
                SelectViewControl(ViewModes.Graph);
                viewGraphControl1.Data = this.data;
                viewGraphControl1.UpdateDiagr();
            }
            catch (Exception e)
            {
                // When the graph fails to draw, the data is dropped and the file is shown as text
                // with the error message. FileType becomes Error so the text view knows why.
                this.data = null;
                SelectViewControl(ViewModes.Text);
                viewTextControl1.Message = "GRAPH DISPLAY ERROR: " + e.Message;
                FileType = TextFileType.Error;
                viewTextControl1.UpdateText(CurrentFilename, FileType);
            }
        }

        public void switchToTextView()
        {
            SelectViewControl(ViewModes.Text);
            this.viewTextControl1.UpdateText(CurrentFilename, FileType);
        }

        public void KeepAsOverlay()
        {
            // The current data object becomes the overlay. Each later load makes a new SciData, so
            // the overlay stays while Data changes.
            viewGraphControl1.OverlayData = viewGraphControl1.Data;
            viewGraphControl1.UpdateDiagr();
        }

        public bool ShowSlices
        {
            get { return showSlices; }
            set
            {
                showSlices = value;
                if (value)
                {
                    // The slice view gets the graph control's data set. The || means data is read
                    // only when the graph view is visible.
                    slicesControl1.Datas = viewGraphControl1.Datas;
                    splitContainer3.Panel2Collapsed = !viewGraphControl1.Visible || data.NoCoordDim < 2;
                }
                else
                {
                    slicesControl1.Datas = null;
                    splitContainer3.Panel2Collapsed = true;
                }
            }
        }

        /// <summary>
        /// Passes marker positions from the graph to the slice view so it can follow the selected
        /// point.
        /// </summary>
        void viewGraphControl1_MarkerMoved(object sender, MarkerMovedEventArgs e)
        {
            slicesControl1.SetNewPoint(e);
        }

        #endregion Public Methods

        #region EventHandlers

        /// <summary>
        /// Treats the node's Tag as a folder path and selects that folder in the output view.
        /// </summary>
        void simulationFolderView1_OpenFolderNode(object sender, TreeViewEventArgs e)
        {
            this.outputFolderView1.SelectedFolder = e.Node.Tag.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The watcher is never added to components, so it is disposed here on its own.
            if (disposing)
            {
                fileSystemWatcher1.Dispose();
            }
            base.Dispose(disposing);
        }

        private SplitContainer splitContainer3;
        private SlicesControl slicesControl1;

        #endregion EventHandlers
    }
}
