using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace evtalio
{
    /// <summary>
    /// UserControl to be used in tab of TabControl Main Window.
    /// Shows content of arbitrary text file in RichTextBox.
    /// </summary>
    public class ViewTextControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private RichTextBox richTextBox1;
        private Label label1;

        /// <summary>
        /// Font of text shown in RichTextBox
        /// </summary>
        public Font TextFont { get { return richTextBox1.Font; } set { richTextBox1.Font = value; } }
        /// <summary>
        /// Message shown to user.
        /// </summary>
        public string Message { get { return label1.Text; } set { label1.Text = value; } } 
        
        /// <summary>
        /// Constructor
        /// </summary>
        public ViewTextControl()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Read text file into RichTextBox and display it.
        /// </summary>
        /// <param name="filename">File name of text file.</param>
        /// <param name="type">Type of data.</param>
        public void UpdateText(string filename, TextFileType type)
        {
            // set initial settings
            richTextBox1.Clear();
            // Every call starts from the same state: no wrapping, black text and a hidden message
            // panel, whatever the previous file type set.
            richTextBox1.WordWrap = false;
            richTextBox1.SelectAll();
            richTextBox1.SelectionColor = Color.Black;
            // Only the Binary and Error cases show the message panel again.
            panel1.Visible = false; // message panel is not visible 

            // try to open file
            try
            {
                switch (type)
                {
                    case TextFileType.TextFile:
                        {
                            // The plain-text, input, log and data types are all loaded the same
                            // way as unformatted text.
                            richTextBox1.LoadFile(filename, RichTextBoxStreamType.PlainText);
                            break;
                        }
                    case TextFileType.InputFile:
                        {
                            richTextBox1.LoadFile(filename, RichTextBoxStreamType.PlainText);
                            break;
                        }
                    case TextFileType.LogFile:
                        {
                            richTextBox1.LoadFile(filename, RichTextBoxStreamType.PlainText);
                            break;
                        }
                    case TextFileType.DataFile:
                        {
                            richTextBox1.LoadFile(filename, RichTextBoxStreamType.PlainText);
                            break;
                        }
                    case TextFileType.Binary: // raw binary file
                        {
                            // The label colour is set on each call because the Error case leaves
                            // it red.
                            label1.ForeColor = Color.Black;
                            label1.Text = "This is a raw binary file. Most likely it contains intermediate results to be read in again.";
                            panel1.Visible = true; // make message visible
                            // Binary content has no useful line structure, so wrapping is turned
                            // on to keep it within the view.
                            richTextBox1.WordWrap = true;
                            // ReadAllText decodes the bytes as text, so what is shown is the
                            // decoded characters rather than a byte-exact dump.
                            StringBuilder sb = new StringBuilder(System.IO.File.ReadAllText(filename));
                            for (int i = 0; i < sb.Length; i++)
                            {
                                // Every control character below 32, including line breaks, is
                                // shown as a dot.
                                if (sb[i] < 32) sb[i] = '.'; // Backspaces and other special chars might crash the RTF rendering in .NET
                            }
                            richTextBox1.Text = sb.ToString();
                            break;
                        }
                    case TextFileType.Error: // no file
                        {
                            // The message text is not set here, so the caller must set Message
                            // before using this type.
                            label1.ForeColor = Color.Red;
                            panel1.Visible = true; // make message visible
                            richTextBox1.LoadFile(filename, RichTextBoxStreamType.PlainText);
                            break;
                        }
                }
            }
            // file could not be opened
            catch (Exception ex)
            {
                // Any failure while opening or filling the view, including an unknown path, is
                // shown in the text area instead of being thrown.
                richTextBox1.Text = "Can't read file " + filename + ": " + ex.Message;
            }
        }

        /// <summary>
        /// Event that is triggered when button is clicked.
        /// </summary>
        public event SwitchToGraphEventHandler SwitchToGraph;
        /// <summary>
        /// Forwards the click as SwitchToGraph; nothing happens when no handler is attached.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (SwitchToGraph != null)
                SwitchToGraph(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clean up
        /// </summary>
        /// <param name="disposing">true if disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) if (components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(150, 33);
            this.panel1.TabIndex = 2;
            // 
            // richTextBox1
            // 
            this.richTextBox1.DetectUrls = false;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 33);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(150, 117);
            this.richTextBox1.TabIndex = 3;
            this.richTextBox1.Text = "";
            this.richTextBox1.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // ViewTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.panel1);
            this.Name = "ViewTextControl";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
