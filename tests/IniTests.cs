/*
 * Covers the configuration reader, both the static Ini.Load of a file tree and IniConfig built
 * directly from an XmlDocument. The main fact writes XML files to a fresh temp folder. It then
 * checks %name% substitution, merge entries that supply lib and class, feature flags, references
 * to other elements, included file_ref files and loading a class by reflection. Ini holds
 * process-wide state, so once one load succeeds, later loads fail.
 */
using System;
using System.IO;
using System.Xml;
using RALDAREN.App;
using RALDAREN.Math;
using Xunit;

namespace RALDAREN.Tests
{
    public class IniTests
    {
        /// <summary>
        /// Builds an IniConfig from literal XML, without files or the static Ini state.
        /// </summary>
        static IniConfig Config(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return new IniConfig(doc, doc.DocumentElement);
        }

        [Fact]
        public void LoadReadsIncludesStringsMergesFeaturesReferencesAndObjects()
        {
            // A unique folder keeps these files apart from other runs.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "probes.xml"),
                "<object_list name='probes'><object name='x1'/><object name='x10'/></object_list>");
            // Two strings share the name a, and this duplicate makes Load fail.
            File.WriteAllText(Path.Combine(dir, "dup.xml"),
                "<configuration><string_list><string name='a' value='1'/><string name='a' value='2'/></string_list></configuration>");
            File.WriteAllText(Path.Combine(dir, "main.xml"),
                "<configuration program_version='2.1' description='bench in %unit%'><!-- bench -->" +
                "<string_list><!-- strings --><string name='unit' value='volts'/><string name='lib' value='" + typeof(SI).Assembly.Location + "'/></string_list>" +
                "<merge_list><!-- merges --><entry name='fmt' lib='%lib%' class='RALDAREN.Math.SI+PrefixFormatProvider'/></merge_list>" +
                "<object name='meter' merge='fmt'>" +
                "<feature_list><feature name='autorange' enabled='True'/></feature_list>" +
                "<ref_list><ref element='probes'/><ref element='spare'/></ref_list></object>" +
                "<object name='spare'/>" +
                "<file_ref file_name='probes.xml'/><file_ref file_name='missing.xml'/></configuration>");

            Assert.False(Ini.Load(Path.Combine(dir, "none.xml")));
            Assert.False(Ini.Load(Path.Combine(dir, "dup.xml")));
            // Failed loads leave Loaded false.
            Assert.False(Ini.Loaded);
            Assert.True(Ini.Load(Path.Combine(dir, "main.xml")));
            // Load refuses a second call once a configuration is loaded.
            Assert.False(Ini.Load(Path.Combine(dir, "main.xml")));
            Assert.True(Ini.Loaded);

            IniConfig config = Ini.Config;
            // %unit% in the description is replaced by the value of the string named unit.
            Assert.Equal("bench in volts", config.Description);
            Assert.Equal("2.1", config.ProgramVersion);
            // The three elements are meter, spare and the included probes list; the string and
            // merge lists are not counted.
            Assert.Equal(3, config.Elements.Count);
            Assert.Equal(2, config.ConfigObjectList("probes").Objects.Count);

            IniObject meter = config.ConfigObject("meter");
            Assert.Equal(typeof(SI).Assembly.Location, meter.Library);
            Assert.True(meter.ConfigFeature("autorange").Enabled);
            Assert.Null(meter.ConfigFeature("hold"));
            // Both refs resolve: one to the included list and one to the sibling object spare.
            Assert.Equal(2, meter.References.Count);
            Assert.Equal("x10", meter.ConfigObjectList("probes").ConfigObject("x10").Name);
            Assert.Equal("spare", meter.ConfigObject("spare").Name);
            // LoadObject creates the merged class from the merged library.
            Assert.IsType<SI.PrefixFormatProvider>(meter.LoadObject());
        }

        [Fact]
        public void MergeFillsOnlyMissingAttributesFromTheFirstMatchAndIsConsumed()
        {
            XmlDocument doc = new XmlDocument();
            // Two merge entries share the name base, and only the first supplies values.
            doc.LoadXml("<configuration><merge_list><m name='base' lib='L' class='B'/><m name='base' lib='X' extra='E'/></merge_list>" +
                        "<object name='o' class='A' merge='base'/></configuration>");
            IniObject obj = new IniConfig(doc, doc.DocumentElement).ConfigObject("o");
            XmlElement element = (XmlElement)doc.DocumentElement.LastChild;

            // lib comes from the first merge entry, while class A was already set and is kept.
            Assert.Equal("L", obj.Library);
            Assert.Equal("A", obj.Class);
            // Merging removes the merge attribute and does not add the second entry's extra
            // attribute.
            Assert.False(element.HasAttribute("merge"));
            Assert.False(element.HasAttribute("extra"));
        }

        [Fact]
        public void LookupsMatchKindAndNameAndListsCollectNestedElements()
        {
            IniConfig config = Config(
                "<configuration><settings/>" +
                "<object_list name='list'><object name='a'><object name='nested'/></object></object_list>" +
                "<object name='o'><feature_list><feature name='f' enabled='False'/></feature_list>" +
                "<object name='child'><feature name='deep' enabled='True'/></object></object></configuration>");

            // settings is not an object, list or feature, so only the list and o count.
            Assert.Equal(2, config.Elements.Count);
            // Lookups match the element kind as well as the name: list is not an object, and o is
            // not a list.
            Assert.Null(config.ConfigObject("list"));
            Assert.Null(config.ConfigObjectList("o"));
            Assert.Null(config.ConfigObject("missing"));
            // Objects also gathers nested objects: a and nested.
            Assert.Equal(2, config.ConfigObjectList("list").Objects.Count);
            Assert.NotNull(config.ConfigObjectList("list").ConfigObject("nested"));
            Assert.False(config.ConfigObject("o").ConfigFeature("f").Enabled);
            // A feature nested inside a child object still counts for o.
            Assert.True(config.ConfigObject("o").ConfigFeature("deep").Enabled);
            // A child object is not found through ConfigObject on its parent.
            Assert.Null(config.ConfigObject("o").ConfigObject("child"));
        }

        [Fact]
        public void FeatureWithoutEnabledThrowsAndObjectWithoutLibOrClassLoadsNothing()
        {
            // A feature without an enabled attribute throws while the configuration is built.
            Assert.Throws<FormatException>(() => Config(
                "<configuration><object name='o'><feature_list><feature name='f'/></feature_list></object></configuration>"));

            IniConfig config = Config("<configuration><object name='o' class='System.Object'/></configuration>");
            // Without a lib, no type or object is loaded, even for System.Object.
            Assert.Null(config.ConfigObject("o").LoadType());
            Assert.Null(config.ConfigObject("o").LoadObject());
        }
    }
}
