using calneVo;

namespace IxroLio.UI.Forms.Portfolio
{
    public partial class frmPortfolioHistoryDataEditor
    {
        internal static string GetDocumentsFolder(int check1, char check2)
        {
            return UserFolders.Documents;
        }
    }
}
