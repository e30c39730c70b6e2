using System;

namespace jallaLix.Resources.Editors
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class ctlEditorAlert
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ctlEditorAlert()
        {
        } 

        static ctlEditorAlert()
        {
            global::jallaLix.Resources.Indicators.ScriptedIndicator.RegisterResourceResolver();
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get{
                if (object.ReferenceEquals(resourceMan, null)) 
                    resourceMan = new global::System.Resources.ResourceManager("jallaLix.Resources.Editors.ctlEditorAlert", global::brameDor.FrmIndicatorParameters2.GetAssembly(typeof(ctlEditorAlert), 120, 85));
                
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get{
                return resourceCulture;
            }
            set{
                resourceCulture = value;
            }
        } 

        internal static string GetAlertText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(ResourceManager, ctlEditorExpert.DecodeString(12, 0, 1311664900), resourceCulture, 'ȏ', 567);
        }
        
        internal static string GetWarningText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(ResourceManager, ctlEditorIndicator.ResolveCachedString(8, 1, 1659750394), resourceCulture, 'Ą', 316);
        }

        internal static string GetErrorText() =>
            global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(ResourceManager, global::IndicatorSerialization.LookupException.LookupString(1351681075, 7, null), resourceCulture, '\u0008', 48);
        internal static string GetInfoText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(ResourceManager, ctlEditorExpert.DecodeString(23, 8, 1311664905), resourceCulture, 'ű', 329);
        }

        internal static string GetNoticeText() =>
            global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(ResourceManager, global::IndicatorSerialization.LookupException.LookupString(1351681078, 7, null), resourceCulture, 'ľ', 262);
        internal static string GetPromptText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(ResourceManager, ctlEditorExpert.DecodeString(12, 4, 1311664906), resourceCulture, 'Ɠ', 427);
        }

        internal static string GetCaptionText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(ResourceManager, ctlIndicatorOutput.DecodeString(0, null, 630846835, null), resourceCulture, '>', 6);
        }

        internal static string GetHintText() =>
            global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(ResourceManager, ctlIndicatorOutput.DecodeString(6, null, 630846832, null), resourceCulture, '\u000F', 55);
        internal static string GetFooterText() =>
            global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(ResourceManager, ctlEditorIndicator.ResolveCachedString(4, 8, 1659750398), resourceCulture, 'Ω', 913);
        internal static string GetTitleText()
        {
            return global::IndicatorSerialization.ScriptArgumentParser.LoadResourceString<global::System.Globalization.CultureInfo, string, global::System.Resources.ResourceManager>(ResourceManager, ctlEditorIndicator.ResolveCachedString(6, 5, 1659750344), resourceCulture, 'ʋ', 691);
        }

        internal static global::System.Reflection.Assembly ResolveRequestingAssembly<T0>(T0 args, int key1, short key2) where T0 : global::System.ResolveEventArgs
        {
            return args.RequestingAssembly;
        }

        internal static global::System.Delegate CombineDelegates<T0, T1>(T0 first, T1 second, short key1, int key2) where T0 : global::System.Delegate where T1 : global::System.Delegate
        {
            return global::System.Delegate.Combine(first, second);
        }

        internal static int GetColorLuminance(global::System.Drawing.Color color, int key1, short key2)
        {
            return global::calneVo.Extensions.Luminance(color);
        }

        internal static string JoinStrings(string[] values, short key1, short key2)
        {
            return string.Concat(values);
        }

        internal static void SetItemBorder<T0>(T0 style, global::DevComponents.DotNetBar.eBorderType border, char key1, int key2) where T0 : global::DevComponents.DotNetBar.ItemStyle
        {
            style.Border = border;
        }

        internal static global::DevComponents.DotNetBar.ColorEx GetItemColor<T0>(T0 style, short key1, int key2) where T0 : global::DevComponents.DotNetBar.ItemStyle
        {
            switch ((key1 ^ key2) - 79)
            {
                case 0:
                    return style.BorderColor;
                case 1:
                    return style.ForeColor;
                default:
                    return null;
            }
        }

        internal static global::System.Windows.Forms.TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 panel, int key1, char key2) where T0 : global::System.Windows.Forms.TableLayoutPanel
        {
            return panel.ColumnStyles;
        }

        internal static global::DevComponents.DotNetBar.ElementStyle GetTextBoxElementStyle<T0>(T0 textBox, char key1, int key2) where T0 : global::DevComponents.DotNetBar.Controls.TextBoxX
        {
            return textBox.Border;
        }

        internal static string ToStringOf<T0>(T0 value, int key1, char key2)
        {
            return ((object)value).ToString();
        }

        internal static global::System.Drawing.Image LoadImageFile<T0>(T0 fileName, bool useEmbeddedColorManagement, int key1, short key2) where T0 : class
        {
            return global::System.Drawing.Image.FromFile((string)(object)fileName, useEmbeddedColorManagement);
        }

        internal static void SetItemVisible<T0>(T0 item, bool visible, short key1, int key2) where T0 : global::DevComponents.DotNetBar.BaseItem
        {
            item.Visible = visible;
        }

        internal static global::System.Windows.Forms.DialogResult ShowFormDialog<T0>(T0 form, int key1, short key2) where T0 : global::System.Windows.Forms.Form
        {
            return form.ShowDialog();
        }

        internal static void SetControlForeColor<T0>(T0 control, global::System.Drawing.Color color, int key1, int key2) where T0 : global::System.Windows.Forms.Control
        {
            control.ForeColor = color;
        }

        internal static void SetListFormatting<T0>(T0 list, bool enabled, char key1, short key2) where T0 : global::System.Windows.Forms.ListControl
        {
            list.FormattingEnabled = enabled;
        }

        internal static global::FastColoredTextBoxNS.Range GetTextRange<T0>(T0 textBox, int key1, char key2) where T0 : global::FastColoredTextBoxNS.FastColoredTextBox
        {
            return textBox.Range;
        }

        internal static string GetParamValue<T0>(T0 param, short key1, short key2) where T0 : global::beeScripts.Param
        {
            return param.Value;
        }

        internal static global::System.Drawing.Color GetDefaultColor<T0>(T0 output, int key1, char key2) where T0 : global::beeScripts.TIndicatorOutput
        {
            return output.DefaultColor;
        }

        internal static int GetLineStyle<T0>(T0 output, char key1, int key2) where T0 : global::beeScripts.TIndicatorOutput
        {
            return output.LineStyle;
        }

        internal static string GetBuyScript<T0>(T0 script, short key1, short key2) where T0 : global::beeScripts.StrategyScript
        {
            return script.Script0_Buy;
        }

        internal static void ClearUndoHistory<T0>(T0 textBox, char key1, short key2) where T0 : global::FastColoredTextBoxNS.FastColoredTextBox
        {
            textBox.ClearUndo();
        }

        internal static void SetPanelCanvasColor<T0>(T0 panel, global::System.Drawing.Color color, char key1, int key2) where T0 : global::DevComponents.DotNetBar.PanelControl
        {
            panel.CanvasColor = color;
        }

        internal static void SetTimerEnabled<T0>(T0 timer, bool enabled, short key1, char key2) where T0 : global::System.Windows.Forms.Timer
        {
            timer.Enabled = enabled;
        }

        internal static bool IsInvalidNumber(double value, int key1, int key2)
        {
            switch ((key1 ^ key2) - 40)
            {
                case 0:
                    return double.IsInfinity(value);
                case 1:
                    return double.IsNaN(value);
                default:
                    return true;
            }
        }

        internal static global::DevComponents.DotNetBar.Rendering.SuperTabColorTable GetTabColorTable<T0>(T0 tabControl, short key1, short key2) where T0 : global::DevComponents.DotNetBar.SuperTabControl
        {
            return tabControl.TabStripColor;
        }
    }
}
