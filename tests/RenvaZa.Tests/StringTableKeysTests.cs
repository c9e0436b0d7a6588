using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

namespace RenvaZa.Tests
{
    /// <summary>
    /// The keys each portal's code asks the string manager for, read from the code: every key-shaped
    /// literal of the portal's own files and of the first-commit files its project compiles, and the
    /// keys the code builds from its config files (tab and shortcut ids).
    /// </summary>
    public class StringTableKeysTests
    {
        private static readonly string Root = FindRoot();
        private static readonly Regex KeyLiteral = new Regex("\"((?:GEN|MSG|FLD|MNU|GET)_\\w*[A-Za-z0-9])\"");
        // A format string read through the manager (key in group 1) or a designer class (table and key in groups 2 and 3).
        private static readonly Regex FormatCall = new Regex("Format\\s*\\(\\s*(?:Resources\\.(?<table>\\w+)\\.(?<key>\\w+)|(?:[\\w.]+\\s*\\(\\s*)?(?:[\\w.]+\\.)?GetString\\s*\\(\\s*[^\"();]*\"(?<key>\\w+)\"\\s*\\))");

        // Each portal's folder and the string table its manager reads before the shared one.
        private static readonly string[,] Portals = { { "Employee", "Employee" }, { "External", "External" }, { "Wireless", "Wireless" }, { "WebAdmin", "RenvaZa" } };

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Valraria.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        private static StrResourceMgr Manager(string table)
        {
            var portal = (System.Resources.ResourceManager)Type.GetType("Resources." + table + ", RenvaZa").GetProperty("ResourceManager").GetValue(null);
            return new StrResourceMgr(CustomizationModuleType.Employee, Resources.PortalShared.ResourceManager, portal, null);
        }

        // The portal's own code and markup, and the first-commit files its project and targets name.
        private static IEnumerable<string> CodeOf(string portal)
        {
            string dir = Path.Combine(Root, portal);
            var files = Directory.GetFiles(dir, "*.*", SearchOption.AllDirectories)
                .Where(f => Regex.IsMatch(f, "\\.(cs|aspx|ascx|master)$") && !f.Contains("/bin/") && !f.Contains("/obj/")).ToList();
            foreach (string project in Directory.GetFiles(dir, "*.csproj").Concat(Directory.GetFiles(dir, "*.targets")))
                foreach (Match m in Regex.Matches(File.ReadAllText(project), "Include=\"\\.\\.\\\\(\\d{3}_[^\"]+)\""))
                    files.Add(Path.Combine(Root, m.Groups[1].Value.Replace('\\', '/')));
            return files.Distinct().Select(File.ReadAllText);
        }

        // The ids the xpath selects, upper-cased, each after the prefix the code gives it.
        private static IEnumerable<string> Ids(string portal, string xmlFile, string xpath, Func<XmlAttribute, string> prefix = null)
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(Root, portal, xmlFile));
            return doc.SelectNodes(xpath).Cast<XmlNode>().Select(n => (prefix == null ? "" : prefix((XmlAttribute)n)) + (n.Value ?? n.InnerText).ToUpper());
        }

        // The keys the code builds: tab captions and shortcut titles from the config files' ids.
        private static IEnumerable<string> BuiltKeys(string portal)
        {
            switch (portal)
            {
                case "Employee":
                    return Ids(portal, "config/DialogTabs.xml", "//Dialog/Tab/@id", tab => "GEN_DLG_TAB_" + tab.OwnerElement.ParentNode.Attributes["id"].Value.ToUpper() + "_")
                        .Concat(Ids(portal, "config/sections.xml", "//shortcuts/id").Select(id => "GEN_SHORTCUT_TITLE_" + id));
                case "External":
                    return Ids(portal, "config/DialogTabs.xml", "//Dialog/Tab/@id").Select(id => "GEN_DLG_TAB_AB_" + id)
                        .Concat(Ids(portal, "config/sections.xml", "//shortcuts/id").Select(id => "GEN_SHORTCUT_TITLE_" + id));
                case "WebAdmin":
                    return Ids(portal, "Config/sections.xml", "//subsection/@id").Select(id => "GEN_SHORTCUT_" + id)
                        .Concat(Ids(portal, "Config/sections.xml", "//section[@id='UDF']//subsection/@id").Select(id => "GEN_UDF_TITLE_" + id))
                        .Concat(Ids(portal, "Config/sections.xml", "//section[@id='PREF']//subsection/@id").Select(id => "GEN_PREF_" + id));
            }
            return Enumerable.Empty<string>();
        }

        [Fact]
        public void EveryKeyTheCodeAsksForIsInTheTables()
        {
            var missing = new List<string>();
            for (int p = 0; p < Portals.GetLength(0); p++)
            {
                StrResourceMgr mgr = Manager(Portals[p, 1]);
                var keys = CodeOf(Portals[p, 0]).SelectMany(text => KeyLiteral.Matches(text).Cast<Match>().Select(m => m.Groups[1].Value));
                foreach (string key in keys.Concat(BuiltKeys(Portals[p, 0])).Distinct())
                    if (mgr.GetString(-1, key) == key)
                        missing.Add(Portals[p, 0] + ": " + key);
            }
            // The designer classes read their own table only.
            foreach (Type table in typeof(StrResourceMgr).Assembly.GetTypes().Where(t => t.Namespace == "Resources"))
                foreach (PropertyInfo property in table.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(pi => pi.PropertyType == typeof(string)))
                    if (property.GetValue(null) == null)
                        missing.Add(table.Name + "." + property.Name);
            Assert.Empty(missing);
        }

        [Fact]
        public void EachValuePassedToAFormatHoldsThePlaceholdersItsCallersFill()
        {
            var wrong = new List<string>();
            for (int p = 0; p < Portals.GetLength(0); p++)
            {
                StrResourceMgr mgr = Manager(Portals[p, 1]);
                foreach (string text in CodeOf(Portals[p, 0]))
                    foreach (Match m in FormatCall.Matches(text))
                    {
                        int filled = FilledArguments(text, m.Index + m.Length, m.Value.IndexOf('(', m.Value.IndexOf('(') + 1) < m.Value.IndexOf("GetString"));
                        string key = m.Groups["key"].Value;
                        string value = m.Groups["table"].Success ? Manager(m.Groups["table"].Value).GetString(-1, key) : mgr.GetString(-1, key);
                        for (int i = 0; i < filled; i++)
                            if (!Regex.IsMatch(value, "\\{" + i + "[}:,]"))
                                wrong.Add(Portals[p, 0] + ": " + key + " lacks {" + i + "}: " + value);
                    }
            }
            Assert.Empty(wrong.Distinct());
        }

        // The arguments after the format string (none when the format string is joined to more text).
        private static int FilledArguments(string text, int from, bool wrapped)
        {
            int depth = wrapped ? 1 : 0, args = 0;
            for (int i = from; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"' || c == '\'')
                {
                    for (i++; i < text.Length && text[i] != c; i++)
                        if (text[i] == '\\') i++;
                }
                else if (c == '(' || c == '[' || c == '{') depth++;
                else if (c == ')' || c == ']' || c == '}')
                {
                    if (depth-- == 0) break;
                }
                else if (c == ',' && depth == 0) args++;
                else if (!char.IsWhiteSpace(c) && depth == 0 && args == 0) return 0;
            }
            return args;
        }
    }
}
