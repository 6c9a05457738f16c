using System;
using System.Globalization;
using System.IO;

namespace ScienceKit
{
	/// <summary>
	/// Reads a numeric text file into Lines and records where data starts and ends, the column
	/// separator and the column count. Call LoadFile before SplitLine or ParseLine.
	/// </summary>
	class AsciiTable
	{
		public string[] Lines;

		char columnDelimiter;
		char[] colDelimArray = new char[1];

		int numHeaderLines;
		int columnHeaderLine = -1;
		int firstDataLine = -1;
		int lastDataLine = -1;

		public char ColumnDelimiter { get { return columnDelimiter; } }
		public int NumHeaderLines { get { return numHeaderLines; } }
		public int ColumnHeaderLine { get { return columnHeaderLine; } }
		public int FirstDataLine { get { return firstDataLine; } }
		public int LastDataLine { get { return lastDataLine; } }
		public int NumColumns { get { return numColumns; } }

		int numColumns;
		double[] numberArray;

		public void LoadFile(string Filename)
		{
			Lines = File.ReadAllLines(Filename);
			int N = Lines.Length;
			if (N == 0) throw new Exception("File is empty.");

			// get number of header lines
			int delimPos = -1;

			// The first line that GetDelimiterPos accepts is the first data line. Every line
			// before it counts as a header.
			for (int i = 0; true; i++)
			{
				if (i == N)
				{
					throw new Exception("No data lines found in file.");
				}

				delimPos = GetDelimiterPos(Lines[i]);
				if (delimPos >= 0)
				{
                    numHeaderLines = i;
                    firstDataLine = i;
                    break;
                }
            }

            // get line number of last data line
            for (int i = N - 1; true; i--)
            {
                if (GetDelimiterPos(Lines[i]) >= 0)
                {
                    lastDataLine = i;
                    break;
                }
            }

            // try to get column delimiter
            string firstDataElem = Lines[firstDataLine];

            // GetDelimiterPos returns the line length when the line holds a single number with no
            // separator.
            if (delimPos == firstDataElem.Length)
			{
				// assume data uses tab delimiter if line ends with number
				columnDelimiter = '\t';
			}
			else
			{
				columnDelimiter = '\0';
				if (firstDataElem[delimPos] == ' ')
				{
					// in Matlab, there can be a space for a delimiter
					int i;
					for (i = delimPos + 1; i < firstDataElem.Length; i++)
					{
						if (firstDataElem[i] == '\t' || firstDataElem[i] == ',' || firstDataElem[i] == ';')
						{
							delimPos = i; // use position of the delimiter character
							break;
						}
						if ((firstDataElem[i] < '0' || firstDataElem[i] > '9')
							&& firstDataElem[i] != '.' && firstDataElem[i] != 'E' && firstDataElem[i] != 'e'
							&& firstDataElem[i] != '+' && firstDataElem[i] != '-') // all possible number characters
						{
							// found other character than for a number before end of line -> space is part of the data
							columnDelimiter = ' ';
							break;
						}
					}
					if (i == firstDataElem.Length)
					{
						// found end of line -> space delimiter
						columnDelimiter = ' ';
					}
				}

				if (columnDelimiter == '\0') // no character determined yet
				{

					// check for the characters that we know
					char delimChar = firstDataElem[delimPos];
					if (delimChar == '\t')
					{
						columnDelimiter = '\t';
					}
					else if (delimChar == ';')
					{
						columnDelimiter = ';';
					}
					else if (delimChar == ',')
					{
						// at this point we know that the position corresponds to a comma
						// unfortunately, a comma can either be a delimiter or decimal mark
						// the first entry can already be in decimal format and determines the delimiter

						// if there's a period before the delimiter is it decimal mark
						int periodPos = firstDataElem.IndexOf('.');
						// A period before the comma means the period is the decimal mark, so the
						// comma separates columns.
						if (periodPos >= 0 && periodPos < delimPos)
						{
							columnDelimiter = ',';
						}

						// if the delimiter is at the start or end of the line it is not part of a number
						else if (delimPos == 0)
						{
							columnDelimiter = ',';
						}
						else if (delimPos == firstDataElem.Length - 1)
						{
							columnDelimiter = ',';
						}

						// if the delimiter is not between numbers it is not part of a number
						else if (firstDataElem[delimPos - 1] < '0' || firstDataElem[delimPos - 1] > '9'
							|| firstDataElem[delimPos + 1] < '0' || firstDataElem[delimPos + 1] > '9')
						{
							columnDelimiter = ',';
						}

						// all tests failed, we need to figure out by trial and error
						// start by looking for delimiter in rest of string
						else
						{
							// periodPos is reused here to hold the position of the next comma.
							periodPos = firstDataElem.IndexOf(',', delimPos + 1);
							string sAfterDelim;
							if (periodPos >= 0)
							{
								// more delimiters, extract substring between
								sAfterDelim = firstDataElem.Substring(delimPos + 1, periodPos - delimPos - 1);
								// this should be a valid double number
							}
							else
							{
								// just one delimiter remains
								sAfterDelim = firstDataElem.Substring(delimPos);
								// could be a delimiter, or a double number like 0,1234
							}

							// test for the delimiter characters
							if (sAfterDelim.IndexOf('\t') >= 0)
							{
								columnDelimiter = '\t';
							}
							else if (sAfterDelim.IndexOf(';') >= 0)
							{
								columnDelimiter = ';';
							}
							else if (sAfterDelim.IndexOf(' ') >= 0 && sAfterDelim[sAfterDelim.Length - 1] >= '0' && sAfterDelim[sAfterDelim.Length - 1] <= '9') // at the end of the line
							{
								columnDelimiter = ' ';
							}
							// all tests failed: delimiter is the comma.
							else
							{
								columnDelimiter = ',';
							}
						}
					}
				}
			}

			// SplitLine and ParseLine split on this array, so it must be set after the delimiter
			// is final.
			colDelimArray[0] = columnDelimiter;

			// get number of columns from the number of delimiters in the first data line
			numColumns = 1; // number of delimiters + 1
			// Columns are counted only in the first data line. ParseLine throws for any later line
			// whose count differs.
			for (int i = 0; i < firstDataElem.Length; i++) if (firstDataElem[i] == columnDelimiter) ++numColumns;
			// Spaces: leading and repeated ones separate nothing, so count as SplitLine splits.
			if (columnDelimiter == ' ') numColumns = SplitLine(firstDataLine).Length;
			numberArray = new double[numColumns];

			// check whether second header line exists and consists of the same number of delimiters
			columnHeaderLine = -1;
			// The line just above the data becomes the column header line when it splits into
			// numColumns parts. It is then no longer counted as a header line.
			if (numHeaderLines > 0)
			{
				string[] elements = SplitLine(firstDataLine - 1);
				if (elements.Length == numColumns)
				{
					columnHeaderLine = numHeaderLines - 1;
					numHeaderLines--;
				}
			}
		}

