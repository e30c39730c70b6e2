/*
 * Declares the controls and import state of a symbol-selection window built on
 * SymbolSelectionWindow, sets up shared resources once per type, and releases its held components
 * on disposal.
 */
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.VisualBasic.CompilerServices;
using System.Security;
using System.Windows.Forms;
namespace MetaStockDataFeed
{
	[DesignerGenerated()]
	public partial class MetastockImporter_ : SymbolSelectionWindow
	{
		private ButtonX okButton;
		private ButtonX cancelButton;
		private Label StatusLabel;
		private Label statusLabel;
		private Label PeriodLabel;
		private TextBoxX pathTextBox;
		private GroupPanel optionsPanel;
		private beeDoubleInput valueInput;
		private beeDoubleInput EndValueInput;
		private DevComponents.AdvTree.AdvTree symbolTree;
		private DevComponents.AdvTree.ColumnHeader TimeFrameColumn;
		private DevComponents.AdvTree.ColumnHeader codeColumn;
		private DevComponents.AdvTree.ColumnHeader IdaDateColumn;
		private DevComponents.AdvTree.ColumnHeader periodColumn;
		private Periodicity periodicity;
		private bool isImporting;
		private string currentDirectory;
		private string currentFilter;
		private static bool isInitialized;
		private DevComponents.AdvTree.Node selectedNode;
		private MetastockImporter_.ImportCompletedEventHandler importCompletedHandler;
		/// <summary>
		/// Holds the Components container that Dispose releases.
		/// </summary>
		private global::MetaStockDataFeed.My.Resources.MetaStockDataFeed.FormControls controlStore;
		
		[SecuritySafeCritical()]
		static MetastockImporter_()
		{
			// The static constructor runs once, before the first instance or static member is
			// used, so the resolver is registered before any window is built.
			App.Rendering.UiHelpers.RegisterResourceResolver();
			MetastockImporter_.isInitialized = false;
		}
		
		protected override void Dispose(bool disposing)
		{
			try
			{
				// Components are released only on an explicit Dispose call (disposing true) and
				// only when the container exists.
				if (disposing && this.controlStore.Components != null)
				{
					this.controlStore.Components.Dispose();
				}
			}
			finally
			{
				// Runs in finally so base disposal still happens if releasing the components
				// throws.
				base.Dispose(disposing);
			}
		}
	}
}
