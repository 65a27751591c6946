// Stand-in for the VirtualKeyboard control of the keyboard library MindFusion.Keyboard.Wpf, which can't be had here.
// It shows its layout as buttons and types into the text box of this application that last had the focus
// (a text box focused in a window that is not active still counts, as the keyboard can stand in its own window).
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MindFusion.UI.Wpf
{
    public class VirtualKeyboard : UserControl
    {
        static readonly KeyboardLayout DefaultLayout = new KeyboardLayout(new[]
        {
            "1 2 3 4 5 6 7 8 9 0", "Q W E R T Y U I O P", "A S D F G H J K L", "Shift Z X C V B N M Enter"
        });
        static TextBox target;
        readonly Viewbox keys = new Viewbox();
        KeyboardLayout templateLayout;
        bool shifted;

        static VirtualKeyboard()
        {
            EventManager.RegisterClassHandler(typeof(TextBox), GotFocusEvent, new RoutedEventHandler((sender, e) => target = (TextBox)sender), true);
        }

        public VirtualKeyboard()
        {
            Content = keys;
            ShowLayout();
        }

        public KeyboardLayout TemplateLayout
        {
            get { return templateLayout; }
            set { templateLayout = value; ShowLayout(); }
        }

        public bool AutoFill
        {
            get { return keys.Stretch == Stretch.Fill; }
            set { keys.Stretch = value ? Stretch.Fill : Stretch.Uniform; }
        }

        public bool AutoReleaseModifierKeys { get; set; }

        public bool IsStandAlone { get; set; }

        public void SendKey(Key key)
        {
            if (key == Key.Shift)
                shifted = !shifted;
            else if (key == Key.Enter && target != null && target.AcceptsReturn)
                Type(Environment.NewLine);
        }

        public void SendKey(RegularKey key)
        {
            var text = Convert.ToString(key.Content);
            Type(shifted ? new string(text.Select(c => c >= '0' && c <= '9' ? ")!@#$%^&*("[c - '0'] : char.ToUpperInvariant(c)).ToArray()) : text.ToLowerInvariant());
            if (AutoReleaseModifierKeys)
                shifted = false;
        }

        void Type(string text)
        {
            if (target == null)
                return;
            target.SelectedText = text;
            target.Select(target.SelectionStart + text.Length, 0);
        }

        void ShowLayout()
        {
            var rows = new StackPanel();
            foreach (var row in (templateLayout ?? DefaultLayout).Rows)
            {
                var panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
                foreach (var key in row)
                {
                    var button = new Button { Focusable = false, MinWidth = 32, Margin = new Thickness(2), Content = key is RegularKey ? ((RegularKey)key).Content : key };
                    button.Click += (sender, e) =>
                    {
                        if (key is Key)
                            SendKey((Key)key);
                        else
                            SendKey((RegularKey)key);
                    };
                    panel.Children.Add(button);
                }
                rows.Children.Add(panel);
            }
            keys.Child = rows;
        }
    }
}
