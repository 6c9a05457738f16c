using System;
using System.IO;
using Xunit;

namespace evtalio.Tests
{
    public class ConversionTests
    {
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
        }
    }
}
