namespace lorriTix.Resources.Controls
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class ctlSpreadViewControl
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal ctlSpreadViewControl()
        {
        }

        static ctlSpreadViewControl()
        {
            ctlCointegrationMonitor.InitializeResolver();
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("lorriTix.Resources.Controls.ctlSpreadViewControl", typeof(ctlSpreadViewControl).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string LocalizedText1()
        {
            return ResourceManager.GetString(lorriTix.Resources.Classes.Filters.DecodeCachedString(4, 5, null, 1323793398), resourceCulture);
        }

        internal static string LocalizedText2()
        {
            return ResourceManager.GetString(lorriTix.Resources.Classes.Filters.DecodeCachedString(4, 27, null, 1323793403), resourceCulture);
        }

        internal static string LocalizedText3()
        {
            return ResourceManager.GetString(App.Charting.PairChartControl.DecodeString(7, 34843537, 15, typeof(App.Charting.ChartState)), resourceCulture);
        }

        internal static string LocalizedText4()
        {
            return ResourceManager.GetString(App.Charting.SpreadUtilities.GetCachedString(null, 2, 1529762906), resourceCulture);
        }

        internal static string LocalizedText5()
        {
            return ResourceManager.GetString(lorriTix.ctlSpreadViewTechnical.DecodeString(2, 0, 1381633399, null), resourceCulture);
        }

        internal static string LocalizedText6()
        {
            return ResourceManager.GetString(lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098416121, 5), resourceCulture);
        }

        internal static string LocalizedText7()
        {
            return ResourceManager.GetString(lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(App.Charting.AssetSide), 54064314, null, 8), resourceCulture);
        }

        internal static void SetCornerType<T0>(T0 style, DevComponents.DotNetBar.eCornerType cornerType, char key, short check) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.CornerType = cornerType;
        }

        internal static DevComponents.DotNetBar.Rendering.SuperTabColorTable GetTabStripColor<T0>(T0 tabControl, char key, int check) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            return tabControl.TabStripColor;
        }

        internal static void WriteInt<T0>(T0 writer, int value, int key, char check) where T0 : System.IO.BinaryWriter
        {
            writer.Write(value);
        }

        internal static void WriteWithStream<T0, T1>(T1 writer, T0 stream, short key, short check) where T0 : System.IO.MemoryStream where T1 : System.IO.BinaryWriter
        {
            calneVo.LoadSave.Write(writer, stream);
        }

        internal static void WriteLong<T0>(T0 writer, long value, short key, short check) where T0 : System.IO.BinaryWriter
        {
            writer.Write(value);
        }

        internal static void ClearGridRows<T0>(T0 container, int key, char check) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            beeUI.beeSuperGrid.ClearRowsForContainer(container);
        }

        internal static void SetFormattingEnabled<T0>(T0 listControl, bool enabled, int key, int check) where T0 : System.Windows.Forms.ListControl
        {
            listControl.FormattingEnabled = enabled;
        }

        internal static void SetTabIndex<T0>(T0 pictureBox, int tabIndex, short key, char check) where T0 : System.Windows.Forms.PictureBox
        {
            pictureBox.TabIndex = tabIndex;
        }

        internal static void SetValueChangedTrigger<T0>(T0 input, DevComponents.Editors.eTriggerType trigger, short key, char check) where T0 : DevComponents.Editors.NumericInputBase
        {
            input.ValueChangedTrigger = trigger;
        }

        internal static DataFeed.BarInterface GetBarItem<T0>(T0 series, int index, int key, char check) where T0 : DataFeed.BarSerieInterface
        {
            System.IComparable item = series.GetItem(index);
            return (object)item as DataFeed.BarInterface;
        }

        internal static System.Windows.Forms.DataVisualization.Charting.LabelStyle GetAxisLabelStyle<T0>(T0 axis, short key, char check) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            return axis.LabelStyle;
        }

        internal static void InitializeChart<T0>(T0 chart, short key, short check) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            beeUI.ChartHelpers.InitializeChartControl(chart);
        }

        internal static System.Drawing.Color ResolveColor(char key, short check)
        {
            return System.Drawing.Color.Navy;
        }

        internal static System.Drawing.Color GetTextColor<T0>(T0 style, char key, short check) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            return style.TextColor;
        }

        internal static void SetBorderWidth<T0>(T0 properties, int width, char key, short check) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            properties.BorderWidth = width;
        }

        internal static void SetCursor<T0>(T0 control, System.Windows.Forms.Cursor cursor, int key, short check) where T0 : System.Windows.Forms.Control
        {
            control.Cursor = cursor;
        }

        internal sealed class ViewControls
        {
            internal DevComponents.DotNetBar.ButtonX ButtonPrimary;
            internal DevComponents.DotNetBar.ButtonX ButtonSecondary;
            internal System.Windows.Forms.Label LabelTitle;
            internal System.Windows.Forms.Label LabelSubtitle;
            internal beeUI.beeTableLayoutPanel LayoutMain;
            internal System.Windows.Forms.Label LabelCaption;
            internal System.Windows.Forms.Label LabelDescription;
            internal System.Windows.Forms.Panel PanelContent;
            internal beeUI.beeTableLayoutPanel LayoutFooter;
            internal System.Windows.Forms.Label LabelStatus;
            internal System.Windows.Forms.Label LabelValueOne;
            internal System.Windows.Forms.Label LabelValueTwo;
            internal System.Windows.Forms.Label LabelValueThree;
            internal DevComponents.DotNetBar.Controls.GroupPanel GroupPanelMain;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ComboBoxSelector;
            internal DevComponents.Editors.DoubleInput InputValueOne;
            internal DevComponents.Editors.DoubleInput InputValueTwo;
            internal DevComponents.Editors.DoubleInput InputValueThree;
            internal DevComponents.DotNetBar.Controls.CheckBoxX CheckBoxOption;
            internal DevComponents.DotNetBar.Controls.GroupPanel GroupPanelSecondary;
            internal DevComponents.DotNetBar.PanelEx PanelHeader;

            internal ViewControls()
            {
            }
        }
    }
}
