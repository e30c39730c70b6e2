using calneVo;
using brameDor.Properties;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed class MainWindow : DevComponents.DotNetBar.Metro.MetroForm
    {
        public MainWindow()
        {
            this.InitializeComponent();
            this.Icon = new System.Drawing.Icon(brameDor.Properties.Resources.frmMainIcon);
            Program.MakeBigger(this);
            // CreateHandle is called only when no handle exists yet.
            if (!base.IsHandleCreated)
            {
                base.CreateHandle();
            }
            // Reading Handle forces the native window to exist now, so Invoke in RefreshState can
            // marshal back to this thread even before the form is ever shown.
            IntPtr handle = base.Handle;
            // Records the constructing thread as the UI thread; RefreshState compares against it
            // to decide whether it must marshal through Invoke.
            uiThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            // Refresh is deferred about 100 units through DelayedActions rather than run here, so
            // the form finishes construction before RefreshState can close it.
            DelayedActions.AddAction(100, new Action(this.OnDelayedRefresh));
        }

        public void RefreshState()
        {
            // Either of these two checks returning true ends the refresh without closing the form.
            if (StreamExtensions.ReadControlFlags(this, 'ę', 'ķ'))
            {
                return;
            }
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴄ(this, 759, 654))
            {
                return;
            }
            // When called off the UI thread, the call is re-entered on the UI thread through
            // Invoke, which blocks until it runs; Close is only ever reached on the thread
            // recorded in the constructor.
            if (uiThreadId != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                base.Invoke(new System.Windows.Forms.MethodInvoker(this.OnInvokeRefresh));
                return;
            }
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the container's Ⴀ member is disposed here, and only when it is non-null.
                if (componentContainer.Ⴀ != null)
                {
                    componentContainer.Ⴀ.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(116, 0);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Base";
            this.ResumeLayout(false);
        }

        private void OnDelayedRefresh()
        {
            this.RefreshState();
        }

        private void OnInvokeRefresh()
        {
            this.RefreshState();
        }

        internal static string GetExceptionMessage<T0>(T0 exception, int option, short key1, short key2) where T0 : System.Exception
        {
            // The helpers below share one gate: they act only when the two keys XOR to the fixed
            // constant, otherwise they return null, false or do nothing. Here key2 ^ key1 must
            // equal 46.
            if (((key2 ^ key1) - 46) != 0)
            {
                return null;
            }
            return (object)calneVo.Extensions.ExtendedMessage(exception, option) as string;
        }

        internal static void ResetSession(char key1, short key2)
        {
            // A key XOR of 127 initializes the planning runner, 128 clears user data, and any
            // other value does nothing.
            switch ((key2 ^ key1) - 127)
            {
                case 0:
                    beeExpertGenerator.PlanningRunner.Initialize();
                    break;
                case 1:
                    calneVo.UserInfo.ClearData();
                    break;
            }
        }

        internal static System.Speech.Synthesis.VoiceInfo GetVoiceInfo<T0>(T0 voice, int key1, int key2) where T0 : System.Speech.Synthesis.InstalledVoice
        {
            // Returns null unless key2 ^ key1 equals 113.
            if (((key2 ^ key1) - 113) != 0)
            {
                return null;
            }
            return voice.VoiceInfo;
        }

        internal static galdaLio.PayoffChartTemplate GetPayoffTemplate<T0>(T0 context, short key1, short key2) where T0 : galdaLio.StrategyContext
        {
            // Returns null unless key1 ^ key2 equals 89; the template is cast with as, so a
            // mismatched type also yields null.
            if (((key1 ^ key2) - 89) != 0)
            {
                return null;
            }
            return (object)context.PayoffTemplate as galdaLio.PayoffChartTemplate;
        }

        internal static System.Collections.IEnumerator GetElementEnumerator<T0>(T0 elements, char key1, short key2) where T0 : System.Windows.Forms.Layout.ArrangedElementCollection
        {
            // Returns null unless key1 ^ key2 equals 76, so callers must check for null before
            // iterating.
            if (((key1 ^ key2) - 76) != 0)
            {
                return null;
            }
            return elements.GetEnumerator();
        }

        internal static bool TryHttpGet<T0, T1, T2>(T2 url, ref string result, ref System.Exception error, double firstTimeout, double secondTimeout, T1 firstText, T0 secondText, short key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            // Returns false without a request unless key1 ^ key2 equals 48; result and error then
            // keep their incoming values.
            if (((key1 ^ key2) - 48) != 0)
            {
                return false;
            }
            // The generic arguments are cast to string, so passing any non-string reference type
            // throws InvalidCastException.
            return beeNetwork.HTTPClient.Get((string)(object)url, ref result, ref error, firstTimeout, secondTimeout, (string)(object)firstText, (string)(object)secondText);
        }

        internal static void ExportChart<T0, T1>(T0 chart, T1 path, int key1, int key2) where T0 : miraFen.ctlChart where T1 : class
        {
            // Saves only when key1 ^ key2 equals 31; otherwise the call is silently ignored.
            if (((key1 ^ key2) - 31) == 0)
            {
                chart.SaveChart((string)(object)path);
            }
        }

        internal static void SetQatCancelText<T0, T1>(T0 localization, T1 text, short key1, short key2) where T0 : DevComponents.DotNetBar.RibbonLocalization where T1 : class
        {
            // Assigns the caption only when key1 ^ key2 equals 116.
            if (((key1 ^ key2) - 116) == 0)
            {
                localization.QatDialogCancelButton = (string)(object)text;
            }
        }

        private int uiThreadId;

        private brameDor.Resources.Forms.frmMain.ComponentContainer componentContainer;

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct AppState
        {
            internal int retryCount;
            internal bool isRunning;
            internal calneVo.ThreadSafeObject<System.Guid> sessionId;
            internal string connectionString;
            internal System.Collections.Generic.Dictionary<DataFeed.IDataFeed, int> feedSubscriptions;
            internal IxroLio.IcebergExtensionsManager extensionsManager;
            internal System.Threading.Timer refreshTimer;
            internal string statusText;
            internal System.Collections.Generic.List<System.Guid> accountIds;
            internal calneVo.ThreadSafeBool isConnected;
            internal DevComponents.DotNetBar.RibbonTabItem[] ribbonTabs;
            internal long lastTicks;
            internal Nevron.UI.WinForm.Controls.NRichTextLabel messageLabel;
            internal DevComponents.DotNetBar.RibbonControl ribbonControl;
            internal DevComponents.Editors.ComboItem symbolComboItem;
            internal DevComponents.DotNetBar.GalleryGroup chartGalleryGroup;
            internal DevComponents.DotNetBar.GalleryGroup templateGalleryGroup;
            internal DevComponents.DotNetBar.GalleryGroup indicatorGalleryGroup;
            internal System.Windows.Forms.ImageList iconImageList;
            internal DevComponents.Editors.ComboItem periodComboItem;
            internal DevComponents.Editors.ComboItem strategyComboItem;
            internal DevComponents.DotNetBar.DockSite leftDockSite;
            internal DevComponents.DotNetBar.DockContainerItem dockContainerItem;
            internal DevComponents.DotNetBar.DockSite rightDockSite;
            internal DevComponents.DotNetBar.DockSite topDockSite;
            internal DevComponents.DotNetBar.DockSite bottomDockSite;
            internal DevComponents.DotNetBar.DotNetBarManager barManager;
            internal System.Windows.Forms.ContextMenuStrip contextMenu;
            internal DevComponents.DotNetBar.ProgressBarItem progressBarItem;
            internal System.Windows.Forms.ToolStripSeparator menuSeparator;
            internal System.Windows.Forms.ToolStripMenuItem menuItem;
            internal DevComponents.DotNetBar.StyleManagerAmbient styleManager;
            internal DevComponents.DotNetBar.ButtonX actionButton;
            internal DevComponents.DotNetBar.ControlContainerItem controlContainerItem;
            internal ScanStatusControl profile;
        }
    }
}
