namespace jallaLix.Resources.Editors
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class ctlEditorSignal
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ctlEditorSignal()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Resources
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("jallaLix.Resources.Editors.ctlEditorSignal", brameDor.FrmIndicatorParameters2.GetAssembly(typeof(ctlEditorSignal), 391, 426));
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetLabelText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(Resources, ctlEditorExpert.DecodeString(17, 5, 1311664921), resourceCulture, 'ȵ', 525);
        }

        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetTooltipText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(Resources, ctlEditorIndicator.ResolveCachedString(12, 8, 1659750351), resourceCulture, 'Ş', 358);
        }

        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetHeaderText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(Resources, global::IndicatorSerialization.LookupException.LookupString(1351681080, 3, null), resourceCulture, 'ν', 901);
        }

        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetFooterText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(Resources, ctlIndicatorOutput.DecodeString(1, null, 630846840, null), resourceCulture, 'ʵ', 653);
        }

        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetCaptionText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(Resources, ctlEditorExpert.DecodeString(4, 7, 1311664927), resourceCulture, 'Ƹ', 384);
        }

        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetPromptText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(Resources, ctlEditorIndicator.ResolveCachedString(7, 2, 1659750337), resourceCulture, 'ǎ', 502);
        }

        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetMessageText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(Resources, global::IndicatorSerialization.LookupException.LookupString(1351681059, 3, null), resourceCulture, '\u038D', 949);
        }

        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetTitleText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(Resources, ctlIndicatorOutput.DecodeString(3, null, 630846817, null), resourceCulture, 'ŀ', 376);
        }

        [global::System.Runtime.CompilerServices.SpecialName()]
        internal static string GetHintText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(Resources, ctlEditorExpert.DecodeString(26, 3, 1311664934), resourceCulture, '˄', 764);
        }

        [global::System.Security.SecuritySafeCritical]
        static ctlEditorSignal()
        {
            global::jallaLix.Resources.Indicators.ScriptedIndicator.RegisterResourceResolver();
        }

        [global::System.Security.SecuritySafeCritical]
        internal static double CalculateValue(double value, double operand, char key, int salt)
        {
            switch ((salt ^ key) - 117)
            {
                case 0:
                    return System.Math.Pow(value, operand);
                case 1:
                    return System.Math.Min(value, operand);
                default:
                    return value;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetControlColumnSpan<TPanel, TControl>(TPanel panel, TControl control, int columnSpan, short key, char salt) where TPanel : System.Windows.Forms.TableLayoutPanel where TControl : System.Windows.Forms.Control
        {
            if ((salt ^ key) - 3 == 0)
            {
                panel.SetColumnSpan(control, columnSpan);
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetAccessibleRole<TControl>(TControl control, System.Windows.Forms.AccessibleRole role, short key, char salt) where TControl : System.Windows.Forms.Control
        {
            if ((salt ^ key) - 40 == 0)
            {
                control.AccessibleRole = role;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetBackColor<TControl>(TControl control, System.Drawing.Color color, int key, short salt) where TControl : System.Windows.Forms.Control
        {
            if ((key ^ salt) - 122 == 0)
            {
                control.BackColor = color;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static int ComputeWidth(ref System.Drawing.Size size, int fallback, short key)
        {
            if ((fallback ^ key) - 48 == 0)
            {
                return size.Width;
            }
            return fallback;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetExpandButtonType<TGrid>(TGrid grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, short key, char salt) where TGrid : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            if ((key ^ salt) - 87 == 0)
            {
                grid.ExpandButtonType = buttonType;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetShowTreeButton<TContainer>(TContainer container, bool show, short key, char salt) where TContainer : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            if ((key ^ salt) - 80 == 0)
            {
                container.ShowTreeButton = show;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void CloseDockTabItem<TBar, TItem>(TBar bar, TItem item, int key, short salt) where TBar : DevComponents.DotNetBar.Bar where TItem : DevComponents.DotNetBar.DockContainerItem
        {
            if ((key ^ salt) - 59 == 0)
            {
                bar.CloseDockTab(item);
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static char GetPressedKey<TArgs>(TArgs args, char fallback, int key) where TArgs : System.Windows.Forms.KeyPressEventArgs
        {
            if ((key ^ fallback) - 21 == 0)
            {
                return args.KeyChar;
            }
            return fallback;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetItemName<TItem, TName>(TItem item, TName name, char key, int salt) where TItem : DevComponents.DotNetBar.BaseItem where TName : class
        {
            if ((key ^ salt) - 28 == 0)
            {
                item.Name = (string)(object)name;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SubItemsCollection GetRibbonItems<TRibbonBar>(TRibbonBar ribbonBar, short key, int salt) where TRibbonBar : DevComponents.DotNetBar.RibbonBar
        {
            if ((salt ^ key) - 2 == 0)
            {
                return ribbonBar.Items;
            }
            return null;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<TContainer>(TContainer container, short key, char salt) where TContainer : DevComponents.DotNetBar.ItemContainer
        {
            if ((key ^ salt) - 76 == 0)
            {
                return container.BackgroundStyle;
            }
            return null;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetWatermarkBehavior<TTextBox>(TTextBox textBox, DevComponents.DotNetBar.eWatermarkBehavior behavior, int key, int salt) where TTextBox : DevComponents.DotNetBar.TextBoxItem
        {
            if ((salt ^ key) - 86 == 0)
            {
                textBox.WatermarkBehavior = behavior;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static int GetItemCount<TCollection>(TCollection collection, char key, int salt) where TCollection : System.Collections.ReadOnlyCollectionBase
        {
            if ((key ^ salt) - 38 == 0)
            {
                return collection.Count;
            }
            return 6;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color PickGreenShade(char key, int salt)
        {
            switch ((key ^ salt) - 21)
            {
                case 0:
                    return System.Drawing.Color.LightGreen;
                case 1:
                    return System.Drawing.Color.Green;
                default:
                    return default(System.Drawing.Color);
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetPreventEnterBeep<TTextBox>(TTextBox textBox, bool prevent, short key, char salt) where TTextBox : DevComponents.DotNetBar.Controls.TextBoxX
        {
            if ((salt ^ key) - 44 == 0)
            {
                textBox.PreventEnterBeep = prevent;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ColorEx GetBackColor2<TStyle>(TStyle style, char key, char salt) where TStyle : DevComponents.DotNetBar.ItemStyle
        {
            if ((key ^ salt) - 109 == 0)
            {
                return style.BackColor2;
            }
            return null;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperTabMenuBox GetMenuBox<TControlBox>(TControlBox controlBox, short key, short salt) where TControlBox : DevComponents.DotNetBar.SuperTabControlBox
        {
            if ((salt ^ key) - 71 == 0)
            {
                return controlBox.MenuBox as DevComponents.DotNetBar.SuperTabMenuBox;
            }
            return null;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetReadOnly<TTextBox>(TTextBox textBox, bool readOnly, int key, char salt) where TTextBox : System.Windows.Forms.TextBoxBase
        {
            if ((key ^ salt) - 67 == 0)
            {
                textBox.ReadOnly = readOnly;
            }
        }

        [global::System.Security.SecuritySafeCritical]
        internal static byte[] ReadBinaryBytes<TReader>(TReader reader, int count, char key, short salt) where TReader : System.IO.BinaryReader
        {
            if ((salt ^ key) - 67 == 0)
            {
                return reader.ReadBytes(count);
            }
            return null;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool IsItemSelected<TItem>(TItem item, short key, short salt) where TItem : System.Windows.Forms.ListViewItem
        {
            if ((key ^ salt) - 67 == 0)
            {
                return item.Selected;
            }
            return false;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridCellCollection GetRowCells<TRow>(TRow row, short key, char salt) where TRow : DevComponents.DotNetBar.SuperGrid.GridRow
        {
            if ((key ^ salt) - 97 == 0)
            {
                return row.Cells;
            }
            return null;
        }
    }
}
