// Proxy wrappers the order ticket (IxroLio.UI.Forms.Basket.frmBuySell and its text class) calls.
namespace IxroLio.UI.Forms.Portfolio
{
    public partial class FrmAnalysisOutputSetup
    {
        // as 039's InitializeButtonStyles
        internal static void InitializeButtonStyles(char key1, char key2)
        {
            beeBook.ButtonsStyles.Initialize();
        }
    }
}
