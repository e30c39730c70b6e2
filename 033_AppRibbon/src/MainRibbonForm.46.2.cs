/*
 * Builds a news reader ribbon tab with two bars: one holds preview, filter and details buttons,
 * and the other holds a search text box and a search button. Labels come from RibbonNewsReader,
 * and icons are loaded from a folder whose path is stored in AppDomain data. Clicks go to
 * MenuHandlers2 and SearchHandlers objects, which get this form as Owner. The tab, the five filter
 * items and the search box are stored on CurrentState so other code can reach them. The finished
 * tab is appended to ribbonControl's ribbon, so ribbonControl must already exist.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using garraTra.NewsReader;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void BuildRibbon3()
		{
			// The AppDomain value is later cast to string and used as the root of every icon path.
			// If it is null, Path.Combine throws ArgumentNullException, and a non-string value
			// makes the cast throw.
			IComparable comparable = (IComparable)AppDomain.CurrentDomain.GetData(TextBuilder.DecodeString('ɫ', 615));
			RibbonTabItem ribbonTabItem = new RibbonTabItem
			{
				Text = RibbonNewsReader.GetTabText(),
				Style = eDotNetBarStyle.OfficeMobile2014
			};
			// The tab is stored before it is filled, so CurrentState points at the same object
			// that is later added to the ribbon.
			this.CurrentState.NewsTab = ribbonTabItem;
			ribbonTabItem.Panel = new RibbonPanel
			{
				Dock = DockStyle.Fill
			};

			RibbonBar ribbonBar = new RibbonBar
			{
				LicenseKey = frmStrategySettings.DecodeString(12, 7, 182111297, null),
				Text = RibbonNewsReader.GetBarText(),
				ItemSpacing = 4
			};

			// MenuHandlers2 holds the five filter items and their click handlers. Owner lets those
			// handlers act on this form.
			var value = new MenuHandlers2();
			value.Owner = this;
			ItemContainer container = new ItemContainer();
			container.ItemSpacing = 4;

			ButtonItem previewButton = new ButtonItem
			{
				Text = RibbonNewsReader.GetPreviewText(),
				ImagePosition = eImagePosition.Top
			};
			ButtonItem filterButton = new ButtonItem
			{
				Text = RibbonNewsReader.GetFilterText(),
				ImagePosition = eImagePosition.Top
			};
			// BeginGroup starts a new item group, so the filter button is set apart from the
			// preview button.
			filterButton.BeginGroup = true;
			ButtonItem detailsButton = new ButtonItem
			{
				Text = RibbonNewsReader.GetDetailsText(),
				ImagePosition = eImagePosition.Top
			};
			previewButton.Click += this.OnPreviewNews;
			detailsButton.Click += this.OnNewsDetails;

			// Each filter item's Tag carries its FilterType, so a handler can tell which item
			// raised Click.
			value.FilterAllItem = new ButtonItem
			{
				Text = RibbonNewsReader.GetAllText(),
				Tag = FilterType.All
			};
			value.FilterTodayItem = new ButtonItem
			{
				Text = RibbonNewsReader.GetTodayText(),
				Tag = FilterType.Today
			};
			value.FilterUnreadItem = new ButtonItem
			{
				Text = RibbonNewsReader.GetUnreadText(),
				Tag = FilterType.Unread
			};
			value.FilterStarredItem = new ButtonItem
			{
				Text = RibbonNewsReader.GetStarredText(),
				Tag = FilterType.Starred
			};
			value.FilterArchivedItem = new ButtonItem
			{
				Text = RibbonNewsReader.GetArchivedText(),
				Tag = FilterType.Archived
			};

			// The filter items are stored under these CurrentState field names, and code that
			// reads a field gets the item assigned here. For example, RefreshButton holds the
			// Unread item.
			this.CurrentState.LoadButton = value.FilterAllItem;
			this.CurrentState.SaveButton = value.FilterTodayItem;
			this.CurrentState.RefreshButton = value.FilterUnreadItem;
			this.CurrentState.FilterButton = value.FilterStarredItem;
			this.CurrentState.ClearButton = value.FilterArchivedItem;

			filterButton.SubItems.Add(value.FilterAllItem);
			filterButton.SubItems.Add(value.FilterTodayItem);
			filterButton.SubItems.Add(value.FilterUnreadItem);
			filterButton.SubItems.Add(value.FilterStarredItem);
			filterButton.SubItems.Add(value.FilterArchivedItem);

			// Handlers are not paired in list order: All uses OnFilterThreeClick and Today uses
			// OnFilterZeroClick. Adding or reordering items needs the matching handler wired here.
			value.FilterAllItem.Click += value.OnFilterThreeClick;
			value.FilterTodayItem.Click += value.OnFilterZeroClick;
			value.FilterUnreadItem.Click += value.OnFilterOneClick;
			value.FilterStarredItem.Click += value.OnFilterTwoClick;
			value.FilterArchivedItem.Click += value.OnFilterFourClick;

			container.SubItems.Add(previewButton);
			container.SubItems.Add(filterButton);
			container.SubItems.Add(detailsButton);
			ribbonBar.Items.Add(container);

			// Each icon path joins the root folder, a subfolder and a file name. Image.FromFile
			// throws if the file is missing or is not an image, which stops the build before the
			// tab is added. The file stays locked while the image is alive.
			previewButton.Image = Image.FromFile(Path.Combine((string)comparable, frmOptimizeParameter.DecodeString(3, null, 826341456, 12L), ResourceLookup.DecodeString('0', 144713906, null, 0)), true);
			previewButton.HoverImage = Image.FromFile(Path.Combine((string)comparable, frmOptimizeParameter.DecodeString(5, null, 826341462, 4L), RibbonIcebergIVCompare.DecodeString(1, 2, 2046528946, 10)), true);
			filterButton.Image = Image.FromFile(Path.Combine((string)comparable, frmOptimizeParameter.DecodeString(0, null, 826341459, 15L), frmMain_it.DecodeString(1083112462, 15, 8)), true);
			filterButton.HoverImage = Image.FromFile(Path.Combine((string)comparable, frmOptimizeParameter.DecodeString(5, null, 826341462, 10L), frmUIPreview.DecodeString(8, null, 1354106578)), true);
			detailsButton.Image = Image.FromFile(Path.Combine((string)comparable, frmOptimizeParameter.DecodeString(4, null, 826341463, 1L), frmOptimizeParameter.DecodeString(1, null, 826342826, 14L)), true);
			detailsButton.HoverImage = Image.FromFile(Path.Combine((string)comparable, frmOptimizeParameter.DecodeString(8, null, 826341467, 13L), ResourceLookup.DecodeString('\u009B', 144713868, null, 8)), true);

			ribbonTabItem.Panel.Controls.Add(ribbonBar);

			RibbonBar searchBar = new RibbonBar
			{
				LicenseKey = frmStrategySettings.DecodeString(30, 0, 182111302, null),
				Text = RibbonNewsReader.GetSearchText(),
				ItemSpacing = 4
			};

			var search = new SearchHandlers();
			search.Owner = this;
			ItemContainer searchContainer = new ItemContainer
			{
				ItemSpacing = 4
			};
			// The vertical container stacks a 22-pixel spacer above the text box row, so the box
			// sits lower next to the taller search button.
			ItemContainer fieldContainer = new ItemContainer
			{
				ItemSpacing = 4,
				LayoutOrientation = eOrientation.Vertical
			};
			ButtonItem searchButton = new ButtonItem
			{
				Text = RibbonNewsReader.GetSearchText(),
				ImagePosition = eImagePosition.Top
			};
			ItemContainer spacerContainer = new ItemContainer
			{
				ItemSpacing = 4,
				FixedSize = new Size(0, 22)
			};
			ItemContainer textContainer = new ItemContainer
			{
				ItemSpacing = 4,
				FixedSize = new Size(0, 22)
			};
			search.SearchItem = new TextBoxItem
			{
				TextBoxWidth = 150,
				Text = string.Empty
			};

			searchButton.Click += search.OnSearchClick;
			// The handler is hooked to KeyUp, so it runs when a key is released, after the text
			// box has applied that key.
			search.SearchItem.KeyUp += search.OnSearchKeyDown;

			this.CurrentState.SearchBox = search.SearchItem;
			textContainer.SubItems.Add(search.SearchItem);
			fieldContainer.SubItems.Add(spacerContainer);
			fieldContainer.SubItems.Add(textContainer);
			searchContainer.SubItems.Add(fieldContainer);
			searchContainer.SubItems.Add(searchButton);
			searchBar.Items.Add(searchContainer);

			searchButton.Image = Image.FromFile(Path.Combine((string)comparable, frmOptimizeParameter.DecodeString(4, null, 826341463, 6L), OrderConfirmationPanel.DecodeString(1955390069, 4, 6L, 14)), true);
			searchButton.HoverImage = Image.FromFile(Path.Combine((string)comparable, frmOptimizeParameter.DecodeString(7, null, 826341460, 9L), frmMain_it.DecodeString(1083113044, 10, 2)), true);

			ribbonTabItem.Panel.Controls.Add(searchBar);
			// The panel must be in the ribbon's Controls for its bars to show, and the tab must be
			// in Items to be selectable. Both refer to the panel created with the tab.
			this.ribbonControl.Ribbon.Controls.Add(ribbonTabItem.Panel);
			this.ribbonControl.Ribbon.Items.Add(ribbonTabItem);
		}
	}
}
