/*
 * Holds the state of one batch entry: input file path, start time and tick counts, an output log,
 * input file type, thread number and a BatchLineStatus. Every property stores its value as given,
 * except the filename setters, which trim it first.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace evtalio
{
	public enum BatchLineStatus { Idle, Running, InQueue, Done, Error, Preparing, Finishing, Cancelled, Stopping}
	
    public class BatchLine
    {
        public string LongFilename
        {
            get { return longFilename; }
            // Surrounding whitespace is removed, so value must not be null.
            set { longFilename = value.Trim(); }
        }
        public string ShortFilename
        {
            get { return Path.GetFileName(longFilename); }
            set
            {
                string directory = Path.GetDirectoryName(longFilename);
                // Only the file name part is replaced and the folder is kept, e.g. C:\data\a.nn3
                // set to "b.nn3" becomes C:\data\b.nn3; a path with no folder part is replaced by
                // the trimmed name.
                longFilename = string.IsNullOrEmpty(directory) ? value.Trim() : Path.Combine(directory, value.Trim());
            }
        }
        private string longFilename = "";
        /// <summary>
        /// Parsing a time-only string gives midnight of the current date.
        /// </summary>
        private DateTime startTime = DateTime.Parse("00:00:00");
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        private int startTickCount;
        public int StartTickCount
        {
            get { return startTickCount; }
            set { startTickCount = value; }
        }
        private int endTickCount;
        public int EndTickCount
        {
            get { return endTickCount; }
            set { endTickCount = value; }
        }
        /// <summary>
        /// Public field: callers append to it directly, and 128 is only the initial capacity.
        /// </summary>
        public StringBuilder OutputLog = new StringBuilder(128);

        private InputFileType type;
        public InputFileType Type
        {
            get { return type; }
            set { type = value; }
        }

        private int thread;
        public int Thread
        {
            get { return thread; }
            set { thread = value; }
        }

        private BatchLineStatus status;
        public BatchLineStatus Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
