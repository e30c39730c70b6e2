/*
 * Drives pair-trading signals for one CointegrationPair. On each redraw of the owner it reads the
 * latest z-score and hedge weights, then decides whether to open a long or short spread, close it,
 * or rebalance it. Redraw calls Buy, Sell, Flat or ReBalance, which size both legs from
 * RealMarketTotalAmount and the last prices, store the next trade quantities in Data, and pass
 * everything to NotifyTrade. NotifyTrade appends an AssetInternalPosition to the shared
 * AssetsActionsData, sets CurrentPosition and raises the events and the optional e-mail. After
 * every redraw, ReCalculatePositions replays the position list to compute profit and loss
 * percentages, and it may close the spread on the stop loss.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Web;
using App.Charting;
using calneVo;
using zalneBex;
using DataFeed;

namespace lorriTix
{
    /// <summary>
    /// Keeps only the owner link and three P/L percentages itself; everything else lives in the
    /// AssetsActionsData exposed by Data, and the wrapper properties read and write it directly.
    /// </summary>
    public class AssetsActionsClass
    {
        private const string EMAIL_NOTIFICATION_URL = "https://notify.example/mail_sender.php";
        #region Unmanaged

        /// <summary>
        /// Link to the pair whose redraw event drives this object. It is excluded from
        /// serialization and set to null in OnDeserializing, so a restored instance has no owner
        /// and the methods that check Owner return early.
        /// </summary>
        [NonSerialized]
        private CointegrationPair _Owner;

        /// <summary>
        /// Results of the last ReCalculatePositions pass. They are not serialized, and they are
        /// zeroed at the start of each pass and by Clear.
        /// </summary>
        [NonSerialized]
        private double _CurrentAssetAPLPercent;

        [NonSerialized]
        private double _CurrentAssetBPLPercent;

        [NonSerialized]
        private double _CurrentTotalPLPercent;

        #endregion

        #region Data

        /// <summary>
        /// Assigned only in the constructor and never replaced.
        /// </summary>
        private readonly AssetsActionsData _Data;

        #endregion

        #region Events

        /// <summary>
        /// Signature of OnNotify: the subject, then for each leg its direction text, signed action
        /// quantity and symbol name, leg A first and leg B second.
        /// </summary>
        public delegate void OnNotifyDelegate(string subject, string text1, double qty1, string fullname1, string text2, double qty2, string fullname2);
        /// <summary>
        /// Static, so one subscriber list is shared by every instance. It is raised with a null
        /// sender and the subject followed by the joined leg descriptions.
        /// </summary>
        public static event EventHandler<string> OnSpeak;
        public event OnNotifyDelegate OnNotify;

        #endregion

        /// <summary>
        /// Builds the data holder for the owner even when the owner is null. Redraw is subscribed
        /// to OnRedraw only when there is an owner, and this class never removes that handler.
        /// </summary>
        internal AssetsActionsClass(CointegrationPair owner)
        {
            Owner = owner;
            _Data = new AssetsActionsData(owner);
            if (Owner != null)
            {
                owner.OnRedraw += Redraw;
            }
        }

        #region Properties

        /// <summary>
        /// Redraw checks this first; when it is false no signals are evaluated, but recorded
        /// positions stay as they are.
        /// </summary>
        public bool Active
        {
            get
            {
                return Data.Active;
            }
            set
            {
                Data.Active = value;
            }
        }

        /// <summary>
        /// Z-score level that opens a long spread when crossed upward. SellLevel opens a short when
        /// crossed downward, and FlatLevel closes either side (see Redraw).
        /// </summary>
        public double BuyLevel
        {
            get
            {
                return Data.BuyLevel;
            }
            set
            {
                Data.BuyLevel = value;
            }
        }

        public double SellLevel
        {
            get
            {
                return Data.SellLevel;
            }
            set
            {
                Data.SellLevel = value;
            }
        }

        public double FlatLevel
        {
            get
            {
                return Data.FlatLevel;
            }
            set
            {
                Data.FlatLevel = value;
            }
        }

        /// <summary>
        /// Largest percentage difference allowed between the recorded weight ratio and the new one
        /// before Redraw calls ReBalance. The comparison is strict, so a deviation exactly equal to
        /// this value does nothing.
        /// </summary>
        public double RebalancePercent
        {
            get
            {
                return Data.RebalancePercent;
            }
            set
            {
                Data.RebalancePercent = value;
            }
        }

        /// <summary>
        /// Ordered history of recorded actions. The last entry supplies the current quantities and
        /// weights, and ReCalculatePositions replays the whole list.
        /// </summary>
        public List<AssetInternalPosition> Positions
        {
            get
            {
                return Data.Positions;
            }
        }

        /// <summary>
        /// When true, NotifyTrade also sends an e-mail for each recorded action.
        /// </summary>
        public bool EMail
        {
            get
            {
                return Data.EMail;
            }
            set
            {
                Data.EMail = value;
            }
        }

        internal CointegrationPair Owner
        {
            get
            {
                return _Owner;
            }
            private set
            {
                _Owner = value;
            }
        }

        /// <summary>
        /// Follows Owner.AssetA.selection down to its SymbolSelection and returns null at the first
        /// missing link; NotifyTrade reads its Name for leg A.
        /// </summary>
        private DataFeed.SymbolSelection AssetA
        {
            get
            {
                if (Owner == null)
                    return null;
                if (Owner.AssetA == null)
                    return null;
                if (Owner.AssetA.selection == null)
                    return null;
                return Owner.AssetA.selection.SymbolSelection;
            }
        }

        /// <summary>
        /// Same null-checked walk for leg B, but through Owner.Actions.selection, which is the same
        /// path Redraw checks before trading.
        /// </summary>
        private DataFeed.SymbolSelection AssetB
        {
            get
            {
                if (Owner == null)
                    return null;
                if (Owner.Actions == null)
                    return null;
                if (Owner.Actions.selection == null)
                    return null;
                return Owner.Actions.selection.SymbolSelection;
            }
        }

        /// <summary>
        /// Trade spread objects held by Data; ReCalculatePositions calls Recalculate on them only
        /// when a full recalculation is requested.
        /// </summary>
        internal PairSpread TradesA
        {
            get
            {
                if (Data == null)
                    return null;
                return Data.TradesA;
            }
        }

        internal PairSpread TradesB
        {
            get
            {
                if (Data == null)
                    return null;
                return Data.TradesB;
            }
        }

        /// <summary>
        /// The pair's own symbols, or null without an owner; the orders symbol properties below
        /// fall back to them.
        /// </summary>
        public SymbolSelection AssetASymbol
        {
            get
            {
                return Owner == null ? null : Owner.AssetASymbol;
            }
        }

        public SymbolSelection AssetBSymbol
        {
            get
            {
                return Owner == null ? null : Owner.AssetBSymbol;
            }
        }

        /// <summary>
        /// Symbol used for sizing orders on leg A: the orders settings' OrdersSymbol when present,
        /// otherwise the pair's AssetASymbol, and null only when there is no owner. Buy, Sell, Flat
        /// and ReBalance all return without acting when this or the leg B symbol is null.
        /// </summary>
        public SymbolSelection AssetAOrdersSymbol
        {
            get
            {
                if (Owner == null)
                    return null;
                var settings = Owner.AssetAOrdersSettings;
                if (settings == null)
                    return Owner.AssetASymbol;
                if (settings.OrdersSymbol == null)
                    return Owner.AssetASymbol;
                return settings.OrdersSymbol;
            }
        }

        public SymbolSelection AssetBOrdersSymbol
        {
            get
            {
                if (Owner == null)
                    return null;
                var settings = Owner.AssetBOrdersSettings;
                if (settings == null)
                    return Owner.AssetBSymbol;
                if (settings.OrdersSymbol == null)
                    return Owner.AssetBSymbol;
                return settings.OrdersSymbol;
            }
        }

        /// <summary>
        /// An amount of money, not a percentage. ReCalculatePositions compares its absolute value
        /// against the summed leg deltas, and a value of zero, NaN or infinity turns the stop off.
        /// </summary>
        public double StopLoss
        {
            get
            {
                return Data.StopLoss;
            }
            set
            {
                Data.StopLoss = value;
            }
        }

        #endregion

        #region Unmanaged
        /// <summary>
        /// Signed final quantity of leg A after the last recorded action, or 0 with no history. A
        /// negative value marks leg A as held short.
        /// </summary>
        public double CurrentAssetAQty
        {
            get
            {
                if (Data.Positions.Count > 0)
                    return Data.Positions[Data.Positions.Count - 1].AssetAFinalQty;
                return 0;
            }
        }

        public double CurrentAssetBQty
        {
            get
            {
                if (Data.Positions.Count > 0)
                    return Data.Positions[Data.Positions.Count - 1].AssetBFinalQty;
                return 0;
            }
        }

        /// <summary>
        /// Weight from the last recorded action, defaulting to 1 with no history. After Flat it is
        /// also 1, because Flat records weights of 1 for both legs.
        /// </summary>
        public double CurrentAssetAWeight
        {
            get
            {
                if (Data.Positions.Count > 0)
                    return Data.Positions[Data.Positions.Count - 1].AssetAWeight;
                return 1;
            }
        }

        public double CurrentAssetBWeight
        {
            get
            {
                if (Data.Positions.Count > 0)
                    return Data.Positions[Data.Positions.Count - 1].AssetBWeight;
                return 1;
            }
        }

        /// <summary>
        /// Ratio of the recorded weights, which Redraw uses as the baseline for rebalancing after
        /// taking its absolute value. Example: weights 1 and -2 give -0.5. It returns 0 when the
        /// leg B weight is zero within double.Epsilon, which leaves Redraw's deviation at 0 and so
        /// no rebalance.
        /// </summary>
        public double CurrentRatio
        {
            get
            {
                var wa = CurrentAssetAWeight;
                var wb = CurrentAssetBWeight;
                if (Math.Abs(wb) <= double.Epsilon)
                    return 0;
                return wa / wb;
            }
        }

        public AssetActionPosition CurrentPosition
        {
            get
            {
                return Data.CurrentPosition;
            }
        }

        /// <summary>
        /// Written only by ReCalculatePositions and Clear; the private setters keep outside code
        /// from changing them.
        /// </summary>
        public double CurrentAssetAPLPercent
        {
            get
            {
                return _CurrentAssetAPLPercent;
            }
            private set
            {
                _CurrentAssetAPLPercent = value;
            }
        }

        public double CurrentAssetBPLPercent
        {
            get
            {
                return _CurrentAssetBPLPercent;
            }
            private set
            {
                _CurrentAssetBPLPercent = value;
            }
        }

        public double CurrentTotalPLPercent
        {
            get
            {
                return _CurrentTotalPLPercent;
            }
            private set
            {
                _CurrentTotalPLPercent = value;
            }
        }

        public AssetsActionsData Data
        {
            get
            {
                return _Data;
            }
        }
#endregion

        #region Serialization

        #region Serialization Callbacks
        /// <summary>
        /// Drops the owner link before fields are restored; the OnDeserializing callback calls it.
        /// </summary>
        private void ProtoBeforeDeserialization()
        {
            Owner = null;
        }

        /// <summary>
        /// Runs before deserialized fields are filled in, and since _Owner is never serialized,
        /// Owner stays null in any restored instance.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext sc)
        {
            ProtoBeforeDeserialization();
        }
        #endregion
        #endregion

        /// <summary>
        /// Hands the copy to Data.CopyFrom; the owner link, event subscribers and P/L percentages
        /// of this wrapper are not touched here.
        /// </summary>
        public void CopyFrom(AssetsActionsData rhs)
        {
            Data.CopyFrom(rhs);
        }

        /// <summary>
        /// The three percentages are not part of Data, so they are zeroed separately.
        /// </summary>
        public void Clear()
        {
            Data.Clear();
            CurrentAssetAPLPercent = 0;
            CurrentAssetBPLPercent = 0;
            CurrentTotalPLPercent = 0;
        }

        #region Implementation

        /// <summary>
        /// Records one action and announces it. The position and CurrentPosition are written only
        /// after the Owner and timeframe checks pass, so with no owner or no timeframe nothing is
        /// recorded, even though the caller has already stored the next trade quantities in Data.
        /// Any exception, including one thrown by an event handler, is logged and swallowed. A
        /// throwing handler can therefore leave the position recorded without the e-mail being
        /// sent.
        /// </summary>
        private void NotifyTrade(double a_qty, double b_qty, double a_final, double b_final, double a_weight, double b_weight, double a_price, double b_price, AssetActionPosition positionType, AssetActionReason reason)
        {

            try
            {
                if (Owner == null)
                {
                    return;
                }
                // Required here, and later passed as the last argument of the e-mail body format.
                var tf = Owner.GetTimeFrame();
                if (tf == null)
                {
                    return;
                }
                // Direction text for each leg; it stays empty for a leg whose quantity is zero
                // within double.Epsilon.
                var ap = string.Empty;
                var bp = string.Empty;
                // One description per non-zero leg, later joined into the spoken text.
                var list = new List<string>();

                // A positive quantity takes the first direction text and a negative one the
                // second. The quantity is formatted with the invariant culture, so the message
                // does not depend on the machine's locale.
                if (Math.Abs(a_qty) > double.Epsilon)
                {
                    var sbPosition = new StringBuilder();
                    if (a_qty > 0)
                    {
                        sbPosition.Append(Resources.Classes.Filters.DecodeString(4, 'D', 1780460805, 1));
                        ap = ctlSpreadViewTechnical.DecodeString(12, 3, 1381633057, null);
                    }
                    else
                    {
                        sbPosition.Append(Resources.Classes.Filters.DecodeString(1, '\u0086', 1780460825, 7));
                        ap = Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 5, null, 868756196);
                    }
                    sbPosition.Append(a_qty.ToString(Resources.Classes.Filters.DecodeCachedString(2, 28, null, 1323792956), CultureInfo.InvariantCulture));
                    sbPosition.AppendFormat(Resources.Classes.Filters.DecodeString(1, '`', 1780461495, 14), AssetA.Name);
                    list.Add(sbPosition.ToString());
                }

                if (Math.Abs(b_qty) > double.Epsilon)
                {
                    var sbPosition = new StringBuilder();
                    if (b_qty > 0)
                    {
                        sbPosition.Append(Resources.Classes.Filters.DecodeString(2, '\u0006', 1780460803, 15));
                        bp = ctlSpreadViewTechnical.DecodeString(8, 0, 1381633058, null);
                    }
                    else
                    {
                        sbPosition.Append(Resources.Classes.Filters.DecodeString(7, '\u000F', 1780460831, 15));
                        bp = Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 5, null, 868756196);
                    }
                    sbPosition.Append(b_qty.ToString(Resources.Classes.Filters.DecodeCachedString(4, 20, null, 1323792954), CultureInfo.InvariantCulture));
                    sbPosition.AppendFormat(Resources.Classes.Filters.DecodeString(8, 'm', 1780461502, 6), AssetB.Name);
                    list.Add(sbPosition.ToString());
                }

                // Stamped with local time. The final quantities and weights become the current
                // state read by CurrentAssetAQty and the weight properties.
                var assetPosition = new AssetInternalPosition();
                assetPosition.ActionDateTime = DateTime.Now;
                assetPosition.AssetAActionQty = a_qty;
                assetPosition.AssetAFinalQty = a_final;
                assetPosition.AssetAWeight = a_weight;
                assetPosition.AssetBActionQty = b_qty;
                assetPosition.AssetBFinalQty = b_final;
                assetPosition.AssetBWeight = b_weight;
                assetPosition.Reason = reason;
                assetPosition.AssetAPrice = a_price;
                assetPosition.AssetBPrice = b_price;

                // Appended before any notification, so handlers already see the new entry and
                // CurrentPosition.
                Data.Positions.Add(assetPosition);
                Data.CurrentPosition = positionType;

                // The subject is chosen per reason, and an unknown reason gets an empty subject.
                // OnSpeak is raised only inside this branch, so it never fires unless OnNotify has
                // a subscriber.
                if (OnNotify != null)
                {
                    string subject;
                    switch (reason)
                    {
                        case AssetActionReason.Buy:
                            subject = Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 0, null, 542938059);
                            break;
                        case AssetActionReason.Sell:
                            subject = Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 7, null, 868756207);
                            break;
                        case AssetActionReason.Flat:
                            subject = ctlSpreadViewTechnical.DecodeString(2, 1, 1381633061, null);
                            break;
                        case AssetActionReason.ReBalance:
                            subject = SpreadUtilities.GetCachedString(null, 7, 1529763490);
                            break;
                        case AssetActionReason.StopLoss:
                            subject = Resources.Classes.AssetInternalPosition.DecodeString(8, null, 567994310);
                            break;
                        default:
                            subject = string.Empty;
                            break;
                    }
                    // Guess: FullName is 038's SymbolSelection.Name (the name it shows a symbol by, as
                    // GetSymbolName reads it); 038 has no member of that name.
                    var text = calneVo.Extensions.StringListJoin(list, PairChartControl.DecodeString(1, 34843123, 8, typeof(SpreadSettingsForm)));
                    OnNotify(subject, ap, a_qty, AssetA.Name, bp, b_qty, AssetB.Name);
                    var speak = OnSpeak;
                    if (speak != null)
                    {
                        speak(null, string.Concat(subject, Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 3, null, 868755982), text));
                    }
                }

                // The e-mail path does not depend on the events and runs whenever EMail is set. It
                // uses the pair's ToString as the subject and a nine-argument body: the title, the
                // pair, each leg's direction, quantity and name, and the timeframe.
                if (EMail && Owner != null)
                {
                    string title;
                    switch (reason)
                    {
                        case AssetActionReason.Buy:
                            title = Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 6, null, 542938061);
                            break;
                        case AssetActionReason.Sell:
                            title = Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 8, null, 868756192);
                            break;
                        case AssetActionReason.Flat:
                            title = ctlSpreadViewTechnical.DecodeString(4, 4, 1381633056, null);
                            break;
                        case AssetActionReason.ReBalance:
                            title = SpreadUtilities.GetCachedString(null, 1, 1529763492);
                            break;
                        case AssetActionReason.StopLoss:
                            title = Resources.Classes.AssetInternalPosition.DecodeString(0, null, 567994318);
                            break;
                        default:
                            title = string.Empty;
                            break;
                    }
                    var subject = Owner.ToString();
                    var body = string.Format(Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(ctlSpreadViewComplete), 54064857, null, 3), new object[]
                    {
                        title,
                        subject,
                        ap,
                        a_qty.ToString(Resources.Classes.Filters.DecodeCachedString(0, 14, null, 1323792958), CultureInfo.InvariantCulture),
                        AssetA.Name,
                        bp,
                        b_qty.ToString(Resources.Classes.Filters.DecodeCachedString(0, 29, null, 1323792958), CultureInfo.InvariantCulture),
                        AssetB.Name,
                        tf
                    });
                    // Passes the subject and body to the delayed sender below.
                    SendNotificationEMail(subject, body);
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// Builds and sends the request inside a delegate passed to RunDelayed with 500, so the
        /// request is made when RunDelayed invokes that delegate.
        /// </summary>
        private static void SendNotificationEMail(string subject, string body)
        {
            Resources.Forms.frmNotifyOutOfMemory.RunDelayed<Action>(500, delegate
            {
                string response = null;
                Exception exception = null;
                // Four values fill the URL format: a value from DecodeSymbolKey, the user's
                // e-mail, the subject and the body. The last three are URL-encoded, so spaces,
                // newlines and ampersands in the body cannot break the query string.
                var url = string.Format(Resources.Classes.Filters.DecodeString(7, 'v', 1780461462, 10), new object[]
                {
                    Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(RealMarketSettingsView.DelegateCache), 54064731, null, 8),
                    HttpUtility.UrlEncode(Resources.Forms.MainForm.Scanner.GetUserEmail('\u034C', 780)),
                    HttpUtility.UrlEncode(subject),
                    HttpUtility.UrlEncode(body)
                });
                // RequestData reports failure through its return value and the ref exception. Both
                // cases are logged, and the exception is attached when there is one.
                if (!Resources.Controls.ctlSpreadViewStatistical.RequestData(url, ref response, ref exception, 2d, 0d, Resources.Classes.Filters.DecodeCachedString(7, 17, null, 1323793333), Resources.Classes.Filters.DecodeCachedString(0, 6, null, 1323793330), 450, 'ƛ'))
                {
                    if (exception == null)
                    {
                        Logger.Overspread.Error(PairChartControl.DecodeString(2, 34842652, 14, typeof(CointegrationResultForm.CalculateStepHandler)));
                    }
                    else
                    {
                        Logger.Overspread.Error(PairChartControl.DecodeString(0, 34842654, 15, typeof(ctlCointegrationResult.ColumnChooseContext)), exception);
                    }
                }
                // A reply that differs from the expected text is also logged, with the reply
                // appended.
                if (response.Trim() != Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(Resources.Controls.ctlCointegrationResult_it), 54064526, null, 4))
                {
                    Logger.Overspread.Error(string.Concat(Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(ctlCointegrationResult.OnOpenAlertsSettingsDelegate), 54064658, null, 8), response));
                }
            }, '\u032A', '\u034C');
        }

        /// <summary>
        /// True only when the previous point is strictly below value and the last point is at or
        /// above it. Example: value 1.0 with a series ending 0.5, 1.2 returns true, while a series
        /// ending 1.0, 1.2 returns false. Needs at least three points, although only the last two
        /// are read.
        /// </summary>
        private static bool CrossAbove(double value, double[] serie)
        {
            var serieValue = 0.0;
            if (serie == null)
                return false;
            if (serie.Length <= 2)
                return false;
            serieValue = serie.Last();
            if (serie[serie.Length - 2] >= value)
                return false;
            if (serieValue < value)
                return false;
            return true;
        }

        /// <summary>
        /// Mirror of CrossAbove: the previous point must be strictly above value and the last point
        /// at or below it. Example: value -2.0 with a series ending -1.5, -2.0 returns true.
        /// </summary>
        private static bool CrossBelow(double value, double[] serie)
        {
            double serieValue;
            if (serie == null)
                return false;
            if (serie.Length <= 2)
                return false;
            serieValue = serie.Last();
            if (serie[serie.Length - 2] <= value)
                return false;
            if (serieValue > value)
                return false;
            return true;
        }

        /// <summary>
        /// Replays Data.Positions to find each leg's entry value for the open side, then compares
        /// it with the value at the owner's last prices. The percentages are zeroed first, so they
        /// stay 0 when there is no owner, no history, a last action of Flat, a replay that ends
        /// flat, or an entry value that fails IsPriceValid. Setting fullRecalc also makes both
        /// trade spreads recalculate. Redraw calls this from its finally block after every redraw.
        /// </summary>
        internal void ReCalculatePositions(bool fullRecalc = false)
        {
            double a_value, b_value;
            double a_totalValue, b_totalValue;
            double sptA_delta, sptB_delta, tot_delta;
            AssetActionPosition positionType;

            try
            {
                CurrentTotalPLPercent = CurrentAssetBPLPercent = CurrentAssetAPLPercent = 0;
                if (Owner == null || Data == null || Data.Positions == null || Data.Positions.Count < 1)
                    return;

                if (fullRecalc)
                {
                    if (TradesA != null)
                    {
                        TradesA.Recalculate();
                    }
                    if (TradesB != null)
                    {
                        TradesB.Recalculate();
                    }
                }

                var lastPosition = Data.Positions[Data.Positions.Count - 1];
                if (lastPosition == null)
                    return;
                if (lastPosition.Reason == AssetActionReason.Flat)
                    return;

                a_value = 0;
                b_value = 0;
                positionType = AssetActionPosition.Flat;
                // Buy and Sell reset the entry values to the absolute final quantity times that
                // action's price. ReBalance adds the value of the traded quantity, and Flat resets
                // both to zero. Any other reason, StopLoss included, leaves the values and the
                // side unchanged.
                foreach (var pos in Data.Positions)
                {
                    if (pos == null)
                        continue;
                    switch (pos.Reason)
                    {
                        case AssetActionReason.Flat:
                            a_value = 0;
                            b_value = 0;
                            positionType = AssetActionPosition.Flat;
                            break;
                        case AssetActionReason.Buy:
                            a_value = Math.Abs(pos.AssetAFinalQty) * pos.AssetAPrice;
                            b_value = Math.Abs(pos.AssetBFinalQty) * pos.AssetBPrice;
                            positionType = AssetActionPosition.Long;
                            break;
                        case AssetActionReason.Sell:
                            a_value = Math.Abs(pos.AssetAFinalQty) * pos.AssetAPrice;
                            b_value = Math.Abs(pos.AssetBFinalQty) * pos.AssetBPrice;
                            positionType = AssetActionPosition.Short;
                            break;
                        case AssetActionReason.ReBalance:
                            a_value += Math.Abs(pos.AssetAActionQty) * pos.AssetAPrice;
                            b_value += Math.Abs(pos.AssetBActionQty) * pos.AssetBPrice;
                            break;
                        default:
                            break;
                    }
                }

                if (positionType == AssetActionPosition.Flat)
                    return;
                if (!SpreadUtilities.IsPriceValid(a_value, 583, 'ɚ') || !SpreadUtilities.IsPriceValid(b_value, 402, 'Ə'))
                    return;

                // Value of the last recorded final quantities at the owner's latest prices.
                a_totalValue = Math.Abs(lastPosition.AssetAFinalQty) * Owner.AssetALastPrice;
                b_totalValue = Math.Abs(lastPosition.AssetBFinalQty) * Owner.AssetBLastPrice;
                sptA_delta = 0;
                sptB_delta = 0;
                // A long spread gains when leg A rises and leg B falls. Example: entry values 5000
                // and 4000 with current values 5500 and 3800 give A +10% and B +5%, a total of
                // 15%, and a delta of 500 + 200 = 700. A short spread reverses the signs.
                if (positionType == AssetActionPosition.Long)
                {
                    CurrentAssetAPLPercent = a_totalValue * 100 / a_value - 100;
                    CurrentAssetBPLPercent = (b_value - b_totalValue) * 100 / b_value;
                    sptA_delta = a_totalValue - a_value;
                    sptB_delta = b_value - b_totalValue;
                }
                else if (positionType == AssetActionPosition.Short)
                {
                    CurrentAssetAPLPercent = (a_value - a_totalValue) * 100 / a_value;
                    CurrentAssetBPLPercent = b_totalValue * 100 / b_value - 100;
                    sptA_delta = a_value - a_totalValue;
                    sptB_delta = b_totalValue - b_value;
                }
                CurrentTotalPLPercent = CurrentAssetAPLPercent + CurrentAssetBPLPercent;
                tot_delta = sptA_delta + sptB_delta;

                // Example: a StopLoss of 300 (or -300) with a total delta of -400 closes the
                // spread with reason StopLoss. A delta of exactly -300 does not, because the
                // comparison is strict.
                if (!double.IsNaN(StopLoss) && !double.IsInfinity(StopLoss) && Math.Abs(StopLoss) > double.Epsilon && tot_delta < -Math.Abs(StopLoss))
                {
                    Flat(AssetActionReason.StopLoss);
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// Handler for the owner's OnRedraw. It acts only when active, when the sender is the
        /// owner, when z-scores exist and when both leg selections are present. Exits are checked
        /// before entries, and at most one action is taken per call. The finally block recomputes
        /// the P/L on every path, early returns included.
        /// </summary>
        private void Redraw(CointegrationPair sender)
        {
            double wa, wb;
            try
            {
                if (!Data.Active)
                    return;
                if (Owner == null || Owner.Results == null || Owner.Results.zscore == null || Owner.Results.zscore.Length < 1)
                    return;
                if (Owner != sender)
                    return;
                if (Owner.AssetA == null || Owner.Actions == null)
                    return;
                if (Owner.AssetA.selection == null || Owner.Actions.selection == null)
                    return;

                // When a leg filters its data by time, trading is allowed only while the current
                // time of day lies between the filter start's time of day and that start plus the
                // full From-To span. Example: a start at 09:30 with a span of 6.5 hours allows
                // 09:30 to 16:00, and at 16:01 the method returns.
                var now = DateTime.Now.TimeOfDay;
                if (Owner.AssetA.selection.FilterData)
                {
                    var duration = Owner.AssetA.selection.FilterDataTo - Owner.AssetA.selection.FilterDataFrom;
                    var from = Owner.AssetA.selection.FilterDataFrom.TimeOfDay;
                    if (from > now)
                        return;
                    if (from + duration < now)
                        return;
                }
                if (Owner.Actions.selection.FilterData)
                {
                    var duration = Owner.Actions.selection.FilterDataTo - Owner.Actions.selection.FilterDataFrom;
                    var from = Owner.Actions.selection.FilterDataFrom.TimeOfDay;
                    if (from > now)
                        return;
                    if (from + duration < now)
                        return;
                }

                // A short closes when the z-score crosses down through FlatLevel, and a long when
                // it crosses up through it; a flat position skips this check.
                if (Data.CurrentPosition == AssetActionPosition.Short)
                {
                    if (CrossBelow(Data.FlatLevel, Owner.Results.zscore))
                    {
                        Logger.Overspread.DebugFormat(Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415521, 3), Owner.ToString(), Cointegration.AngleMath.LastValueOrDefault(Owner.Results.zscore, double.NaN).ToString(Resources.Classes.Filters.DecodeCachedString(3, 18, null, 1323792957), CultureInfo.InvariantCulture));
                        Flat(AssetActionReason.Flat);
                        return;
                    }
                }
                else if (Data.CurrentPosition == AssetActionPosition.Long)
                {
                    if (CrossAbove(Data.FlatLevel, Owner.Results.zscore))
                    {
                        Logger.Overspread.DebugFormat(SpreadUtilities.GetCachedString(null, 7, 1529763468), Owner.ToString(), Cointegration.AngleMath.LastValueOrDefault(Owner.Results.zscore, double.NaN).ToString(Resources.Classes.Filters.DecodeCachedString(1, 15, null, 1323792959), CultureInfo.InvariantCulture));
                        Flat(AssetActionReason.Flat);
                        return;
                    }
                }

                // Entries and rebalancing need both weights finite, which is why these checks come
                // after the exits above.
                wa = Cointegration.AngleMath.LastValueOrDefault(Owner.Results.weight0, double.NaN);
                wb = Cointegration.AngleMath.LastValueOrDefault(Owner.Results.weight1, double.NaN);
                if (double.IsNaN(wa) || double.IsNaN(wb))
                    return;
                if (double.IsInfinity(wa) || double.IsInfinity(wb))
                    return;

                // Sell is tested first, so when it crosses, the buy test is not made. If the
                // position is already short, the call moves on to the rebalance check instead.
                if (CrossBelow(Data.SellLevel, Owner.Results.zscore))
                {
                    if (Data.CurrentPosition != AssetActionPosition.Short)
                    {
                        Logger.Overspread.DebugFormat(Resources.Classes.AssetInternalPosition.DecodeString(5, null, 567994151), Owner.ToString(), Cointegration.AngleMath.LastValueOrDefault(Owner.Results.zscore, double.NaN).ToString(Resources.Classes.Filters.DecodeCachedString(5, 22, null, 1323792955), CultureInfo.InvariantCulture));
                        Sell(wa, wb);
                        return;
                    }
                }
                else if (CrossAbove(Data.BuyLevel, Owner.Results.zscore))
                {
                    if (Data.CurrentPosition != AssetActionPosition.Long)
                    {
                        Logger.Overspread.DebugFormat(Resources.Classes.Filters.DecodeCachedString(7, 24, null, 1323792789), Owner.ToString(), Cointegration.AngleMath.LastValueOrDefault(Owner.Results.zscore, double.NaN).ToString(Resources.Classes.Filters.DecodeCachedString(1, 12, null, 1323792959), CultureInfo.InvariantCulture));
                        Buy(wa, wb);
                        return;
                    }
                }

                // Rebalances when the new absolute weight ratio differs from the recorded one by
                // more than RebalancePercent percent. Example: a new ratio of 0.55 against a
                // recorded 0.5 gives |0.55 × 100 / 0.5 − 100| = 10, so with RebalancePercent 5,
                // ReBalance runs.
                if (CurrentPosition != AssetActionPosition.Flat)
                {
                    var lastRatio = 0.0;
                    if (Math.Abs(wb) > double.Epsilon)
                        lastRatio = Math.Abs(wa / wb);
                    var actualRatio = Math.Abs(this.CurrentRatio);
                    var deviation = 0.0;
                    if (Math.Abs(actualRatio) > double.Epsilon)
                        deviation = Math.Abs(((lastRatio * 100) / (actualRatio)) - 100);
                    if (deviation > Data.RebalancePercent)
                    {
                        Logger.Overspread.DebugFormat(Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415588, 6), Owner.ToString());
                        ReBalance(wa, wb);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
            finally
            {
                ReCalculatePositions(false);
            }
        }

        /// <summary>
        /// Resizes both legs to the new weights while keeping the current side, taken from the sign
        /// of each leg's current quantity. Does nothing when either current quantity is zero within
        /// double.Epsilon or the unit fails IsPriceValid. Each trade quantity is the target minus
        /// the current quantity, passed with the block size through ComputeRoundedSpread.
        /// </summary>
        private void ReBalance(double assetAWeight, double assetBWeight)
        {

            try
            {
                if (AssetAOrdersSymbol == null || AssetBOrdersSymbol == null)
                    return;
                var priceA = Owner.AssetALastPrice;
                var priceB = Owner.AssetBLastPrice;
                if (Math.Abs(CurrentAssetAQty) <= double.Epsilon || Math.Abs(CurrentAssetBQty) <= double.Epsilon)
                    return;

                // Cost of one unit of the spread; scale is how many units RealMarketTotalAmount
                // buys. Example: prices 50 and 20 with weights 1 and 2 give a unit of 90, and an
                // amount of 9000 gives a scale of 100.
                var unit = priceA * assetAWeight + priceB * assetBWeight;
                if (!SpreadUtilities.IsPriceValid(unit, 591, 'ɒ'))
                    return;

                var scale = Data.RealMarketTotalAmount / unit;
                double blockSizeA = AssetAOrdersSymbol.OrdersQuantityBlockSize;
                double blockSizeB = AssetBOrdersSymbol.OrdersQuantityBlockSize;
                // A block size that fails IsPriceValid falls back to 1.
                if (!SpreadUtilities.IsPriceValid(blockSizeA, 569, 'Ȥ'))
                    blockSizeA = 1;
                if (!SpreadUtilities.IsPriceValid(blockSizeB, 585, 'ɔ'))
                    blockSizeB = 1;

                var balancePositionA = scale * assetAWeight;
                if (CurrentAssetAQty < 0)
                    balancePositionA = -balancePositionA;

                var balancePositionB = scale * assetBWeight;
                if (CurrentAssetBQty < 0)
                    balancePositionB = -balancePositionB;

                var qtyA = MainRibbonForm.ComputeRoundedSpread(balancePositionA - CurrentAssetAQty, blockSizeA, 655, 'ʅ');
                var qtyB = MainRibbonForm.ComputeRoundedSpread(balancePositionB - CurrentAssetBQty, blockSizeB, 438, 'Ƽ');

                Data.RealMarketNextTradeAssetAQty = qtyA;
                Data.RealMarketNextTradeAssetBQty = qtyB;

                // A short leg A records Short with leg A's weight negated; otherwise it records
                // Long with leg B's weight negated. Redraw uses only the absolute value of the
                // resulting ratio.
                if (CurrentAssetAQty < 0)
                {
                    NotifyTrade(qtyA, qtyB, balancePositionA, balancePositionB, -assetAWeight, assetBWeight, priceA, priceB, AssetActionPosition.Short, AssetActionReason.ReBalance);
                }
                else
                {
                    NotifyTrade(qtyA, qtyB, balancePositionA, balancePositionB, assetAWeight, -assetBWeight, priceA, priceB, AssetActionPosition.Long, AssetActionReason.ReBalance);
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// Moves to a long spread: the target is leg A long by scale × weight A and leg B short by
        /// scale × weight B, and the trade is the difference from the current quantities. Example:
        /// a scale of 100 with weights 1 and 2 targets +100 A and −200 B, and from flat the amounts
        /// before ComputeRoundedSpread are +100 and −200. When the position is already short,
        /// subtracting the current quantities lets one trade both close and reverse it.
        /// </summary>
        private void Buy(double assetAWeight, double assetBWeight)
        {
            try
            {
                double priceA;
                double priceB;
                double scale;
                double blockSizeA, blockSizeB;
                double balancePositionB;
                double balancePositionA;
                double amountB;
                double unit;
                double amountA;
                if (AssetAOrdersSymbol == null || AssetBOrdersSymbol == null)
                    return;
                priceA = Owner.AssetALastPrice;
                priceB = Owner.AssetBLastPrice;
                unit = priceA * assetAWeight + priceB * assetBWeight;
                if (!SpreadUtilities.IsPriceValid(unit, 833, '\u035C'))
                    return;
                scale = Data.RealMarketTotalAmount / unit;
                blockSizeA = AssetAOrdersSymbol.OrdersQuantityBlockSize;
                blockSizeB = AssetBOrdersSymbol.OrdersQuantityBlockSize;
                if (!SpreadUtilities.IsPriceValid(blockSizeA, 197, 'Ø'))
                    blockSizeA = 1;
                if (!SpreadUtilities.IsPriceValid(blockSizeB, 235, 'ö'))
                    blockSizeB = 1;

                balancePositionA = scale * assetAWeight;
                balancePositionB = -(scale * assetBWeight);
                amountA = MainRibbonForm.ComputeRoundedSpread(balancePositionA - CurrentAssetAQty, blockSizeA, 107, 'a');
                amountB = MainRibbonForm.ComputeRoundedSpread(balancePositionB - CurrentAssetBQty, blockSizeB, 819, '\u0339');

                Data.RealMarketNextTradeAssetAQty = amountA;
                Data.RealMarketNextTradeAssetBQty = amountB;
                NotifyTrade(amountA, amountB, balancePositionA, balancePositionB, assetAWeight, assetBWeight, priceA, priceB, AssetActionPosition.Long, AssetActionReason.Buy);
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// Mirror of Buy: it targets leg A short and leg B long, and records the action as Short
        /// with reason Sell.
        /// </summary>
        private void Sell(double assetAWeight, double assetBWeight)
        {
            try
            {
                double priceA;
                double priceB;
                double scale;
                double blockSizeA, blockSizeB;
                double balancePositionA;
                double balancePositionB;
                double amountA, amountB;
                double unit;
                if (AssetAOrdersSymbol == null || AssetBOrdersSymbol == null)
                    return;
                priceA = Owner.AssetALastPrice;
                priceB = Owner.AssetBLastPrice;
                unit = priceA * assetAWeight + priceB * assetBWeight;
                if (!SpreadUtilities.IsPriceValid(unit, 201, 'Ô'))
                    return;
                scale = Data.RealMarketTotalAmount / unit;
                blockSizeA = AssetAOrdersSymbol.OrdersQuantityBlockSize;
                blockSizeB = AssetBOrdersSymbol.OrdersQuantityBlockSize;
                if (!SpreadUtilities.IsPriceValid(blockSizeA, 184, '¥'))
                    blockSizeA = 1;
                if (!SpreadUtilities.IsPriceValid(blockSizeB, 363, 'Ŷ'))
                    blockSizeB = 1;

                balancePositionA = -(scale * assetAWeight);
                balancePositionB = scale * assetBWeight;
                amountA = MainRibbonForm.ComputeRoundedSpread(balancePositionA - CurrentAssetAQty, blockSizeA, 771, '\u0309');
                amountB = MainRibbonForm.ComputeRoundedSpread(balancePositionB - CurrentAssetBQty, blockSizeB, 737, '\u02EB');

                Data.RealMarketNextTradeAssetAQty = amountA;
                Data.RealMarketNextTradeAssetBQty = amountB;
                NotifyTrade(amountA, amountB, balancePositionA, balancePositionB, assetAWeight, assetBWeight, priceA, priceB, AssetActionPosition.Short, AssetActionReason.Sell);
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// Closes both legs by trading the negation of their current quantities through
        /// ComputeRoundedSpread with each block size. It then records final quantities of 0,
        /// weights of 1 and side Flat under the given reason: Flat when called from Redraw,
        /// StopLoss when called from ReCalculatePositions. The prices are recorded but not used for
        /// sizing.
        /// </summary>
        private void Flat(AssetActionReason reason = AssetActionReason.Flat)
        {
            try
            {
                double priceA;
                double priceB;
                double blockSizeA;
                double blockSizeB;

                if (AssetAOrdersSymbol == null || AssetBOrdersSymbol == null)
                    return;
                priceA = Owner.AssetALastPrice;
                priceB = Owner.AssetBLastPrice;
                blockSizeA = AssetAOrdersSymbol.OrdersQuantityBlockSize;
                blockSizeB = AssetBOrdersSymbol.OrdersQuantityBlockSize;
                if (!SpreadUtilities.IsPriceValid(blockSizeA, 18, '\u000F'))
                    blockSizeA = 1;
                if (!SpreadUtilities.IsPriceValid(blockSizeB, 888, '\u0365'))
                    blockSizeB = 1;

                // Stored first and then passed to NotifyTrade, so the recorded action quantities
                // match the next trade quantities.
                Data.RealMarketNextTradeAssetAQty = MainRibbonForm.ComputeRoundedSpread(-CurrentAssetAQty, blockSizeA, 882, '\u0378');
                Data.RealMarketNextTradeAssetBQty = MainRibbonForm.ComputeRoundedSpread(-CurrentAssetBQty, blockSizeB, 625, 'ɻ');
                NotifyTrade(Data.RealMarketNextTradeAssetAQty, Data.RealMarketNextTradeAssetBQty, 0, 0, 1, 1, priceA, priceB, AssetActionPosition.Flat, reason);
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }
        #endregion
    }
}
