/*
 * Builds the single DevComponents RibbonBar for the aggregate Gantt report and reacts to color
 * changes made from it. Most ribbon items are created on the first call, cached in fields (some on
 * this instance, some on ww) and reused on later calls. Reusing them means their Click handlers
 * are attached once and their Checked state carries over when the ribbon is rebuilt. When the user
 * picks a color, ButtonColors_SelectedColorChanged refreshes the picker's icon. If either cached
 * draw item is checked, it calls ႠႣ and then works on the last chart annotation; otherwise it
 * clears ev.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace beeAnalyzer

{
    public partial class BackTestReport_AGGREGATE_GANTT : BackTestReportBase_Aggregate
    {
        /// <summary>
        /// Recupera la rinbbonBar di questo tipo di report
        /// </summary>
        public override List<RibbonBar> GetRibbonBars()
        {
            // These locals receive either freshly built items or the cached ones, so the same
            // layout is assembled on the first call and on every later call.
            ButtonItem SubButton1;
            ButtonItem SubButton2;
            ButtonItem ExtraButton1;
            ButtonItem ExtraButton2;
            ButtonItem InnerButton_Intervalli;
            ColorPickerDropDown ButtonColors;
            ButtonItem ChartTypeButton;

            // The returned list always holds exactly one bar, marked through its TagPerRibbonBar
            // tag with IsPersonalizzed set to true.
            List<RibbonBar> list = new List<RibbonBar>();
            RibbonBar ribbonBar = new RibbonBar();
            var argtag = new TagPerRibbonBar();
            argtag.IsPersonalizzed = true;
            ribbonBar.Tag = argtag;
            ribbonBar.AutoOverflowEnabled = true;

            // The item is built and its Click handler wired only when the field is still null; the
            // new item is stored in the field, so later calls take the else branch and never
            // attach the handler a second time.
            if (_DrawSeriePolylineToolStripMenuItem == null)
            {
                SubButton1 = new ButtonItem();
                SubButton1.Click += ႠႤ;
                SubButton1.ImagePosition = eImagePosition.Top;
                SubButton1.Name = BackTestresult_Example.Ⴀ(1975285321, 19, 4, 14);
                SubButton1.SubItemsExpandWidth = 14;
                SubButton1.Text = BackTestReport_Summary.ႳႳ(3, 1568490306, typeof(beeAnalyzerUI.ႣႷႤႥ));
                _DrawSeriePolylineToolStripMenuItem = SubButton1;
                SubButton1.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestresult_Example.Ⴀ(1975284859, 23, 7, 2)];
                SubButton1.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႷ(531607690, 4, 0L)];
            }
            else
            {
                SubButton1 = _DrawSeriePolylineToolStripMenuItem;
            }

            // This item is cached on ww rather than on this instance;
            // ButtonColors_SelectedColorChanged reads its Checked state.
            if (ww._DrawSeriesAnnotationToolStripMenuItem == null)
            {
                SubButton2 = new ButtonItem();
                ww._DrawSeriesAnnotationToolStripMenuItem = SubButton2;
                SubButton2.Click += ႠႥ;
                SubButton2.ImagePosition = eImagePosition.Top;
                SubButton2.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381420, 7, typeof(BackTestReport_Monthly.n));
                SubButton2.SubItemsExpandWidth = 14;
                SubButton2.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381386, 4, typeof(SupportoGrafici.af));
                SubButton2.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 3, 1061736434)];
                SubButton2.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestresult_Example.Ⴀ(1975284809, 4, 5, 1)];
            }
            else
            {
                SubButton2 = ww._DrawSeriesAnnotationToolStripMenuItem;
            }

            // Same create-once pattern, with the item cached in ew.
            if (ew == null)
            {
                ExtraButton2 = new ButtonItem();
                ew = ExtraButton2;
                ExtraButton2.Click += ႠႭ;
                ExtraButton2.ImagePosition = eImagePosition.Top;
                ExtraButton2.Name = BackTestReport_AGGREGATE_Weekly.ႣႣ(6, null, 18, 1061735684);
                ExtraButton2.SubItemsExpandWidth = 14;
                ExtraButton2.Text = BackTestReport_AGGREGATE_Weekly.ႣႣ(8, null, 27, 1061735718);
                ExtraButton2.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႳ(7, 1568489779, typeof(global::ႷႷ.ႼႷ))];
                ExtraButton2.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[Informative.Ⴈ(3, 1284033640, null)];
            }
            else
            {
                ExtraButton2 = ew;
            }

            // Same create-once pattern, with the item cached in ႷႼ.
            if (ႷႼ == null)
            {
                ExtraButton1 = new ButtonItem();
                ႷႼ = ExtraButton1;
                ExtraButton1.Click += ႠႠ;
                ExtraButton1.ImagePosition = eImagePosition.Top;
                ExtraButton1.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381390, 7, typeof(Informative));
                ExtraButton1.SubItemsExpandWidth = 14;
                ExtraButton1.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381227, 7, typeof(MyNRichTextLabel.MyCreateChartRequestedClick));
                ExtraButton1.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[Informative.Ⴈ(5, 1284033633, null)];
                ExtraButton1.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_AGGREGATE_Weekly.ႣႣ(2, null, 11, 1061735716)];
            }
            else
            {
                ExtraButton1 = ႷႼ;
            }

            // Same create-once pattern, with the item cached in ww.Ⴈ.
            if (ww.Ⴈ == null)
            {
                InnerButton_Intervalli = new ButtonItem();
                ww.Ⴈ = InnerButton_Intervalli;
                InnerButton_Intervalli.Click += ႠႨ;
                InnerButton_Intervalli.ImagePosition = eImagePosition.Top;
                InnerButton_Intervalli.Name = Informative.Ⴈ(8, 1284033601, null);
                InnerButton_Intervalli.SubItemsExpandWidth = 14;
                InnerButton_Intervalli.Text = Informative.Ⴈ(0, 1284033716, null);
                InnerButton_Intervalli.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႷ(531608088, 0, 1L)];
                InnerButton_Intervalli.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႳ(4, 1568489760, typeof(global::ႷႷ.ႼႭ))];
            }
            else
            {
                InnerButton_Intervalli = ww.Ⴈ;
            }

            // The color picker is cached like the buttons, so its selected color persists across
            // ribbon rebuilds.
            if (_RedColorPicker == null)
            {
                ButtonColors = new ColorPickerDropDown();
                _RedColorPicker = ButtonColors;
                ButtonColors.SelectedColorChanged += ButtonColors_SelectedColorChanged;
                ButtonColors.ImagePosition = eImagePosition.Top;
                ButtonColors.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381215, 8, typeof(BackTestReport_Daily));
                ButtonColors.SubItemsExpandWidth = 14;
                ButtonColors.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381195, 0, typeof(BackTestReport_Analysis));
                BackTestReport_AGGREGATE_Weekly.ႣႼ(ButtonColors, false, 'Ͽ', 999);
                // The initial selected color is set before the icon is generated, so the first
                // image already shows that color.
                BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.SetSelectedColor(ButtonColors, beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ('Ĉ', 302), 299, 'ŭ');
                ButtonColors.Image = Tools.GetImageColorForDD(ButtonColors);
            }
            else
            {
                ButtonColors = _RedColorPicker;
            }

            // Unlike the other items, this button is not cached; each call creates a new one and
            // places the two cached draw items under it as sub-items.
            ChartTypeButton = new ButtonItem();
            ChartTypeButton.ImagePosition = eImagePosition.Top;
            ChartTypeButton.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381298, 1, typeof(BackTestReportBase_Signal));
            ChartTypeButton.SubItemsExpandWidth = 14;
            ChartTypeButton.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381291, 6, typeof(DialogButtonsCombination));
            ChartTypeButton.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[Informative.Ⴈ(1, 1284033710, null)];
            ChartTypeButton.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 13, 1061735629)];
            ChartTypeButton.SubItems.AddRange(new BaseItem[] { SubButton1, SubButton2 });

            ribbonBar.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
            ribbonBar.BackgroundStyle.CornerType = eCornerType.Square;
            ribbonBar.ContainerControlProcessDialogKey = true;
            ribbonBar.Dock = DockStyle.Left;
            // Items appear in the bar in the order they are added here, with the chart-type button
            // first and ExtraButton2 last.
            ribbonBar.Items.AddRange(new BaseItem[] { ChartTypeButton, ButtonColors, ExtraButton1, InnerButton_Intervalli, ExtraButton2 });
            ribbonBar.LicenseKey = BackTestReportBase_Aggregate.Ⴓ(null, 286985480, 2);
            ribbonBar.Location = new Point(3, 0);
            ribbonBar.Name = BackTestresult_Example.Ⴀ(1975285429, 25, 5, 11);
            // The bar keeps a fixed 151x112 size and is docked left; AutoOverflowEnabled, set
            // above, lets items that do not fit move into an overflow.
            ribbonBar.Size = new Size(151, 112);
            ribbonBar.Style = eDotNetBarStyle.StyleManagerControlled;
            ribbonBar.TabIndex = 0;
            ribbonBar.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381290, 7, typeof(BackTestReport_Summary_Piramiding));
            ribbonBar.TitleStyle.CornerType = eCornerType.Square;
            ribbonBar.TitleStyleMouseOver.CornerType = eCornerType.Square;
            list.Add(ribbonBar);
            return list;
        }

        /// <summary>
        /// Handles a color chosen on the cached picker: it updates the icon and redraws through ႠႣ
        /// only when a drawing mode is checked.
        /// </summary>
        private void ButtonColors_SelectedColorChanged(object sender, EventArgs e)
        {
            // The picker is assigned only by GetRibbonBars, so this returns early if that method
            // has not run yet.
            if (_RedColorPicker == null)
            {
                return;
            }
            // The icon is regenerated from the newly selected color so the button shows the
            // current choice.
            _RedColorPicker.Image = Tools.GetImageColorForDD(_RedColorPicker);
            // Redrawing happens only when at least one of the two cached draw items is checked.
            if (ww._DrawSeriesAnnotationToolStripMenuItem.Checked || _DrawSeriePolylineToolStripMenuItem.Checked) {
                ႠႣ();
                // After ႠႣ runs, the last annotation in the chart is taken. For example, with 3
                // annotations, index 2 is used: EndPlacement is called on it and then the last
                // entry is removed.
                System.Windows.Forms.DataVisualization.Charting.AnnotationCollection annotations = GetMyChart().Annotations;
                int num = annotations.Count;
                System.Windows.Forms.DataVisualization.Charting.Annotation k = annotations[num - 1];
                BackTestReport_ChartDotNet.ႣႷႨႥ.EndPlacement(k, 306, 'ě');
                // The count is checked before the removal, so Remove is not called on an empty
                // collection.
                if (GetMyChart().Annotations.Count > 0)
                {
                    GetMyChart().Annotations.Remove(GetMyChart().Annotations[GetMyChart().Annotations.Count - 1]);
                }
            } else {
                // With neither draw item checked, no chart work is done and only ev is reset to
                // false.
                ev = false;
            }
        }

    }
}
