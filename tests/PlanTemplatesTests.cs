/*
 * Checks in the XAML files that every Tag-carrying element of the plan menu has a ControlTemplate
 * in App.xaml.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Train.Tests
{
    /// <summary>
    /// WPF does not run here, so the plan editor's templates are checked in the XAML files that
    /// the program compiles.
    /// </summary>
    public class PlanTemplatesTests
    {
        private static XDocument Xaml(string name)
        {
            return XDocument.Load(Path.Combine(AppContext.BaseDirectory, name));
        }

        [Fact]
        public void EveryElementOfThePlanMenuHasItsTemplate()
        {
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            // Collects the x:Key of every ControlTemplate; a template with no key adds null.
            HashSet<string> keys = Xaml("App.xaml").Descendants()
                .Where(e => e.Name.LocalName == "ControlTemplate")
                .Select(e => (string)e.Attribute(x + "Key")).ToHashSet();

            // Every element with a Tag counts, so a Tag added for any other reason must also name
            // a template.
            foreach (XElement item in Xaml("ConfigurationPlan.xaml").Descendants().Where(e => e.Attribute("Tag") != null))
            {
                string tag = (string)item.Attribute("Tag");
                // Switch items follow the Swicht rule: one template with "a" for left and one with
                // "b" for right.
                if ((string)item.Attribute("Click") == "menuItemSwitch_Click")
                {
                    Assert.Contains(tag + "a", keys);
                    Assert.Contains(tag + "b", keys);
                }
                else
                {
                    Assert.Contains(tag, keys);
                }
            }
        }
    }
}
