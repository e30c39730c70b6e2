// LoadFromFile, which the form's open dialog and folder menu call and no file holds, follows those callers:
// it reads the surfaces file into the working surfaces (their merged surfaces ensured, as the constructor does for the
// underlying's), keeps the file name for the next save and redraws; a file that reads as nothing leaves the surfaces as
// they were and returns false.
using System.IO;
using beeTheoreticals;

namespace beeTheoreticalsUI.Forms
{
    public partial class frmVolatilitySurface
    {
        private bool LoadFromFile(string fileName)
        {
            TheoreticalSurfacesCollection loaded = TheoreticalSurfacesCollection.LoadFromFile(fileName);
            if (loaded == null)
                return false;
            if (loaded.MergedCall == null || loaded.MergedPut == null)
                loaded.CreatedMergedSurfaces();
            surfaces = loaded;
            lastFileName = Path.GetFileName(fileName);
            RequestRedraw();
            return true;
        }
    }
}
