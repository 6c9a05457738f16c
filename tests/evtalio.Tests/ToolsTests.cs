/*
 * Tests OptionsForm and CleanUpFolderForm by setting their controls, found by name, then calling
 * their public action methods and checking Settings.Default or the disk. SaveSettings returns null
 * when every field is accepted and non-null when a number is rejected, and then no setting is
 * written. Settings changes stay in memory and are reloaded when TestFiles is disposed.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using evtalio.Properties;
using Xunit;

namespace evtalio.Tests
{
    public class ToolsTests : TestFiles
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested containers as well and takes the first match; a missing name throws
            // on the index.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void OptionsOkWritesTheChangedValues()
        {
            using (OptionsForm form = new OptionsForm())
            {
                Find<TextBox>(form, "nnpExecutableTextBox").Text = "/opt/pelrerel.exe";
                Find<TextBox>(form, "SimOutputTextBox").Text = Temp;
                Find<TextBox>(form, "MaxSimThreadsTextBox").Text = "3";
                Find<ComboBox>(form, "SimProcessPriorityComboBox").SelectedItem = ProcessPriorityClass.BelowNormal;
                Find<TextBox>(form, "TabKeySpacesTextBox").Text = "2";
                Find<CheckBox>(form, "ShowNonworkingFeaturesCheckBox").Checked = true;
                // Null means every field was accepted and written.
                Assert.Null(form.SaveSettings());
            }
            Assert.Equal("/opt/pelrerel.exe", Settings.Default.nnpExecutable);
            Assert.Equal(Temp, Settings.Default.SimOutput);
            Assert.Equal(3, Settings.Default.MaxSimThreads);
            Assert.Equal(ProcessPriorityClass.BelowNormal, Settings.Default.SimProcessPriority);
            Assert.Equal(2, Settings.Default.TabKeySpaces);
            Assert.True(Settings.Default.ShowNonworkingFeatures);
        }

        /// <summary>
        /// Each row gives one numeric box a rejected text: zero threads, an empty space count, a
        /// negative delay.
        /// </summary>
        [Theory]
        [InlineData("MaxSimThreadsTextBox", "0")]
        [InlineData("TabKeySpacesTextBox", "")]
        [InlineData("DelayBetweenStartingSimulationsTextBox", "-1")]
        public void OptionsWriteNothingWhenANumberIsRejected(string box, string text)
        {
            Settings.Default.nnnExecutable = "old";
            using (OptionsForm form = new OptionsForm())
            {
                // A valid field changed in the same form must keep its old value, showing that one
                // rejection writes nothing at all.
                Find<TextBox>(form, "nnnExecutableTextBox").Text = "new";
                Find<TextBox>(form, box).Text = text;
                Assert.NotNull(form.SaveSettings());
            }
            Assert.Equal("old", Settings.Default.nnnExecutable);
        }

        [Fact]
        public void CleanUpDeletesExactlyTheCheckedFolders()
        {
            // The form lists the subfolders of SimOutput, here a, b and c.
            Settings.Default.SimOutput = Temp;
            foreach (string run in new[] { "a", "b", "c" })
                Directory.CreateDirectory(Path.Combine(Temp, run));
            using (CleanUpFolderForm form = new CleanUpFolderForm())
            {
                CheckedListBox list = Find<CheckedListBox>(form, "folderCheckedListBox");
                Assert.Equal(3, list.Items.Count);
                // Only item 1 is checked, and only b is expected to disappear.
                list.SetItemChecked(1, true);
                form.DeleteCheckedFolders();
            }
            string[] left = System.Array.ConvertAll(Directory.GetDirectories(Temp), Path.GetFileName);
            System.Array.Sort(left);
            Assert.Equal(new[] { "a", "c" }, left);
        }
    }
}
