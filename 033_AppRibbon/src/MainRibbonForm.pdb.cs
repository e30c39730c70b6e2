namespace App.Ribbon {
    using System;
    using System.Drawing;
    using brameDor.Resources.Forms.Ribbon;
    using brameDor.Resources.UserControls;
    using DevComponents.DotNetBar;
    
    
    internal sealed partial class MainRibbonForm : RibbonForm {
		/// <summary>
		/// Adds one popup button to the given container, with three sub-items that each open a tool
		/// through one shared handler object; sectionTitle is the base of the image paths.
		/// </summary>
		private static void BuildMenuItems(MainRibbonForm p, ItemContainer isection, string sectionTitle) {
			MenuClickHandlers handlers = new MenuClickHandlers();
			handlers.Owner = p;
			// Both checks run before any item is built, so a null owner or container leaves the
			// ribbon unchanged.
			if (handlers.Owner == null) {
				return;
			}
			if (isection == null) {
				return;
			}

			ButtonItem popup = new ButtonItem();
			popup.Text = RibbonIcebergStrategyGeneral.ResourceText93();
			popup.ImagePosition = eImagePosition.Top;
			// AutoExpandOnClick makes a click on the button open its sub-items.
			popup.AutoExpandOnClick = true;
			isection.SubItems.Add(popup);

			// The normal and hover images are loaded from files whose paths join sectionTitle with
			// two decoded parts.
			RibbonTools.SetButtonImage<ButtonItem, Image>(popup, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(sectionTitle, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null), ctlWelcome.DecodeString(604962406, null, '¹', 4), 0, '\u001B'), true, 'ˉ', 686), 104, '7');
			StrategyForm.SetHoverImage<ButtonItem, Image>(popup, BinaryStreamExtensions.LoadImageFromFile<string>(RibbonIcebergStrategyCharts.CombinePaths<string, string, string>(sectionTitle, RibbonOverSpreadWatchlist.DecodeString(96013305, 2, null), RibbonNew.DecodeString(7, null, 1, 1391152659), 541, 'Ȇ'), true, 'ì', 139), 500, 409);

			ButtonItem firstItem = new ButtonItem();
			firstItem.Text = RibbonIcebergStrategyGeneral.ResourceText27();
			ButtonItem secondItem = new ButtonItem();
			secondItem.Text = RibbonIcebergStrategyGeneral.ResourceText49();
			// BeginGroup draws a separator before the second item.
			secondItem.BeginGroup = true;
			ButtonItem thirdItem = new ButtonItem();
			thirdItem.Text = RibbonIcebergStrategyGeneral.ResourceText58();

			popup.SubItems.Add(firstItem);
			popup.SubItems.Add(secondItem);
			popup.SubItems.Add(thirdItem);

			// All three items share the one handlers object, whose Owner is the form passed in.
			firstItem.Click += new EventHandler(handlers.ShowCommissionCalculator);
			secondItem.Click += new EventHandler(handlers.ShowStrategyTools);
			thirdItem.Click += new EventHandler(handlers.ShowChartSettings);
		}
    }
}
