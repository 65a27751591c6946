/*
 * Checks the sample projects against their sources and their built assemblies. The first test
 * matches each GetTemplateChild lookup in a control's source to an x:Name element in its project's
 * Themes/Generic.xaml, comparing the cast or "as" type with the element's tag. The other two load
 * a project's net48 build and check its compiled WPF resources and its embedded layout XML, so
 * those projects must be built first, in this test assembly's configuration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace KeyboardSamples.Tests
{
    public class SamplesTests
    {
        const string Backstage = "003_Backstage/src/Help/EngHelp/mf.help.keyboard.wpf/Samples/Common/Styles/CustomStyles/CS/Backstage";
        static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
        // This assembly runs from tests/KeyboardSamples.Tests/bin/<configuration>/net10.0/.
        static readonly DirectoryInfo Output = new DirectoryInfo(AppContext.BaseDirectory);
        /// <summary>
        /// Five levels up from net10.0: configuration, bin, KeyboardSamples.Tests, tests, then the
        /// repository root.
        /// </summary>
        static readonly string Root = Output.Parent.Parent.Parent.Parent.Parent.FullName;

        static Assembly Built(string project, string name)
        {
            // Reuses this assembly's configuration folder, so a Debug test run loads
            // <project>/bin/Debug/net48/<name>.dll.
            return Assembly.LoadFrom(Path.Combine(Root, project, "bin", Output.Parent.Name, "net48", name + ".dll"));
        }

        [Theory]
        [InlineData("001_EdittableSample/src/SharedSource/CommonSample.cs", "001_EdittableSample/src/EdittableSample")]
        [InlineData("002_CustomLayouts/src/CustomLayouts/LayoutSample.cs", "002_CustomLayouts/src/CustomLayouts")]
        [InlineData(Backstage + "/StylesSamples.cs", Backstage)]
        public void GenericXamlHoldsEveryPartTheControlLooksUp(string control, string project)
        {
            // Maps each x:Name to its element's tag, e.g. <Button x:Name="Ok"> gives "Ok" →
            // "Button"; a duplicate x:Name makes ToDictionary throw and fails the test.
            var parts = XDocument.Load(Path.Combine(Root, project, "Themes/Generic.xaml")).Descendants()
                .Where(element => element.Attribute(Xaml + "Name") != null)
                .ToDictionary(element => element.Attribute(Xaml + "Name").Value, element => element.Name.LocalName);
            // Group 1 is a prefix cast type, group 2 the part name, group 3 an "as" type;
            // (Button)GetTemplateChild("Ok") yields "Button", "Ok", "".
            var lookups = Regex.Matches(File.ReadAllText(Path.Combine(Root, control)), @"(?:\((\w+)\))?GetTemplateChild\(""(\w+)""\)(?: as (\w+))?");
            // Without this, a source whose lookups the pattern misses would pass vacuously.
            Assert.NotEmpty(lookups);
            foreach (Match lookup in lookups)
            {
                var name = lookup.Groups[2].Value;
                // Expected type is the cast plus the "as" type, so an untyped lookup expects ""
                // and fails; a missing part yields null. Keeping the name in both tuples shows
                // which part failed.
                Assert.Equal((name, lookup.Groups[1].Value + lookup.Groups[3].Value), (name, parts.GetValueOrDefault(name)));
            }
        }

        [Theory]
        [InlineData("001_EdittableSample/src/EdittableSample", "EdittableSample", "themes/generic.baml", "dlg/keyboardwindow.baml")]
        [InlineData("002_CustomLayouts/src/CustomLayouts", "CustomLayouts", "themes/generic.baml")]
        [InlineData(Backstage, "Styles", "themes/generic.baml", "customvirtualkeyboardstyle.baml", "virtualkeyboardwithimages.baml", "images/key.png")]
        public void BuiltAssemblyHoldsItsPagesAndImages(string project, string name, params string[] resources)
        {
            using (var reader = new ResourceReader(Built(project, name).GetManifestResourceStream(name + ".g.resources")))
            {
                var held = reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key).ToList();
                // Assert.All checks every listed resource and reports each one missing, not only
                // the first.
                Assert.All(resources, resource => Assert.Contains(resource, held));
            }
        }

        [Theory]
        [InlineData("002_CustomLayouts/src/CustomLayouts", "CustomLayouts", "Layouts.CustomLayout.xml")]
        [InlineData(Backstage, "Styles", "Styles.CustomLayout.xml")]
        public void BuiltAssemblyHoldsItsCustomLayout(string project, string name, string resource)
        {
            // The manifest name is the project's root namespace plus the file name, e.g.
            // Layouts.CustomLayout.xml.
            var layout = XDocument.Load(Built(project, name).GetManifestResourceStream(resource)).Root;
            Assert.Equal("KeyboardLayout", layout.Name.LocalName);
            Assert.NotEmpty(layout.Elements("Row"));
            // Each row needs at least one space-separated key name; a row of only spaces fails.
            Assert.All(layout.Elements("Row"), row => Assert.NotEmpty(row.Value.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
        }
    }
}
