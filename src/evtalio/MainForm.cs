/*
 * Main window of evtalio: it ties the input editor, template, batch-run and output-graph tab pages
 * to one menu bar and four toolbars. Menu items and toolbar buttons share click handlers, and each
 * handler usually switches to the matching tab before passing the request to that tab's control.
 * The controls update the UI back through the public Enabled, Selected and label-text properties,
 * which set each menu item and its toolbar twin together. Settings.Default holds state across
 * sessions: window geometry, recent files, executable paths and the output folder. It is filled in
 * on the first Shown event and written out in FormClosed.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using evtalio.Properties;

namespace evtalio
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Recent input files, newest first. It is built from the '*'-joined RecentFiles setting in
        /// the constructor, reordered by AddRecentFile, and joined back into the setting just
        /// before Settings.Default.Save on close.
        /// </summary>
        private StringCollection RecentFiles;
        /// <summary>
        /// Holds a private copy of the thread culture as it was at construction. UpdateUI restores
        /// it when the decimal-point option is off, so later changes to the thread culture do not
        /// affect it.
        /// </summary>
        private CultureInfo defaultCulture;
        /// <summary>
        /// Same culture as defaultCulture except that its decimal separator is '.'. Cloning gives a
        /// writable copy, because the NumberFormat of the live current culture may be read-only.
        /// </summary>
        private CultureInfo pointCulture;
        /// <summary>
        /// Set only when the FirstProgramStart setting is true. MainForm_Shown reads it to show the
        /// About box once the window is visible.
        /// </summary>
        private bool showAboutBoxAtStartup;
        
        /// <summary>
        /// Prepares settings and cultures, builds the controls, links the child controls back to
        /// this form, and restores the saved window position. The order matters because the
        /// designer code sets every MainFormReference to null.
        /// </summary>
        public MainForm()
        {
            
            if (Settings.Default.FirstProgramStart)
            {
                // On a first start, the number of simulation threads defaults to the machine's
                // logical processor count, for example 8 on a four-core CPU with two threads per
                // core.
                Settings.Default.MaxSimThreads = Environment.ProcessorCount;

                Settings.Default.Upgrade();
                showAboutBoxAtStartup = true;
            }

            // Both cultures are taken before InitializeComponent, so neither reflects a culture
            // switch made later by UpdateUI.
            defaultCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            pointCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            pointCulture.NumberFormat.NumberDecimalSeparator = ".";

            // The child controls exist only after this call. Every reference assignment below must
            // follow it.
            InitializeComponent();

            editorControl1.MainFormReference = this;
            // The graph control gets direct access to the run control, in addition to the form
            // reference set below.
            graphControl1.RunControlReference = runControl1;

            // Must run after InitializeComponent, because LoadRecentFiles compares entries with
            // editorControl1.FileName, which the designer code sets to "".
            LoadRecentFiles();

            runControl1.MainFormReference = this;
            graphControl1.MainFormReference = this;
            templateControl1.MainFormReference = this;

            // Reuses the saved bounds only when the saved window's right and bottom edges fit
            // inside the working area's width and height. Example: location (100,50) and size
            // 800x600 on a 1920x1040 area gives 900<=1920 and 650<=1040, so the bounds are
            // applied. Otherwise the default start position is kept.
            Point p = Settings.Default.WindowLocation;
            if (p.X + Settings.Default.WindowSize.Width <= Screen.GetWorkingArea(this).Width && 
                Settings.Default.WindowLocation.Y + Settings.Default.WindowSize.Height <= Screen.GetWorkingArea(this).Height)
            {
                // WinForms honours Location only when StartPosition is Manual, so this must be set
                // before Size and Location.
                StartPosition = FormStartPosition.Manual;
                //change window size and position
                Size = Settings.Default.WindowSize;
                Location = Settings.Default.WindowLocation;
            }
            // A saved minimized state is not restored, so the window never opens minimized. It
            // keeps the default Normal state in that case.
            if (Settings.Default.WindowState != FormWindowState.Minimized)
            {
                WindowState = Settings.Default.WindowState;
            }
        }

        //unfortunately neccessary because Form.Load event is raised too early to work. We want the About box to appear when the form is visible, and not just at AutoScaling. The Shown event is raised close to the end of all constructors or Form.Load event handler.
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The About box is shown modally here, before any auto-configuration message box.
            if (showAboutBoxAtStartup)
            {
                aboutEvtalioToolStripMenuItem_Click(this, EventArgs.Empty);
            }

            //automatic configuration at first start (executable files)
            if (Settings.Default.nn3Executable == "" && Settings.Default.nnpExecutable == "" && Settings.Default.nnnExecutable == "")
            { 
                // Becomes true if either a pelrerel³ or a pelrerel++ executable is found. The
                // warning below depends only on this flag, so finding one of them is enough.
                bool foundExecutable = false;
                try
                {
                    string[] executables;
                    // Unix and macOS binaries have no .exe suffix, so only the name prefix is
                    // matched there. Both searches cover the whole tree below the current
                    // directory.
                    if (Environment.OSVersion.Platform == PlatformID.MacOSX || Environment.OSVersion.Platform == PlatformID.Unix)
                    {
                        //search in current directory and subdirectories
                        executables = Directory.GetFiles(Environment.CurrentDirectory, "nn3_*", SearchOption.AllDirectories);
                       
                    }
                    else 
                    {
                        //search in current directory and subdirectories
                        executables = Directory.GetFiles(Environment.CurrentDirectory, "nn3_*.exe", SearchOption.AllDirectories);
                    }
                    if(executables.Length > 0)
                    {
                        // Picks the match whose file name equals nn3Best32BitExecutable, ignoring
                        // case. It does this by copying that match into slot 0. If several match,
                        // the last one wins; if none match, the first file found is used. Example:
                        // [x/nn3_a.exe, y/nn3_b.exe] with best name "NN3_B.EXE" gives y/nn3_b.exe.
                        for (int i = 1; i < executables.Length; i++)
                        {
                            if (string.Compare(Path.GetFileName(executables[i]), Settings.Default.nn3Best32BitExecutable, true) == 0)
                            {
                                executables[0] = executables[i];
                            }
                        }
                        Settings.Default.nn3Executable = executables[0];
                        foundExecutable = true;
                    }
                    // This builds CurrentDirectory/pelrerel++/Bin32/pelrerel.exe. It is accepted
                    // only if the file exists.
                    string pelrerelDir32 = Path.Combine(Environment.CurrentDirectory, "pelrerel++");
                    // The path is built one segment at a time, giving
                    // CurrentDirectory/pelrerel++/Bin32/pelrerel.exe.
                    pelrerelDir32 = Path.Combine(pelrerelDir32, "Bin32");
                    pelrerelDir32 = Path.Combine(pelrerelDir32, "pelrerel.exe");
                    if(File.Exists(pelrerelDir32))
                    {
                        Settings.Default.nnpExecutable = pelrerelDir32;
                        foundExecutable = true;
                    }
                }
                catch
                {
                }
                // Also reached when the directory search threw, for example on an unreadable
                // subfolder, because the empty catch above leaves the flag as it was.
                if (!foundExecutable)
                {
                    MessageBox.Show
                        (
                            "Can't find any pelrerel executables." + Environment.NewLine
                            + Environment.NewLine
                            + "Please set files in 'Options'.",
                        "Auto configuration",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );
                }
            }

            //automatic configuration at first start (output folder)
            if (!Directory.Exists(Settings.Default.SimOutput))
            {
                // Personal is the Documents folder on Windows and the home folder on Unix. The
                // output folder is Personal/pelrerel/Output.
                string pelrerelDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "pelrerel");
                // If this folder already exists, it becomes the output folder without asking.
                string pelrerelDir2 = Path.Combine(pelrerelDir, "Output");
                if (Directory.Exists(pelrerelDir2))
                {
                    Settings.Default.SimOutput = pelrerelDir2;
                }
                else
                {
                    // Used only to word the prompts: "home" on Unix-like systems and 'Documents'
                    // elsewhere.
                    string systemName;
                    if (Environment.OSVersion.Platform == PlatformID.MacOSX || Environment.OSVersion.Platform == PlatformID.Unix)
                    {
                        systemName = "home";
                    }
                    else
                    {
                        systemName = "'Documents'";
                    }

                    if (MessageBox.Show
                        (
                            "Simulation output folder does not exist." + Environment.NewLine
                            + Environment.NewLine
                            + "Would you like to create it inside your " + systemName + " folder? (recommended)",
                        "Auto configuration",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        try
                        {
                            // CreateDirectory also creates the missing parent "pelrerel" folder.
                            // SimOutput is changed only after creation succeeds.
                            Directory.CreateDirectory(pelrerelDir2);
                            // SimOutput is changed only after the output folder exists. The "My
                            // input files" sibling is created after that, so if that step fails,
                            // SimOutput has already been changed and the error message below is
                            // still shown.
                            Settings.Default.SimOutput = pelrerelDir2;
                            Directory.CreateDirectory(Path.Combine(pelrerelDir, "My input files"));

                            // Finds folders in the top level of the current directory whose names
                            // end in "sample files". Only these are offered for copying.
                            string[] sampleFolders = Directory.GetDirectories(Environment.CurrentDirectory, "*sample files", SearchOption.TopDirectoryOnly);
                            if (sampleFolders.Length > 0)
                            {
                                if (MessageBox.Show
                                (
                                    "Would you also like to copy the sample files to your" + Environment.NewLine + systemName + " folder for easier access? (recommended)",
                                    "Auto configuration",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    try
                                    {
                                        foreach (string sampleFolder in sampleFolders)
                                        {
                                            // Each sample folder is recreated under the pelrerel
                                            // folder with the same name. Only its top-level files
                                            // are copied; subfolders are not.
                                            string directory = Path.Combine(pelrerelDir, Path.GetFileName(sampleFolder));
                                            Directory.CreateDirectory(directory);
                                            string[] files = Directory.GetFiles(sampleFolder);
                                            foreach (string file in files)
                                            {
                                                // File.Copy without the overwrite flag throws if the
                                                // target exists. The catch below then reports it,
                                                // and the remaining files are skipped.
                                                File.Copy(file, Path.Combine(directory, Path.GetFileName(file)));
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show
                                        (
                                        "Copying sample files failed (" + ex.Message + ").",
                                        "Auto configuration",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show
                            (
                                "Creating output folder failed (" + ex.Message + ")." + Environment.NewLine
                                + Environment.NewLine
                                + "Please set output folder in 'Options'.",
                                "Auto configuration",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // don't create the output folder
                        Settings.Default.SimOutput = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                        // Declining the prompt points SimOutput at the Personal folder itself, so
                        // the Directory.Exists check above passes on later starts.
                        MessageBox.Show
                        (
                            "Please set output folder in 'Options'.",
                            "Auto configuration",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
            }
            //end automatic configuration
            
            UpdateUI();

            // Shown on every start while the checksum debug option is on, not only on the first
            // start.
            if (Settings.Default.ReplaceDataWithChecksum)
            {
                MessageBox.Show
                    (
                    "Please remember that the option 'Replace simulation output files by their checksum' is turned on. This is a debugging feature intended mainly for developers." + Environment.NewLine
                    + Environment.NewLine
                    + "In order to get meaningful simulation results, you may want to switch it off in 'Tools -> Options -> Expert settings'.",
                    "Reminder",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            {
                {
                    // The flag is cleared in memory here. It is persisted only by
                    // Settings.Default.Save in MainForm_FormClosed, so a crash before closing
                    // repeats the first-start steps.
                    if (Settings.Default.FirstProgramStart)
                    {
                        Settings.Default.FirstProgramStart = false;

                        //open sample file
                        try
                        {
                            // This is the parent of the output folder. For example,
                            // Documents/pelrerel/Output gives Documents/pelrerel, where the sample
                            // folders were copied. If SimOutput is a root, the result is null,
                            // GetFiles throws, and the empty catch leaves EditorFileName
                            // unchanged.
                            string directory = Path.GetDirectoryName(Settings.Default.SimOutput);
                            // Searches below the parent of the output folder. For
                            // Documents/pelrerel/Output that is Documents/pelrerel, where the
                            // sample folders were copied above. FirstStartSampleFile is used as a
                            // search pattern, and the first hit is taken.
                            string[] samplefiles = Directory.GetFiles(directory, Settings.Default.FirstStartSampleFile, SearchOption.AllDirectories);
                            if (samplefiles.Length > 0)
                            {
                                Settings.Default.EditorFileName = Path.Combine(directory, samplefiles[0]);
                            }
                            else
                            {
                                // Falls back to the folders installed beside the program when the
                                // copied samples contain no match.
                                directory = Environment.CurrentDirectory;
                                samplefiles = Directory.GetFiles(directory, Settings.Default.FirstStartSampleFile, SearchOption.AllDirectories);
                                if (samplefiles.Length > 0)
                                {
                                    Settings.Default.EditorFileName = Path.Combine(directory, samplefiles[0]);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    
                    
                    
                    //Check command line parameters
                    string[] args = Environment.GetCommandLineArgs();
                    // args[0] is the program path, so a length of 2 means exactly one user
                    // argument. That file is opened, while more arguments only produce an error.
                    // In both cases the return skips reopening the last edited file.
                    if (args.Length > 1)
                    {
                        if (args.Length == 2)
                        {
                            editorControl1.OpenFileUI(args[1]);
                        }
                        else
                        {
                            MessageBox.Show("Only one command line parameter allowed.", "Error parsing command line parameters", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return;
                    }

                    // The previous session's file is reopened only if it still exists. On a first
                    // start this may be the sample file chosen above.
                    if (File.Exists(Settings.Default.EditorFileName))
                    {
                        editorControl1.OpenFileUI(Settings.Default.EditorFileName);
                    }
                }
                //end
            }
        }

        /// <summary>
        /// Runs before the window closes. It confirms aborting running simulations, gives the
        /// editor a chance to save, and records the window geometry into the settings.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //check if simulation is currently running.
            if (runControl1.SimRunning)
            {
                if (MessageBox.Show
                    (
                    "Simulation is currently running." + Environment.NewLine + "Do you want to abort the simulation and quit?",
                    "Closing pelrerel",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    // Cancel keeps the form open and skips both the save prompt and the geometry
                    // update.
                    e.Cancel = true;
                    return;
                }
            }
            
            // A true result from AskSaveModified means the user backed out, so it becomes the
            // Cancel flag directly.
            e.Cancel = editorControl1.AskSaveModified("Closing evtalio");

            
            
            // When the window is not Normal, RestoreBounds holds its normal-state bounds. A
            // maximized window therefore reopens maximized over sensible restore bounds.
            Settings.Default.WindowState = this.WindowState;
            if (WindowState == FormWindowState.Normal)
            {
                //save location and size
                Settings.Default.WindowSize = this.Size;
                Settings.Default.WindowLocation = this.Location;
            }
            else
            {
                //save the RestoreBounds if the form is minimized or maximized
                Settings.Default.WindowSize = this.RestoreBounds.Size;
                Settings.Default.WindowLocation = this.RestoreBounds.Location;
            }
        }

        /// <summary>
        /// Runs after closing is settled. Running simulations are stopped through the run control's
        /// own stop handler. SaveRecentFiles writes into Settings.Default, so it must come before
        /// Save or the list would be lost.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (runControl1.SimRunning)
            {
                runControl1.stopButton_Click(this, EventArgs.Empty);
            }
            SaveRecentFiles();
            Settings.Default.Save();
        }

        #region File menu

        /// <summary>
        /// Switches to the Input tab first so the save prompt and the open dialog refer to the
        /// visible editor. A true result from AskSaveModified abandons the open.
        /// </summary>
        private void openMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageInput;
            if (editorControl1.AskSaveModified("Open recent file")) return;
            editorControl1.OpenFileWithDialog();
        }

        /// <summary>
        /// Uses the item's ToolTipText, which openRecentMainMenu_DropDownOpening sets to the full
        /// path. The item's Text holds only the file name.
        /// </summary>
        private void openRecentMainMenu_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            tabControl1.SelectedTab = tabPageInput;
            if (editorControl1.AskSaveModified("Open recent input file")) return;
            editorControl1.OpenFileUI(e.ClickedItem.ToolTipText);
        }

        private void saveMainMenu_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = tabPageInput;
            editorControl1.SaveFileUI();
        }

        private void saveAsMainMenu_Click(object sender, EventArgs e)
        {
            this.tabControl1.SelectedTab = tabPageInput;
            editorControl1.SaveFileWithDialog();
        }

        /// <summary>
        /// An unsaved or unnamed editor file is saved first. A failed or cancelled save stops
        /// everything. With more than one batch entry the user must confirm clearing; a single
        /// entry is replaced silently. The file is then added alone and run.
        /// </summary>
        private void saveRunMainMenu_Click(object sender, EventArgs e)
        {
            if (editorControl1.Modified || editorControl1.FileName == "")
            {
                if (!editorControl1.SaveFileUI()) return;
            }
            tabControl1.SelectedTab = tabPageRun;

            if (runControl1.batchListControl1.Count>1)
            {
                if (MessageBox.Show
                    (
                    "Batch list currently includes " + runControl1.batchListControl1.Count.ToString() + " input files." + Environment.NewLine + "Clear all and continue?",
                    "Save input file and run simulation",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }
            }
            runControl1.batchListControl1.ClearAll();
            this.AddFileToBatchList(editorControl1.FileName);
            runControl1.runButton_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same pattern as the other Enabled properties below: the getter reads the menu item, and
        /// the setter keeps the menu item and its toolbar button in step.
        /// </summary>
        public bool SaveRunEnabled
        {
            get { return saveRunMainMenu.Enabled; }
            set
            {
                this.saveRunMainMenu.Enabled = value;
                this.SaveRunButton.Enabled = value;
            }
        }

        /// <summary>
        /// Like saveRunMainMenu_Click, but it appends to the existing batch list without clearing
        /// it and does not start a run.
        /// </summary>
        private void saveAddMainMenu_Click(object sender, EventArgs e)
        {
            if (editorControl1.Modified || editorControl1.FileName == "")
            {
                if (!editorControl1.SaveFileUI()) return;
            }
            tabControl1.SelectedTab = tabPageRun;
            AddFileToBatchList(editorControl1.FileName);
        }

        /// <summary>
        /// Public entry point for putting a path into the run tab's batch list. The save-and-run
        /// and save-and-add handlers use it.
        /// </summary>
        public void AddFileToBatchList(string Filename)
        {
            runControl1.batchListControl1.AddRow(Filename);
        }

        private void openDatabasenn3MainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageInput;
            // The pelrerel³ database is expected as database.in next to the configured executable.
            // An empty executable setting yields "", which File.Exists rejects, so the error box
            // shows an empty path.
            string databasefile = Settings.Default.nn3Executable == "" ? "" : Path.Combine(Path.GetDirectoryName(Settings.Default.nn3Executable), "database.in");
            if (!File.Exists(databasefile))
            {
                MessageBox.Show
                    (
                        "Cannot find pelrerel³ database at:" + Environment.NewLine + databasefile,
                        "Open pelrerel³ material database",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                return;
            }
            // The file is opened only if the user presses OK in the information box. Otherwise the
            // handler ends after switching to the Input tab.
            if (MessageBox.Show
                    (
                        "The pelrerel³ material database contains the parameters of all materials known to pelrerel³." +
                        Environment.NewLine + Environment.NewLine +
                        "Viewing the database can be useful to check material parameters. However, we don't recommend changing the values in the database. Instead, you can override the database values in your own input file. If you think that some values in the database should be changed permanently, please let us know." +
                        Environment.NewLine + Environment.NewLine +
                        "To find the section for a specific material in the database, try searching for its short name followed by a hyphen (e.g. \"GaAs-\")." +
                        Environment.NewLine + Environment.NewLine +
                        "Please note that syntax highlighting might take a few seconds due to the large file size."
                        ,
                        "About the pelrerel³ material database",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Information
                    ) == DialogResult.OK)
            {
                if (editorControl1.AskSaveModified("Open pelrerel³ database")) return;
                editorControl1.OpenFileUI(databasefile);
            }
        }

        private void openDatabasennpMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageInput;
            string crystalStructureString;
            // The Zincblende and Wurtzite items share this handler. The sender decides which
            // database file is opened, and any other sender gets zincblende.
            if(sender == this.openDatabasennpWurtziteMainMenu)
            {
                crystalStructureString = "wurtzite";
            }
            else
            {
                crystalStructureString = "zincblende";
            }

            // The path is relative to the executable's folder. For example,
            // .../pelrerel++/Bin32/pelrerel.exe gives .../pelrerel++/Bin32/../syntax/wurtzite.in.
            // An empty executable setting has no folder, so no database is found.
            string databasefile = Settings.Default.nnpExecutable == "" ? "" : Path.Combine(Path.GetDirectoryName(Settings.Default.nnpExecutable), @"..\syntax\" + crystalStructureString + ".in");
            if (!File.Exists(databasefile))
            {
                MessageBox.Show
                    (
                        "Cannot find pelrerel++ database at:" + Environment.NewLine + databasefile,
                        "Open pelrerel++ " + crystalStructureString + " database",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                return;
            }
            if (MessageBox.Show
                    (
                        "The pelrerel++ " + crystalStructureString + " database contains the parameters of all " + crystalStructureString + " materials known to pelrerel++." +
                        Environment.NewLine + Environment.NewLine +
                        "Viewing the database can be useful to check material parameters. If you would like to change some parameters, you can create a different database file and specify the new file name in your input file. If you think that some values in the database should be changed permanently, please let us know."
                        ,
                        "About the pelrerel++ material database",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Information
                    ) == DialogResult.OK)
            {
                if (editorControl1.AskSaveModified("Open pelrerel++ database")) return;
                editorControl1.OpenFileUI(databasefile);
            }
        }

        private void printMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageInput;
            editorControl1.Print();
        }

        private void exitMainMenu_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Edit menu

        /// <summary>
        /// The Edit handlers act on the editor first and switch to the Input tab afterwards, unlike
        /// the File handlers, which switch first.
        /// </summary>
        private void undoMainMenu_Click(object sender, EventArgs e)
        {
            editorControl1.Undo();
            tabControl1.SelectedTab = tabPageInput;
        }

        public bool UndoEnabled
        {
            get { return undoMainMenu.Enabled; }
            set {undoMainMenu.Enabled = value;
                UndoButton.Enabled = value;
            }
        }

        private void cutMainMenu_Click(object sender, EventArgs e)
        {
            editorControl1.Cut();
            tabControl1.SelectedTab = tabPageInput;
        }

        private void copyMainMenu_Click(object sender, EventArgs e)
        {
            editorControl1.Copy();
            tabControl1.SelectedTab = tabPageInput;
        }

        /// <summary>
        /// One flag drives cut, copy and clear selection, since all three need a selection. The
        /// getter reads only the cut item, and clear selection has no toolbar button.
        /// </summary>
        public bool CutCopyClearEnabled
        {
            get { return cutMainMenu.Enabled; }
            set {
                cutMainMenu.Enabled = value; //same as copyMainMenu.Enabled
                CutButton.Enabled = value;
                copyMainMenu.Enabled = value;
                CopyButton.Enabled = value;

                clearSelectionMainMenu.Enabled = value;
            }
        }

        private void pasteMainMenu_Click(object sender, EventArgs e)
        {
            editorControl1.Paste();
            tabControl1.SelectedTab = tabPageInput;
        }

        public bool PasteEnabled
        {
            get { return pasteMainMenu.Enabled; }
            set
            {
                pasteMainMenu.Enabled = value;
                PasteButton.Enabled = value;
            }
        }

        private void clearSelectionMainMenu_Click(object sender, EventArgs e)
        {
            editorControl1.ClearSelection();
            tabControl1.SelectedTab = tabPageInput;
        }

        private void selectAllMainMenu_Click(object sender, EventArgs e)
        {
            editorControl1.SelectAll();
            tabControl1.SelectedTab = tabPageInput;
        }

        /// <summary>
        /// Selects the current search text so that typing replaces it. It searches right away only
        /// when there is already something to find.
        /// </summary>
        private void findMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageInput;
            FindTextBox.SelectAll();
            FindTextBox.Focus();
            if (FindTextBox.Text != "") editorControl1.FindNext();
        }

        private void findNextMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageInput;
            editorControl1.FindNext();
        }

        public bool FindNextEnabled
        {
            get { return findNextMainMenu.Enabled; }
            set
            {
                findNextMainMenu.Enabled = value;
                FindNextButton.Enabled = value;
            }
        }

        private void findPreviousMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageInput;
            editorControl1.FindPrevious();
        }

        public bool FindPreviousEnabled
        {
            get { return findPreviousMainMenu.Enabled; }
            set
            {
                findPreviousMainMenu.Enabled = value;
                FindPreviousButton.Enabled = value;
            }
        }

        /// <summary>
        /// Each edit of the toolbar search box is passed to the editor, which reads the text back
        /// through FindTextBoxText.
        /// </summary>
        private void FindTextBox_TextChanged(object sender, EventArgs e)
        {
            editorControl1.FindTextBox_TextChanged();
        }

        public string FindTextBoxText
        {
            get { return FindTextBox.Text; }
            set { FindTextBox.Text = value;}
        }

        /// <summary>
        /// Text of the right-aligned result label next to the search box. It is public so the
        /// editor can report match results there.
        /// </summary>
        public string FindResults
        {
            get { return FindResultsLabel.Text; }
            set { FindResultsLabel.Text = value; }
        }

        private void SyntaxHighlightingMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageInput;
            editorControl1.SyntaxHighlighting();
        }

        #endregion

        #region Run menu

        //add file menu -> button
        private void addInputFileMainMenu_Click(object sender, EventArgs e)
        {
            // Menu and toolbar both go through the run control's own button handler, so adding
            // files behaves the same from either.
            tabControl1.SelectedTab = tabPageRun;
            runControl1.addButton_Click(sender, e);
        }

        //add dircetoy tree menu
        private void addDirectoryMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageRun;
            FolderBrowserDialog D = new FolderBrowserDialog();
            D.Description = "Please choose directory tree to add to batch list";
            // The saved LastAddedDirTree may no longer be valid. Any exception when presetting the
            // dialog falls back to an empty start path.
            try
            {
                D.SelectedPath = Settings.Default.LastAddedDirTree;
            }
            catch
            {
                D.SelectedPath = "";
            }
            if(D.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // The chosen folder is remembered before searching, so it is kept even if the
                    // search below fails.
                    Settings.Default.LastAddedDirTree = D.SelectedPath;
                    // Collects every *.in file in the chosen folder and all its subfolders.
                    string[] Files = Directory.GetFiles(D.SelectedPath, "*.in", SearchOption.AllDirectories);
                    if (Files.Length == 0)
                    {
                        // The wait cursor is reset before the message box so the user does not see
                        // a busy cursor over the dialog.
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("No input files found in this directory tree.", "Can't add input files", MessageBoxButtons.OK, MessageBoxIcon.Error);                        
                    }
                    else
                    {
                        // Sorting is by plain string order, so run10.in comes before run2.in in
                        // the same folder.
                        Array.Sort(Files);
                        runControl1.AddFiles(Files);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Can't add directory tree", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Restores the cursor after both success and a caught exception.
                Cursor.Current = Cursors.Default;
            }
            D.Dispose();
        }

        //remove file menu
        private void removeInputFileMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageRun;
            runControl1.subtractButton_Click(sender, e);
        }

        /// <summary>
        /// Enables or disables the remove entry in both the Run menu and the run toolbar.
        /// </summary>
        public bool removeInputFileEnabled
        {
            get { return removeInputFileMainMenu.Enabled; }
            set
            {
                removeInputFileMainMenu.Enabled = value;
                subtractButton.Enabled = value;
            }
        }

        //clear list menu
        private void clearBatchListMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageRun;
            runControl1.clearAllButton_Click(sender, e);
        }

        public bool clearBatchListEnabled
        {
            get { return clearListMainMenu.Enabled; }
            set
            {
                clearListMainMenu.Enabled = value;
                clearAllButton.Enabled = value;
            }
        }

        //run simulation
        private void runSimulationMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageRun;
            runControl1.runButton_Click(sender, e);
        }

        /// <summary>
        /// The setter also covers "Run unfinished", which shares the state of the run items and has
        /// no toolbar button of its own.
        /// </summary>
        public bool runSimulationEnabled
        {
            get { return this.runSimulationMainMenu.Enabled; }
            set
            {
                this.runSimulationMainMenu.Enabled = value;
                runUnfinishedMainMenu.Enabled = value;
                this.runButton.Enabled = value;
            }
        }

        private void runUnfinishedMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageRun;
            runControl1.runUnfinishedButton_Click(sender, e);
        }

        private void stopAllMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageRun;
            runControl1.stopButton_Click(sender, e);
        }

        /// <summary>
        /// Log saving is tied to the stop state, so "Save log files now" is available exactly when
        /// stopping is.
        /// </summary>
        public bool stopSimulationEnabled
        {
            get { return stopAllMainMenu.Enabled; }
            set {
                stopAllMainMenu.Enabled = value;
                stopSelectedMainMenu.Enabled = value;
                stopButton.Enabled = value;
                SaveLogNowMainMenu.Enabled = value;
            }
        }

        /// <summary>
        /// Stops only the selected batch entry, through the run control, after showing the Run tab.
        /// </summary>
        private void stopSelectedMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageRun;
            runControl1.stopSelectedSimulation();
        }

        /// <summary>
        /// Saves the simulation logs now through the run control, without changing tabs.
        /// </summary>
        private void saveLogNowMainMenu_Click(object sender, EventArgs e)
        {
            runControl1.IntermediateSaveLog();
        }

        #endregion

        #region View

        private void graphViewMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageOutput;
            //if we are in text view switch back to graph view
            graphControl1.switchToGraphView();
        }

        /// <summary>
        /// Menu item and toolbar button for graph view share one enabled state.
        /// </summary>
        public bool graphViewEnabled
        {
            get { return graphViewMainMenu.Enabled; }
            set
            {
                graphViewMainMenu.Enabled = value;
                switchGraphViewButton.Enabled = value;
            }
        }

        /// <summary>
        /// Graph view and text view each have their own checked state; the graph control switches
        /// which one is set.
        /// </summary>
        public bool graphViewSelected
        {
            get { return graphViewMainMenu.Checked; }
            set
            {
                graphViewMainMenu.Checked = value;
                switchGraphViewButton.Checked = value;
            }
        }

        private void textViewMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageOutput;
            //if we are in graph view switch back to text view
            graphControl1.switchToTextView();
        }

        public bool textViewEnabled
        {
            get { return textViewMainMenu.Enabled; }
            set
            {
                textViewMainMenu.Enabled = value;
                switchTextViewButton.Enabled = value;
            }
        }

        public bool textViewSelected
        {
            get { return textViewMainMenu.Checked; }
            set
            {
                textViewMainMenu.Checked = value;
                switchTextViewButton.Checked = value;
            }
        }

        /// <summary>
        /// Asks the graph control to refresh everything it shows; UpdateGraph calls the same
        /// method.
        /// </summary>
        private void updateOutputListMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageOutput;

            graphControl1.UpdateAll();
        }

        private void keepOverlayMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageOutput;
            graphControl1.KeepAsOverlay();
        }

        public bool keepOverlayEnabled
        {
            get { return keepOverlayMainMenu.Enabled; }
            set
            {
                keepOverlayMainMenu.Enabled = value;
                KeepOverlayToolStripButton.Enabled = value;
            }
        }

        private void showSlicesMainMenu_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageOutput;

            // Reads the current checked state, flips it on both the menu item and the toolbar
            // button through the property, then passes the new value to the graph control.
            showSlicesSelected = !showSlicesSelected;
            graphControl1.ShowSlices = showSlicesSelected;
        }

        public bool showSlicesSelected
        {
            get { return showSlicesMainMenu.Checked; }
            set
            {
                showSlicesMainMenu.Checked = value;
                slicesButton.Checked = value;
            }
        }
        public bool showSlicesEnabled
        {
            get { return showSlicesMainMenu.Enabled; }
            set
            {
                showSlicesMainMenu.Enabled = value;
                slicesButton.Enabled = value;
            }
        }

        /// <summary>
        /// Public so the pointer readout labels in the output toolbar can be written from outside
        /// the form.
        /// </summary>
        public string PointerXLabelText
        {
            get
            {
                return PointerXLabel.Text;
            }
            set
            {
                PointerXLabel.Text = value;
            }
        }

        public string PointerYLabelText
        {
            get
            {
                return PointerYLabel.Text;
            }
            set
            {
                PointerYLabel.Text = value;
            }
        }

        public string PointerValueLabelText
        {
            get
            {
                return PointerValueLabel.Text;
            }
            set
            {
                PointerValueLabel.Text = value;
            }
        }

        /// <summary>
        /// The getter reads only the x label. The setter shows or hides all three readouts together
        /// with the snap button.
        /// </summary>
        public bool pointersVisible
        {
            get
            {
                return PointerXLabel.Visible;
            }
            set
            {
                PointerXLabel.Visible = value;
                PointerYLabel.Visible = value;
                PointerValueLabel.Visible = value;
                SnapToolStripButton.Visible = value;
            }
        }

        /// <summary>
        /// The snap button starts checked, as set in the designer code. Its checked state is the
        /// only storage for the snap option.
        /// </summary>
        public bool snapToGridSelected
        {
            get { return SnapToolStripButton.Checked; }
            set { SnapToolStripButton.Checked = value; }
        }

        //event handler only needed for toolbar button, since CheckOnClick function of menu item does not work for right aligned ToolStripButton!!!
        private void SnapToolStripButton_Click(object sender, EventArgs e)
        {
            // Toggles by hand on every click, because the toolbar button does not check itself.
            SnapToolStripButton.Checked = !SnapToolStripButton.Checked;
        }

        /// <summary>
        /// Enables or disables the three View-menu hint items together; they have no toolbar
        /// counterparts.
        /// </summary>
        public bool HintsEnabled
        {
            get { return ZoomInNoteMainMenu.Enabled; }
            set
            {
                ZoomInNoteMainMenu.Enabled = value;
                ZoomOutNoteMainMenu.Enabled = value;
                FurtherOptionsNoteMainMenu.Enabled = value;
            }
        }

        /// <summary>
        /// The three hint items only show information boxes and change no state.
        /// </summary>
        private void ZoomInNoteMainMenu_Click(object sender, EventArgs e)
        {
            MessageBox.Show("To zoom in, please click on the graph and draw a rectangle while keeping down the mouse button. When the button is released, the view is enlarged to the selected rectangle.", "How to Zoom In", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ZoomOutNoteMainMenu_Click(object sender, EventArgs e)
        {
            MessageBox.Show("To zoom out, click on the graph while holding down the Shift key.", "How to Zoom Out", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void FurtherOptionsNoteMainMenu_Click(object sender, EventArgs e)
        {
            MessageBox.Show("To access a context menu with further options, plese click on the graph with the right mouse button.", "Further Options", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Tools
        /// <summary>
        /// Parses the editor text as a pelrerel³ input file, imports it into a pelrerel++ model and
        /// writes the converted text back. The buffer is then marked modified and renamed with an
        /// "_nnp.in" suffix, so the original file on disk is left alone until the user saves.
        /// </summary>
        private void convertPelrerel3InputFileToPelrerelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabPageInput;
            InputFile_nn3 InputFile_nn3 = new InputFile_nn3();
            InputFile_nnp InputFile_nnp = new InputFile_nnp();
            try
            {
                InputFile_nn3.FromText(this.editorControl1.richTextBox1.Text);
                InputFile_nnp.ImportFromnn3(InputFile_nn3);
                this.editorControl1.richTextBox1.Text = InputFile_nnp.ToText();
                this.editorControl1.SyntaxHighlighting();
                this.editorControl1.Modified = true;
                // Example: C:\sim\qw.in becomes C:\sim\qw_nnp.in. A name with no '.' gives
                // LastIndexOf -1, and Substring throws, so the catch reports it. The converted
                // text is already in the editor by then.
                editorControl1.FileName = editorControl1.FileName.Substring(0, editorControl1.FileName.LastIndexOf('.')) + "_nnp.in";
                this.Text = "evtalio - " + editorControl1.FileName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Can't convert input file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Options
        private void cleanUpFolderMainMenu_Click(object sender, EventArgs e)
        {
            // The clean-up dialog is modal and is disposed as soon as it closes.
            CleanUpFolderForm cuff = new CleanUpFolderForm();
            cuff.ShowDialog();
            cuff.Dispose();
        }
        private void optionsMainMenu_Click(object sender, EventArgs e)
        {
            // Both values are captured before the dialog so that only settings the user actually
            // changed trigger a refresh afterwards. binaryBrowserChanged holds the old
            // browser-view flag.
            string oldSimOutput = Settings.Default.SimOutput;
            bool binaryBrowserChanged = Settings.Default.OutputFolderBrowserTreeView;

            OptionsForm OptionsForm = new OptionsForm();
            OptionsForm.ShowDialog();

            // Reapplies culture, fonts and feature visibility after the dialog, whether the user
            // accepted or cancelled it.
            UpdateUI();

            if (binaryBrowserChanged != Settings.Default.OutputFolderBrowserTreeView)
            {
                graphControl1.UpdateTreeAndListView();
            }

            //also update global simulation output browser
            if (oldSimOutput != Settings.Default.SimOutput)
            {
                // The output browser is told about a new output folder only when the path actually
                // changed.
                graphControl1.outputFolderView1.OutputFolder = Settings.Default.SimOutput;                
            }

            OptionsForm.Dispose();
        }

        #endregion 

        //Help menu commands
        #region Help

        private void aboutEvtalioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 AboutBox1 = new AboutBox1();
            AboutBox1.ShowDialog();
            AboutBox1.Dispose();
        }
        /// <summary>
        /// Each documentation handler reads its address from the settings when clicked. The parent
        /// "online documentation" items are wired to the first child's handler.
        /// </summary>
        private void nn3HelpGeneralToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CallHelp(Settings.Default.nn3HelpGeneral);
        }

        private void nn3HelpKeywordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CallHelp(Settings.Default.nn3HelpKeywords);
        }


        private void nn3HelpTutorialsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CallHelp(Settings.Default.nn3HelpTutorials);
        }

        private void nnpHelpGeneralToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CallHelp(Settings.Default.nnpHelpGeneral);

        }

        private void nnpHelpKeywordsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CallHelp(Settings.Default.nnpHelpKeywords);
        }

        private void nnmHelpGeneralToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CallHelp(Settings.Default.nnmHelpGeneral);
        }

        /// <summary>
        /// Single route from every documentation item to the default handler for the address.
        /// </summary>
        private void CallHelp(string url)
        {
            try
            {
                // Program.OpenAddress opens the string with its default handler.
                // Any failure is shown instead of thrown.
                Program.OpenAddress(url);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Can't open online help.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enabled only while the Input tab is selected; see tabControl1_SelectedIndexChanged.
        /// </summary>
        private void contextHelpMainMenu_Click(object sender, EventArgs e)
        {
            editorControl1.ContextHelp();
        }

        #endregion

        #region private functions

        /// <summary>
        /// Raised by the editor whenever its file name changes, so the title bar and the
        /// recent-files list follow opens, saves under a new name and conversions.
        /// </summary>
        private void editorControl1_FileNameChanged(object sender, EventArgs e)
        {
            this.Text = "evtalio - " + editorControl1.FileName;
            AddRecentFile(editorControl1.FileName);
        }

        /// <summary>
        /// Applies the current settings to the running UI. It is called after the first-start setup
        /// and after the options dialog.
        /// </summary>
        private void UpdateUI()
        {

            if (Settings.Default.DecimalSeparatorAlwaysPoint)
            {
                // This changes number formatting on the UI thread. With a culture such as German,
                // 1.5 then prints as "1.5" instead of "1,5".
                Thread.CurrentThread.CurrentCulture = pointCulture;
            }
            else
            {
                Thread.CurrentThread.CurrentCulture = defaultCulture;
            }

            // The editor, the run log and the graph text all use the same monospace font.
            editorControl1.EditorFont = Settings.Default.MonospaceFont;
            runControl1.LogFont = Settings.Default.MonospaceFont;
            graphControl1.TextFont = Settings.Default.MonospaceFont;

            // Print, input-file conversion and folder clean-up stay hidden unless
            // ShowNonworkingFeatures is on.
            bool showNonworkingFeatures = Settings.Default.ShowNonworkingFeatures;

            printMainMenu.Visible = showNonworkingFeatures;
            PrintButton.Visible = showNonworkingFeatures;
            
            ConvertTonn3MainMenu.Visible = showNonworkingFeatures;

            cleanUpFolderMainMenu.Visible = showNonworkingFeatures;

            this.UpdateGraph();
        }

        /// <summary>
        /// Context help is only enabled on the Input tab, because it is served by the editor.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            contextHelpMainMenu.Enabled = (tabControl1.SelectedTab == tabPageInput);
        }

        /// <summary>
        /// Public so other controls can ask for a full refresh of the output tab.
        /// </summary>
        public void UpdateGraph()
        {
            graphControl1.UpdateAll();
        }

        
        #endregion

        #region Recent Files
        /// <summary>
        /// Splits the setting on '*', which cannot occur in Windows file names. Empty pieces are
        /// dropped, so an empty setting gives an empty list. Example: "C:\a.in*C:\gone.in" gives
        /// [C:\a.in] if gone.in was deleted. Missing files and the file open in the editor are
        /// skipped.
        /// </summary>
        private void LoadRecentFiles()
        {
            string[] s;
            s = Settings.Default.RecentFiles.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);
            RecentFiles = new StringCollection();

            foreach (string filename in s)
            {
                if (File.Exists(filename) && filename != editorControl1.FileName) //ask only if file exists and is not the currently opened one
                {
                    RecentFiles.Add(filename);
                }
            }
        }

        /// <summary>
        /// Joins the list with '*' and no trailing separator. An empty list stores "".
        /// </summary>
        private void SaveRecentFiles()
        {
            string filenames = "";
            foreach (string filename in RecentFiles)
            {
                if (filenames == "")
                {
                    filenames = filename;
                }
                else
                {
                    filenames = filenames + '*' + filename;
                }
            }
            Settings.Default.RecentFiles = filenames;
            
        }

        /// <summary>
        /// The submenu is rebuilt on every opening, so the designer's "(none)" placeholder is
        /// replaced the first time. Each item shows only the file name, and the full path stored in
        /// ToolTipText is what the click handler opens.
        /// </summary>
        private void openRecentMainMenu_DropDownOpening(object sender, EventArgs e)
        {
            openRecentMainMenu.DropDownItems.Clear();

            if (RecentFiles != null)
            {
                ToolStripItem item;

                foreach (string filename in RecentFiles)
                {
                    item = openRecentMainMenu.DropDownItems.Add(Path.GetFileName(filename));
                    item.ToolTipText = filename;
                }
            }


            // An empty list gets a single disabled "none" item so the submenu is never blank.
            if (openRecentMainMenu.DropDownItems.Count == 0)
            {
                //there are no recently opened files.
                ToolStripItem item = openRecentMainMenu.DropDownItems.Add("none");
                item.Enabled = false;
            }
        }

        /// <summary>
        /// Moves the file to the front and trims the list to MaxNumRecentFiles. Example with a
        /// maximum of 3: [a,b,c] plus c gives [c,a,b], and then adding d gives [d,c,a,b], which is
        /// trimmed to [d,c,a]. Matching is case-sensitive, and a maximum of 0 empties the list.
        /// </summary>
        private void AddRecentFile(string filename)
        {
            int pos = RecentFiles.IndexOf(filename);
            if (pos == 0) //is already first in list
            {
                return; //nothing to change
            }
            else if (pos > 0)
            {
                RecentFiles.RemoveAt(pos);
            }
            RecentFiles.Insert(0, filename);
            while (RecentFiles.Count > Settings.Default.MaxNumRecentFiles)
            {
                RecentFiles.RemoveAt(Settings.Default.MaxNumRecentFiles);
            }
        }

        #endregion
    }
}
