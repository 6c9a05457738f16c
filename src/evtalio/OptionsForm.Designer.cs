namespace evtalio
{
    partial class OptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageFiles = new System.Windows.Forms.TabPage();
            this.tabPageSimulation = new System.Windows.Forms.TabPage();
            this.tabPageDisplay = new System.Windows.Forms.TabPage();
            this.tabPageExpert = new System.Windows.Forms.TabPage();
            this.nn3ExecutableLabel = new System.Windows.Forms.Label();
            this.nn3ExecutableTextBox = new System.Windows.Forms.TextBox();
            this.nn3ExecutableButton = new System.Windows.Forms.Button();
            this.nnpExecutableLabel = new System.Windows.Forms.Label();
            this.nnpExecutableTextBox = new System.Windows.Forms.TextBox();
            this.nnpExecutableButton = new System.Windows.Forms.Button();
            this.nnnExecutableLabel = new System.Windows.Forms.Label();
            this.nnnExecutableTextBox = new System.Windows.Forms.TextBox();
            this.nnnExecutableButton = new System.Windows.Forms.Button();
            this.nn3ExecDirectoryLabel = new System.Windows.Forms.Label();
            this.nn3ExecDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.nn3ExecDirectoryButton = new System.Windows.Forms.Button();
            this.SimOutputLabel = new System.Windows.Forms.Label();
            this.SimOutputTextBox = new System.Windows.Forms.TextBox();
            this.SimOutputButton = new System.Windows.Forms.Button();
            this.MaxSimThreadsLabel = new System.Windows.Forms.Label();
            this.MaxSimThreadsTextBox = new System.Windows.Forms.TextBox();
            this.SimProcessPriorityLabel = new System.Windows.Forms.Label();
            this.SimProcessPriorityComboBox = new System.Windows.Forms.ComboBox();
            this.DelayBetweenStartingSimulationsLabel = new System.Windows.Forms.Label();
            this.DelayBetweenStartingSimulationsTextBox = new System.Windows.Forms.TextBox();
            this.AutoCancelAfterTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoCancelTimeMinutesTextBox = new System.Windows.Forms.TextBox();
            this.CopyExecutableForSimulationCheckBox = new System.Windows.Forms.CheckBox();
            this.DontDeleteExeCopyCheckBox = new System.Windows.Forms.CheckBox();
            this.nnnSingleTaskCheckBox = new System.Windows.Forms.CheckBox();
            this.DebugOutputCheckBox = new System.Windows.Forms.CheckBox();
            this.TimeInLogCheckBox = new System.Windows.Forms.CheckBox();
            this.MemoryInLogCheckBox = new System.Windows.Forms.CheckBox();
            this.MonospaceFontLabel = new System.Windows.Forms.Label();
            this.MonospaceFontButton = new System.Windows.Forms.Button();
            this.TabKeySpacesLabel = new System.Windows.Forms.Label();
            this.TabKeySpacesTextBox = new System.Windows.Forms.TextBox();
            this.DecimalSeparatorAlwaysPointCheckBox = new System.Windows.Forms.CheckBox();
            this.OutputFolderBrowserTreeViewCheckBox = new System.Windows.Forms.CheckBox();
            this.ConsiderTxtAsDataCheckBox = new System.Windows.Forms.CheckBox();
            this.ReplaceDataWithChecksumCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowNonworkingFeaturesCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageFiles.SuspendLayout();
            this.tabPageSimulation.SuspendLayout();
            this.tabPageDisplay.SuspendLayout();
            this.tabPageExpert.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tabPageFiles);
            this.tabControl1.Controls.Add(this.tabPageSimulation);
            this.tabControl1.Controls.Add(this.tabPageDisplay);
            this.tabControl1.Controls.Add(this.tabPageExpert);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(460, 300);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageFiles
            // 
            this.tabPageFiles.Controls.Add(this.nn3ExecutableLabel);
            this.tabPageFiles.Controls.Add(this.nn3ExecutableTextBox);
            this.tabPageFiles.Controls.Add(this.nn3ExecutableButton);
            this.tabPageFiles.Controls.Add(this.nnpExecutableLabel);
            this.tabPageFiles.Controls.Add(this.nnpExecutableTextBox);
            this.tabPageFiles.Controls.Add(this.nnpExecutableButton);
            this.tabPageFiles.Controls.Add(this.nnnExecutableLabel);
            this.tabPageFiles.Controls.Add(this.nnnExecutableTextBox);
            this.tabPageFiles.Controls.Add(this.nnnExecutableButton);
            this.tabPageFiles.Controls.Add(this.nn3ExecDirectoryLabel);
            this.tabPageFiles.Controls.Add(this.nn3ExecDirectoryTextBox);
            this.tabPageFiles.Controls.Add(this.nn3ExecDirectoryButton);
            this.tabPageFiles.Controls.Add(this.SimOutputLabel);
            this.tabPageFiles.Controls.Add(this.SimOutputTextBox);
            this.tabPageFiles.Controls.Add(this.SimOutputButton);
            this.tabPageFiles.Location = new System.Drawing.Point(4, 22);
            this.tabPageFiles.Name = "tabPageFiles";
            this.tabPageFiles.Size = new System.Drawing.Size(452, 274);
            this.tabPageFiles.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFiles.Text = "Files";
            this.tabPageFiles.UseVisualStyleBackColor = true;
            // 
            // nn3ExecutableLabel
            // 
            this.nn3ExecutableLabel.AutoSize = true;
            this.nn3ExecutableLabel.Location = new System.Drawing.Point(8, 16);
            this.nn3ExecutableLabel.Name = "nn3ExecutableLabel";
            this.nn3ExecutableLabel.TabIndex = 0;
            this.nn3ExecutableLabel.Text = "pelrerel³ executable:";
            // 
            // nn3ExecutableTextBox
            // 
            this.nn3ExecutableTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.nn3ExecutableTextBox.Location = new System.Drawing.Point(160, 12);
            this.nn3ExecutableTextBox.Size = new System.Drawing.Size(250, 20);
            this.nn3ExecutableTextBox.Name = "nn3ExecutableTextBox";
            this.nn3ExecutableTextBox.TabIndex = 1;
            // 
            // nn3ExecutableButton
            // 
            this.nn3ExecutableButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.nn3ExecutableButton.Location = new System.Drawing.Point(416, 11);
            this.nn3ExecutableButton.Size = new System.Drawing.Size(30, 22);
            this.nn3ExecutableButton.Name = "nn3ExecutableButton";
            this.nn3ExecutableButton.TabIndex = 2;
            this.nn3ExecutableButton.Text = "...";
            this.nn3ExecutableButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // nnpExecutableLabel
            // 
            this.nnpExecutableLabel.AutoSize = true;
            this.nnpExecutableLabel.Location = new System.Drawing.Point(8, 41);
            this.nnpExecutableLabel.Name = "nnpExecutableLabel";
            this.nnpExecutableLabel.TabIndex = 3;
            this.nnpExecutableLabel.Text = "pelrerel++ executable:";
            // 
            // nnpExecutableTextBox
            // 
            this.nnpExecutableTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.nnpExecutableTextBox.Location = new System.Drawing.Point(160, 37);
            this.nnpExecutableTextBox.Size = new System.Drawing.Size(250, 20);
            this.nnpExecutableTextBox.Name = "nnpExecutableTextBox";
            this.nnpExecutableTextBox.TabIndex = 4;
            // 
            // nnpExecutableButton
            // 
            this.nnpExecutableButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.nnpExecutableButton.Location = new System.Drawing.Point(416, 36);
            this.nnpExecutableButton.Size = new System.Drawing.Size(30, 22);
            this.nnpExecutableButton.Name = "nnpExecutableButton";
            this.nnpExecutableButton.TabIndex = 5;
            this.nnpExecutableButton.Text = "...";
            this.nnpExecutableButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // nnnExecutableLabel
            // 
            this.nnnExecutableLabel.AutoSize = true;
            this.nnnExecutableLabel.Location = new System.Drawing.Point(8, 66);
            this.nnnExecutableLabel.Name = "nnnExecutableLabel";
            this.nnnExecutableLabel.TabIndex = 6;
            this.nnnExecutableLabel.Text = "pelrerel.net executable:";
            // 
            // nnnExecutableTextBox
            // 
            this.nnnExecutableTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.nnnExecutableTextBox.Location = new System.Drawing.Point(160, 62);
            this.nnnExecutableTextBox.Size = new System.Drawing.Size(250, 20);
            this.nnnExecutableTextBox.Name = "nnnExecutableTextBox";
            this.nnnExecutableTextBox.TabIndex = 7;
            // 
            // nnnExecutableButton
            // 
            this.nnnExecutableButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.nnnExecutableButton.Location = new System.Drawing.Point(416, 61);
            this.nnnExecutableButton.Size = new System.Drawing.Size(30, 22);
            this.nnnExecutableButton.Name = "nnnExecutableButton";
            this.nnnExecutableButton.TabIndex = 8;
            this.nnnExecutableButton.Text = "...";
            this.nnnExecutableButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // nn3ExecDirectoryLabel
            // 
            this.nn3ExecDirectoryLabel.AutoSize = true;
            this.nn3ExecDirectoryLabel.Location = new System.Drawing.Point(8, 91);
            this.nn3ExecDirectoryLabel.Name = "nn3ExecDirectoryLabel";
            this.nn3ExecDirectoryLabel.TabIndex = 9;
            this.nn3ExecDirectoryLabel.Text = "pelrerel³ working directory:";
            // 
            // nn3ExecDirectoryTextBox
            // 
            this.nn3ExecDirectoryTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.nn3ExecDirectoryTextBox.Location = new System.Drawing.Point(160, 87);
            this.nn3ExecDirectoryTextBox.Size = new System.Drawing.Size(250, 20);
            this.nn3ExecDirectoryTextBox.Name = "nn3ExecDirectoryTextBox";
            this.nn3ExecDirectoryTextBox.TabIndex = 10;
            // 
            // nn3ExecDirectoryButton
            // 
            this.nn3ExecDirectoryButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.nn3ExecDirectoryButton.Location = new System.Drawing.Point(416, 86);
            this.nn3ExecDirectoryButton.Size = new System.Drawing.Size(30, 22);
            this.nn3ExecDirectoryButton.Name = "nn3ExecDirectoryButton";
            this.nn3ExecDirectoryButton.TabIndex = 11;
            this.nn3ExecDirectoryButton.Text = "...";
            this.nn3ExecDirectoryButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // SimOutputLabel
            // 
            this.SimOutputLabel.AutoSize = true;
            this.SimOutputLabel.Location = new System.Drawing.Point(8, 116);
            this.SimOutputLabel.Name = "SimOutputLabel";
            this.SimOutputLabel.TabIndex = 12;
            this.SimOutputLabel.Text = "Simulation output folder:";
            // 
            // SimOutputTextBox
            // 
            this.SimOutputTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.SimOutputTextBox.Location = new System.Drawing.Point(160, 112);
            this.SimOutputTextBox.Size = new System.Drawing.Size(250, 20);
            this.SimOutputTextBox.Name = "SimOutputTextBox";
            this.SimOutputTextBox.TabIndex = 13;
            // 
            // SimOutputButton
            // 
            this.SimOutputButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.SimOutputButton.Location = new System.Drawing.Point(416, 111);
            this.SimOutputButton.Size = new System.Drawing.Size(30, 22);
            this.SimOutputButton.Name = "SimOutputButton";
            this.SimOutputButton.TabIndex = 14;
            this.SimOutputButton.Text = "...";
            this.SimOutputButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // tabPageSimulation
            // 
            this.tabPageSimulation.Controls.Add(this.MaxSimThreadsLabel);
            this.tabPageSimulation.Controls.Add(this.MaxSimThreadsTextBox);
            this.tabPageSimulation.Controls.Add(this.SimProcessPriorityLabel);
            this.tabPageSimulation.Controls.Add(this.SimProcessPriorityComboBox);
            this.tabPageSimulation.Controls.Add(this.DelayBetweenStartingSimulationsLabel);
            this.tabPageSimulation.Controls.Add(this.DelayBetweenStartingSimulationsTextBox);
            this.tabPageSimulation.Controls.Add(this.AutoCancelAfterTimeCheckBox);
            this.tabPageSimulation.Controls.Add(this.AutoCancelTimeMinutesTextBox);
            this.tabPageSimulation.Controls.Add(this.CopyExecutableForSimulationCheckBox);
            this.tabPageSimulation.Controls.Add(this.DontDeleteExeCopyCheckBox);
            this.tabPageSimulation.Controls.Add(this.nnnSingleTaskCheckBox);
            this.tabPageSimulation.Controls.Add(this.DebugOutputCheckBox);
            this.tabPageSimulation.Controls.Add(this.TimeInLogCheckBox);
            this.tabPageSimulation.Controls.Add(this.MemoryInLogCheckBox);
            this.tabPageSimulation.Location = new System.Drawing.Point(4, 22);
            this.tabPageSimulation.Name = "tabPageSimulation";
            this.tabPageSimulation.Size = new System.Drawing.Size(452, 274);
            this.tabPageSimulation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSimulation.Text = "Simulation";
            this.tabPageSimulation.UseVisualStyleBackColor = true;
            // 
            // MaxSimThreadsLabel
            // 
            this.MaxSimThreadsLabel.AutoSize = true;
            this.MaxSimThreadsLabel.Location = new System.Drawing.Point(8, 16);
            this.MaxSimThreadsLabel.Name = "MaxSimThreadsLabel";
            this.MaxSimThreadsLabel.TabIndex = 0;
            this.MaxSimThreadsLabel.Text = "Maximum number of parallel simulations:";
            // 
            // MaxSimThreadsTextBox
            // 
            this.MaxSimThreadsTextBox.Location = new System.Drawing.Point(260, 12);
            this.MaxSimThreadsTextBox.Size = new System.Drawing.Size(80, 20);
            this.MaxSimThreadsTextBox.Name = "MaxSimThreadsTextBox";
            this.MaxSimThreadsTextBox.TabIndex = 1;
            // 
            // SimProcessPriorityLabel
            // 
            this.SimProcessPriorityLabel.AutoSize = true;
            this.SimProcessPriorityLabel.Location = new System.Drawing.Point(8, 41);
            this.SimProcessPriorityLabel.Name = "SimProcessPriorityLabel";
            this.SimProcessPriorityLabel.TabIndex = 2;
            this.SimProcessPriorityLabel.Text = "Simulation process priority:";
            // 
            // SimProcessPriorityComboBox
            // 
            this.SimProcessPriorityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SimProcessPriorityComboBox.Location = new System.Drawing.Point(260, 37);
            this.SimProcessPriorityComboBox.Size = new System.Drawing.Size(120, 21);
            this.SimProcessPriorityComboBox.Name = "SimProcessPriorityComboBox";
            this.SimProcessPriorityComboBox.TabIndex = 3;
            // 
            // DelayBetweenStartingSimulationsLabel
            // 
            this.DelayBetweenStartingSimulationsLabel.AutoSize = true;
            this.DelayBetweenStartingSimulationsLabel.Location = new System.Drawing.Point(8, 66);
            this.DelayBetweenStartingSimulationsLabel.Name = "DelayBetweenStartingSimulationsLabel";
            this.DelayBetweenStartingSimulationsLabel.TabIndex = 4;
            this.DelayBetweenStartingSimulationsLabel.Text = "Delay between starting simulations (ms):";
            // 
            // DelayBetweenStartingSimulationsTextBox
            // 
            this.DelayBetweenStartingSimulationsTextBox.Location = new System.Drawing.Point(260, 62);
            this.DelayBetweenStartingSimulationsTextBox.Size = new System.Drawing.Size(80, 20);
            this.DelayBetweenStartingSimulationsTextBox.Name = "DelayBetweenStartingSimulationsTextBox";
            this.DelayBetweenStartingSimulationsTextBox.TabIndex = 5;
            // 
            // AutoCancelAfterTimeCheckBox
            // 
            this.AutoCancelAfterTimeCheckBox.AutoSize = true;
            this.AutoCancelAfterTimeCheckBox.Location = new System.Drawing.Point(8, 87);
            this.AutoCancelAfterTimeCheckBox.Name = "AutoCancelAfterTimeCheckBox";
            this.AutoCancelAfterTimeCheckBox.TabIndex = 6;
            this.AutoCancelAfterTimeCheckBox.Text = "Cancel simulations automatically after (minutes):";
            this.AutoCancelAfterTimeCheckBox.UseVisualStyleBackColor = true;
            // 
            // AutoCancelTimeMinutesTextBox
            // 
            this.AutoCancelTimeMinutesTextBox.Location = new System.Drawing.Point(300, 87);
            this.AutoCancelTimeMinutesTextBox.Size = new System.Drawing.Size(80, 20);
            this.AutoCancelTimeMinutesTextBox.Name = "AutoCancelTimeMinutesTextBox";
            this.AutoCancelTimeMinutesTextBox.TabIndex = 7;
            // 
            // CopyExecutableForSimulationCheckBox
            // 
            this.CopyExecutableForSimulationCheckBox.AutoSize = true;
            this.CopyExecutableForSimulationCheckBox.Location = new System.Drawing.Point(8, 112);
            this.CopyExecutableForSimulationCheckBox.Name = "CopyExecutableForSimulationCheckBox";
            this.CopyExecutableForSimulationCheckBox.TabIndex = 8;
            this.CopyExecutableForSimulationCheckBox.Text = "Copy executable into the simulation output folder";
            this.CopyExecutableForSimulationCheckBox.UseVisualStyleBackColor = true;
            // 
            // DontDeleteExeCopyCheckBox
            // 
            this.DontDeleteExeCopyCheckBox.AutoSize = true;
            this.DontDeleteExeCopyCheckBox.Location = new System.Drawing.Point(8, 137);
            this.DontDeleteExeCopyCheckBox.Name = "DontDeleteExeCopyCheckBox";
            this.DontDeleteExeCopyCheckBox.TabIndex = 9;
            this.DontDeleteExeCopyCheckBox.Text = "Don't delete the copy of the executable";
            this.DontDeleteExeCopyCheckBox.UseVisualStyleBackColor = true;
            // 
            // nnnSingleTaskCheckBox
            // 
            this.nnnSingleTaskCheckBox.AutoSize = true;
            this.nnnSingleTaskCheckBox.Location = new System.Drawing.Point(8, 162);
            this.nnnSingleTaskCheckBox.Name = "nnnSingleTaskCheckBox";
            this.nnnSingleTaskCheckBox.TabIndex = 10;
            this.nnnSingleTaskCheckBox.Text = "Run pelrerel.net in a single task (-1)";
            this.nnnSingleTaskCheckBox.UseVisualStyleBackColor = true;
            // 
            // DebugOutputCheckBox
            // 
            this.DebugOutputCheckBox.AutoSize = true;
            this.DebugOutputCheckBox.Location = new System.Drawing.Point(8, 187);
            this.DebugOutputCheckBox.Name = "DebugOutputCheckBox";
            this.DebugOutputCheckBox.TabIndex = 11;
            this.DebugOutputCheckBox.Text = "Write debug output into the log";
            this.DebugOutputCheckBox.UseVisualStyleBackColor = true;
            // 
            // TimeInLogCheckBox
            // 
            this.TimeInLogCheckBox.AutoSize = true;
            this.TimeInLogCheckBox.Location = new System.Drawing.Point(8, 212);
            this.TimeInLogCheckBox.Name = "TimeInLogCheckBox";
            this.TimeInLogCheckBox.TabIndex = 12;
            this.TimeInLogCheckBox.Text = "Write time into the log";
            this.TimeInLogCheckBox.UseVisualStyleBackColor = true;
            // 
            // MemoryInLogCheckBox
            // 
            this.MemoryInLogCheckBox.AutoSize = true;
            this.MemoryInLogCheckBox.Location = new System.Drawing.Point(8, 237);
            this.MemoryInLogCheckBox.Name = "MemoryInLogCheckBox";
            this.MemoryInLogCheckBox.TabIndex = 13;
            this.MemoryInLogCheckBox.Text = "Write memory usage into the log";
            this.MemoryInLogCheckBox.UseVisualStyleBackColor = true;
            // 
            // tabPageDisplay
            // 
            this.tabPageDisplay.Controls.Add(this.MonospaceFontLabel);
            this.tabPageDisplay.Controls.Add(this.MonospaceFontButton);
            this.tabPageDisplay.Controls.Add(this.TabKeySpacesLabel);
            this.tabPageDisplay.Controls.Add(this.TabKeySpacesTextBox);
            this.tabPageDisplay.Controls.Add(this.DecimalSeparatorAlwaysPointCheckBox);
            this.tabPageDisplay.Controls.Add(this.OutputFolderBrowserTreeViewCheckBox);
            this.tabPageDisplay.Controls.Add(this.ConsiderTxtAsDataCheckBox);
            this.tabPageDisplay.Location = new System.Drawing.Point(4, 22);
            this.tabPageDisplay.Name = "tabPageDisplay";
            this.tabPageDisplay.Size = new System.Drawing.Size(452, 274);
            this.tabPageDisplay.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDisplay.Text = "Display";
            this.tabPageDisplay.UseVisualStyleBackColor = true;
            // 
            // MonospaceFontLabel
            // 
            this.MonospaceFontLabel.AutoSize = true;
            this.MonospaceFontLabel.Location = new System.Drawing.Point(8, 16);
            this.MonospaceFontLabel.Name = "MonospaceFontLabel";
            this.MonospaceFontLabel.TabIndex = 0;
            this.MonospaceFontLabel.Text = "Editor and log font:";
            // 
            // MonospaceFontButton
            // 
            this.MonospaceFontButton.Location = new System.Drawing.Point(160, 11);
            this.MonospaceFontButton.Size = new System.Drawing.Size(250, 22);
            this.MonospaceFontButton.Name = "MonospaceFontButton";
            this.MonospaceFontButton.TabIndex = 1;
            this.MonospaceFontButton.Click += new System.EventHandler(this.MonospaceFontButton_Click);
            // 
            // TabKeySpacesLabel
            // 
            this.TabKeySpacesLabel.AutoSize = true;
            this.TabKeySpacesLabel.Location = new System.Drawing.Point(8, 41);
            this.TabKeySpacesLabel.Name = "TabKeySpacesLabel";
            this.TabKeySpacesLabel.TabIndex = 2;
            this.TabKeySpacesLabel.Text = "Spaces inserted by the tab key:";
            // 
            // TabKeySpacesTextBox
            // 
            this.TabKeySpacesTextBox.Location = new System.Drawing.Point(260, 37);
            this.TabKeySpacesTextBox.Size = new System.Drawing.Size(80, 20);
            this.TabKeySpacesTextBox.Name = "TabKeySpacesTextBox";
            this.TabKeySpacesTextBox.TabIndex = 3;
            // 
            // DecimalSeparatorAlwaysPointCheckBox
            // 
            this.DecimalSeparatorAlwaysPointCheckBox.AutoSize = true;
            this.DecimalSeparatorAlwaysPointCheckBox.Location = new System.Drawing.Point(8, 62);
            this.DecimalSeparatorAlwaysPointCheckBox.Name = "DecimalSeparatorAlwaysPointCheckBox";
            this.DecimalSeparatorAlwaysPointCheckBox.TabIndex = 4;
            this.DecimalSeparatorAlwaysPointCheckBox.Text = "Always use a point as decimal separator";
            this.DecimalSeparatorAlwaysPointCheckBox.UseVisualStyleBackColor = true;
            // 
            // OutputFolderBrowserTreeViewCheckBox
            // 
            this.OutputFolderBrowserTreeViewCheckBox.AutoSize = true;
            this.OutputFolderBrowserTreeViewCheckBox.Location = new System.Drawing.Point(8, 87);
            this.OutputFolderBrowserTreeViewCheckBox.Name = "OutputFolderBrowserTreeViewCheckBox";
            this.OutputFolderBrowserTreeViewCheckBox.TabIndex = 5;
            this.OutputFolderBrowserTreeViewCheckBox.Text = "Show the output folders as a tree";
            this.OutputFolderBrowserTreeViewCheckBox.UseVisualStyleBackColor = true;
            // 
            // ConsiderTxtAsDataCheckBox
            // 
            this.ConsiderTxtAsDataCheckBox.AutoSize = true;
            this.ConsiderTxtAsDataCheckBox.Location = new System.Drawing.Point(8, 112);
            this.ConsiderTxtAsDataCheckBox.Name = "ConsiderTxtAsDataCheckBox";
            this.ConsiderTxtAsDataCheckBox.TabIndex = 6;
            this.ConsiderTxtAsDataCheckBox.Text = "Consider .txt files as data files";
            this.ConsiderTxtAsDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // tabPageExpert
            // 
            this.tabPageExpert.Controls.Add(this.ReplaceDataWithChecksumCheckBox);
            this.tabPageExpert.Controls.Add(this.ShowNonworkingFeaturesCheckBox);
            this.tabPageExpert.Location = new System.Drawing.Point(4, 22);
            this.tabPageExpert.Name = "tabPageExpert";
            this.tabPageExpert.Size = new System.Drawing.Size(452, 274);
            this.tabPageExpert.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageExpert.Text = "Expert settings";
            this.tabPageExpert.UseVisualStyleBackColor = true;
            // 
            // ReplaceDataWithChecksumCheckBox
            // 
            this.ReplaceDataWithChecksumCheckBox.AutoSize = true;
            this.ReplaceDataWithChecksumCheckBox.Location = new System.Drawing.Point(8, 12);
            this.ReplaceDataWithChecksumCheckBox.Name = "ReplaceDataWithChecksumCheckBox";
            this.ReplaceDataWithChecksumCheckBox.TabIndex = 0;
            this.ReplaceDataWithChecksumCheckBox.Text = "Replace simulation output files by their checksum";
            this.ReplaceDataWithChecksumCheckBox.UseVisualStyleBackColor = true;
            // 
            // ShowNonworkingFeaturesCheckBox
            // 
            this.ShowNonworkingFeaturesCheckBox.AutoSize = true;
            this.ShowNonworkingFeaturesCheckBox.Location = new System.Drawing.Point(8, 37);
            this.ShowNonworkingFeaturesCheckBox.Name = "ShowNonworkingFeaturesCheckBox";
            this.ShowNonworkingFeaturesCheckBox.TabIndex = 1;
            this.ShowNonworkingFeaturesCheckBox.Text = "Show non-working features";
            this.ShowNonworkingFeaturesCheckBox.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.Location = new System.Drawing.Point(316, 322);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(397, 322);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(484, 357);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.tabControl1.ResumeLayout(false);
            this.tabPageFiles.ResumeLayout(false);
            this.tabPageFiles.PerformLayout();
            this.tabPageSimulation.ResumeLayout(false);
            this.tabPageSimulation.PerformLayout();
            this.tabPageDisplay.ResumeLayout(false);
            this.tabPageDisplay.PerformLayout();
            this.tabPageExpert.ResumeLayout(false);
            this.tabPageExpert.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageFiles;
        private System.Windows.Forms.TabPage tabPageSimulation;
        private System.Windows.Forms.TabPage tabPageDisplay;
        private System.Windows.Forms.TabPage tabPageExpert;
        private System.Windows.Forms.Label nn3ExecutableLabel;
        private System.Windows.Forms.TextBox nn3ExecutableTextBox;
        private System.Windows.Forms.Button nn3ExecutableButton;
        private System.Windows.Forms.Label nnpExecutableLabel;
        private System.Windows.Forms.TextBox nnpExecutableTextBox;
        private System.Windows.Forms.Button nnpExecutableButton;
        private System.Windows.Forms.Label nnnExecutableLabel;
        private System.Windows.Forms.TextBox nnnExecutableTextBox;
        private System.Windows.Forms.Button nnnExecutableButton;
        private System.Windows.Forms.Label nn3ExecDirectoryLabel;
        private System.Windows.Forms.TextBox nn3ExecDirectoryTextBox;
        private System.Windows.Forms.Button nn3ExecDirectoryButton;
        private System.Windows.Forms.Label SimOutputLabel;
        private System.Windows.Forms.TextBox SimOutputTextBox;
        private System.Windows.Forms.Button SimOutputButton;
        private System.Windows.Forms.Label MaxSimThreadsLabel;
        private System.Windows.Forms.TextBox MaxSimThreadsTextBox;
        private System.Windows.Forms.Label SimProcessPriorityLabel;
        private System.Windows.Forms.ComboBox SimProcessPriorityComboBox;
        private System.Windows.Forms.Label DelayBetweenStartingSimulationsLabel;
        private System.Windows.Forms.TextBox DelayBetweenStartingSimulationsTextBox;
        private System.Windows.Forms.CheckBox AutoCancelAfterTimeCheckBox;
        private System.Windows.Forms.TextBox AutoCancelTimeMinutesTextBox;
        private System.Windows.Forms.CheckBox CopyExecutableForSimulationCheckBox;
        private System.Windows.Forms.CheckBox DontDeleteExeCopyCheckBox;
        private System.Windows.Forms.CheckBox nnnSingleTaskCheckBox;
        private System.Windows.Forms.CheckBox DebugOutputCheckBox;
        private System.Windows.Forms.CheckBox TimeInLogCheckBox;
        private System.Windows.Forms.CheckBox MemoryInLogCheckBox;
        private System.Windows.Forms.Label MonospaceFontLabel;
        private System.Windows.Forms.Button MonospaceFontButton;
        private System.Windows.Forms.Label TabKeySpacesLabel;
        private System.Windows.Forms.TextBox TabKeySpacesTextBox;
        private System.Windows.Forms.CheckBox DecimalSeparatorAlwaysPointCheckBox;
        private System.Windows.Forms.CheckBox OutputFolderBrowserTreeViewCheckBox;
        private System.Windows.Forms.CheckBox ConsiderTxtAsDataCheckBox;
        private System.Windows.Forms.CheckBox ReplaceDataWithChecksumCheckBox;
        private System.Windows.Forms.CheckBox ShowNonworkingFeaturesCheckBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
