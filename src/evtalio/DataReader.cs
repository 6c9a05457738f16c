/*
 * Reads a stream of numbers from one referenced data file and hands them out one per call in file
 * order. The file is either whitespace-separated text or raw little-endian floats or doubles. The
 * shared base resolves the file path and checks skip, offset and stride. Each subclass opens the
 * file in its constructor and moves past the skipped part and the offset there; GetNextValue then
 * steps by stride between values. Callers read what they need and then call Close.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;


namespace evtalio
{
    /// <summary>
    /// Settings shared by both readers: skip is a leading block passed over once (lines for text,
    /// bytes for binary), offset is the number of values passed over after it, and stride is the
    /// step from one returned value to the next, so offset 1 and stride 2 over 1 2 3 4 5 6 yield 2,
    /// 4, 6.
    /// </summary>
    public abstract class DataReaderBase
    {
        protected int skip;
        protected int offset;
        protected int stride;
        protected NumberFormat datatype;
        protected string filename;

        /// <summary>
        /// Tries the path as given first and, if no file is there, the bare file name inside
        /// fldDirectory, so names relative to a field file still resolve. Negative skip or offset,
        /// or a stride below 1, is rejected before any file is opened.
        /// </summary>
        public DataReaderBase(string Filename, string fldDirectory, int Skip, int Offset, int Stride, NumberFormat DataType)
        {
            filename = Filename;
            if(!File.Exists(filename)) {
                filename = Path.Combine(fldDirectory, Path.GetFileName(filename));
            }
            if (!File.Exists(filename))
            {
                throw new Exception("Referenced data file '" + Filename + "' not found");
            }
            skip = Skip;
            if (skip < 0) { throw new Exception("skip value must not be negative"); }
            offset = Offset;
            if (offset < 0) { throw new Exception("offset value must not be negative"); }
            stride = Stride;
            if (stride < 1) { throw new Exception("stride value must be positive"); }
            datatype = DataType;
        }

        public abstract double GetNextValue();
        public abstract void Close();
    }

    public class AsciiReader : DataReaderBase
    {
        private StreamReader textstream;
        string line;
        string[] CurrLine = new string[0];
        int CurrPos = 1;
        private char[] SpaceDelim = { ' ', '\t' };
        /// <summary>
        /// Set when the first data line holds a single token and stride is 1; later values are then
        /// taken as one whole line per call, which assumes every further line holds exactly one
        /// number.
        /// </summary>
        private bool simpleMode;
        /// <summary>
        /// The first GetNextValue call returns the value the constructor already positioned at;
        /// only later calls advance.
        /// </summary>
        private bool firstValue;
        

        public AsciiReader(string Filename, string fldDirectory, int Skip, int Offset, int Stride, NumberFormat DataType)
            : base(Filename, fldDirectory, Skip, Offset, Stride, DataType)
        {
            var fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            textstream = new StreamReader(fileStream, Encoding.ASCII);
            // Skip counts whole lines here, read and discarded before the first data line.
            for (int i = 0; i < skip; ++i)
            {
                textstream.ReadLine();
            }
            line = textstream.ReadLine();
            if(line == null) {
                textstream.Close();
                throw new Exception("No data in file '" + filename + "'");
            }
            CurrLine = line.Split(SpaceDelim, StringSplitOptions.RemoveEmptyEntries);
            simpleMode = (CurrLine.Length == 1) && (stride == 1);
            firstValue = true;
            CurrPos = 0;
            // Walks offset tokens forward across line ends; moving past the last token of a line
            // loads the next line, and that counts as one step to its first token. With offset 4
            // over lines '1 2 3' and '4 5 6' the position ends on 5.
            for (int i = 0; i < offset; ++i)
            {
                CurrPos++;
                if (CurrPos >= CurrLine.Length)
                {
                    line = textstream.ReadLine();
                    if (line == null)
                    {
                        textstream.Close();
                        throw new Exception("Unexpected end of file '" + filename + "'");
                    }
                    CurrLine = line.Split(SpaceDelim, StringSplitOptions.RemoveEmptyEntries);
                    CurrPos = 0;
                }
            }
        }

        public override double GetNextValue()
        {
            if (simpleMode)
            {
                if (firstValue)
                {
                    firstValue = false;
                    return double.Parse(CurrLine[0], CultureInfo.InvariantCulture);
                }
                else
                {
                    // Parses the whole next line, so the value must stand alone on it.
                    return double.Parse(textstream.ReadLine(), CultureInfo.InvariantCulture);
                }
            }
            else
            {
                if (firstValue)
                {
                    firstValue = false;
                }
                else
                {
                    // Advances stride tokens with the same line-wrapping rule as the offset walk
                    // in the constructor; running out of lines throws.
                    for (int i = 0; i < stride; ++i)
                    {
                        CurrPos++;
                        if (CurrPos >= CurrLine.Length)
                        {
                            line = textstream.ReadLine();
                            if (line == null)
                            {
                                throw new Exception("Unexpected end of file '" + filename + "'");
                            }
                            CurrLine = line.Split(SpaceDelim, StringSplitOptions.RemoveEmptyEntries);
                            CurrPos = 0;
                        }
                    }
                }
                // Tokens are parsed with the invariant culture, so the decimal separator is a
                // point whatever the system locale.
                return double.Parse(CurrLine[CurrPos], CultureInfo.InvariantCulture);
            }
        }

        public override void Close()
        {
            textstream.Close();
        }
    }

    /// <summary>
    /// Skip counts bytes here, while offset and stride count values of the chosen type, 4 bytes for
    /// float and 8 for double. BinaryReader reads little-endian, so data files must be in that
    /// byte order.
    /// </summary>
    public class BinReader : DataReaderBase
    {
        private BinaryReader binstream;
        private bool firstValue;

        public BinReader(string Filename, string fldDirectory, int Skip, int Offset, int Stride, NumberFormat DataType)
            : base(Filename, fldDirectory, Skip, Offset, Stride, DataType)
        {
            var fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            binstream = new BinaryReader(fileStream);
            // The skip bytes are read and dropped, then offset values' worth of bytes: offset 3
            // with doubles passes 24 bytes.
            binstream.ReadBytes(skip);
            binstream.ReadBytes(offset * (datatype == NumberFormat.Float ? 4 : 8));
            firstValue = true;
        }

        public override double GetNextValue()
        {
            if (datatype == NumberFormat.Float)
            {
                if (firstValue)
                {
                    firstValue = false;
                }
                else
                {
                    // The loop starts at 1, so stride - 1 values are read and discarded before the
                    // returned one; with stride 3 and floats each later call consumes 12 bytes and
                    // returns the last 4.
                    for (int i = 1; i < stride; ++i)
                    {
                        binstream.ReadSingle();
                    }
                }
                return binstream.ReadSingle();
            }
            else
            {
                if (firstValue)
                {
                    firstValue = false;
                }
                else
                {
                    for (int i = 1; i < stride; ++i)
                    {
                        binstream.ReadDouble();
                    }
                }
                return binstream.ReadDouble();
            }
        }

        public override void Close()
        {
            binstream.Close();
        }
    }

}
