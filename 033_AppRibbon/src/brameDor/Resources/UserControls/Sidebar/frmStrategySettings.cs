// Call wrappers used by the start (Program.cs; the trailing key arguments are obfuscation) and the main
// ribbon window's item holder.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security;

namespace brameDor.Resources.UserControls.Sidebar
{
    internal static partial class frmStrategySettings
    {
        [SecuritySafeCritical]
        internal static Process StartProcess<T>(T fileName, int key, char salt) where T : class
        {
            return Process.Start(fileName as string);
        }

        /// <summary>
        /// Holds the main ribbon window's designer items and refresh state (MainRibbonForm's
        /// settingsPanel; the class was not in the source). Its members are the ones the window's
        /// pieces read and set.
        /// </summary>
        internal sealed class RibbonItems
        {
            internal Guid ItemId;
            internal List<Guid> ItemIds;
            internal List<Guid> RecentDockGuids = new List<Guid>();
            internal calneVo.ThreadSafeBool IsRunning;
            internal ConcurrentDictionary<DevComponents.DotNetBar.DockContainerItem, int> ItemDocks;
            internal DevComponents.DotNetBar.DockContainerItem DockItem;
            internal DevComponents.DotNetBar.DockContainerItem LastDockItem;
            internal DevComponents.DotNetBar.RibbonTabItem TabItem;
            internal System.Threading.Timer RefreshTimer;
            internal long LastUpdateTicks;
            internal int RefreshCount;
            internal int RowCount;
            internal int Timeout;
            internal System.Windows.Forms.ImageList imageList;
            internal DevComponents.DotNetBar.Bar statusBar;
            internal DevComponents.DotNetBar.ItemContainer statusContainer;
            internal DevComponents.DotNetBar.ControlContainerItem statusControlContainer;
            internal Nevron.UI.WinForm.Controls.NRichTextLabel richTextLabel;
            internal DevComponents.DotNetBar.ApplicationButton applicationButton;
            internal DevComponents.DotNetBar.DockSite fillDockSite;
            internal DevComponents.DotNetBar.DockSite dockSiteTop;
            internal DevComponents.DotNetBar.DockSite toolbarTopDockSite;
            internal DevComponents.DotNetBar.DockSite toolbarLeftDockSite;
            internal DevComponents.DotNetBar.DockSite toolbarBottomDockSite;
            internal System.Windows.Forms.ToolStripMenuItem layoutMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem globalLayoutMenuItem;
            internal System.Windows.Forms.ToolStripMenuItem closeTabsMenuItem;
            internal System.Windows.Forms.ToolStripSeparator menuSeparator;
            internal DevComponents.DotNetBar.GalleryGroup galleryGroup1;
            internal DevComponents.DotNetBar.GalleryGroup galleryGroup2;
            internal DevComponents.DotNetBar.GalleryGroup galleryGroup3;
            internal DevComponents.Editors.ComboItem comboItem1;
            internal DevComponents.Editors.ComboItem comboItem2;
            internal DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient;
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(int id, int salt, int length, object unused)
        {
            return string.Empty;
        }
    }
}
