namespace lorriTix.Resources.Forms
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;
    using System.Runtime;
    using System.Security;
    using System.Windows.Forms;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class frmInvalidData_it
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal frmInvalidData_it()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    ResourceManager manager = new ResourceManager("lorriTix.Resources.Forms.frmInvalidData.it", Controls.CtlPairsPortfolio_it.GetOwnerAssembly<System.Type>(typeof(frmInvalidData_it), 'Ŭ', 0x124));
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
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

        [SecuritySafeCritical]
        static frmInvalidData_it()
        {
            Controls.ctlCointegrationMonitor.InitializeResolver();
        }

        [SecuritySafeCritical]
        internal static Control.ControlCollection GetControlCollection<TControl>(TControl control, char key, short salt) where TControl : Control
        {
            return control.Controls;
        }

        [SecuritySafeCritical]
        internal static void ApplyBorder<TStyle>(TStyle style, DevComponents.DotNetBar.eBorderType border, int salt, char key) where TStyle : DevComponents.DotNetBar.ItemStyle
        {
            style.Border = border;
        }

        [SecuritySafeCritical]
        internal static void ApplyExpandButtonType<TPanel>(TPanel panel, DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, short salt, char key) where TPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.ExpandButtonType = buttonType;
        }

        [SecuritySafeCritical]
        internal static void SetWatermarkText<TRow, TText>(TRow row, TText text, int salt, int key) where TRow : DevComponents.DotNetBar.SuperGrid.GridGroupByRow where TText : class
        {
            row.WatermarkText = (string)(object)text;
        }

        [SecuritySafeCritical]
        internal static void SetRowHeaderIndexOffset<TPanel>(TPanel panel, int offset, int salt, char key) where TPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.RowHeaderIndexOffset = offset;
        }

        [SecuritySafeCritical]
        internal static double GetBidAskAverage<TTick>(TTick tick, char key, short salt) where TTick : DataFeed.Tick
        {
            return tick.TryGetBidAskAverage();
        }

        [SecuritySafeCritical]
        internal static void SetBorderTop<TStyle>(TStyle style, DevComponents.DotNetBar.eStyleBorderType borderType, int salt, int key) where TStyle : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderTop = borderType;
        }

        [SecuritySafeCritical]
        internal static Delegate CombineDelegates<TFirst, TSecond>(TFirst first, TSecond second, char key, int salt) where TFirst : Delegate where TSecond : Delegate
        {
            return Delegate.Combine(first, second);
        }

        [SecuritySafeCritical]
        internal static System.Windows.Forms.DataVisualization.Charting.Cursor GetCursor<TArea>(TArea area, char key, int salt) where TArea : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            return area.CursorX;
        }

        [SecuritySafeCritical]
        internal static int GetMouseY<TArgs>(TArgs args, short salt, char key) where TArgs : MouseEventArgs
        {
            return args.Y;
        }
    }
}
