using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Forms
{
	internal sealed partial class ContractEditorForm2 : DevComponents.DotNetBar.Metro.MetroForm
	{
		internal static void SetCheckBoxVisible<T0>(T0 container, bool visible, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
		{
			container.ShowCheckBox = visible;
		}

		internal static void SetUpDownVisible<T0>(T0 input, bool visible, int key1, short key2) where T0 : DevComponents.Editors.NumericInputBase
		{
			input.ShowUpDown = visible;
		}

		internal static string GetLocationText<T0>(T0 assembly, char key1, short key2) where T0 : System.Reflection.Assembly
		{
			return assembly.Location;
		}

		internal static void SetHotExpandFillColorSchemePart<T0>(T0 splitter, DevComponents.DotNetBar.eColorSchemePart part, int key1, short key2) where T0 : DevComponents.DotNetBar.ExpandableSplitter
		{
			splitter.HotExpandFillColorSchemePart = part;
		}

		internal static void SetSysFunction<T0>(T0 colors, System.Drawing.Color color, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.ExpressionColors
		{
			colors.SysFunction = color;
		}

		internal static void HideControl<T0>(T0 control, char key1, short key2) where T0 : System.Windows.Forms.Control
		{
			control.Hide();
		}

		internal static void SetCancel<T0>(T0 args, bool cancel, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridFilterPopupLoadEventArgs
		{
			args.Cancel = cancel;
		}

		private sealed class FeedLoadState
		{
			public IList<DataFeed.SymbolSelection> Chain;
			public DataFeed.IDataFeed Feed;
			public DataFeed.SymbolSelection Selection;
			public ContractEditorForm2 OwnerForm;

			internal void LoadChain()
			{
				Chain = Feed.GetFuturesChain(Selection, true);
			}

			internal void OnChainLoaded(Task task)
			{
				if (OwnerForm.IsDisposed || OwnerForm.Disposing)
				{
					return;
				}
				OwnerForm.Invoke(new MethodInvoker(ShowChain));
			}

			internal void ShowChain()
			{
				ContractEditorForm.SetEnabled<Control>(OwnerForm.contractState.statusLabel, true, 283, 257);
				OwnerForm.Cursor = ContractEditorForm.GetWaitCursor(185, 169);
				if (Chain == null)
				{
					SymbolManager2.Resources.Forms.FormLegend.Ⴐ<IWin32Window, string, string>(SymbolManager2.Resources.Forms.Common.ႼႭ(), SymbolManager2.Resources.Forms.Common.ႼႷ(), true, null, 851, 877);
					return;
				}
				using (SymbolSelectionForm selectionForm = new SymbolSelectionForm(Chain))
				{
					selectionForm.ShowDialog();
				}
			}
		}

		internal sealed class GridComponents
		{
			internal System.ComponentModel.IContainer components;
			internal beeUI.beeSuperGrid grid;
			internal DevComponents.DotNetBar.ButtonItem primaryButton;
			internal DevComponents.DotNetBar.ButtonItem secondaryButton;
			internal GridComponents()
			{
			}
		}

		internal sealed class RibbonComponents
		{
			internal int state;
			internal System.ComponentModel.IContainer components;
			internal DevComponents.DotNetBar.RibbonControl ribbonControl;
			internal DevComponents.DotNetBar.ItemContainer primaryContainer;
			internal DevComponents.DotNetBar.ButtonItem primaryButton;
			internal DevComponents.DotNetBar.RibbonBar ribbonBar;
			internal DevComponents.DotNetBar.ButtonItem secondaryButton;
			internal DevComponents.DotNetBar.ItemContainer secondaryContainer;
			internal RibbonComponents()
			{
			}
		}
	}
}
