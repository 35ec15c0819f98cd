using System;
using System.IO;
using System.Linq;
using SMSPanel.Service.ReadMapInfo;
using Xunit;

namespace SMSPanel.Tests
{
    /// <summary>
    /// Map data files read by ReadMapInfo.CapitalsMapInfo (EFInsertMapInformationRepository loads
    /// them). The class reads fixed Windows paths; on Mono these are plain names relative to the
    /// working directory, so each test writes its file there, in a temporary directory.
    /// </summary>
    public class MapDataTests
    {
        /// <summary>
        /// Points the working directory at a fresh temporary directory while the test runs. The
        /// finally block restores the old directory and deletes the temporary one even if the test
        /// throws. The working directory belongs to the whole process, so the change is visible
        /// process-wide until it is restored.
        /// </summary>
        private static void InTempDirectory(string file, string content, Action test)
        {
            var old = Environment.CurrentDirectory;
            var dir = Path.Combine(Path.GetTempPath(), "smspanel-map-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Environment.CurrentDirectory = dir;
                // Only '/' separates directories here. The region path gets one directory whose
                // name contains the backslashes. The postal-code path has no '/', so it is a
                // single file name and no directory is made.
                var parent = Path.GetDirectoryName(file);
                if (!string.IsNullOrEmpty(parent))
                    Directory.CreateDirectory(parent);
                File.WriteAllText(file, content);
                test();
            }
            finally
            {
                Environment.CurrentDirectory = old;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RegionFilesGiveCityCountsAndOutline()
        {
            // The first entry carries a postal code and both counts. The second has only
            // hamraheaval_count and no postal code.
            var json = "{\"Name\":\"تهران\",\"data\":[" +
                       "{\"postal_code\":1234567,\"hamraheaval_count\":10,\"irancell_count\":5,\"nodes\":[\"35.70,51.40\",\"35.71,51.41\"]}," +
                       "{\"hamraheaval_count\":3,\"nodes\":[\"35.8,51.5\"]}]}";

            InTempDirectory(@"C:\Users\mapdata\Desktop\CapitalPostalcodeInformation/region.txt", json, () =>
            {
                var region = CapitalsMapInfo.RegionInfoList().Single();

                Assert.Equal(2, region.Count);
                Assert.Equal("تهران", region[0].CityName);
                Assert.Equal("1234567", region[0].Postalcode);
                Assert.Equal(new[] { 10, 5 }, new[] { region[0].MciCount, region[0].MtnCount });
                // Each node string "lat,lng" gives one point, so two nodes give four values in
                // node order.
                Assert.Equal(new[] { "35.70", "51.40", "35.71", "51.41" }, region[0].Geos.SelectMany(g => new[] { g.lat, g.lng }).ToArray());
                // Without both counts: zero counts and postal code "0".
                Assert.Equal(new[] { 0, 0 }, new[] { region[1].MciCount, region[1].MtnCount });
                Assert.Equal("0", region[1].Postalcode);
                Assert.Equal("51.5", region[1].Geos.Single().lng);
            });
        }

        [Fact]
        public void PostalCodeLinesGiveCodeAndPoints()
        {
            // The format is the postal code, then ":nodes:", then points split by ';', each
            // written "lat,lng".
            var line = "1234567:nodes:[\"35.70,51.40;35.71,51.41;35.72,51.42\"]}";

            InTempDirectory(@"C:\Users\mapdata\Desktop\TextCode\OrginalDataPostalcode\DataOfCordinateEditedorginal.txt", line, () =>
            {
                var region = CapitalsMapInfo.PostalcodeInformation().Single();

                Assert.Equal("1234567", region.Postalcode);
                Assert.Equal(new[] { "35.70", "51.40", "35.71", "51.41", "35.72", "51.42" }, region.Geos.SelectMany(g => new[] { g.lat, g.lng }).ToArray());
            });
        }
    }
}
