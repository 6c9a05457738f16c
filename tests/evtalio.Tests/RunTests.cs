/*
 * Runs RunControl batches against executables under Stubs that the constructor sets in Settings.
 * The cases cover parallel runs to Done, stopping all lines or one line, a second Go on a busy
 * TheExecuter, running only unfinished lines, unknown file types, editing the list, and the
 * duration display. Finished runs come back through BeginInvoke on the control's window, so the
 * tests wait with Private.WaitFor, which pumps messages, instead of blocking. Each test's results
 * go into an Output folder under its own Temp.
 */
using System;
using System.IO;
using System.Windows.Forms;
using evtalio.Properties;
using Xunit;

namespace evtalio.Tests
{
    public class RunTests : TestFiles
    {
        private readonly string output;
        private readonly RunControl run = new RunControl();

        public RunTests()
        {
            output = Path.Combine(Temp, "Output");
            Directory.CreateDirectory(output);
            Settings.Default.SimOutput = output;
            Settings.Default.nn3Executable = Path.Combine(Stubs, "nn3_standin");
            Settings.Default.nnpExecutable = Path.Combine(Stubs, "pelrerel++", "Bin32", "pelrerel.exe");
            Settings.Default.nnnExecutable = Path.Combine(Stubs, "pelrerel.net", "pelrerel.net");
            // Two threads with no start delay let the second line start while the first is still
            // running, which the overlap assertion in the parallel test relies on.
            Settings.Default.MaxSimThreads = 2;
            Settings.Default.DelayBetweenStartingSimulations = 0;
            // BeginInvoke of the finished runs needs the window handle.
            Assert.NotEqual(IntPtr.Zero, run.Handle);
        }

        private BatchListControl Batch
        {
            get { return run.batchListControl1; }
        }

        [Fact]
        public void BatchRunsInParallelToDone()
        {
            run.AddFiles(new[] { Sample("quantum_well_nn3.in"), Sample("quantum_well_nnp.in"), Sample("quantum_well_nnn.xml") });
            run.runButton_Click(run, EventArgs.Empty);
            // The wait gives up after 60 seconds; a false result fails the test rather than
            // hanging it.
            Assert.True(Private.WaitFor(() => !run.SimRunning, 60));

            for (int i = 0; i < 3; i++)
                Assert.Equal(BatchLineStatus.Done, Batch[i].Status);
            // The second line started before the first one ended, so the two simulations
            // overlapped.
            Assert.True(Batch[1].StartTickCount < Batch[0].EndTickCount);
            foreach (string name in new[] { "quantum_well_nn3", "quantum_well_nnp", "quantum_well_nnn" })
            {
                string folder = Path.Combine(output, name);
                // Each input is copied into a folder named after its base name, keeping the .xml
                // extension for the nnn sample. The output must include the profile, the map, and
                // a log that reaches step 10 of 10.
                Assert.Single(Directory.GetFiles(folder, name + (name.EndsWith("nnn") ? ".xml" : ".in")));
                foreach (string file in new[] { "_profile.dat", "_map.fld", ".log" })
                    Assert.True(File.Exists(Path.Combine(folder, name + file)), name + file);
                Assert.Contains("step 10 of 10", File.ReadAllText(Path.Combine(folder, name + ".log")));
            }
        }

        [Fact]
        public void StopAllCancelsARunningAndAQueuedSimulation()
        {
            // A single thread keeps the second line queued. The test waits for the first line's
            // step 1 output before saving the log midway. Stopping all lines then cancels both the
            // running line and the queued line.
            Settings.Default.MaxSimThreads = 1;
            run.AddFiles(new[] { Sample("quantum_well_nn3.in"), Sample("quantum_well_nnp.in") });
            run.runButton_Click(run, EventArgs.Empty);
            Assert.True(Private.WaitFor(() => Batch[0].Status == BatchLineStatus.Running, 30));
            Assert.True(Private.WaitFor(() => Batch[0].OutputLog.ToString().Contains("step 1 "), 10));
            run.IntermediateSaveLog();
            Assert.Contains("step 1 ", File.ReadAllText(Path.Combine(output, "quantum_well_nn3", "quantum_well_nn3.log")));
            run.stopButton_Click(run, EventArgs.Empty);
            Assert.True(Private.WaitFor(() => Batch[0].Status == BatchLineStatus.Cancelled, 30));
            Assert.Contains("(simulation cancelled)", Batch[0].OutputLog.ToString());
            Assert.Equal("cancelled", Private.Get<DataGridView>(Batch, "dataGridView1").Rows[1].Cells["StatusColumn"].Value);
        }

