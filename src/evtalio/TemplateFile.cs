using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace evtalio
{
	/// <summary>
	/// An input file used as a template. A line "%NAME = value ! attributes" defines a variable
	/// ('#' instead of '!' for pelrerel++ and pelrerel.net syntax). The attributes are separated
	/// by ';': "unit=...", "range=From=a, To=b, Step=c", "list=v1, v2, ...", "hidden",
	/// "highlight"; any other item is the description. All members are indexed over the variables
	/// in file order.
	/// </summary>
	public class TemplateFile
	{
		private string[] lines;
		private int[] definitionLine;
		private string[] linePrefix;
		private string[] lineSuffix;

		public string TemplateFilename;
		public string[] Variable;
		public string[] Value;
		public string[] DefaultValue;
		public string[] Unit;
		public string[] Description;
		public InputFileValueType[] ValueType;
		public string[] DefaultRangeOfValues;
		public string[] DefaultListOfValues;
		public bool[] ShowInUI;
		public bool[] HighlightInUI;

		public TemplateFile(string filename, bool nnpSyntax)
		{
			TemplateFilename = filename;
			// Lines keep their '\r', so Save writes the line ends as read.
			lines = File.ReadAllText(filename).Split('\n');
			string commentChar = Regex.Escape(nnpSyntax ? "#" : "!");
			Regex definition = new Regex(@"^(\s*%([A-Za-z0-9_]+)\s*=\s*)(.*?)(\s*(" + commentChar + @"(.*?))?\r?)$");

			List<int> lineIndex = new List<int>();
			List<Match> matches = new List<Match>();
			for (int i = 0; i < lines.Length; i++)
			{
				Match match = definition.Match(lines[i]);
				if (match.Success)
				{
					lineIndex.Add(i);
					matches.Add(match);
				}
			}

			int count = matches.Count;
			definitionLine = lineIndex.ToArray();
			linePrefix = new string[count];
			lineSuffix = new string[count];
			Variable = new string[count];
			Value = new string[count];
			DefaultValue = new string[count];
			Unit = new string[count];
			Description = new string[count];
			ValueType = new InputFileValueType[count];
			DefaultRangeOfValues = new string[count];
			DefaultListOfValues = new string[count];
			ShowInUI = new bool[count];
			HighlightInUI = new bool[count];

			for (int i = 0; i < count; i++)
			{
				Match match = matches[i];
				linePrefix[i] = match.Groups[1].Value;
				Variable[i] = match.Groups[2].Value;
				Value[i] = match.Groups[3].Value;
				DefaultValue[i] = Value[i];
				lineSuffix[i] = match.Groups[4].Value;
				Unit[i] = "";
				Description[i] = "";
				DefaultRangeOfValues[i] = "";
				DefaultListOfValues[i] = "";
				ShowInUI[i] = true;

				int intValue;
				double floatValue;
				if (int.TryParse(Value[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue))
					ValueType[i] = InputFileValueType.Integer;
				else if (double.TryParse(Value[i], NumberStyles.Float, CultureInfo.InvariantCulture, out floatValue))
					ValueType[i] = InputFileValueType.Float;
				else
					ValueType[i] = InputFileValueType.String;

				foreach (string attribute in match.Groups[6].Value.Split(';'))
				{
					string item = attribute.Trim();
					if (item.StartsWith("unit=", StringComparison.InvariantCultureIgnoreCase))
						Unit[i] = item.Substring(5).Trim();
					else if (item.StartsWith("range=", StringComparison.InvariantCultureIgnoreCase))
						DefaultRangeOfValues[i] = item.Substring(6).Trim();
					else if (item.StartsWith("list=", StringComparison.InvariantCultureIgnoreCase))
						DefaultListOfValues[i] = item.Substring(5).Trim();
					else if (string.Compare(item, "hidden", true) == 0)
						ShowInUI[i] = false;
					else if (string.Compare(item, "highlight", true) == 0)
						HighlightInUI[i] = true;
					else if (item != "")
						Description[i] = (Description[i] == "") ? item : Description[i] + "; " + item;
				}
			}
		}

		public int VariableCount
		{
			get { return Variable.Length; }
		}

		public int VisibleVariableCount
		{
			get
			{
				int count = 0;
				foreach (bool show in ShowInUI)
				{
					if (show) count++;
				}
				return count;
			}
		}

		/// <summary>
		/// Returns the index of the variable, or -1 for an unknown name.
		/// </summary>
		public int VariableIndex(string name)
		{
			return Array.IndexOf(Variable, name);
		}

		/// <summary>
		/// Writes the template with each definition's value replaced by Value[i]; every other
		/// character stays as read.
		/// </summary>
		public void Save(string filename)
		{
			string[] output = (string[])lines.Clone();
			for (int i = 0; i < definitionLine.Length; i++)
			{
				output[definitionLine[i]] = linePrefix[i] + Value[i] + lineSuffix[i];
			}
			File.WriteAllText(filename, string.Join("\n", output));
		}
	}
}
