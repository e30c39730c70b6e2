using System;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.Workflow.Designer;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;

// A repeat of s.settings.Designer.cs's field block, moved out of frmMain.Ribbon.cs: the start builds that copy.
namespace App.Ribbon
{
   internal sealed partial class MainRibbonForm : RibbonForm
   {
      #region Fields
      /// <summary>
      /// Cached sound file path, filled on first use by PlayNotificationSound; it is static, so it
      /// is shared across all instances.
      /// </summary>
      private static string defaultTitle;

      internal MainRibbonForm.SidebarPanel ChartPanel3;

      internal MainRibbonForm.ChartPanel4 ChartPanel2;

      internal MainRibbonForm.AlertPanelItem ChartGroup;

      internal MainRibbonForm.ChartPanel6 RiskPanel;

      internal MainRibbonForm.ChartPanel5 ChartPanel;

      internal MainRibbonForm.ChartPanel7 AlertsPanel;

      internal MainRibbonForm.GridState OptionsPanel;

      private MainRibbonForm.ActiveStrategyController ChartMenuItem;

      internal MainRibbonForm.AlertPanel4 ChartsPanel;

      internal MainRibbonForm.AlertPanel5 AlertView;

      internal MainRibbonForm.AlertSection AlertPanel2;

      internal MainRibbonForm.AlertPanel6 AlertList;

      internal MainRibbonForm.ButtonGroup3 ButtonGroupItem;

      internal MainRibbonForm.ItemCollection PaletteButtonGroup;

      internal MainRibbonForm.AlertPanel3 AlertView2;

      private System.Threading.Timer refreshTimer;

      internal MainRibbonForm.BrokerPanelState BrokerPanel;

      internal static readonly ThreadSafeObject<string> SharedStatus;

      internal int RefreshCount;

      private System.ComponentModel.IContainer components;

      #endregion
   }
}
