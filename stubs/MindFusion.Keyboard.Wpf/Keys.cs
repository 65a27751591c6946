// Stand-in for Key, KeyboardMode and RegularKey of the keyboard library MindFusion.Keyboard.Wpf, which can't be had here.
namespace MindFusion.UI.Wpf
{
    public enum Key
    {
        Enter = 13,
        Shift = 16
    }

    public enum KeyboardMode
    {
        Alphanumeric,
        Custom
    }

    public class RegularKey
    {
        public RegularKey()
        {
        }

        public RegularKey(int code)
        {
            Content = ((char)code).ToString();
        }

        public object Content { get; set; }
    }
}
