/*
 * Runs one external simulation at a time. Go reads the input file, picks pelrerel³, pelrerel++ or
 * pelrerel.net from identifiers in its text, copies the input (and optionally the executable) into
 * a per-input folder under the configured output folder, and starts the simulator with stdout and
 * stderr redirected. Output arrives on worker threads into a buffer guarded by outputLock, which a
 * caller drains by polling GetOutputLines. When the process exits, procExited hands
 * FinishMainThread to the SynchronizingObject, which decides Finished, Error or Cancelled, raises
 * ExecuterFinished, returns to Idle and deletes copied executables. InputFile and
 * SynchronizingObject must be set before Go, and Stop cancels a run.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Globalization;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace evtalio
{
	public class TheExecuter
	{
		/// <summary>
		/// Process for the current run. Go creates it and FinishMainThread closes it and sets it to
		/// null, so it is null between finished runs.
		/// </summary>
		private Process proc;
		private StringBuilder outputList = new StringBuilder(0);
		// outputList is replaced by GetOutputLines, so the output threads lock this object instead.
		private readonly object outputLock = new object ();
		/// <summary>
		/// Two-column log of elapsed seconds and virtual memory, created by Go only when
		/// MemoryInLog is on and written to memory_log.dat by FinishMainThread.
		/// </summary>
		private StringBuilder MemoryLog;
		private int batchLine;

		/// <summary>
		/// Idle lets Go start. It is Running after a successful start, holds the outcome while
		/// ExecuterFinished is raised, and then goes back to Idle.
		/// </summary>
		ExRes result = ExRes.Idle;
		public enum ExRes
		{
			Running,
			Finished,
			Error,
			Cancelled,
			Idle
		}

		public int BatchLine
		{
			get {return batchLine;}
			set {batchLine = value;}
		}

        /// <summary>
        /// Backing multicast delegate for ExecuterFinished.
        /// </summary>
        ExecuterFinishedEventHandler o;
		public event ExecuterFinishedEventHandler ExecuterFinished
		{
            add
            {
                ExecuterFinishedEventHandler OldEventHandler;
                ExecuterFinishedEventHandler NewEventHandler;

                do
                {
                    // Compare-and-swap loop: if another thread changed o between this read and the
                    // exchange, the combine is redone on the new value, so no concurrent
                    // subscription is lost.
                    OldEventHandler = this.o;
                    NewEventHandler = (ExecuterFinishedEventHandler)Delegate.Combine(OldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<ExecuterFinishedEventHandler>(ref this.o, NewEventHandler, OldEventHandler) != OldEventHandler);
            }
            remove
            {
                ExecuterFinishedEventHandler OldEventHandler;
                ExecuterFinishedEventHandler NewEventHandler;

                do
                {
                    OldEventHandler = this.o;
                    NewEventHandler = (ExecuterFinishedEventHandler)Delegate.Remove(OldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<ExecuterFinishedEventHandler>(ref this.o, NewEventHandler, OldEventHandler) != OldEventHandler);
            }
		}

		/// <summary>
		/// Path of the user's input file. It must be set before Go, which reads it and copies it
		/// into simPath.
		/// </summary>
		string inputFile = "";
		public ExRes Result
		{
			get {return result;}
		}

		public string InputFile
		{
			get {return inputFile;}
			set {inputFile = value;}
		}

		string simPath = "";
		public string SimPath
		{
			get {return simPath;}
		}

		string workingInputFile = "";
		public string WorkingInputFile
		{
			get {return workingInputFile;}
		}

		InputFileType pelrerelVersion;
		public InputFileType PelrerelVersion
		{
			get {return pelrerelVersion;}
		}

		/// <summary>
		/// Indexed by the numeric value of InputFileType, as Go does when it reports a file type it
		/// cannot run.
		/// </summary>
		static public string[] InputFileTypeDisplay = {
				"unknown file type",
				"input file for pelrerel³",
				"input file for pelrerel++",
				"input file for pelrerel.net",
				"keywords file for pelrerel³",
				"material database for pelrerel³",
				"material database for pelrerel++"
			};
		/// <summary>
		/// Searches the whole text case-insensitively, so an identifier anywhere in the file
		/// counts. Returns unknown when none of the configured identifiers occurs.
		/// </summary>
		public static InputFileType GetPelrerelVersion(string InputFileText)
		{
			// The first match in this order wins, so a keywords file (its identifier followed by
			// "X") is caught before the plain pelrerel³ check can claim it.
			if (InputFileText.IndexOf(Properties.Settings.Default.nn3kwIdentifier + "X", StringComparison.InvariantCultureIgnoreCase) > -1)
				return InputFileType.nn3kw;
			else if (InputFileText.IndexOf(Properties.Settings.Default.nn3Identifier, StringComparison.InvariantCultureIgnoreCase) > -1)
				return InputFileType.nn3;
			else if (InputFileText.IndexOf(Properties.Settings.Default.nnpIdentifier, StringComparison.InvariantCultureIgnoreCase) > -1)
				return InputFileType.nnp;
			else if (InputFileText.IndexOf(Properties.Settings.Default.nnnIdentifier, StringComparison.InvariantCultureIgnoreCase) > -1)
				return InputFileType.nnn;
			else if (InputFileText.IndexOf(Properties.Settings.Default.nn3dbIdentifier, StringComparison.InvariantCultureIgnoreCase) > -1)
				return InputFileType.nn3db;
			else if (InputFileText.IndexOf(Properties.Settings.Default.nnpdbIdentifier, StringComparison.InvariantCultureIgnoreCase) > -1)
				return InputFileType.nnpdb;
			return InputFileType.unknown;
		}

		int startTickCount;
		public int StartTickCount
		{
			get {return startTickCount;}
		}

		bool TimeInLog;
		bool MemoryInLog;

		public void Go()
		{
			// Go may only start from Idle; the running simulation keeps its process and output.
			if (Result != ExRes.Idle) throw new Exception ("Simulation already running");
			// Each run starts with a fresh output buffer and a cleared success flag. No lock is
			// needed yet because the output readers start only at the end of Go.
			outputList = new StringBuilder (256);
			success = false;
			proc = new Process ();
			simPath = "";
			// Kept false until every check has passed, so that FinishMainThread, called from the
			// catch below, does not write a memory log for a run that never started.
			MemoryInLog = false;
			try
			{
				string InputText = File.ReadAllText (inputFile);
				pelrerelVersion = GetPelrerelVersion (InputText);
				// Only pelrerel³, pelrerel++ and pelrerel.net inputs can be run.
				if (pelrerelVersion == InputFileType.unknown || pelrerelVersion == InputFileType.nn3kw || pelrerelVersion == InputFileType.nn3db || pelrerelVersion == InputFileType.nnpdb)
					throw new Exception ("Cannot run " + InputFileTypeDisplay [(int)pelrerelVersion]);
				// Example: inputFile C:\runs\case1.in with SimOutput D:\out gives simPath
				// D:\out\case1 and workingInputFile D:\out\case1\case1.in.
				simPath = Path.Combine (Properties.Settings.Default.SimOutput, Path.GetFileNameWithoutExtension (inputFile));
				workingInputFile = Path.Combine (simPath, Path.GetFileName (inputFile));
				if (workingInputFile.Length > Properties.Settings.Default.MaxFilenameLength)
				{
					throw new Exception ("Simulation output path is too long.");
				}
				if (!Directory.Exists (simPath))
					Directory.CreateDirectory (simPath);
				// The case-insensitive compare skips the copy when the user already picked the
				// file inside simPath, so a file is never copied onto itself.
				if (String.Compare (inputFile, workingInputFile, true) != 0)
					File.Copy (inputFile, workingInputFile, true);
				// File.Copy keeps the source's attributes. A read-only working copy would make the
				// next run's overwriting copy fail, so the flag is cleared.
				if ((File.GetAttributes (workingInputFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					File.SetAttributes (workingInputFile, (File.GetAttributes (workingInputFile) & ~FileAttributes.ReadOnly));

				switch (pelrerelVersion)
				{
					case InputFileType.nn3:
						if (!File.Exists (Properties.Settings.Default.nn3Executable)) throw new Exception ("pelrerel3 executable not found");
						proc.StartInfo.FileName = Path.GetFullPath (Properties.Settings.Default.nn3Executable);
						// The output directory is passed with a trailing separator inside the
						// quotes.
						proc.StartInfo.Arguments = "-inputfile " + '"' + workingInputFile + '"' + " -outputdirectory " + '"' + simPath + Path.DirectorySeparatorChar;
						if (Path.DirectorySeparatorChar == '\\')	// windows only
						{
							// On Windows a backslash directly before a quote escapes it in
							// command-line parsing, so a second backslash is added.
							// "D:\out\case1\\" then reaches the program as D:\out\case1\ with the
							// quote closing the argument.
							proc.StartInfo.Arguments += "\\" + '"';
						}
						else
						{
							proc.StartInfo.Arguments += '"';
						}

						break;
					case InputFileType.nnp:
						if (!File.Exists (Properties.Settings.Default.nnpExecutable)) throw new Exception ("pelrerel++ executable not found");
						proc.StartInfo.FileName = Properties.Settings.Default.nnpExecutable;
						proc.StartInfo.Arguments = '"' + workingInputFile + '"';
						break;
					case InputFileType.nnn:
						if (!File.Exists (Properties.Settings.Default.nnnExecutable)) throw new Exception ("pelrerel.net executable not found");
						string PelrerelinFile;
						int XML_declaration, XML_input, XML_simulator;
						int XML_Database;
						string database;
						PelrerelinFile = File.ReadAllText (workingInputFile);
						// Each search starts where the previous tag was found, so Database is only
						// taken after Input, Simulator and Global, in that order.
						XML_declaration = FindXMLTag (PelrerelinFile, "Input", 0);
						XML_input = FindXMLTag (PelrerelinFile, "Simulator", XML_declaration);
						XML_simulator = FindXMLTag (PelrerelinFile, "Global", XML_input);
						XML_Database = FindXMLTag (PelrerelinFile, "Database", XML_simulator + 1);
						// The start position is just past the opening <Database> tag, so
						// GetXMLString reads the text up to the next '<'.
						database = GetXMLString (PelrerelinFile, XML_Database + "<Database>".Length);
						// Path.Combine returns the database value unchanged when it is absolute. A
						// relative value is taken from the pelrerel.net executable's folder.
						database = Path.Combine (Path.GetDirectoryName (Properties.Settings.Default.nnnExecutable), database);

						proc.StartInfo.FileName = Properties.Settings.Default.nnnExecutable;
						proc.StartInfo.Arguments = "-output=" + '"' + simPath + '"' + " -database=" + '"' + database + '"' + " " + '"' + workingInputFile + '"';
						if (Properties.Settings.Default.nnnSingleTask)
							proc.StartInfo.Arguments = "-1 " + proc.StartInfo.Arguments;
						if (Properties.Settings.Default.DebugOutput)
							proc.StartInfo.Arguments = "-d " + proc.StartInfo.Arguments;
						break;
				}

				// Set before the executable is copied, so the working directory stays the original
				// executable folder even when the copy in simPath is run.
				proc.StartInfo.WorkingDirectory = Path.GetDirectoryName (proc.StartInfo.FileName);
				if (pelrerelVersion == InputFileType.nn3 && Properties.Settings.Default.nn3ExecDirectory != "")
					proc.StartInfo.WorkingDirectory = Properties.Settings.Default.nn3ExecDirectory;
				string ExecDir;
				ExecDir = Path.GetDirectoryName (proc.StartInfo.FileName);
				// For pelrerel.net every DLL beside the executable is copied too. ExecFiles then
				// lists the copies, which FinishMainThread deletes unless DontDeleteExeCopy is
				// set.
				if (Properties.Settings.Default.CopyExecutableForSimulation)
				{
					ExecFiles = new string[1];
					ExecFiles [0] = proc.StartInfo.FileName;
					if (pelrerelVersion == InputFileType.nnn)
					{
						string[] dlls = Directory.GetFiles (ExecDir, "*.dll");
						ExecFiles = new string[dlls.Length + 1];
						for (int i = 0; i < dlls.Length; i++)
							ExecFiles [i] = dlls [i];
						// The executable goes last, after every DLL found in its folder.
						ExecFiles [dlls.Length] = proc.StartInfo.FileName;
					}

					for (int i = 0; i < ExecFiles.Length; i++)
					{
						string tempFilename = Path.Combine (simPath, Path.GetFileName (ExecFiles [i]));
						File.Copy (ExecFiles [i], tempFilename, true);
						ExecFiles [i] = tempFilename;
					}
					// The process is started from the copy in simPath, not from the configured
					// path.
					proc.StartInfo.FileName = Path.Combine (simPath, Path.GetFileName (proc.StartInfo.FileName));
				}
				else
					ExecFiles = null;

				if (Properties.Settings.Default.DebugOutput)
				{
					switch (pelrerelVersion)
					{
						case InputFileType.nn3:
							outputList.Append (">Input file seems to be for pelrerel³ (keyword '" + Properties.Settings.Default.nn3Identifier + "' found)" + Environment.NewLine);
							break;
						case InputFileType.nnp:
							outputList.Append (">Input file seems to be for pelrerel++ (keyword '" + Properties.Settings.Default.nnpIdentifier + "' found)" + Environment.NewLine);
							break;
						case InputFileType.nnn:
							outputList.Append (">Input file seems to be for pelrerel.net (keyword '" + Properties.Settings.Default.nnnIdentifier + "' found)" + Environment.NewLine);
							break;
					}
					outputList.Append (">Original input file     : " + inputFile + Environment.NewLine);
					outputList.Append (">Simulation output folder: " + simPath + Environment.NewLine);
					outputList.Append (">Working input file      : " + workingInputFile + Environment.NewLine);
					outputList.Append (">Working directory       : " + proc.StartInfo.WorkingDirectory + Environment.NewLine);
					outputList.Append (">Executable              : " + proc.StartInfo.FileName + Environment.NewLine);
					outputList.Append (">Command line parameters : " + proc.StartInfo.Arguments + Environment.NewLine);
					outputList.Append (">evtalio version     : " + System.Reflection.Assembly.GetExecutingAssembly ().GetName ().Version.ToString () + Environment.NewLine);
				}

				// Shell execution has to be off for redirection. EnableRaisingEvents is required
				// for Exited, which drives the end of the run.
				proc.StartInfo.UseShellExecute = false;
				proc.StartInfo.RedirectStandardOutput = true;
				proc.StartInfo.RedirectStandardError = true;
				proc.StartInfo.CreateNoWindow = true;
				proc.EnableRaisingEvents = true;
				proc.OutputDataReceived += new DataReceivedEventHandler (procDataReceived);
				proc.ErrorDataReceived += new DataReceivedEventHandler (procDataReceived);
				proc.Exited += new EventHandler (procExited);

				// Reference point for the time column and the memory log.
				startTickCount = Environment.TickCount;
				MemoryInLog = Properties.Settings.Default.MemoryInLog;
				TimeInLog = Properties.Settings.Default.TimeInLog;
				if (MemoryInLog)
				{
					MemoryLog = new StringBuilder (256);
					MemoryLog.Append ("Time [s]\tVirtual Memory Usage [MB]" + Environment.NewLine);
				}

				proc.Start ();

				try
				{ proc.PriorityClass = Properties.Settings.Default.SimProcessPriority; }
				catch
				{
					// A process that has already exited takes no priority either.
					try { proc.PriorityClass = ProcessPriorityClass.Normal; }
					catch { }
				}
			}
			catch (Exception ex)
			{
				// On any failure, FinishMainThread runs on this thread. It sets an Error outcome,
				// raises ExecuterFinished and returns to Idle before the exception is rethrown.
				outputList.Append ("Error while starting simulation (" + ex.Message + ")" + Environment.NewLine);
				FinishMainThread ();
				throw new Exception (ex.Message + " while starting process");
			}
			// Asynchronous reading starts only once the process is running, and Running is set
			// last.
			proc.BeginOutputReadLine ();
			proc.BeginErrorReadLine ();

			result = ExRes.Running;
		}

		/// <summary>
		/// Returns the index of the '&lt;' that opens &lt;tag&gt;, matched case-insensitively, at
		/// or after StartPos. The scan jumps over &lt;!-- ... --&gt; comments so a tag inside one
		/// is not matched, and it throws if the tag or a comment's end is missing.
		/// </summary>
		int FindXMLTag (string file, string tag, int StartPos)
		{
			int i;
			bool chk;
			for (i = file.IndexOf ('<', StartPos); i >= 0; i = file.IndexOf ('<', i + 1))
			{
				chk = (String.Compare (file.Substring (i + 1, tag.Length + 1), tag + ">", true) == 0);
				if (chk)
					return i;
				if (String.Compare (file.Substring (i + 1, 3), "!--", true) == 0)
				{
					i = file.IndexOf ("-->", i + 1);
					if (i <= 0) throw new Exception ("End of comment missing in XML file");
				}
			}
			throw new Exception ("Tag <" + tag + "> not found in XML file");
		}

		/// <summary>
		/// Returns the trimmed text from StartPos up to the next '&lt;', with one pair of
		/// surrounding double quotes removed. For example, the text ` "db\mat.xml" ` before
		/// &lt;/Database&gt; gives db\mat.xml.
		/// </summary>
		string GetXMLString (string file, int StartPos)
		{
			int i = file.IndexOf ('<', StartPos + 1);
			if (i < 0)
				throw new Exception ("Closing tag missing in XML file");
			string retstr = file.Substring (StartPos, i - StartPos);
			retstr = retstr.Trim ();
			if (retstr[0] == '"' && retstr[retstr.Length - 1] == '"')
				retstr = retstr.Substring (1, retstr.Length - 2);
			return retstr;
		}

		string[] ExecFiles;

		bool success = false;

		/// <summary>
		/// Runs on worker threads for both stdout and stderr. pelrerel³ and pelrerel++ count as
		/// successful only if one of these exact lines, including its leading space, appears.
		/// pelrerel.net is judged by its exit code instead.
		/// </summary>
		private void procDataReceived (object sender, DataReceivedEventArgs e)
		{
			// A null Data marks the end of that stream and adds nothing.
			if (e.Data != null)
			{
				switch (pelrerelVersion)
				{
					case InputFileType.nn3:
						if (e.Data == " Thank you for using pelrerel3!" || e.Data == " Thanks for using pelrerel3!")
							success = true;
						break;
					case InputFileType.nnp:
						if (e.Data == " DONE.")
							success = true;
						break;
				}
				lock (outputLock)
				{
					if (TimeInLog)
					{
						// Example: 3725000 ms elapsed becomes TimeSpan 1:02:05 and is written as
						// "01:02:05 ".
						int time = Environment.TickCount - startTickCount;
						if (time < 0)
							time += -1;
						TimeSpan TS = TimeSpan.FromMilliseconds (time);
						outputList.Append (String.Format ("{0:00}:{1:00}:{2:00}", (int)TS.TotalHours, TS.Minutes, TS.Seconds) + ' ');
					}
					if (MemoryInLog)
					{
						if (!proc.HasExited)
						{
							try
							{
								// Refresh is needed because Process caches its memory figures.
								proc.Refresh ();
								// Bytes to megabytes. 1610612736 bytes gives 1536, written as
								// "01536.000" plus a space, ten characters in all. The two
								// placeholders below are also ten characters wide, so the columns
								// stay aligned.
								float memory = proc.VirtualMemorySize64 / 1024f / 1024f;
								string mem = memory.ToString ("00000.000", CultureInfo.InvariantCulture);
								outputList.Append (mem + ' ');
								int time = Environment.TickCount - startTickCount;
								if (time < 0)
									time += -1;
								// Elapsed seconds with two decimals, then a tab and the memory
								// value. For example, 12500 ms is written as "000012.50".
								MemoryLog.Append (((float)time / 1000).ToString ("000000.00", CultureInfo.InvariantCulture) + '\t' + mem + Environment.NewLine);
							}
							catch
							{ outputList.Append ("  -----   "); }
						}
						else
							outputList.Append ("   ---    ");
					}
					outputList.Append (e.Data + Environment.NewLine);
				}
			}
		}

		/// <summary>
		/// Hands over everything buffered since the last call and starts an empty buffer under the
		/// same lock the readers use. Returns null when nothing new has arrived, so callers poll
		/// it.
		/// </summary>
		public string GetOutputLines ()
		{
			string str;
			lock (outputLock)
			{
				if (outputList.Length > 0)
				{
					str = outputList.ToString ();
					outputList = new StringBuilder (256);
					return str;
				}
			}
			return null;
		}

		public void Stop ()
		{
			if (!proc.HasExited)
			{
				// Set before Kill so that FinishMainThread, triggered by the exit, reports
				// Cancelled instead of judging success.
				result = ExRes.Cancelled;
				proc.Kill ();
				if (!proc.WaitForExit (2000))
					throw new Exception ("Timeout while waiting for simulation to stop");
			}
		}

		private void FinishMainThread ()
		{
			// Waiting without a timeout also waits for the redirected output to be read to its
			// end. On a process that never started it throws, which is ignored.
			try
			{ proc.WaitForExit (); }
			catch { }
			System.Threading.Thread.Sleep (100);

			if (MemoryInLog)
				File.WriteAllText (Path.Combine (simPath, "memory_log.dat"), MemoryLog.ToString ());

			if (Result != ExRes.Cancelled)
			{
				if (pelrerelVersion == InputFileType.nnn)
				{
					try
					{
						if (proc.ExitCode == 0)
							result = ExRes.Finished;
						else
						{
							result = ExRes.Error;
							outputList.Append ("(pelrerel.net exit code: " + proc.ExitCode.ToString () + ")" + Environment.NewLine);
						}
					}
					catch
					{
						result = ExRes.Error;
						outputList.Append ("Simulation could not be started." + Environment.NewLine);
					}
				}
				else
				{
					if (success)
						result = ExRes.Finished;
					else
						result = ExRes.Error;
				}
			}
			else
			{
				lock (outputLock)
				{ outputList.Append ("(simulation cancelled)" + Environment.NewLine); }
			}
			// Handlers run while Result still holds the outcome. It becomes Idle only afterwards,
			// allowing the next Go.
			if (o!=null)
				o (this, EventArgs.Empty);
			result = ExRes.Idle;
			proc.Close ();
			proc = null;
			if (ExecFiles != null && !Properties.Settings.Default.DontDeleteExeCopy)
			{
				// Copied executables and DLLs are deleted after a short pause. Files that cannot
				// be deleted are left in place.
				System.Threading.Thread.Sleep (600);
				foreach (string file in ExecFiles)
					try { File.Delete (file); }catch { }
			}
		}

		private delegate void FinishDelegate ();

		/// <summary>
		/// Target that runs FinishMainThread when the process exits. It is used without a null
		/// check, so it must be set before Go.
		/// </summary>
		private System.ComponentModel.ISynchronizeInvoke syncObject;
		public System.ComponentModel.ISynchronizeInvoke SynchronizingObject
		{
			get {return syncObject;}
			set {syncObject = value;}
		}

		private void procExited (object sender, EventArgs e)
		{
			FinishDelegate fd = new FinishDelegate (FinishMainThread);
			// Exited is raised on a pool thread. BeginInvoke queues FinishMainThread onto the
			// synchronizing object's thread, for example a form's UI thread, and returns without
			// waiting.
			syncObject.BeginInvoke (fd, null);
		}
	}
}
