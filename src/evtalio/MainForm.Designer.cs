namespace evtalio
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.openRecentMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.noneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveInputFileMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.saveInputFileAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.saveRunMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAddMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.openDatabasenn3MainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.openPelrerelDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDatabasennpZincblendeMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.openDatabasennpWurtziteMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.printMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.cutMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.clearSelectionMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.findMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.findPreviousMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.findNextMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.SyntaxHighlightingMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.runToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addInputFileMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.AddDirectoryTreeMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.removeInputFileMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.clearListMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.runSimulationMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.runUnfinishedMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.stopAllMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.stopSelectedMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.SaveLogNowMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphViewMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.textViewMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.updateOutputListMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.keepOverlayMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.showSlicesMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.ZoomInNoteMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ZoomOutNoteMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FurtherOptionsNoteMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolsMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ConvertTonn3MainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.cleanUpFolderMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextHelpMainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.pelrerel3WebsiteDocumentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nn3HelpGeneralToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nn3HelpKeywordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nn3HelpTutorialsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pelrerelWebsiteDocumentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nnpHelpGeneralToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.nnpHelpKeywordsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.evtalioWebsiteDocumentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nnmHelpGeneralToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutEvtalioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageInput = new System.Windows.Forms.TabPage();
            this.editorControl1 = new evtalio.EditorControl();
            this.inputToolStrip = new System.Windows.Forms.ToolStrip();
            this.OpenButton = new System.Windows.Forms.ToolStripButton();
            this.SaveButton = new System.Windows.Forms.ToolStripButton();
            this.SaveAsButton = new System.Windows.Forms.ToolStripButton();
            this.PrintButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.CutButton = new System.Windows.Forms.ToolStripButton();
            this.CopyButton = new System.Windows.Forms.ToolStripButton();
            this.PasteButton = new System.Windows.Forms.ToolStripButton();
            this.UndoButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.SyntaxHighlightButton = new System.Windows.Forms.ToolStripButton();
            this.SaveRunButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.FindResultsLabel = new System.Windows.Forms.ToolStripLabel();
            this.FindNextButton = new System.Windows.Forms.ToolStripButton();
            this.FindPreviousButton = new System.Windows.Forms.ToolStripButton();
            this.FindTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tabPageTemplates = new System.Windows.Forms.TabPage();
            this.templateControl1 = new evtalio.TemplateControl();
            this.templatesToolStrip = new System.Windows.Forms.ToolStrip();
            this.tabPageRun = new System.Windows.Forms.TabPage();
            this.runControl1 = new evtalio.RunControl();
            this.runToolStrip = new System.Windows.Forms.ToolStrip();
            this.addButton = new System.Windows.Forms.ToolStripButton();
            this.subtractButton = new System.Windows.Forms.ToolStripButton();
            this.clearAllButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.runButton = new System.Windows.Forms.ToolStripButton();
            this.stopButton = new System.Windows.Forms.ToolStripButton();
            this.tabPageOutput = new System.Windows.Forms.TabPage();
            this.graphControl1 = new evtalio.GraphControl();
            this.outputToolStrip = new System.Windows.Forms.ToolStrip();
            this.switchGraphViewButton = new System.Windows.Forms.ToolStripButton();
            this.switchTextViewButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.slicesButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.KeepOverlayToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.PointerValueLabel = new System.Windows.Forms.ToolStripLabel();
            this.PointerYLabel = new System.Windows.Forms.ToolStripLabel();
            this.PointerXLabel = new System.Windows.Forms.ToolStripLabel();
            this.SnapToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageInput.SuspendLayout();
            this.inputToolStrip.SuspendLayout();
            this.tabPageTemplates.SuspendLayout();
            this.tabPageRun.SuspendLayout();
            this.runToolStrip.SuspendLayout();
            this.tabPageOutput.SuspendLayout();
            this.outputToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.runToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.ToolsMainMenu,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(2, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(780, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMainMenu,
            this.openRecentMainMenu,
            this.saveInputFileMainMenu,
            this.saveInputFileAsToolStripMenuItem,
            this.toolStripMenuItem10,
            this.saveRunMainMenu,
            this.saveAddMainMenu,
            this.toolStripMenuItem2,
            this.openDatabasenn3MainMenu,
            this.openPelrerelDatabaseToolStripMenuItem,
            this.printMainMenu,
            this.toolStripMenuItem5,
            this.exitMainMenu});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openMainMenu
            // 
            this.openMainMenu.Image = ((System.Drawing.Image)(resources.GetObject("openMainMenu.Image")));
            this.openMainMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openMainMenu.Name = "openMainMenu";
            this.openMainMenu.ShortcutKeyDisplayString = "Ctrl+O";
            this.openMainMenu.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openMainMenu.Size = new System.Drawing.Size(273, 22);
            this.openMainMenu.Text = "Open input file...";
            this.openMainMenu.Click += new System.EventHandler(this.openMainMenu_Click);
            // 
            // openRecentMainMenu
            // 
            this.openRecentMainMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noneToolStripMenuItem});
            this.openRecentMainMenu.Name = "openRecentMainMenu";
            this.openRecentMainMenu.Size = new System.Drawing.Size(273, 22);
            this.openRecentMainMenu.Text = "Open recent file";
            this.openRecentMainMenu.DropDownOpening += new System.EventHandler(this.openRecentMainMenu_DropDownOpening);
            this.openRecentMainMenu.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.openRecentMainMenu_DropDownItemClicked);
            // 
            // noneToolStripMenuItem
            // 
            this.noneToolStripMenuItem.Enabled = false;
            this.noneToolStripMenuItem.Name = "noneToolStripMenuItem";
            this.noneToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.noneToolStripMenuItem.Text = "(none)";
            // 
            // saveInputFileMainMenu
            // 
            this.saveInputFileMainMenu.Image = ((System.Drawing.Image)(resources.GetObject("saveInputFileMainMenu.Image")));
            this.saveInputFileMainMenu.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.saveInputFileMainMenu.Name = "saveInputFileMainMenu";
            this.saveInputFileMainMenu.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveInputFileMainMenu.Size = new System.Drawing.Size(273, 22);
            this.saveInputFileMainMenu.Text = "Save input file";
            this.saveInputFileMainMenu.Click += new System.EventHandler(this.saveMainMenu_Click);
            // 
            // saveInputFileAsToolStripMenuItem
            // 
            this.saveInputFileAsToolStripMenuItem.Image = global::evtalio.Properties.Resources.Save_as;
            this.saveInputFileAsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveInputFileAsToolStripMenuItem.Name = "saveInputFileAsToolStripMenuItem";
            this.saveInputFileAsToolStripMenuItem.Size = new System.Drawing.Size(273, 22);
            this.saveInputFileAsToolStripMenuItem.Text = "Save input file as...";
            this.saveInputFileAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsMainMenu_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(270, 6);
            // 
            // saveRunMainMenu
            // 
            this.saveRunMainMenu.Image = ((System.Drawing.Image)(resources.GetObject("saveRunMainMenu.Image")));
            this.saveRunMainMenu.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.saveRunMainMenu.Name = "saveRunMainMenu";
            this.saveRunMainMenu.Size = new System.Drawing.Size(273, 22);
            this.saveRunMainMenu.Text = "Save input file and run this simulation";
            this.saveRunMainMenu.Click += new System.EventHandler(this.saveRunMainMenu_Click);
            // 
            // saveAddMainMenu
            // 
            this.saveAddMainMenu.Name = "saveAddMainMenu";
            this.saveAddMainMenu.Size = new System.Drawing.Size(273, 22);
            this.saveAddMainMenu.Text = "Save input file and add to batch list";
            this.saveAddMainMenu.Click += new System.EventHandler(this.saveAddMainMenu_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(270, 6);
            // 
            // openDatabasenn3MainMenu
            // 
            this.openDatabasenn3MainMenu.Name = "openDatabasenn3MainMenu";
            this.openDatabasenn3MainMenu.Size = new System.Drawing.Size(273, 22);
            this.openDatabasenn3MainMenu.Text = "Open pelrerel³ database";
            this.openDatabasenn3MainMenu.Click += new System.EventHandler(this.openDatabasenn3MainMenu_Click);
            // 
            // openPelrerelDatabaseToolStripMenuItem
            // 
            this.openPelrerelDatabaseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openDatabasennpZincblendeMainMenu,
            this.openDatabasennpWurtziteMainMenu});
            this.openPelrerelDatabaseToolStripMenuItem.Name = "openPelrerelDatabaseToolStripMenuItem";
            this.openPelrerelDatabaseToolStripMenuItem.Size = new System.Drawing.Size(273, 22);
            this.openPelrerelDatabaseToolStripMenuItem.Text = "Open pelrerel++ database";
            // 
            // openDatabasennpZincblendeMainMenu
            // 
            this.openDatabasennpZincblendeMainMenu.Name = "openDatabasennpZincblendeMainMenu";
            this.openDatabasennpZincblendeMainMenu.Size = new System.Drawing.Size(133, 22);
            this.openDatabasennpZincblendeMainMenu.Text = "Zincblende";
            this.openDatabasennpZincblendeMainMenu.Click += new System.EventHandler(this.openDatabasennpMainMenu_Click);
            // 
            // openDatabasennpWurtziteMainMenu
            // 
            this.openDatabasennpWurtziteMainMenu.Name = "openDatabasennpWurtziteMainMenu";
            this.openDatabasennpWurtziteMainMenu.Size = new System.Drawing.Size(133, 22);
            this.openDatabasennpWurtziteMainMenu.Text = "Wurtzite";
            this.openDatabasennpWurtziteMainMenu.Click += new System.EventHandler(this.openDatabasennpMainMenu_Click);
            // 
            // printMainMenu
            // 
            this.printMainMenu.Image = ((System.Drawing.Image)(resources.GetObject("printMainMenu.Image")));
            this.printMainMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printMainMenu.Name = "printMainMenu";
            this.printMainMenu.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
            this.printMainMenu.Size = new System.Drawing.Size(273, 22);
            this.printMainMenu.Text = "Print input file...";
            this.printMainMenu.Click += new System.EventHandler(this.printMainMenu_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(270, 6);
            // 
            // exitMainMenu
            // 
            this.exitMainMenu.Name = "exitMainMenu";
            this.exitMainMenu.Size = new System.Drawing.Size(273, 22);
            this.exitMainMenu.Text = "Exit";
            this.exitMainMenu.Click += new System.EventHandler(this.exitMainMenu_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoMainMenu,
            this.toolStripMenuItem3,
            this.cutMainMenu,
            this.copyMainMenu,
            this.pasteMainMenu,
            this.clearSelectionMainMenu,
            this.selectAllMainMenu,
            this.toolStripMenuItem4,
            this.findMainMenu,
            this.findPreviousMainMenu,
            this.findNextMainMenu,
            this.toolStripMenuItem9,
            this.SyntaxHighlightingMainMenu});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // undoMainMenu
            // 
            this.undoMainMenu.Image = ((System.Drawing.Image)(resources.GetObject("undoMainMenu.Image")));
            this.undoMainMenu.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.undoMainMenu.Name = "undoMainMenu";
            this.undoMainMenu.Size = new System.Drawing.Size(216, 22);
            this.undoMainMenu.Text = "Undo";
            this.undoMainMenu.Click += new System.EventHandler(this.undoMainMenu_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(213, 6);
            // 
            // cutMainMenu
            // 
            this.cutMainMenu.Image = ((System.Drawing.Image)(resources.GetObject("cutMainMenu.Image")));
            this.cutMainMenu.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.cutMainMenu.Name = "cutMainMenu";
            this.cutMainMenu.Size = new System.Drawing.Size(216, 22);
            this.cutMainMenu.Text = "Cut";
            this.cutMainMenu.Click += new System.EventHandler(this.cutMainMenu_Click);
            // 
            // copyMainMenu
            // 
            this.copyMainMenu.Image = ((System.Drawing.Image)(resources.GetObject("copyMainMenu.Image")));
            this.copyMainMenu.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.copyMainMenu.Name = "copyMainMenu";
            this.copyMainMenu.Size = new System.Drawing.Size(216, 22);
            this.copyMainMenu.Text = "Copy";
            this.copyMainMenu.Click += new System.EventHandler(this.copyMainMenu_Click);
            // 
            // pasteMainMenu
            // 
            this.pasteMainMenu.Image = ((System.Drawing.Image)(resources.GetObject("pasteMainMenu.Image")));
            this.pasteMainMenu.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.pasteMainMenu.Name = "pasteMainMenu";
            this.pasteMainMenu.Size = new System.Drawing.Size(216, 22);
            this.pasteMainMenu.Text = "Paste";
            this.pasteMainMenu.Click += new System.EventHandler(this.pasteMainMenu_Click);
            // 
            // clearSelectionMainMenu
            // 
            this.clearSelectionMainMenu.Image = ((System.Drawing.Image)(resources.GetObject("clearSelectionMainMenu.Image")));
            this.clearSelectionMainMenu.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.clearSelectionMainMenu.Name = "clearSelectionMainMenu";
            this.clearSelectionMainMenu.Size = new System.Drawing.Size(216, 22);
            this.clearSelectionMainMenu.Text = "Clear selection";
            this.clearSelectionMainMenu.Click += new System.EventHandler(this.clearSelectionMainMenu_Click);
            // 
            // selectAllMainMenu
            // 
            this.selectAllMainMenu.Name = "selectAllMainMenu";
            this.selectAllMainMenu.Size = new System.Drawing.Size(216, 22);
            this.selectAllMainMenu.Text = "Select all";
            this.selectAllMainMenu.Click += new System.EventHandler(this.selectAllMainMenu_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(213, 6);
            // 
            // findMainMenu
            // 
            this.findMainMenu.Image = global::evtalio.Properties.Resources.Find;
            this.findMainMenu.Name = "findMainMenu";
            this.findMainMenu.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
            this.findMainMenu.Size = new System.Drawing.Size(216, 22);
            this.findMainMenu.Text = "Find...";
            this.findMainMenu.Click += new System.EventHandler(this.findMainMenu_Click);
            // 
            // findPreviousMainMenu
            // 
            this.findPreviousMainMenu.Image = global::evtalio.Properties.Resources.FindPrevious;
            this.findPreviousMainMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.findPreviousMainMenu.Name = "findPreviousMainMenu";
            this.findPreviousMainMenu.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.findPreviousMainMenu.Size = new System.Drawing.Size(216, 22);
            this.findPreviousMainMenu.Text = "Find previous";
            this.findPreviousMainMenu.Click += new System.EventHandler(this.findPreviousMainMenu_Click);
            // 
            // findNextMainMenu
            // 
            this.findNextMainMenu.Image = global::evtalio.Properties.Resources.FindNext;
            this.findNextMainMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.findNextMainMenu.Name = "findNextMainMenu";
            this.findNextMainMenu.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.findNextMainMenu.Size = new System.Drawing.Size(216, 22);
            this.findNextMainMenu.Text = "Find next";
            this.findNextMainMenu.Click += new System.EventHandler(this.findNextMainMenu_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(213, 6);
            // 
            // SyntaxHighlightingMainMenu
            // 
            this.SyntaxHighlightingMainMenu.Image = ((System.Drawing.Image)(resources.GetObject("SyntaxHighlightingMainMenu.Image")));
            this.SyntaxHighlightingMainMenu.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.SyntaxHighlightingMainMenu.Name = "SyntaxHighlightingMainMenu";
            this.SyntaxHighlightingMainMenu.Size = new System.Drawing.Size(216, 22);
            this.SyntaxHighlightingMainMenu.Text = "Update syntax highlighting";
            this.SyntaxHighlightingMainMenu.Click += new System.EventHandler(this.SyntaxHighlightingMainMenu_Click);
            // 
            // runToolStripMenuItem
            // 
            this.runToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addInputFileMainMenu,
            this.AddDirectoryTreeMainMenu,
            this.removeInputFileMainMenu,
            this.clearListMainMenu,
            this.toolStripMenuItem7,
            this.runSimulationMainMenu,
            this.runUnfinishedMainMenu,
            this.stopAllMainMenu,
            this.stopSelectedMainMenu,
            this.toolStripMenuItem13,
            this.SaveLogNowMainMenu});
            this.runToolStripMenuItem.Name = "runToolStripMenuItem";
            this.runToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.runToolStripMenuItem.Text = "Run";
            // 
            // addInputFileMainMenu
            // 
            this.addInputFileMainMenu.Image = global::evtalio.Properties.Resources.Add;
            this.addInputFileMainMenu.Name = "addInputFileMainMenu";
            this.addInputFileMainMenu.Size = new System.Drawing.Size(247, 22);
            this.addInputFileMainMenu.Text = "Add input files to batch list...";
            this.addInputFileMainMenu.Click += new System.EventHandler(this.addInputFileMainMenu_Click);
            // 
            // AddDirectoryTreeMainMenu
            // 
            this.AddDirectoryTreeMainMenu.Name = "AddDirectoryTreeMainMenu";
            this.AddDirectoryTreeMainMenu.Size = new System.Drawing.Size(247, 22);
            this.AddDirectoryTreeMainMenu.Text = "Add directory tree to batch list...";
            this.AddDirectoryTreeMainMenu.Click += new System.EventHandler(this.addDirectoryMainMenu_Click);
            // 
            // removeInputFileMainMenu
            // 
            this.removeInputFileMainMenu.Image = global::evtalio.Properties.Resources.Subtract;
            this.removeInputFileMainMenu.Name = "removeInputFileMainMenu";
            this.removeInputFileMainMenu.Size = new System.Drawing.Size(247, 22);
            this.removeInputFileMainMenu.Text = "Remove input file from batch list";
            this.removeInputFileMainMenu.Click += new System.EventHandler(this.removeInputFileMainMenu_Click);
            // 
            // clearListMainMenu
            // 
            this.clearListMainMenu.Image = global::evtalio.Properties.Resources.EmptySheet;
            this.clearListMainMenu.Name = "clearListMainMenu";
            this.clearListMainMenu.Size = new System.Drawing.Size(247, 22);
            this.clearListMainMenu.Text = "Clear batch list";
            this.clearListMainMenu.Click += new System.EventHandler(this.clearBatchListMainMenu_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(244, 6);
            // 
            // runSimulationMainMenu
            // 
            this.runSimulationMainMenu.Image = global::evtalio.Properties.Resources.Run;
            this.runSimulationMainMenu.Name = "runSimulationMainMenu";
            this.runSimulationMainMenu.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.runSimulationMainMenu.Size = new System.Drawing.Size(247, 22);
            this.runSimulationMainMenu.Text = "Run simulations";
            this.runSimulationMainMenu.Click += new System.EventHandler(this.runSimulationMainMenu_Click);
            // 
            // runUnfinishedMainMenu
            // 
            this.runUnfinishedMainMenu.Name = "runUnfinishedMainMenu";
            this.runUnfinishedMainMenu.ShortcutKeys = System.Windows.Forms.Keys.F10;
            this.runUnfinishedMainMenu.Size = new System.Drawing.Size(247, 22);
            this.runUnfinishedMainMenu.Text = "Run unfinished simulations";
            this.runUnfinishedMainMenu.Click += new System.EventHandler(this.runUnfinishedMainMenu_Click);
            // 
            // stopAllMainMenu
            // 
            this.stopAllMainMenu.Image = global::evtalio.Properties.Resources.Stop;
            this.stopAllMainMenu.Name = "stopAllMainMenu";
            this.stopAllMainMenu.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.stopAllMainMenu.Size = new System.Drawing.Size(247, 22);
            this.stopAllMainMenu.Text = "Stop all simulations";
            this.stopAllMainMenu.Click += new System.EventHandler(this.stopAllMainMenu_Click);
            // 
            // stopSelectedMainMenu
            // 
            this.stopSelectedMainMenu.Name = "stopSelectedMainMenu";
            this.stopSelectedMainMenu.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.stopSelectedMainMenu.Size = new System.Drawing.Size(247, 22);
            this.stopSelectedMainMenu.Text = "Stop selected simulation";
            this.stopSelectedMainMenu.Click += new System.EventHandler(this.stopSelectedMainMenu_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(244, 6);
            // 
            // SaveLogNowMainMenu
            // 
            this.SaveLogNowMainMenu.Name = "SaveLogNowMainMenu";
            this.SaveLogNowMainMenu.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L;
            this.SaveLogNowMainMenu.Size = new System.Drawing.Size(247, 22);
            this.SaveLogNowMainMenu.Text = "Save log files now";
            this.SaveLogNowMainMenu.Click += new System.EventHandler(this.saveLogNowMainMenu_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.graphViewMainMenu,
            this.textViewMainMenu,
            this.toolStripMenuItem11,
            this.updateOutputListMainMenu,
            this.toolStripMenuItem8,
            this.keepOverlayMainMenu,
            this.showSlicesMainMenu,
            this.toolStripMenuItem12,
            this.ZoomInNoteMainMenu,
            this.ZoomOutNoteMainMenu,
            this.FurtherOptionsNoteMainMenu});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            this.viewToolStripMenuItem.ToolTipText = "Show horizontal and vertical slices";
            // 
            // graphViewMainMenu
            // 
            this.graphViewMainMenu.Image = ((System.Drawing.Image)(resources.GetObject("graphViewMainMenu.Image")));
            this.graphViewMainMenu.Name = "graphViewMainMenu";
            this.graphViewMainMenu.Size = new System.Drawing.Size(269, 22);
            this.graphViewMainMenu.Text = "Show output file as graph";
            this.graphViewMainMenu.Click += new System.EventHandler(this.graphViewMainMenu_Click);
            // 
            // textViewMainMenu
            // 
            this.textViewMainMenu.Image = global::evtalio.Properties.Resources.SwitchToText;
            this.textViewMainMenu.Name = "textViewMainMenu";
            this.textViewMainMenu.Size = new System.Drawing.Size(269, 22);
            this.textViewMainMenu.Text = "Show output file as text";
            this.textViewMainMenu.Click += new System.EventHandler(this.textViewMainMenu_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(266, 6);
            // 
            // updateOutputListMainMenu
            // 
            this.updateOutputListMainMenu.Image = global::evtalio.Properties.Resources.Refresh;
            this.updateOutputListMainMenu.Name = "updateOutputListMainMenu";
            this.updateOutputListMainMenu.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.updateOutputListMainMenu.Size = new System.Drawing.Size(269, 22);
            this.updateOutputListMainMenu.Text = "Update simulation output list";
            this.updateOutputListMainMenu.Click += new System.EventHandler(this.updateOutputListMainMenu_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(266, 6);
            // 
            // keepOverlayMainMenu
            // 
            this.keepOverlayMainMenu.Image = global::evtalio.Properties.Resources.Overlay;
            this.keepOverlayMainMenu.Name = "keepOverlayMainMenu";
            this.keepOverlayMainMenu.Size = new System.Drawing.Size(269, 22);
            this.keepOverlayMainMenu.Text = "Keep current graph as overlay";
            this.keepOverlayMainMenu.Click += new System.EventHandler(this.keepOverlayMainMenu_Click);
            // 
            // showSlicesMainMenu
            // 
            this.showSlicesMainMenu.Image = global::evtalio.Properties.Resources.Slices;
            this.showSlicesMainMenu.Name = "showSlicesMainMenu";
            this.showSlicesMainMenu.Size = new System.Drawing.Size(269, 22);
            this.showSlicesMainMenu.Text = "Show horizontal and vertical slices";
            this.showSlicesMainMenu.Click += new System.EventHandler(this.showSlicesMainMenu_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(266, 6);
            // 
            // ZoomInNoteMainMenu
            // 
            this.ZoomInNoteMainMenu.Image = global::evtalio.Properties.Resources.ZoomIn;
            this.ZoomInNoteMainMenu.Name = "ZoomInNoteMainMenu";
            this.ZoomInNoteMainMenu.Size = new System.Drawing.Size(269, 22);
            this.ZoomInNoteMainMenu.Text = "Zoom in: Click and draw rectangle";
            this.ZoomInNoteMainMenu.Click += new System.EventHandler(this.ZoomInNoteMainMenu_Click);
            // 
            // ZoomOutNoteMainMenu
            // 
            this.ZoomOutNoteMainMenu.Image = global::evtalio.Properties.Resources.ZoomOut;
            this.ZoomOutNoteMainMenu.Name = "ZoomOutNoteMainMenu";
            this.ZoomOutNoteMainMenu.Size = new System.Drawing.Size(269, 22);
            this.ZoomOutNoteMainMenu.Text = "Zoom out: Shift-click on graph";
            this.ZoomOutNoteMainMenu.Click += new System.EventHandler(this.ZoomOutNoteMainMenu_Click);
            // 
            // FurtherOptionsNoteMainMenu
            // 
            this.FurtherOptionsNoteMainMenu.Name = "FurtherOptionsNoteMainMenu";
            this.FurtherOptionsNoteMainMenu.Size = new System.Drawing.Size(269, 22);
            this.FurtherOptionsNoteMainMenu.Text = "Further options: Right-click on graph";
            this.FurtherOptionsNoteMainMenu.Click += new System.EventHandler(this.FurtherOptionsNoteMainMenu_Click);
            // 
            // ToolsMainMenu
            // 
            this.ToolsMainMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConvertTonn3MainMenu,
            this.cleanUpFolderMainMenu,
            this.toolStripMenuItem14,
            this.optionsToolStripMenuItem});
            this.ToolsMainMenu.Name = "ToolsMainMenu";
            this.ToolsMainMenu.Size = new System.Drawing.Size(48, 20);
            this.ToolsMainMenu.Text = "Tools";
            // 
            // ConvertTonn3MainMenu
            // 
            this.ConvertTonn3MainMenu.Name = "ConvertTonn3MainMenu";
            this.ConvertTonn3MainMenu.Size = new System.Drawing.Size(304, 22);
            this.ConvertTonn3MainMenu.Text = "Convert pelrerel³ input file to pelrerel++";
            this.ConvertTonn3MainMenu.Click += new System.EventHandler(this.convertPelrerel3InputFileToPelrerelToolStripMenuItem_Click);
            // 
            // cleanUpFolderMainMenu
            // 
            this.cleanUpFolderMainMenu.Name = "cleanUpFolderMainMenu";
            this.cleanUpFolderMainMenu.Size = new System.Drawing.Size(304, 22);
            this.cleanUpFolderMainMenu.Text = "Clean up simulation output folder...";
            this.cleanUpFolderMainMenu.Click += new System.EventHandler(this.cleanUpFolderMainMenu_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(301, 6);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(304, 22);
            this.optionsToolStripMenuItem.Text = "Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsMainMenu_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextHelpMainMenu,
            this.toolStripMenuItem1,
            this.pelrerel3WebsiteDocumentationToolStripMenuItem,
            this.pelrerelWebsiteDocumentationToolStripMenuItem,
            this.evtalioWebsiteDocumentationToolStripMenuItem,
            this.toolStripMenuItem6,
            this.aboutEvtalioToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // contextHelpMainMenu
            // 
            this.contextHelpMainMenu.Name = "contextHelpMainMenu";
            this.contextHelpMainMenu.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.contextHelpMainMenu.Size = new System.Drawing.Size(265, 22);
            this.contextHelpMainMenu.Text = "Context-sensitive online help";
            this.contextHelpMainMenu.Click += new System.EventHandler(this.contextHelpMainMenu_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(262, 6);
            // 
            // pelrerel3WebsiteDocumentationToolStripMenuItem
            // 
            this.pelrerel3WebsiteDocumentationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nn3HelpGeneralToolStripMenuItem,
            this.nn3HelpKeywordsToolStripMenuItem,
            this.nn3HelpTutorialsToolStripMenuItem});
            this.pelrerel3WebsiteDocumentationToolStripMenuItem.Name = "pelrerel3WebsiteDocumentationToolStripMenuItem";
            this.pelrerel3WebsiteDocumentationToolStripMenuItem.Size = new System.Drawing.Size(265, 22);
            this.pelrerel3WebsiteDocumentationToolStripMenuItem.Text = "pelrerel3 online documentation";
            this.pelrerel3WebsiteDocumentationToolStripMenuItem.Click += new System.EventHandler(this.nn3HelpGeneralToolStripMenuItem_Click);
            // 
            // nn3HelpGeneralToolStripMenuItem
            // 
            this.nn3HelpGeneralToolStripMenuItem.Name = "nn3HelpGeneralToolStripMenuItem";
            this.nn3HelpGeneralToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.nn3HelpGeneralToolStripMenuItem.Text = "Home";
            this.nn3HelpGeneralToolStripMenuItem.Click += new System.EventHandler(this.nn3HelpGeneralToolStripMenuItem_Click);
            // 
            // nn3HelpKeywordsToolStripMenuItem
            // 
            this.nn3HelpKeywordsToolStripMenuItem.Name = "nn3HelpKeywordsToolStripMenuItem";
            this.nn3HelpKeywordsToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.nn3HelpKeywordsToolStripMenuItem.Text = "Keywords";
            this.nn3HelpKeywordsToolStripMenuItem.Click += new System.EventHandler(this.nn3HelpKeywordsToolStripMenuItem_Click);
            // 
            // nn3HelpTutorialsToolStripMenuItem
            // 
            this.nn3HelpTutorialsToolStripMenuItem.Name = "nn3HelpTutorialsToolStripMenuItem";
            this.nn3HelpTutorialsToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.nn3HelpTutorialsToolStripMenuItem.Text = "Tutorials";
            this.nn3HelpTutorialsToolStripMenuItem.Click += new System.EventHandler(this.nn3HelpTutorialsToolStripMenuItem_Click);
            // 
            // pelrerelWebsiteDocumentationToolStripMenuItem
            // 
            this.pelrerelWebsiteDocumentationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nnpHelpGeneralToolStripMenuItem1,
            this.nnpHelpKeywordsToolStripMenuItem1});
            this.pelrerelWebsiteDocumentationToolStripMenuItem.Name = "pelrerelWebsiteDocumentationToolStripMenuItem";
            this.pelrerelWebsiteDocumentationToolStripMenuItem.Size = new System.Drawing.Size(265, 22);
            this.pelrerelWebsiteDocumentationToolStripMenuItem.Text = "pelrerel++ online documentation";
            this.pelrerelWebsiteDocumentationToolStripMenuItem.Click += new System.EventHandler(this.nnpHelpGeneralToolStripMenuItem1_Click);
            // 
            // nnpHelpGeneralToolStripMenuItem1
            // 
            this.nnpHelpGeneralToolStripMenuItem1.Name = "nnpHelpGeneralToolStripMenuItem1";
            this.nnpHelpGeneralToolStripMenuItem1.Size = new System.Drawing.Size(125, 22);
            this.nnpHelpGeneralToolStripMenuItem1.Text = "Home";
            this.nnpHelpGeneralToolStripMenuItem1.Click += new System.EventHandler(this.nnpHelpGeneralToolStripMenuItem1_Click);
            // 
            // nnpHelpKeywordsToolStripMenuItem1
            // 
            this.nnpHelpKeywordsToolStripMenuItem1.Name = "nnpHelpKeywordsToolStripMenuItem1";
            this.nnpHelpKeywordsToolStripMenuItem1.Size = new System.Drawing.Size(125, 22);
            this.nnpHelpKeywordsToolStripMenuItem1.Text = "Keywords";
            this.nnpHelpKeywordsToolStripMenuItem1.Click += new System.EventHandler(this.nnpHelpKeywordsToolStripMenuItem1_Click);
            // 
            // evtalioWebsiteDocumentationToolStripMenuItem
            // 
            this.evtalioWebsiteDocumentationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nnmHelpGeneralToolStripMenuItem1});
            this.evtalioWebsiteDocumentationToolStripMenuItem.Name = "evtalioWebsiteDocumentationToolStripMenuItem";
            this.evtalioWebsiteDocumentationToolStripMenuItem.Size = new System.Drawing.Size(265, 22);
            this.evtalioWebsiteDocumentationToolStripMenuItem.Text = "evtalio online documentation";
            this.evtalioWebsiteDocumentationToolStripMenuItem.Click += new System.EventHandler(this.nnmHelpGeneralToolStripMenuItem1_Click);
            // 
            // nnmHelpGeneralToolStripMenuItem1
            // 
            this.nnmHelpGeneralToolStripMenuItem1.Name = "nnmHelpGeneralToolStripMenuItem1";
            this.nnmHelpGeneralToolStripMenuItem1.Size = new System.Drawing.Size(107, 22);
            this.nnmHelpGeneralToolStripMenuItem1.Text = "Home";
            this.nnmHelpGeneralToolStripMenuItem1.Click += new System.EventHandler(this.nnmHelpGeneralToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(262, 6);
            // 
            // aboutEvtalioToolStripMenuItem
            // 
            this.aboutEvtalioToolStripMenuItem.Name = "aboutEvtalioToolStripMenuItem";
            this.aboutEvtalioToolStripMenuItem.Size = new System.Drawing.Size(265, 22);
            this.aboutEvtalioToolStripMenuItem.Text = "About evtalio...";
            this.aboutEvtalioToolStripMenuItem.Click += new System.EventHandler(this.aboutEvtalioToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPageInput);
            this.tabControl1.Controls.Add(this.tabPageTemplates);
            this.tabControl1.Controls.Add(this.tabPageRun);
            this.tabControl1.Controls.Add(this.tabPageOutput);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(2, 24);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(10, 4);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(780, 538);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageInput
            // 
            this.tabPageInput.Controls.Add(this.editorControl1);
            this.tabPageInput.Controls.Add(this.inputToolStrip);
            this.tabPageInput.Location = new System.Drawing.Point(4, 27);
            this.tabPageInput.Name = "tabPageInput";
            this.tabPageInput.Size = new System.Drawing.Size(772, 507);
            this.tabPageInput.TabIndex = 0;
            this.tabPageInput.Text = "Input";
            this.tabPageInput.UseVisualStyleBackColor = true;
            // 
            // editorControl1
            // 
            this.editorControl1.AllowDrop = true;
            this.editorControl1.DisplayMessage = "";
            this.editorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorControl1.EditorFont = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editorControl1.FileName = "";
            this.editorControl1.FindNextMenuItem = this.findNextMainMenu;
            this.editorControl1.FindPreviousMenuItem = this.findPreviousMainMenu;
            this.editorControl1.Location = new System.Drawing.Point(0, 25);
            this.editorControl1.MainFormReference = null;
            this.editorControl1.Modified = false;
            this.editorControl1.Name = "editorControl1";
            this.editorControl1.Size = new System.Drawing.Size(772, 482);
            this.editorControl1.TabIndex = 0;
            this.editorControl1.FileNameChanged += new evtalio.FileNameChangedEventHandler(this.editorControl1_FileNameChanged);
            // 
            // inputToolStrip
            // 
            this.inputToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenButton,
            this.SaveButton,
            this.SaveAsButton,
            this.PrintButton,
            this.toolStripSeparator1,
            this.CutButton,
            this.CopyButton,
            this.PasteButton,
            this.UndoButton,
            this.toolStripSeparator2,
            this.SyntaxHighlightButton,
            this.SaveRunButton,
            this.toolStripSeparator3,
            this.FindResultsLabel,
            this.FindNextButton,
            this.FindPreviousButton,
            this.FindTextBox,
            this.toolStripButton1});
            this.inputToolStrip.Location = new System.Drawing.Point(0, 0);
            this.inputToolStrip.Name = "inputToolStrip";
            this.inputToolStrip.Size = new System.Drawing.Size(772, 25);
            this.inputToolStrip.TabIndex = 1;
            this.inputToolStrip.Text = "toolStrip1";
            // 
            // OpenButton
            // 
            this.OpenButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OpenButton.Image = ((System.Drawing.Image)(resources.GetObject("OpenButton.Image")));
            this.OpenButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new System.Drawing.Size(23, 22);
            this.OpenButton.Text = "toolStripButton1";
            this.OpenButton.ToolTipText = "Open input file...";
            this.OpenButton.Click += new System.EventHandler(this.openMainMenu_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveButton.Image")));
            this.SaveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(23, 22);
            this.SaveButton.Text = "toolStripButton1";
            this.SaveButton.ToolTipText = "Save input file";
            this.SaveButton.Click += new System.EventHandler(this.saveMainMenu_Click);
            // 
            // SaveAsButton
            // 
            this.SaveAsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveAsButton.Image = global::evtalio.Properties.Resources.Save_as;
            this.SaveAsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveAsButton.Name = "SaveAsButton";
            this.SaveAsButton.Size = new System.Drawing.Size(23, 22);
            this.SaveAsButton.Text = "toolStripButton1";
            this.SaveAsButton.ToolTipText = "Save input file as...";
            this.SaveAsButton.Click += new System.EventHandler(this.saveAsMainMenu_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PrintButton.Image = ((System.Drawing.Image)(resources.GetObject("PrintButton.Image")));
            this.PrintButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(23, 22);
            this.PrintButton.Text = "toolStripButton1";
            this.PrintButton.ToolTipText = "Print input file...";
            this.PrintButton.Click += new System.EventHandler(this.printMainMenu_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // CutButton
            // 
            this.CutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CutButton.Image = ((System.Drawing.Image)(resources.GetObject("CutButton.Image")));
            this.CutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CutButton.Name = "CutButton";
            this.CutButton.Size = new System.Drawing.Size(23, 22);
            this.CutButton.Text = "toolStripButton1";
            this.CutButton.ToolTipText = "Cut";
            this.CutButton.Click += new System.EventHandler(this.cutMainMenu_Click);
            // 
            // CopyButton
            // 
            this.CopyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CopyButton.Image = ((System.Drawing.Image)(resources.GetObject("CopyButton.Image")));
            this.CopyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Size = new System.Drawing.Size(23, 22);
            this.CopyButton.Text = "toolStripButton1";
            this.CopyButton.ToolTipText = "Copy";
            this.CopyButton.Click += new System.EventHandler(this.copyMainMenu_Click);
            // 
            // PasteButton
            // 
            this.PasteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PasteButton.Image = ((System.Drawing.Image)(resources.GetObject("PasteButton.Image")));
            this.PasteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PasteButton.Name = "PasteButton";
            this.PasteButton.Size = new System.Drawing.Size(23, 22);
            this.PasteButton.Text = "toolStripButton1";
            this.PasteButton.ToolTipText = "Paste";
            this.PasteButton.Click += new System.EventHandler(this.pasteMainMenu_Click);
            // 
            // UndoButton
            // 
            this.UndoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UndoButton.Image = ((System.Drawing.Image)(resources.GetObject("UndoButton.Image")));
            this.UndoButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UndoButton.Name = "UndoButton";
            this.UndoButton.Size = new System.Drawing.Size(23, 22);
            this.UndoButton.Text = "toolStripButton1";
            this.UndoButton.ToolTipText = "Undo";
            this.UndoButton.Click += new System.EventHandler(this.undoMainMenu_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // SyntaxHighlightButton
            // 
            this.SyntaxHighlightButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SyntaxHighlightButton.Image = ((System.Drawing.Image)(resources.GetObject("SyntaxHighlightButton.Image")));
            this.SyntaxHighlightButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SyntaxHighlightButton.Name = "SyntaxHighlightButton";
            this.SyntaxHighlightButton.Size = new System.Drawing.Size(23, 22);
            this.SyntaxHighlightButton.Text = "toolStripButton1";
            this.SyntaxHighlightButton.ToolTipText = "Update syntax highlighting";
            this.SyntaxHighlightButton.Click += new System.EventHandler(this.SyntaxHighlightingMainMenu_Click);
            // 
            // SaveRunButton
            // 
            this.SaveRunButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SaveRunButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveRunButton.Image")));
            this.SaveRunButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveRunButton.Name = "SaveRunButton";
            this.SaveRunButton.Size = new System.Drawing.Size(23, 22);
            this.SaveRunButton.Text = "toolStripButton2";
            this.SaveRunButton.ToolTipText = "Save input file and run this simulation";
            this.SaveRunButton.Click += new System.EventHandler(this.saveRunMainMenu_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // FindResultsLabel
            // 
            this.FindResultsLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.FindResultsLabel.AutoSize = false;
            this.FindResultsLabel.Name = "FindResultsLabel";
            this.FindResultsLabel.Size = new System.Drawing.Size(72, 22);
            // 
            // FindNextButton
            // 
            this.FindNextButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.FindNextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FindNextButton.Image = global::evtalio.Properties.Resources.FindNext;
            this.FindNextButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FindNextButton.Name = "FindNextButton";
            this.FindNextButton.Size = new System.Drawing.Size(23, 22);
            this.FindNextButton.Text = "toolStripButton2";
            this.FindNextButton.ToolTipText = "Find next";
            this.FindNextButton.Click += new System.EventHandler(this.findNextMainMenu_Click);
            // 
            // FindPreviousButton
            // 
            this.FindPreviousButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.FindPreviousButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FindPreviousButton.Image = global::evtalio.Properties.Resources.FindPrevious;
            this.FindPreviousButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FindPreviousButton.Name = "FindPreviousButton";
            this.FindPreviousButton.Size = new System.Drawing.Size(23, 22);
            this.FindPreviousButton.Text = "toolStripButton1";
            this.FindPreviousButton.ToolTipText = "Find previous";
            this.FindPreviousButton.Click += new System.EventHandler(this.findPreviousMainMenu_Click);
            // 
            // FindTextBox
            // 
            this.FindTextBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.FindTextBox.AutoSize = false;
            this.FindTextBox.Margin = new System.Windows.Forms.Padding(1, 0, 10, 0);
            this.FindTextBox.Name = "FindTextBox";
            this.FindTextBox.Size = new System.Drawing.Size(100, 25);
            this.FindTextBox.TextChanged += new System.EventHandler(this.FindTextBox_TextChanged);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::evtalio.Properties.Resources.Find;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.ToolTipText = "Find";
            this.toolStripButton1.Click += new System.EventHandler(this.findMainMenu_Click);
            // 
            // tabPageTemplates
            // 
            this.tabPageTemplates.Controls.Add(this.templateControl1);
            this.tabPageTemplates.Controls.Add(this.templatesToolStrip);
            this.tabPageTemplates.Location = new System.Drawing.Point(4, 27);
            this.tabPageTemplates.Name = "tabPageTemplates";
            this.tabPageTemplates.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTemplates.Size = new System.Drawing.Size(772, 507);
            this.tabPageTemplates.TabIndex = 1;
            this.tabPageTemplates.Text = "Template";
            this.tabPageTemplates.UseVisualStyleBackColor = true;
            // 
            // templateControl1
            // 
            this.templateControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateControl1.Location = new System.Drawing.Point(3, 28);
            this.templateControl1.MainFormReference = null;
            this.templateControl1.MinimumSize = new System.Drawing.Size(240, 340);
            this.templateControl1.Name = "templateControl1";
            this.templateControl1.Size = new System.Drawing.Size(766, 476);
            this.templateControl1.TabIndex = 0;
            // 
            // templatesToolStrip
            // 
            this.templatesToolStrip.Location = new System.Drawing.Point(3, 3);
            this.templatesToolStrip.Name = "templatesToolStrip";
            this.templatesToolStrip.Size = new System.Drawing.Size(766, 25);
            this.templatesToolStrip.TabIndex = 1;
            this.templatesToolStrip.Text = "toolStrip2";
            // 
            // tabPageRun
            // 
            this.tabPageRun.Controls.Add(this.runControl1);
            this.tabPageRun.Controls.Add(this.runToolStrip);
            this.tabPageRun.Location = new System.Drawing.Point(4, 27);
            this.tabPageRun.Name = "tabPageRun";
            this.tabPageRun.Size = new System.Drawing.Size(772, 507);
            this.tabPageRun.TabIndex = 2;
            this.tabPageRun.Text = "Run";
            this.tabPageRun.UseVisualStyleBackColor = true;
            // 
            // runControl1
            // 
            this.runControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.runControl1.Location = new System.Drawing.Point(0, 25);
            this.runControl1.LogFont = new System.Drawing.Font("Courier New", 9F);
            this.runControl1.MainFormReference = null;
            this.runControl1.Name = "runControl1";
            this.runControl1.Size = new System.Drawing.Size(772, 482);
            this.runControl1.TabIndex = 0;
            // 
            // runToolStrip
            // 
            this.runToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addButton,
            this.subtractButton,
            this.clearAllButton,
            this.toolStripSeparator4,
            this.runButton,
            this.stopButton});
            this.runToolStrip.Location = new System.Drawing.Point(0, 0);
            this.runToolStrip.Name = "runToolStrip";
            this.runToolStrip.Size = new System.Drawing.Size(772, 25);
            this.runToolStrip.TabIndex = 1;
            this.runToolStrip.Text = "toolStrip3";
            // 
            // addButton
            // 
            this.addButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addButton.Image = global::evtalio.Properties.Resources.Add;
            this.addButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(23, 22);
            this.addButton.Text = "Add file";
            this.addButton.ToolTipText = "Add input files to batch list...";
            this.addButton.Click += new System.EventHandler(this.addInputFileMainMenu_Click);
            // 
            // subtractButton
            // 
            this.subtractButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.subtractButton.Image = global::evtalio.Properties.Resources.Subtract;
            this.subtractButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.subtractButton.Name = "subtractButton";
            this.subtractButton.Size = new System.Drawing.Size(23, 22);
            this.subtractButton.Text = "Remove file";
            this.subtractButton.ToolTipText = "Remove input file from batch list";
            this.subtractButton.Click += new System.EventHandler(this.removeInputFileMainMenu_Click);
            // 
            // clearAllButton
            // 
            this.clearAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.clearAllButton.Image = global::evtalio.Properties.Resources.EmptySheet;
            this.clearAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clearAllButton.Name = "clearAllButton";
            this.clearAllButton.Size = new System.Drawing.Size(23, 22);
            this.clearAllButton.Text = "Clear list";
            this.clearAllButton.ToolTipText = "Clear batch list";
            this.clearAllButton.Click += new System.EventHandler(this.clearBatchListMainMenu_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // runButton
            // 
            this.runButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.runButton.Image = global::evtalio.Properties.Resources.Run;
            this.runButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.runButton.Name = "runButton";
            this.runButton.Size = new System.Drawing.Size(23, 22);
            this.runButton.Text = "Run";
            this.runButton.ToolTipText = "Run simulations (F9)";
            this.runButton.Click += new System.EventHandler(this.runSimulationMainMenu_Click);
            // 
            // stopButton
            // 
            this.stopButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopButton.Image = global::evtalio.Properties.Resources.Stop;
            this.stopButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(23, 22);
            this.stopButton.Text = "Stop all";
            this.stopButton.ToolTipText = "Stop all simulations (F11)";
            this.stopButton.Click += new System.EventHandler(this.stopAllMainMenu_Click);
            // 
            // tabPageOutput
            // 
            this.tabPageOutput.Controls.Add(this.graphControl1);
            this.tabPageOutput.Controls.Add(this.outputToolStrip);
            this.tabPageOutput.Location = new System.Drawing.Point(4, 27);
            this.tabPageOutput.Name = "tabPageOutput";
            this.tabPageOutput.Size = new System.Drawing.Size(772, 507);
            this.tabPageOutput.TabIndex = 3;
            this.tabPageOutput.Text = "Output";
            this.tabPageOutput.UseVisualStyleBackColor = true;
            // 
            // graphControl1
            // 
            this.graphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphControl1.Location = new System.Drawing.Point(0, 25);
            this.graphControl1.MainFormReference = null;
            this.graphControl1.Name = "graphControl1";
            this.graphControl1.RunControlReference = null;
            this.graphControl1.ShowSlices = false;
            this.graphControl1.Size = new System.Drawing.Size(772, 482);
            this.graphControl1.TabIndex = 0;
            this.graphControl1.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // outputToolStrip
            // 
            this.outputToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.switchGraphViewButton,
            this.switchTextViewButton,
            this.toolStripSeparator5,
            this.slicesButton,
            this.toolStripSeparator6,
            this.KeepOverlayToolStripButton,
            this.PointerValueLabel,
            this.PointerYLabel,
            this.PointerXLabel,
            this.SnapToolStripButton,
            this.toolStripSeparator7});
            this.outputToolStrip.Location = new System.Drawing.Point(0, 0);
            this.outputToolStrip.Name = "outputToolStrip";
            this.outputToolStrip.Size = new System.Drawing.Size(772, 25);
            this.outputToolStrip.TabIndex = 1;
            this.outputToolStrip.Text = "toolStrip4";
            // 
            // switchGraphViewButton
            // 
            this.switchGraphViewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.switchGraphViewButton.Image = ((System.Drawing.Image)(resources.GetObject("switchGraphViewButton.Image")));
            this.switchGraphViewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.switchGraphViewButton.Name = "switchGraphViewButton";
            this.switchGraphViewButton.Size = new System.Drawing.Size(23, 22);
            this.switchGraphViewButton.Text = "toolStripButton1";
            this.switchGraphViewButton.ToolTipText = "Show output file as graph";
            this.switchGraphViewButton.Click += new System.EventHandler(this.graphViewMainMenu_Click);
            // 
            // switchTextViewButton
            // 
            this.switchTextViewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.switchTextViewButton.Image = global::evtalio.Properties.Resources.SwitchToText;
            this.switchTextViewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.switchTextViewButton.Name = "switchTextViewButton";
            this.switchTextViewButton.Size = new System.Drawing.Size(23, 22);
            this.switchTextViewButton.Text = "toolStripButton2";
            this.switchTextViewButton.ToolTipText = "Show output file as text";
            this.switchTextViewButton.Click += new System.EventHandler(this.textViewMainMenu_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // slicesButton
            // 
            this.slicesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.slicesButton.Image = global::evtalio.Properties.Resources.Slices;
            this.slicesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.slicesButton.Name = "slicesButton";
            this.slicesButton.Size = new System.Drawing.Size(23, 22);
            this.slicesButton.Text = "toolStripButton1";
            this.slicesButton.ToolTipText = "Show horizontal and vertical slices";
            this.slicesButton.Click += new System.EventHandler(this.showSlicesMainMenu_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // KeepOverlayToolStripButton
            // 
            this.KeepOverlayToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.KeepOverlayToolStripButton.Image = global::evtalio.Properties.Resources.Overlay;
            this.KeepOverlayToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.KeepOverlayToolStripButton.Name = "KeepOverlayToolStripButton";
            this.KeepOverlayToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.KeepOverlayToolStripButton.Text = "toolStripButton1";
            this.KeepOverlayToolStripButton.ToolTipText = "Keep current graph as overlay";
            this.KeepOverlayToolStripButton.Click += new System.EventHandler(this.keepOverlayMainMenu_Click);
            // 
            // PointerValueLabel
            // 
            this.PointerValueLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.PointerValueLabel.AutoSize = false;
            this.PointerValueLabel.Name = "PointerValueLabel";
            this.PointerValueLabel.Size = new System.Drawing.Size(90, 22);
            this.PointerValueLabel.Text = "value: -0.12345";
            this.PointerValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PointerYLabel
            // 
            this.PointerYLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.PointerYLabel.AutoSize = false;
            this.PointerYLabel.Name = "PointerYLabel";
            this.PointerYLabel.Size = new System.Drawing.Size(63, 22);
            this.PointerYLabel.Text = "y: -0.12345";
            this.PointerYLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PointerXLabel
            // 
            this.PointerXLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.PointerXLabel.AutoSize = false;
            this.PointerXLabel.Name = "PointerXLabel";
            this.PointerXLabel.Size = new System.Drawing.Size(70, 22);
            this.PointerXLabel.Text = "  x: -0.12345";
            this.PointerXLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SnapToolStripButton
            // 
            this.SnapToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.SnapToolStripButton.Checked = true;
            this.SnapToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SnapToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SnapToolStripButton.Image = global::evtalio.Properties.Resources.SnapToPoints;
            this.SnapToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SnapToolStripButton.Name = "SnapToolStripButton";
            this.SnapToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.SnapToolStripButton.Text = "SnapToolStripButton";
            this.SnapToolStripButton.ToolTipText = "Snap to grid points";
            this.SnapToolStripButton.Click += new System.EventHandler(this.SnapToolStripButton_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Text = "evtalio";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageInput.ResumeLayout(false);
            this.tabPageInput.PerformLayout();
            this.inputToolStrip.ResumeLayout(false);
            this.inputToolStrip.PerformLayout();
            this.tabPageTemplates.ResumeLayout(false);
            this.tabPageTemplates.PerformLayout();
            this.tabPageRun.ResumeLayout(false);
            this.tabPageRun.PerformLayout();
            this.runToolStrip.ResumeLayout(false);
            this.runToolStrip.PerformLayout();
            this.tabPageOutput.ResumeLayout(false);
            this.tabPageOutput.PerformLayout();
            this.outputToolStrip.ResumeLayout(false);
            this.outputToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMainMenu;
        private System.Windows.Forms.ToolStripMenuItem saveInputFileMainMenu;
        private System.Windows.Forms.ToolStripMenuItem saveInputFileAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem printMainMenu;
        private System.Windows.Forms.ToolStripMenuItem exitMainMenu;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageInput;
        private System.Windows.Forms.TabPage tabPageRun;
        private System.Windows.Forms.TabPage tabPageOutput;
        private EditorControl editorControl1;
        private RunControl runControl1;
        private GraphControl graphControl1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoMainMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem cutMainMenu;
        private System.Windows.Forms.ToolStripMenuItem copyMainMenu;
        private System.Windows.Forms.ToolStripMenuItem pasteMainMenu;
        private System.Windows.Forms.ToolStripMenuItem clearSelectionMainMenu;
        private System.Windows.Forms.ToolStripMenuItem selectAllMainMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem findMainMenu;
        private System.Windows.Forms.ToolStripMenuItem findNextMainMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem ToolsMainMenu;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutEvtalioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageTemplates;
        private TemplateControl templateControl1;
        private System.Windows.Forms.ToolStripMenuItem openRecentMainMenu;
        private System.Windows.Forms.ToolStripMenuItem noneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pelrerel3WebsiteDocumentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nn3HelpGeneralToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nn3HelpKeywordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nn3HelpTutorialsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pelrerelWebsiteDocumentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nnpHelpGeneralToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem nnpHelpKeywordsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem evtalioWebsiteDocumentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nnmHelpGeneralToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem findPreviousMainMenu;
        private System.Windows.Forms.ToolStripMenuItem openDatabasenn3MainMenu;
        private System.Windows.Forms.ToolStripMenuItem runToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addInputFileMainMenu;
        private System.Windows.Forms.ToolStripMenuItem removeInputFileMainMenu;
        private System.Windows.Forms.ToolStripMenuItem clearListMainMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem runSimulationMainMenu;
        private System.Windows.Forms.ToolStripMenuItem runUnfinishedMainMenu;
        private System.Windows.Forms.ToolStripMenuItem stopAllMainMenu;
        private System.Windows.Forms.ToolStripMenuItem stopSelectedMainMenu;
        private System.Windows.Forms.ToolStripMenuItem keepOverlayMainMenu;
        private System.Windows.Forms.ToolStripMenuItem updateOutputListMainMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem showSlicesMainMenu;
        private System.Windows.Forms.ToolStripMenuItem ConvertTonn3MainMenu;
        private System.Windows.Forms.ToolStrip inputToolStrip;
        private System.Windows.Forms.ToolStrip templatesToolStrip;
        private System.Windows.Forms.ToolStrip runToolStrip;
        private System.Windows.Forms.ToolStrip outputToolStrip;
        private System.Windows.Forms.ToolStripButton OpenButton;
        private System.Windows.Forms.ToolStripButton SaveButton;
        private System.Windows.Forms.ToolStripButton SaveAsButton;
        private System.Windows.Forms.ToolStripButton PrintButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton CutButton;
        private System.Windows.Forms.ToolStripButton CopyButton;
        private System.Windows.Forms.ToolStripButton PasteButton;
        private System.Windows.Forms.ToolStripButton UndoButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton SyntaxHighlightButton;
        public System.Windows.Forms.ToolStripButton SaveRunButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem SyntaxHighlightingMainMenu;
        private System.Windows.Forms.ToolStripLabel FindResultsLabel;
        private System.Windows.Forms.ToolStripButton FindNextButton;
        private System.Windows.Forms.ToolStripButton FindPreviousButton;
        private System.Windows.Forms.ToolStripTextBox FindTextBox;
        private System.Windows.Forms.ToolStripMenuItem saveRunMainMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem openPelrerelDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDatabasennpZincblendeMainMenu;
        private System.Windows.Forms.ToolStripMenuItem openDatabasennpWurtziteMainMenu;
        private System.Windows.Forms.ToolStripButton addButton;
        private System.Windows.Forms.ToolStripButton subtractButton;
        private System.Windows.Forms.ToolStripButton clearAllButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton runButton;
        private System.Windows.Forms.ToolStripButton stopButton;
        private System.Windows.Forms.ToolStripMenuItem graphViewMainMenu;
        private System.Windows.Forms.ToolStripMenuItem textViewMainMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripButton switchGraphViewButton;
        private System.Windows.Forms.ToolStripButton switchTextViewButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton KeepOverlayToolStripButton;
        private System.Windows.Forms.ToolStripButton slicesButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripLabel PointerValueLabel;
        private System.Windows.Forms.ToolStripLabel PointerYLabel;
        private System.Windows.Forms.ToolStripLabel PointerXLabel;
        private System.Windows.Forms.ToolStripButton SnapToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem saveAddMainMenu;
        private System.Windows.Forms.ToolStripMenuItem contextHelpMainMenu;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem AddDirectoryTreeMainMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem SaveLogNowMainMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cleanUpFolderMainMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem ZoomInNoteMainMenu;
        private System.Windows.Forms.ToolStripMenuItem ZoomOutNoteMainMenu;
        private System.Windows.Forms.ToolStripMenuItem FurtherOptionsNoteMainMenu;
    }
}
