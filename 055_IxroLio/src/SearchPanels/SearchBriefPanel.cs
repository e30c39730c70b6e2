/*
 * Exposes the item list as Items, backed by the same _source that the Remove click fills, and
 * RefreshQuery shows it one item per line or clears the text box when it is null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using IxroLio.Search.UI.AutoBrief2;
using DevComponents.DotNetBar;
using beeUI;

namespace SearchPanels
{
	internal sealed partial class SearchBriefPanel : UserControl
	{
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Collections.Generic.List<string> Items
		{
			get { return _source; }
			set { _source = value; }
		}
		public void RefreshQuery()
		{
			if (Items != null)
				tbWordList.Lines = Items.ToArray();
			else
            tbWordList.Text = string.Empty;
		}
		public SearchBriefPanel()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposes the container of listControls when it has one, before base disposal
				// runs.
				if (listControls.Container != null)
					listControls.Container.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
