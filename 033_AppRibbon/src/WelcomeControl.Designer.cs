using System;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using brameDor.Resources.UserControls.Sidebar;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
	internal sealed partial class WelcomeControl : UserControl
	{
		private readonly MainRibbonForm Controller;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ToolStripMenuItem contextMenuItem;

		private DevComponents.DotNetBar.PanelEx buttonPanel;
		private beeUI.beeTableLayoutPanel layoutPanel;

		private DevComponents.DotNetBar.ButtonX FirstButton;

		private DevComponents.DotNetBar.ButtonX SecondButton;

		private DevComponents.DotNetBar.ButtonX forumButton;


		private DevComponents.DotNetBar.ButtonX overSpreadButtonB;


		private DevComponents.DotNetBar.ButtonX overSpreadButtonC;

		private DevComponents.DotNetBar.ButtonX chartButton;

		private DevComponents.DotNetBar.ButtonX tradeButtonA;

		private DevComponents.DotNetBar.ButtonX tradeButtonB;
		private WelcomeButton welcomeOpenButtonA;

		private WelcomeButton welcomeOpenButtonB;

		private WelcomeButton welcomeOpenButtonC;

		private WelcomeButton welcomeOpenButtonD;

		private WelcomeButton saveButton;

		private WelcomeButton refreshButton;

		private WelcomeButton lockButton;

		private WelcomeButton welcomeOpenButtonH;


		private DevComponents.DotNetBar.ButtonX feedbackButton;

		private DevComponents.DotNetBar.ButtonX aboutButton;

		private brameDor.Resources.Forms.Ribbon.RibbonBroker.BrokerButtons brokerButtons = new brameDor.Resources.Forms.Ribbon.RibbonBroker.BrokerButtons();

		internal WelcomeControl(MainRibbonForm p)
		{
			InitializeComponent();
			DateTime dtVolatilityCurveMinimumDate = RibbonIcebergOptionsEvaluator3D.GetStartDate('q', 13);
			BinaryStreamExtensions.SetWelcomeButtonImage<Image, WelcomeButton>(welcomeOpenButtonA, brameDor.Resources.UserControls.ctlWelcome.GetOpenImageA(), 'ˤ', 688);
			BinaryStreamExtensions.SetWelcomeButtonImage<Image, WelcomeButton>(welcomeOpenButtonB, brameDor.Resources.UserControls.ctlWelcome.GetOpenImageB(), 'Ǚ', 397);
			BinaryStreamExtensions.SetWelcomeButtonImage<Image, WelcomeButton>(welcomeOpenButtonC, brameDor.Resources.UserControls.ctlWelcome.GetOpenImageC(), 'ȥ', 625);
			BinaryStreamExtensions.SetWelcomeButtonImage<Image, WelcomeButton>(refreshButton, brameDor.Resources.UserControls.ctlWelcome.GetRefreshImage(), 'ɟ', 523);
			BinaryStreamExtensions.SetWelcomeButtonImage<Image, WelcomeButton>(brokerButtons.ScriptButton, brameDor.Resources.UserControls.ctlWelcome.GetScriptImage(), 'ή', 1018);
			BinaryStreamExtensions.SetWelcomeButtonImage<Image, WelcomeButton>(saveButton, brameDor.Resources.UserControls.ctlWelcome.GetSaveImage(), 'Ā', 340);
			BinaryStreamExtensions.SetWelcomeButtonImage<Image, WelcomeButton>(welcomeOpenButtonD, brameDor.Resources.UserControls.ctlWelcome.GetOpenImageD(), '>', 106);
			BinaryStreamExtensions.SetWelcomeButtonImage<Image, WelcomeButton>(lockButton, brameDor.Resources.UserControls.ctlWelcome.GetLockImage(), 'ɲ', 550);
			BinaryStreamExtensions.SetWelcomeButtonImage<Image, WelcomeButton>(brokerButtons.OpenFileButtonA, brameDor.Resources.UserControls.ctlWelcome.GetFileImageA(), '\u0008', 92);
			BinaryStreamExtensions.SetWelcomeButtonImage<Image, WelcomeButton>(brokerButtons.PermissionButtonA, brameDor.Resources.UserControls.ctlWelcome.GetPermissionImageA(), '̷', 867);
			BinaryStreamExtensions.SetWelcomeButtonImage<Image, WelcomeButton>(brokerButtons.OpenFileButtonB, brameDor.Resources.UserControls.ctlWelcome.GetFileImageB(), 'Ȋ', 606);
			brameDor.Resources.Forms.frmUIPreview.ApplyDateState<WelcomeButton>(brokerButtons.OpenFileButtonB, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.CompareDates(dtVolatilityCurveMinimumDate, new DateTime(2024, 6, 1), 100, 81), 'Ǆ', 481);
			BinaryStreamExtensions.SetWelcomeButtonImage<Image, WelcomeButton>(welcomeOpenButtonH, brameDor.Resources.UserControls.ctlWelcome.GetOpenImageH(), '͒', 774);
			bool flag = global::brameDor.frmAccountsDetails.HasPermission((calneVo.UserPermissions)54, 'ǡ', 496);
			RibbonOverSpreadView.SetControlEnabled<Control>(refreshButton, flag, '\u001B', '\r');
			RibbonOverSpreadView.SetControlEnabled<Control>(brokerButtons.np, flag, '͎', '͘');
			RibbonOverSpreadView.SetControlEnabled<Control>(overSpreadButtonC, flag, '͙', '\u034F');
			bool flag2 = global::brameDor.frmAccountsDetails.HasPermission((calneVo.UserPermissions)67, '+', 58);
			RibbonOverSpreadView.SetControlEnabled<Control>(lockButton, flag2, 'ƶ', 'Ơ');
			RibbonOverSpreadView.SetControlEnabled<Control>(tradeButtonB, flag2, 'ɭ', 'ɻ');
			RibbonOverSpreadView.SetControlEnabled<Control>(brokerButtons.ExtraButtonA, flag2, 'Ł', 'ŗ');
			RibbonOverSpreadView.SetControlEnabled<Control>(brokerButtons.OpenFileButtonA, flag2, '¼', 'ª');
			RibbonOverSpreadView.SetControlEnabled<Control>(feedbackButton, flag2, 'ʍ', 'ʛ');
			RibbonOverSpreadView.SetControlEnabled<Control>(brokerButtons.ExtraButtonB, flag2, '͌', '͚');
			RibbonOverSpreadView.SetControlEnabled<Control>(welcomeOpenButtonD, flag2, 'u', 'c');
			RibbonOverSpreadView.SetControlEnabled<Control>(brokerButtons.ChartHelpButton, flag2, 'ɉ', 'ɟ');
			RibbonOverSpreadView.SetControlEnabled<Control>(brokerButtons.ExtraButtonC, flag2, 'γ', 'Υ');
			RibbonOverSpreadView.SetControlEnabled<Control>(brokerButtons.OpenFileButtonB, flag2, 'ϟ', 'ω');
			RibbonOverSpreadView.SetControlEnabled<Control>(brokerButtons.ExtraButtonD, flag2, '̈', '̞');
			((Control)brokerButtons.ExtraButtonE).Enabled = flag2;
			bool flag3 = calneVo.UserInfo.HasPermission((calneVo.UserPermissions)64) || calneVo.UserInfo.HasPermission((calneVo.UserPermissions)67);
			((Control)brokerButtons.PermissionButtonA).Enabled = flag3;
			((Control)brokerButtons.PermissionButtonB).Enabled = flag3;
			aboutButton.Enabled = flag3;
			welcomeOpenButtonB.WithOpen = true;
			welcomeOpenButtonC.WithOpen = true;
			lockButton.WithOpen = true;
			brokerButtons.OpenFileButtonA.WithOpen = true;
			brokerButtons.OpenFileButtonB.WithOpen = true;
			welcomeOpenButtonB.OnOpenFile += OnFirstButtonClick;
			welcomeOpenButtonC.OnOpenFile += OnSecondButtonClick;
			lockButton.OnOpenFile += OnThirdButtonClick;
			brokerButtons.OpenFileButtonA.OnOpenFile += OnFourthButtonClick;
			brokerButtons.OpenFileButtonB.OnOpenFile += OnFifthButtonClick;
			Controller = p;
		}

		private void LoadWorkspaceOnClick(object p, EventArgs ps)
		{
			RibbonOverSpreadView.SetControlEnabled<Control>(welcomeOpenButtonA, false, 'Ŀ', 'ĩ');
			StrategyChartPanel.InvalidateControl(this, 131, 'Í');
			brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 219, '\u0085');
			try
			{
				global::brameDor.GlobalWorkspace.LoadFromFileAndApply();
			}
			finally
			{
				if (!base.IsDisposed)
				{
					((Control)welcomeOpenButtonA).Enabled = true;
				}
			}
		}

		private void CloseFormOnClick(object p, EventArgs ps)
		{
			RibbonOverSpreadView.SetControlEnabled<Control>(welcomeOpenButtonB, false, 'Ǻ', 'Ǭ');
			StrategyChartPanel.InvalidateControl(this, 107, '%');
			brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 596, 'Ȋ');
			try
			{
				MainRibbonForm form = Controller;
				if (form != null)
				{
					form.ShowChartSelectionDialog(null);
				}
			}
			finally
			{
				((Control)welcomeOpenButtonB).Enabled = true;
			}
		}

		private void ResetStateOnClick(object p, EventArgs ps)
		{
			RibbonOverSpreadView.SetControlEnabled<Control>(welcomeOpenButtonC, false, 'ΰ', 'Φ');
			StrategyChartPanel.InvalidateControl(this, 46, '`');
			brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 532, 'Ɋ');
			try
			{
				if (Controller != null)
				{
					Controller.RebuildWatchlistUI(0);
				}
			}
			finally
			{
				((Control)welcomeOpenButtonC).Enabled = true;
			}
		}

		private void RefreshViewOnClick(object p, EventArgs ps)
		{
			RibbonOverSpreadView.SetControlEnabled<Control>(welcomeOpenButtonD, false, 'ß', 'É');
			StrategyChartPanel.InvalidateControl(this, 560, 'ɾ');
			brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 533, 'ɋ');
			try
			{
				if (Controller != null)
				{
					Controller.ShowTemplateSelection();
				}
			}
			finally
			{
				((Control)welcomeOpenButtonD).Enabled = true;
			}
		}

		private void ResetLayoutOnClick(object p, EventArgs ps)
		{
			RibbonOverSpreadView.SetControlEnabled<Control>(brokerButtons.ScriptButton, false, 'Ǐ', 'Ǚ');
			StrategyChartPanel.InvalidateControl(this, 289, 'ů');
			brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 266, 'Ŕ');
			try
			{
				MainRibbonForm.ShowScriptEditor();
			}
			finally
			{
				((Control)brokerButtons.ScriptButton).Enabled = true;
			}
		}

		private void OpenResourceLinkOnClick(object p, EventArgs ps)
		{
			RibbonOverSpreadView.SetControlEnabled<Control>(welcomeOpenButtonH, false, '\u0087', '\u0091');
			StrategyChartPanel.InvalidateControl(this, 845, '̃');
			brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 875, '̵');
			try
			{
				if (Controller != null)
				{
					Controller.OpenHomePage(null, null);
				}
			}
			finally
			{
				((Control)welcomeOpenButtonH).Enabled = true;
			}
		}

		private void ShowSettingsOnClick(object p, EventArgs ps)
		{
			RibbonOverSpreadView.SetControlEnabled<Control>(overSpreadButtonB, false, '\u0014', '\u0002');
			StrategyChartPanel.InvalidateControl(this, 165, 'ë');
			brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 102, '8');
			try
			{
				if (RibbonIcebergVolatilityFinder.GetLanguage('˒', 'ʼ') == (calneVo.LanguageSettings.Language)0)
				{
					RibbonChart.StartProcess<string>(RibbonIcebergStrategyWhatIf.DecodeString(2, 12L, 1538807120, 27), '\u0097', 130);
				}
				else
				{
					global::System.Diagnostics.Process.Start(RibbonIcebergStrategyVolatilityCone.DecodeString(8, 655005963, null, null));
				}
			}
			finally
			{
				((Control)overSpreadButtonB).Enabled = true;
			}
		}

		private void OpenHelpOnClick(object p, EventArgs ps)
		{
			RibbonOverSpreadView.SetControlEnabled<Control>(FirstButton, false, 'Ͱ', 'ͦ');
			StrategyChartPanel.InvalidateControl(this, 753, 'ʿ');
			brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 504, 'Ʀ');
			try
			{
				if (RibbonIcebergVolatilityFinder.GetLanguage('Œ', 'ļ') == (calneVo.LanguageSettings.Language)0)
				{
					RibbonChart.StartProcess<string>(SoundSettingsPanel.DecodeString(7, 683073925, 10L, '0'), 'ͯ', 890);
				}
				else
				{
					global::System.Diagnostics.Process.Start(global::brameDor.Forms.FrmNotifyFeatureTriggerLevels.DecodeString(2, null, 352863849, null));
				}
			}
			finally
			{
				((Control)FirstButton).Enabled = true;
			}
		}

		private void OpenTradeLinkOnClick(object p, EventArgs ps)
		{
			RibbonOverSpreadView.SetControlEnabled<Control>(brokerButtons.TradeLinkButton, false, 'γ', 'Υ');
			StrategyChartPanel.InvalidateControl(this, 331, 'ą');
			brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 0, '^');
			try
			{
				if (RibbonIcebergVolatilityFinder.GetLanguage('ϗ', 'ι') == (calneVo.LanguageSettings.Language)0)
				{
					RibbonChart.StartProcess<string>(RibbonWatchlist.DecodeString(1162289003, 3, null), '̹', 812);
				}
				else
				{
					global::System.Diagnostics.Process.Start(global::brameDor.Forms.Subviews.CtlSettingsSpeech.DecodeString(775826756, 3L, 1));
				}
			}
			finally
			{
				((Control)brokerButtons.TradeLinkButton).Enabled = true;
			}
		}

		private void OpenChartHelpOnClick(object p, EventArgs ps)
		{
			RibbonOverSpreadView.SetControlEnabled<Control>(brokerButtons.ChartHelpButton, false, 'ǉ', 'ǟ');
			StrategyChartPanel.InvalidateControl(this, 177, 'ÿ');
			brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.UpdateControl<Control>(this, 125, '#');
			try
			{
				if (RibbonIcebergVolatilityFinder.GetLanguage('ƕ', 'ǻ') == (calneVo.LanguageSettings.Language)0)
				{
					RibbonChart.StartProcess<string>(RibbonChart.DecodeString(4, 2076730237, null), 'ǥ', 496);
				}
				else
				{
					global::System.Diagnostics.Process.Start(RibbonChartImages.DecodeString(7, 'j', 306867204));
				}
			}
			finally
			{
				((Control)brokerButtons.ChartHelpButton).Enabled = true;
			}
		}
	}
}
