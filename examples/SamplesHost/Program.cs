/*
 * Builds one WPF window whose tab control hosts the keyboard samples: the editing sample twice,
 * the layout sample in default and custom keyboard mode, then one styles sample per StylesEnum
 * value. Main needs an STA thread for WPF, and Run blocks until the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Layouts;
using MindFusion.UI.Wpf;
using Styles;

namespace SamplesHost
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var application = new Application();
            var tabs = new TabControl();
            tabs.Items.Add(new TabItem { Header = "Edit", Content = new CommonSample { IsShowProperties = true } });
            tabs.Items.Add(new TabItem { Header = "Keyboard window", Content = new CommonSample { KeyboardPlacement = KeyboardPlacement.ShowFromInside } });
            tabs.Items.Add(new TabItem { Header = "Default layout", Content = new LayoutSample() });
            tabs.Items.Add(new TabItem { Header = "Custom layout", Content = new LayoutSample { KeyboardMode = KeyboardMode.Custom } });
            // Tabs follow the enum's declared order, so adding a StylesEnum value adds a tab.
            foreach (StylesEnum mode in Enum.GetValues(typeof(StylesEnum)))
                tabs.Items.Add(new TabItem { Header = mode.ToString(), Content = new StylesSamples { StylesMode = mode } });
            application.Run(new Window { Title = "Keyboard samples", Width = 800, Height = 500, Content = tabs });
        }
    }
}
