/*
 * Defines a WPF control that expects a VirtualKeyboard part named "virtualKeyboard" in its
 * template. When the template is applied and KeyboardMode is Custom, it loads a layout from an
 * embedded XML resource into that keyboard; other modes leave the layout alone.
 */
using MindFusion.UI.Wpf;
using System.Windows;
using System.Windows.Controls;

namespace Layouts
{
    public class LayoutSample : Control
    {
        private VirtualKeyboard virtualKeyboard;

        public LayoutSample()
        {

        }

        static LayoutSample ()
        {
            // The default is Alphanumeric, so Custom must be set explicitly. No change callback is
            // registered, so later changes only matter when the template is next applied.
            KeyboardModeProperty = DependencyProperty.Register("KeyboardMode",
                 typeof(KeyboardMode),
                 typeof(LayoutSample),
                 new PropertyMetadata(KeyboardMode.Alphanumeric));
            // Makes WPF use the default style keyed by this type, which supplies the template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LayoutSample), new FrameworkPropertyMetadata(typeof(LayoutSample)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If the part is missing or not a VirtualKeyboard, this yields null and no layout is
            // set.
            virtualKeyboard = GetTemplateChild("virtualKeyboard") as VirtualKeyboard;
            if (virtualKeyboard != null)
            {
                if (this.KeyboardMode == KeyboardMode.Custom)
                {
                    virtualKeyboard.TemplateLayout = KeyboardLayout.Create(this.GetType().Assembly.GetManifestResourceStream("Layouts.CustomLayout.xml"));
                }
            }
        }

        public KeyboardMode KeyboardMode
        {
            get { return (KeyboardMode)this.GetValue(KeyboardModeProperty); }
            set { this.SetValue(KeyboardModeProperty, value); }
        }

        public static readonly DependencyProperty KeyboardModeProperty;
    }
}
