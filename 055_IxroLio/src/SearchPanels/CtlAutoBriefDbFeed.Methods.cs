/*
 * Turns the panel's two button clicks into public events: Add raises Changed, and Remove raises
 * Finished after filling the item list from the text box lines if no list was set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxroLio.Search.UI.AutoBrief2;

namespace SearchPanels
{
	internal sealed partial class SearchBriefPanel : UserControl
	{
		private List<string> _source;
		private beeUI.beeTableLayoutPanel tblArticles;
		private System.Windows.Forms.Label lblWordList;
		private DevComponents.DotNetBar.Controls.TextBoxX tbWordList;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private DevComponents.DotNetBar.ButtonX btnRemoveDB;
		private CtlCollectionEditor.ListControls listControls = new CtlCollectionEditor.ListControls();

		public event EventHandler Changed;

		public event EventHandler Finished;

		private void OpenDBFeedBrowse_Click(object sender, EventArgs e)
		{
			EventHandler handler = Changed;
			if (handler == null) return;
			handler(this, EventArgs.Empty);
		}

		private void RemoveDB_Click(object sender, EventArgs e)
		{
			// A list already set through Items is kept as it is, so text box edits do not replace
			// it here.
			if (_source is null)
			{
				_source = tbWordList.Lines.ToList();
			}
			EventHandler handler = Finished;
			if (handler is null) return;
			handler(this, EventArgs.Empty);
		}
	}
}
