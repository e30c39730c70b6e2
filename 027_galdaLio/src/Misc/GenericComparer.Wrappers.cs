using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Misc
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class GenericComparer
    {
        internal static bool ReadFlag<T0>(T0 reader, char key1, int key2) where T0 : BinaryReader => reader.ReadBoolean();
        internal static bool IsGridGroupColumn(DevComponents.DotNetBar.SuperGrid.GridColumn column, int key1, char key2) => column.IsGroupColumn;
    }
}
