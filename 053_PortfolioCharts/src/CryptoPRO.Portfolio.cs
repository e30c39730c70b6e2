/*
 * Nested helpers of ChartPartControl2: a stateless selector class with one shared instance that
 * maps key/value pairs to strings, a closure holding one strategy-context entry whose methods fold
 * values or a color out of that context, a mutable double holder, and a struct grouping a
 * component container, a table layout, four labels and eight color-picker buttons. The closure's
 * methods all read its entry field, so it must be set before they are called.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using galdaLio;
using IxroLio.UI;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl2 : AbstractPartControl
    {
        [System.Serializable]
        internal sealed class SelectorCache
        {
            /// <summary>
            /// The class has no fields, so this one instance can serve every caller.
            /// </summary>
            public static readonly ChartPartControl2.SelectorCache Instance = new ChartPartControl2.SelectorCache();

            public SelectorCache()
            {
            }

            /// <summary>
            /// Only the pair's value reaches the formatter; the key is ignored.
            /// </summary>
            internal string FormatContextName(KeyValuePair<string, StrategyContext> m)
            {
                return TextBuilder.FormatContext<StrategyContext>(m.Value, 57, 'M');
            }

            /// <summary>
            /// ExtractName, ExtractLabel and ExtractTag all return the key unchanged and drop the
            /// value.
            /// </summary>
            internal string ExtractName(KeyValuePair<string, double> m)
            {
                return m.Key;
            }

            internal string ExtractLabel(KeyValuePair<string, double> m)
            {
                return m.Key;
            }

            internal string ExtractTag(KeyValuePair<string, double> m)
            {
                return m.Key;
            }
        }

        private sealed class ContextClosure
        {
            public KeyValuePair<string, StrategyContext> entry;

            public ContextClosure()
            {
            }

            /// <summary>
            /// The string argument is ignored; the result is the running total plus this context's
            /// value, so with n = 1.5 and a looked-up 2.0 it returns 3.5.
            /// </summary>
            internal double AddStrategyValue(string m, double n)
            {
                return n + ChartPartControl.GetStrategyValue<StrategyContext>(entry.Value, 210, 128);
            }

            /// <summary>
            /// Same accumulation as AddStrategyValue, but adds the number from SelectGreekValue.
            /// </summary>
            internal double AddScaledValue(string m, double n)
            {
                return n + PortfolioSettingsControl3.SelectGreekValue<StrategyContext>(entry.Value, 638, 622);
            }

            /// <summary>
            /// Both arguments are ignored, so the color depends only on the entry's context.
            /// </summary>
            internal Color ResolveColor(string m, Color n)
            {
                return ChartPartControl.GetContextColor<StrategyContext>(entry.Value, 894, '\u0368');
            }
        }

        /// <summary>
        /// Being a class, every holder of the same instance sees writes to Value.
        /// </summary>
        internal sealed class ValueHolder
        {
            internal double Value;

            internal ValueHolder()
            {
            }
        }

        /// <summary>
        /// As a struct it is copied on assignment, so setting fields on a copy leaves the original
        /// unchanged.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ColorPanelControls
        {
            internal IContainer components;

            internal beeUI.beeTableLayoutPanel layoutPanel;

            internal System.Windows.Forms.Label labelHeader;

            internal System.Windows.Forms.Label labelLow;

            internal System.Windows.Forms.Label labelHigh;

            internal System.Windows.Forms.Label labelHint;

            internal DevComponents.DotNetBar.ColorPickerButton colorPickerBackground;

            internal DevComponents.DotNetBar.ColorPickerButton colorPickerForeground;

            internal DevComponents.DotNetBar.ColorPickerButton colorPickerGrid;

            internal DevComponents.DotNetBar.ColorPickerButton colorPickerLine;

            internal DevComponents.DotNetBar.ColorPickerButton colorPickerFill;

            internal DevComponents.DotNetBar.ColorPickerButton colorPickerBorder;

            internal DevComponents.DotNetBar.ColorPickerButton colorPickerText;

            internal DevComponents.DotNetBar.ColorPickerButton colorPickerHighlight;
        }
    }
}
