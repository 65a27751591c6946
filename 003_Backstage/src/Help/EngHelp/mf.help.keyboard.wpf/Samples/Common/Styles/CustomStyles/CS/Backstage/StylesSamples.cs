/*
 * A WPF control that styles the VirtualKeyboard in its template by mode. When the template is
 * applied, StylesMode decides whether to merge a XAML style dictionary into the control's own
 * resources, and whether to also load a key layout from an embedded XML resource. StylesMode is
 * read only in OnApplyTemplate and has no change callback, so it must be set before the template
 * is applied.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MindFusion.UI.Wpf;

namespace Styles
{
    public enum StylesEnum
    {
        DefaultStyle,
        CustomStyle,
        UsingImages
    }

    public class StylesSamples : Control
    {
        VirtualKeyboard virtualKeyboard;

        static StylesSamples()
        {
            // Points default style lookup at this type, so the template supplying the
            // "virtualKeyboard" part comes from this type's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StylesSamples), new FrameworkPropertyMetadata(typeof(StylesSamples)));
        }

        public StylesEnum StylesMode
        {
            get { return (StylesEnum)GetValue(StylesModeProperty); }
            set { SetValue(StylesModeProperty, value); }
        }

        public static readonly DependencyProperty StylesModeProperty =
                           DependencyProperty.Register("StylesMode", typeof(StylesEnum),
                           typeof(StylesSamples), new PropertyMetadata(StylesEnum.DefaultStyle));


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            try
            {
                virtualKeyboard = (VirtualKeyboard)GetTemplateChild("virtualKeyboard");

                // A template without that part leaves the control unchanged.
                if (virtualKeyboard != null)
                {
                    var rd = new ResourceDictionary();

                    switch (StylesMode)
                    {
                        // No dictionary is added, so the keyboard keeps its stock style.
                        case StylesEnum.DefaultStyle:
                            break;

                        case StylesEnum.CustomStyle:
                            rd.Source = new Uri("/Styles;component/CustomVirtualKeyboardStyle.xaml", UriKind.Relative);         

                            Resources.MergedDictionaries.Add(rd);
                            break;

                        case StylesEnum.UsingImages:
                            virtualKeyboard.TemplateLayout = KeyboardLayout.Create(GetType().Assembly.GetManifestResourceStream("Styles.CustomLayout.xml"));
                            rd.Source = new Uri("/Styles;component/VirtualKeyboardWithImages.xaml", UriKind.Relative);
                            
                            Resources.MergedDictionaries.Add(rd);
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors such as a wrongly typed template part are only logged, which can leave
                // the keyboard partly configured.
                System.Console.WriteLine(e.Message);
            }
        }   
    }
}
