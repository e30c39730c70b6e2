namespace lorriTix.Resources.Forms
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Security;
    using zalneBex;
    using lorriTix.Resources.Controls;
    using DataFeed;
    using DataFeed.Selections;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed partial class FrmRealMarketSettings_it
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal FrmRealMarketSettings_it()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Resources
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("lorriTix.Resources.Forms.FrmRealMarketSettings.it", CtlPairsPortfolio_it.GetOwnerAssembly<Type>(typeof(FrmRealMarketSettings_it), 'ĩ', 353));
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
        static FrmRealMarketSettings_it()
        {
            ctlCointegrationMonitor.InitializeResolver();
        }

        [SecuritySafeCritical]
        internal static GridColumnHeader GetColumnHeader<T0>(T0 c, short p, int t) where T0 : GridPanel
        {
            return ((GridPanel)c).ColumnHeader;
        }

        [SecuritySafeCritical]
        internal static void LogError<T0, T1>(T0 c, T1 p, short t, int v) where T0 : Logger where T1 : Exception
        {
            c.Error(p);
        }

        [SecuritySafeCritical]
        internal static double GetAmount<T0>(T0 c, char p, int t) where T0 : FrmSplitAmount
        {
            return c.Amount;
        }

        [SecuritySafeCritical]
        internal static void SetPanelText<T0, T1>(T0 c, T1 p, short t, short v) where T0 : GridPanel where T1 : class
        {
            switch ((t ^ v) - 72)
            {
                case 0:
                    ((GridPanel)c).NoRowsText = (string)(object)p;
                    break;
                case 1:
                    ((GridPanel)c).Name = (string)(object)p;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static Image LoadImage<T0>(T0 c, bool p, char t, char v) where T0 : class
        {
            return Image.FromFile((string)(object)c, p);
        }

        [SecuritySafeCritical]
        internal static int GetBarIndex<T0>(T0 c, DateTime p, int t, short v) where T0 : BarSerieInterface
        {
            return c.GetIndexByDate(p);
        }

        [SecuritySafeCritical]
        internal static Delegate RemoveDelegate<T0, T1>(T0 c, T1 p, short t, short v) where T0 : Delegate where T1 : Delegate
        {
            return Delegate.Remove(c, p);
        }

        [SecuritySafeCritical]
        internal static void SetSplitterColors<T0>(T0 c, eColorSchemePart p, char t, int v) where T0 : ExpandableSplitter
        {
            switch ((t ^ v) - 90)
            {
                case 0:
                    ((ExpandableSplitter)c).HotBackColor2SchemePart = p;
                    break;
                case 1:
                    ((ExpandableSplitter)c).HotExpandLineColorSchemePart = p;
                    break;
            }
        }
    }
}