        /// <summary>
        /// Returns the position of the first delimiter character, or the line length if the line is a single number
        /// </summary>
        int GetDelimiterPos(string line)
        {
            // Returns -1 for blank lines and for lines with a character that cannot belong to a
            // number.
            int i = 0, len = line.Length;
            // skip "empty" first characters which can appear in Matlab file format
            while (i < len && line[i] == ' ') ++i;
            // skip empty lines
            if (i == len) return -1;

            // loop until the first delimiter has been found
            // allow any characters that can appear in a numeric string
            for (; i < len; ++i)
            {
                char ch = line[i];
                // A quoted label is skipped as a whole. An unclosed quote rejects the line.
                if (ch == '\"')	// find the end of the label column string
                {
                    ++i;
                    for (; i < len; ++i)
                    {
                        if (line[i] == '\"')
                            break;
                    }
                    if (i == len)
                        return -1;
                    continue;
                }

                switch (ch)
                {
                    case '\t':
                    case ',':
                    case ' ':
                    case ';':
                        return i;

                    // any of these characters can be part of a number's representation: continue
                    case 'E':
                    case 'e':
                    case '.':
                    case '+':
                    case '-':
                        continue;

                    default:
                        if (ch >= '0' && ch <= '9') continue;
                        return -1;
                }
            }
            // did we adhere to the strict format, i.e. there is no extra string to the end?
            double dtmp;
            // This point is reached only when no separator was found. The whole line must then
            // parse as one number, using the current culture.
            if (Double.TryParse(line, out dtmp))
                return i; // this is not part of the data, but it is better to return the number of valid characters
            else
                return -1;
        }

		// just split according to delimiter
		public string[] SplitLine(int line)
		{
			if (columnDelimiter == ' ')
			{
				// Runs of spaces count as one separator, so aligned columns split correctly.
				return Lines[line].Split(colDelimArray, StringSplitOptions.RemoveEmptyEntries);
			}
			else
			{
				return Lines[line].Split(colDelimArray, StringSplitOptions.None);
			}
		}

		// return array of double values
		public double[] ParseLine(int line)
		{
			string sNew = Lines[line];
			if (columnDelimiter != ',')
			{
				// With a non-comma separator, commas are read as decimal marks. For example,
				// "1,5;2" becomes "1.5;2".
				sNew = sNew.Replace(',', '.');
			}

			string[] elements;
			if (columnDelimiter == ' ')
			{
				elements = sNew.Split(colDelimArray, StringSplitOptions.RemoveEmptyEntries);
			}
			else
			{
				elements = sNew.Split(colDelimArray, StringSplitOptions.None);
			}

			if (elements.Length != numColumns)
			{
				// No space comes before "in", so the message reads, for example, "Wrong number of
				// columns 3in line 7".
				throw new Exception("Wrong number of columns " + elements.Length + "in line " + line.ToString());
			}

			for (int i = 0; i < numColumns; i++)
			{
                // A field that fails to parse becomes NaN and does not throw.
                if (!Double.TryParse(elements[i], NumberStyles.Any, NumberFormatInfo.InvariantInfo, out numberArray[i]))
                {
                    numberArray[i] = Double.NaN;
                }
			}

			// The same array is returned on every call, and the next call overwrites it. Copy it
			// if the values must be kept.
			return numberArray;
		}
	}
}
