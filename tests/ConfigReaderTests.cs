/*
 * Checks ConfigReader against a temporary INI file for values read per section, comment lines that
 * are skipped, and null for a missing section or key.
 */
using System.IO;
using Beldevo.Year_2020_Rep.Unity;
using Xunit;

namespace Beldevo.Year_2020_Rep.Configuration.Tests
{
    public class ConfigReaderTests
    {
        [Fact]
        public void GetValue_ReadsBySectionAndKey_SkippingComments()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "; Name=comment\n[System]\nName = 年报\n;Skipped=1\n[Other]\nName=other\n");
            var reader = new ConfigReader();

            reader.Load(path);
            // The file is deleted right after Load, so the assertions show that the reader keeps
            // its own copy of the values.
            File.Delete(path);

            Assert.Equal("年报", reader.GetValue("System", "Name"));
            Assert.Equal("other", reader.GetValue("Other", "Name"));
            Assert.Null(reader.GetValue("System", "Skipped"));
            // A leading ';' marks a comment even when the rest looks like key=value, so the
            // unnamed section has no key "; Name".
            Assert.Null(reader.GetValue("", "; Name"));
            Assert.Null(reader.GetValue("System", "Absent"));
            Assert.Null(reader.GetValue("Absent", "Name"));
        }
    }
}
