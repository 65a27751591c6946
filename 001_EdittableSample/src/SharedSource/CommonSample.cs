/*
 * A templated control that lets an on-screen virtual keyboard edit a text box. OnApplyTemplate
 * looks up named template parts, wires their events and sets visibilities from KeyboardPlacement
 * and IsShowProperties. In ShowFromInside placement it also opens a separate KeyboardWindow and
 * keeps a reference, so that a placement change or unloading can close it. The button handlers
 * focus the text box before sending keys. The two check boxes copy their state into the keyboard's
 * AutoFill and AutoReleaseModifierKeys settings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MindFusion.UI.Wpf;
using System.Windows.Controls.Primitives;
namespace Common
{
    public class CommonSample : Control
    {
        /// <summary>
        /// Defaults to StandAlone; the change callback only closes any window opened by
        /// ShowNewKeyboardWindow and does not itself recompute the visibilities set in
        /// OnApplyTemplate.
        /// </summary>
        public static readonly DependencyProperty KeyboardPlacementProperty =
            DependencyProperty.Register("KeyboardPlacement", typeof(KeyboardPlacement), typeof(CommonSample),
            new PropertyMetadata(KeyboardPlacement.StandAlone, 
            (o, e) =>
                {
                    if ((o as CommonSample).dlg != null)
                    {
                        (o as CommonSample).dlg.Close();
                    }

                }
            )
            );
        /// <summary>
        /// When true, OnApplyTemplate shows both the properties border and the text box, whatever
        /// the placement.
        /// </summary>
        public static readonly DependencyProperty IsShowPropertiesProperty =
            DependencyProperty.Register("IsShowProperties", typeof(bool), typeof(CommonSample),
            new PropertyMetadata(false));

        public KeyboardPlacement KeyboardPlacement
        {
            get
            {
                return (KeyboardPlacement)GetValue(KeyboardPlacementProperty);
            }
            set
            {
                SetValue(KeyboardPlacementProperty, value);
            }

        }

        public bool IsShowProperties
        {
            get
            {
                return (bool)GetValue(IsShowPropertiesProperty);
            }
            set
            {
                SetValue(IsShowPropertiesProperty, value);
            }
        }

        /// <summary>
        /// Assigned only in ShowNewKeyboardWindow; closed when the placement changes and when the
        /// control unloads.
        /// </summary>
        KeyboardWindow dlg;
        MindFusion.UI.Wpf.VirtualKeyboard VirtualOnScreenKeyboard;
        TextBox txtEdit;
        Border BorderProperties;
        CheckBox canKeyUnlockSpecialKey;
        CheckBox autofill;
        Button shiftedKey;
        Button btnSendString;
        public CommonSample()
        {
            // Makes the control pick up the style keyed by its own type, which supplies the named
            // parts read in OnApplyTemplate.
            DefaultStyleKey = typeof(CommonSample);
            // Closing the window on unload keeps the separately opened keyboard window from
            // outliving the control.
            this.Unloaded += new RoutedEventHandler(CommonSample_Unloaded);

        }

        void CommonSample_Unloaded(object sender, RoutedEventArgs e)
        {
            if (dlg != null)
                dlg.Close();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A part missing from the template leaves its field null, and the matching handler is
            // then not attached.
            btnSendString = GetTemplateChild("btnSendString") as Button;
            if (btnSendString != null)
            {
                btnSendString.Click += new RoutedEventHandler(btnSendString_Click);
            }
            shiftedKey = GetTemplateChild("shiftedKey") as Button;
            if (shiftedKey != null)
            {
                shiftedKey.Click += new RoutedEventHandler(shiftedKey_Click);
            }
            BorderProperties = GetTemplateChild("BorderProperties") as Border;
            if(BorderProperties != null)
            {
                BorderProperties.Visibility = IsShowProperties ? Visibility.Visible : Visibility.Collapsed;
            }

            txtEdit = GetTemplateChild("txtEdit") as TextBox;
            if (txtEdit != null)
            {
                // Example: StandAlone with IsShowProperties false collapses the text box, while
                // ShowFromInside shows it either way.
                txtEdit.Visibility = (KeyboardPlacement == KeyboardPlacement.ShowFromInside || IsShowProperties) ? Visibility.Visible : Visibility.Collapsed;
            }

            canKeyUnlockSpecialKey = GetTemplateChild("canKeyUnlockSpecialKey") as CheckBox;
            autofill = GetTemplateChild("autofill") as CheckBox;
            canKeyUnlockSpecialKey.Checked += new RoutedEventHandler(canKeyUnlockSpecialKey_Checked);
            canKeyUnlockSpecialKey.Unchecked += new RoutedEventHandler(canKeyUnlockSpecialKey_Unchecked);
            autofill.Checked += new RoutedEventHandler(autofill_Checked);
            autofill.Unchecked += new RoutedEventHandler(autofill_Unchecked);
            VirtualOnScreenKeyboard = GetTemplateChild("VirtualOnScreenKeyboard") as VirtualKeyboard;
            if (VirtualOnScreenKeyboard != null)
            {
                // The keyboard inside the template is visible only in StandAlone placement; in
                // ShowFromInside it stays collapsed and a separate window is opened below.
                VirtualOnScreenKeyboard.Visibility = KeyboardPlacement == KeyboardPlacement.StandAlone ? Visibility.Visible : Visibility.Collapsed;
                // A mouse press on the keyboard returns focus to txtEdit, the element the sent
                // keys are meant to reach.
                VirtualOnScreenKeyboard.MouseDown += new MouseButtonEventHandler(VirtualOnScreenKeyboard_MouseDown);
            }
            // Placed after every part is resolved, because ShowNewKeyboardWindow uses both the
            // keyboard and text box fields.
            if (KeyboardPlacement == KeyboardPlacement.ShowFromInside)
                ShowNewKeyboardWindow();
        }

        void VirtualOnScreenKeyboard_MouseDown(object sender, MouseButtonEventArgs e)
        {
            txtEdit.Focus();
        }

        void btnSendString_Click(object sender, RoutedEventArgs e)
        {

            // Focus is set first so that the SendKey calls that follow are aimed at the text box.
            txtEdit.Focus();
            if (VirtualOnScreenKeyboard != null)
            {
                // The whole string goes out as the content of one regular key, followed by Enter.
                VirtualOnScreenKeyboard.SendKey(new RegularKey()
                {
                    Content = "www.google.com"
                }
                );
                VirtualOnScreenKeyboard.SendKey(MindFusion.UI.Wpf.Key.Enter);
            }
        }



        void shiftedKey_Click(object sender, RoutedEventArgs e)
        {
            txtEdit.Focus();
            if (VirtualOnScreenKeyboard != null)
            {
                // Shift is sent immediately before the regular key built from code 49.
                VirtualOnScreenKeyboard.SendKey(MindFusion.UI.Wpf.Key.Shift);
                VirtualOnScreenKeyboard.SendKey(new RegularKey(49));
            }
        }

        /// <summary>
        /// The Checked handler below sets AutoFill back to true, so the property follows the check
        /// box.
        /// </summary>
        void autofill_Unchecked(object sender, RoutedEventArgs e)
        {
            VirtualOnScreenKeyboard.AutoFill = false;
        }

        void autofill_Checked(object sender, RoutedEventArgs e)
        {
            VirtualOnScreenKeyboard.AutoFill = true;
        }

        /// <summary>
        /// The Checked handler below sets AutoReleaseModifierKeys back to true, so the property
        /// follows the check box.
        /// </summary>
        void canKeyUnlockSpecialKey_Unchecked(object sender, RoutedEventArgs e)
        {
            VirtualOnScreenKeyboard.AutoReleaseModifierKeys = false;
        }

        void canKeyUnlockSpecialKey_Checked(object sender, RoutedEventArgs e)
        {
            VirtualOnScreenKeyboard.AutoReleaseModifierKeys = true;
        }

       


        void ShowNewKeyboardWindow()
        {
            // The template's keyboard is marked as not stand-alone before the separate window
            // opens.
            VirtualOnScreenKeyboard.IsStandAlone = false;

            dlg = new KeyboardWindow();
            // Show is modeless, so OnApplyTemplate returns at once, and this control closes the
            // window on a placement change or unload.
            dlg.Show();
            // Focus is requested for the text box after the new window has been shown.
            if(txtEdit != null)
                txtEdit.Focus();

        }

    }
}
