// Stand-in for KeyboardLayout of the keyboard library MindFusion.Keyboard.Wpf, which can't be had here.
// It reads <KeyboardLayout><Row>Q W E</Row>...</KeyboardLayout>: each row holds key names split by spaces.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MindFusion.UI.Wpf
{
    public class KeyboardLayout
    {
        internal readonly List<object[]> Rows;

        internal KeyboardLayout(IEnumerable<string> rows)
        {
            Rows = rows.Select(row => row.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                .Select(name => Enum.IsDefined(typeof(Key), name) ? Enum.Parse(typeof(Key), name) : new RegularKey { Content = name })
                .ToArray()).ToList();
        }

        public static KeyboardLayout Create(Stream stream)
        {
            return new KeyboardLayout(XDocument.Load(stream).Root.Elements("Row").Select(row => row.Value));
        }
    }
}
