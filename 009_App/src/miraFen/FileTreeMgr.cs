// The proxy wrapper class ctlChart.TemplateApplying.cs names (no file holds it): loads the object a chart saved to a file,
// that is a chart template (ChartTemplate.Save/Load); the trailing numbers are obfuscation and are ignored.
namespace miraFen
{
    internal static class FileTreeMgr
    {
        internal static object ObjectLoadFromFile(string fileName, int key1, int key2)
        {
            return ChartTemplate.Load(fileName);
        }
    }
}
