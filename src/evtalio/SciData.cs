/*
 * Loads numeric datasets from three kinds of input into one in-memory grid. Coord[axis, index]
 * holds the coordinate values along each axis, Value[component, i, j, k] holds every component at
 * each grid point, and NoPoints gives the used extent per axis. ReadASCII takes a column table
 * with optional title and header lines and an optional .plt side file. ReadMatrix takes a plain
 * grid of numbers, and ReadAVS follows an AVS .fld header to separate coordinate and variable
 * files read through AsciiReader or BinReader. Each loader replaces the arrays and, on success,
 * ends with GetMinMax, whose ranges Checksum relies on; Export1DSlice writes one line through the
 * loaded grid.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace evtalio {
    public class SciData {
        private char[] LineDelim = { '\r' , '\n' } ;
        private char[] SpaceDelim = { ' ' } ;
        private char[] SpaceCommaDelim = { ' ', ',' };
        private char[] PossibleNumberDelim = { '\t', ' ', ',', ';' };

        public string Name = "";
        /// <summary>
        /// Values beyond these limits are clamped in place by GetMinMax.
        /// </summary>
        public const double MaxDataValue = 6.338253001141147e+28;
        public const double MinDataValue = -6.338253001141147e+28;

        private const int MaxCoordDim = 3;
        public double[,] Coord;
        public double[,,,] Value;
        public double[] CoordMin;
        public double[] ValueMin;
        public double[] CoordMax;
        public double[] ValueMax;
        /// <summary>
        /// Extent of the grid along each of the three axes; unused axes hold 1 so loops over all
        /// three stay valid, and ReadASCII and ReadMatrix set NoPoints[0] to 0 when loading fails.
        /// </summary>
        public int[] NoPoints = new int[3];

        public string[] CoordName;
        public string[] ValueName;

        /// <summary>
        /// Counts rows of Coord, which for a single-column ReadASCII file is 1 even though that
        /// file has no coordinate column.
        /// </summary>
        public int NoCoordDim {
            get { return Coord.GetLength(0); }
        }

        public int NoValueDim {
            get { return Value.GetLength(0); }
        }

        private string filename;
        public string Filename {
            get { return filename; }
        }

        /// <summary>
        /// Splitting on both CR and LF with empty entries removed drops blank lines and handles
        /// both line-ending styles.
        /// </summary>
        private string[] ReadFileToStringArray(string Filename)
        {
            var fileStream = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            var streamReader = new StreamReader(fileStream, Encoding.ASCII);
            try
            {
                return streamReader.ReadToEnd().Split(LineDelim, StringSplitOptions.RemoveEmptyEntries); 
            }
            finally
            {
                streamReader.Close();
            }
        }

        public void ReadASCII(string Filename)
        {
            filename = Path.GetFullPath(Filename);
            char[] numberDelim = new char[1];
            string[] content = ReadFileToStringArray(filename);
            if(content.Length == 0) {
                throw new Exception("File is empty.");
            }
            // A file that is one line of delimited numbers is turned into one number per entry, so
            // '1,2,3' is read as a single column of three values.
            if (content.Length == 1)
            {
                foreach (char delim in PossibleNumberDelim) {
                    if (TryParseLine(content[0], delim) > 0)
                    {
                        numberDelim[0] = delim;
                        content = content[0].Split(numberDelim, StringSplitOptions.RemoveEmptyEntries);
                        break;
                    }
                }
            }

            Name = "";
            NoPoints[0] = 0;
            for (int i = 1; i < MaxCoordDim; ++i)
            {
                NoPoints[i] = 1;
            }

            // Finds the first data line among the first 11. The first line that parses as numbers
            // with tab, space, comma or semicolon, tried in that order, sets the delimiter and td,
            // the column count. A line with no delimiter that is a single number gives td = 1 and
            // '\r' as delimiter, which cannot appear in a line after the split on CR, so later
            // splits return the whole line. Reaching the last line or the eleventh without data
            // throws.
            int headerLength = -1;
            int td = 0;
            double q;
            for (int i = 0; i < 11 && i < content.Length; ++i) {
                foreach(char delim in PossibleNumberDelim) {
                    td = TryParseLine(content[i], delim);
                    if(td > 0) {
                        headerLength = i;
                        numberDelim[0] = delim;
                        break;
                    }
                }
                if(td == 0 && double.TryParse(content[i], out q)) {
                    td = 1;
                    headerLength = i;
                    numberDelim[0] = '\r';
                }
                if (td > 0) {
                    break;
                }
                if (i >= content.Length - 1 || i >= 10) {
                    throw new Exception("No data lines found");
                }
            }
            int ncoorddim;
            int nvaluedim;

            // One column means values only: Coord keeps one row that the data loop fills with the
            // row index 0, 1, 2 and so on, and the single column is the value. Otherwise the first
            // column is the coordinate and the rest are value components, so four columns give
            // three components.
            if (td == 1)
            {
                ncoorddim = 0;
                nvaluedim = 1;
                CoordName = new string[1];
                CoordName[0] = "Unknown (no coordinate values)";
                Coord = new double[1, content.Length];
                CoordMin = new double[1];
                CoordMax = new double[1];
            }
            else
            {
                ncoorddim = 1;
                nvaluedim = td-1;
                CoordName = new string[ncoorddim];
                CoordName[0] = "";
                Coord = new double[ncoorddim, content.Length];
                CoordMin = new double[ncoorddim];
                CoordMax = new double[ncoorddim];
            }
            ValueName = new string[nvaluedim];
            Value = new double[nvaluedim, content.Length, 1, 1];
            ValueMin = new double[nvaluedim];
            ValueMax = new double[nvaluedim];

            if (File.Exists(Path.ChangeExtension(Filename, ".plt")))
            {
                string[] plt = ReadFileToStringArray(Path.ChangeExtension(Filename, ".plt"));
                if (plt[0] != "plot2d") {
                    throw new Exception(".plt files only supported for plot2d");
                }
                if (ncoorddim != 1) {
                    throw new Exception(".plt files only supported for one independent variable");
                }
                Name = plt[2];
                CoordName[0] = plt[3];
                for (int i = 0; i < nvaluedim; i++)
                {
                    ValueName[i] = plt[4];
                }
                if (plt.Length > 8 && plt[7].Trim().ToLower() == "legend")
                {
                    int noValues = 0;
                    int.TryParse(plt[8], out noValues);
                    if (noValues == nvaluedim && plt.Length >= 9 + nvaluedim)
                    {
                        for (int i = 0; i < nvaluedim; i++)
                        {
                            ValueName[i] = plt[i + 9];
                        }
                    }
                }
            }

            // Lines before the one just above the data become the title, joined with newlines and
            // appended to any .plt title. The line just above the data supplies the column names
            // only if it splits into exactly as many entries as there are columns; otherwise it is
            // added to the title too. With lines 'Run A', 't x y', '0 1 2' the title is 'Run A',
            // the coordinate is t and the components are x and y.
            int npl = 0;
            for (int i = 0; i < headerLength-1; ++i) {
                if (Name != "")
                {
                    Name += Environment.NewLine;
                }
                Name += content[i].Trim();
            }
            string[] header;
            if (headerLength > 0) {
                header = content[headerLength-1].Split(numberDelim, StringSplitOptions.RemoveEmptyEntries);
                if (header.Length == ncoorddim + nvaluedim) {
                    for (int i = 0; i < ncoorddim; ++i) {
                        CoordName[i] = header[i];
                    }
                    for (int i = 0; i < nvaluedim; ++i) {
                        ValueName[i] = header[ncoorddim + i];
                    }
                } else {
                    if (Name != "") {
                        Name += Environment.NewLine;
                    }
                    Name += content[headerLength-1].Trim();
                }
            }
            try
            {
                string[] line;
                // Rows are parsed with the current culture, not the invariant one used by the data
                // file readers. Lines that split into nothing are skipped, and npl counts only
                // stored rows, so the arrays sized by the line count have room.
                for (int i = headerLength; i < content.Length; ++i) {
                    line = content[i].Split(numberDelim, StringSplitOptions.RemoveEmptyEntries);
                    if(line.Length == 0)
                    {
                        continue;
                    }
                    if (line.Length != ncoorddim + nvaluedim) {
                        throw new Exception("Wrong number of entries in line " + (i + 1).ToString());
                    }
                    if (ncoorddim == 0) {
                        Coord[0, npl] = npl;
                    } else {
                        for (int j = 0; j < ncoorddim; ++j) {
                            Coord[j, npl] = double.Parse(line[j]);
                        }
                    }
                    for (int j = 0; j < nvaluedim; ++j) {
                        Value[j, npl, 0, 0] = double.Parse(line[ncoorddim + j]);
                    }
                    ++npl;
                }
                NoPoints[0] = npl;
                GetMinMax();
            }
            catch {
                NoPoints[0] = 0;
                throw;
            }
        }

        /// <summary>
        /// Reads a grid with no header: each line is one row along the vertical axis and each entry
        /// a sample along the horizontal axis. Every line needs the entry count of the first.
        /// Coordinates are 1-based positions, so lines '1 2 3' and '4 5 6' give NoPoints {3, 2, 1},
        /// horizontal 1 to 3, vertical 1 to 2, and Value[0, 2, 1, 0] = 6.
        /// </summary>
        public void ReadMatrix(string Filename)
        {
            try
            {
                filename = Path.GetFullPath(Filename);
                int ncoorddim = 2;
                int nvaluedim = 1;

                // An empty file makes content[0] throw below, and the catch turns that into a zero
                // point count.
                string[] content = ReadFileToStringArray(filename);
                int noLines = content.Length;
                char[] numberDelim = new char[1];

                int noSamplesX = 0;
                foreach (char delim in PossibleNumberDelim)
                {
                    noSamplesX = TryParseLine(content[0], delim);
                    if (noSamplesX > 0)
                    {
                        numberDelim[0] = delim;
                        break;
                    }
                }
                double q;
                if (noSamplesX == 0 && double.TryParse(content[0], out q))
                {
                    noSamplesX = 1;
                    numberDelim[0] = '\r';
                }
                if (noSamplesX == 0) { throw new Exception("No data lines found"); }
                CoordName = new string[ncoorddim];
                CoordName[0] = "horizontal";
                CoordName[1] = "vertical";
                Coord = new double[ncoorddim, noLines];
                CoordMin = new double[ncoorddim];
                CoordMax = new double[ncoorddim];
                ValueName = new string[nvaluedim];
                ValueName[0] = "value";
                ValueMin = new double[nvaluedim];
                ValueMax = new double[nvaluedim];

                NoPoints[0] = noSamplesX;
                NoPoints[1] = noLines;
                NoPoints[2] = 1;

                // Coord has one row per axis sized to the longer axis; the shorter axis leaves
                // trailing zeros that GetMinMax never reads, because it stops at NoPoints of that
                // axis.
                Coord = new double[ncoorddim,Math.Max(NoPoints[0],NoPoints[1])];
                Value = new double[nvaluedim,NoPoints[0],NoPoints[1], NoPoints[2]];

                string[] line;
                int i = NoPoints[0];
                for (int j = 0, mj = NoPoints[1]; j < mj; j++)
                {
                    Coord[1,j] = j+1;
                    line = content[j].Split(numberDelim, StringSplitOptions.RemoveEmptyEntries);
                    if (line.Length != noSamplesX)
                    {
                        throw new Exception("Wrong number of entries in line " + (j + 1).ToString());
                    }
                    for (int k = 0; k < i; k++)
                    {
                        Value[0, k, j, 0] = double.Parse(line[k]);
                    }
                }
                for (int k = 0; k < i; k++)
                {
                    Coord[0, k] = k+1;
                }

                GetMinMax();
            }
            catch
            {
                NoPoints[0] = 0;
                throw;
            }
        }

        /// <summary>
        /// Coordinate ranges use only the first NoPoints[i] entries of each Coord row. Values are
        /// first clamped in place to MinDataValue and MaxDataValue, so the loaded data itself
        /// changes. The range starts from the opposite extremes, which leaves min above max when
        /// there are no points. NaN fails every comparison, so it is neither clamped nor counted.
        /// </summary>
        private void GetMinMax()
        {
            for (int i = 0; i < CoordMin.Length; ++i) {
                CoordMin[i] = Coord[i, 0];
                CoordMax[i] = Coord[i, 0];
                for (int j = 1, mj = NoPoints[i]; j < mj; ++j) {
                    if (Coord[i, j] > CoordMax[i]) {
                        CoordMax[i] = Coord[i, j];
                    }
                    if (Coord[i, j] < CoordMin[i]) {
                        CoordMin[i] = Coord[i, j];
                    }
                }
            }

            for (int i = 0; i < ValueMin.Length; ++i) {
                ValueMin[i] = double.MaxValue;
                ValueMax[i] = double.MinValue;
                int ni = NoPoints[0];
                int nj = NoPoints[1];
                int nk = NoPoints[2];
                for (int I = 0; I < ni; ++I) {
                    for (int J = 0; J < nj; ++J) {
                        for (int K = 0; K < nk; ++K) {
                            if (Value[i, I, J, K] > MaxDataValue) {
                                Value[i, I, J, K] = MaxDataValue;
                            }
                            if (Value[i, I, J, K] < MinDataValue) {
                                Value[i, I, J, K] = MinDataValue;
                            }
                            if (Value[i, I, J, K] > ValueMax[i]) {
                                ValueMax[i] = Value[i, I, J, K];
                            }
                            if (Value[i, I, J, K] < ValueMin[i]) {
                                ValueMin[i] = Value[i, I, J, K];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each value of each component to (value - min) / range using the GetMinMax results
        /// and returns the mean over all components and points; values 2, 4, 6 give 0, 0.5, 1 and a
        /// result of 0.5. The range floor of 1e-40 makes a constant component contribute 0 per
        /// point instead of dividing by zero. With no points it returns 0.
        /// </summary>
        public double Checksum()
        {
            double sum = 0;
            int n = 0;
            for (int i = 0; i < ValueMin.Length; i++)
            {
                double xmin = ValueMin[i];
                double range = ValueMax[i] - ValueMin[i];
                if(range < 1e-40) {
                    range = 1e-40;
                }
                if (range > 0)
                {
                    int ni = NoPoints[0];
                    int nj = NoPoints[1];
                    int nk = NoPoints[2];
                    for (int I = 0; I < ni; ++I)
                    {
                        for (int J = 0; J < nj; ++J)
                        {
                            for(int K = 0; K < nk; ++K) {
                                sum += (Value[i, I, J, K] - xmin) / range;
                            }
                        }
                    }
                    n += ni * nj * nk;
                }
            }
            if (n > 0)
            {
                return sum / n;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the number of entries when the line contains the delimiter and every entry
        /// parses as a number, else 0. Empty entries are dropped, so '1,,2' with a comma gives 2. A
        /// single number with no delimiter gives 0, which is why callers test that case with
        /// double.TryParse separately.
        /// </summary>
        private int TryParseLine(string Line, char NumberDelim)
        {
            if (Line.IndexOf(NumberDelim) < 0) { return 0; }
            char[] delims = { NumberDelim };
            var line = Line.Split(delims, StringSplitOptions.RemoveEmptyEntries); ;
            for (int i = 0; i < line.Length; ++i)
            {
                double q;
                if (!double.TryParse(line[i], out q)) { return 0; }
            }
            return line.Length;
        }

        public void ReadAVS(string FilenameWithExtension)
        {
            string key;
            string fieldFile = Path.ChangeExtension(FilenameWithExtension, ".fld");
            filename = Path.GetFullPath(fieldFile);
            if (!File.Exists(fieldFile)) {
                throw new Exception(".fld file not found");
            }

            string[] si = ReadFileToStringArray(fieldFile);
            if (si[0].Substring(0, 5) != "# AVS") {
                throw new Exception("File is not an AVS field file");
            }

            // Collects the header into a dictionary with lowercased keys. Text after '#' is cut
            // off, so the '# AVS' line itself contributes nothing. Entries on coord and variable
            // lines are stored under the lowercased word, its number and the entry name, such as
            // coord1file or variable2stride. Other key=value lines repeated under the same key are
            // joined with a space.
            var options = new Dictionary<string, string>();
            string line;
            int index;
            for (int i = 0; i < si.Length; i++)
            {
                line = si[i];
                index = line.IndexOf('#');
                if (index >= 0)
                {
                    line = line.Substring(0, index).Trim();
                }
                if (line.StartsWith("coord", StringComparison.InvariantCultureIgnoreCase) || line.StartsWith("variable", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] items = line.Split(SpaceDelim, StringSplitOptions.RemoveEmptyEntries);
                    if (items.Length > 2)
                    {
                        key = items[0].ToLower() + items[1];
                        // An entry with no '=' or an empty value is glued to the next token, so
                        // 'file = x.dat' split into 'file', '=', 'x.dat' becomes 'file=' and then
                        // 'file=x.dat', stored as x.dat under key plus 'file'.
                        for (int k = 2; k < items.Length; k++)
                        {
                            index = items[k].IndexOf('=');
                            string value = items[k].Substring(index + 1).Trim();
                            if (index < 0 || value == "")
                            {
                                if (k + 1 < items.Length)
                                {
                                    items[k + 1] = items[k] + items[k + 1];
                                }
                            }
                            else
                            {
                                string name = key + items[k].Substring(0, index).Trim().ToLower();
                                options[name] = value;
                            }
                        }
                    }
                }
                else
                {
                    index = line.IndexOf('=');
                    if (index > 0)
                    {
                        key = line.Substring(0, index).Trim().ToLower();
                        string value = line.Substring(index + 1).Trim();
                        if (options.ContainsKey(key))
                        {
                            options[key] += ' ' + value;
                        }
                        else
                        {
                            options[key] = value;
                        }
                    }
                }
            }

            // Axes beyond ndim keep an extent of 1 so the three-level loops and the shape of Value
            // stay valid. A required entry missing from the header makes its dictionary lookup
            // throw KeyNotFoundException.
            NoPoints[0] = 0;
            for (int i = 1; i < MaxCoordDim; ++i)
            {
                NoPoints[i] = 1;
            }
            int ncoorddims = int.Parse(options["ndim"]);
            if (ncoorddims < 1 || ncoorddims > 3)
            {
                throw new Exception("ndim value out of range in fld file");
            }
            int nvaluedims = int.Parse(options["veclen"]);
            if (nvaluedims < 1)
            {
                throw new Exception("veclen value must be positive");
            }
            if (options["field"].ToLower() != "rectilinear")
            {
                throw new Exception("Only rectilinear fields supported");
            }
            string numbertype = options["data"].ToLower();
            NumberFormat datatype;
            if (numbertype == "float" || numbertype == "single")
            {
                datatype = NumberFormat.Float;
            }
            else if (numbertype == "double") {
                datatype = NumberFormat.Double;
            }
            else {
                throw new Exception("data type " + numbertype + " not supported");
            }

            // Coord gets one row per axis sized to the largest extent, while Value takes all three
            // extents.
            int maxnopoints = 0;
            for (int i = 0; i < ncoorddims; i++)
            {
                NoPoints[i] = int.Parse(options["dim" + (i + 1).ToString()]);
                if (NoPoints[i] > maxnopoints)
                {
                    maxnopoints = NoPoints[i];
                }
                if (NoPoints[i] < 1)
                {
                    throw new Exception("dim" + (i + 1).ToString() + " value must be positive");
                }
            }
            CoordName = new string[ncoorddims];
            CoordMin = new double[ncoorddims];
            CoordMax = new double[ncoorddims];
            ValueName = new string[nvaluedims];
            ValueMin = new double[nvaluedims];
            ValueMax = new double[nvaluedims];
            Coord = new double[ncoorddims, maxnopoints];
            Value = new double[nvaluedims, NoPoints[0], NoPoints[1], NoPoints[2]];
            for (int i = 0; i < nvaluedims; i++)
            {
                ValueName[i] = "";
            }
            for (int i = 0; i < ncoorddims; i++)
            {
                CoordName[i] = "";
            }
            // With several components the label is split on spaces and commas, one name per
            // component; extra names are ignored and missing ones stay empty.
            // The label entry is optional; without it the names stay empty.
            if (!options.ContainsKey("label"))
            {
                options["label"] = "";
            }
            if (nvaluedims == 1)
            {
                Name = options["label"];
                ValueName[0] = Name;
            }
            else
            {
                string[] names = options["label"].Split(SpaceCommaDelim, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < Math.Min(names.Length, nvaluedims); i++)
                {
                    ValueName[i] = names[i];
                }
            }

            // When a data file name does not exist as given, the reader looks for it in the folder
            // of the .fld file. The unformatted type ignores the skip and offset entries and uses
            // fixed settings of 4 and 0.
            string directory = Path.GetDirectoryName(FilenameWithExtension);
            for (int i = 0; i < ncoorddims; ++i)
            {
                key = "coord" + (i + 1).ToString();
                DataReaderBase reader;
                string filetype = options[key + "filetype"].ToLower();
                if (filetype == "ascii")
                {
                    reader = new AsciiReader(options[key + "file"],
                                             directory,
                                             int.Parse(options[key + "skip"]),
                                             int.Parse(options[key + "offset"]),
                                             int.Parse(options[key + "stride"]),
                                             datatype);
                }
                else if (filetype == "binary")
                {
                    reader = new BinReader(options[key + "file"],
                                            directory,
                                            int.Parse(options[key + "skip"]),
                                            int.Parse(options[key + "offset"]),
                                            int.Parse(options[key + "stride"]),
                                            datatype);
                }
                else if (filetype == "unformatted")
                {
                    reader = new BinReader(options[key + "file"],
                                            directory,
                                            4,
                                            0,
                                            int.Parse(options[key + "stride"]),
                                            datatype);
                }
                else
                {
                    throw new Exception("unknown filetype " + filetype);
                }

                // The reader is closed even when a value fails to parse or the file runs out.
                try
                {
                    for (int j = 0, mj = NoPoints[i]; j < mj; ++j)
                    {
                        Coord[i, j] = reader.GetNextValue();
                    }
                }
                finally
                {
                    reader.Close();
                }
            }

            for (int i = 0; i < nvaluedims; i++)
            {
                key = "variable" + (i + 1).ToString();
                DataReaderBase reader;
                string filetype = options[key + "filetype"].ToLower();
                if (filetype == "ascii")
                {
                    reader = new AsciiReader(options[key + "file"],
                                            directory,
                                            int.Parse(options[key + "skip"]),
                                            int.Parse(options[key + "offset"]),
                                            int.Parse(options[key + "stride"]),
                                            datatype);
                }
                else if (filetype == "binary")
                {
                    reader = new BinReader(options[key + "file"],
                                           directory,
                                           int.Parse(options[key + "skip"]),
                                           int.Parse(options[key + "offset"]),
                                           int.Parse(options[key + "stride"]),
                                           datatype);
                }
                else if (filetype == "unformatted")
                {
                    reader = new BinReader(options[key + "file"],
                                            directory,
                                            4,
                                            0,
                                            int.Parse(options[key + "stride"]),
                                            datatype);
                }
                else
                {
                    throw new Exception("Only filetypes ASCII or binary supported");
                }

                // Values are read with the first grid index varying fastest, then the second, then
                // the third, so a 2 by 3 grid is filled at (0,0), (1,0), (0,1), (1,1) and so on.
                try
                {
                    int mi = NoPoints[0];
                    int mj = NoPoints[1];
                    int mk = NoPoints[2];
                    for (int K = 0; K < mk; ++K)
                    {
                        for (int J = 0; J < mj; ++J)
                        {
                            for (int I = 0; I < mi; ++I)
                            {
                                Value[i, I, J, K] = reader.GetNextValue();
                            }
                        }
                    }
                }
                finally
                {
                    reader.Close();
                }
            }

            GetMinMax();
        }

        /// <summary>
        /// The axis to export is the last negative entry of CoordIndex; the other entries fix the
        /// grid position on the remaining axes, so {-1, 2, 0} writes every point along the first
        /// axis at second index 2 and third index 0. CoordIndex must hold at least three entries
        /// and at least one negative one, or the indexing below throws.
        /// </summary>
        public void Export1DSlice(int[] CoordIndex, string Filename)
        {
            int dim = -1;
            for (int i = 0; i < CoordIndex.Length; i++)
            {
                if (CoordIndex[i] < 0) { dim = i; }
            }

            string si;
            StreamWriter sw = new StreamWriter(Filename);
            // Writes a title line, then the exported coordinate name and component names separated
            // by tabs, then one row per point in scientific 'E' format using the current culture.
            sw.WriteLine("1D slice along coordinate " + dim + " of file " + Path.GetFileName(filename));
            si = CoordName[dim];
            for (int i = 0; i < NoValueDim; i++ )
                si += '\t' + ValueName[i];
            sw.WriteLine(si);

            for (int i = 0; i < NoPoints[dim]; i++)
            {
                si = Coord[dim, i].ToString("E");
                for (int j = 0; j < NoValueDim; j++)
                {
                    switch (dim)
                    {
                        case 0:
                            si += '\t' + Value[j, i, CoordIndex[1], CoordIndex[2]].ToString("E");
                            break;
                        case 1:
                            si += '\t' + Value[j, CoordIndex[0], i, CoordIndex[2]].ToString("E");
                            break;
                        case 2:
                            si += '\t' + Value[j, CoordIndex[0], CoordIndex[1], i].ToString("E");
                            break;
                    }
                   
                }
                sw.WriteLine(si);
            }

            sw.Close();
        }
    }
}
