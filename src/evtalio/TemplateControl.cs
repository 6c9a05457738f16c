/*
 * Builds a parameter sweep from a template input file and writes one or more input files from it.
 * LoadTemplateFile reads the file into a TemplateFile, shows its visible variables in the grid and
 * fills both variable combo boxes. When the create button is clicked, button3_Click copies the
 * grid values back into that template. It then saves one file, one file per step of a numeric
 * range, or one file per comma-separated value. The template file path and output folder are kept
 * in Properties.Settings, and each file saved to the temp folder is passed to
 * MainForm.AddFileToBatchList.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace evtalio
{
    /// <summary>
    /// User control whose grid rows, combo boxes and create button all work on the single
    /// TemplateFile held in the template field.
    /// </summary>
    public class TemplateControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        private Label label3;
        private TextBox templateFileTextBox;
        private Button button2;
        private DataGridView dataGridView1;
        private Button button1;
        private TextBox destFolderTextBox;
        private Button button3;
        private GroupBox groupBox1;
        private Label label7;
        private TextBox RangeToTextBox;
        private Label label6;
        private TextBox RangeFromTextBox;
        private Label label5;
        private Label label4;
        private ComboBox RangeVariableComboBox;
        private TextBox RangeStepTextBox;
        private Label label1;
        private RadioButton singleSimRadioButton;
        private Label label8;
        private ComboBox listVariableComboBox;
        private RadioButton listRadioButton;
        private RadioButton rangeRadioButton;
        private TextBox listValuesTextBox;
        private Label label9;
        private ToolTip toolTip1;
        private FolderBrowserDialog folderBrowserDialog1;
        private OpenFileDialog openFileDialog1;
        private DataGridViewTextBoxColumn Variable;
        private DataGridViewTextBoxColumn Value;
        private DataGridViewTextBoxColumn Unit;
        private DataGridViewTextBoxColumn Description;
        private TextBox suffixTextBox;
        private Label label10;
        private GroupBox groupBox2;
        private RadioButton outFolderRadioButton;
        private RadioButton outBatchlistRadioButton;
        private Button reloadButton;
        private Label label2;
        private Label resultLabel;
        private CheckBox UseAllForFilenameCheckBox;
        /// <summary>
        /// Set from outside through MainFormReference; while it is null, files are still written
        /// but none are added to the batch list.
        /// </summary>
        private MainForm mainForm;


        // Initialization
        #region Initialization

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, which owns toolTip1.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Of the grid columns only Value is editable, so users can change values
        /// but not the variable names. The range combo box is a drop-down list, while the list
        /// combo box also accepts typed text. Single simulation and the temp-folder/batch-list
        /// output are checked at start.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label3 = new Label();
            this.templateFileTextBox = new TextBox();
            this.button2 = new Button();
            this.dataGridView1 = new DataGridView();
            this.Variable = new DataGridViewTextBoxColumn();
            this.Value = new DataGridViewTextBoxColumn();
            this.Unit = new DataGridViewTextBoxColumn();
            this.Description = new DataGridViewTextBoxColumn();
            this.button1 = new Button();
            this.destFolderTextBox = new TextBox();
            this.button3 = new Button();
            this.groupBox1 = new GroupBox();
            this.suffixTextBox = new TextBox();
            this.label10 = new Label();
            this.listValuesTextBox = new TextBox();
            this.label9 = new Label();
            this.label8 = new Label();
            this.listVariableComboBox = new ComboBox();
            this.listRadioButton = new RadioButton();
            this.rangeRadioButton = new RadioButton();
            this.singleSimRadioButton = new RadioButton();
            this.RangeStepTextBox = new TextBox();
            this.label7 = new Label();
            this.RangeToTextBox = new TextBox();
            this.label6 = new Label();
            this.RangeFromTextBox = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.RangeVariableComboBox = new ComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.openFileDialog1 = new OpenFileDialog();
            this.groupBox2 = new GroupBox();
            this.outBatchlistRadioButton = new RadioButton();
            this.outFolderRadioButton = new RadioButton();
            this.reloadButton = new Button();
            this.resultLabel = new Label();
            this.UseAllForFilenameCheckBox = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 16);
            this.label3.Name = "label3";
            this.label3.Size = new Size(70, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Template file:";
            // 
            // templateFileTextBox
            // 
            this.templateFileTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.templateFileTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.templateFileTextBox.AutoCompleteSource = AutoCompleteSource.FileSystem;
            this.templateFileTextBox.Location = new Point(84, 13);
            this.templateFileTextBox.Name = "templateFileTextBox";
            this.templateFileTextBox.Size = new Size(554, 20);
            this.templateFileTextBox.TabIndex = 3;
            this.templateFileTextBox.KeyUp += new KeyEventHandler(this.templateFileTextBox_KeyUp);
            this.templateFileTextBox.Leave += new EventHandler(this.templateFileTextBox_Leave);
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new Point(644, 11);
            this.button2.Name = "button2";
            this.button2.Size = new Size(40, 23);
            this.button2.TabIndex = 9;
            this.button2.Text = "...";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.Variable,
                this.Value,
                this.Unit,
                this.Description});
            this.dataGridView1.Location = new Point(11, 61);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(736, 124);
            this.dataGridView1.TabIndex = 10;
            // 
            // Variable
            // 
            this.Variable.HeaderText = "Variable";
            this.Variable.Name = "Variable";
            this.Variable.ReadOnly = true;
            this.Variable.Width = 180;
            // 
            // Value
            // 
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            // 
            // Unit
            // 
            this.Unit.HeaderText = "Unit";
            this.Unit.Name = "Unit";
            this.Unit.ReadOnly = true;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new Point(683, 16);
            this.button1.Name = "button1";
            this.button1.Size = new Size(40, 23);
            this.button1.TabIndex = 13;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // destFolderTextBox
            // 
            this.destFolderTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.destFolderTextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.destFolderTextBox.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            this.destFolderTextBox.Location = new Point(115, 18);
            this.destFolderTextBox.Name = "destFolderTextBox";
            this.destFolderTextBox.Size = new Size(562, 20);
            this.destFolderTextBox.TabIndex = 12;
            this.destFolderTextBox.Leave += new EventHandler(this.destFolderTextBox_Leave);
            // 
            // button3
            // 
            this.button3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button3.Location = new Point(11, 410);
            this.button3.Name = "button3";
            this.button3.Size = new Size(102, 23);
            this.button3.TabIndex = 14;
            this.button3.Text = "Create input file";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            this.button3.Leave += new EventHandler(this.button3_Leave);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.suffixTextBox);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.listValuesTextBox);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.listVariableComboBox);
            this.groupBox1.Controls.Add(this.listRadioButton);
            this.groupBox1.Controls.Add(this.rangeRadioButton);
            this.groupBox1.Controls.Add(this.singleSimRadioButton);
            this.groupBox1.Controls.Add(this.RangeStepTextBox);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.RangeToTextBox);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.RangeFromTextBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.RangeVariableComboBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new Point(11, 191);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(736, 108);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sweep";
            // 
            // suffixTextBox
            // 
            this.suffixTextBox.Location = new Point(213, 18);
            this.suffixTextBox.Name = "suffixTextBox";
            this.suffixTextBox.Size = new Size(185, 20);
            this.suffixTextBox.TabIndex = 16;
            this.suffixTextBox.Text = "_modified";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(133, 21);
            this.label10.Name = "label10";
            this.label10.Size = new Size(76, 13);
            this.label10.TabIndex = 15;
            this.label10.Text = "filename suffix:";
            // 
            // listValuesTextBox
            // 
            this.listValuesTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.listValuesTextBox.Location = new Point(451, 72);
            this.listValuesTextBox.Name = "listValuesTextBox";
            this.listValuesTextBox.Size = new Size(272, 20);
            this.listValuesTextBox.TabIndex = 14;
            this.toolTip1.SetToolTip(this.listValuesTextBox, "List of comma-delimited values for the selected variable");
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(406, 75);
            this.label9.Name = "label9";
            this.label9.Size = new Size(41, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "values:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(133, 75);
            this.label8.Name = "label8";
            this.label8.Size = new Size(47, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "variable:";
            // 
            // listVariableComboBox
            // 
            this.listVariableComboBox.FormattingEnabled = true;
            this.listVariableComboBox.Location = new Point(184, 72);
            this.listVariableComboBox.Name = "listVariableComboBox";
            this.listVariableComboBox.Size = new Size(214, 21);
            this.listVariableComboBox.TabIndex = 11;
            this.listVariableComboBox.SelectedIndexChanged += new EventHandler(this.listVariableComboBox_SelectedIndexChanged);
            // 
            // listRadioButton
            // 
            this.listRadioButton.AutoSize = true;
            this.listRadioButton.Location = new Point(15, 73);
            this.listRadioButton.Name = "listRadioButton";
            this.listRadioButton.Size = new Size(87, 17);
            this.listRadioButton.TabIndex = 10;
            this.listRadioButton.Text = "List of values";
            this.listRadioButton.UseVisualStyleBackColor = true;
            this.listRadioButton.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rangeRadioButton
            // 
            this.rangeRadioButton.AutoSize = true;
            this.rangeRadioButton.Location = new Point(15, 46);
            this.rangeRadioButton.Name = "rangeRadioButton";
            this.rangeRadioButton.Size = new Size(103, 17);
            this.rangeRadioButton.TabIndex = 9;
            this.rangeRadioButton.Text = "Range of values";
            this.rangeRadioButton.UseVisualStyleBackColor = true;
            this.rangeRadioButton.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // singleSimRadioButton
            // 
            this.singleSimRadioButton.AutoSize = true;
            this.singleSimRadioButton.Checked = true;
            this.singleSimRadioButton.Location = new Point(15, 20);
            this.singleSimRadioButton.Name = "singleSimRadioButton";
            this.singleSimRadioButton.Size = new Size(103, 17);
            this.singleSimRadioButton.TabIndex = 8;
            this.singleSimRadioButton.TabStop = true;
            this.singleSimRadioButton.Text = "Single simulation";
            this.singleSimRadioButton.UseVisualStyleBackColor = true;
            this.singleSimRadioButton.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // RangeStepTextBox
            // 
            this.RangeStepTextBox.Location = new Point(653, 46);
            this.RangeStepTextBox.Name = "RangeStepTextBox";
            this.RangeStepTextBox.Size = new Size(70, 20);
            this.RangeStepTextBox.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(619, 48);
            this.label7.Name = "label7";
            this.label7.Size = new Size(30, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "step:";
            // 
            // RangeToTextBox
            // 
            this.RangeToTextBox.Location = new Point(541, 46);
            this.RangeToTextBox.Name = "RangeToTextBox";
            this.RangeToTextBox.Size = new Size(70, 20);
            this.RangeToTextBox.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(518, 48);
            this.label6.Name = "label6";
            this.label6.Size = new Size(19, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "to:";
            // 
            // RangeFromTextBox
            // 
            this.RangeFromTextBox.Location = new Point(440, 46);
            this.RangeFromTextBox.Name = "RangeFromTextBox";
            this.RangeFromTextBox.Size = new Size(70, 20);
            this.RangeFromTextBox.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(406, 48);
            this.label5.Name = "label5";
            this.label5.Size = new Size(30, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "from:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(133, 48);
            this.label4.Name = "label4";
            this.label4.Size = new Size(47, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "variable:";
            // 
            // RangeVariableComboBox
            // 
            this.RangeVariableComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.RangeVariableComboBox.FormattingEnabled = true;
            this.RangeVariableComboBox.Location = new Point(184, 46);
            this.RangeVariableComboBox.Name = "RangeVariableComboBox";
            this.RangeVariableComboBox.Size = new Size(214, 21);
            this.RangeVariableComboBox.TabIndex = 0;
            this.RangeVariableComboBox.SelectedIndexChanged += new EventHandler(this.RangeVariableComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = SystemColors.ControlDarkDark;
            this.label2.Location = new Point(629, 92);
            this.label2.Name = "label2";
            this.label2.Size = new Size(98, 12);
            this.label2.TabIndex = 17;
            this.label2.Text = "(delimited by commas)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 46);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Variables:";
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Choose simulation output folder:";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "tmplt";
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Input files|*.in;*.tmplt;*.xml|All files|*.*";
            this.openFileDialog1.Title = "Open input file";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.UseAllForFilenameCheckBox);
            this.groupBox2.Controls.Add(this.outBatchlistRadioButton);
            this.groupBox2.Controls.Add(this.outFolderRadioButton);
            this.groupBox2.Controls.Add(this.destFolderTextBox);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Location = new Point(11, 305);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(736, 99);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Output";
            // 
            // outBatchlistRadioButton
            // 
            this.outBatchlistRadioButton.AutoSize = true;
            this.outBatchlistRadioButton.Checked = true;
            this.outBatchlistRadioButton.Location = new Point(15, 44);
            this.outBatchlistRadioButton.Name = "outBatchlistRadioButton";
            this.outBatchlistRadioButton.Size = new Size(239, 17);
            this.outBatchlistRadioButton.TabIndex = 18;
            this.outBatchlistRadioButton.TabStop = true;
            this.outBatchlistRadioButton.Text = "Save to temporary folder and add to batch list";
            this.outBatchlistRadioButton.UseVisualStyleBackColor = true;
            // 
            // outFolderRadioButton
            // 
            this.outFolderRadioButton.AutoSize = true;
            this.outFolderRadioButton.Location = new Point(15, 20);
            this.outFolderRadioButton.Name = "outFolderRadioButton";
            this.outFolderRadioButton.Size = new Size(94, 17);
            this.outFolderRadioButton.TabIndex = 17;
            this.outFolderRadioButton.Text = "Save to folder:";
            this.outFolderRadioButton.UseVisualStyleBackColor = true;
            // 
            // reloadButton
            // 
            this.reloadButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.reloadButton.Location = new Point(694, 11);
            this.reloadButton.Name = "reloadButton";
            this.reloadButton.Size = new Size(53, 23);
            this.reloadButton.TabIndex = 19;
            this.reloadButton.Text = "Reload";
            this.reloadButton.UseVisualStyleBackColor = true;
            this.reloadButton.Click += new EventHandler(this.reloadButton_Click);
            // 
            // resultLabel
            // 
            this.resultLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.resultLabel.AutoSize = true;
            this.resultLabel.Location = new Point(123, 415);
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Size = new Size(58, 13);
            this.resultLabel.TabIndex = 20;
            this.resultLabel.Text = "resultLabel";
            // 
            // UseAllForFilenameCheckBox
            // 
            this.UseAllForFilenameCheckBox.AutoSize = true;
            this.UseAllForFilenameCheckBox.Location = new Point(15, 75);
            this.UseAllForFilenameCheckBox.Name = "UseAllForFilenameCheckBox";
            this.UseAllForFilenameCheckBox.Size = new Size(214, 17);
            this.UseAllForFilenameCheckBox.TabIndex = 19;
            this.UseAllForFilenameCheckBox.Text = "Include all modified variables in filename";
            this.UseAllForFilenameCheckBox.UseVisualStyleBackColor = true;
            // 
            // TemplateControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.resultLabel);
            this.Controls.Add(this.reloadButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.templateFileTextBox);
            this.Controls.Add(this.label3);
            this.MinimumSize = new Size(240, 340);
            this.Name = "TemplateControl";
            this.Size = new Size(760, 441);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public TemplateControl()
        {
            this.InitializeComponent();


            // Calls the radio handler once so button text and enabled fields match the default
            // single-simulation choice before any click.
            this.radioButton_CheckedChanged(this, EventArgs.Empty);
            this.dataGridView1.RowCount = 0;
            // Disables the create button until a template loads successfully.
            this.TemplateLoaded = false;
            this.resultLabel.Text = "";

            // if a template file exists, open it directly
            this.templateFileTextBox.Text = Properties.Settings.Default.TemplateFile;
            // Loading can show an error box from inside the constructor if the saved file exists
            // but cannot be parsed.
            if (File.Exists(this.templateFileTextBox.Text))
            {
                this.LoadTemplateFile();
            }

            // if the destination directory (output folder) does not exist, fall back to the editor file's folder
            this.destFolderTextBox.Text = Properties.Settings.Default.TemplateDestFolder;
            // When the saved output folder is missing, the editor file's folder is used instead
            // and written back to the settings.
            if (!System.IO.Directory.Exists(this.destFolderTextBox.Text))
            {
                try
                {
                    // GetDirectoryName can throw on a malformed path; the empty catch then leaves
                    // the missing folder text in place.
                    this.destFolderTextBox.Text = Path.GetDirectoryName(Properties.Settings.Default.EditorFileName);
                    Properties.Settings.Default.TemplateDestFolder = this.destFolderTextBox.Text;
                }
                catch
                {
                }
            }  
        }

        public MainForm MainFormReference
        {
            get { return mainForm; }
            set { mainForm = value; }
        }
        #endregion

        /// <summary>
        /// Holds the parsed template and also collects grid edits and sweep values before each
        /// save, so its values change with every create click.
        /// </summary>
        private TemplateFile template;

        private bool templateLoaded;
        /// <summary>
        /// Setter keeps the create button's Enabled state tied to whether a template is loaded.
        /// </summary>
        private bool TemplateLoaded
        {
            get { return templateLoaded; }
            set
            {
                templateLoaded = value;
                this.button3.Enabled = templateLoaded;
            }
        }

        /// <summary>
        /// Shared by all three sweep radio buttons; it runs for both the button that is checked and
        /// the one that is unchecked, and re-reads every Checked state each time.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.singleSimRadioButton.Checked)
            {
                this.button3.Text = "Create input file";
            }
            else
            {
                this.button3.Text = "Create input files";                
            }
            // The suffix is only used for a single file; range and list files get the variable
            // name and value in their names instead.
            this.suffixTextBox.Enabled = this.singleSimRadioButton.Checked;
            this.RangeVariableComboBox.Enabled = this.rangeRadioButton.Checked;
            this.RangeFromTextBox.Enabled = this.rangeRadioButton.Checked;
            this.RangeToTextBox.Enabled = this.rangeRadioButton.Checked;
            this.RangeStepTextBox.Enabled = this.rangeRadioButton.Checked;
            this.listVariableComboBox.Enabled = this.listRadioButton.Checked;
            this.listValuesTextBox.Enabled = this.listRadioButton.Checked;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                // GetDirectoryName throws on paths with invalid characters; the catch then starts
                // the dialog in the editor file's folder.
                if (Directory.Exists(Path.GetDirectoryName(this.templateFileTextBox.Text)))
                {
                    this.openFileDialog1.InitialDirectory = Path.GetDirectoryName(this.templateFileTextBox.Text);
                }
            }
            catch
            {
                try
                {
                    this.openFileDialog1.InitialDirectory = Path.GetDirectoryName(Properties.Settings.Default.EditorFileName);
                }
                catch
                {
                }
            }

            // Clears the designer's default "openFileDialog1" name so the dialog opens with an
            // empty file field.
            this.openFileDialog1.FileName = "";
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.templateFileTextBox.Text = this.openFileDialog1.FileName;
                this.LoadTemplateFile();
            }            
        }

        private void templateFileTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Return loads the typed path the same way as leaving the box.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                this.templateFileTextBox_Leave(sender, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Loads the typed file only when it names a different file than the one loaded; otherwise
        /// unsaved grid edits would be lost.
        /// </summary>
        private void templateFileTextBox_Leave(object sender, EventArgs e)
        {
            // The template already loaded keeps its grid edits; the Reload button reads it again.
            if (this.template != null && this.template.TemplateFilename == this.templateFileTextBox.Text) return;
            if (File.Exists(this.templateFileTextBox.Text))
            {
                this.LoadTemplateFile();
            }
            else
            {
                // A path that does not exist is reverted to the last path stored in the settings.
                this.templateFileTextBox.Text = Properties.Settings.Default.TemplateFile;
            }
        }

        /// <summary>
        /// Rereads the file even when its name is unchanged, discarding grid edits.
        /// </summary>
        private void reloadButton_Click(object sender, EventArgs e)
        {
            this.LoadTemplateFile();
        }

        /// <summary>
        /// Rebuilds the grid and both combo boxes from the file. Any exception leaves no template
        /// and the create button disabled, even if the grid was already partly filled.
        /// </summary>
        private void LoadTemplateFile()
        {
            try
            {
                // The whole file is read once for the version check, and TemplateFile is then
                // built from the same path with a flag for whether that check gave nn3.
                this.template = new TemplateFile(this.templateFileTextBox.Text, !(TheExecuter.GetPelrerelVersion(File.ReadAllText(this.templateFileTextBox.Text)) == InputFileType.nn3));
                this.dataGridView1.RowCount = 0;

                // store index of selected variable
                int selectedRangeVariableIndex = this.template.VariableIndex(this.RangeVariableComboBox.Text);
                int selectedListVariableIndex = this.template.VariableIndex(this.listVariableComboBox.Text);

                //empty both combo-boxes
                this.RangeVariableComboBox.Items.Clear();
                this.listVariableComboBox.Items.Clear();
                this.RangeVariableComboBox.Text = "";
                this.listVariableComboBox.Text = "";
                                
                // Grid rows cover only variables with ShowInUI set, so row numbers and template
                // indices differ.
                this.dataGridView1.RowCount = this.template.VisibleVariableCount;

                // i counts grid rows and j counts template variables; grid row i always belongs to
                // the i-th visible variable, which is the mapping button3_Click depends on.
                int i = 0;
                for (int j = 0; j < this.template.VariableCount; j++)
                {                
                    if (this.template.ShowInUI[j])
                    {
                        DataGridViewRow r = this.dataGridView1.Rows[i];

                        if (this.template.HighlightInUI[j])
                        {
                            // Highlighted variables get a yellow row.
                            r.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                        }

                        r.Cells[this.Variable.Name].Value = this.template.Variable[j];
                        r.Cells[this.Value.Name].Value = this.template.Value[j];      
                        r.Cells[this.Unit.Name].Value = this.template.Unit[j];     
                        r.Cells[this.Description.Name].Value = this.template.Description[j];     

                        i++;

                        // Only Float and Integer variables can be swept over a range; every
                        // visible variable can be used for a list.
                        if (this.template.ValueType[j] == InputFileValueType.Float || this.template.ValueType[j] == InputFileValueType.Integer)
                        {
                            this.RangeVariableComboBox.Items.Add(this.template.Variable[j]);
                           
                            if (selectedRangeVariableIndex == j)
                            {
                                // Setting SelectedIndex raises SelectedIndexChanged, which fills
                                // the range fields only when TemplateLoaded is already true, that
                                // is on a reload and not on the first load.
                                this.RangeVariableComboBox.SelectedIndex = this.RangeVariableComboBox.Items.Count - 1;
                            }
                        }
                        
                        this.listVariableComboBox.Items.Add(this.template.Variable[j]);

                        if (selectedListVariableIndex == j)
                        {
                            this.listVariableComboBox.SelectedIndex = this.listVariableComboBox.Items.Count - 1;
                        }                        
                    }
                }

                // Only set after every row is filled, so the selection handlers above stay
                // inactive during a first load.
                this.TemplateLoaded = true;

                // The path is stored in the settings only after a successful load.
                Properties.Settings.Default.TemplateFile = this.templateFileTextBox.Text;
            }
            catch (Exception ex)
            {
                this.template = null;
                this.TemplateLoaded = false;
                MessageBox.Show(ex.Message, "Can't read template file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fills From/To/Step from the variable's default range, or from its current value when it
        /// has none.
        /// </summary>
        private void RangeVariableComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.TemplateLoaded)
            {
                return;
            }

            int varIndex = this.template.VariableIndex(this.RangeVariableComboBox.Text);
            if (varIndex >= 0)
            {                
                if (template.DefaultRangeOfValues[varIndex] != "")
                {
                    // "?" stays in any field that the default range does not name, and later fails
                    // number parsing when files are created.
                    this.RangeFromTextBox.Text = "?";
                    this.RangeToTextBox.Text = "?";
                    this.RangeStepTextBox.Text = "?";

                    char[] delimiters = { ',' };                    
                    // The default range is comma-separated key=value pairs with case-insensitive
                    // keys. For example, "From=1, To=5, Step=0.5" fills 1, 5 and 0.5.
                    string[] options = this.template.DefaultRangeOfValues[varIndex].Split(delimiters);

                    foreach (string option in options)
                    {
                        // Only leading spaces are trimmed before the key test; the value part is
                        // trimmed after the prefix is cut off.
                        string splitString = option.TrimStart();

                        if (splitString.StartsWith("From=", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.RangeFromTextBox.Text = splitString.Substring(5).Trim();
                        }
                        else if (splitString.StartsWith("To=", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.RangeToTextBox.Text = splitString.Substring(3).Trim();
                        }
                        else if (splitString.StartsWith("Step=", StringComparison.InvariantCultureIgnoreCase))
                        {
                            this.RangeStepTextBox.Text = splitString.Substring(5).Trim();
                        }
                    }
                }
                else
                {
                    // With no default range, From and To both equal the current value and Step is
                    // left empty; it must be filled in before range files can be created.
                    this.RangeFromTextBox.Text = template.Value[varIndex];
                    this.RangeToTextBox.Text = template.Value[varIndex];
                    this.RangeStepTextBox.Text = "";
                }   
            }
        }

        /// <summary>
        /// Fills the values box with the default list when one exists, otherwise with the current
        /// value, which gives one file.
        /// </summary>
        private void listVariableComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.TemplateLoaded)
            {
                return;
            }

            int varIndex = this.template.VariableIndex(this.listVariableComboBox.Text);
            if (varIndex >= 0)
            {
                if (template.DefaultListOfValues[varIndex] != "")
                {
                    this.listValuesTextBox.Text = template.DefaultListOfValues[varIndex];
                }
                else
                {
                    this.listValuesTextBox.Text = template.Value[varIndex];
                }
            }
        }

        /// <summary>
        /// Starts the folder browser at the current folder and stores the chosen folder in the
        /// settings.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.SelectedPath = this.destFolderTextBox.Text;
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.destFolderTextBox.Text = this.folderBrowserDialog1.SelectedPath;
                Properties.Settings.Default.TemplateDestFolder = this.destFolderTextBox.Text;
            }
        }

        /// <summary>
        /// Accepts a typed folder only if it exists; otherwise the text reverts to the stored
        /// folder.
        /// </summary>
        private void destFolderTextBox_Leave(object sender, EventArgs e)
        {
            if (System.IO.Directory.Exists(this.destFolderTextBox.Text))
            {
                Properties.Settings.Default.TemplateDestFolder = this.destFolderTextBox.Text;
            }
            else
            {
                this.destFolderTextBox.Text = Properties.Settings.Default.TemplateDestFolder;
            }
        }

        /// <summary>
        /// Writes the files for the chosen sweep mode and reports the count in resultLabel. Any
        /// exception, including the validation errors thrown below, is shown as one error box, and
        /// files saved before the error are kept.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            int numFilesCreated = 0;
            try
            {
                // first, update our template object with modified variable values
                string filenameBase = Path.GetFileNameWithoutExtension(this.template.TemplateFilename);
                // The extension includes its dot, e.g. ".in", so it can be appended directly.
                string fileExtension = Path.GetExtension(this.template.TemplateFilename);
                
                // j walks grid rows in step with the visible template variables, matching the fill
                // order in LoadTemplateFile.
                int j = 0;
                for (int i = 0; i < this.template.VariableCount; i++)
                {                
                    if (this.template.ShowInUI[i])
                    {
                        // A grid cell with a null Value makes ToString throw, which ends up in the
                        // catch below.
                        this.template.Value[i] = this.dataGridView1.Rows[j].Cells[this.Value.Name].Value.ToString().Trim();

                        if (this.UseAllForFilenameCheckBox.Checked)
                        {
                            // With the checkbox on, each visible variable whose value differs from
                            // its default adds "_Name_Value" to the base name. The swept variable
                            // is left out, because its name and value are appended per file
                            // anyway.
                            if (this.template.Value[i] != this.template.DefaultValue[i])
                            {
                                // do not add to filename if range or list
                                if (this.rangeRadioButton.Checked && this.template.Variable[i] == this.RangeVariableComboBox.Text)
                                {
                                    ;
                                }
                                else if (this.listRadioButton.Checked && this.template.Variable[i] == this.listVariableComboBox.Text)
                                {
                                    ;
                                }
                                else
                                {
                                    filenameBase += '_' + this.template.Variable[i] + '_' + this.template.Value[i];
                                }
                            }
                        }

                        j++;
                    }
                }
                
            
                // create file
                string destFolder;
                if (this.outFolderRadioButton.Checked)
                {
                    destFolder = this.destFolderTextBox.Text;
                }
                else
                {
                    // The batch-list option writes to the user's temp folder instead of the chosen
                    // folder.
                    destFolder = Path.GetTempPath();
                }
                

                if (this.singleSimRadioButton.Checked)
                {
                    // single file version

                    string destFilename = Path.Combine(destFolder, filenameBase + this.suffixTextBox.Text.TrimEnd() + fileExtension);

                    // Name is base + suffix + extension; with the default suffix, "model.in"
                    // becomes "model_modified.in".
                    this.template.Save(destFilename);
                    numFilesCreated++;

                    // Files are only added to the batch list when they go to the temp folder and a
                    // main form is attached.
                    if (!this.outFolderRadioButton.Checked && this.mainForm != null)
                    {
                        this.mainForm.AddFileToBatchList(destFilename);
                    }
                }
                else if (this.rangeRadioButton.Checked)
                {
                    // range of values version

                    if (this.RangeVariableComboBox.SelectedIndex < 0)
                    {
                        throw new Exception("No variable selected for range of values.");
                    }

                    int rangeVariableIndex = this.template.VariableIndex(this.RangeVariableComboBox.Text);

                    // Integer variables must have integer From, To and Step, so a value like 1.5
                    // is rejected before the double parse below.
                    if (this.template.ValueType[rangeVariableIndex] == InputFileValueType.Integer)
                    {
                        int tmp;

                        if (!Int32.TryParse(this.RangeFromTextBox.Text, out tmp))
                        {
                            throw new Exception("'From' is not an integer value.");
                        }

                        if (!Int32.TryParse(this.RangeToTextBox.Text, out tmp))
                        {
                            throw new Exception("'To' is not an integer value.");
                        }

                        if (!Int32.TryParse(this.RangeStepTextBox.Text, out tmp))
                        {
                            throw new Exception("Step width is not an integer value.");
                        }
                    }

                    // Double.TryParse uses the current culture, so the decimal separator follows
                    // the system setting.
                    double rangeFrom, rangeTo, rangeStep;
                    if (!Double.TryParse(this.RangeFromTextBox.Text, out rangeFrom))
                    {
                        throw new Exception("'From' is not a numerical value.");
                    }

                    if (!Double.TryParse(this.RangeToTextBox.Text, out rangeTo))
                    {
                        throw new Exception("'To' is not a numerical value.");
                    }

                    if (!Double.TryParse(this.RangeStepTextBox.Text, out rangeStep))
                    {
                        throw new Exception("Step width is not a numerical value.");
                    }

                    if (rangeStep == 0.0)
                    {
                        throw new Exception("Step width must not be zero.");
                    }

                    // create output files
                    rangeStep = Math.Abs(rangeStep);
                    // The step's sign is set by direction: from 10 to 0 with step 2 becomes step
                    // -2.
                    if (rangeFrom > rangeTo)
                    {
                        rangeStep = -rangeStep;
                    }

                    // This count only decides whether to ask for confirmation above 200 files.
                    int numFiles = (int)Math.Ceiling((rangeTo - rangeFrom) / rangeStep);
                    if (numFiles > 200)
                    {
                        if (MessageBox.Show(numFiles.ToString() + " input files are going to be created." + Environment.NewLine + Environment.NewLine
                            + "Are you sure you want to do this?", "Confirm large number of input files", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return;
                        }                        
                    }

                    // tolerance relative to the step width, so that rounding errors do not drop the last value
                    double tolerance = Math.Abs(rangeStep) * 1e-9;

                    double value;
                    // Multiplying by the step's sign lets one test work both ways. From 0 to 1
                    // step 0.25 yields 0, 0.25, 0.5, 0.75 and 1; from 10 to 0 step -2 yields 10,
                    // 8, …, 0.
                    for (value = rangeFrom; (value - rangeTo) * Math.Sign(rangeStep) <= tolerance; value += rangeStep)
                    {
                        if (this.template.ValueType[rangeVariableIndex] == InputFileValueType.Integer)
                        {
                            // Math.Round uses banker's rounding by default, but values built from
                            // integer From and Step are already whole.
                            this.template.Value[rangeVariableIndex] = ((int)Math.Round(value)).ToString();
                        }
                        else
                        {
                            // Floats are written in scientific form with at least one decimal
                            // digit, e.g. 0.25 gives "2.5E-1" and 1 gives "1.0E0".
                            this.template.Value[rangeVariableIndex] = value.ToString("0.0######E0");
                        }
                        // For base "model", variable "T" and value "2.5E-1" this gives
                        // "model_T_2.5E-1.in". Values that format alike would give the same name,
                        // and the later save overwrites the earlier one.
                        string destFilename = Path.Combine(destFolder, filenameBase + "_" + this.template.Variable[rangeVariableIndex] + "_" + this.template.Value[rangeVariableIndex] + fileExtension);
                        this.template.Save(destFilename);
                        numFilesCreated++;

                        if (!this.outFolderRadioButton.Checked && this.mainForm != null)
                        {
                            this.mainForm.AddFileToBatchList(destFilename);
                        }
                    }
                }
                else
                {
                    // list of values version

                    if (this.listVariableComboBox.SelectedIndex < 0)
                    {
                        throw new Exception("No variable selected for list of values.");
                    }

                    int listVariableIndex = this.template.VariableIndex(this.listVariableComboBox.Text);
                    
                    char[] delimiters = {','};
                    // Empty entries are dropped and whitespace-only ones are skipped after
                    // trimming, so "1, 2,,3 " gives three files.
                    string[] values = this.listValuesTextBox.Text.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    
                    foreach (string listValue in values)
                    {
                        string trimmedValue = listValue.Trim();
                        if (trimmedValue != "")
                        {
                            // The swept value stays in the template after the loop, until the next
                            // click copies the grid values back.
                            this.template.Value[listVariableIndex] = trimmedValue;

                            string destFilename = Path.Combine(destFolder, filenameBase + "_" + this.template.Variable[listVariableIndex] + "_" + this.template.Value[listVariableIndex] + fileExtension);
                            this.template.Save(destFilename);
                            numFilesCreated++;

                            if (!this.outFolderRadioButton.Checked && this.mainForm != null)
                            {
                                this.mainForm.AddFileToBatchList(destFilename);
                            }
                        }
                    }
                }

                // Zero files is possible, e.g. a list with only commas or a range whose From lies
                // beyond To in the step's direction.
                if (numFilesCreated == 0) 
                {
                    this.resultLabel.Text = "No input files created.";             
                }
                else if (numFilesCreated == 1) 
                {
                    this.resultLabel.Text = "1 input file created.";             
                }
                else
                {
                    this.resultLabel.Text = numFilesCreated.ToString() + " input files created.";             
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Can't create input files", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears the result message once focus moves away from the create button.
        /// </summary>
        private void button3_Leave(object sender, EventArgs e)
        {
            this.resultLabel.Text = "";
        }

    }
}
