// ctlWatchlist.GetWorkspaceData is in no file of the tree: written from its callers. 033's workspace save
// (MainRibbonForm.54.3.cs) takes it from both grids as their saved data (DataManagerUIData from DataManagerUI2,
// DataManagerVirtualData from DataManagerUIVirtual) and the workspace's load hands that data back to LoadData, so it is
// the grid's snapshot, GetData.
namespace dalmeRel
{
    public partial class ctlWatchlist
    {
        public object GetWorkspaceData()
        {
            return GetData();
        }
    }
}
