/*
 * Builds the single ribbon bar for the aggregate equity chart report and reacts to its color
 * picker. GetRibbonBars creates five items on first use and keeps each in a field: two
 * sub-buttons, three buttons and a color drop-down. Later calls reuse them, so their handlers are
 * attached only once. A menu button holding the two sub-buttons and the ribbon bar itself are new
 * on every call. When the color changes, the handler redraws the drop-down's swatch. If either
 * sub-button is checked, it also calls ႥႤ and ends and removes the chart's newest annotation, then
 * it clears ႷႰ.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
namespace beeAnalyzer
{
	public partial class BackTestReport_AGGREGATE_ChartDotNet_Equity : BackTestReportBase_Aggregate
	{
		/// <summary>
		/// Returns a new list that always holds exactly one new RibbonBar, filled with the cached
		/// items plus a fresh menu button.
		/// </summary>
		public override List<RibbonBar> GetRibbonBars()
		{
			List<RibbonBar> ribbonBars = new List<RibbonBar>();
			RibbonBar ribbonBar = new RibbonBar();
			// The tag object travels with the bar through its Tag property, marking it as
			// personalized for whoever reads the tags later.
			TagPerRibbonBar tag = new TagPerRibbonBar() { IsPersonalizzed = true };
			ribbonBar.Tag = tag;
			MyNRichTextLabel.ႷႷ<RibbonBar>(ribbonBar, true, '¹', 243);

			ButtonItem firstSubButton;
			// Lazy creation: ey is null only until the first call stores the button, so ႥႷ is
			// subscribed once; subscribing again on every call would make one click run the
			// handler several times.
			if (ey == null)
			{
				firstSubButton = new ButtonItem();
				firstSubButton.Click += new EventHandler(ႥႷ);
				firstSubButton.ImagePosition = eImagePosition.Top;
				firstSubButton.Name = BackTestresult_Example.Ⴀ(1975285320, 15, 5, 4);
				firstSubButton.SubItemsExpandWidth = 14;
				firstSubButton.Text = BackTestReport_Summary.ႳႳ(2, 1568490307, typeof(TagPerLegendChart));
				// The field is set before the image lookups, so once this line runs, later calls
				// reuse the button even if a lookup below throws.
				ey = firstSubButton;
				firstSubButton.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestresult_Example.Ⴀ(1975284861, 10, 1, 9)];
				firstSubButton.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႷ(531607689, 7, 8L)];
			}
			else
			{
				firstSubButton = ey;
			}

			ButtonItem secondSubButton;
			// Same create-once pattern, but the cache is the Ⴅ member of ႭႥ rather than a field of
			// this class; the color handler reads the same member.
			if (ႭႥ.Ⴅ == null)
			{
				secondSubButton = new ButtonItem();
				ႭႥ.Ⴅ = secondSubButton;
				secondSubButton.Click += new EventHandler(this.ႥႳ);
				secondSubButton.ImagePosition = eImagePosition.Top;
				secondSubButton.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381421, 6, typeof(DialogButtonsCombination));
				secondSubButton.SubItemsExpandWidth = 14;
				secondSubButton.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381391, 1, typeof(MyNRichTextLabel.MyCreateChartRequestedClick));
				secondSubButton.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 17, 1061736435)];
				secondSubButton.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestresult_Example.Ⴀ(1975284804, 5, 8, 4)];
			}
			else
			{
				secondSubButton = ႭႥ.Ⴅ;
			}

			ButtonItem thirdButton;
			// Same create-once pattern for the button kept in ႭႠ, wired to ႥႣ.
			if (ႭႠ == null)
			{
				thirdButton = new ButtonItem();
				ႭႠ = thirdButton;
				thirdButton.Click += new EventHandler(ႥႣ);
				thirdButton.ImagePosition = eImagePosition.Top;
				thirdButton.Name = BackTestReport_AGGREGATE_Weekly.ႣႣ(7, null, 4, 1061735685);
				thirdButton.SubItemsExpandWidth = 14;
				thirdButton.Text = BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 10, 1061735723);
				thirdButton.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႳ(1, 1568489781, typeof(RichiestaSalvataggioSuChiusuraReport_ReturnValues))];
				thirdButton.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[Informative.Ⴈ(1, 1284033642, null)];
			}
			else
			{
				thirdButton = ႭႠ;
			}

			ButtonItem firstButton;
			// Same create-once pattern for the button kept in ႭႷ, wired to ႥႭ.
			if (ႭႷ == null)
			{
				firstButton = new ButtonItem();
				ႭႷ = firstButton;
				firstButton.Click += new EventHandler(ႥႭ);
				firstButton.ImagePosition = eImagePosition.Top;
				firstButton.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381386, 3, typeof(BackTestReport_Monthly));
				firstButton.SubItemsExpandWidth = 14;
				firstButton.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381229, 1, typeof(BackTestReport_Settings));
				firstButton.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[Informative.Ⴈ(4, 1284033632, null)];
				firstButton.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_AGGREGATE_Weekly.ႣႣ(3, null, 22, 1061735717)];
			}
			else
			{
				firstButton = ႭႷ;
			}

			ButtonItem secondButton;
			// Same create-once pattern for the button kept in ႭႭ, wired to ႥႰ.
			if (ႭႭ == null)
			{
				secondButton = new ButtonItem();
				ႭႭ = secondButton;
				secondButton.Click += new EventHandler(ႥႰ);
				secondButton.ImagePosition = eImagePosition.Top;
				secondButton.Name = Informative.Ⴈ(3, 1284033610, null);
				secondButton.SubItemsExpandWidth = 14;
				secondButton.Text = Informative.Ⴈ(4, 1284033712, null);
				secondButton.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႷ(531608089, 1, 13L)];
				secondButton.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႳ(5, 1568489761, typeof(BackTestReport_AGGREGATE_GANTT))];
			}
			else
			{
				secondButton = ႭႭ;
			}

			ColorPickerDropDown colorDropDown;
			// The drop-down is cached in ႭႣ before its handler is attached, so the handler's null
			// check passes for every event it receives.
			if (ႭႣ == null)
			{
				colorDropDown = new ColorPickerDropDown();
				ႭႣ = colorDropDown;
				ႭႣ.SelectedColorChanged += new EventHandler(ColorDropDown_SelectedColorChanged);
				colorDropDown.ImagePosition = eImagePosition.Top;
				colorDropDown.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381206, 1, typeof(BackTestReport_Trades.TagPerCell));
				colorDropDown.SubItemsExpandWidth = 14;
				colorDropDown.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381198, 5, typeof(BackTestReport_OrdersStats));
				BackTestReport_AGGREGATE_Weekly.ႣႼ<ColorPickerDropDown>(colorDropDown, false, '\u001F', 7);
				BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.SetSelectedColor<ColorPickerDropDown>(colorDropDown, beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ('ϖ', 1008), 300, 'Ū');
				// The image is built after the selected color is set, so the first swatch shown
				// matches the initial color.
				colorDropDown.Image = Tools.GetImageColorForDD(colorDropDown);
			}
			else
			{
				colorDropDown = ႭႣ;
			}

			// Not cached: each call makes a new menu button and adds the two cached sub-buttons to
			// it as sub-items.
			ButtonItem menuButton = new ButtonItem();
			menuButton.ImagePosition = eImagePosition.Top;
			menuButton.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381302, 5, typeof(controller.ႣႷႼႷ));
			menuButton.SubItemsExpandWidth = 14;
			menuButton.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381288, 5, typeof(BackTestReport_Summary_Piramiding));
			menuButton.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[Informative.Ⴈ(3, 1284033708, null)];
			menuButton.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_AGGREGATE_Weekly.ႣႣ(4, null, 30, 1061735628)];
			menuButton.SubItems.AddRange(new BaseItem[] { firstSubButton, secondSubButton });

			ribbonBar.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
			ribbonBar.BackgroundStyle.CornerType = eCornerType.Square;
			ribbonBar.ContainerControlProcessDialogKey = true;
			ribbonBar.Dock = System.Windows.Forms.DockStyle.Left;
			// Display order differs from creation order: menu, color picker, then firstButton,
			// secondButton and thirdButton.
			ribbonBar.Items.AddRange(new BaseItem[] { menuButton, colorDropDown, firstButton, secondButton, thirdButton });
			ribbonBar.LicenseKey = BackTestReportBase_Aggregate.Ⴓ(null, 286985474, 8);
			ribbonBar.Location = new Point(3, 0);
			ribbonBar.Name = BackTestresult_Example.Ⴀ(1975285424, 21, 0, 7);
			// Fixed placement: docked left at (3, 0) with a size of 151 by 112.
			ribbonBar.Size = new Size(151, 112);
			ribbonBar.Style = eDotNetBarStyle.OfficeMobile2014;
			ribbonBar.TabIndex = 0;
			ribbonBar.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381289, 4, typeof(global::ႷႷ.ႼႭ));
			ribbonBar.TitleStyle.CornerType = eCornerType.Square;
			ribbonBar.TitleStyleMouseOver.CornerType = eCornerType.Square;

			ribbonBars.Add(ribbonBar);
			return ribbonBars;
		}
		/// <summary>
		/// Handles SelectedColorChanged from the cached drop-down.
		/// </summary>
		private void ColorDropDown_SelectedColorChanged(object sender, EventArgs e)
		{
			// With no drop-down cached there is no swatch to redraw, so the handler does nothing,
			// not even clearing ႷႰ.
			if (ႭႣ == null)
			{
				return;
			}
			// Regenerates the drop-down image so the swatch shows the newly chosen color.
			ႭႣ.Image = Tools.GetImageColorForDD(ႭႣ);
			// The non-short-circuit | evaluates both GetChecked calls; the block runs when either
			// sub-button reports checked.
			if (BackTestReport_AGGREGATE_Daily.GetChecked<ButtonItem>(ႭႥ.Ⴅ, 617, 520) | BackTestReport_AGGREGATE_Daily.GetChecked<ButtonItem>(ey, 792, 889))
			{
				ႥႤ();
				// The Count guard keeps Count - 1 from indexing an empty collection. For example,
				// with three annotations, the one at index 2 is ended and then removed, leaving
				// two.
				if (GetEquityChart().Annotations.Count > 0)
				{
					BackTestReport_ChartDotNet.ႣႷႨႥ.EndPlacement<Annotation>(GetEquityChart().Annotations[GetEquityChart().Annotations.Count - 1], 774, '̯');
					GetEquityChart().Annotations.Remove(GetEquityChart().Annotations[GetEquityChart().Annotations.Count - 1]);
				}
			}
			// Reached whether or not either sub-button was checked, so ႷႰ is false after every
			// handled color change.
			ႷႰ = false;
		}
	}
}
