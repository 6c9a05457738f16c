/*
 * Checks that TheExecuter.GetPelrerelVersion tells the type of each shipped sample and stub
 * database from its text alone. It also checks that a text holding both the nn3 dimension keyword
 * and $KEYWORDS-INDEX counts as nn3kw, so the keywords test has to come before the nn3 test.
 */
using Xunit;

namespace evtalio.Tests
{
    public class FileTypeTests
    {
        [Theory]
        [InlineData("evtalio sample files/quantum_well_nn3.in", InputFileType.nn3)]
        [InlineData("evtalio sample files/quantum_well_nnp.in", InputFileType.nnp)]
        [InlineData("evtalio sample files/quantum_well_nnn.xml", InputFileType.nnn)]
        [InlineData("stubs/database.in", InputFileType.nn3db)]
        [InlineData("stubs/pelrerel++/syntax/zincblende.in", InputFileType.nnpdb)]
        public void GetPelrerelVersionTellsTheTypeOfEachShippedFile(string file, InputFileType type)
        {
            // The paths are relative to TestFiles.Root, which covers both the sample folder and
            // the stubs folder.
            string text = System.IO.File.ReadAllText(System.IO.Path.Combine(TestFiles.Root, file));
            Assert.Equal(type, TheExecuter.GetPelrerelVersion(text));
        }

        [Fact]
        public void KeywordsFileIsTestedBeforePelrerel3()
        {
            Assert.Equal(InputFileType.nn3kw, TheExecuter.GetPelrerelVersion("$simulation-dimension\n$KEYWORDS-INDEX\n"));
        }
    }
}
