// The dialog in which the watchlist grids let the user pick several of the connected feeds (new FrmSelectDatafeedMultiple(null),
// ShowDialog, GetSelection: DataManagerUI2.SymbolAdding.cs, DataManagerUIVirtual.14.cs) is in no file of the tree (038's class of that name
// holds only call wrappers): written from its callers, as a checked list of DataManager.ConnectedDataFeeds. No sizes or places
// are known: the list and its buttons stand in a flow panel filling it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;

namespace dalmeRel
{
	internal sealed class FrmSelectDatafeedMultiple : DevComponents.DotNetBar.Metro.MetroForm
	{
		private readonly CheckedListBox feedList;

		// The feeds checked when the dialog opens: all connected ones when null.
		public FrmSelectDatafeedMultiple(List<IDataFeed> selected)
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			var layoutPanel = new FlowLayoutPanel { Dock = DockStyle.Fill };
			feedList = new CheckedListBox { CheckOnClick = true };
			foreach (var pair in DataManager.ConnectedDataFeeds)
			{
				if (pair.Value == null)
					continue;
				feedList.Items.Add(pair.Value, selected == null || selected.Contains(pair.Value));
			}
			var okButton = new ButtonX { DialogResult = DialogResult.OK };
			var cancelButton = new ButtonX { DialogResult = DialogResult.Cancel };
			layoutPanel.Controls.Add(feedList);
			layoutPanel.Controls.Add(okButton);
			layoutPanel.Controls.Add(cancelButton);
			Controls.Add(layoutPanel);
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}

		public List<IDataFeed> GetSelection()
		{
			var feeds = new List<IDataFeed>();
			foreach (object item in feedList.CheckedItems)
				feeds.Add((IDataFeed)item);
			return feeds;
		}
	}
}
