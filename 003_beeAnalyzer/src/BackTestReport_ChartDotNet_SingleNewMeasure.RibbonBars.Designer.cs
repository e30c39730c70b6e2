using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace beeAnalyzer
{
    [DesignerGenerated()]
    public partial class BackTestReport_ChartDotNet_SingleNewMeasure : BackTestReportBase_Signal
    {
        public override List<DevComponents.DotNetBar.RibbonBar> GetRibbonBars()
        {
            var _tmp_List_DotNetBar_RibbonBar_0_ = new List<DevComponents.DotNetBar.RibbonBar>();
            var _tmp_RibbonBar_1_ = new DevComponents.DotNetBar.RibbonBar();
            var _tmp_TagPerRibbonBar_2_ = new TagPerRibbonBar() { IsPersonalizzed = true };
            Tools.SetTag<object, System.Windows.Forms.Control>(_tmp_RibbonBar_1_, _tmp_TagPerRibbonBar_2_, ')', 102);
            MyNRichTextLabel.ႷႷ(_tmp_RibbonBar_1_, true, 'Ȉ', 578);

            DevComponents.DotNetBar.ButtonItem _tmp_ButtonItem_5_;
            if (BackTestReport_Weekly.ႨႳ<object>(ႰႣ, 504, 'ư'))
            {
                _tmp_ButtonItem_5_ = new DevComponents.DotNetBar.ButtonItem();
                (_tmp_ButtonItem_5_).Click += ႥႠ;
                BackTestReport_OrdersStats.SetImagePosition(_tmp_ButtonItem_5_, DevComponents.DotNetBar.eImagePosition.Top, 673, '˭');
                (_tmp_ButtonItem_5_).Name = BackTestresult_Example.Ⴀ(1975285323, 19, 6, 7);
                BackTestReport_Monthly.ႭႠ(_tmp_ButtonItem_5_, 14, 866, '̄');
                BackTestresult_Example.SetText(_tmp_ButtonItem_5_, BackTestReport_Summary.ႳႳ(0, 1568490305, typeof(MyNTreeNode_RootAggregate)), 882, 888);
                ႰႣ = _tmp_ButtonItem_5_;
                (_tmp_ButtonItem_5_).Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestresult_Example.Ⴀ(1975284862, 26, 2, 6)];
                BackTestReport_Aggregate_Summary.SetImage(_tmp_ButtonItem_5_, MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႷ(531607693, 3, 11L)], 325, 342);
            }
            else
            {
                _tmp_ButtonItem_5_ = ႰႣ;
            }

            DevComponents.DotNetBar.ButtonItem _tmp_ButtonItem_6_;
            if (BackTestReport_Weekly.ႨႳ<object>(ႰႳ, 737, 'ʩ'))
            {
                _tmp_ButtonItem_6_ = new DevComponents.DotNetBar.ButtonItem();
                ႰႳ = _tmp_ButtonItem_6_;
                (_tmp_ButtonItem_6_).Click += ႥႷ;
                BackTestReport_OrdersStats.SetImagePosition(_tmp_ButtonItem_6_, DevComponents.DotNetBar.eImagePosition.Top, 650, 'ˆ');
                (_tmp_ButtonItem_6_).Name = global::ႷႷ.ႼႠ.Ⴀ(1376381411, 8, typeof(controller));
                BackTestReport_Monthly.ႭႠ(_tmp_ButtonItem_6_, 14, 570, 'ɜ');
                BackTestresult_Example.SetText(_tmp_ButtonItem_6_, global::ႷႷ.ႼႠ.Ⴀ(1376381391, 1, typeof(controller)), 502, 508);
                (_tmp_ButtonItem_6_).Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_AGGREGATE_Weekly.ႣႣ(7, null, 16, 1061736436)];
                BackTestReport_Aggregate_Summary.SetImage(_tmp_ButtonItem_6_, MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestresult_Example.Ⴀ(1975284808, 5, 4, 12)], 600, 587);
            }
            else
            {
                _tmp_ButtonItem_6_ = ႰႳ;
            }

            DevComponents.DotNetBar.ButtonItem _tmp_ButtonItem_7_;
            if (BackTestReport_Weekly.ႨႳ<object>(Ⴅ.Ⴗ, 917, 'ϝ'))
            {
                _tmp_ButtonItem_7_ = new DevComponents.DotNetBar.ButtonItem();
                Ⴅ.Ⴗ = _tmp_ButtonItem_7_;
                Ⴅ.Ⴗ.Click += ႥႭ;
                BackTestReport_OrdersStats.SetImagePosition(_tmp_ButtonItem_7_, DevComponents.DotNetBar.eImagePosition.Top, 302, 'Ţ');
                (_tmp_ButtonItem_7_).Name = global::ႷႷ.ႼႠ.Ⴀ(1376381849, 2, typeof(TagPerChartAnnotation));
                BackTestReport_Monthly.ႭႠ(_tmp_ButtonItem_7_, 14, 33, 'G');
                BackTestresult_Example.SetText(_tmp_ButtonItem_7_, global::ႷႷ.ႼႠ.Ⴀ(1376381925, 1, typeof(beeAnalyzerUI.ႣႷႨႰ)), 471, 477);
                (_tmp_ButtonItem_7_).Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_AGGREGATE_Weekly.ႣႣ(8, null, 8, 1061736443)];
                BackTestReport_Aggregate_Summary.SetImage(_tmp_ButtonItem_7_, MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestresult_Example.Ⴀ(1975284812, 26, 0, 8)], 337, 322);
            }
            else
            {
                _tmp_ButtonItem_7_ = Ⴅ.Ⴗ;
            }

            DevComponents.DotNetBar.ButtonItem _tmp_ButtonItem_8_;
            if (BackTestReport_Weekly.ႨႳ<object>(ႰႠ, 636, 'ȴ'))
            {
                _tmp_ButtonItem_8_ = new DevComponents.DotNetBar.ButtonItem();
                ႰႠ = _tmp_ButtonItem_8_;
                (_tmp_ButtonItem_8_).Click += ႥႰ;
                BackTestReport_OrdersStats.SetImagePosition(_tmp_ButtonItem_8_, DevComponents.DotNetBar.eImagePosition.Top, 947, 'Ͽ');
                (_tmp_ButtonItem_8_).Name = BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 11, 1061735682);
                BackTestReport_Monthly.ႭႠ(_tmp_ButtonItem_8_, 14, 908, 'Ϫ');
                BackTestresult_Example.SetText(_tmp_ButtonItem_8_, BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 13, 1061735723), 205, 199);
                (_tmp_ButtonItem_8_).Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႳ(6, 1568489778, typeof(controller.ah))];
                BackTestReport_Aggregate_Summary.SetImage(_tmp_ButtonItem_8_, MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[Informative.Ⴈ(5, 1284033646, null)], 650, 665);
            }
            else
            {
                _tmp_ButtonItem_8_ = ႰႠ;
            }

            DevComponents.DotNetBar.ButtonItem _tmp_ButtonItem_14_;
            if (BackTestReport_Weekly.ႨႳ<object>(ႰႤ, 205, '\u0085'))
            {
                _tmp_ButtonItem_14_ = new DevComponents.DotNetBar.ButtonItem();
                ႰႤ = _tmp_ButtonItem_14_;
                (_tmp_ButtonItem_14_).Click += ႥႨ;
                BackTestReport_OrdersStats.SetImagePosition(_tmp_ButtonItem_14_, DevComponents.DotNetBar.eImagePosition.Top, 827, 'ͷ');
                (_tmp_ButtonItem_14_).Name = global::ႷႷ.ႼႠ.Ⴀ(1376381377, 8, typeof(Tools));
                BackTestReport_Monthly.ႭႠ(_tmp_ButtonItem_14_, 14, 444, 'ǚ');
                BackTestresult_Example.SetText(_tmp_ButtonItem_14_, global::ႷႷ.ႼႠ.Ⴀ(1376381227, 7, typeof(MyPropertygridForm)), 902, 908);
                (_tmp_ButtonItem_14_).Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[Informative.Ⴈ(8, 1284033644, null)];
                BackTestReport_Aggregate_Summary.SetImage(_tmp_ButtonItem_14_, MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 16, 1061735718)], 437, 422);
            }
            else
            {
                _tmp_ButtonItem_14_ = ႰႤ;
            }

            DevComponents.DotNetBar.ButtonItem _tmp_ButtonItem_15_;
            if (BackTestReport_Weekly.ႨႳ<object>(Ⴅ.Ⴓ, 444, 'Ǵ'))
            {
                _tmp_ButtonItem_15_ = new DevComponents.DotNetBar.ButtonItem();
                Ⴅ.Ⴓ = _tmp_ButtonItem_15_;
                (_tmp_ButtonItem_15_).Click += ႥႳ;
                BackTestReport_OrdersStats.SetImagePosition(_tmp_ButtonItem_15_, DevComponents.DotNetBar.eImagePosition.Top, 807, 'ͫ');
                (_tmp_ButtonItem_15_).Name = Informative.Ⴈ(4, 1284033613, null);
                BackTestReport_Monthly.ႭႠ(_tmp_ButtonItem_15_, 14, 6, '`');
                BackTestresult_Example.SetText(_tmp_ButtonItem_15_, Informative.Ⴈ(5, 1284033713, null), 735, 725);
                (_tmp_ButtonItem_15_).Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႷ(531608095, 7, 11L)];
                BackTestReport_Aggregate_Summary.SetImage(_tmp_ButtonItem_15_, MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_Summary.ႳႳ(6, 1568489762, typeof(ChartTAG))], 1021, 1006);
            }
            else
            {
                _tmp_ButtonItem_15_ = Ⴅ.Ⴓ;
            }

            DevComponents.DotNetBar.ColorPickerDropDown _tmp_ColorPickerDropDown_16_;
            if (BackTestReport_Weekly.ႨႳ<object>(ႭႨ, 647, 'ˏ'))
            {
                _tmp_ColorPickerDropDown_16_ = new DevComponents.DotNetBar.ColorPickerDropDown();
                ႭႨ = _tmp_ColorPickerDropDown_16_;
                RibbonTabDrawingButton.Ⴐ<System.EventHandler, DevComponents.DotNetBar.ColorPickerDropDown>(ႭႨ, new System.EventHandler(ႨႤ), 88, 59);
                BackTestReport_OrdersStats.SetImagePosition<DevComponents.DotNetBar.ButtonItem>(_tmp_ColorPickerDropDown_16_, DevComponents.DotNetBar.eImagePosition.Top, 828, 'Ͱ');
                (_tmp_ColorPickerDropDown_16_).Name = global::ႷႷ.ႼႠ.Ⴀ(1376381203, 4, typeof(BackTestReport_Settings));
                BackTestReport_Monthly.ႭႠ<DevComponents.DotNetBar.ButtonItem>(_tmp_ColorPickerDropDown_16_, 14, 295, 'Ł');
                BackTestresult_Example.SetText<DevComponents.DotNetBar.ButtonItem, string>(_tmp_ColorPickerDropDown_16_, global::ႷႷ.ႼႠ.Ⴀ(1376381198, 5, typeof(beeAnalyzerUI.ႣႷႨႣ)), 779, 769);
                BackTestReport_AGGREGATE_Weekly.ႣႼ(_tmp_ColorPickerDropDown_16_, false, 'Ǿ', 486);
                BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari.SetSelectedColor(_tmp_ColorPickerDropDown_16_, beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ('!', 7), 1000, 'ή');
                (_tmp_ColorPickerDropDown_16_).Image = ႨႼ();
            }
            else
            {
                _tmp_ColorPickerDropDown_16_ = ႭႨ;
            }

            var _tmp_ButtonItem_17_ = new DevComponents.DotNetBar.ButtonItem();
            BackTestReport_OrdersStats.SetImagePosition(_tmp_ButtonItem_17_, DevComponents.DotNetBar.eImagePosition.Top, 994, 'ή');
            (_tmp_ButtonItem_17_).Name = global::ႷႷ.ႼႠ.Ⴀ(1376381299, 0, typeof(BackTestReport_ChartDotNet.s));
            BackTestReport_Monthly.ႭႠ(_tmp_ButtonItem_17_, 14, 959, 'ϙ');
            BackTestresult_Example.SetText(_tmp_ButtonItem_17_, global::ႷႷ.ႼႠ.Ⴀ(1376381289, 4, typeof(BackTestReport_Trades)), 23, 29);
            (_tmp_ButtonItem_17_).Image = MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[Informative.Ⴈ(2, 1284033709, null)];
            BackTestReport_Aggregate_Summary.SetImage(_tmp_ButtonItem_17_, MyUiController._mybaktestReportUI._MyImageManager.MyImagesCollection[BackTestReport_AGGREGATE_Weekly.ႣႣ(4, null, 27, 1061735628)], 512, 531);
            MyPropertygridFormAdvanced.GetSubItems(_tmp_ButtonItem_17_, 872, 865).AddRange(new DevComponents.DotNetBar.BaseItem[] { _tmp_ButtonItem_5_, _tmp_ButtonItem_6_, _tmp_ButtonItem_7_ });

            (_tmp_RibbonBar_1_).BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            (_tmp_RibbonBar_1_).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            (_tmp_RibbonBar_1_).ContainerControlProcessDialogKey = true;
            (_tmp_RibbonBar_1_).Dock = System.Windows.Forms.DockStyle.Left;
            (_tmp_RibbonBar_1_).Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { _tmp_ButtonItem_17_, _tmp_ColorPickerDropDown_16_, _tmp_ButtonItem_14_, _tmp_ButtonItem_15_, _tmp_ButtonItem_8_ });
            (_tmp_RibbonBar_1_).LicenseKey = BackTestReportBase_Aggregate.Ⴓ(null, 286985482, 0);
            (_tmp_RibbonBar_1_).Location = new Point(3, 0);
            (_tmp_RibbonBar_1_).Name = BackTestresult_Example.Ⴀ(1975285427, 9, 3, 5);
            (_tmp_RibbonBar_1_).Size = new System.Drawing.Size(151, 112);
            (_tmp_RibbonBar_1_).Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            (_tmp_RibbonBar_1_).TabIndex = 0;
            (_tmp_RibbonBar_1_).Text = global::ႷႷ.ႼႠ.Ⴀ(1376381285, 8, typeof(MyChart));
            (_tmp_RibbonBar_1_).TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            (_tmp_RibbonBar_1_).TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            _tmp_List_DotNetBar_RibbonBar_0_.Add(_tmp_RibbonBar_1_);

            var _tmp_RibbonBar_9_ = new DevComponents.DotNetBar.RibbonBar();

            _tmp_RibbonBar_9_.Tag = _tmp_TagPerRibbonBar_2_;
            _tmp_RibbonBar_9_.AutoOverflowEnabled = true;
            _tmp_RibbonBar_9_.Text = BackTestReport_Summary.ႳႳ(5, 1568490291, typeof(RibbonTabDrawingButton));

            var _ComboBoxItem_11_ = new DevComponents.DotNetBar.ComboBoxItem();
            _ComboBoxItem_11_.DropDownHeight = 106;
            _ComboBoxItem_11_.ItemHeight = 16;
            var _ComboItem_12_ = new DevComponents.Editors.ComboItem();
            _ComboItem_12_.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381388, 2, typeof(InformativaPersonalizzata));
            _ComboItem_12_.Value = Informative.Ⴈ(8, 1284032785, null);
            var _ComboItem_13_ = new DevComponents.Editors.ComboItem();
            _ComboItem_13_.Text = BackTestReportBase_Aggregate.Ⴓ(null, 286985331, 6);
            _ComboItem_13_.Value = Informative.Ⴈ(6, 1284032799, null);
            _ComboBoxItem_11_.Items.AddRange(new object[] { _ComboItem_12_, _ComboItem_13_ });
            _ComboBoxItem_11_.Name = BackTestReport_Summary.ႳႷ(531607789, 2, 12L);
            _ComboBoxItem_11_.SelectedIndex = 0;
            _ComboBoxItem_11_.SelectedIndexChanged += ႨႥ;
            _tmp_RibbonBar_9_.Items.Add(_ComboBoxItem_11_);
            _tmp_RibbonBar_9_.LicenseKey = BackTestReportBase_Aggregate.Ⴓ(null, 286985480, 2);
            _tmp_List_DotNetBar_RibbonBar_0_.Add(_tmp_RibbonBar_9_);
            return _tmp_List_DotNetBar_RibbonBar_0_;
        }
    }
}
