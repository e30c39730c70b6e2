using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using calneVo;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;

namespace IxroLio.Workflow.Designer.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class ctlConditionEditor
    {
        private static ResourceManager resourceManager;
        private static CultureInfo resourceCulture;

        internal ctlConditionEditor()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("IxroLio.Workflow.Designer.Resources.ctlConditionEditor", ctlFlowChartDesigner.GetAssembly<Type>(typeof(ctlConditionEditor), 85, '\u0005'));
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        [SpecialName]
        internal static string LookupFirstString() => global::StrategyAlertEditors.StrategyAlertPanel.GetLocalizedString<ResourceManager, CultureInfo, string>(ResourceManager, frmEditStrategyAlert.DecodeString(null, 0, 1340963601), resourceCulture, 'Ÿ', 316);

        [SpecialName]
        internal static string LookupSecondString() => global::StrategyAlertEditors.StrategyAlertPanel.GetLocalizedString<ResourceManager, CultureInfo, string>(ResourceManager, ctlStrategyQuickAlerts.DecodeString(null, 465020422, 3), resourceCulture, '\u0098', 220);

        [SpecialName]
        internal static string LookupThirdString() => global::StrategyAlertEditors.StrategyAlertPanel.GetLocalizedString<ResourceManager, CultureInfo, string>(ResourceManager, frmEditStrategyAlert.DecodeString(null, 3, 1340963612), resourceCulture, 'ƌ', 456);

        [SpecialName]
        internal static string LookupFourthString() => global::StrategyAlertEditors.StrategyAlertPanel.GetLocalizedString<ResourceManager, CultureInfo, string>(ResourceManager, ctlStrategyQuickAlerts.DecodeString(null, 465020445, 2), resourceCulture, 'V', 18);

        [SecuritySafeCritical]
        static ctlConditionEditor()
        {
            IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.RegisterResourceResolver();
        }

        [SecuritySafeCritical]
        internal static void CreateGridRowCells<T0, T1>(T0 m, T1 x, int y, char z) where T0 : GridRow where T1 : GridPanel
        {
            if ((y ^ z) - 86 == 0)
                beeUI.GenericColumnTag.CreateRowCells(m, x);
        }

        [SecuritySafeCritical]
        internal static bool IsColumnOnScreen<T0>(T0 m, int x, char y) where T0 : GridColumn
        {
            if ((y ^ x) - 56 == 0)
                return m.IsOnScreen;
            return true;
        }

        [SecuritySafeCritical]
        internal static GridColumn GetCellColumn<T0>(T0 m, int x, char y) where T0 : GridCell
        {
            object result = null;
            if ((y ^ x) - 70 == 0)
                result = m.GridColumn;
            return result as GridColumn;
        }

        [SecuritySafeCritical]
        internal static bool IsInfinite(double m, int x, char y)
        {
            if ((x ^ y) - 7 == 0)
                return double.IsInfinity(m);
            return false;
        }

        [SecuritySafeCritical]
        internal static Underlying GetUserDefinedUnderlying<T0>(T0 m, int x, char y) where T0 : StrategyContext
        {
            object result = null;
            if ((y ^ x) - 49 == 0)
                result = m.UserDefinedMainUnderlying;
            return (Underlying)result;
        }

        [SecuritySafeCritical]
        internal static void RepaintControl<T0>(T0 m, short x, char y) where T0 : System.Windows.Forms.Control
        {
            switch ((x ^ y) - 83)
            {
                case 0:
                    m.CreateControl();
                    break;
                case 1:
                    m.SuspendLayout();
                    break;
                case 2:
                    m.SuspendLayout();
                    break;
                case 3:
                    m.Invalidate();
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void SetContextMenu<T0, T1>(T1 m, T0 x, char y, char z) where T0 : System.Windows.Forms.ContextMenuStrip where T1 : System.Windows.Forms.Control
        {
            if ((z ^ y) - 120 == 0)
                m.ContextMenuStrip = x;
        }

        [SecuritySafeCritical]
        internal static void SetIntegerValue<T0>(T0 m, int x, int y, short z) where T0 : IntegerInput
        {
            if ((y ^ z) - 122 == 0)
                m.Value = x;
        }

        [SecuritySafeCritical]
        internal static bool CheckPriceFilters<T0>(T0 m, short x, char y) where T0 : PriceFilters
        {
            switch ((y ^ x) - 8)
            {
                case 0:
                    return m.VerifyZeroTick;
                case 1:
                    return m.VerifyTickTimeout;
                case 2:
                    return m.VerifyUnderlyingBidAsk;
                default:
                    return false;
            }
        }

        [SecuritySafeCritical]
        internal static LanguageSettings.Language GetCurrentLanguage(int m, char x)
        {
            if ((x ^ m) - 117 == 0)
                return LanguageSettings.CurrentLanguageID;
            return default(LanguageSettings.Language);
        }

        [SecuritySafeCritical]
        internal static System.Windows.Forms.Cursor GetHandCursor(short m, short x)
        {
            if ((x ^ m) - 38 == 0)
                return System.Windows.Forms.Cursors.Hand;
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetPanelColorScheme<T0>(T0 m, eDotNetBarStyle x, short y, char z) where T0 : PanelControl
        {
            if ((z ^ y) - 37 == 0)
                m.ColorSchemeStyle = x;
        }

        [SecuritySafeCritical]
        internal static void SetDisabledBackColor<T0>(T0 m, System.Drawing.Color x, char y, short z) where T0 : GroupPanel
        {
            if ((z ^ y) - 62 == 0)
                m.DisabledBackColor = x;
        }

        [SecuritySafeCritical]
        internal static void SetCornerType<T0>(T0 m, eCornerType x, char y, short z) where T0 : ElementStyle
        {
            if ((z ^ y) - 20 == 0)
                m.CornerType = x;
        }

        [SecuritySafeCritical]
        internal static ElementStyle GetMouseOverStyle<T0>(T0 m, int x, int y) where T0 : PanelControl
        {
            object result = null;
            if ((y ^ x) - 99 == 0)
                result = m.StyleMouseOver;
            return result as ElementStyle;
        }

        [SecuritySafeCritical]
        internal static void SetMinValue<T0>(T0 m, int x, int y, int z) where T0 : IntegerInput
        {
            if ((z ^ y) - 85 == 0)
                m.MinValue = x;
        }

        [SecuritySafeCritical]
        internal static void SetDrawMode<T0>(T0 m, System.Windows.Forms.DrawMode x, int y, char z) where T0 : System.Windows.Forms.ComboBox
        {
            if ((z ^ y) - 80 == 0)
                m.DrawMode = x;
        }

        [SecuritySafeCritical]
        internal static object GetOperandProperty<T0>(T0 m, short x, short y) where T0 : WorkflowOperand
        {
            if ((x ^ y) - 21 == 0)
                return m.Property;
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetTimerEnabled<T0>(T0 m, bool x, char y, short z) where T0 : System.Windows.Forms.Timer
        {
            if ((z ^ y) - 59 == 0)
                m.Enabled = x;
        }

        [SecuritySafeCritical]
        internal static IDataFeed GetDataFeed<T0>(T0 m, int x, char y) where T0 : galdaLio.Security
        {
            object result = null;
            if ((x ^ y) - 22 == 0)
                result = m.DataFeed;
            return result as IDataFeed;
        }

        [SecuritySafeCritical]
        internal static byte[] ToByteArray<T0>(T0 m, short x, char y) where T0 : MemoryStream
        {
            if ((x ^ y) - 33 == 0)
                return m.ToArray();
            return null;
        }

        [SecuritySafeCritical]
        internal static string[] GetResourceNames<T0>(T0 m, short x, char y) where T0 : Assembly
        {
            if ((y ^ x) - 97 == 0)
                return m.GetManifestResourceNames();
            return null;
        }

        [SecuritySafeCritical]
        internal static System.Windows.Forms.DialogResult ShowCommonDialog<T0>(T0 m, int x, char y) where T0 : System.Windows.Forms.CommonDialog
        {
            if ((y ^ x) - 86 == 0)
                return m.ShowDialog();
            return System.Windows.Forms.DialogResult.None;
        }

        [SecuritySafeCritical]
        internal static void SetMouseWheelZoom<T0>(T0 m, bool x, short y, char z) where T0 : IxroLio.Workflow.Diagram.Designer
        {
            if ((y ^ z) - 59 == 0)
                m.MouseWheelZoomEnabled = x;
        }

        [SecuritySafeCritical]
        internal static void RemoveElementSelection<T0>(T0 m, IxroLio.Workflow.Diagram.Designer.ElementSelectionEventHandler x, int y, char z) where T0 : IxroLio.Workflow.Diagram.Designer
        {
            if ((z ^ y) - 27 == 0)
                m.ElementSelection -= x;
        }

        [SecuritySafeCritical]
        internal static void SetItemVisible<T0>(T0 m, bool x, char y, int z) where T0 : Nevron.UI.WinForm.Controls.NLightUIItem
        {
            if ((y ^ z) - 70 == 0)
                m.Visible = x;
        }

        [SecuritySafeCritical]
        internal static void SetDock<T0>(T0 m, System.Windows.Forms.DockStyle x, short y, char z) where T0 : System.Windows.Forms.Control
        {
            if ((y ^ z) - 82 == 0)
                m.Dock = x;
        }

        [SecuritySafeCritical]
        internal static void SetTransparentColor(System.Windows.Forms.ImageList m, System.Drawing.Color x, char y, char z)
        {
            if ((y ^ z) - 37 == 0)
                m.TransparentColor = x;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct ControlGroup
        {
            internal WorkflowItem WorkflowItem;

            internal System.Drawing.Color ForeColor;

            internal System.Drawing.Color BackColor;

            internal System.Windows.Forms.Label TitleLabel;

            internal TextBoxX NameTextBox;

            internal beeTableLayoutPanel LayoutPanel;

            internal System.Windows.Forms.Label DescriptionLabel;

            internal System.Windows.Forms.Label ValueLabel;

            internal System.Windows.Forms.Label HintLabel;

            internal System.Windows.Forms.Label CaptionLabel;

            internal System.Windows.Forms.Label MinimumLabel;

            internal System.Windows.Forms.Label MaximumLabel;

            internal CheckBoxX OnScreenCheckBox;

            internal CheckBoxX VisibleCheckBox;

            internal CheckBoxX EnabledCheckBox;

            internal CheckBoxX ReadOnlyCheckBox;

            internal System.Windows.Forms.Label ModeLabel;

            internal System.Windows.Forms.Label TypeLabel;

            internal System.Windows.Forms.Label NameLabel;

            internal GroupPanel OptionsGroupPanel;

            internal PanelEx ContentPanel;

            internal GroupPanel FooterGroupPanel;
        }
    }
}
