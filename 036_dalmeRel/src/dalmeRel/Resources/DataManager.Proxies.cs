// The members of dalmeRel.Resources.DataManager that the indicator parameters dialog calls. They stand in
// Resources/DataManager.Designer.cs too, which is left out (it needs the DataManagerUI2 grid); when it comes into the
// build, this file goes.
namespace dalmeRel.Resources
{
	internal static class DataManager
	{
		internal static string GetParamValue<T0>(T0 param, int check1, short check2) where T0 : beeScripts.Param
		{
			return param.ValueObj as string;
		}

		internal static void SetItemSuspendLayout<T0>(T0 item, bool suspend, int check1, short check2) where T0 : DevComponents.DotNetBar.BaseItem
		{
			item.SuspendLayout = suspend;
		}
	}
}
