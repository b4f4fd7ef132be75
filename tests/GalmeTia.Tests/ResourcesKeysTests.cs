using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using Xunit;

namespace GalmeTia.Tests
{
    /// <summary>
    /// The texts the studio reads by key: every AS_RES_* key in the sources has a value in the
    /// shared resources (GalmeTia.Globalization.CommonResources, the base name ASResourceProvider
    /// uses), every key a string.Format fills has a placeholder for each value it is given, and the
    /// keys a collection reads through the resource manager of its own type are there.
    /// </summary>
    public class ResourcesKeysTests
    {
        static readonly Assembly s_asmStudio = Assembly.Load("GalmeTia");

        [Fact]
        public void EveryKeyTheCodeReadsHasAValue()
        {
            ResourceManager rm = new ResourceManager("GalmeTia.Globalization.CommonResources", s_asmStudio);
            List<string> lstMissing = new List<string>();
            int nKeys = 0;
            foreach (string sKey in KeysReadInSources())
            {
                nKeys++;
                if (string.IsNullOrEmpty(rm.GetString(sKey)))
                    lstMissing.Add(sKey);
            }
            Assert.True(nKeys > 400, "only " + nKeys + " keys found in the sources");
            Assert.Empty(lstMissing);
        }

        [Fact]
        public void EveryFormattedTextTakesTheValuesItIsGiven()
        {
            ResourceManager rm = new ResourceManager("GalmeTia.Globalization.CommonResources", s_asmStudio);
            Regex reFormat = new Regex(@"[Ff]ormat\s*\(\s*(?:GalmeTia\.)?ASResourceProvider\.GetInstance\(\)\.GetString\s*\(\s*""(AS_RES_[^""]+)""\s*\)");
            List<string> lstWrong = new List<string>();
            int nSites = 0;
            foreach (string sFile in SourceFiles())
            {
                string sText = File.ReadAllText(sFile);
                foreach (Match m in reFormat.Matches(sText))
                {
                    nSites++;
                    int nValues = CountArgumentsAfter(sText, m.Index + m.Length);
                    string sValue = rm.GetString(m.Groups[1].Value);
                    object[] aoValues = new object[nValues];
                    for (int i = 0; i < nValues; i++)
                        aoValues[i] = "<" + i + ">";
                    string sResult;
                    try
                    {
                        sResult = string.Format(sValue, aoValues);
                    }
                    catch (FormatException)
                    {
                        lstWrong.Add(m.Groups[1].Value + " (" + Path.GetFileName(sFile) + ")");
                        continue;
                    }
                    for (int i = 0; i < nValues; i++)
                    {
                        if (sResult.IndexOf("<" + i + ">", StringComparison.Ordinal) < 0)
                            lstWrong.Add(m.Groups[1].Value + " drops value " + i + " (" + Path.GetFileName(sFile) + ")");
                    }
                }
            }
            Assert.True(nSites >= 22, "only " + nSites + " formatted texts found");
            Assert.Empty(lstWrong);
        }

        [Fact]
        public void SSOItemsFindsItsTextsInItsOwnResources()
        {
            // The base collection hands in the ComponentResourceManager of the collection's own
            // type, i.e. the resources embedded from SSOItems.resx.
            ResourceManager rm = new ResourceManager("GalmeTia.SSOItems", s_asmStudio);
            string sText = File.ReadAllText(Path.Combine(StudioSourceFolder(), "SSOItems.cs"));
            MatchCollection mc = Regex.Matches(sText, @"rm\.GetString\(""([^""]+)""\)");
            Assert.True(mc.Count >= 10);
            foreach (Match m in mc)
                Assert.False(string.IsNullOrEmpty(rm.GetString(m.Groups[1].Value)), m.Groups[1].Value);
        }

        /// <summary>Every quoted AS_RES_* literal of the built sources.</summary>
        static SortedSet<string> KeysReadInSources()
        {
            SortedSet<string> setKeys = new SortedSet<string>(StringComparer.Ordinal);
            foreach (string sFile in SourceFiles())
            {
                foreach (Match m in Regex.Matches(File.ReadAllText(sFile), @"""(AS_RES_[A-Za-z0-9_\-]+)"""))
                    setKeys.Add(m.Groups[1].Value);
            }
            return setKeys;
        }

        /// <summary>
        /// The C# files of the studio and the script editor library, without the class that lists
        /// the resources and without the older *.2.cs copies that stay out of the build.
        /// </summary>
        static IEnumerable<string> SourceFiles()
        {
            string sRoot = Path.GetDirectoryName(Path.GetDirectoryName(StudioSourceFolder()));
            foreach (string sFolder in new[] { Path.Combine(sRoot, "GalmeTia", "src"), Path.Combine(sRoot, "SourceCodeEditor", "src") })
            {
                foreach (string sFile in Directory.GetFiles(sFolder, "*.cs", SearchOption.AllDirectories))
                {
                    string sName = Path.GetFileName(sFile);
                    if (sName == "CommonResources.Designer.cs" || sName.EndsWith(".2.cs", StringComparison.Ordinal))
                        continue;
                    yield return sFile;
                }
            }
        }

        static string StudioSourceFolder()
        {
            DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (di != null && !Directory.Exists(Path.Combine(di.FullName, "GalmeTia", "src")))
                di = di.Parent;
            Assert.NotNull(di);
            return Path.Combine(di.FullName, "GalmeTia", "src");
        }

        /// <summary>
        /// Counts the arguments of the Format call that follow the text, starting just after it:
        /// top-level commas up to the call's closing parenthesis.
        /// </summary>
        static int CountArgumentsAfter(string sText, int nPos)
        {
            int nDepth = 0, nArgs = 0;
            for (int i = nPos; i < sText.Length; i++)
            {
                char c = sText[i];
                if (c == '"')
                {
                    // skip the string literal
                    for (i++; i < sText.Length && sText[i] != '"'; i++)
                        if (sText[i] == '\\') i++;
                    continue;
                }
                if (c == '(') nDepth++;
                else if (c == ')')
                {
                    if (nDepth == 0) return nArgs;
                    nDepth--;
                }
                else if (c == ',' && nDepth == 0) nArgs++;
            }
            return nArgs;
        }
    }
}
