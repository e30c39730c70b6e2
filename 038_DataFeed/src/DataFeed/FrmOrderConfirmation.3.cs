/*
 * Decides whether a multi-leg order may go ahead, returning true to proceed and false to stop.
 * Requests with no request object, a zero quantity or no multi-leg are refused, and already
 * confirmed requests pass at once. While the ref flag is false, the data feed's preview alone
 * decides the result and no dialog appears. Otherwise the code may ask about a very large order
 * amount and then fills this form with the order details, colours, warnings and any margin figure.
 * An OK close returns true and writes the do-not-ask checkbox back into the ref flag for the
 * caller's next call.
 */
using calneVo;
using renlaVel;
using zalneBex;
using beeSettings;
using beeUI;
using DataFeed.Properties;
using DataFeed.Resources;
using DataFeed.Resources.Forms;
using DataFeed.Selections;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid.TemplateControls;
using DevComponents.Editors;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using static DataFeed.Resources.Forms.Common;
using Exception = System.Exception;

namespace DataFeed
{
	/// <summary>
	/// Display confirmation for order before placing it 
	/// </summary>
  public partial class FrmOrderConfirmation : MetroForm
  {
    /// <summary>
    /// Display confirmation for order before placing it 
    /// </summary>
    private static bool ConfirmMultiLegOrder(MultiLegOrderRequest request, double obtainedPrice, ref bool noShowAnymore)
    {
      var ctl = new { Request = request };
      if (request == null)
        return false;
      // Quantities within double.Epsilon of zero count as empty orders and are refused before any
      // preview or dialog.
      if (Math.Abs(ctl.Request.Quantity) < double.Epsilon)
        return false;
      if (ctl.Request.Confirmed)
        return true;
      if(ctl.Request.MultiLeg==null)
        return false;

      var dataFeed = ctl.Request.MultiLeg.DataFeed;
      // While the flag is false, no confirmation form is built: a passing preview returns true at
      // once and a failing one shows an error and returns false. With no data feed the order
      // passes unchecked.
      if (!noShowAnymore)
      {
        if (dataFeed == null)
          return true;

        List<string> warnings = new List<string>();
        string preview;
        if (dataFeed.PreviewOrder(ctl.Request, out preview, false, ref warnings))
          return true;

        // The error text is the readable order string, then the preview text if any, then a
        // heading and one line per warning.
        var sb = new StringBuilder();
        sb.AppendLine(ctl.Request.GetPrettyOrderString()).AppendLine();
        if (!string.IsNullOrEmpty(preview))
          sb.AppendLine(preview).AppendLine();
        if (warnings != null && warnings.Count > 0)
        {
          sb.AppendLine(Common.ResourceTextC2());
          foreach (string s in warnings)
          {
            sb.AppendLine(s);
          }
        }
        beeDialogs.ShowTaskError(Common.ResourceTextC1(), sb.ToString(), true, null);
        return false;
      }

      double fillPrice = 0;
      // A usable caller price is used as given. For NaN or infinity the cached tick for this
      // multi-leg supplies the last price, or the bid/ask average when the last price is not
      // valid. With no cached tick, fillPrice keeps the unusable value.
      if (double.IsNaN(obtainedPrice) || double.IsInfinity(obtainedPrice))
      {
        Tick tb = MultiLegTickCache.GetCacheDataByKey(ctl.Request.MultiLeg.Identifier) as Tick;
        if (tb != null)
        {
          fillPrice = tb.TryGetLast();
          if (!Utils.IsValidPrice(fillPrice))
            fillPrice = tb.TryGetBidAskAverage();
        }
        else
        {
          fillPrice = obtainedPrice;
        }
      }
      else
      {
        fillPrice = obtainedPrice;
      }

      // The order amount is taken with both arguments zero. Its absolute value feeds the
      // large-order check here and the currency text shown later.
      double quote = ctl.Request.GetOrderAmount(0, 0);
      // For example, an amount of -1,500,000 has an absolute value above 1,000,000 and triggers
      // the extra question, but only while the setting asks for it.
      if (Math.Abs(quote) > 1000000)
      {
        if (DataFeedSettings.Default.AskConfirmExcessiveOrderAmount)
        {
          // fillPrice is used only in this question's text, formatted with the invariant culture.
          var question = string.Format(DataFeed.Resources.DataFeed.LocalizedText067(), ctl.Request.Quantity,
            fillPrice.ToString(CultureInfo.InvariantCulture));
          int answer = FrmConfirmCancelOrders.Show(DataFeed.Resources.DataFeed.LocalizedText069(), question,
            new[] { DataFeed.Resources.DataFeed.LocalizedText070(), DataFeed.Resources.DataFeed.LocalizedText066() },
            null, String.Empty, String.Empty, true, Common.DoNotAlwaysConfirmOrderAmount);
          // Any answer other than 2 stores the dialog's don't-show-again choice into the setting
          // and saves it. Only an answer of 100 lets the order continue.
          if (answer != 2)
          {
            DataFeedSettings.Default.AskConfirmExcessiveOrderAmount = !FrmConfirmCancelOrders.DontShowAgain;
            DataFeedSettings.Default.Save();
          }
          if (answer != 100)
            return false;
        }
      }

      // The form is disposed when the block ends, including on the early return after a failed
      // preview.
      using (FrmOrderConfirmation frm = new FrmOrderConfirmation())
      {
        frm.SecurityInfo.OrderRequest = ctl.Request;
        var isbuy = ctl.Request.IsLong;
        // Short orders show a negated quantity, so the side label's sign and colour both follow
        // IsLong.
        var orderAmount = isbuy ? ctl.Request.Quantity : -ctl.Request.Quantity;
        var sideColor = isbuy
          ? frm.SecurityInfo.LongColor : frm.SecurityInfo.ShortColor;
        StringBuilder sb = new StringBuilder();
        // The caller's price is shown only when it is finite and not near zero, so a price
        // recovered from the tick cache never appears here.
        if (!double.IsNaN(obtainedPrice) && !double.IsInfinity(obtainedPrice) && Math.Abs(obtainedPrice) > double.Epsilon)
        {
          sb.Append(obtainedPrice.ToString(CultureInfo.InvariantCulture));
        }

        if (!string.IsNullOrEmpty(ctl.Request.BrokerOrderType))
        {
          sb.Append(Strings.Order_CAPS).Append(ctl.Request.BrokerOrderType.TrimEnd());
        }
        if (ctl.Request.HasSmartMove)
        {
          Color fgcolor = frm.SecurityInfo.ShortColor;
          sb.Append(Common.SmartMoveInformation);
          sb.Append(string.Format("Peak {0}:{1:R1}->{2}:{1:R1}", fgcolor.R.ToString(), fgcolor.G.ToString(), fgcolor.G.ToString()));
          sb.Append("* Click 'Order Status' to monitor your smart move status.");
        }

        frm.PriceLabel.Text = ctl.Request.MultiLeg.Description;
        frm.SecurityInfo.lblOrderSideCont.Text = orderAmount.ToString("N1", CultureInfo.InvariantCulture);
        frm.SecurityInfo.lblOrderSideCont.ForeColor = sideColor;
        frm.QuantityLabel.ForeColor = sideColor;
        frm.SymbolLabel.ForeColor = sideColor;
        frm.SecurityInfo.lblXCont.Text = sb.ToString().TrimEnd();

        frm.SecurityInfo.LegCount = ctl.Request.MultiLeg.Count;

        var currSym = ctl.Request.GetCurrencySymbol();
        frm.QuantityLabel.Text = quote.ToCurrency(currSym);

        // A missing or empty broker parameter string is shown as a dash instead of a blank label.
        frm.SecurityInfo.lblBrokerCont.Text = ctl.Request.BrokerParameters?.ToString();
        if (String.IsNullOrEmpty(frm.SecurityInfo.lblBrokerCont.Text))
          frm.SecurityInfo.lblBrokerCont.Text = "-";

        // Tooltips repeat each label's full text, which helps when a label is too narrow to show
        // it all.
        frm.HelpToolTip.SetToolTip(frm.PriceLabel, frm.PriceLabel.Text);
        frm.HelpToolTip.SetToolTip(frm.SecurityInfo.lblOrderSideCont, frm.SecurityInfo.lblOrderSideCont.Text);
        frm.HelpToolTip.SetToolTip(frm.SecurityInfo.lblXCont, frm.SecurityInfo.lblXCont.Text.Trim());
        frm.HelpToolTip.SetToolTip(frm.QuantityLabel, frm.QuantityLabel.Text);
        frm.HelpToolTip.SetToolTip(frm.SecurityInfo.lblBrokerCont, frm.SecurityInfo.lblBrokerCont.Text);
        frm.HelpToolTip.SetToolTip(frm.SecurityInfo.lblBrokerCont, frm.SecurityInfo.lblBrokerCont.Text);
        frm.HelpToolTip.SetToolTip(frm.YesButton, ctl.Request.GetPrettyOrderString());
        frm.YesButton.ColorTable = eButtonColor.Flat;

        // A canvas with luminance above 127 counts as light and gets a darker button colour with
        // white text; a dark canvas gets a lighter colour with black text. Hovering swaps the text
        // between black and white.
        bool lightCanvas = Utils.GetLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127;
        if (isbuy)
        {
          if (lightCanvas)
          {
            frm.YesButton.BackColor = Color.RoyalBlue;
            frm.YesButton.TextColor = Color.White;
            frm.YesButton.HotTrackingStyle = eHotTrackingStyle.Color;
            frm.YesButton.MouseEnter += (s, e) => frm.YesButton.TextColor = Color.Black;
            frm.YesButton.MouseLeave += (s, e) => frm.YesButton.TextColor = Color.White;
          }
          else
          {
            frm.YesButton.BackColor = Color.LightSkyBlue;
            frm.YesButton.TextColor = Color.Black;
            frm.YesButton.HotTrackingStyle = eHotTrackingStyle.Color;
            frm.YesButton.MouseEnter += (s, e) => frm.YesButton.TextColor = Color.White;
            frm.YesButton.MouseLeave += (s, e) => frm.YesButton.TextColor = Color.Black;
          }
          frm.YesButton.Text = DataFeed.Resources.DataFeed.LocalizedText002();
        }
        else
        {
          if (lightCanvas)
          {
            frm.YesButton.BackColor = Color.Firebrick;
            frm.YesButton.TextColor = Color.White;
            frm.YesButton.HotTrackingStyle = eHotTrackingStyle.Color;
            frm.YesButton.MouseEnter += (s, e) => frm.YesButton.TextColor = Color.Black;
            frm.YesButton.MouseLeave += (s, e) => frm.YesButton.TextColor = Color.White;
          }
          else
          {
            frm.YesButton.BackColor = Color.Coral;
            frm.YesButton.TextColor = Color.Black;
            frm.YesButton.HotTrackingStyle = eHotTrackingStyle.Color;
            frm.YesButton.MouseEnter += (s, e) => frm.YesButton.TextColor = Color.White;
            frm.YesButton.MouseLeave += (s, e) => frm.YesButton.TextColor = Color.Black;
          }
          frm.YesButton.Text = DataFeed.Resources.DataFeed.LocalizedText049();
        }

        frm.NoteLabel.Text = String.Empty;
        // The preview runs again here, and its warnings now go into the form. A failed preview
        // still shows the same error and returns false without opening the form.
        if (dataFeed != null)
        {
          var l = new List<string>();
          if (!dataFeed.PreviewOrder(ctl.Request, out string preview, false, ref l))
          {
            sb = new StringBuilder();
            sb.AppendLine(ctl.Request.GetPrettyOrderString()).AppendLine();
            if (!string.IsNullOrEmpty(preview))
              sb = sb.AppendLine(preview).AppendLine();
            if (l != null && l.Count > 0)
            {
              sb = sb.AppendLine(Common.ResourceTextC2());
              foreach (string s in l)
              {
                sb = sb.AppendLine(s);
              }
            }
            beeDialogs.ShowTaskError(Common.ResourceTextC1(), sb.ToString(), true, null);

            return false;
          }

          if (l != null && l.Count > 0)
          {
            frm.NoteLabel.Text = String.Join(Environment.NewLine, l);
            frm.HelpToolTip.SetToolTip(frm.NoteLabel, frm.NoteLabel.Text);
            // The note height is measured with word wrap at the label's width. The form grows by
            // that height plus 6 pixels and keeps a width of at least 450, and the same size
            // becomes its minimum.
            var sz = TextRenderer.MeasureText(frm.NoteLabel.Text, frm.Font,
              new Size(frm.NoteLabel.Width, 0), TextFormatFlags.WordBreak);
            frm.StepIndex += sz.Height + 6;

            var gsz = frm.Size;
            var width = Math.Max(gsz.Width, 450);
            frm.Size = new Size(width, frm.StepIndex);
            frm.MinimumSize = new Size(width, frm.StepIndex);
          }
        }

        frm.CancelButton.Tag = null;
        frm.SecurityInfo.cbTAG50mode.Tag = null;

        // Margins are asked for only when the feed's feature flags include Margins.
        if (dataFeed != null && 
          (dataFeed.CONFIG.Features & DatafeedFeatures.Margins) > 0)
        {
          Guid id = System.Guid.Empty;
          // The callback ignores replies whose id differs from the one returned for this request.
          // A value that fails to parse or is not positive leaves the label unchanged.
          Action<Guid, MarginsItem> cb_FINISH = (g, c) =>
          {
            if (id != g) return;

            double dblMargins;
            double.TryParse(c.Value, out dblMargins);
            if (dblMargins>double.Epsilon)
            frm.lblMargins.Text = dblMargins.ToCurrency("$");
          };
           id = DataManager.GetMarginsAsync(ctl.Request, cb_FINISH);
        }
        if (dataFeed != null &&
          (dataFeed.CONFIG.Features & DatafeedFeatures.KIDs) > 0)
        {
          // KID handling starts on a thread-pool task and is not awaited, so the dialog opens
          // without waiting for it.
          Task.Run(() => frm.btnKID_Click());
        }

        var res = frm.ShowDialog();
        if (res == DialogResult.OK)
        {
         // Only an OK close updates the flag: a ticked checkbox sets it false, so the caller's
         // next call skips the form and relies on the preview.
         noShowAnymore = !frm.DontAskAgainCheckBox.Checked;
        }
        // Any close other than OK, such as Cancel, returns false.
        return res == DialogResult.OK;
      }
    }
  }
}
