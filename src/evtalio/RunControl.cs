/*
 * Runs the batch list of input files as simulations on a pool of executers, one per processor, and
 * shows their progress, logs and status. The buttons queue lines by setting them to InQueue and
 * set SimRunningCount to -1, which turns on a UI timer. Each tick polls every executer, copies new
 * output into the line's log and the visible log box, and hands the next queued line to a free
 * executer. ExecuterFinished drives FinishSimThread, which may replace output data by checksums,
 * saves the log and sets the final line status. SimRunningCount is the shared state: its setter
 * keeps buttons, list protection, timer and status text in step, and zero means idle.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace evtalio
{
    public partial class RunControl : UserControl
    {
        public RunControl()
        {
            InitializeComponent();
            // The interval comes from the settings, so the speed of polling, output copying and
            // job starts depends on SimTimerInterval.
            simTimer.Interval = Properties.Settings.Default.SimTimerInterval;
            simTimer.Tick += new EventHandler( simTimerEvent );
            // Each executer is created once and reused for every line it runs; its BatchLine tells
            // the handlers which list row it serves.
            for ( int i = 0; i < MaxEx; i++ ) {
                executer[i] = new TheExecuter();
                executer[i].SynchronizingObject = this;
                executer[i].ExecuterFinished += new ExecuterFinishedEventHandler( FinishSimThread );
            }
            // The field starts at -2, so this assignment differs and runs the setter once: the
            // timer is off, the list is unprotected and the status reads "idle".
            // UpdateButtonStates returns early here because mainForm is still null.
            SimRunningCount = 0;
        }

        private TheExecuter[] executer = new TheExecuter[MaxEx];
        /// <summary>
        /// The pool size is fixed at startup; the MaxSimThreads setting can only use fewer slots
        /// than this, never more.
        /// </summary>
        private static int MaxEx = Environment.ProcessorCount;

        private MainForm mainForm;
        public MainForm MainFormReference {
            get { return mainForm; }
            set 
              { 
                mainForm = value;
                // Buttons get their first real state here, because UpdateButtonStates does nothing
                // while mainForm is null.
                UpdateButtonStates();
              }
        }
        private System.Windows.Forms.Timer simTimer = new System.Windows.Forms.Timer();
        public System.Drawing.Font LogFont {
          get { return outputLogTextBox.Font; }
          set { outputLogTextBox.Font = value; }
        }

        public void addButton_Click( object sender, EventArgs e )
        {
            // The first time, the dialog opens in the editor file's folder; an empty or invalid
            // setting makes GetDirectoryName throw, and the catch just keeps the dialog's default
            // folder.
            if ( openFileDialog1.InitialDirectory == "" ) {
                try {
                    openFileDialog1.InitialDirectory = Path.GetDirectoryName( Properties.Settings.Default.EditorFileName );
                }
                catch {
                }
            }

            openFileDialog1.FileName = "";
            if ( openFileDialog1.ShowDialog() == DialogResult.OK ) {
                AddFiles( openFileDialog1.FileNames );
                try {
                    // Later dialogs start in the folder of the first chosen file.
                    openFileDialog1.InitialDirectory = Path.GetDirectoryName( openFileDialog1.FileNames[0] );
                }
                catch {
                }
            }

        }

        public void AddFiles( string[] FileNames )
        {
            string s;
            foreach ( string name in FileNames ) {
                // The path is lowercased before the name is taken, so the exclusion is
                // case-insensitive: "C:\Sim\Database.IN" gives "database.in" and is not added.
                s = Path.GetFileName( name.ToLower() );
                if ( s != "database.in" && s != "keywords.in" && s != "db_keys.in" )
                    batchListControl1.AddRow( name );
            }
        }

        public void subtractButton_Click( object sender, EventArgs e )
        {
            batchListControl1.ClearSelectedRow();
        }

        public void UpdateWholeBatchList()
        {
            batchListControl1.UpdateAll();
        }

        public void clearAllButton_Click( object sender, EventArgs e )
        {
            batchListControl1.ClearAll();
        }

        private void batchListControl1_RowCountChanged()
        {
            UpdateButtonStates();
        }

        public void runButton_Click( object sender, EventArgs e )
        {
            // Every line is requeued, including lines already Done or in Error.
            for ( int i = 0; i < batchListControl1.Count; i++ )
                batchListControl1[i].Status = BatchLineStatus.InQueue;

            batchListControl1.UpdateAll();

            // -1 means "starting": it counts as running, so the setter enables the timer and
            // protects the list, and the first tick replaces it with the real count.
            SimRunningCount = -1;
        }


        public void runUnfinishedButton_Click( object sender, EventArgs e )
        {
            // Despite its name, this ends true when at least one line is queued, so the message
            // appears only when nothing is left to run.
            Boolean allSimulated = false;
            for ( int i = 0; i < batchListControl1.Count; i++ ) {
                // Done and Error lines are kept as they are; every other status, such as
                // Cancelled, goes back into the queue.
                if ( batchListControl1[i].Status != BatchLineStatus.Done
                  && batchListControl1[i].Status != BatchLineStatus.Error )
                    batchListControl1[i].Status = BatchLineStatus.InQueue;

                if ( batchListControl1[i].Status == BatchLineStatus.InQueue ) 
                    allSimulated = true;
            }

            batchListControl1.UpdateAll();

            if (!allSimulated)
            {
                MessageBox.Show("All simulations are already finished.", "Can't run unfinished simulations", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SimRunningCount = -1;
        }


        public bool SimRunning {
            // Both -1 (starting) and any positive count count as running.
            get { return !( simRunningCount == 0 ); }
        }

        private int simRunningCount = -2;

        private int SimRunningCount {
            get {
                return simRunningCount;
            }
            set {

                // The timer sets the count on every tick; returning when it is unchanged avoids
                // redrawing the buttons and status strip each time.
                if ( value == simRunningCount )
                    return;

                simRunningCount = value;

                UpdateButtonStates();

                batchListControl1.Protect = SimRunning;

                // The timer runs only while the count is non-zero, so setting the count to 0 also
                // stops all polling and job starts.
                simTimer.Enabled = SimRunning;

                switch ( SimRunningCount ) {
                    case -1:
                        StatusLabel1.Text = "starting";
                        // Elapsed time for the final status text is measured from here.
                        startTickCount = Environment.TickCount;
                        break;
                    case 0:
                        StatusLabel1.Text = "idle";
                        break;
                    case 1:
                        StatusLabel1.Text = "1 simulation running";
                        break;
                    default:
                        StatusLabel1.Text = simRunningCount.ToString() + " simulations running";
                        break;
                }
                StatusLabel2.Text = "";
                statusStrip1.Update();
            }
        }

        public void UpdateButtonStates()
        {
            if ( mainForm == null )
                return;

            // Removing a file stays allowed during a run; clearing, running and saving are blocked
            // while SimRunning.
            bool n = batchListControl1.Count > 0;
            bool s = SimRunning;  

            mainForm.removeInputFileEnabled = n;
            mainForm.clearBatchListEnabled = n && !s;
            mainForm.runSimulationEnabled = n && !s;

            mainForm.stopSimulationEnabled = SimRunning;

            mainForm.SaveRunEnabled = !s;
        }

        public bool IsRunning( string filepath )
        {
            // Idle means no executer can be running, so the loop is skipped.
            if ( simRunningCount == 0 )
                return false;

            // Prefix match: a path anywhere inside a running simulation's folder counts as
            // running.
            for ( int i = 0; i < MaxEx; i++ ) 
                if ( executer[i].Result == TheExecuter.ExRes.Running
                  && filepath.StartsWith( executer[i].SimPath ) )
                    return true;

            return false;
        }

        public void stopButton_Click( object sender, EventArgs e )
        {
            // Queued lines are cancelled first so the timer cannot start them while running
            // executers are being stopped.
            for ( int i = 0; i < batchListControl1.Count; i++ )
                if ( batchListControl1[i].Status == BatchLineStatus.InQueue ) {
                    batchListControl1[i].Status = BatchLineStatus.Cancelled;
                    batchListControl1.UpdateBatchLine( i );
                }

            for ( int i = 0; i < MaxEx; i++ )
                if ( executer[i].Result == TheExecuter.ExRes.Running )
                    StopSimulation( i );

            // Setting the count to 0 disables the timer at once, and the summary then replaces the
            // "idle" status text.
            SimRunningCount = 0;
            AllSimulationsFinished();
        }

        public void stopSelectedSimulation()
        {
            int line = batchListControl1.CurrentRow; 
            if ( line < 0 ) {
                MessageBox.Show( "No simulation selected in batch list.", "Can't stop selected simulation", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
            // Uses the executer index stored on the line when it was last started, and only while
            // that executer still runs this line.
            int ex = batchListControl1[line].Thread;
            if ( executer[ex].Result == TheExecuter.ExRes.Running && executer[ex].BatchLine == line )
                StopSimulation( ex );
        }


        private void StopSimulation( int ex )
        {
            try {
                int line = executer[ex].BatchLine;
                // The line shows Stopping until the executer reports its result through
                // FinishSimThread.
                batchListControl1[line].Status = BatchLineStatus.Stopping;
                batchListControl1.UpdateBatchLine( line );

                executer[ex].Stop();

            }
            catch ( Exception ex1 ) {
              // The executer index is shown counted from 1.
              SimErrorMessage( ex1.Message, "while stopping simulation " + (ex+1).ToString() );
            }
        }

        private Boolean inTimer = false;

        private void simTimerEvent( object sender, EventArgs e )
        {
            // Guards against a nested tick, for example while a message box opened during the tick
            // pumps messages.
            if ( inTimer )
                return;
            inTimer = true;

            try {
                // Counts executers that are busy or were just given a line; this becomes
                // SimRunningCount, so 0 ends the run.
                int r = 0;

                for ( int ex = 0; ex < MaxEx; ex++ ) {
                    // Any non-Idle result, including a finished one not yet reset, keeps its line
                    // updated and its output drained.
                    if ( executer[ex].Result != TheExecuter.ExRes.Idle ) {
                        r++;
                        int line = executer[ex].BatchLine;
                        batchListControl1.UpdateBatchLine( line );
                        string output = executer[ex].GetOutputLines();
                        if ( output != null ) {
                            batchListControl1[line].OutputLog.Append( output );
                            if ( batchListControl1.CurrentRow == line )
                                outputLogTextBox.AppendText( output );
                        }
                    }
                    else if ( ex < Properties.Settings.Default.MaxSimThreads) { // start next simulation
                        for ( int n = 0; n < batchListControl1.Count; n++ )
                            if ( batchListControl1[n].Status == BatchLineStatus.InQueue ) {
                                StartNextSimulation( n, ex );
                                r++;   // don't set to idle before the first output was read
                                // This sleep blocks the UI thread and delays the rest of the tick.
                                Thread.Sleep(Properties.Settings.Default.DelayBetweenStartingSimulations);
                                break;
                            }
                    }
                }
                // With no busy executer and no queued line, r is 0, the run ends and the summary
                // is written.
                SimRunningCount = r;
                if ( ! SimRunning )
                    AllSimulationsFinished();

                if (Properties.Settings.Default.AutoCancelAfterTime)
                    for (int ex = 0; ex < MaxEx; ex++)
                        if (executer[ex].Result == TheExecuter.ExRes.Running
                            && (Environment.TickCount - executer[ex].StartTickCount) > Properties.Settings.Default.AutoCancelTimeMinutes * 60.0f * 1000.0f)
                        {
                            try
                            {
                                // The line's final status is still set by FinishSimThread; stop
                                // failures are ignored here.
                                executer[ex].Stop();
                            }
                            catch
                            {
                            }
                        }

            }
            catch ( Exception ex ) {
                SimErrorMessage( ex.Message, "in timer loop (unhandled)" );
                // Any unexpected error ends the run by stopping the timer.
                SimRunningCount = 0;
            }

            // Reset outside the try, so a failing tick does not block all later ticks.
            inTimer = false;
        }

        private void AllSimulationsFinished()
        {

            int f = 0, e = 0, i;
            // Only Done and Error lines are counted; cancelled or never-run lines appear in
            // neither number.
            for ( i = 0; i < batchListControl1.Count; i++ ) {
                if ( batchListControl1[i].Status == BatchLineStatus.Done ) 
                    f++;
                else if ( batchListControl1[i].Status == BatchLineStatus.Error )
                    e++;
            }

            string s;
            switch ( f ) {
                case 0: s = "no simulation"; break;
                case 1: s = "1 simulation"; break;
                default: s = f.ToString() + " simulations"; break;
            }

            // "all" needs more than one line, so a single finished line reads "1 simulation" and
            // not "all 1 simulation".
            if ( f == batchListControl1.Count && f > 1 )
                s = "all " + s;

            s = "idle ("
                + s
                + " finished successfully";

            switch ( e ) {
                case 1: s += ", 1 error"; break;
                case 0: break;
                default: s += ", " + e.ToString() + " errors"; break;
            }
            // Example: 3 of 3 Done, no errors, 3,725,000 ms elapsed gives "idle (all 3 simulations
            // finished successfully in 01:02:05)". Hours are not wrapped at 24.
            TimeSpan ts = TimeSpan.FromMilliseconds( Environment.TickCount - startTickCount );
            s += " in " + string.Format( "{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds) + ')';

            StatusLabel1.Text = s;
        }

        private int startTickCount;

        private void StartNextSimulation( int line, int ex ) // line in batchlist
        {
            // These are provisional times; after a successful Go the start tick is replaced by the
            // executer's own.
            batchListControl1[line].StartTickCount = Environment.TickCount;
            batchListControl1[line].StartTime = DateTime.Now;

            batchListControl1[line].Status = BatchLineStatus.Preparing;
            // The new line is selected so its output is what appears in the log box.
            batchListControl1.CurrentRow = line;
            batchListControl1.UpdateBatchLine( line );
            // Repaints at once, so Preparing is visible before Go, which may take time.
            batchListControl1.Update();
            // Stores which executer runs this line; stopSelectedSimulation and SaveLog find the
            // executer through it.
            batchListControl1[line].Thread = ex;
            batchListControl1[line].OutputLog = new StringBuilder(1024);
            // Called directly so the log box shows the new, empty log.
            batchListControl1_CurrentRowChanged();
            
            try {
                executer[ex].InputFile = batchListControl1[line].LongFilename;
                executer[ex].BatchLine = line;
                executer[ex].Go();
                // These are set only after Go() succeeds. If Go() throws, its failure path has
                // already raised ExecuterFinished, which ended the line in Error with the reason
                // in its log.
                batchListControl1[line].Type = executer[ex].PelrerelVersion;
                batchListControl1[line].StartTickCount = executer[ex].StartTickCount;
                batchListControl1[line].Status = BatchLineStatus.Running;
                batchListControl1.UpdateBatchLine( line );
            }
            catch {
            }
        }

        private void batchListControl1_CurrentRowChanged()
        {
          // A row of -1 means no selection, and the log box is cleared.
          if ( batchListControl1.CurrentRow < 0 ) {
              outputLogTextBox.Clear();
              return;
          }
          outputLogTextBox.Text = batchListControl1[batchListControl1.CurrentRow].OutputLog.ToString();
          // The caret moves to the end so the newest output is visible.
          outputLogTextBox.SelectionStart = outputLogTextBox.Text.Length;
          outputLogTextBox.ScrollToCaret();
        }

        private void FinishSimThread( object sender, EventArgs e )
        {
            int line = ((TheExecuter)sender).BatchLine;
            // Finishing is shown while checksums and the log are written; a result other than the
            // three handled below leaves the line at Finishing.
            batchListControl1[line].Status = BatchLineStatus.Finishing;
            batchListControl1.UpdateBatchLine( line );
            // Forces a repaint before the slow checksum pass.
            batchListControl1.Update();

            string simpath = ((TheExecuter)sender).SimPath;

            if ( Properties.Settings.Default.ReplaceDataWithChecksum
              && simpath != "" ) {
                try {
                    string[] files = Directory.GetFiles( simpath, "*.*", SearchOption.AllDirectories );
                    Array.Sort( files );
                    SciData dat;
                    // Files are sorted and then walked backwards, so a .fld file comes before its
                    // .dat and .coord: for a.coord, a.dat, a.fld, a.fld is handled first and
                    // deletes the other two, then reading the missing a.dat fails and the delete
                    // in its catch changes nothing.
                    for ( int fi = files.Length - 1; fi >= 0; fi-- ) {
                        switch ( Path.GetExtension( files[fi] ).ToLower() ) {
                            case ".dat":
                                dat = new SciData();
                                try {
                                    dat.ReadASCII( files[fi] );
                                    // The data is replaced by a line holding its checksum with
                                    // five decimals.
                                    File.WriteAllText( files[fi], "checksum: " + dat.Checksum().ToString( "0.00000" ) );
                                }
                                catch {
                                    // A .dat file that cannot be read is deleted rather than kept.
                                    try {
                                        File.Delete( files[fi] );
                                    }
                                    catch {
                                    }
                                }
                                break;
                            case ".fld":
                                dat = new SciData();
                                try {
                                    dat.ReadAVS( files[fi] );
                                    // The .fld file gets six decimals and no "checksum:" prefix,
                                    // unlike .dat files.
                                    File.WriteAllText( files[fi], dat.Checksum().ToString( "0.000000" ) );
                                    File.Delete( Path.ChangeExtension( files[fi], ".dat" ) );
                                    File.Delete( Path.ChangeExtension( files[fi], ".coord" ) );
                                }
                                catch {
                                }
                                break;
                        }
                    }
                }
                catch ( Exception ex1 ) {
                    // Errors in listing the folder are written into the simulation folder and are
                    // not shown to the user; a folder that cannot be written takes no error file.
                    try {
                        File.WriteAllText( Path.Combine( simpath, "ERROR.txt" ), "Error while replacing output data by checksum:" + Environment.NewLine + ex1.Message );
                    }
                    catch {
                    }
                }
            }


            try {
                // Output that arrived after the last tick is drained here, so the log is complete
                // before it is saved.
                string output = ((TheExecuter)sender).GetOutputLines();
                if ( output != null ) {
                    batchListControl1[line].OutputLog.Append( output );
                    if ( batchListControl1.CurrentRow == line )
                        outputLogTextBox.AppendText( output );
                }

                // An empty SimPath means no simulation folder, so no log file is written.
                if ( simpath != "" ) 
                    SaveLog( line );

                batchListControl1[line].EndTickCount = Environment.TickCount;

                switch ( ((TheExecuter)sender).Result ) {
                    case TheExecuter.ExRes.Finished:
                        batchListControl1[line].Status = BatchLineStatus.Done;
                        break; 
                    case TheExecuter.ExRes.Cancelled:
                        batchListControl1[line].Status = BatchLineStatus.Cancelled;
                        break;
                    case TheExecuter.ExRes.Error:
                        batchListControl1[line].Status = BatchLineStatus.Error;
                        // The error log is searched for this marker; only then is a license
                        // message shown.
                        if ( batchListControl1[line].OutputLog.ToString().Contains( @"Error license:" ) ) {
                            InputFileType inputFileType = ((TheExecuter)sender).PelrerelVersion;
                            string lpath;
                            string ver;
                            switch ( inputFileType ) {
                                case InputFileType.nn3:
                                    // The program folder is the folder of the executable set in
                                    // the settings.
                                    lpath = Path.GetDirectoryName( Properties.Settings.Default.nn3Executable );
                                    ver = "pelrerel³";
                                    break;
                                default:
                                    lpath = @"(unknown location)";
                                    ver = "the program";
                                    break;
                            }
                            SimErrorMessage(
                                "No valid license file found." + Environment.NewLine
                                + Environment.NewLine
                                + "Please copy your license file for " + ver + " into the program folder:" + Environment.NewLine
                                + lpath + Environment.NewLine
                                + Environment.NewLine
                                + "Please contact pelrerel support if you need a new license.",
                                "while checking license" );

                        }
                        break;

                }

                batchListControl1.UpdateBatchLine( line );
            }
            catch ( Exception ex ) {
              // Any failure while finishing marks the line as an error, even if the simulation
              // itself succeeded.
              batchListControl1[line].Status = BatchLineStatus.Error;
              batchListControl1.UpdateBatchLine( line );

              SimErrorMessage( ex.Message, "while finishing simulation");
            }
        }

        private void SimErrorMessage( string message, string context )
        {
            MessageBox.Show( message, "Error " + context, MessageBoxButtons.OK, MessageBoxIcon.Error );
        }

        public void IntermediateSaveLog()
        {
          // Logs of running lines are saved while the run continues, so partial output reaches
          // disk.
          for ( int ex = 0; ex < MaxEx; ex++ )
              if ( executer[ex].Result == TheExecuter.ExRes.Running )
                  SaveLog( executer[ex].BatchLine );

          if ( mainForm != null ) {
              // SaveLog already updates the graph for each saved line; this update also covers the
              // case where nothing is running.
              mainForm.UpdateGraph();
          }
        }

        private void SaveLog( int line )
        {
            // The executer index comes from the line, not from a caller, so it refers to the
            // executer that last ran this line.
            int ex = batchListControl1[line].Thread; // executer index of the thread

            // The log is saved next to the executer's working input file, with its extension
            // replaced by .log.
            File.WriteAllText( Path.ChangeExtension( executer[ex].WorkingInputFile, ".log" ),
                batchListControl1[line].OutputLog.ToString() );

            if ( mainForm != null ) {
                mainForm.UpdateGraph();
            }
        }

    }
}
