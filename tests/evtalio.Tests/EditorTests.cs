/*
 * Drives the main form's editor control on the shipped samples. The tests cover opening and
 * saving, clipboard and undo, find, highlighting by file type, conversion from the menu, keyword
 * context help and the recent-files list. Each test gets a fresh MainForm from the field
 * initializer. The editor and its RichTextBox are reached through Private by their designer field
 * names, so renaming those fields breaks these tests. Sample and Temp paths come from the
 * TestFiles base class.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using evtalio.Properties;
using Xunit;

namespace evtalio.Tests
{
    public class EditorTests : TestFiles
    {
        private readonly MainForm form = new MainForm();
        private readonly EditorControl editor;

        public EditorTests()
        {
            // The editor control is taken from the form after the form has been constructed,
            // because the field initializer for the form runs first.
            editor = Private.Get<EditorControl>(form, "editorControl1");
        }

        /// <summary>
        /// The field is read again on every access, so the property returns whatever box the editor
        /// holds at that moment.
        /// </summary>
        private RichTextBox Text
        {
            get { return Private.Get<RichTextBox>(editor, "richTextBox1"); }
        }

        [Fact]
        public void OpenAndSaveAs()
        {
            Assert.True(editor.OpenFileUI(Sample("quantum_well_nn3.in")));
            Assert.Contains("$simulation-dimension", Text.Text);
            Assert.Equal("evtalio - " + Sample("quantum_well_nn3.in"), form.Text);

            string copy = Path.Combine(Temp, "copy.in");
            Assert.True(editor.SaveFileUI(copy));
            // Trailing whitespace is trimmed on both sides, so a difference only in the final
            // newline written on save does not fail the comparison.
            Assert.Equal(File.ReadAllText(Sample("quantum_well_nn3.in")).TrimEnd(), File.ReadAllText(copy).TrimEnd());
            Assert.Equal("evtalio - " + copy, form.Text);
        }

        [Fact]
        public void CutPasteAndUndoChangeTheText()
        {
            editor.OpenFileUI(Sample("quantum_well_nnp.in"));
            string text = Text.Text;
            // Worked case: for the text "abcdefghijXYZ", cutting the first ten characters leaves
            // "XYZ", and pasting at the end gives "XYZabcdefghij".
            Text.Select(0, 10);
            editor.Cut();
            Assert.Equal(text.Substring(10), Text.Text);
            // The caret goes to the very end with an empty selection, so the paste appends the
            // text and replaces nothing.
            Text.Select(Text.TextLength, 0);
            editor.Paste();
            Assert.Equal(text.Substring(10) + text.Substring(0, 10), Text.Text);
            editor.SelectAll();
            editor.ClearSelection();
            Assert.Equal("", Text.Text);
            // The test only checks that the text is no longer empty after undo; it does not check
            // that the full text came back.
            editor.Undo();
            Assert.NotEqual("", Text.Text);
        }

        [Fact]
        public void FindNextAndPreviousSelectMatches()
        {
            editor.OpenFileUI(Sample("quantum_well_nn3.in"));
            // Setting the find box text starts the search. The form reports the match count, and
            // the first match is selected in the box.
            form.FindTextBoxText = "region-priority";
            Assert.Equal("4 matches", form.FindResults);
            int first = Text.SelectionStart;
            Assert.Equal("region-priority", Text.SelectedText);
            // FindNext moves to a later match, and FindPrevious returns to the start of the first
            // one.
            editor.FindNext();
            Assert.True(Text.SelectionStart > first);
            editor.FindPrevious();
            Assert.Equal(first, Text.SelectionStart);
        }

        [Theory]
        [InlineData("quantum_well_nn3.in", InputFileType.nn3)]
        [InlineData("quantum_well_nnp.in", InputFileType.nnp)]
        [InlineData("quantum_well_nnn.xml", InputFileType.nnn)]
        public void HighlightingFollowsTheFileType(string file, InputFileType type)
        {
            editor.OpenFileUI(Sample(file));
            // The private field version holds the file type the editor detected, and that type
            // selects the highlighting.
            Assert.Equal(type, Private.Get<InputFileType>(editor, "version"));
        }

        [Fact]
        public void ConvertsSampleInputToPelrerelPlusPlus()
        {
            // The conversion handler is invoked directly by reflection, with
            // ShowNonworkingFeatures switched on beforehand.
            Settings.Default.ShowNonworkingFeatures = true;
            editor.OpenFileUI(Sample("quantum_well_nn3.in"));
            Private.Call(form, "convertPelrerel3InputFileToPelrerelToolStripMenuItem_Click", form, EventArgs.Empty);
            // The converted text gets a new name with _nnp added before the extension, so
            // quantum_well_nn3.in becomes quantum_well_nn3_nnp.in. The text counts as modified
            // because it has not been saved yet.
            Assert.Equal(Sample("quantum_well_nn3_nnp.in"), editor.FileName);
            Assert.Contains("global{", Text.Text);
            Assert.Equal(InputFileType.nnp, Private.Get<InputFileType>(editor, "version"));
            Assert.True(editor.Modified);
        }

        [Fact]
        public void ContextHelpFindsTheKeywordAtTheCaret()
        {
            editor.OpenFileUI(Sample("quantum_well_nn3.in"));
            int caret = Text.Text.IndexOf("region-priority");
            // GetContextHelpString receives the text, the caret and two slots for the keyword's
            // start and end. Reflection writes those by-ref results back into args, so after the
            // call args[2] and args[3] hold the range.
            object[] args = { Text.Text, caret, 0, 0 };
            Assert.True((bool)Private.Call(editor, "GetContextHelpString", args));
            // The range is inclusive, hence the +1. A caret on region-priority yields the
            // enclosing keyword $regions, not the word under the caret.
            Assert.Equal("$regions", Text.Text.Substring((int)args[2], (int)args[3] - (int)args[2] + 1));
            // The keyword found by the call is looked up in ContextHelpItems, and the result is
            // joined to the ContextHelpPrefix setting.
            string target = Private.Get<Dictionary<string, string>>(editor, "ContextHelpItems")[Private.Get<string>(editor, "ContextHelpString")];
            Assert.Equal("http://pelrerel.example/keywords/nn3/regions", Settings.Default.ContextHelpPrefix + target);

            // Worked case: "$regions" spans indexes 0 to 7. A caret at index 2 yields an end of 7,
            // which is the last character and not the newline.
            args = new object[] { "$regions\n", 2, 0, 0 };
            Assert.True((bool)Private.Call(editor, "GetContextHelpString", args));
            Assert.Equal(7, args[3]);

            // Text that holds no $ keyword gives no help string.
            args = new object[] { "just words", 3, 0, 0 };
            Assert.False((bool)Private.Call(editor, "GetContextHelpString", args));
        }

        [Fact]
        public void RecentFilesKeepTheNewestFirst()
        {
            // File names file0 to file(Max+1) are added, newest first, and the list is trimmed to
            // MaxNumRecentFiles. The asserts hold when that limit is 8: the list keeps file9 down
            // to file2. Re-adding file5 moves it to the front instead of duplicating it, giving
            // file5, file9, file8, file7, file6, file4, file3, file2, and file1 is gone.
            for (int i = 0; i < Settings.Default.MaxNumRecentFiles + 2; i++)
                Private.Call(form, "AddRecentFile", "file" + i);
            Private.Call(form, "AddRecentFile", "file5");
            StringCollection recent = Private.Get<StringCollection>(form, "RecentFiles");
            Assert.Equal(Settings.Default.MaxNumRecentFiles, recent.Count);
            Assert.Equal("file5", recent[0]);
            Assert.Equal("file9", recent[1]);
            Assert.False(recent.Contains("file1"));
        }
    }
}
