/*
 * Loads every user setting into the form's controls when it is built, lets the user edit them, and
 * writes them back only when OK is pressed and SaveSettings accepts the numbers. The chosen font
 * has no control of its own, so it is held in a field from construction until it is saved. The
 * browse buttons find their target text box by name, so the Files tab relies on matching control
 * names. Nothing is written back until the four numeric fields all parse and are in range.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using evtalio.Properties;

namespace evtalio
{
    /// <summary>
    /// Edits the user settings. OK writes them to Settings.Default; Cancel changes nothing.
    /// </summary>
    public partial class OptionsForm : Form
    {
        /// <summary>
        /// Holds the font from the settings or the font dialog; it reaches Settings.Default only in
        /// SaveSettings, so Cancel discards a font change.
        /// </summary>
        private Font monospaceFont;

        public OptionsForm()
        {
            InitializeComponent();

            nn3ExecutableTextBox.Text = Settings.Default.nn3Executable;
            nnpExecutableTextBox.Text = Settings.Default.nnpExecutable;
            nnnExecutableTextBox.Text = Settings.Default.nnnExecutable;
            nn3ExecDirectoryTextBox.Text = Settings.Default.nn3ExecDirectory;
            SimOutputTextBox.Text = Settings.Default.SimOutput;

            MaxSimThreadsTextBox.Text = Settings.Default.MaxSimThreads.ToString();
            // The list must be filled before SelectedItem is set, because a ComboBox selects only
            // an object already among its items.
            SimProcessPriorityComboBox.Items.AddRange(new object[] { ProcessPriorityClass.Idle, ProcessPriorityClass.BelowNormal, ProcessPriorityClass.Normal, ProcessPriorityClass.AboveNormal, ProcessPriorityClass.High });
            SimProcessPriorityComboBox.SelectedItem = Settings.Default.SimProcessPriority;
            DelayBetweenStartingSimulationsTextBox.Text = Settings.Default.DelayBetweenStartingSimulations.ToString();
            AutoCancelAfterTimeCheckBox.Checked = Settings.Default.AutoCancelAfterTime;
            AutoCancelTimeMinutesTextBox.Text = Settings.Default.AutoCancelTimeMinutes.ToString();
            CopyExecutableForSimulationCheckBox.Checked = Settings.Default.CopyExecutableForSimulation;
            DontDeleteExeCopyCheckBox.Checked = Settings.Default.DontDeleteExeCopy;
            nnnSingleTaskCheckBox.Checked = Settings.Default.nnnSingleTask;
            DebugOutputCheckBox.Checked = Settings.Default.DebugOutput;
            TimeInLogCheckBox.Checked = Settings.Default.TimeInLog;
            MemoryInLogCheckBox.Checked = Settings.Default.MemoryInLog;

            // Goes through SetMonospaceFont so the field and the button caption are set together.
            SetMonospaceFont(Settings.Default.MonospaceFont);
            TabKeySpacesTextBox.Text = Settings.Default.TabKeySpaces.ToString();
            DecimalSeparatorAlwaysPointCheckBox.Checked = Settings.Default.DecimalSeparatorAlwaysPoint;
            OutputFolderBrowserTreeViewCheckBox.Checked = Settings.Default.OutputFolderBrowserTreeView;
            ConsiderTxtAsDataCheckBox.Checked = Settings.Default.ConsiderTxtAsData;

            ReplaceDataWithChecksumCheckBox.Checked = Settings.Default.ReplaceDataWithChecksum;
            ShowNonworkingFeaturesCheckBox.Checked = Settings.Default.ShowNonworkingFeatures;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            // Derives the text box from the button's name: "SimOutputButton" becomes
            // "SimOutputTextBox". That text box must be a direct child of tabPageFiles with
            // exactly that name.
            TextBox textBox = (TextBox)tabPageFiles.Controls[((Control)sender).Name.Replace("Button", "TextBox")];
            // These two settings are folders; every other browse button picks a file.
            if (sender == nn3ExecDirectoryButton || sender == SimOutputButton)
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    // Opens the dialog at the current entry, so OK without browsing elsewhere
                    // keeps the path.
                    dialog.SelectedPath = textBox.Text;
                    if (dialog.ShowDialog() == DialogResult.OK)
                        textBox.Text = dialog.SelectedPath;
                }
            }
            else
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    // Same idea for files: the dialog starts with the path already typed.
                    dialog.FileName = textBox.Text;
                    if (dialog.ShowDialog() == DialogResult.OK)
                        textBox.Text = dialog.FileName;
                }
            }
        }

        private void MonospaceFontButton_Click(object sender, EventArgs e)
        {
            using (FontDialog dialog = new FontDialog())
            {
                // Starts from the current choice, so the dialog shows what the button caption
                // names.
                dialog.Font = monospaceFont;
                if (dialog.ShowDialog() == DialogResult.OK)
                    SetMonospaceFont(dialog.Font);
            }
        }

        private void SetMonospaceFont(Font font)
        {
            monospaceFont = font;
            // The caption reports name and point size, e.g. a 10-point Consolas reads "Consolas,
            // 10pt".
            MonospaceFontButton.Text = font.Name + ", " + font.SizeInPoints + "pt";
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // A null result means every value was written; any other result is the message to
            // show.
            string error = SaveSettings();
            // The dialog closes only on valid values; on a rejected one it stays open.
            if (error != null)
                MessageBox.Show(error, "Invalid value", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Writes all values to the settings, or none of them and returns the message when a
        /// number is invalid.
        /// </summary>
        internal string SaveSettings()
        {
            // All four numbers are parsed and range-checked before any setting is assigned, so a
            // bad entry leaves Settings.Default unchanged. For example, "0" or "abc" for threads
            // returns at once.
            int maxSimThreads, delay, autoCancelTimeMinutes, tabKeySpaces;
            if (!int.TryParse(MaxSimThreadsTextBox.Text, out maxSimThreads) || maxSimThreads < 1)
                return "The maximum number of parallel simulations must be a positive number.";
            // Zero is allowed here, unlike the other three numbers, which must be at least 1.
            if (!int.TryParse(DelayBetweenStartingSimulationsTextBox.Text, out delay) || delay < 0)
                return "The delay between starting simulations must not be negative.";
            if (!int.TryParse(AutoCancelTimeMinutesTextBox.Text, out autoCancelTimeMinutes) || autoCancelTimeMinutes < 1)
                return "The time after which simulations are cancelled must be a positive number.";
            if (!int.TryParse(TabKeySpacesTextBox.Text, out tabKeySpaces) || tabKeySpaces < 1)
                return "The number of spaces for the tab key must be a positive number.";

            // From here on no check can fail, so either all of these assignments happen or none
            // do. They change only Settings.Default in memory; this method does not call its Save.
            Settings.Default.nn3Executable = nn3ExecutableTextBox.Text;
            Settings.Default.nnpExecutable = nnpExecutableTextBox.Text;
            Settings.Default.nnnExecutable = nnnExecutableTextBox.Text;
            Settings.Default.nn3ExecDirectory = nn3ExecDirectoryTextBox.Text;
            Settings.Default.SimOutput = SimOutputTextBox.Text;

            // The parsed ints are stored, not the text, so spaces or a leading "+" accepted by
            // int.TryParse are not kept.
            Settings.Default.MaxSimThreads = maxSimThreads;
            Settings.Default.SimProcessPriority = (ProcessPriorityClass)SimProcessPriorityComboBox.SelectedItem;
            Settings.Default.DelayBetweenStartingSimulations = delay;
            Settings.Default.AutoCancelAfterTime = AutoCancelAfterTimeCheckBox.Checked;
            Settings.Default.AutoCancelTimeMinutes = autoCancelTimeMinutes;
            Settings.Default.CopyExecutableForSimulation = CopyExecutableForSimulationCheckBox.Checked;
            Settings.Default.DontDeleteExeCopy = DontDeleteExeCopyCheckBox.Checked;
            Settings.Default.nnnSingleTask = nnnSingleTaskCheckBox.Checked;
            Settings.Default.DebugOutput = DebugOutputCheckBox.Checked;
            Settings.Default.TimeInLog = TimeInLogCheckBox.Checked;
            Settings.Default.MemoryInLog = MemoryInLogCheckBox.Checked;

            // Taken from the field rather than a control, since the font dialog result lives only
            // there.
            Settings.Default.MonospaceFont = monospaceFont;
            Settings.Default.TabKeySpaces = tabKeySpaces;
            Settings.Default.DecimalSeparatorAlwaysPoint = DecimalSeparatorAlwaysPointCheckBox.Checked;
            Settings.Default.OutputFolderBrowserTreeView = OutputFolderBrowserTreeViewCheckBox.Checked;
            Settings.Default.ConsiderTxtAsData = ConsiderTxtAsDataCheckBox.Checked;

            Settings.Default.ReplaceDataWithChecksum = ReplaceDataWithChecksumCheckBox.Checked;
            Settings.Default.ShowNonworkingFeatures = ShowNonworkingFeaturesCheckBox.Checked;
            // Null tells okButton_Click to close the form with DialogResult.OK.
            return null;
        }
    }
}
