using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_SingleNewMeasure : BackTestReportBase_Aggregate
    {

        public override List<DevComponents.DotNetBar.RibbonBar> GetRibbonBars()
        {
            {
                var withBlock = new List<DevComponents.DotNetBar.RibbonBar>();
                var withBlock1 = new RibbonBar();
                withBlock1.Tag = new TagPerRibbonBar() { IsPersonalizzed = true };
                withBlock1.AutoOverflowEnabled = true;

                ButtonItem subItem1;
                if (ႣႷ.Ⴜ == null)
                {
                    subItem1 = new ButtonItem();
                    subItem1.Click += new System.EventHandler(ႨႷ);
                    subItem1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
                    subItem1.Name = "";
                    subItem1.SubItemsExpandWidth = 14;
                    subItem1.Text = "";
                    ႣႷ.Ⴜ = subItem1;
                    subItem1.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[""];
                    subItem1.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[""];
                }
                else
                    subItem1 = ႣႷ.Ⴜ;

                ButtonItem subItem2;
                if (ႣႷ.ႷႰ == null)
                {
                    subItem2 = new ButtonItem();
                    ႣႷ.ႷႰ = subItem2;
                    subItem2.Click += new System.EventHandler(ႨႼ);
                    subItem2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
                    subItem2.Name = "";
                    subItem2.SubItemsExpandWidth = 14;
                    subItem2.Text = "";
                    subItem2.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[""];
                    subItem2.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[""];
                }
                else
                    subItem2 = ႣႷ.ႷႰ;

                ButtonItem buttonItem3;
                if (ႠႨ == null)
                {
                    buttonItem3 = new ButtonItem();
                    ႠႨ = buttonItem3;
                    buttonItem3.Click += new System.EventHandler(ႥႨ);
                    buttonItem3.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
                    buttonItem3.Name = "";
                    buttonItem3.SubItemsExpandWidth = 14;
                    buttonItem3.Text = "";
                    buttonItem3.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[""];
                    buttonItem3.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[""];
                }
                else
                    buttonItem3 = ႠႨ;

                ButtonItem buttonItem4;
                if (ႠႤ == null)
                {
                    buttonItem4 = new ButtonItem();
                    ႠႤ = buttonItem4;
                    buttonItem4.Click += new System.EventHandler(ႥႤ);
                    buttonItem4.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
                    buttonItem4.Name = "";
                    buttonItem4.SubItemsExpandWidth = 14;
                    buttonItem4.Text = "";
                    buttonItem4.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[""];
                    buttonItem4.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[""];
                }
                else
                    buttonItem4 = ႠႤ;

                ButtonItem buttonItem5;
                if (ႠႼ == null)
                {
                    buttonItem5 = new ButtonItem();
                    ႠႼ = buttonItem5;
                    buttonItem5.Click += new System.EventHandler(ႥႳ);
                    buttonItem5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
                    buttonItem5.Name = "";
                    buttonItem5.SubItemsExpandWidth = 14;
                    buttonItem5.Text = "";
                    buttonItem5.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[""];
                    buttonItem5.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[""];
                }
                else
                    buttonItem5 = ႠႼ;

                ColorPickerDropDown colorPicker;
                if (_AnnotationColorPicker == null)
                {
                    colorPicker = new ColorPickerDropDown();
                    _AnnotationColorPicker = colorPicker;
                    _AnnotationColorPicker.SelectedColorChanged += new System.EventHandler(ColorPickerDropDown1_SelectedColorChanged);
                    colorPicker.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
                    colorPicker.Name = "";
                    colorPicker.SubItemsExpandWidth = 14;
                    colorPicker.Text = "";
                    colorPicker.DisplayMoreColors = false;
                    colorPicker.Tooltip = "";
                    colorPicker.Image = ႨႥ();
                }
                else
                    colorPicker = _AnnotationColorPicker;

                var parentItem = new ButtonItem();
                parentItem.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
                parentItem.Name = "";
                parentItem.SubItemsExpandWidth = 14;
                parentItem.Text = "";
                parentItem.Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[""];
                parentItem.HoverImage = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[""];
                parentItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { subItem1, subItem2 });

                withBlock1.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                withBlock1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                withBlock1.ContainerControlProcessDialogKey = true;
                ((System.Windows.Forms.Control)withBlock1).Dock = System.Windows.Forms.DockStyle.Left;
                withBlock1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { parentItem, colorPicker, buttonItem4, buttonItem5, buttonItem3 });
                withBlock1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
                ((System.Windows.Forms.Control)withBlock1).Location = new System.Drawing.Point(3, 0);
                ((System.Windows.Forms.Control)withBlock1).Name = "RibbonBar1";
                ((System.Windows.Forms.Control)withBlock1).Size = new System.Drawing.Size(151, 112);
                withBlock1.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
                ((System.Windows.Forms.Control)withBlock1).TabIndex = 0;
                ((System.Windows.Forms.Control)withBlock1).Text = "OUTPUT";
                withBlock1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                withBlock1.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                withBlock.Add(withBlock1);
                return withBlock;
            }
        }

        private void ColorPickerDropDown1_SelectedColorChanged(object sender, System.EventArgs e)
        {
            _AnnotationColorPicker.Image = ႨႥ();
            if (ႣႷ.ႷႰ.Checked | ႣႷ.Ⴜ.Checked)
            {
                ႥႣ();
                ReportChart.Annotations[ReportChart.Annotations.Count - 1].BringToFront();
            }
            else if (ReportChart.Annotations.Count > 0)
                ReportChart.Annotations.Remove(ReportChart.Annotations[ReportChart.Annotations.Count - 1]);

            ႣႷ.Ⴃ = false;

        }




    }
}
