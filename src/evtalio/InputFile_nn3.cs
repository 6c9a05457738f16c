/*
 * Parses keyword = value text into lists indexed by line and answers lookups of a keyword inside a
 * $name ... $end_name block. FromText must run first: it adds exactly one entry per line to Lines,
 * Keywords, Values, Comment and MarkedForDeletion. DeleteMarkedLines removes from all five
 * together, so one index keeps meaning one line. Lookups leave their line in a shared field that
 * LastComment reads.
 */
using System;
using System.Collections.Generic;
namespace evtalio
{
	internal class InputFile_nn3
	{
		public List<string> Lines = new List<string>();
		public List<string> Keywords = new List<string>();
		public List<string> Values = new List<string>();
		public List<string> Comment = new List<string>();
		private List<bool> MarkedForDeletion = new List<bool>();
		private char[] LineDelim = new char[] { '\r', '\n' };
		private char[] SpaceDelim = new char[] { ' ' };
		private string[] CommaSpaceDelim = new string[] { ", " };
		private string defaultValue = "";
		/// <summary>
		/// Line of the last lookup, or -1 after a miss.
		/// </summary>
		private int line = -1;

		public InputFile_nn3()
		{
		}

		public void FromText(string InputFile)
		{
			Lines.Clear();
			// '\r' and '\n' split separately, so "\r\n" also yields an empty line.
			Lines.AddRange(InputFile.Split(LineDelim));
			Keywords.Clear();
			Values.Clear();
			Comment.Clear();
			MarkedForDeletion.Clear();

			for (int i = 0; i < Lines.Count; i++)
			{
				Lines[i] = Lines[i].TrimEnd();
				string l= Lines[i];
				int cc = l.IndexOf('!');
				if (cc < 0) cc = l.Length;
				int ce = l.IndexOf('=');
				// Two '=' before any '!' mean two assignments on one line, so the cut is found by
				// walking back from the second '=' over the spaces and the keyword before it. "a =
				// 1 b = 2" splits at index 5 into "a = 1" and " b = 2", and the loop parses the
				// inserted remainder next.
				if (ce >= 0 && ce < cc)
				{
					ce = l.IndexOf('=', ce + 1);
					if (ce >= 0 && ce < cc)
					{
						while (ce > 0 && l[ce] != ' ')
							ce--;
						while (ce > 0 && l[ce] == ' ')
							ce--;
						while (ce > 0 && l[ce] != ' ')
							ce--;
						if (ce > 0)
						{
							Lines[i] = l.Substring(0, ce).TrimEnd();
							Lines.Insert(i + 1, l.Substring(ce));
						}
					}
				}
				l = Lines[i].TrimStart();
				int bang = l.IndexOf('!');
				if (bang < 0)
					Comment.Add("");
				else if (bang == l.Length - 1)
				{
					Comment.Add("");
					l = l.Substring(0, bang).TrimEnd();
				}
				else
				{
					Comment.Add(l.Substring(bang + 1));
					l = l.Substring(0, bang).TrimEnd();
				}
				MarkedForDeletion.Add(false);
				// '=' must be its own word: "dt = 0.1" gives keyword "dt", while "dt=0.1" stays a
				// value with no keyword. Keywords are lowercased, so lookups must be lowercase.
				string[] Words = l.Split(SpaceDelim, StringSplitOptions.RemoveEmptyEntries);
				if (l == "")
				{
					Keywords.Add("");
					Values.Add("");
				}
				else if (l[0] == '$')
				{
					Keywords.Add(Words[0].ToLower());
					Values.Add("");
				}
				else if (Words.Length == 1)
				{
					Keywords.Add("");
					Values.Add(l);
				}
				else if (Words[1] == "=")
				{
					Keywords.Add(Words[0].ToLower());
					ce = l.IndexOf('=');
					if (ce == l.Length - 1)
						Values.Add("");
					else Values.Add(l.Substring(ce + 1).Trim());
				}
				else
				{
					Keywords.Add("");
					Values.Add(l);
				}
			}
		}

		public string DefaultValue
		{
			get { return defaultValue; }
			set { defaultValue = value; }
		}

		public string GetSingleValue(string section, string specifier, bool MarkForDeletion)
		{
			return GetSingleValue(section, specifier, MarkForDeletion, "", 0);
		}

