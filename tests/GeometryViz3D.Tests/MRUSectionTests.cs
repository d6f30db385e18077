/*
 * Checks that recently opened models are saved in the configuration file and reload newest first.
 */
using System.Configuration;
using System.IO;
using Xunit;

namespace GeometryViz3D.Tests
{
    public class MRUSectionTests
    {
        [Fact]
        public void RecentModelsAreSavedInTheShippedConfiguration()
        {
            string file = Path.GetTempFileName();
            // Works on a temp copy so that config.Save never alters the shipped
            // GeometryViz3D.exe.config.
            File.Copy("GeometryViz3D.exe.config", file, true);
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = file };
            try
            {
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                MRUSection section = MRUSection.GetSection(config);
                section.OnOpenModel("b");
                section.OnOpenModel("a");
                section.OnOpenModel("B");
                config.Save();

                // Reopened from disk so the assertion sees the saved values, not the in-memory
                // section.
                config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                // Newest first; the earlier "b" is expected to be gone once "B" is opened.
                Assert.Equal(new[] { "B", "a" }, MRUSection.GetSection(config).GetModels());
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
