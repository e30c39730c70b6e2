using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using galdaLio;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The wrappers its designer, LoadSettings and SaveSettings call and
    // no file holds, each doing what its name and arguments say (the colour pairing as its twin PortfolioSettingsPanel
    // reads and writes it; the designer's names, resources, styles and layout), and StrategyHedgeForm's number parse the settings
    // call (its view settings read is in StrategyHedgeForm.Missing.cs). The trailing keys are obfuscation, but for
    // JsonRestSerializer.SetColors: one name the obfuscator gave two setters, told apart by the keys ('Y'^60 = 101 is set
    // to row 4, the foreground the loader reads back; the other to row 5, the border).
    internal sealed partial class StrategyHedgeForm
    {
        internal static bool TryParseNumber<T0, T1>(T1 text, NumberStyles styles, T0 culture, ref double value, int key1, char key2) where T0 : IFormatProvider where T1 : class
        {
            return double.TryParse((string)(object)text, styles, culture, out value);
        }
    }

    internal static partial class DoubleComparer
    {
        internal static void SetSelectedColorImageRectangle<T0>(T0 picker, Rectangle rectangle, int key1, char key2) where T0 : ColorPickerButton
        {
            picker.SelectedColorImageRectangle = rectangle;
        }
    }

    internal sealed partial class PortfolioSettingsControl2
    {
        internal static Color ႨႭ<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewMarginsHistogramSettings
        {
            return settings.BackgroundTopColor;
        }

        internal static TableLayoutControlCollection GetControls<T0>(T0 table, char key1, int key2) where T0 : TableLayoutPanel
        {
            return table.Controls;
        }

        internal static void ႭႣ<T0>(T0 style, eCornerType corner, int key1, char key2) where T0 : ElementStyle
        {
            style.CornerType = corner;
        }
    }

    internal static partial class AxisAccessor
    {
        internal static Color ႳႷ<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewMarginsHistogramSettings
        {
            return settings.BackgroundBottomColor;
        }

        internal static Color ႥႷ<T0>(T0 settings, char key1, char key2) where T0 : PortfolioViewMarginsHistogramSettings
        {
            return settings.BorderColor;
        }
    }

    internal sealed partial class HedgeSettingsControl
    {
        internal static Color GetForegroundColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewMarginsHistogramSettings
        {
            return settings.ForegroundColor;
        }
    }

    internal static partial class ControlHelper2
    {
        internal static Color ႭႳ<T0>(T0 settings, char key1, char key2) where T0 : PortfolioViewMarginsHistogramSettings
        {
            return settings.TheoreticalColor;
        }

        internal static Color GetSelectedColor<T0>(T0 picker, char key1, int key2) where T0 : ColorPickerButton
        {
            return picker.SelectedColor;
        }

        internal static void ႷႤ<T0, T1>(T1 control, T0 name, char key1, char key2) where T0 : class where T1 : Control
        {
            control.Name = (string)(object)name;
        }
    }

    internal sealed partial class JsonRestSerializer
    {
        internal static void SetColors<T0>(T0 settings, Color color, char key1, int key2) where T0 : PortfolioViewMarginsHistogramSettings
        {
            if ((key1 ^ key2) == 101)
            {
                settings.ForegroundColor = color;
            }
            else
            {
                settings.BorderColor = color;
            }
        }
    }

    internal sealed partial class PortfolioGridControl
    {
        internal static void SetTheoreticalColor<T0>(T0 settings, Color color, int key1, int key2) where T0 : PortfolioViewMarginsHistogramSettings
        {
            settings.TheoreticalColor = color;
        }
    }

    internal static partial class TextBuilder
    {
        internal static void SetValueChangedTrigger<T0>(T0 input, eTriggerType trigger, char key1, int key2) where T0 : NumericInputBase
        {
            input.ValueChangedTrigger = trigger;
        }
    }

    internal abstract partial class SecurityImporterBase
    {
        internal static void ႤႤ<T0, T1>(T1 input, T0 handler, int key1, int key2) where T0 : Delegate where T1 : NumericInputBase
        {
            input.ValueChanged += (EventHandler)(object)handler;
        }
    }

    internal sealed partial class PortfolioTabView
    {
        internal static void ႨႰ<T0>(T0 control, char key1, int key2) where T0 : Control
        {
            control.SuspendLayout();
        }
    }

    internal sealed partial class CashFlowSettingsControl
    {
        internal static void SetBackColor<T0>(T0 control, Color color, char key1, char key2) where T0 : Control
        {
            control.BackColor = color;
        }
    }

    internal sealed partial class PortfolioColorPanel
    {
        internal static ElementStyle GetBackgroundStyle<T0>(T0 control, char key1, int key2) where T0 : BaseItemControl
        {
            return control.BackgroundStyle;
        }
    }

    internal sealed partial class HedgeColorSettingsControl
    {
        internal static void SetItemStyle<T0>(T0 control, eDotNetBarStyle style, int key1, int key2) where T0 : BaseItemControl
        {
            control.Style = style;
        }
    }

    internal static partial class ContextResolver
    {
        internal static object GetObject<T0, T1>(T0 resources, T1 name, char key1, int key2) where T0 : ResourceManager where T1 : class
        {
            return resources.GetObject((string)(object)name);
        }
    }
}

namespace IxroLio.Portfolio.Resources
{
    internal sealed partial class Import
    {
        internal static void SuspendLayout<T0>(T0 control, int key1, char key2) where T0 : System.Windows.Forms.Control
        {
            control.SuspendLayout();
        }
    }
}

namespace IxroLio.Portfolio.Resources.Forms
{
    internal static partial class FormRenameStrategy
    {
        internal static void SetImage<T0, T1>(T1 button, T0 image, int key1, int key2) where T0 : System.Drawing.Image where T1 : DevComponents.DotNetBar.ButtonX
        {
            button.Image = image;
        }
    }
}

namespace IxroLio.Portfolio.Import
{
    public static partial class GallalorImport
    {
        internal static void SetAccessibleRole<T0>(T0 control, System.Windows.Forms.AccessibleRole role, int key1, int key2) where T0 : System.Windows.Forms.Control
        {
            control.AccessibleRole = role;
        }
    }
}

namespace IxroLio.Portfolio.Views
{
    public partial class ctlViewHistoryMesh
    {
        internal sealed class ႠႤႼႠ
        {
        }
    }
}

namespace PortfolioCharts
{
    // The histogram's bottom background setter SaveSettings calls; the built one of this name takes the pie
    // chart's settings (CurrencyRateEditor.cs).
    internal sealed partial class CurrencyRateEditor
    {
        internal static void SetMarginsBackgroundColor<T0>(T0 settings, Color color, char key1, int key2) where T0 : PortfolioViewMarginsHistogramSettings
        {
            settings.BackgroundBottomColor = color;
        }
    }
}
