namespace IxroLio.Portfolio.Views
{
    // The nested types TextDecoder, SimulationSettingsPanel and GallalorImport.RunImport's
    // decoder calls take as their keys (typeof), which no file holds (they carry nothing), and the two wrappers
    // HedgeSummaryPanel calls, which no file holds: the layout add of .2 (as its twin in 007's BookMarketPressure) and the
    // save dialog of .4 and PayoffAnalysisControl.ReportExport (beeUI.Globals.SaveDialog: filter, folder, file name). The trailing keys are obfuscation.
    public partial class ctlViewHistoryMesh
    {
        internal sealed class MeshItem
        {
        }

        internal sealed class MeshState
        {
        }

        internal sealed class b
        {
        }

        internal static void AddControlToLayout<T0, T1>(T1 controls, T0 control, int column, int row, int key1, int key2) where T0 : System.Windows.Forms.Control where T1 : System.Windows.Forms.TableLayoutControlCollection
        {
            controls.Add(control, column, row);
        }

        internal static string ShowSaveDialog<T0, T1, T2>(T0 filter, T1 folder, T2 fileName, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return beeUI.Globals.SaveDialog(filter as string, folder as string, fileName as string);
        }
    }
}
