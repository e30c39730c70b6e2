// The dialog in which the watchlist grids let the user pick several of the connected feeds (new FrmSelectDatafeedMultiple(null),
// ShowDialog, GetSelection: DataManagerUI2.16.cs, DataManagerUIVirtual.14.cs) is in no file of the tree (038's class of that name
// holds only call wrappers): written from its callers, as a checked list of DataManager.ConnectedDataFeeds.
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
			ClientSize = new System.Drawing.Size(260, 240);
			feedList = new CheckedListBox { Left = 10, Top = 10, Width = 240, Height = 190, CheckOnClick = true };
			foreach (var pair in DataManager.ConnectedDataFeeds)
			{
				if (pair.Value == null)
					continue;
				feedList.Items.Add(pair.Value, selected == null || selected.Contains(pair.Value));
			}
			var okButton = new ButtonX { Left = 94, Top = 208, Width = 75, DialogResult = DialogResult.OK };
			var cancelButton = new ButtonX { Left = 175, Top = 208, Width = 75, DialogResult = DialogResult.Cancel };
			Controls.Add(feedList);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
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