		public string GetSingleValue(string section, string specifier, bool MarkForDeletion, 
			string requiredKeyword, int requiredValue)
		{
			// The end marker is "$end_" plus the section name without its first character.
			line = Keywords.IndexOf(section);
			if (line < 0) return defaultValue;
			int END = Keywords.IndexOf("$end_" + section.Substring(1), line);
			if (END < 0)
			{
				line = -1;
				return defaultValue;
			}
			int KeyLine = -1;
			// The block is narrowed to start at the required keyword's line holding requiredValue
			// and to end at that keyword's next line, so the specifier comes from that entry.
			// Counts of END - line - 1 keep the searches short of the end marker.
			if (requiredKeyword != "")
			{
				do
				{
					line = Keywords.IndexOf(requiredKeyword, line + 1, END - line - 1);
					if (line < 0) return defaultValue;
				}
				while (Values[line] != requiredValue.ToString());
				KeyLine = line;
				int esecond = Keywords.IndexOf(requiredKeyword, line + 1, END - line - 1);
				if (esecond >= 0) END = esecond;
			}
			line = Keywords.IndexOf(specifier, line + 1, END - line - 1);
			if (line < 0) return defaultValue;
			if (MarkForDeletion)
			{
				MarkedForDeletion[line] = true;
				if (KeyLine >= 0) MarkedForDeletion[KeyLine] = true;
			}
			// Words that parse as numbers once 'd'/'D' become 'E' and ".E" becomes ".0E" are
			// replaced: "1.d3 abc" returns "1.0E3, abc".
			string[] f = Values[line].Split(SpaceDelim, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < f.Length; i++)
			{
				string converted = f[i].Replace('d', 'E');
				converted = converted.Replace('D', 'E');
				converted = converted.Replace(".E", ".0E");
				double test;
				if (double.TryParse(converted, out test))
					f[i] = converted;
			}
			return string.Join(", ", f);
		}

		public string[] GetMultipleValues(string section, string specifier, bool MarkForDeletion)
		{
			return GetSingleValue(section, specifier, MarkForDeletion).Split(CommaSpaceDelim, StringSplitOptions.RemoveEmptyEntries);
		}

		public string[] GetMultipleValues(string section, string specifier, bool MarkForDeletion, 
			string requiredKeyword, int requiredValue)
		{
			return GetSingleValue(section, specifier, MarkForDeletion, requiredKeyword, requiredValue).Split(CommaSpaceDelim, StringSplitOptions.RemoveEmptyEntries);
		}

		public string LastComment
		{
			get { if (line < 0) return ""; return Comment[line]; }
		}

		public string[] ExtractHeaderComments()
		{
			int n = 0;
			// Appending '!' makes blank lines count as comments too; the last line is never taken.
			while ((Lines[n].Trim() + '!')[0] == '!' && n<Lines.Count-1)
				n++;
			string[] h = new string[n];
			for (int i = 0; i < n; i++)
			{
				h[i] = Lines[i];
				MarkedForDeletion[i] = true;
			}
			return h;
		}

		public void MarkAllCommentsForDeletion()
		{
			for (int i = 0; i < Lines.Count; i++)
				if ((Lines[i].Trim() + '!')[0] == '!')
					MarkedForDeletion[i] = true;
		}

		public void MarkEmptySectionsForDeletion()
		{
			// "$grid" directly followed by "$end_grid" marks both lines; one-character keywords
			// are skipped.
			for (int i = 0; i < Lines.Count - 1; i++)
			{
				string kw = Keywords[i];
				if (kw.Length <= 1) continue;
				if (Keywords[i + 1] == kw[0] + "end_" + kw.Substring(1))
				{
					MarkedForDeletion[i] = true;
					MarkedForDeletion[i + 1] = true;
				}
			}
		}

		public void DeleteMarkedLines()
		{
			// Removal shifts the next line into i, so i steps back to check it.
			for (int i = 0; i < Lines.Count; i++)
			{
				if (MarkedForDeletion[i])
				{
					Lines.RemoveAt(i);
					Keywords.RemoveAt(i);
					Values.RemoveAt(i);
					Comment.RemoveAt(i);
					MarkedForDeletion.RemoveAt(i);
					i--;
				}
			}
		}
	}
}
