/*
 * A notification window that shows one finished order's details: the form caption, a colored title
 * with trade text, price and amount, a caption for the order source and a label for the completion
 * reason. Callers use the static ShouldNotifyOrder to skip order ids already shown, then call
 * SetNotification from any thread. SetNotification moves itself onto the thread that created the
 * window, fills the labels and shows the form. On closing, OnHiding subscribers receive the
 * inverse of the "don't show again" checkbox.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace IxroLio.Strategy.Forms.Basket
{
	public partial class frmFullAutoOrderNotification : MetroForm
	{
		/// <summary>
		/// Shared by every instance, so an order id shown by one window is suppressed for all later
		/// windows. Only key presence matters; the stored value is always '\0'.
		/// </summary>
		private static readonly ConcurrentDictionary<Guid, char> notifiedOrders = new ConcurrentDictionary<Guid, char>();

		/// <summary>
		/// Holds -1 until the constructor has forced the window handle, then the id of the thread
		/// that created it, which SetNotification compares against.
		/// </summary>
		private readonly int uiThreadId;

		private beeTableLayoutPanel tableLayoutPanel;

		private ButtonX btnOk;

		private Label lblTime;

		private Label lblInfo;

		private CheckBoxX chkDontShowAgain;

		private IxroLio.Strategy.Resources.ctlBasket.ControlGroup controlGroup;

		public bool DontShowAgain => chkDontShowAgain.Checked;

		/// <summary>
		/// Subscribers are stored in controlGroup.ExpandedChanged rather than in a field of this
		/// form. FormClosing raises that delegate.
		/// </summary>
		public event EventHandler<bool> OnHiding
		{
			add
			{
				EventHandler<bool> eventHandler = controlGroup.ExpandedChanged;
				EventHandler<bool> eventHandler2;
				// This is a lock-free retry loop: take a snapshot, build the combined delegate,
				// and swap it in only if the field still equals the snapshot. Otherwise retry with
				// the value another thread wrote, so concurrent subscriptions are not lost.
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<bool> value2 = (EventHandler<bool>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref controlGroup.ExpandedChanged, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<bool> eventHandler = controlGroup.ExpandedChanged;
				EventHandler<bool> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<bool> value2 = (EventHandler<bool>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref controlGroup.ExpandedChanged, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		public frmFullAutoOrderNotification()
		{
			controlGroup = new IxroLio.Strategy.Resources.ctlBasket.ControlGroup();
			uiThreadId = -1;
			InitializeComponent();

			string iconPath = (string)IxroLio.Strategy.Resources.Forms.FrmFutureOptionWarning.ResolvePath<string, string, string>(
				AppDomain.CurrentDomain.SetupInformation.ApplicationBase,
				StrategyPanels.StrategySettingsPanel.DecodeString(1232473928, 1, typeof(StrategyPanels.StrategyPanel.ImportContext), null),
				StrategyPanels.StrategySettingsPanel.DecodeString(1232473922, 3, typeof(StrategyPanels.PriceFilterDialog), null),
				'ʢ', 'ˣ');
			// The icon is optional; if the file is missing, the default form icon stays.
			if (System.IO.File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}

			IxroLio.Strategy.Controls.Basket.ctlBasket.PrepareControl(this, 458, 501);
			// The handle must exist before the thread id is recorded, because Invoke in
			// SetNotification needs a created handle to marshal calls.
			if (!StrategyPanels.FuturesOptionsWarningForm.IsControlReady(this, 146, 165))
			{
				CreateHandle();
			}
			_ = Handle;
			uiThreadId = Thread.CurrentThread.ManagedThreadId;

			// A canvas luminance above 127 is treated as a light theme and selects the first
			// bitmap; otherwise the second is used.
			controlGroup.IconBox.Image = (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127)
				? IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetLocalizedBitmap()
				: IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetLocalizedImage();
		}

		/// <summary>
		/// Returns true the first time an id is seen and false afterwards. For example, the first
		/// call with id X adds X and returns true; a second call runs the update lambda and returns
		/// false. Guid.Empty always returns true and is never recorded.
		/// </summary>
		public static bool ShouldNotifyOrder(Guid id)
		{
			bool shouldNotify = true;
			if (id != Guid.Empty)
			{
				// The add path never runs the update lambda, so shouldNotify stays true for a new
				// id.
				notifiedOrders.AddOrUpdate(id, '\0', (key, value) =>
				{
					shouldNotify = false;
					return '\0';
				});
			}
			return shouldNotify;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			Close();
		}

		public void SetNotification(Security security, Trade trade)
		{
			// A null security, an unresolved symbol or a null trade makes the call do nothing, and
			// the form is not shown.
			if (security == null)
			{
				return;
			}
			SymbolSelection symbol = IxroLio.Strategy.Classes.ImportPosition.ResolveSymbol(security, 280, 327);
			if (symbol == null || trade == null)
			{
				return;
			}

			// On a foreign thread, the call re-runs synchronously on the UI thread, repeating the
			// null checks there, and the original call returns.
			if (Thread.CurrentThread.ManagedThreadId != uiThreadId)
			{
				Invoke(new MethodInvoker(() => SetNotification(security, trade)));
				return;
			}

			StrategyContext context = IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetStrategyContext(security, '˭', 723);
			if (context != null && !string.IsNullOrEmpty(IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.GetContextName(context, 389, 'ǯ')))
			{
				Text = IxroLio.Strategy.Resources.Controls.ctlStrategySettingsAdditionalPayoff.GetContextName(context, 957, 'ϗ')
					+ StrategyPanels.StrategySettingsForm.DecodeString(11, 1, 274859816);
			}
			else
			{
				Text = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(7, 'ù', 9664033);
			}

			// Cleared first so a reused window does not keep the previous order's texts when the
			// source or reason below matches no case.
			controlGroup.CaptionLabel.Text = string.Empty;
			controlGroup.ValueLabel.Text = string.Empty;

			string price = string.Empty;
			if (symbol != null)
			{
				price = StrategyPanels.SecuritySelectionForm.GetPriceHtml(symbol, IxroLio.Strategy.Resources.ctlStrategyLegs.GetTradeFilledPrice(trade, 299, 317), 226, 'ñ');
			}
			else
			{
				string format = StrategyPanels.StrategySettingsForm.DecodeString(4, 0, 274859825)
					+ (IxroLio.Strategy.Resources.ctlStrategy.GetSecurityPriceDigits(security, 829, '͉') + 1).ToString();
				double filledPrice = IxroLio.Strategy.Resources.ctlStrategyLegs.GetTradeFilledPrice(trade, 29, 11);
				price = filledPrice.ToString(format, IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('ı', 'ń'));
			}

			string text = trade?.ToString()
				+ IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(6, '\u0013', 9664061)
				+ price;

			// The symbol's flag chooses between the trade's filled quantity and its trade value.
			double quantity = symbol.UseAmountAsQuantity
				? trade.GetFilledQuantity()
				: StrategyPanels.SecurityBasketControl.GetTradeValue(trade, 404, 'Ə');

			string currency = StrategyPanels.StrategySummaryControl.GetCurrencySymbol(security, 'Ȭ', 'ɛ');
			SymbolManagerConnector.CurrencyDescription description;
			// A currency entry found by the symbol's currency id, if non-null, replaces the symbol
			// taken from the security.
			if (SymbolManagerConnector.Connection.currencies.TryGetValue(StrategyPanels.FuturesOptionsWarningForm.GetCurrencyId(symbol, 550, 'ɞ'), out description)
				&& description != null)
			{
				currency = description.Symbol;
			}

			text = text
				+ StrategyPanels.StrategySettingsForm.DecodeString(15, 2, 274859831)
				+ IxroLio.Strategy.Forms.Settings.ctlStrategySettingsPriceFilters.FormatCurrency(quantity, currency, 3, '$');
			controlGroup.TitleLabel.Text = text;

			// A positive filled quantity gets the picked color on light canvases or pale green on
			// dark ones. Zero or negative gets red or coral.
			if (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127)
			{
				controlGroup.TitleLabel.ForeColor = (trade.GetFilledQuantity() > 0d)
					? StrategyPanels.StrategyEditorControl.PickColor()
					: Color.Red;
			}
			else
			{
				controlGroup.TitleLabel.ForeColor = (trade.GetFilledQuantity() > 0d)
					? Color.PaleGreen
					: Color.Coral;
			}

			// Sources other than these three leave the caption empty.
			switch (trade.OrderSource)
			{
				case OrderSource.Workflow:
					controlGroup.CaptionLabel.Text = StrategyPanels.StrategySettingsForm.DecodeString(13, 2, 274859783);
					break;
				case OrderSource.HEDGING:
					controlGroup.CaptionLabel.Text = StrategyPanels.StrategySettingsForm.DecodeString(2, 3, 274859877);
					break;
				case OrderSource.GAMMA_SCALPING:
					controlGroup.CaptionLabel.Text = StrategyPanels.StrategySettingsForm.DecodeString(14, 1, 274859847);
					break;
				default:
					controlGroup.CaptionLabel.Text = string.Empty;
					break;
			}

			// Other completion reasons keep the value label empty from the earlier clear.
			switch (trade.CompletionReason)
			{
				case OrderCompletionReason.REAL_MARKET:
					controlGroup.ValueLabel.Text = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(2, 'ú', 9664467);
					break;
				case OrderCompletionReason.Cancelled:
					controlGroup.ValueLabel.Text = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(0, 'Ò', 9664485);
					break;
				case OrderCompletionReason.Rejected:
					controlGroup.ValueLabel.Text = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(0, '²', 9664386);
					break;
			}

			lblTime.Text = DateTime.Now.ToString(IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735084, 8L, 0, 2));

			// BringToFront raises an already visible, reused window above other windows.
			Show();
			BringToFront();
		}

		private void frmFullAutoOrderNotification_Load(object sender, EventArgs e)
		{
			// Enforces a minimum size of 600 by 250 pixels, whatever the measured dimensions are.
			int width = Math.Max(600, IxroLio.Strategy.Resources.ctlGeneral.GetControlDimension(this, 'ƺ', 445));
			int height = Math.Max(250, StrategyPanels.StrategyEditorControl.GetControlHeight(this, 458, 413));
			Size = new Size(width, height);
		}

		private void frmFullAutoOrderNotification_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Passes true when the checkbox is unchecked, so subscribers receive whether
			// notifications should keep appearing.
			controlGroup.ExpandedChanged?.Invoke(this, !chkDontShowAgain.Checked);
		}

		protected override void Dispose(bool disposing)
		{
			// The components container belongs to controlGroup, so it is released here before the
			// base form disposes.
			if (disposing && controlGroup.Components != null)
			{
				controlGroup.Components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
