using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using lorriTix.Resources.Controls;
using zalneBex;

namespace lorriTix.Resources.Forms
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class frmSpreadGridView_it
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal frmSpreadGridView_it()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("lorriTix.Resources.Forms.frmSpreadGridView.it", CtlPairsPortfolio_it.GetOwnerAssembly<Type>(typeof(frmSpreadGridView_it), 'L', 4));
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
        static frmSpreadGridView_it()
        {
            lorriTix.Resources.Controls.ctlCointegrationMonitor.InitializeResolver();
        }

        [SecuritySafeCritical]
        internal static void SaveSettings<T0>(T0 c, short e, short p) where T0 : SettingsBase
        {
            c.Save();
        }

        [SecuritySafeCritical]
        internal static void LogDebug<T0, T1>(T1 c, T0 e, int p, char t) where T1 : Logger
        {
            c.Debug((object)e);
        }

        [SecuritySafeCritical]
        internal static double GetOrderAmount<T0>(T0 c, short e, char p) where T0 : RealMarketOrder
        {
            return c.OrderAmount;
        }

        [SecuritySafeCritical]
        internal static void SetTabLayoutType<T0>(T0 c, DevComponents.DotNetBar.eSuperTabLayoutType e, char p, int t) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            c.TabLayoutType = e;
        }

        [SecuritySafeCritical]
        internal static CloseReason GetCloseReason<T0>(T0 c, int e, char p) where T0 : FormClosingEventArgs
        {
            return c.CloseReason;
        }

        [SecuritySafeCritical]
        internal static void SetTabStop<T0>(T0 c, bool e, char p, short t) where T0 : Splitter
        {
            c.TabStop = e;
        }

        [SecuritySafeCritical]
        internal static TimeZoneInfo GetLocalTimeZone(int c, short e)
        {
            return TimeZoneInfo.Local;
        }

        [SecuritySafeCritical]
        internal static object CloneObject<T0>(T0 c, short e, int p) where T0 : ICloneable
        {
            return c.Clone();
        }

        [SecuritySafeCritical]
        internal static FormCollection GetOpenForms(char c, char e)
        {
            return Application.OpenForms;
        }

        [SecuritySafeCritical]
        internal static int GetBorderWidth<T0>(T0 c, int e, short p) where T0 : DataPointCustomProperties
        {
            return c.BorderWidth;
        }
    }
}
