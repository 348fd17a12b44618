/*
 * Checks the two translation tables against the source code. Every quoted Id_ key found in the
 * sources of two project folders must have non-empty text in both the English and the German resx
 * file. A few format texts must also show every argument their callers pass.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace velvaRix.Tests
{
    public class TranslationTests
    {
        static string RepoDir()
        {
            string sDir = Path.GetDirectoryName(typeof(TranslationTests).Assembly.Location);
            // Climbs from the test assembly's folder until a folder holds 005_velvaRix. If none
            // does, the walk reaches the root, GetDirectoryName returns null and Path.Combine
            // throws.
            while (!Directory.Exists(Path.Combine(sDir, "005_velvaRix")))
                sDir = Path.GetDirectoryName(sDir);
            return sDir;
        }

        static Dictionary<string, string> Table(string sFile)
        {
            // Maps each data element's name attribute to its value element; ToDictionary throws if
            // a name appears twice.
            return XDocument.Load(Path.Combine(RepoDir(), "005_velvaRix", "src", sFile)).Root.Elements("data")
                .ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Element("value"));
        }

        [Fact]
        public void EveryKeyOfTheSourceHasEnglishAndGermanText()
        {
            // "Id_..." literals reach Translate directly, through [Description] of enums (005 and
            // 007) and through the column-head arrays.
            var keys = new SortedSet<string>();
            foreach (string sFolder in new[] { "005_velvaRix", "007_jalreLin" })
                foreach (string sFile in Directory.GetFiles(Path.Combine(RepoDir(), sFolder, "src"), "*.cs"))
                    foreach (Match m in Regex.Matches(File.ReadAllText(sFile), "\"(Id_[^\"]*)\""))
                        keys.Add(m.Groups[1].Value);
            // The test fails with 250 or fewer keys, so a scan that finds nothing cannot pass the
            // checks below.
            Assert.True(keys.Count > 250);
            foreach (string sTable in new[] { "TranslationResources.resx", "TranslationResources.de.resx" })
            {
                Dictionary<string, string> table = Table(sTable);
                Assert.Empty(keys.Where(k => !table.ContainsKey(k) || table[k].Length == 0).Select(k => sTable + ": " + k));
            }
        }

        [Fact]
        public void FormatTextsTakeTheArgumentsOfTheirCallers()
        {
            var args = new Dictionary<string, object[]>
            {
                { "Id_Ident_ModuleChannel", new object[] { 3, 7 } },
                { "Id_GsdEntryAlreadExists", new object[] { (ushort)0x80A7, "V1", "D1", "R1", "V2", "D2", "R2" } },
                { "Id_ChannelType", new object[] { 5, "input", "bit", "short circuit" } },
            };
            foreach (string sTable in new[] { "TranslationResources.resx", "TranslationResources.de.resx" })
            {
                Dictionary<string, string> table = Table(sTable);
                foreach (var pair in args)
                {
                    string sText = string.Format(table[pair.Key], pair.Value);
                    foreach (object arg in pair.Value)
                        Assert.Contains(arg is ushort ? "80A7" : arg.ToString(), sText);
                }
            }
        }
    }
}
