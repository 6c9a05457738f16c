/*
 * Fills a checked list with the names of the subfolders of the SimOutput setting and deletes the
 * checked ones. Only the last path component is shown, and deletion rebuilds the full path by
 * combining that name with the same setting. After each delete attempt the list is rebuilt from
 * disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using evtalio.Properties;

namespace evtalio
{
    /// <summary>
    /// Lists the run folders in the simulation output folder and deletes the checked ones.
    /// </summary>
    public partial class CleanUpFolderForm : Form
    {
        public CleanUpFolderForm()
        {
            InitializeComponent();
            FillFolderList();
        }

        private void FillFolderList()
        {
            folderCheckedListBox.Items.Clear();
            // If the output folder does not exist, the list stays empty.
            if (!Directory.Exists(Settings.Default.SimOutput))
                return;
            string[] folders = Directory.GetDirectories(Settings.Default.SimOutput);
            // All paths share one parent, so sorting the full paths orders the list by folder
            // name.
            Array.Sort(folders);
            foreach (string folder in folders)
                folderCheckedListBox.Items.Add(Path.GetFileName(folder));
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (folderCheckedListBox.CheckedItems.Count == 0)
                return;
            if (MessageBox.Show("Delete " + folderCheckedListBox.CheckedItems.Count.ToString() + " simulation folder(s) with all their files?",
                "Clean up simulation output folder", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            try
            {
                // An exception stops the loop at the first folder that fails, while folders
                // deleted before it stay deleted.
                DeleteCheckedFolders();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Can't delete folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The list is refilled after success or failure, so it shows what is actually left on
            // disk.
            FillFolderList();
        }

        internal void DeleteCheckedFolders()
        {
            // The recursive flag removes each folder together with all its files and subfolders.
            foreach (string folder in folderCheckedListBox.CheckedItems)
                Directory.Delete(Path.Combine(Settings.Default.SimOutput, folder), true);
        }
    }
}
