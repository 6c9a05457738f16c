/*
 * Shows a list of BatchLine entries in a read-only, single-selection DataGridView whose rows are
 * filled by code rather than by bound data. batchLineList and the grid rows stay index-aligned:
 * AddRow appends to both, every removal goes through the grid, and the RowsRemoved handler drops
 * the matching entry and renumbers the rows after it. Protect blocks ClearAll, queues newly added
 * rows and limits deletion to rows still in the queue. Changes to the grid's rows and current cell
 * are forwarded as the RowCountChanged and CurrentRowChanged events, which carry no arguments.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace evtalio
{
	/// <summary>
	/// Summary description for BatchListControl.
	/// </summary>
	public class BatchListControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.DataGridViewTextBoxColumn InputFileColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn StartTimeColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn DurationColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn StatusColumn;

		/// <summary>
		/// Holds one BatchLine per grid row at the same index. Only AddRow and the RowsRemoved
		/// handler change it.
		/// </summary>
		private ArrayList batchLineList = new ArrayList();

		#region Constructor
		public BatchListControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Empties the grid so that the list and the grid both start at zero rows.
			ClearAll();
		}
		#endregion

		/// <summary>
		/// Explicit event accessors over a private delegate. Handlers take no arguments and are
		/// invoked from the grid event handlers below.
		/// </summary>
		private RowCountChangedEventHandler rowCountChanged;
		public event RowCountChangedEventHandler RowCountChanged
		{
			add      { rowCountChanged = (RowCountChangedEventHandler)System.Delegate.Combine(rowCountChanged, value); }
			remove   { rowCountChanged = (RowCountChangedEventHandler)System.Delegate.Remove(rowCountChanged, value);  }
		}

		private CurrentRowChangedEventHandler currentRowChanged;
		public event CurrentRowChangedEventHandler CurrentRowChanged
		{
			add      { currentRowChanged = (CurrentRowChangedEventHandler)System.Delegate.Combine(currentRowChanged, value); }
			remove   { currentRowChanged = (CurrentRowChangedEventHandler)System.Delegate.Remove(currentRowChanged, value);  }
		}

		#region Properties

		/// <summary>
		/// While true, the rows count as part of a running batch; ClearAll, AddRow and
		/// ClearSelectedRow check it.
		/// </summary>
		private bool   protect = false;
		#endregion

		#region Destructor
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Methods
		/// <summary>
		/// Setting RowCount to 0 raises RowsRemoved, whose handler clears batchLineList. Does
		/// nothing while protected.
		/// </summary>
		public void ClearAll()
		{
			if (protect) return;

			dataGridView1.RowCount = 0;
		}

		/// <summary>
		/// Indexes batchLineList directly, so an index outside it throws.
		/// </summary>
		public BatchLine this[int line]
		{
			get { return (BatchLine)batchLineList[line]; }		
		}

		public int Count
		{
			get { return batchLineList.Count; }		
		}

		public bool Protect 
		{
			set      {    protect = value; }
			get      { return protect;  }
		}


		/// <summary>
		/// Refreshes every row, e.g. to advance the running durations.
		/// </summary>
		public void UpdateAll()
		{
			for (int index = 0; index < batchLineList.Count; ++index)
			{
				UpdateBatchLine(index);
			}
		}

		/// <summary>
		/// Writes the row number, file name, start time, duration and status text from the
		/// BatchLine at the same index. The grid row must already exist.
		/// </summary>
		public void UpdateBatchLine(int line)
		{
			BatchLine BatchLine = (BatchLine) batchLineList[line];
			DataGridViewRow dgvrow = dataGridView1.Rows[line];
			string str;

			BatchLineStatus status = BatchLine.Status;
			// The row header shows the 1-based position, so the rows after a removal must be
			// rewritten.
			dgvrow.HeaderCell.Value = (line+1).ToString();
			dgvrow.Cells["InputFileColumn"].Value = BatchLine.ShortFilename;

			if (status != BatchLineStatus.Idle && status != BatchLineStatus.InQueue)
			{
				dgvrow.Cells["StartTimeColumn"].Value = BatchLine.StartTime.ToLongTimeString();

				int tc;
				// Lines that are still active measure against the current tick count. Cancelled,
				// done and error lines use their recorded end tick.
				if (status != BatchLineStatus.Cancelled && status != BatchLineStatus.Done && status != BatchLineStatus.Error)
				{
					tc = Environment.TickCount - BatchLine.StartTickCount;
				}
				else
				{
					tc = BatchLine.EndTickCount - BatchLine.StartTickCount;
				}

				if (tc < 0)
				{
					tc +=-1;
				}

				// Hours come from TotalHours so they do not wrap at a day, e.g. 3,723,000 ms shows
				// as 01:02:03.
				TimeSpan tdelta = TimeSpan.FromMilliseconds(tc);
				dgvrow.Cells["DurationColumn"].Value = string.Format("{0:00}:{1:00}:{2:00}", (int)tdelta.TotalHours, tdelta.Minutes, tdelta.Seconds);
			}
			else
			{
				dgvrow.Cells["StartTimeColumn"].Value = "";
				dgvrow.Cells["DurationColumn"].Value = "";
			}

			switch (BatchLine.Status)
			{
				case BatchLineStatus.Idle:
					dgvrow.Cells["StatusColumn"].Value       = "";
					break;
				case BatchLineStatus.InQueue:
					dgvrow.Cells["StatusColumn"].Value       = "in queue";
					break;
				case BatchLineStatus.Done:
					dgvrow.Cells["StatusColumn"].Value       = "done";
					break;
				case BatchLineStatus.Error:
					dgvrow.Cells["StatusColumn"].Value       = "ERROR";
					break;
				case BatchLineStatus.Preparing:
					dgvrow.Cells["StatusColumn"].Value       = "preparing";
					break;
				case BatchLineStatus.Finishing:
					dgvrow.Cells["StatusColumn"].Value       = "finishing";
					break;
				case BatchLineStatus.Cancelled:
					dgvrow.Cells["StatusColumn"].Value       = "cancelled";
					break;
				case BatchLineStatus.Stopping:
					dgvrow.Cells["StatusColumn"].Value       = "stopping";
					break;
				// The running text is prefixed by the input type when it is one of the three known
				// ones and shows the 1-based thread, e.g. an nnp line on Thread 0 shows "nn++
				// running (1)".
				case BatchLineStatus.Running:
					str = "";
					if (BatchLine.Type == InputFileType.nn3)
					{
						str = "nn³ ";
					}
					else if (BatchLine.Type == InputFileType.nnp)
					{
						str = "nn++ ";
					}
					else if (BatchLine.Type == InputFileType.nnn)
					{
						str = "nn.net ";
					}
					dgvrow.Cells["StatusColumn"].Value       = str + "running (" + (BatchLine.Thread + 1).ToString() + ")";
					break;
			}
		}

		/// <summary>
		/// Adds the entry before growing RowCount, so the new row's index already exists in
		/// batchLineList. The RowsAdded handler then raises RowCountChanged, and the row is filled
		/// last.
		/// </summary>
		public void AddRow(string longFilename)
		{
			BatchLine BatchLine = new BatchLine();
			batchLineList.Add(BatchLine);
			BatchLine.LongFilename = longFilename;

			// Files added during a protected run join the queue instead of staying idle.
			if (protect)
			{
				BatchLine.Status = BatchLineStatus.InQueue;
			}

			dataGridView1.RowCount = batchLineList.Count;
			UpdateBatchLine(batchLineList.Count-1);
		}

		/// <summary>
		/// Removes the current row through the grid so that RowsRemoved keeps batchLineList in
		/// step. While protected, only InQueue rows are removed, and any other status shows a
		/// message, with an extra hint for Running rows. If there is no current row, nothing
		/// happens.
		/// </summary>
		public void ClearSelectedRow()
		{
			// check if simulation is running
			DataGridViewRow r = dataGridView1.CurrentRow;

			if (r != null)
			{
				if (protect)
				{
					switch (((BatchLine)batchLineList[r.Index]).Status)
					{
						case BatchLineStatus.InQueue:
							// remove from list
							// view jumps to next existing row
							dataGridView1.Rows.Remove(r);
							break;
						
						case BatchLineStatus.Running:
							MessageBox.Show("Cannot delete this row while simulation is running." + 
								System.Environment.NewLine + System.Environment.NewLine + 
								"To stop a single simulation, use the 'Run' menu.", 
								"Can't remove input file from list", 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Hand);
							break;

						default:
							MessageBox.Show("Cannot delete this row while simulation is running.", 
								"Can't remove input file from list", 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Hand);
							break;
					}
				}
				else
				{
					// remove from list
					// view jumps to next existing row
					dataGridView1.Rows.Remove(r);
				}
			}
		}

		/// <summary>
		/// The setter moves the current cell to the first cell of that row and ignores negative
		/// values; an index past the last row throws. The getter returns -1 when no row is current.
		/// </summary>
		public int CurrentRow
		{
			set
			{
				if (value >= 0)
				{
					dataGridView1.CurrentCell = dataGridView1.Rows[value].Cells[0];
				}
			}
			get
			{
				if (dataGridView1.CurrentRow == null)
				{
					return -1;
				}
				else
				{
					return dataGridView1.CurrentRow.Index;
				}
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.InputFileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StartTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DurationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.InputFileColumn,
			this.StartTimeColumn,
			this.DurationColumn,
			this.StatusColumn});
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersWidth = 58;
			this.dataGridView1.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(583, 263);
			this.dataGridView1.TabIndex = 0;
			this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
			this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
			this.dataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView1_RowsRemoved);
			this.dataGridView1.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dataGridView1_UserDeletingRow);
			// 
			// InputFileColumn
			// 
			this.InputFileColumn.FillWeight = 300F;
			this.InputFileColumn.HeaderText = "Input file";
			this.InputFileColumn.Name = "InputFileColumn";
			this.InputFileColumn.ReadOnly = true;
			// 
			// StartTimeColumn
			// 
			this.StartTimeColumn.HeaderText = "Start time";
			this.StartTimeColumn.Name = "StartTimeColumn";
			this.StartTimeColumn.ReadOnly = true;
			// 
			// DurationColumn
			// 
			this.DurationColumn.HeaderText = "Duration";
			this.DurationColumn.Name = "DurationColumn";
			this.DurationColumn.ReadOnly = true;
			// 
			// StatusColumn
			// 
			this.StatusColumn.HeaderText = "Status";
			this.StatusColumn.Name = "StatusColumn";
			this.StatusColumn.ReadOnly = true;
			// 
			// BatchListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
			this.Name = "BatchListControl";
            this.Size = new System.Drawing.Size(583, 263);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        #region Event Handlers ========================================================
		/// <summary>
		/// Keeps batchLineList aligned with the grid. An empty grid, e.g. after ClearAll, clears
		/// the list at once; otherwise the single entry at e.RowIndex is removed and the rows from
		/// there on are rewritten so their numbers close the gap. E.g. removing index 2 of 5 rows
		/// moves the old fourth entry to index 2 with header 3.
		/// </summary>
		private void dataGridView1_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
        {
					if (dataGridView1.RowCount == 0)
					{
						batchLineList.Clear();
					}
					else
					{
						batchLineList.RemoveAt(e.RowIndex);

						for (int index = e.RowIndex; index < batchLineList.Count; ++index)
						{
							UpdateBatchLine(index);
						}
					}

                    if (rowCountChanged != null)
                    {
                        rowCountChanged();
                    }
        }

        private void dataGridView1_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            if (rowCountChanged != null)
            {
                rowCountChanged();
            }
        }

        private void dataGridView1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            if (currentRowChanged != null)
            {
                currentRowChanged();
            }
        }

        /// <summary>
        /// Handles the Delete key. The grid's own deletion is always cancelled, and for the current
        /// row the removal goes through ClearSelectedRow so that the Protect rules apply.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            if (e.Row == dataGridView1.CurrentRow)
            {
                ClearSelectedRow(); // remove from BatchList
            }

            e.Cancel = true; // setting this to false removes line as well
        }
		#endregion // Eventhandlers
	}
}
