using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace evtalio
{
  /// <summary>
  /// EditorControl is a custom control which implements a simple text editor 
  /// for use with pelrerel input files.
  /// </summary>
  public class EditorControl : UserControl
  {
    #region Variables

    private string fileName = "";
    /// <summary>A reference to our MainForm</summary>
    private MainForm mainForm;
    /// <summary>The current FileName in C# notation (using slashes instead of backslashes)</summary>
    public string FileName { 
      get { return fileName; }
      set { fileName = value; }
    }
    /// <summary>The event handler for changes of the FileName</summary>
    public event FileNameChangedEventHandler FileNameChanged;
    /// <summary>The number of matches of the Find string. -2 if "last find" button enable, -1 if unknown</summary>
    private int matches = -1;
    /// <summary>The search string (Find string) in the FindTextBox or from settings</summary>
    private string find = "";

    /// <summary>The reference to our MainForm.</summary>
    public MainForm MainFormReference
    {
      get { return mainForm; }
      set { mainForm = value;
        // Handlers return early while mainForm is null. Setting the form pushes the current state
        // to it at once.
        richTextBox1_SelectionChanged(this, EventArgs.Empty);
        UpdateFindButtons();
      }
    }
    /// <summary>Buffer for the help strings</summary>
    private string ContextHelpString = "";
    /// <summary>The "Find next" button.</summary>
    private ToolStripMenuItem findNextMenuItem;
    /// <summary>The "Find next" button.</summary>
    public ToolStripMenuItem FindNextMenuItem
    {
      get { return findNextMenuItem; }
      set { findNextMenuItem = value; }
    }
    /// <summary>The "Find previous" button.</summary>
    private ToolStripMenuItem findPreviousMenuItem;
    /// <summary>The "Find previous" button.</summary>
    public ToolStripMenuItem FindPreviousMenuItem
    {
      get { return findPreviousMenuItem; }
      set { findPreviousMenuItem = value; }
    }
    /// <summary>
    /// Indicates whether the Text changed since it was last parsed or saved
    /// </summary>
    public bool Modified
    {
      get { return richTextBox1.Modified; }
      set { richTextBox1.Modified = value; }
    }
    /// <summary>
    /// Editor font
    /// </summary>
    public Font EditorFont
    {
      get { return richTextBox1.Font; }
      set
      {
        // Restoring Modified keeps a font change from counting as an edit.
        bool Modified = richTextBox1.Modified;
        richTextBox1.Font = value;
        richTextBox1.Modified = Modified;
        SyntaxHighlighting();
      }
    }

    /// <summary>
    /// flag for avoiding dead locks (if =true then no screen updates)
    /// </summary>
    private bool updating;

    /// <summary>
    /// The input file type of the current text.
    /// </summary>
    private InputFileType version;

    /// <summary>
    /// The context sensitive help dictionary.
    /// </summary>
    Dictionary<string, string> ContextHelpItems;

    #endregion

    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel CursorPosLabel;
    private System.Windows.Forms.ToolStripStatusLabel ModifiedLabel;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private System.Windows.Forms.ToolStripStatusLabel pelrerelVersionLabel;
    private System.Windows.Forms.ToolStripStatusLabel MessageLabel;
    internal System.Windows.Forms.RichTextBox richTextBox1;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem ContextMenuHelpMenuItem;
    private System.IO.FileSystemWatcher fileSystemWatcher1;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.CursorPosLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.ModifiedLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.pelrerelVersionLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.MessageLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.richTextBox1 = new System.Windows.Forms.RichTextBox();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ContextMenuHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
      this.statusStrip1.SuspendLayout();
      this.contextMenuStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
      this.SuspendLayout();
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CursorPosLabel,
            this.ModifiedLabel,
            this.pelrerelVersionLabel,
            this.MessageLabel});
      this.statusStrip1.Location = new System.Drawing.Point(0, 338);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Size = new System.Drawing.Size(597, 22);
      this.statusStrip1.TabIndex = 0;
      this.statusStrip1.Text = "statusStrip1";
      // 
      // CursorPosLabel
      // 
      this.CursorPosLabel.AutoSize = false;
      this.CursorPosLabel.Name = "CursorPosLabel";
      this.CursorPosLabel.Size = new System.Drawing.Size(100, 17);
      this.CursorPosLabel.Text = "1:1";
      this.CursorPosLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ModifiedLabel
      // 
      this.ModifiedLabel.AutoSize = false;
      this.ModifiedLabel.Name = "ModifiedLabel";
      this.ModifiedLabel.Size = new System.Drawing.Size(60, 17);
      // 
      // pelrerelVersionLabel
      // 
      this.pelrerelVersionLabel.AutoSize = false;
      this.pelrerelVersionLabel.Name = "pelrerelVersionLabel";
      this.pelrerelVersionLabel.Size = new System.Drawing.Size(190, 17);
      this.pelrerelVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // MessageLabel
      // 
      this.MessageLabel.Name = "MessageLabel";
      this.MessageLabel.Size = new System.Drawing.Size(118, 17);
      this.MessageLabel.Text = "toolStripStatusLabel1";
      this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // richTextBox1
      // 
      this.richTextBox1.AcceptsTab = true;
      this.richTextBox1.ContextMenuStrip = this.contextMenuStrip1;
      this.richTextBox1.DetectUrls = false;
      this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.richTextBox1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.richTextBox1.HideSelection = false;
      this.richTextBox1.Location = new System.Drawing.Point(0, 0);
      this.richTextBox1.Name = "richTextBox1";
      this.richTextBox1.Size = new System.Drawing.Size(597, 338);
      this.richTextBox1.TabIndex = 2;
      this.richTextBox1.Text = "";
      this.richTextBox1.WordWrap = false;
      this.richTextBox1.SelectionChanged += new System.EventHandler(this.richTextBox1_SelectionChanged);
      this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
      this.richTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBox1_KeyPress);
      this.richTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseDown);
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuHelpMenuItem});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new System.Drawing.Size(137, 26);
      // 
      // ContextMenuHelpMenuItem
      // 
      this.ContextMenuHelpMenuItem.Name = "ContextMenuHelpMenuItem";
      this.ContextMenuHelpMenuItem.Size = new System.Drawing.Size(136, 22);
      this.ContextMenuHelpMenuItem.Text = "Help on ...";
      this.ContextMenuHelpMenuItem.Click += new System.EventHandler(this.ContextMenuHelpMenuItem_Click);
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.DefaultExt = "in";
      this.openFileDialog1.FileName = "openFileDialog1";
      this.openFileDialog1.Filter = "Input files|*.in;*.tmplt;*.xml|All files|*.*";
      this.openFileDialog1.Title = "Open input file";
      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.DefaultExt = "in";
      this.saveFileDialog1.Filter = "Input files|*.in;*.tmplt;*.xml|All files|*.*";
      this.saveFileDialog1.Title = "Save input file";
      // 
      // fileSystemWatcher1
      // 
      this.fileSystemWatcher1.NotifyFilter = System.IO.NotifyFilters.LastWrite;
      this.fileSystemWatcher1.SynchronizingObject = this;
      this.fileSystemWatcher1.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Changed);
      // 
      // EditorControl
      // 
      this.Controls.Add(this.richTextBox1);
      this.Controls.Add(this.statusStrip1);
      this.Name = "EditorControl";
      this.Size = new System.Drawing.Size(597, 360);
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.contextMenuStrip1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    /// <summary>
    /// Constructor.
    /// </summary>
    public EditorControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      richTextBox1.AllowDrop = true;
      richTextBox1.DragDrop += new DragEventHandler(richTextBox1_DragDrop);
      richTextBox1.DragEnter += new DragEventHandler(richTextBox1_DragEnter);
      // read context help items from resource file
      LoadContextHelpItems();
      // Do not worry about this later
      richTextBox1.Modified = false;
      // Restore last find string if possible
      if (Properties.Settings.Default.LastFindString.Trim() != "")
      {
        // -2 marks a stored search string that has not yet been put into the find box. FindNext
        // and FindPrevious copy it there instead of searching.
        matches = -2;
      }
    }


    #region File Load and Save

    /// <summary>
    /// Open a new file.
    /// </summary>
    public void OpenFileWithDialog()
    {
      try
      {
        // Path.GetDirectoryName can throw on an empty or malformed FileName. The dialog then opens
        // in its default folder.
        if (Directory.Exists(Path.GetDirectoryName(FileName)))
        {
          openFileDialog1.InitialDirectory = Path.GetDirectoryName(FileName);
        }
      }
      catch {} // hide all errors, so that we can still open the file
      // This clears the name the designer preset, so the dialog starts with an empty name box.
      openFileDialog1.FileName = "";
      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        Cursor.Current = Cursors.WaitCursor;
        try
        {
          OpenFile(openFileDialog1.FileName);
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message, "Can't read input file", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// Saves the file with a dialog prompting for the file name.
    /// </summary>
    /// <returns></returns>
    public bool SaveFileWithDialog()
    {
      try
      {
        if (Directory.Exists(Path.GetDirectoryName(FileName)))
        {
          saveFileDialog1.InitialDirectory = Path.GetDirectoryName(FileName);
        }
        saveFileDialog1.FileName = Path.GetFileName(FileName);
      }
      catch {} // hide all errors, so that we can still save the file
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        Cursor.Current = Cursors.WaitCursor;
        try
        {
          SaveFile(saveFileDialog1.FileName);
        }
        catch (System.Exception ex)
        {
          Cursor.Current = Cursors.Default;
          // The low word of the HRESULT carries the Win32 error code.
          if ((Marshal.GetHRForException(ex) & 0xFFFF) == 5)
          {
            // Access Denied because of Aero, save folders and administrative rights
            MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine +
              "Make sure you have the permission to write in this folder." + Environment.NewLine + 
              "If in doubt, try to save the file to your 'Documents' folder." + Environment.NewLine + Environment.NewLine + 
              "Please note that once you have modified your input file," + Environment.NewLine + 
              "you need to save it before you can start the simulation.",
              "Can't save input file", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          else
          {
            MessageBox.Show(ex.Message, "Can't save input file", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          return false;
        }
        Cursor.Current = Cursors.Default;
        return true;
      }
      return false;
    }

    public bool OpenFileUI(string FileName)
    {
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        OpenFile(FileName);
      }
      catch (System.Exception ex)
      {
        Cursor.Current = Cursors.Default;
        MessageBox.Show(ex.Message, "Can't read input file", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      Cursor.Current = Cursors.Default;
      return true;
    }

    public virtual bool SaveFileUI(string FileName)
    {
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        SaveFile(FileName);
      }
      catch (System.Exception ex)
      {
        Cursor.Current = Cursors.Default;
        MessageBox.Show(ex.Message, "Can't save input file", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      Cursor.Current = Cursors.Default;
      return true;
    }

    public virtual bool SaveFileUI()
    {
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        SaveFile();
      }
      catch
      {
        Cursor.Current = Cursors.Default;
        // Any failure of the plain save, such as a missing or unwritable name, falls back to the
        // Save As dialog. The dialog's outcome becomes the result.
        return SaveFileWithDialog();
      }
      Cursor.Current = Cursors.Default;
      return true;
    }

    public virtual void OpenFile(string FileName)
    {
      // The flag makes selection and file-watcher events ignore the reload.
      updating = true;
      try
      {
        richTextBox1.LoadFile(FileName, RichTextBoxStreamType.PlainText);
        fileName = FileName;
        Properties.Settings.Default.EditorFileName = fileName;
        AfterLoadSave();
      }
      finally
      {
        updating = false;
      }
      richTextBox1.Focus();
    }

    public virtual void SaveFile(string FileName)
    {
      // The new name is stored before writing, so it stays in place even if the write throws.
      fileName = FileName;
      Properties.Settings.Default.EditorFileName = fileName;
      SaveFile();
    }

    public virtual void SaveFile()
    {
      // Watching is switched off before our own write, so saving does not ask to reload the file.
      // AfterLoadSave switches it back on.
      fileSystemWatcher1.EnableRaisingEvents = false;
      richTextBox1.SaveFile(fileName, RichTextBoxStreamType.PlainText);
      AfterLoadSave();
    }

    private void AfterLoadSave()
    {
      Modified = false;
      SyntaxHighlighting();
      richTextBox1_SelectionChanged(this, null);
      if (FileNameChanged != null)
      {
        FileNameChanged(this, EventArgs.Empty);
      }
      // Only this file is watched, and only for LastWrite.
      fileSystemWatcher1.Filter = Path.GetFileName(fileName);
      fileSystemWatcher1.Path = Path.GetDirectoryName(fileName);
      fileSystemWatcher1.EnableRaisingEvents = true;
    }

    private void fileSystemWatcher1_Changed(object sender, FileSystemEventArgs e)
    {
      // SynchronizingObject is this control, so the event arrives on the UI thread. A single write
      // can raise several Changed events. While the message box is open, the flag makes the later
      // ones return at once.
      if (updating) return;
      updating = true; // supress the FileChanged event of the control
      string ModifiedHint = "";
      if (Modified)
      {
        ModifiedHint = Environment.NewLine + Environment.NewLine + "Warning: this may delete recent changes you made in the evtalio editor.";
      }
      if (MessageBox.Show("The file " + Path.GetFileName(fileName) + " has been changed outside of evtalio." +
        Environment.NewLine + Environment.NewLine +
        "Do you want to reload the file from disk?" +
        ModifiedHint, "evtalio", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
      {
        OpenFileUI(fileName);
      }
      updating = false; // restore FileChanged event of the control
    }

    /// <summary>
    /// Returns true when the caller must abort, because the user chose Cancel or saving failed.
    /// Returns false when it is fine to go on, whether the text was saved, discarded, or
    /// unmodified.
    /// </summary>
    public bool AskSaveModified(string WindowCaption)
    {
      if (Modified)
      {
        switch (MessageBox.Show("Save changes to file " + Environment.NewLine + fileName + " ?",
          WindowCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
        {
          case DialogResult.Yes:
            // SaveFileUI returns false on a failed save or a cancelled dialog. That is turned into
            // true, meaning abort.
            return !SaveFileUI();
          case DialogResult.No:
            return false;
          default: // Cancel
            return true;
        }
      }
      else
      {
        return false;
      }
    }
    #endregion

    #region UI Printing and Editing Commands

    /// <summary>
    /// Print the file.
    /// </summary>
    public virtual void Print()
    {
      MessageBox.Show("Not implemented yet.");
    }

    /// <summary>
    /// Cut selected text to the clipboard.
    /// </summary>
    public void Cut()
    {
      // The cut, copy, paste commands are automatically disabled by the
      // RichTextBox class when no text is selected or nothing is on the
      // clipboard, so we don't check here.
      richTextBox1.Cut();
    }
    /// <summary>
    /// Copy selected text to the clipboard.
    /// </summary>
    public void Copy()
    {
      // The cut, copy, paste commands are automatically disabled by the
      // RichTextBox class when no text is selected or nothing is on the
      // clipboard, so we don't check here.
      richTextBox1.Copy();
    }
    /// <summary>
    /// Paste text from the clipboard.
    /// </summary>
    public void Paste()
    {
      // The cut, copy, paste commands are automatically disabled by the
      // RichTextBox class when no text is selected or nothing is on the
      // clipboard, so we don't check here.
      richTextBox1.Paste();
    }
    /// <summary>
    /// Undo previous change to text in edit control.
    /// </summary>
    public void Undo()
    {
      // We can't know if there is anything to undo, so the calling object
      // must only call this method is there is (e.g. Edit.Enabled = CanUndo).
      richTextBox1.Undo();
    }
    /// <summary>
    /// Clear the selection, if any.
    /// </summary>
    public virtual void ClearSelection()
    {
      // The cut, copy, paste commands are 
      // automatically disabled by the RichTextBox class when no text is 
      // selected or nothing is on the clipboard, so we don't check here.
      richTextBox1.SelectedText = "";
    }

    /// <summary>
    /// Selects all the text.
    /// </summary>
    public virtual void SelectAll()
    {
      richTextBox1.SelectAll();
    }

    /// <summary>
    /// Gets the text from the status bar text field.
    /// </summary>
    public string DisplayMessage
    {
      get { return MessageLabel.Text; }
      set { MessageLabel.Text = value; }
    }

    /// <summary>
    /// Returns whether we can cut or copy text to the clipboard.
    /// It is allowed to cut or copy if there are any characters selected.
    /// </summary>
    public bool CanCutCopy
    {
      get
      {
        return richTextBox1.SelectionLength > 0;
      }
    }

    /// <summary>
    /// Returns whether we can paste text from the clipboard.
    /// It is allowed to paste as text if there is text in the clipboard.
    /// </summary>
    public bool CanPaste
    {
      get
      {
        return richTextBox1.CanPaste(DataFormats.GetFormat(DataFormats.Text));
      }
    }

    /// <summary>
    /// Returns true if there's something in the undo buffer.
    /// </summary>
    public bool CanUndo
    {
      get
      {
        return richTextBox1.CanUndo;
      }
    }

    #endregion

    #region Events, Preformatting and Hightlighting

    /// <summary>
    /// Invoked when the selection in the richtextbox changed
    /// </summary>
    private void richTextBox1_SelectionChanged(object sender, EventArgs e)
    {
      // Recolouring and loading move the selection many times. The flag makes every resulting
      // event return here.
      if (updating) return; // avoid dead locks
      if (mainForm == null) return;
      // Only a known count (0 or more) triggers the update, since UpdateFindButtons runs two Find
      // probes.
      if (matches > -1) { UpdateFindButtons(); }
      mainForm.CutCopyClearEnabled = CanCutCopy;
      mainForm.PasteEnabled = CanPaste;
      mainForm.UndoEnabled = CanUndo;
      // Line and column are 1-based, and a tab counts as one column. A cursor after 3 characters
      // on the second line shows "Ln 2   Col 4".
      this.CursorPosLabel.Text = "Ln " + Convert.ToString(richTextBox1.GetLineFromCharIndex(richTextBox1.SelectionStart) + 1)
        + "   " + "Col " + Convert.ToString(richTextBox1.SelectionStart - richTextBox1.GetFirstCharIndexOfCurrentLine() + 1);
      if (Modified)
      {
        ModifiedLabel.Text = "modified";
      }
      else
      {
        ModifiedLabel.Text = "";
      }

    }

    /// <summary>
    /// Syntax highlighting of the current text in the richtextbox
    /// </summary>
    public unsafe void SyntaxHighlighting()
    {
      updating = true;
      Cursor.Current = Cursors.WaitCursor;

      // Recolouring goes through selections and colour changes. Modified, the selection, and the
      // scroll position are saved here and put back at the end, so the user sees no edit and no
      // jump.
      bool OldModified = richTextBox1.Modified;
      int OldCursorPosition = richTextBox1.SelectionStart;
      int OldSelectionLength = richTextBox1.SelectionLength;
      string Text = richTextBox1.Text;

      // suppress screen update to avoid flickering
      Win32.POINT ptScrollPos;
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
      {
        // Initialize the POINT structure.
        ptScrollPos = new Win32.POINT();
        // This points to a local on the stack and is only valid inside this method. The finally
        // block takes the address again with the same platform check.
        IntPtr ptrScrollPos = new System.IntPtr(&ptScrollPos);
        // Get the previous position.
        Win32.SendMessage(richTextBox1.Handle, Win32.EM_GETSCROLLPOS, 0, ptrScrollPos);
        // Meanwhile, suppress this message because we can't avoid resetting cursor position to start of document
        Win32.SendMessage(richTextBox1.Handle, Win32.WM_SETREDRAW, 0, IntPtr.Zero);
      }
      // now all unnecessary screen updates are suppressed

      try
      {
        // Everything is reset to black first, so colours left from tokens that no longer exist
        // disappear.
        richTextBox1.SelectAll();
        richTextBox1.SelectionColor = Color.Black;
        // The detected type is kept in a field. GetContextHelpString uses its name as the prefix
        // of help keys.
        version = TheExecuter.GetPelrerelVersion(richTextBox1.Text);
        int commentstart = -1; // not-negative if inside comment
        int commenttype = -1; // kind of the highlighted token
        // InputFileTypeDisplay is indexed by the enum value, so its order must follow
        // InputFileType.
        pelrerelVersionLabel.Text = "   " + TheExecuter.InputFileTypeDisplay[(int)version];
        // apply syntax highlighting to pelrerel3 input files
        if (version == InputFileType.nn3 ||
          version == InputFileType.nn3db ||
          version == InputFileType.nn3kw)
        {
          // The text box cannot repaint while this runs, so Update paints the status message right
          // away, before the loop holds the UI thread.
          if (version == InputFileType.nn3db)
          {
            Cursor.Current = Cursors.WaitCursor;
            this.MessageLabel.Text = "Please wait for syntax highlighting ...";
            statusStrip1.Update();
          }
          // The loop runs one past the end and reads a virtual '\r' there. This way a token that
          // runs to the end of the text is still closed and coloured. For example, a trailing "$x"
          // with no newline still turns red.
          for (int index = 0; index <= Text.Length; index++)
          {
            char ch;
            if (index == Text.Length) ch = '\r'; else ch = Text[index];

            if (commentstart < 0)
            {
              // nn3 rules: '$' colours red until whitespace, '!' colours blue until the line end,
              // and '%' colours purple until the first character outside [A-Za-z0-9_].
              if (ch == '$')  // lined comment
              {
                commentstart = index;
                commenttype = 1;
              }
              else if (ch == '!') // section
              {
                commentstart = index;
                commenttype = 2;
              }
              else if (ch == '%') // quantity
              {
                commentstart = index;
                commenttype = 3;
              }
            }
            else
            {
              if (commenttype == 1) // lined comment
              {
                if (ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n')
                {
                  richTextBox1.SelectionStart = commentstart;
                  // The length stops before the closing character, so that character keeps the
                  // default colour.
                  richTextBox1.SelectionLength = index - commentstart;
                  richTextBox1.SelectionColor = Color.Red;
                  commentstart = -1;
                }
              }
              else if (commenttype == 3) // quantity
              {
                if (!((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') ||
                  (ch >= '0' && ch <= '9') || ch == '_'))
                {
                  richTextBox1.SelectionStart = commentstart;
                  richTextBox1.SelectionLength = index - commentstart;
                  richTextBox1.SelectionColor = Color.Purple;
                  // The character that closes a quantity is not checked again as an opener on the
                  // next pass. Only '!' is picked up here. After any other closing character,
                  // scanning continues in the neutral state from the following character.
                  if (ch == '!') // section
                  {
                    commentstart = index;
                    commenttype = 2;
                  }
                  else
                  {
                    commentstart = -1;
                  }
                }
              }
              else if (commenttype == 2) // section
              {
                if ((ch == '\r') || (ch == '\n'))
                {
                  richTextBox1.SelectionStart = commentstart;
                  richTextBox1.SelectionLength = index - commentstart;
                  richTextBox1.SelectionColor = Color.Blue;
                  commentstart = -1;
                }
              }
            }
          }
        }
        else if (version == InputFileType.nnp ||  // apply syntax highlighting to pelrerel++ input files
          version == InputFileType.nnpdb)
        {
          for (int index = 0; index <= Text.Length; index++)
          {
            char ch;
            if (index == Text.Length) ch = '\r'; else ch = Text[index];

            if (commentstart < 0)
            {
              // nnp rules: '#' colours blue to the line end, and '$' or '%' colours purple across
              // identifier characters.
              if (ch == '#') // comment
              {
                commentstart = index;
                commenttype = 2;
              }
              else if (ch == '$' || ch == '%')
              {
                commentstart = index;
                commenttype = 3;
              }
            }
            else
            {
              if (commenttype == 3)
              {
                if (!((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') ||
                  (ch >= '0' && ch <= '9') || ch == '_'))
                {
                  richTextBox1.SelectionStart = commentstart;
                  richTextBox1.SelectionLength = index - commentstart;
                  richTextBox1.SelectionColor = Color.Purple;
                  if (ch == '#') // comment
                  {
                    commentstart = index;
                    commenttype = 2;
                  }
                  else
                  {
                    commentstart = -1;
                  }
                }
              }
              else if (commenttype == 2)
              {
                if ((ch == '\r') || (ch == '\n'))
                {
                  richTextBox1.SelectionStart = commentstart;
                  richTextBox1.SelectionLength = index - commentstart;
                  richTextBox1.SelectionColor = Color.Blue;
                  commentstart = -1;
                }
              }
            }
          }
        }
        else if (version == InputFileType.nnn) // apply syntax highlighting to nnn templates
        {
          for (int index = 0; index <= Text.Length; index++)
          {
            char ch;
            if (index == Text.Length) ch = '\r'; else ch = Text[index];

            if (commentstart < 0)
            {
              if (ch == '<') // arithmetic expression
              {
                commentstart = index;
                commenttype = 1;
                // Opening a token with "<!--" requires index + 3 to be inside the text before the
                // three following characters are read.
                if (index < Text.Length - 3 && Text[index + 1] == '!' && Text[index + 2] == '-' && Text[index + 3] == '-') // multi-line comment
                {
                  commenttype = 2;
                }
              }
            }
            else
            {
              if (commenttype == 1) // arithmetic expression
              {
                if (ch == '>' || ch == '\r' || ch == '\n')
                {
                  richTextBox1.SelectionStart = commentstart;
                  // For a '<' expression, the +1 includes the closing '>' in the red range.
                  richTextBox1.SelectionLength = index - commentstart + 1;
                  richTextBox1.SelectionColor = Color.Red;
                  commentstart = -1;
                }
              }
              else if (commenttype == 2 && index < Text.Length - 2) // multi-line comment
              {
                if (ch == '-' && Text[index + 1] == '-' && Text[index + 2] == '>' // multi-line comment
                  || (ch == '\r' || ch == '\n')) // single-line comment (or error, resetting)
                {
                  richTextBox1.SelectionStart = commentstart;
                  // The closing "-->" is coloured too; a line break is not.
                  richTextBox1.SelectionLength = index - commentstart + (ch == '-' ? 3 : 0);
                  richTextBox1.SelectionColor = Color.Blue;
                  commentstart = -1;
                }
              }
            }
          }
        }

        this.MessageLabel.Text = "";
        Cursor.Current = Cursors.Default;

        richTextBox1.SelectionStart = OldCursorPosition;
        richTextBox1.SelectionLength = OldSelectionLength;
      }
      finally
      {
        // Finally, restore redrawing.
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
          IntPtr ptrScrollPos = new System.IntPtr(&ptScrollPos);
          // Restore the scroll-position.
          Win32.SendMessage(richTextBox1.Handle, Win32.EM_SETSCROLLPOS, 0, ptrScrollPos);
          // Finally, allow WM_PAINT messages again by setting WPARAM to TRUE.
          Win32.SendMessage(richTextBox1.Handle, Win32.WM_SETREDRAW, 1, IntPtr.Zero);
        }
        // Repaint the control.
        richTextBox1.Invalidate();
        updating = false;
        // Colour changes would otherwise show up as undo steps. Clearing also drops the user's
        // earlier edits from the undo buffer.
        richTextBox1.ClearUndo();
        if (mainForm != null)
        {
          mainForm.UndoEnabled = CanUndo;
        }
        richTextBox1.Modified = OldModified;
        Cursor.Current = Cursors.Default;
      }
    }
    #endregion

    #region Find functions

    /// <summary>
    /// Search for words in input file and update GUI
    /// </summary>
    public void FindTextBox_TextChanged()
    {
      if (mainForm == null) return;
      find = mainForm.FindTextBoxText;
      Properties.Settings.Default.LastFindString = find;
      string text = richTextBox1.Text;
      // A string of only whitespace counts as no search. It has already been stored in the
      // settings at this point.
      if (find.Trim() == "")
      {
        matches = -1;
        richTextBox1.SelectionLength = 0;
        UpdateFindButtons();
        return;
      }
      matches = 0;
      int index = 0;
      // Adding 1 both steps past the current hit and turns the -1 "not found" into 0, which ends
      // the loop. Hits may overlap, so "aa" in "aaa" counts 2. The count ignores case using the
      // current culture.
      while ((index = text.IndexOf(find, index, StringComparison.CurrentCultureIgnoreCase) + 1) > 0)
      {
        matches++;
      }
      switch (matches)
      {
        case 0:
          mainForm.FindResults = "not found";
          break;
        case 1:
          mainForm.FindResults = "1 match";
          // The search goes forward from the cursor and does not wrap. The count, however, covers
          // the whole text.
          SelectFound(richTextBox1.Find(find, richTextBox1.SelectionStart, RichTextBoxFinds.None));
          break;
        default:
          mainForm.FindResults = matches.ToString() + " matches";
          SelectFound(richTextBox1.Find(find, richTextBox1.SelectionStart, RichTextBoxFinds.None));
          break;
      }
      UpdateFindButtons();
    }

    /// <summary>
    /// Search again for words in input file and update GUI
    /// </summary>
    public void FindPrevious()
    {
      if (mainForm == null) return;
      if (matches == -2)
      {
        mainForm.FindTextBoxText = Properties.Settings.Default.LastFindString;
        return;
      }
      if (matches == -1)
      {
        FindTextBox_TextChanged();
        return;
      }
      // The range ends before the current selection start, so the hit that is already selected is
      // not found again.
      SelectFound(richTextBox1.Find(find, 0, richTextBox1.SelectionStart - 1, RichTextBoxFinds.Reverse));
      UpdateFindButtons();
    }

    /// <summary>
    /// Search again for words in input file and update GUI
    /// </summary>
    public void FindNext()
    {
      if (mainForm == null) return;
      if (matches == -2)
      {
        mainForm.FindTextBoxText = Properties.Settings.Default.LastFindString;
        return;
      }
      if (matches == -1)
      {
        FindTextBox_TextChanged();
        return;
      }
      // Starting one past the selection start skips the hit that is already selected.
      SelectFound(richTextBox1.Find(find, richTextBox1.SelectionStart + 1, RichTextBoxFinds.None));
      UpdateFindButtons();
    }

    /// <summary>
    /// Selects the match that Find returned; Mono's RichTextBox.Find only returns its position.
    /// </summary>
    private void SelectFound(int index)
    {
      if (index >= 0) richTextBox1.Select(index, find.Length);
    }

    /// <summary>
    /// States of matches: -2 means a stored string is waiting, so only Next is enabled. -1 means
    /// the count is unknown, so both buttons are off. 0 or more means probes with NoHighlight
    /// decide, leaving the selection where it is.
    /// </summary>
    public void UpdateFindButtons()
    {
      if (mainForm == null) return;
      if (matches < 0) { mainForm.FindResults = ""; }
      switch (matches)
      {
        case -2:
          mainForm.FindNextEnabled = true;
          mainForm.FindPreviousEnabled = false;
          break;
        case -1:
          mainForm.FindNextEnabled = false;
          mainForm.FindPreviousEnabled = false;
          break;
        default:
          int pos = richTextBox1.SelectionStart;
          // From the last character onward there is nothing after the cursor to find.
          if (pos >= richTextBox1.Text.Length - 1)
          {
            mainForm.FindNextEnabled = false;
          }
          else
          {
            mainForm.FindNextEnabled = richTextBox1.Find(find, pos + 1, RichTextBoxFinds.NoHighlight) >= 0;
          }
          if (pos <= 0)
          {
            mainForm.FindPreviousEnabled = false;
          }
          else
          {
            mainForm.FindPreviousEnabled = richTextBox1.Find(find, 0, pos - 1, RichTextBoxFinds.NoHighlight | RichTextBoxFinds.Reverse) >= 0;
          }
          break;
      }
    }
    #endregion
    /// <summary>
    /// The Text was changed
    /// </summary>
    private void richTextBox1_TextChanged(object sender, EventArgs e)
    {
      // Any edit makes the count stale. With -1, the next FindNext or FindPrevious recounts by
      // calling FindTextBox_TextChanged.
      if (matches >= 0)
      {
        matches = -1;
        UpdateFindButtons();
      }
    }

    #region Context sensitive help

    /// <summary>
    /// Loads the context help strings from a resource file into a dictionary
    /// </summary>
    private void LoadContextHelpItems()
    {
      ContextHelpItems = new Dictionary<string, string>();
      // Each resource line has the form "type TAB keyword TAB target". The key is the type's enum
      // name plus the lowercased keyword, so "nn3\tGrid{\tx" gives key "nn3grid{" and value "x".
      // Types that are not listed fall under "unknown".
      string[] ContextHelpLinks = Regex.Split(Properties.Resources.ContextHelpLinks, "\r\n");
      int pos2;
      string version;
      for (int i = 0; i < ContextHelpLinks.Length; i++)
      {
        int pos = ContextHelpLinks[i].IndexOf('\t');
        // A line needs a first tab with at least one character after it.
        if (pos >= 0 && pos < ContextHelpLinks[i].Length - 1)
        {
          pos2 = ContextHelpLinks[i].IndexOf('\t', pos + 1);
          if (pos2 >= 0)
          {
            switch (ContextHelpLinks[i].Substring(0, pos))
            {
              case "nn3":
                version = InputFileType.nn3.ToString();
                break;
              case "nn3db":
                version = InputFileType.nn3db.ToString();
                break;
              case "nn++":
                version = InputFileType.nnp.ToString();
                break;
              case "nn++db":
                version = InputFileType.nnpdb.ToString();
                break;
              default:
                version = InputFileType.unknown.ToString();
                break;
            }
            // The substring includes both tabs, and Trim removes them. Dictionary.Add throws on a
            // duplicate key, so a repeated type and keyword pair makes the constructor fail.
            ContextHelpItems.Add(version + ContextHelpLinks[i].Substring(pos, pos2 - pos + 1).Trim().ToLower(),
              ContextHelpLinks[i].Substring(pos2 + 1).Trim());
          }
        }
      }
    } // end method

    /// <summary>
    /// Starts the process of opening the context-sensitive help.
    /// </summary>
    public void ContextHelp()
    {
      Cursor.Current = Cursors.WaitCursor;
      bool OldModified = richTextBox1.Modified;
      int OldCursorPosition = richTextBox1.SelectionStart;
      int OldSelectionLength = richTextBox1.SelectionLength;
      try
      {
        int Start;
        int End;
        if (GetContextHelpString(richTextBox1.Text, richTextBox1.SelectionStart, out Start, out End))
        {
          richTextBox1.SelectionStart = Start;
          // The keyword is selected and painted before the browser starts, so the user sees which
          // word was looked up. The old selection is restored afterwards.
          richTextBox1.SelectionLength = End - Start + 1;
          richTextBox1.Update();
          Program.OpenAddress(Properties.Settings.Default.ContextHelpPrefix + ContextHelpItems[ContextHelpString]);
        }
        else
        {
          MessageBox.Show("No applicable keyword found at or before cursor position." + Environment.NewLine +
            Environment.NewLine +
            "Try opening the online documentation through the help menu.",
            "Can't open online help", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(ex.Message, "Can't open online help", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      richTextBox1.Modified = OldModified;
      richTextBox1.SelectionStart = OldCursorPosition;
      richTextBox1.SelectionLength = OldSelectionLength;
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Fetches the context sensitive help string if called by right-click 
    /// into the text box and updates the help menu item.
    /// </summary>
    private void richTextBox1_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        int Start;
        int End;
        string Text = richTextBox1.Text;
        // The right-click stores the matched key in ContextHelpString.
        // ContextMenuHelpMenuItem_Click uses it without searching again.
        if (GetContextHelpString(Text, richTextBox1.GetCharIndexFromPosition(new Point(e.X, e.Y)), out Start, out End))
        {
          string HelpString = Text.Substring(Start, End - Start + 1);
          // Keys that end in '{' are shown with the closing brace, for example "grid{" appears as
          // "grid{}".
          if (HelpString[HelpString.Length - 1] == '{')
          {
            HelpString = HelpString + '}';
          }
          ContextMenuHelpMenuItem.Text = "Online help on '" + HelpString + "'";
        }
        else
        {
          ContextMenuHelpMenuItem.Text = "Context-sensitive online help";
        }
      }
    }

    /// <summary>
    /// The "Help on ..." menu item in the context-sensitive menu.
    /// </summary>
    private void ContextMenuHelpMenuItem_Click(object sender, EventArgs e)
    {
      // An empty string means the right-click found no keyword, so the search runs again from the
      // cursor.
      if (ContextHelpString == "") // (void string) often happens in nn2 templates
      {
        ContextHelp(); // execute same behaviour as alt+F1, i.e. fetch context string now
        return;
      }
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        Program.OpenAddress(Properties.Settings.Default.ContextHelpPrefix + ContextHelpItems[ContextHelpString]);
      }
      catch (System.Exception ex)
      {
        MessageBox.Show(ex.Message, "Can't open online help", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Get the applicable context sensitive help.
    /// </summary>
    /// <param name="Text">The text in which to search.</param>
    /// <param name="CurrentPosition">The current cursor position.</param>
    /// <param name="Start">The start position of the possible match.</param>
    /// <param name="End">The end position of the possible match.</param>
    /// <returns>True of context sensitive help has been found.</returns>
    private bool GetContextHelpString(string Text, int CurrentPosition, out int Start, out int End)
    {
      // The search walks backwards word by word from the cursor. It lowercases each word, adds the
      // file-type prefix, and returns the first word found in ContextHelpItems. Start and End are
      // both inclusive.
      int position = CurrentPosition; // "end" of the word
      int end = CurrentPosition; // the start position of the word being searched
      string delimit = " \t\r\n"; // delimiters for a start of a word
      string HelpString;
      bool NextWasBracketOpen = false;
      if (Text != "")
      {
        if (position > Text.Length - 1) position = Text.Length - 1;
        if (delimit.IndexOf(Text[position]) < 0)
        {
          // inside a word: move to its end
          while (delimit.IndexOf(Text[position]) == -1 && position < Text.Length - 1) position++;
          // If the scan stopped on a delimiter, it steps back onto the last letter of the word. At
          // the end of the text, the last character already belongs to the word.
          if (delimit.IndexOf(Text[position]) >= 0) position--;
        }
        else
        {
          // on a delimiter: move back to the previous word
          while (delimit.IndexOf(Text[position]) >= 0 && position > 0) position--;
        }
        do // run until a context sensitive help string is found or not
        {
          end = position;
          while (delimit.IndexOf(Text[end]) == -1 && end > 0) end--;
          // A non-zero end stopped on a delimiter, so the word starts one character later.
          if (end > 0) end++;
          // Get keyphrase at cursor position for context sensitive help
          HelpString = Text.Substring(end, position - end + 1).ToLower();
          // A lone "{" seen just before means the keyword was written as "word {". The word is
          // therefore also tried as "word{".
          if (NextWasBracketOpen && HelpString[HelpString.Length - 1] != '{')
          {
            HelpString = HelpString + '{';
          }
          // Only words starting with a letter or '$' are looked up. Numbers and punctuation are
          // skipped.
          if ((HelpString[0] >= 'a' && HelpString[0] <= 'z') || HelpString[0] == '$') // then pelrerel{, pelrerelpp{, periodic, sectiongrid{, sectionschroedinger{ ... could be keyword which needs help
          {
            HelpString = version.ToString() + HelpString;
            if (ContextHelpItems.ContainsKey(HelpString))
            {
              Start = end;
              End = position;
              ContextHelpString = HelpString;
              return true;
            }
          }
          NextWasBracketOpen = HelpString == "{";
          // continue search if keyword didn't exist
          position = end - 1;
          if (position > 0)
          {
            while (delimit.IndexOf(Text[position]) >= 0 && position > 0) position--;
          }
        } while (position > 0);
      }
      // When no keyword is found, ContextHelpString is left empty. This sends a later menu click
      // down the ContextHelp path.
      ContextHelpString = "";
      End = -1;
      Start = -1;
      return false;
    }
    #endregion

    private void richTextBox1_DragEnter(object sender, DragEventArgs e)
    {
      // Only copy if it is possible to drop files. If it is not possible, copying is not allowed.
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
        e.Effect = DragDropEffects.Copy;
      else
        e.Effect = DragDropEffects.None;
    }

    /// <summary>
    /// Read the files that were dropped into the field.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void richTextBox1_DragDrop(object sender, DragEventArgs e)
    {
      Array aryFiles = (Array)e.Data.GetData(DataFormats.FileDrop);
      if (aryFiles != null)
      {
        // Only the first dropped file is opened.
        String strFolderName = aryFiles.GetValue(0).ToString();
        FileDroppedDelegate InvokerMethod = new FileDroppedDelegate(FileDropped);
        // BeginInvoke opens the file after the drop handler has returned. This keeps the drag
        // source from waiting on a message box or a slow load.
        BeginInvoke(InvokerMethod, strFolderName);
      }
    } // end method

    private delegate void FileDroppedDelegate(string Filename);
    /// <summary>Gets called by thread for dropped files</summary>
    /// <param name="Filename"></param>
    public void FileDropped(string Filename)
    {
      string FileExtension = Path.GetExtension(Filename).ToLower();
      // Files with other extensions are opened only after the user confirms.
      if (FileExtension != ".in" && FileExtension != ".tmpl" && FileExtension != ".tmplt"
        && FileExtension != ".txt")
      {
        if (MessageBox.Show("The file you dropped doesn't seem to be an input file for pelrerel." + 
          Environment.NewLine + Environment.NewLine +
          "Are you sure you want to open it?", "Drag and drop input file",
          MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
        {
          return;
        }
      }
      OpenFileUI(Filename);
    }

    /// <summary>
    /// Removes '\t' tabulator characters and replaces them with spaces
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void richTextBox1_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == '\t')
      {
        int position = richTextBox1.SelectionStart - richTextBox1.GetFirstCharIndexOfCurrentLine();
        int spaces = Properties.Settings.Default.TabKeySpaces;
        // A tab is replaced by spaces up to the next tab stop, counted from the start of the line.
        // With TabKeySpaces = 4 and the cursor in column 6 (zero-based), this inserts 4 - 6 % 4 =
        // 2 spaces and lands on column 8. TabKeySpaces must be greater than zero, because zero
        // makes the modulo throw DivideByZeroException.
        richTextBox1.SelectedText = new string(' ', spaces - (position % spaces));
        e.Handled = true;
      }
    } // end method
  } // end class
} // end namespace
