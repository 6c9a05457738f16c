namespace evtalio
{
    partial class RunControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.outputLogTextBox = new System.Windows.Forms.RichTextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.batchListControl1 = new evtalio.BatchListControl();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // outputLogTextBox
            // 
            this.outputLogTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.outputLogTextBox.DetectUrls = false;
            this.outputLogTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputLogTextBox.HideSelection = false;
            this.outputLogTextBox.Location = new System.Drawing.Point(0, 1);
            this.outputLogTextBox.Name = "outputLogTextBox";
            this.outputLogTextBox.ReadOnly = true;
            this.outputLogTextBox.Size = new System.Drawing.Size(627, 221);
            this.outputLogTextBox.TabIndex = 0;
            this.outputLogTextBox.Text = "";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "in";
            this.openFileDialog1.Filter = "Input files|*.in;*.tmplt;*.xml|All files|*.*";
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "Add input files to batch list";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel1,
            this.StatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 455);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(627, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatusLabel1
            // 
            this.StatusLabel1.Name = "StatusLabel1";
            this.StatusLabel1.Size = new System.Drawing.Size(26, 17);
            this.StatusLabel1.Text = "idle";
            this.StatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusLabel2
            // 
            this.StatusLabel2.Name = "StatusLabel2";
            this.StatusLabel2.Size = new System.Drawing.Size(0, 17);
            this.StatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.batchListControl1);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.outputLogTextBox);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.splitContainer1.Size = new System.Drawing.Size(627, 455);
            this.splitContainer1.SplitterDistance = 227;
            this.splitContainer1.TabIndex = 5;
            // 
            // batchListControl1
            // 
            this.batchListControl1.CurrentRow = -1;
            this.batchListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.batchListControl1.Location = new System.Drawing.Point(0, 4);
            this.batchListControl1.Name = "batchListControl1";
            this.batchListControl1.Protect = false;
            this.batchListControl1.Size = new System.Drawing.Size(627, 222);
            this.batchListControl1.TabIndex = 3;
            this.batchListControl1.RowCountChanged += new evtalio.RowCountChangedEventHandler(this.batchListControl1_RowCountChanged);
            this.batchListControl1.CurrentRowChanged += new evtalio.CurrentRowChangedEventHandler(this.batchListControl1_CurrentRowChanged);
            // 
            // RunControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "RunControl";
            this.Size = new System.Drawing.Size(627, 477);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public BatchListControl batchListControl1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.RichTextBox outputLogTextBox;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel2;
    }
}