        [Fact]
        public void StopSelectedLeavesOtherLinesRunning()
        {
            Settings.Default.MaxSimThreads = 1;
            run.AddFiles(new[] { Sample("quantum_well_nn3.in"), Sample("quantum_well_nnp.in") });
            run.runButton_Click(run, EventArgs.Empty);
            Assert.True(Private.WaitFor(() => Batch[0].Status == BatchLineStatus.Running, 30));
            // Stopping the queued row leaves row 0 running. Only selecting row 0 cancels it. The
            // final stop ends whatever is still queued.
            Batch.CurrentRow = 1;
            run.stopSelectedSimulation();
            Assert.Equal(BatchLineStatus.Running, Batch[0].Status);
            Batch.CurrentRow = 0;
            run.stopSelectedSimulation();
            Assert.True(Private.WaitFor(() => Batch[0].Status == BatchLineStatus.Cancelled, 30));
            run.stopButton_Click(run, EventArgs.Empty);
        }

        [Fact]
        public void SecondGoLeavesTheRunningSimulationAlone()
        {
            // The run control is the SynchronizingObject. Calling Go a second time while running
            // throws Exception, and the first run still ends Finished with its full output.
            TheExecuter executer = new TheExecuter();
            executer.SynchronizingObject = run;
            executer.InputFile = Sample("quantum_well_nn3.in");
            // result starts as Idle, and only the ExecuterFinished handler changes it, so WaitFor
            // polls until the finish event has run.
            TheExecuter.ExRes result = TheExecuter.ExRes.Idle;
            executer.ExecuterFinished += (sender, e) => result = executer.Result;
            executer.Go();
            Assert.Throws<Exception>(() => executer.Go());
            Assert.True(Private.WaitFor(() => result != TheExecuter.ExRes.Idle, 30));
            Assert.Equal(TheExecuter.ExRes.Finished, result);
            Assert.Contains("step 10 of 10", executer.GetOutputLines());
        }

        [Fact]
        public void RunUnfinishedSkipsDoneLines()
        {
            run.AddFiles(new[] { Sample("quantum_well_nn3.in"), Sample("quantum_well_nnp.in") });
            // Row 0 is marked Done beforehand, so only row 1 runs, and no output folder is made
            // for the nn3 sample.
            Batch[0].Status = BatchLineStatus.Done;
            run.runUnfinishedButton_Click(run, EventArgs.Empty);
            Assert.True(Private.WaitFor(() => !run.SimRunning, 60));

            Assert.Equal(BatchLineStatus.Done, Batch[1].Status);
            Assert.False(Directory.Exists(Path.Combine(output, "quantum_well_nn3")));
            Assert.True(Directory.Exists(Path.Combine(output, "quantum_well_nnp")));
        }

        [Fact]
        public void FileOfUnknownTypeEndsInError()
        {
            File.WriteAllText(Path.Combine(Temp, "notes.in"), "no simulator reads this\n");
            run.AddFiles(new[] { Path.Combine(Temp, "notes.in") });
            run.runButton_Click(run, EventArgs.Empty);
            Assert.True(Private.WaitFor(() => !run.SimRunning, 30));

            Assert.Equal(BatchLineStatus.Error, Batch[0].Status);
            Assert.Contains("Cannot run unknown file type", Batch[0].OutputLog.ToString());
        }

        [Fact]
        public void BatchListAddsRemovesAndClears()
        {
            // Three files go in but only two rows appear, so the stub database is not added to the
            // batch. Removing row 0 moves the nnp sample up to index 0.
            run.AddFiles(new[] { Sample("quantum_well_nn3.in"), Path.Combine(Stubs, "database.in"), Sample("quantum_well_nnp.in") });
            Assert.Equal(2, Batch.Count);
            Batch.CurrentRow = 0;
            run.subtractButton_Click(run, EventArgs.Empty);
            Assert.Equal("quantum_well_nnp.in", Batch[0].ShortFilename);
            run.clearAllButton_Click(run, EventArgs.Empty);
            Assert.Equal(0, Batch.Count);
        }

        [Fact]
        public void DurationShowsWholeHours()
        {
            Batch.AddRow(Sample("quantum_well_nn3.in"));
            Batch[0].Status = BatchLineStatus.Done;
            Batch[0].StartTickCount = 0;
            // 40 * 60 * 1000 ms is 2,400,000 ms, and the duration column shows it as hh:mm:ss,
            // 00:40:00.
            Batch[0].EndTickCount = 40 * 60 * 1000;
            Batch.UpdateBatchLine(0);
            DataGridView grid = Private.Get<DataGridView>(Batch, "dataGridView1");
            Assert.Equal("00:40:00", grid.Rows[0].Cells["DurationColumn"].Value);
        }
    }
}
