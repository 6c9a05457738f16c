/*
 * Turns an nn3 input text into nnp text and checks the result. Each case parses the text with
 * InputFile_nn3, imports the parsed object into InputFile_nnp and inspects the written text. The
 * cases cover a complete conversion, point decimals under a comma culture, and the error raised
 * when the simulation-dimension block is absent.
 */
using System;
using System.IO;
using Xunit;

namespace evtalio.Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// The order of calls matters: FromText fills the nn3 object, ImportFromnn3 reads it, and
        /// only then can ToText write the converted text.
        /// </summary>
        private static string Convert(string nn3Text)
        {
            InputFile_nn3 nn3 = new InputFile_nn3();
            InputFile_nnp nnp = new InputFile_nnp();
            nn3.FromText(nn3Text);
            nnp.ImportFromnn3(nn3);
            return nnp.ToText();
        }

        [Fact]
        public void SampleInputConvertsCompletely()
        {
            string nnp = Convert(File.ReadAllText(TestFiles.Sample("quantum_well_nn3.in")));
            Assert.Contains("global{", nnp);
            Assert.DoesNotContain("not converted", nnp);
            Assert.DoesNotContain("ERROR", nnp);
            Assert.Equal(InputFileType.nnp, TheExecuter.GetPelrerelVersion(nnp));
            // numbered blocks: each region (and the background), contact and impurity converts
            Assert.Equal(6, nnp.Split(new[] { "region{" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("contact { name = contact1 }", nnp);
            Assert.Contains("contact { name = contact2 }", nnp);
            Assert.Contains("bias = 0.1", nnp);
            Assert.Contains("donor{", nnp);
        }

        [Fact]
        public void ConversionWritesPointDecimalsUnderACommaCulture()
        {
            string nnp = null;
            TestFiles.InCommaCulture(() => nnp = Convert(File.ReadAllText(TestFiles.Sample("quantum_well_nn3.in"))));
            Assert.Contains("line{ pos = 20.0 spacing = 0.5 }", nnp);
            Assert.Contains("conc = 1.0E16", nnp);
        }

        [Fact]
        public void MissingSimulationDimensionIsAnError()
        {
            // Both the opening and the closing keyword are renamed, so the blocks stay paired and
            // the only thing wrong with the text is the absent dimension block.
            string nn3 = File.ReadAllText(TestFiles.Sample("quantum_well_nn3.in")).Replace("$simulation-dimension", "$other").Replace("$end_simulation-dimension", "$end_other");
            Assert.Throws<FormatException>(() => Convert(nn3));
        }
    }
}
