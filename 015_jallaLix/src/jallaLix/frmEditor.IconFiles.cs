namespace jallaLix
{
using System.Drawing;
using System.IO;

public partial class frmEditor
{
    // The editor's window and button icons are files of the program folder whose folder and file names are hidden text
    // (their tables are not in the source), and the files are not shipped. Where no file stands at the path the window
    // keeps its default icon and a button gets a blank image; a file that is there loads as Icon and Image.FromFile
    // load it.
    private static Image LoadIconImage(string path, bool useEmbeddedColorManagement)
    {
        return File.Exists(path) ? Image.FromFile(path, useEmbeddedColorManagement) : new Bitmap(16, 16);
    }

    private static Image LoadIconImage(string path)
    {
        return LoadIconImage(path, false);
    }

    private static Icon LoadIconFile(string path)
    {
        return File.Exists(path) ? new Icon(path) : null;
    }
}
}
