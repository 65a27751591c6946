/*
 * Code-behind for a plain window that CommonSample opens in ShowFromInside placement.
 */
using System.Windows;

namespace Common
{
    public partial class KeyboardWindow : Window
    {
        public KeyboardWindow()
        {
            InitializeComponent();
        }
    }
}
