/*
 * Converts the parsed nn3 input passed in as nn3 into output lines by running a conversion
 * template, stored as a resource, line by line; it also loads and saves those lines as plain text.
 * ImportFromnn3 reads a set of global flags from nn3 once, then walks the template. Lines without
 * a tag are copied as they are. For a tagged line, its Only/Default prefixes are evaluated, its
 * key is remapped to the current axis order, and its command is either put in place of the tag or
 * expanded into whole blocks (grid lines, regions, impurities, contacts). An Orientation command
 * changes the axis order for all later template lines, so the order of the template matters. After
 * the walk, nn3's mark-and-delete calls run and any lines nn3 still holds are appended as "not
 * converted" comments.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace evtalio
{
    /// <summary>
    /// Holds the output as a list of lines; FromText/ToText move it to and from text, and
    /// ImportFromnn3 rebuilds it from an nn3 source.
    /// </summary>
    class InputFile_nnp
    {
        /// <summary>
        /// Output buffer, one entry per text line, with no line terminators; it is public and is
        /// cleared by both FromText and ImportFromnn3 before they fill it.
        /// </summary>
        public List<String> Lines = new List<String>();
        /// <summary>
        /// Splitting on '\r' and '\n' separately, with empty entries removed, handles CRLF, LF and
        /// CR endings alike, but it also drops every blank line.
        /// </summary>
        char[] LineDelim = { '\r', '\n' };
        /// <summary>
        /// Separates the fields of a template tag, so '&lt;IntValue:$section:key&gt;' yields three
        /// arguments; a field that itself contains ':' would be split as well.
        /// </summary>
        char[] ColonDelim = { ':' };
        char[] SpaceDelim = { ' ' };

        public InputFile_nnp()
        {
            
        }

        /// <summary>
        /// Replaces the buffer with the lines of InputFile; because empty entries are removed,
        /// "a\r\n\r\nb" gives two lines, so blank lines do not survive a FromText/ToText round
        /// trip.
        /// </summary>
        public void FromText(String InputFile)
        {
            Lines.Clear();
            Lines.AddRange(InputFile.Split(LineDelim, StringSplitOptions.RemoveEmptyEntries));       
        }

        /// <summary>
        /// Joins the buffer with the platform newline and adds no trailing newline; an empty buffer
        /// gives an empty string.
        /// </summary>
        public String ToText()
        {
            String[] lines = new String[Lines.Count];
            Lines.CopyTo(lines, 0);
            return String.Join(Environment.NewLine, lines);
        }

        // runs all commands of the conversion template line by line
        public void ImportFromnn3(InputFile_nn3 nn3)
        {
            // Output is rebuilt from scratch, and the working variables below are reused across
            // template lines, so each command case sets s itself before the shared write at the
            // end of the loop.
            Lines.Clear();

            int index1, index2;
            String start, end, s;
            String[] arguments;
            String x, y;
            String[] arrayOfStrings;
            String comment;

            // The template must use CRLF endings; a pattern of "\r\n" leaves a template with bare
            // LF endings as one single line, which would then be handled as one tagged or untagged
            // line.
            String[] InputCommands_Lines =
		        System.Text.RegularExpressions.Regex.Split(
                    Properties.Resources.nn3nnp_conversion_template
                    , "\r\n");

            // The dimension decides the 1D/2D/3D conditions and the doping region shape; int.Parse
            // throws if the value is not an integer, which stops the whole conversion.
            int simdim = int.Parse(nn3.GetSingleValue("$simulation-dimension", "dimension", true));
            // Only the exact text "yes", in any case, switches on the MagnField condition.
            bool MagnetOn = nn3.GetSingleValue("$magnetic-field", "magnetic-field-on", true).ToLower() == "yes";
            x = nn3.GetSingleValue("$domain-coordinates", "pseudomorphic-on", true).ToUpper();
            // The value is upper-cased first, so a value ending in "n", "o" or "(wz)" clears
            // Zincblende and selects the Wurtzite condition; anything else, including an empty
            // value, counts as Zincblende.
            bool Zincblende = (!x.EndsWith("N") && !x.EndsWith("O") && !x.EndsWith("(WZ)"));
            int flow = int.Parse(nn3.GetSingleValue("$simulation-flow-control", "flow-scheme", false));
            if ((flow >= 0) && (flow <= 4))
            {
                // Repeats the same lookup with the third argument set to true, but only for
                // schemes 0 to 4; the result is discarded.
                nn3.GetSingleValue("$simulation-flow-control", "flow-scheme", true);
            }
            x = nn3.GetSingleValue("$simulation-flow-control", "strain-calculation", true).ToLower();
            // Only these two strain modes enable the Strain condition; every other value,
            // including empty, leaves it off.
            bool Strain = (x == "homogeneous-strain") || (x == "strain-minimization");
            bool EffM_El = nn3.GetSingleValue("$quantum-model-electrons", "model-name", true).ToLower() == "effective-mass";
            // This flag is read from the electron section and is matched against "8x8kp"; it feeds
            // the ElHl8kp condition.
            bool EightKP_Hl = nn3.GetSingleValue("$quantum-model-electrons", "model-name", true).ToLower() == "8x8kp";
            bool EffM_Hl = nn3.GetSingleValue("$quantum-model-holes", "model-name", true).ToLower() == "effective-mass";
            bool SixKP_Hl = nn3.GetSingleValue("$quantum-model-holes", "model-name", true).ToLower() == "6x6kp";
            // A cluster counts as present only if a cluster number is given and the cluster is not
            // deactivated with "yes"; these two flags gate the current and quantum solver
            // conditions.
            bool QuantClusterExists = nn3.GetSingleValue("$quantum-cluster", "cluster-number", true) != "" && nn3.GetSingleValue("$quantum-cluster", "deactivate-cluster", true).ToLower() != "yes";
            bool CurrentClusterExists = nn3.GetSingleValue("$current-cluster", "cluster-number", true) != "" && nn3.GetSingleValue("$current-cluster", "deactivate-cluster", true).ToLower() != "yes";

            // Until an Orientation command runs, simulation axes map to x, y, z unchanged, so key
            // remapping is a no-op for template lines before it.
            char axis1 = 'x'; //Lattice coord. that corresponds to simulation axis 1
            char axis2 = 'y'; //Lattice coord. that corresponds to simulation axis 2
            char axis3 = 'z'; //Lattice coord. that corresponds to simulation axis 3

            foreach (String Line in InputCommands_Lines)
            {
                // Resetting here limits a Default prefix to the one template line that sets it.
                nn3.DefaultValue = "";

                // Only the first '<' and the first '>' after that point are used, so one template
                // line carries at most one command.
                index1 = Line.IndexOf('<');
                index2 = Line.IndexOf('>');

                // A line that starts its markup with an empty "<>" has that pair skipped and the
                // next tag searched for; the "<>" itself stays in the copied prefix text.
                if (index2 == index1 + 1) // skip a leading "<>"
                {
                    index1 = Line.IndexOf('<', index2 + 1);
                    index2 = Line.IndexOf('>', index2 + 1);
                }
                
                // A tag is used only when both brackets are found in order with at least one
                // character between them; any other line, including "<>" alone, is copied
                // verbatim.
                if ((index1 >= 0) && (index2 >= 0) && (index2 - index1) > 1)
                {
                    // Text before the tag and text after it are kept separately, so the command
                    // result (or literal text) is written between them, e.g. "   dim =
                    // <IntValue:$a:b> # c" becomes "   dim = 3 # c".
                    start = Line.Substring(0, index1);

                    // arguments[0] is the command, arguments[1] usually the nn3 section and
                    // arguments[2] the key.
                    arguments = Line.Substring(index1 + 1, index2 - index1 - 1).Split(ColonDelim);

                    if (index2 < Line.Length - 1)
                    {
                        end = Line.Substring(index2 + 1);
                    }
                    else
                    {
                        end = "";
                    }

                    // Prefixes chain, e.g. "<Only:3D:Only:Strain:IntValue:$s:k>": each true
                    // condition drops two fields, and the loop ends once arguments[0] is a command
                    // or becomes "SkipLine" after a failed condition.
                    while (arguments[0] == "Only" || arguments[0] == "Default") // conditions are evaluated until a command remains
                    {
                        bool ConversionSpecified = false;

                        // "<Default:0:IntValue:$s:k>" stores "0" as nn3's default for this line's
                        // lookup and always counts as satisfied, leaving
                        // {"IntValue","$s","k","",""}.
                        if (arguments[0] == "Default")
                        {
                            nn3.DefaultValue = arguments[1];
                            ConversionSpecified = true;
                        }
                        else
                            switch (arguments[1]) // conditional execution
                            {
                                // The dimension conditions compare against simdim read once at the
                                // start; e.g. "2D3D" holds for 2 or 3.
                                case "1D":
                                    if (simdim == 1) ConversionSpecified = true;
                                    break;
                                case "2D":
                                    if (simdim == 2) ConversionSpecified = true;
                                    break;
                                case "3D":
                                    if (simdim == 3) ConversionSpecified = true;
                                    break;
                                case "2D3D":
                                    if ((simdim == 2) || (simdim == 3)) ConversionSpecified = true;
                                    break;
                                case "1D2D":
                                    if ((simdim == 1) || (simdim == 2)) ConversionSpecified = true;
                                    break;
                                // The physics conditions test the flags computed before the loop;
                                // Wurtzite is simply the negation of Zincblende.
                                case "MagnField":
                                    if (MagnetOn) ConversionSpecified = true;
                                    break;
                                case "Zincblende":
                                    if (Zincblende) ConversionSpecified = true;
                                    break;
                                case "Wurtzite":
                                    if (!Zincblende) ConversionSpecified = true;
                                    break;
                                case "Strain":
                                    if (Strain) ConversionSpecified = true;
                                    break;
                                // Flow conditions: for scheme 3, NoQuantumDensity holds,
                                // SolvePoissonNoCurrent holds unless zero-potential is "yes", and
                                // SolveQuantum holds when a quantum cluster exists;
                                // ClassicalDensity needs scheme 4 or above.
                                case "ClassicalDensity":
                                    if (flow >= 4) ConversionSpecified = true;
                                    break;
                                case "NoQuantumDensity":
                                    if (flow >= 3) ConversionSpecified = true;
                                    break;
                                // Holds for schemes 0 or 3, or when no current cluster exists, and
                                // only if zero-potential is not "yes".
                                case "SolvePoissonNoCurrent":
                                    if (((flow == 0) || (flow == 3) || !CurrentClusterExists)
                                        && (nn3.GetSingleValue("$numeric-control", "zero-potential", true).ToLower() != "yes"))
                                        ConversionSpecified = true;
                                    break;
                                // Needs scheme 1, 2 or 4 and an active current cluster; schemes 1
                                // and 2 with a quantum cluster also enable SolveQuantum and
                                // OuterIteration.
                                case "SolveCurrentPoisson":
                                    if (((flow == 1) || (flow == 2) || (flow == 4)) && CurrentClusterExists) ConversionSpecified = true;
                                    break;
                                case "SolveQuantum":
                                    if (((flow == 1) || (flow == 2) || (flow == 3)) && QuantClusterExists) ConversionSpecified = true;
                                    break;
                                case "OuterIteration":
                                    if (((flow == 1) || (flow == 2)) && QuantClusterExists) ConversionSpecified = true;
                                    break;
                                // Model conditions test the four model flags read from the
                                // electron and hole sections.
                                case "ElEffM":
                                    if (EffM_El) ConversionSpecified = true;
                                    break;
                                case "ElHl8kp":
                                    if (EightKP_Hl) ConversionSpecified = true;
                                    break;
                                case "HlEffM":
                                    if (EffM_Hl) ConversionSpecified = true;
                                    break;
                                case "Hl6kp":
                                    if (SixKP_Hl) ConversionSpecified = true;
                                    break;
                                // Value tests take two more fields (section, key), so they shift
                                // by two here and by two more below:
                                // {Only,IfValueIsYes,$a,b,IntValue,$s,k} ends as
                                // {IntValue,$s,k,"","","",""}.
                                case "IfValueIsYes":
                                    if (nn3.GetSingleValue(arguments[2], arguments[3], true).ToLower() == "yes") ConversionSpecified = true;
                                    for (int i = 2; i < arguments.Length; i++)
                                    {
                                        arguments[i - 2] = arguments[i];
                                    }
                                    arguments[arguments.Length - 2] = "";
                                    arguments[arguments.Length - 1] = "";
                                    break;
                                case "IfValueIsNo":
                                    // Matches only the exact text "no" in any case; an empty or
                                    // missing value does not satisfy this condition.
                                    if (nn3.GetSingleValue(arguments[2], arguments[3], true).ToLower() == "no") ConversionSpecified = true;
                                    for (int i = 2; i < arguments.Length; i++)
                                    {
                                        arguments[i - 2] = arguments[i];
                                    }
                                    arguments[arguments.Length - 2] = "";
                                    arguments[arguments.Length - 1] = "";
                                    break;
                                case "IfValueExists":
                                    // Any non-empty value satisfies this test; the value itself is
                                    // not checked.
                                    if (nn3.GetSingleValue(arguments[2], arguments[3], true) != "") ConversionSpecified = true;
                                    for (int i = 2; i < arguments.Length; i++)
                                    {
                                        arguments[i - 2] = arguments[i];
                                    }
                                    arguments[arguments.Length - 2] = "";
                                    arguments[arguments.Length - 1] = "";
                                    break;
                                case "IfValueNotExists":
                                    if (nn3.GetSingleValue(arguments[2], arguments[3], true) == "") ConversionSpecified = true;
                                    for (int i = 2; i < arguments.Length; i++)
                                    {
                                        arguments[i - 2] = arguments[i];
                                    }
                                    arguments[arguments.Length - 2] = "";
                                    arguments[arguments.Length - 1] = "";
                                    break;
                                case "IfValueEquals":
                                    // Compares the value with the fifth field exactly and
                                    // case-sensitively, then shifts by three (section, key,
                                    // expected value), so five fields are dropped in total.
                                    if (String.Compare(nn3.GetSingleValue(arguments[2], arguments[3], true), arguments[4]) == 0) ConversionSpecified = true;
                                    for (int i = 3; i < arguments.Length; i++)
                                    {
                                        arguments[i - 3] = arguments[i];
                                    }
                                    arguments[arguments.Length - 3] = "";
                                    arguments[arguments.Length - 2] = "";
                                    arguments[arguments.Length - 1] = "";
                                    break;
                            }

                        // A satisfied condition drops the two leading fields and blanks the tail,
                        // keeping the array length so later index reads stay in range.
                        if (ConversionSpecified)
                        {
                            for (int i = 2; i < arguments.Length; i++)
                            {
                                arguments[i - 2] = arguments[i];
                            }
                            arguments[arguments.Length - 2] = "";
                            arguments[arguments.Length - 1] = "";
                        }
                        else
                        {
                            // A failed condition ends the prefix loop and makes the dispatch below
                            // write nothing for this line.
                            arguments[0] = "SkipLine";
                        }
                    }

                    // Key names in arguments[2] are written in simulation axes and translated to
                    // lattice axes from the current orientation; e.g. after "0, 0, 1", axis1 is
                    // 'z', so "x-coordinates" is looked up as "z-coordinates".
                    if (arguments.Length > 2)
                    {
                        switch (arguments[2])
                        {
                            case "x-coordinates":
                                arguments[2] = axis1 + arguments[2].Substring(1);
                                break;
                            case "y-coordinates":
                                arguments[2] = axis2 + arguments[2].Substring(1);
                                break;
                            case "z-coordinates":
                                arguments[2] = axis3 + arguments[2].Substring(1);
                                break;
                            case "hkl-x-direction-zb":
                                // Only the axis letter at index 4 is replaced: with axis1 'y',
                                // "hkl-x-direction-zb" becomes "hkl-y-direction-zb".
                                arguments[2] = arguments[2].Substring(0, 4) + axis1 + arguments[2].Substring(5);
                                break;
                            case "hkl-y-direction-zb":
                                arguments[2] = arguments[2].Substring(0, 4) + axis2 + arguments[2].Substring(5);
                                break;
                            case "hkl-z-direction-zb":
                                arguments[2] = arguments[2].Substring(0, 4) + axis3 + arguments[2].Substring(5);
                                break;
                            case "hkil-x-direction":
                                // The axis letter sits at index 5 here because of the longer
                                // "hkil-" prefix.
                                arguments[2] = arguments[2].Substring(0, 5) + axis1 + arguments[2].Substring(6);
                                break;
                            case "hkil-y-direction":
                                arguments[2] = arguments[2].Substring(0, 5) + axis2 + arguments[2].Substring(6);
                                break;
                            case "hkil-z-direction":
                                arguments[2] = arguments[2].Substring(0, 5) + axis3 + arguments[2].Substring(6);
                                break;
                            case "boundary-condition-100":
                                // The Miller index follows the axis: with axis1 'y',
                                // "boundary-condition-100" becomes "boundary-condition-010"; an
                                // axis that is already x leaves it unchanged.
                                switch(axis1)
                                {
                                    case 'y': arguments[2] = "boundary-condition-010"; break;
                                    case 'z': arguments[2] = "boundary-condition-001"; break;
                                }
                                break;
                            case "boundary-condition-010":
                                switch (axis2)
                                {
                                    case 'x': arguments[2] = "boundary-condition-100"; break;
                                    case 'z': arguments[2] = "boundary-condition-001"; break;
                                }
                                break;
                            case "boundary-condition-001":
                                switch (axis3)
                                {
                                    case 'x': arguments[2] = "boundary-condition-100"; break;
                                    case 'y': arguments[2] = "boundary-condition-010"; break;
                                }
                                break;
                        }
                    }

                    // Each command turns the tag into the text s, or writes whole lines itself and
                    // sets s to "SkipLine" so that nothing more is written.
                    switch (arguments[0])
                    {
                        // The numeric and string commands all copy the stored text unchanged; only
                        // StringValueLowerCase alters it.
                        case "IntValue":
                            s = nn3.GetSingleValue(arguments[1], arguments[2], true);
                            break;
                        case "FloatValue":
                            s = nn3.GetSingleValue(arguments[1], arguments[2], true);
                            break;
                        case "StringValue":
                            s = nn3.GetSingleValue(arguments[1], arguments[2], true);
                            break;
                        case "StringValueLowerCase":
                            s = nn3.GetSingleValue(arguments[1], arguments[2], true).ToLower();
                            break;
                        case "IntArray":
                            s = nn3.GetSingleValue(arguments[1], arguments[2], true);
                            break;
                        case "FirstIntValue":
                            // Picks one element of a multi-value entry; when the entry has too few
                            // values, the marker text "(ERROR: value missing)" is written into the
                            // output line instead.
                            arrayOfStrings = nn3.GetMultipleValues(arguments[1], arguments[2], true);
                            if (arrayOfStrings.Length > 0)
                            {
                                s = arrayOfStrings[0];
                            }
                            else s = "(ERROR: value missing)";
                            break;
                        case "SecondIntValue":
                            arrayOfStrings = nn3.GetMultipleValues(arguments[1], arguments[2], true);
                            if (arrayOfStrings.Length > 1)
                            {
                                s = arrayOfStrings[1];
                            }
                            else s = "(ERROR: value missing)";
                            break;
                        case "ThirdIntValue":
                            arrayOfStrings = nn3.GetMultipleValues(arguments[1], arguments[2], true);
                            if (arrayOfStrings.Length > 2)
                            {
                                s = arrayOfStrings[2];
                            }
                            else s = "(ERROR: value missing)";
                            break;
                        case "FloatArray":
                            s = nn3.GetSingleValue(arguments[1], arguments[2], true);
                            break;
                        case "HeaderComments":
                            // Each header comment is copied with its leading blanks removed and
                            // its first character, whatever marker it is, replaced by '#'; lines
                            // that are blank after trimming become empty output lines.
                            arrayOfStrings = nn3.ExtractHeaderComments();
                            foreach (string comment1 in arrayOfStrings)
                            {
                                y = comment1.TrimStart();
                                if (y == "")
                                {
                                    Lines.Add("");
                                }
                                else
                                {
                                    Lines.Add('#' + y.Substring(1));
                                }
                            }
                            s = "SkipLine";
                            break;
                        // Sets the axis mapping used by every later template line and by the
                        // GridLines, Regions and doping code; an orientation not listed leaves the
                        // axes unchanged and writes no note.
                        case "Orientation":
                            s = nn3.GetSingleValue("$simulation-dimension", "orientation", true);
                            switch (s)
                            {
                                // A cyclic relabelling: simulation axis 1 becomes lattice y, axis
                                // 2 becomes z and axis 3 becomes x, and a note line "    # ..." is
                                // written through AddLine.
                                case "0, 1, 0":
                                    axis1 = 'y';
                                    axis2 = 'z';
                                    axis3 = 'x';
                                    AddLine("   ", "Simulation coordinate system rotated from y to x");
                                    break;
                                case "0, 0, 1":
                                    axis1 = 'z';
                                    axis2 = 'x';
                                    axis3 = 'y';
                                    AddLine("   ", "Simulation coordinate system rotated from z to x");
                                    break;
                                // Maps the same way as "0, 0, 1" and "0, 1, 0" respectively, with
                                // a shared note text.
                                case "1, 0, 1":
                                    axis1 = 'z';
                                    axis2 = 'x';
                                    axis3 = 'y';
                                    AddLine("   ", "Simulation coordinate system rotated from xz to xy");
                                    break;
                                case "0, 1, 1":
                                    axis1 = 'y';
                                    axis2 = 'z';
                                    axis3 = 'x';
                                    AddLine("   ", "Simulation coordinate system rotated from xz to xy");
                                    break;
                            }
                            s = "SkipLine";
                            break;
                        case "wz-hkl":
                            // Only a four-index entry is converted, by dropping its third index:
                            // "1, 0, -1, 0" becomes "1, 0, 0"; any other count yields an empty
                            // value between the prefix and suffix.
                            arrayOfStrings = nn3.GetMultipleValues(arguments[1], arguments[2], true);
                            if (arrayOfStrings.Length == 4)
                            {
                                s = arrayOfStrings[0] + ", " + arrayOfStrings[1] + ", " + arrayOfStrings[3];
                            }
                            else s = "";
                            break;
                        case "GridLines":
                            // The template names a simulation axis, which is mapped to its lattice
                            // letter before the grid keys are built, e.g. "x" with axis1 'z' reads
                            // "z-grid-lines" and "z-nodes".
                            switch (arguments[1])
                            {
                                case "x":
                                    arguments[1] = axis1.ToString();
                                    break;
                                case "y":
                                    arguments[1] = axis2.ToString();
                                    break;
                                case "z":
                                    arguments[1] = axis3.ToString();
                                    break;
                            }

                            arrayOfStrings = nn3.GetMultipleValues("$grid-specification", arguments[1] + "-grid-lines", true);
                            // Comments attached to the grid-lines and nodes entries are written as
                            // their own comment lines before the generated lines.
                            comment = nn3.LastComment;
                            if (comment != "") { AddLine("      ", comment); }
                            String[] GridNodes = nn3.GetMultipleValues("$grid-specification", arguments[1] + "-nodes", true);
                            comment = nn3.LastComment;
                            if (comment != "") { AddLine("      ", comment); }
                            float temppos, temp1, temp2;
                            // Position of the last line written, used to avoid writing a duplicate
                            // inserted line; it starts at MaxValue so the first comparison always
                            // differs.
                            float PelreRel1DPreviousPos = float.MaxValue;

                            for (int i = 0; i < arrayOfStrings.Length; i++)
                            {
                                temppos = float.Parse(arrayOfStrings[i], CultureInfo.InvariantCulture);
                                if (i == 0)
                                {
                                    temp2 = (float.Parse(arrayOfStrings[i + 1], CultureInfo.InvariantCulture) - temppos) / (float.Parse(GridNodes[i], CultureInfo.InvariantCulture) + 1);
                                    temp1 = temp2;
                                }
                                else if (i == arrayOfStrings.Length - 1)
                                {
                                    temp1 = (temppos - float.Parse(arrayOfStrings[i - 1], CultureInfo.InvariantCulture)) / (float.Parse(GridNodes[i - 1], CultureInfo.InvariantCulture) + 1);
                                    temp2 = temp1;
                                }
                                else
                                {
                                    temp1 = (temppos - float.Parse(arrayOfStrings[i - 1], CultureInfo.InvariantCulture)) / (float.Parse(GridNodes[i - 1], CultureInfo.InvariantCulture) + 1);
                                    temp2 = (float.Parse(arrayOfStrings[i + 1], CultureInfo.InvariantCulture) - temppos) / (float.Parse(GridNodes[i], CultureInfo.InvariantCulture) + 1);
                                }

                                // Equal spacings (within 0.001) give one line; in the example this
                                // writes "line{ pos = 0.0 spacing = 1.0 }".
                                if (Math.Abs(temp1 - temp2) < 0.001)
                                {
                                    AddLine("      line{ pos = " + temppos.ToString("0.0##", CultureInfo.InvariantCulture) + " spacing = " + temp1.ToString("0.0##", CultureInfo.InvariantCulture) + " }", "");
                                    PelreRel1DPreviousPos = temppos;
                                }
                                else
                                {
                                    if (Math.Abs((temppos - temp1) - PelreRel1DPreviousPos) > 0.001)
                                    {
                                        AddLine("      line{ pos = " + (temppos - temp1).ToString("0.0##", CultureInfo.InvariantCulture) + " spacing = " + temp1.ToString("0.0##", CultureInfo.InvariantCulture) + " }", "inserted");
                                    }
                                    // The changing line itself gets the larger of the two
                                    // spacings, with a comment giving both, e.g. "pos = 10.0
                                    // spacing = 2.0 # spacing changes from 1.0 to 2.0".
                                    AddLine("      line{ pos = " + temppos.ToString("0.0##", CultureInfo.InvariantCulture) + " spacing = " + Math.Max(temp1, temp2).ToString("0.0##", CultureInfo.InvariantCulture) + " }",
                                                "spacing changes from " + temp1.ToString("0.0##", CultureInfo.InvariantCulture) + " to " + temp2.ToString("0.0##", CultureInfo.InvariantCulture));
                                    // A line one right spacing after it (12 in the example) is
                                    // added, and that position is recorded so that a following
                                    // change does not insert it twice.
                                    AddLine("      line{ pos = " + (temppos + temp2).ToString("0.0##", CultureInfo.InvariantCulture) + " spacing = " + temp2.ToString("0.0##", CultureInfo.InvariantCulture) + " }", "inserted");
                                    PelreRel1DPreviousPos = temppos + temp2;
                                }
                            }

                            // Grid factors are not converted; one warning is written for the axis
                            // as soon as any factor differs from the exact text "1E0".
                            arrayOfStrings = nn3.GetMultipleValues("$grid-specification", arguments[1] + "-grid-factors", true);
                            foreach (string item in arrayOfStrings)
                            {
                                if (item != "1E0")
                                {
                                    AddLine("      ", "WARNING: " + arguments[1] + "-grid-factors are ignored");
                                    break;
                                }
                            }

                            s = "SkipLine";
                            break;
                        // Regions are counted by probing region numbers 1, 2, ... until a priority
                        // lookup returns empty, so numbering must be gapless; a non-integer
                        // priority makes int.Parse throw.
                        case "Regions":
                            int maxRegionPriority = 0;
                            int maxRegions = 0;
                            while (nn3.GetSingleValue("$regions", "region-priority", true, "region-number", maxRegions + 1) != "")
                            {
                                maxRegions++;
                                int currentRPriority = int.Parse(nn3.GetSingleValue("$regions", "region-priority", true, "region-number", maxRegions));
                                if (currentRPriority > maxRegionPriority) maxRegionPriority = currentRPriority;
                            }
                            int maxRegionClusters = 0;
                            while (nn3.GetSingleValue("$region-cluster", "region-numbers", true, "cluster-number", maxRegionClusters + 1) != "") maxRegionClusters++;
                            int maxMaterials = 0;
                            while (nn3.GetSingleValue("$material", "cluster-numbers", true, "material-number", maxMaterials + 1) != "") maxMaterials++;

                            // Regions are written grouped by rising priority, so higher-priority
                            // regions come later in the output; e.g. region 1 with priority 1 and
                            // region 2 with priority 0 give region 2, the default region, then
                            // region 1.
                            for (int currentLayer = 0; currentLayer < maxRegionPriority + 1; currentLayer++)
                            {
                                for (int region = 1; region < maxRegions + 2; region++)
                                {
                                    // The extra number maxRegions+1 stands for a generated
                                    // "everywhere" region, written once in layer 0 after the real
                                    // priority-0 regions.
                                    if ((nn3.GetSingleValue("$regions", "region-priority", true, "region-number", region) == currentLayer.ToString())
                                    || ((currentLayer == 0) && (region == (maxRegions + 1))))
                                    {
                                        // Captures the comment of the priority lookup before the
                                        // geometry lookup replaces LastComment; the two comments
                                        // are then combined for the geometry line.
                                        comment = nn3.LastComment;
                                        Lines.Add("   region{");
                                        String geometry;
                                        if ((currentLayer == 0) && (region == (maxRegions + 1)))
                                        {
                                            geometry = "everywhere";
                                            comment = "(default region in pelrerel3) " + comment;
                                        }
                                        else
                                        {
                                            geometry = nn3.GetSingleValue("$regions", "base-geometry", true, "region-number", region).ToLower();
                                            comment = nn3.LastComment + " " + comment;
                                        }

                                        AddLine("      " + geometry + "{", comment.Trim());

                                        // Coordinates are read with lattice-axis keys but written
                                        // under simulation names x/y/z, so the orientation mapping
                                        // moves them between axes; line, rectangle and cuboid use
                                        // one, two and three axes.
                                        if ((geometry == "line") || (geometry == "rectangle") || (geometry == "cuboid"))
                                        {
                                            s = nn3.GetSingleValue("$regions", axis1 + "-coordinates", true, "region-number", region);
                                            AddLine("         x = [" + s + "]", nn3.LastComment);
                                        }
                                        if ((geometry == "rectangle") || (geometry == "cuboid"))
                                        {
                                            s = nn3.GetSingleValue("$regions", axis2 + "-coordinates", true, "region-number", region);
                                            AddLine("         y = [" + s + "]", nn3.LastComment);
                                        }
                                        if (geometry == "cuboid")
                                        {
                                            s = nn3.GetSingleValue("$regions", axis3 + "-coordinates", true, "region-number", region);
                                            AddLine("         z = [" + s + "]", nn3.LastComment);
                                        }
                                        // A semiellipsoid base is written only when exactly six
                                        // base values exist; its top coordinates are written in
                                        // every case.
                                        if (geometry == "semiellipsoid")
                                        {
                                            arrayOfStrings = nn3.GetMultipleValues("$regions", "base-coordinates", true, "region-number", region);
                                            if (arrayOfStrings.Length == 6)
                                            {
                                                AddLine("         base_x = [" + arrayOfStrings[0] + ", " + arrayOfStrings[1] + "]", nn3.LastComment);
                                                AddLine("         base_y = [" + arrayOfStrings[2] + ", " + arrayOfStrings[3] + "]", "");
                                                AddLine("         base_z = [" + arrayOfStrings[4] + ", " + arrayOfStrings[5] + "]", "");
                                            }
                                            s = nn3.GetSingleValue("$regions", "top-coordinates", true, "region-number", region);
                                            AddLine("         top = [" + s + "]", nn3.LastComment);
                                        }

                                        AddLine("      }", "");

                                        // If several clusters list the region, the
                                        // highest-numbered one wins, because the break exits only
                                        // the inner search; 0 means no cluster was found.
                                        int regionCluster = 0;
                                        for (int regionClusterNo = 1; regionClusterNo < maxRegionClusters + 1; regionClusterNo++)
                                        {
                                            arrayOfStrings = nn3.GetMultipleValues("$region-cluster", "region-numbers", true, "cluster-number", regionClusterNo);
                                            for (int i = 0; i < arrayOfStrings.Length; i++)
                                            {
                                                if (arrayOfStrings[i] == region.ToString())
                                                {
                                                    regionCluster = regionClusterNo;
                                                    break;
                                                }
                                            }
                                        }

                                        // The contact name uses the boundary-condition row number,
                                        // the same number the Contacts command writes as "name =
                                        // contactN", so the region and the contact definition
                                        // refer to each other.
                                        int polrows = 0;
                                        bool rowfound = false;
                                        while (nn3.GetSingleValue("$poisson-boundary-conditions", "boundary-condition-type", true, "poisson-cluster-number", polrows + 1) != "")
                                        {
                                            polrows++;
                                            if (nn3.GetSingleValue("$poisson-boundary-conditions", "region-cluster-number", true, "poisson-cluster-number", polrows) == regionCluster.ToString())
                                            {
                                                AddLine("      contact { name = contact" + polrows.ToString() + " }", "");
                                                rowfound = true;
                                                break;
                                            }
                                        }
                                        // The generated "everywhere" region gets a placeholder
                                        // contact when no row matched its cluster; other regions
                                        // without a match get no contact line.
                                        if ((!rowfound) && (geometry == "everywhere")) AddLine("      contact { name = dummy }", "");

                                        int MaterialCluster = 0;
                                        // The material is looked up only for regions that belong
                                        // to a cluster; as with clusters, the highest-numbered
                                        // material listing the cluster wins.
                                        if (regionCluster > 0)
                                        {
                                            for (int matClusterNo = 1; matClusterNo < maxMaterials + 1; matClusterNo++)
                                            {
                                                arrayOfStrings = nn3.GetMultipleValues("$material", "cluster-numbers", true, "material-number", matClusterNo);
                                                for (int i = 0; i < arrayOfStrings.Length; i++)
                                                {
                                                    if (arrayOfStrings[i] == regionCluster.ToString())
                                                    {
                                                        MaterialCluster = matClusterNo;
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        if (MaterialCluster > 0)
                                        {
                                            // A material with a custom model gets an error comment
                                            // instead of a material block.
                                            if (nn3.GetSingleValue("$material", "material-model", false, "material-number", MaterialCluster) != "")
                                            {
                                                Lines.Add("      #ERROR: custom materials not converted");
                                            }
                                            else if (nn3.GetSingleValue("$material", "alloy-function", true, "material-number", MaterialCluster) == "")
                                            {
                                                // No alloy function means a single named material
                                                // without composition.
                                                String material = nn3.GetSingleValue("$material", "material-name", true, "material-number", MaterialCluster);
                                                AddLine("      binary{", "");
                                                AddLine("         name = \"" + material + "\"", nn3.LastComment);
                                                AddLine("      }", "");
                                            }
                                            else if (nn3.GetSingleValue("$material", "alloy-function", true, "material-number", MaterialCluster).ToLower() == "constant")
                                            {
                                                // A constant alloy function writes the material name
                                                // together with its fixed xalloy composition.
                                                String material = nn3.GetSingleValue("$material", "material-name", true, "material-number", MaterialCluster);
                                                AddLine("      ternary_constant{", "");
                                                AddLine("         name = \"" + material + "\"", nn3.LastComment);
                                                String alloyfunction = nn3.GetSingleValue("$alloy-function", "xalloy", true, "material-number", MaterialCluster);
                                                AddLine("         alloy_x = " + alloyfunction, nn3.LastComment);
                                                AddLine("      }", "");
                                                String functionname = nn3.GetSingleValue("$alloy-function", "function-name", true, "material-number", MaterialCluster);
                                            }
                                            else
                                            {
                                                // Any other alloy function is reported as an error
                                                // comment and no material block is written.
                                                AddLine("      ", "ERROR: variable alloy compositions within one material not converted");
                                            }

                                        }

                                        Lines.Add("   }");
                                    }
                                }
                            }

                            // One output region is written per doping function, probing numbers 1,
                            // 2, ... until the impurity-number lookup is empty.
                            int maximpurities = 0;
                            while (nn3.GetSingleValue("$doping-function", "impurity-number", true, "doping-function-number", maximpurities + 1) != "")
                            {
                                maximpurities++;
                                AddLine("   region{", "doping");
                                arrayOfStrings = nn3.GetMultipleValues("$doping-function", "only-region", true, "doping-function-number", maximpurities);
                                // The region shape follows the simulation dimension; the
                                // coordinate lines are written only when only-region holds 2, 4 or
                                // 6 values, otherwise the shape block stays empty.
                                switch (simdim)
                                {
                                    case 1:
                                        AddLine("      line{", "");
                                        if (arrayOfStrings.Length == 2)
                                        {
                                            AddLine("         x = [" + arrayOfStrings[0] + ", " + arrayOfStrings[1] + "]", nn3.LastComment);
                                        }
                                        break;
                                    case 2:
                                        AddLine("      rectangle{", "");
                                        if (arrayOfStrings.Length == 4)
                                        {
                                            // For the z/x orientation in 2D, the value pairs are
                                            // swapped between x and y to follow the relabelled
                                            // axes.
                                            if ((axis1 == 'z') && (axis2 == 'x'))
                                            {
                                                AddLine("         x = [" + arrayOfStrings[2] + ", " + arrayOfStrings[3] + "]", nn3.LastComment);
                                                AddLine("         y = [" + arrayOfStrings[0] + ", " + arrayOfStrings[1] + "]", "");
                                            }
                                            else
                                            {
                                                AddLine("         x = [" + arrayOfStrings[0] + ", " + arrayOfStrings[1] + "]", nn3.LastComment);
                                                AddLine("         y = [" + arrayOfStrings[2] + ", " + arrayOfStrings[3] + "]", "");
                                            }
                                        }
                                        break;
                                    case 3:
                                        AddLine("      cuboid{", "");
                                        if (arrayOfStrings.Length == 6)
                                        {
                                            AddLine("         x = [" + arrayOfStrings[0] + ", " + arrayOfStrings[1] + "]", nn3.LastComment);
                                            AddLine("         y = [" + arrayOfStrings[2] + ", " + arrayOfStrings[3] + "]", "");
                                            AddLine("         z = [" + arrayOfStrings[4] + ", " + arrayOfStrings[5] + "]", "");
                                        }
                                        break;
                                }
                                AddLine("      }", "");

                                AddLine("      doping{", "");

                                String dopingfunction = nn3.GetSingleValue("$doping-function", "base-function-1", true, "doping-function-number", maximpurities).ToLower();
                                comment = nn3.LastComment;

                                // && binds tighter than ||, so any non-constant first function, or
                                // any second or third function, is rejected; an empty first
                                // function is treated like "constant".
                                if ((dopingfunction != "constant") && (dopingfunction != "")
                                    || (nn3.GetSingleValue("$doping-function", "base-function-2", false, "doping-function-number", maximpurities).ToLower() != "")
                                    || (nn3.GetSingleValue("$doping-function", "base-function-3", false, "doping-function-number", maximpurities).ToLower() != ""))
                                {
                                    AddLine("      ", "ERROR: Only constant doping supported for conversion");
                                }
                                else
                                {
                                    String position = nn3.GetSingleValue("$doping-function", "position", true, "doping-function-number", maximpurities);
                                    AddLine("         constant{", comment);
                                    // The name is built from the impurity number, matching the
                                    // "impurity"+number names that the Impurities command writes.
                                    String iname = nn3.GetSingleValue("$doping-function", "impurity-number", true, "doping-function-number", maximpurities);
                                    AddLine("            name = \"impurity" + iname + "\"", nn3.LastComment);
                                    String dconc = nn3.GetSingleValue("$doping-function", "doping-concentration", true, "doping-function-number", maximpurities);
                                    // The concentration is multiplied by 1e18 and written in
                                    // exponent form, e.g. "2.5" becomes "2.5E18"; float.Parse
                                    // throws on a missing or non-numeric value.
                                    dconc = (float.Parse(dconc, CultureInfo.InvariantCulture) * 1.0e18).ToString("0.0####E00", CultureInfo.InvariantCulture);
                                    AddLine("            conc = " + dconc, nn3.LastComment);
                                    AddLine("         }", "");
                                }
                                AddLine("      }", "");
                                AddLine("   }", "");
                            }
                            s = "SkipLine";
                            break;
                        // Writes one donor or acceptor block per impurity number, probing until
                        // the type lookup is empty; other types are skipped without any output.
                        case "Impurities":
                            int maximpurities2 = 0;
                            while (nn3.GetSingleValue("$impurity-parameters", "impurity-type", true, "impurity-number", maximpurities2 + 1) != "")
                            {
                                maximpurities2++;
                                String impuritytype = nn3.GetSingleValue("$impurity-parameters", "impurity-type", true, "impurity-number", maximpurities2).ToLower();
                                if (impuritytype == "n-type")
                                {
                                    AddLine("   donor{", nn3.LastComment);
                                }
                                else if (impuritytype == "p-type")
                                {
                                    AddLine("   acceptor{", nn3.LastComment);
                                }
                                else continue;
                                String iname = nn3.GetSingleValue("$impurity-parameters", "impurity-name", true, "impurity-number", maximpurities2);
                                // The impurity's own name is not used as the output name; it is
                                // kept only as a trailing comment, together with the lookup
                                // comment.
                                iname = (iname + ' ' + nn3.LastComment).Trim();
                                AddLine("      name = \"impurity" + maximpurities2.ToString() + "\"", iname);
                                // More than one energy level is reported with an error comment,
                                // but the block is still written with the level text as read.
                                if (nn3.GetSingleValue("$impurity-parameters", "number-of-energy-levels", true, "impurity-number", maximpurities2) != "1")
                                    AddLine("      ", "ERROR: Only one energy level for each impurity supported for conversion");
                                String enum1 = nn3.GetSingleValue("$impurity-parameters", "energy-levels-relative", true, "impurity-number", maximpurities2);
                                AddLine("      energy = " + enum1, nn3.LastComment);
                                String enum3 = nn3.GetSingleValue("$impurity-parameters", "degeneracy-of-energy-levels", true, "impurity-number", maximpurities2);
                                AddLine("      degeneracy = " + enum3, nn3.LastComment);
                                AddLine("   }", "");
                            }
                            s = "SkipLine";
                            break;
                        // Writes one contact block per boundary-condition row, named "contact"
                        // plus the row number so that region blocks can refer to it.
                        case "Contacts":
                            int polrows2 = 0;
                            while (nn3.GetSingleValue("$poisson-boundary-conditions", "boundary-condition-type", true, "poisson-cluster-number", polrows2 + 1) != "")
                            {
                                polrows2++;

                                String boundarycondition = nn3.GetSingleValue("$poisson-boundary-conditions", "boundary-condition-type", true, "poisson-cluster-number", polrows2).ToLower();

                                if (boundarycondition == "ohmic")
                                {
                                    AddLine("   ohmic{", nn3.LastComment);
                                }
                                else if (boundarycondition == "schottky")
                                {
                                    AddLine("   schottky{", nn3.LastComment);
                                }
                                else if (boundarycondition == "fermi")
                                {
                                    AddLine("   fermi{", nn3.LastComment);
                                }
                                else if (boundarycondition == "charge-neutral")
                                {
                                    AddLine("   charge_neutral{", nn3.LastComment);
                                }
                                else
                                {
                                    // An unknown boundary type writes an error comment and skips
                                    // the whole block for that row.
                                    AddLine("   ", "ERROR: poisson boundary condition " + boundarycondition + " not supported for conversion");
                                    continue;
                                }
                                AddLine("      name = contact" + polrows2.ToString(), "");
                                String appliedvoltage = nn3.GetSingleValue("$poisson-boundary-conditions", "applied-voltage", true, "poisson-cluster-number", polrows2).ToLower();
                                // Bias and barrier lines are written only when a value exists;
                                // both values are lower-cased.
                                if (appliedvoltage != "")
                                    AddLine("      bias = " + appliedvoltage, nn3.LastComment);
                                String schottkybarrier = nn3.GetSingleValue("$poisson-boundary-conditions", "schottky-barrier", true, "poisson-cluster-number", polrows2).ToLower();
                                if (schottkybarrier != "")
                                    AddLine("      barrier = " + schottkybarrier, nn3.LastComment);
                                AddLine("   }", "");
                            }
                            s = "SkipLine";
                            break;
                        // An empty command arises when a prefix consumes every field, e.g.
                        // "<Only:3D>", which makes the surrounding literal text conditional.
                        case "":
                            AddLine(start + end, "");
                            s = "SkipLine";
                            break;
                        case "SkipLine":
                            s = "SkipLine";
                            break;
                        case "DeleteLine":
                            // The value is read with the third argument set to true and discarded,
                            // so this command writes nothing.
                            nn3.GetSingleValue(arguments[1], arguments[2], true);
                            s = "SkipLine";
                            break;
                        default:
                            // An unknown command is written into the output as a visible error
                            // line that includes the template line.
                            AddLine("SYNTAX ERROR IN CONVERSION TEMPLATE: " + Line, "");
                            s = "SkipLine";
                            break;
                    }

                    // The comment of the last nn3 lookup is attached, so a value keeps the comment
                    // that was next to it in the source.
                    if (s != "SkipLine")
                    {
                        AddLine(start + s + end, nn3.LastComment);
                    }
                }
                else
                {
                    // Untagged template lines are copied verbatim, including blank ones.
                    AddLine(Line, "");
                }
            }

            // nn3's comment lines and then its empty sections are deleted, in that order, before
            // the leftovers are listed.
            nn3.MarkAllCommentsForDeletion();
            nn3.DeleteMarkedLines();
            nn3.MarkEmptySectionsForDeletion();
            nn3.DeleteMarkedLines();

            // Each line still held by nn3 is appended as a comment-only line "not converted: ...",
            // with a blank separator after each line starting with "$end_".
            foreach (String remaining_line in nn3.Lines)
            {
                AddLine("", "not converted: " + remaining_line);
                if (remaining_line.Substring(0, 5) == "$end_")
                {
                    AddLine("", "");
                }
            }
        }

        /// <summary>
        /// Appends a line, adding " # " and the trimmed comment when the comment is non-empty, e.g.
        /// ("x = 1", " note ") gives "x = 1 # note"; a whitespace-only comment still adds a bare "
        /// # ".
        /// </summary>
        private void AddLine(String addline, String comment)
        {
            if (comment != "")
            {
                Lines.Add(addline + " # " + comment.Trim());
            }
            else
            {
                Lines.Add(addline);
            }
        }
    }
}
