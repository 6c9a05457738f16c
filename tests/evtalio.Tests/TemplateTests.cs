/*
 * Checks that TemplateFile reads "%NAME = value" definitions with a trailing option comment, and
 * that TemplateControl writes one output file per value of a range or a list. The TemplateFile
 * tests write small files to Temp and compare parallel arrays (Variable, Value, Unit and the rest)
 * that share one index per definition. The control tests point the stored template setting at a
 * sample file before building the control, send output to Temp, then run private handlers by name;
 * Dispose of TestFiles reloads the settings afterwards.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace evtalio.Tests
{
    public class TemplateTests : TestFiles
    {
        [Fact]
        public void ReadsVariablesAndSaveChangesOnlyTheirValues()
        {
            string file = Path.Combine(Temp, "t.in");
            // The first line is a section marker and the last mentions %WIDTH only inside other
            // text, so exactly three variables result; the options unit, range, list, highlight
            // and hidden are split off and any leftover text becomes the description.
            File.WriteAllText(file, "$simulation-dimension\r\n%WIDTH = 20 ! unit=nm; range=From=10, To=30, Step=5; highlight; well width\r\n"
                + "%MAT = GaAs ! list=GaAs, InAs; hidden\r\n%X = 0.25\r\n x = %WIDTH ! not a definition\r\n");
            // The second argument is false here and true in the hash test below, where "#" rather
            // than "!" starts the comment.
            TemplateFile template = new TemplateFile(file, false);

            Assert.Equal(new[] { "WIDTH", "MAT", "X" }, template.Variable);
            Assert.Equal(new[] { "20", "GaAs", "0.25" }, template.Value);
            Assert.Equal(new[] { "nm", "", "" }, template.Unit);
            Assert.Equal(new[] { "well width", "", "" }, template.Description);
            // Types come from the values: 20 reads as Integer, GaAs as String and 0.25 as Float.
            Assert.Equal(new[] { InputFileValueType.Integer, InputFileValueType.String, InputFileValueType.Float }, template.ValueType);
            Assert.Equal(new[] { "From=10, To=30, Step=5", "", "" }, template.DefaultRangeOfValues);
            Assert.Equal(new[] { "", "GaAs, InAs", "" }, template.DefaultListOfValues);
            Assert.Equal(new[] { true, false, true }, template.ShowInUI);
            Assert.Equal(new[] { true, false, false }, template.HighlightInUI);
            // "hidden" clears ShowInUI for MAT, leaving two visible of three.
            Assert.Equal(2, template.VisibleVariableCount);
            Assert.Equal(2, template.VariableIndex("X"));
            // An empty name is not found and gives -1.
            Assert.Equal(-1, template.VariableIndex(""));

            template.Value[0] = "25";
            string saved = Path.Combine(Temp, "saved.in");
            template.Save(saved);
            string[] before = File.ReadAllText(file).Split('\n');
            string[] after = File.ReadAllText(saved).Split('\n');
            Assert.Equal(before.Length, after.Length);
            Assert.Equal(new[] { 1 }, Enumerable.Range(0, before.Length).Where(i => before[i] != after[i]));
            Assert.Equal("%WIDTH = 25 ! unit=nm; range=From=10, To=30, Step=5; highlight; well width\r", after[1]);
        }

        [Fact]
        public void PelrerelPlusPlusTemplatesCommentWithHash()
        {
            string file = Path.Combine(Temp, "t.in");
            // With the hash flag, "!" is ordinary text, so "a!b" stays whole, and "1.5e-3" with an
            // exponent still types as Float.
            File.WriteAllText(file, "global{ }\n%E = 1.5e-3 # unit=eV; energy\n%S = a!b\n");
            TemplateFile template = new TemplateFile(file, true);

            Assert.Equal(new[] { "1.5e-3", "a!b" }, template.Value);
            Assert.Equal(new[] { "eV", "" }, template.Unit);
            Assert.Equal(new[] { "energy", "" }, template.Description);
            Assert.Equal(InputFileValueType.Float, template.ValueType[0]);
        }

        private TemplateControl LoadSampleTemplate()
        {
            // The setting is assigned before the control is built, and the tests then read
            // template values without any separate load step.
            Properties.Settings.Default.TemplateFile = Sample("quantum_well_template.in");
            TemplateControl control = new TemplateControl();
            Private.Get<RadioButton>(control, "outFolderRadioButton").Checked = true;
            Private.Get<TextBox>(control, "destFolderTextBox").Text = Temp;
            return control;
        }

        [Fact]
        public void LeavingTheSamePathKeepsTheGridEdits()
        {
            TemplateControl control = LoadSampleTemplate();
            DataGridView grid = Private.Get<DataGridView>(control, "dataGridView1");
            grid.Rows[0].Cells["Value"].Value = "42";
            // Leaving the path box with an unchanged path must not reload the grid, so the "42"
            // edit survives.
            Private.Call(control, "templateFileTextBox_Leave", control, System.EventArgs.Empty);
            Assert.Equal("42", grid.Rows[0].Cells["Value"].Value);
        }

        [Fact]
        public void RangeWritesOneFilePerValue()
        {
            TemplateControl control = LoadSampleTemplate();
            Private.Get<RadioButton>(control, "rangeRadioButton").Checked = true;
            Private.Get<ComboBox>(control, "RangeVariableComboBox").SelectedItem = "WELL_END";
            // The From box is filled from the template's current WELL_END value, 30.
            Assert.Equal("30", Private.Get<TextBox>(control, "RangeFromTextBox").Text);
            Private.Call(control, "button3_Click", control, System.EventArgs.Empty);

            // The template stays in the sample folder, so Temp holds only the generated files; the
            // names show the values 30 to 50 in steps of 5, written as 3.0E1 and so on.
            string[] files = Directory.GetFiles(Temp).Select(Path.GetFileName).OrderBy(f => f).ToArray();
            Assert.Equal(new[] { "quantum_well_template_WELL_END_3.0E1.in", "quantum_well_template_WELL_END_3.5E1.in", "quantum_well_template_WELL_END_4.0E1.in",
                "quantum_well_template_WELL_END_4.5E1.in", "quantum_well_template_WELL_END_5.0E1.in" }, files);
            Assert.Contains("%WELL_END = 4.5E1 ", File.ReadAllText(Path.Combine(Temp, files[3])));
        }

        [Fact]
        public void ListWritesOneFilePerValue()
        {
            TemplateControl control = LoadSampleTemplate();
            Private.Get<RadioButton>(control, "listRadioButton").Checked = true;
            Private.Get<ComboBox>(control, "listVariableComboBox").SelectedItem = "TEMPERATURE";
            Private.Call(control, "button3_Click", control, System.EventArgs.Empty);

            string[] files = Directory.GetFiles(Temp).Select(Path.GetFileName).OrderBy(f => f).ToArray();
            // Names sort as strings, putting 300 before 4 and 77, so files[2] is the 77 file.
            Assert.Equal(new[] { "quantum_well_template_TEMPERATURE_300.in", "quantum_well_template_TEMPERATURE_4.in", "quantum_well_template_TEMPERATURE_77.in" }, files);
            Assert.Contains("%TEMPERATURE = 77 ", File.ReadAllText(Path.Combine(Temp, files[2])));
        }
    }
}
