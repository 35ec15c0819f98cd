/*
 * Reads postal-code region outlines from local files and turns them into lists of regions with
 * their coordinate points. PostalcodeInformation parses one semicolon-delimited text file, one
 * region per line. GetMapInfoFiles loads the full text of every .txt file in a folder.
 * RegionInfoList decodes each of those texts as JSON and builds one list of regions per file,
 * holding the city name, postal code, two counts and node coordinates. Coordinates stay as strings
 * throughout.
 */
using SMSPanel.Service.DataInfoMapping;
using SMSPanel.Service.MapDataInfoMapping;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Helpers;

namespace SMSPanel.Service.ReadMapInfo
{
    public class CapitalsMapInfo
    {
        /// <summary>
        /// Each input line becomes one RegionData whose semicolon-separated segments are points.
        /// The first segment also carries the postal code, and the last segment carries trailing
        /// characters that get trimmed.
        /// </summary>
        public static List<RegionData> PostalcodeInformation()
        {
            string[] stringSeparators = File.ReadAllLines(@"C:\Users\mapdata\Desktop\TextCode\OrginalDataPostalcode\DataOfCordinateEditedorginal.txt");

            List<RegionData> lat = new List<RegionData>();
            foreach (var item in stringSeparators)
            {
                RegionData regionData = new RegionData();
                regionData.Geos = new List<CordinateData>();

                var allData = item.Split(';').ToArray();

                for (int i = 0; i < allData.Length; i++)
                {
                    if (i == 0)
                    {
                        // The first segment is split on colons. The first run of digits in piece 0
                        // is the postal code, and piece 2 holds the first point. For a piece 2 of
                        // " [35.7,51.4", lat is " [35.7" minus its first two characters, giving
                        // "35.7", and lng is "51.4".
                        var fraction = allData[i].Split(':').ToArray();
                        regionData.Postalcode = System.Text.RegularExpressions.Regex.Match(fraction[i], @"\d+").Value;
                        var fractionCordinate = fraction[i + 2].Split(',').ToArray()[0].Substring(2);
                        var fractionCordinate2 = fraction[i + 2].Split(',').ToArray()[1];
                        regionData.Geos.Add(new CordinateData
                        {
                            lat = fractionCordinate,
                            lng = fractionCordinate2
                        });
                    }
                    else if (i == allData.Length - 1)
                    {
                        // For the last segment, the final three characters of the lng are dropped,
                        // so "51.4abc" becomes "51.4". Because i == 0 is tested first, a line with
                        // only one segment goes through the first-segment branch alone.
                        var fractionCordinateLast = allData[i].Split(',').ToArray()[0];
                        var fractionCordinateLast2 = allData[i].Split(',').ToArray()[1];
                        fractionCordinateLast2 = fractionCordinateLast2.Substring(0, fractionCordinateLast2.Length - 3);
                        regionData.Geos.Add(new CordinateData
                        {
                            lat = fractionCordinateLast,
                            lng = fractionCordinateLast2
                        });
                    }
                    else
                    {
                        // Middle segments are plain "lat,lng" pairs taken without trimming.
                        var fractionCordinate = allData[i].Split(',').ToArray()[0];
                        var fractionCordinate2 = allData[i].Split(',').ToArray()[1];
                        regionData.Geos.Add(new CordinateData
                        {
                            lat = fractionCordinate,
                            lng = fractionCordinate2
                        });
                    }
                }
                lat.Add(regionData);
            }
            return lat;
        }

        public static List<string> GetMapInfoFiles()
        {
            List<string> filesContent = new List<string>();

            string folderPath = @"C:\Users\mapdata\Desktop\CapitalPostalcodeInformation";

            // Files are read in the order Directory.GetFiles returns them, and that order fixes
            // the order of the per-file lists built by RegionInfoList.
            string[] files = Directory.GetFiles(folderPath, "*.txt");
            foreach (string filePath in files)
            {
                string fileContents;
                using (StreamReader reader = new StreamReader(filePath))
                {
                    fileContents = reader.ReadToEnd();
                }

                filesContent.Add(fileContents);
            }

            return filesContent;
        }



        public static List<List<RegionPostalcodeInformation>> RegionInfoList()
        {
            List<List<RegionPostalcodeInformation>> lat = new List<List<RegionPostalcodeInformation>>();
            foreach (var fileContent in GetMapInfoFiles())
            {
                //Deserialize JSON
                List<RegionPostalcodeInformation> regionList = new List<RegionPostalcodeInformation>();
                // Each text is decoded as a JSON object with a Name value and a data array.
                // Json.Decode returns dynamic values, so the shape of the data is checked only at
                // run time.
                dynamic detail = Json.Decode(fileContent);
                dynamic datas = detail["data"];
                var regionName = detail["Name"];

                for (int i = 0; i < datas.Length; i++)
                {
                    RegionPostalcodeInformation regionData = new RegionPostalcodeInformation();
                    regionData.CityName = (string)regionName;
                    regionData.Geos = new List<CordinateData>();
                    // Entries that carry both hamraheaval_count and irancell_count get those
                    // counts cast to int. Any entry missing either count falls to the second
                    // branch, where both counts are zero. In both branches, an absent postal_code
                    // becomes "0".
                    if (datas[i]["hamraheaval_count"] != null && datas[i]["irancell_count"] != null)
                    {
                        regionData.Postalcode = (datas[i]["postal_code"] != null ? datas[i]["postal_code"].ToString() : "0");
                        regionData.MciCount = (int)datas[i]["hamraheaval_count"];
                        regionData.MtnCount = (int)datas[i]["irancell_count"];
                        var nodes = datas[i]["nodes"];
                        for (int j = 0; j < nodes.Length; j++)
                        {
                            // Each node is a "lat,lng" string, and only its first two
                            // comma-separated parts are kept.
                            regionData.Geos.Add(new CordinateData
                            {
                                lat = nodes[j].Split(',')[0].ToString(),
                                lng = nodes[j].Split(',')[1].ToString()
                            });
                        }
                    }
                    else
                    {
                        //Second Format
                        regionData.Postalcode = (datas[i]["postal_code"] != null ? datas[i]["postal_code"].ToString() : "0");
                        regionData.MciCount = 0;
                        regionData.MtnCount = 0;
                        var nodes = datas[i]["nodes"];
                        for (int j = 0; j < nodes.Length; j++)
                        {
                            regionData.Geos.Add(new CordinateData
                            {
                                lat = nodes[j].Split(',')[0].ToString(),
                                lng = nodes[j].Split(',')[1].ToString()
                            });
                        }
                    }
                    regionList.Add(regionData);
                }

                // Each file adds one inner list, so regions stay grouped by the file and city name
                // they came from.
                lat.Add(regionList);
            }
            return lat;
        }
    }
}
