/*
 * Runs a gamma-scalping monitor over a strategy that holds exactly one call and one put. Start
 * checks the strategy, records the start price, volatility and realized amount, and builds
 * GammaScalpingCall and GammaScalpingPut objects whose level events feed back into this class.
 * Each Calculate pass runs a chain of guards to pick a status; once every guard passes it derives
 * an underlying price and asks each side whether a level was crossed. A crossing raises
 * OnTradeSuggested, plays a sound, can send an email, and pauses checks for 60 cycles. Save and
 * Load write and read the settings and run state in one fixed field order.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

using calneVo;
using zalneBex;
using galdaLio.Options.FX; using galdaLio.Strategies; using galdaLio.Trades; using galdaLio.Underlyings; using galdaLio.Portfolio; using galdaLio.Options;

namespace galdaLio
{
    public partial class GammaScalping : IDisposable
    {
        /// <summary>
        /// Shared by every instance and created lazily by GetLogger, so nothing is opened until
        /// something is logged.
        /// </summary>
        private static Logger logger = null;

        /// <summary>
        /// Builds the logger on first use, in a Logs folder under the path from GetDocumentsFolder;
        /// the file name carries the date of that first call and stays the same for the rest of the
        /// process.
        /// </summary>
        private static Logger GetLogger()
        {
            if (logger == null)
            {
                string logsFolder = Path.Combine(Loader.AverageLoadTradeList.GetDocumentsFolder(731, 'ˁ'), "Logs");
                logger = new Logger(Path.Combine(logsFolder, $"GammaScalping_{DateTime.Now:yyyyMMdd}.log"));
            }

            return logger;
        }

        private readonly StrategyContext ownerContext;

        /// <summary>
        /// Holds most of the persisted and public values; several properties below are backed by
        /// members of it whose names do not match, so check the property bodies before touching a
        /// member directly.
        /// </summary>
        private readonly FXOptionCall.GammaScalpingState state;

        /// <summary>
        /// Read when Start builds the call and put objects; the NumLevels setter keeps it within
        /// 1..50.
        /// </summary>
        private int numLevels;

        /// <summary>
        /// Kept in a field so a new alert, or Dispose, can stop and release the sound that is
        /// already playing.
        /// </summary>
        private SoundPlayer player;

        private string alertSound;

        private GammaScalpingStatus status;

        /// <summary>
        /// Countdown of Calculate passes left before trade checks resume; only touched through
        /// Interlocked calls so other threads can read or set it.
        /// </summary>
        private long waitCycle;

        /// <summary>
        /// Scale factor handed to TryCheckTrade on both sides; the constructor sets its final
        /// value.
        /// </summary>
        private double levelMultiplier;

        /// <summary>
        /// NaN until the first connected Calculate pass gets a put-call parity result; after that
        /// it is the fixed gap between the last price and the parity price.
        /// </summary>
        private double underlyingPriceOffset;

        private bool notifyViaEMail;

        /// <summary>
        /// Kept in its own field, unlike the call object, which lives in state.
        /// </summary>
        private GammaScalpingPut put;

        private bool highlightStatus;

        public GammaScalping(StrategyContext owner)
        {
            // NaN bounds and step size mark "not yet computed"; Start fills them in the first time
            // and reuses them on later starts.
            state = new FXOptionCall.GammaScalpingState();
            numLevels = 5;
            state.LowerBound = double.NaN;
            state.UpperBound = double.NaN;
            state.StepSize = double.NaN;
            // IsActive true asks the first running Calculate pass to rescale levels from the start
            // volatility to the current one; Load relies on this, since it builds through this
            // constructor.
            state.IsActive = true;
            levelMultiplier = 0.85;
            status = GammaScalpingStatus.NotStarted;
            underlyingPriceOffset = double.NaN;
            state.LevelsMultiplier = GammaScalpingLevelsMultiplier.Normal;
            notifyViaEMail = true;
            state.Label = string.Empty;
            state.Spacing = double.NaN;
            highlightStatus = true;
            ownerContext = owner;
            // NextDouble is in [0, 1), so the factor falls in [0.85, 0.90); for example a draw of
            // 0.4 gives 0.87.
            levelMultiplier = 0.85 + new Random().NextDouble() * 0.05;
        }

        /// <summary>
        /// Only the sound player is released; event handlers on the call and put objects are
        /// detached by Stop.
        /// </summary>
        public void Dispose()
        {
            if (player != null)
            {
                player.Stop();
                player.Dispose();
                player = null;
            }
        }

        /// <summary>
        /// Each call sets status exactly once. The guards run in order and the first failing one
        /// wins, so a later status is only seen when every earlier check passed; exceptions inside
        /// are caught and turned into GenericError.
        /// </summary>
        public void Calculate()
        {
            try
            {
                DateTime now = DateTime.Now;

                if (!UserInfo.HasPermission(UserPermissions.GAMMA_SCALPING))
                {
                    status = GammaScalpingStatus.Unauthorized;
                }
                else if (!Started)
                {
                    status = GammaScalpingStatus.NotStarted;
                }
                else if (Owner == null)
                {
                    status = GammaScalpingStatus.NoStrategy;
                }
                else
                {
                    // The name only feeds error messages; it falls back to the suggested name and
                    // then to a fixed text.
                    string strategyName = Owner.Name;

                    if (string.IsNullOrEmpty(strategyName))
                    {
                        strategyName = Owner.GetSuggestedName();
                    }

                    if (string.IsNullOrEmpty(strategyName))
                    {
                        strategyName = "Unnamed strategy";
                    }

                    // Together with the four checks after it, this ensures the main underlying has
                    // a symbol, finished downloading, has historical data and an options chain
                    // before any pricing is tried.
                    if (Owner.UserDefinedMainUnderlying?.Symbol == null)
                    {
                        status = GammaScalpingStatus.NoUnderlyingSymbol;
                    }
                    else if (Owner.UserDefinedMainUnderlying.IsDownloadingData)
                    {
                        status = GammaScalpingStatus.UnderlyingDownloadInProgress;
                    }
                    else if (Owner.UserDefinedMainUnderlying.HistoricalData == null)
                    {
                        status = GammaScalpingStatus.UnderlyingNoHistoricalData;
                    }
                    else if (Owner.UserDefinedMainUnderlying.OptionsChain == null)
                    {
                        status = GammaScalpingStatus.UnderlyingNoChain;
                    }
                    else if (!Owner.CheckAllStrictlyInSession(15.0))
                    {
                        status = GammaScalpingStatus.StrategyNotInSession;
                    }
                    else if (Call?.Option == null)
                    {
                        status = GammaScalpingStatus.NoCallOption;
                    }
                    else if (Put?.Option == null)
                    {
                        status = GammaScalpingStatus.NoPutOption;
                    }
                    else if (StartStatus == null)
                    {
                        status = GammaScalpingStatus.InvalidStartStatus;
                    }
                    else if (Call.Option.ExpiryDate < now)
                    {
                        status = GammaScalpingStatus.CallExpired;
                    }
                    else if (Put.Option.ExpiryDate < now)
                    {
                        status = GammaScalpingStatus.PutExpired;
                    }
                    else if (Owner.FindSecurity(Call.Option.ID) == null)
                    {
                        status = GammaScalpingStatus.CallNotInStrategy;
                    }
                    else if (Owner.FindSecurity(Put.Option.ID) == null)
                    {
                        status = GammaScalpingStatus.PutNotInStrategy;
                    }
                    else if (DecrementWaitCycle() > 0)
                    {
                        status = GammaScalpingStatus.WaitingForNextOperation;
                    }
                    else
                    {
                        // Runs once after Start or Load. The levels are rescaled from the
                        // volatility recorded at start to the current one, and the new value
                        // becomes the reference. IsActive is then cleared so the rescale does not
                        // repeat.
                        if (state.IsActive)
                        {
                            double startHv = StartStatus.UnderlyingHistoricalVolatility;
                            double hv = Owner.UserDefinedMainUnderlying.HistoricalVolatility;
                            Call.RecalculateLevels(startHv, hv);
                            Put.RecalculateLevels(startHv, hv);
                            StartStatus.UnderlyingHistoricalVolatility = hv;
                            state.IsActive = false;
                        }

                        double underlyingPriceFromChain = double.NaN;

                        // Three price sources. The first connected pass uses the parity center
                        // price and stores the offset; later connected passes use last minus that
                        // offset; a disconnected feed uses the last price as it is.
                        if (Owner.UserDefinedMainUnderlying.Connected)
                        {
                            if (double.IsNaN(underlyingPriceOffset))
                            {
                                // Default values matter only if a calculator is missing; in that
                                // case the Found flag is false and the pass exits before they are
                                // used.
                                double callMarketCenterPrice = 0d, callParityOffset = 0d, putMarketCenterPrice = 0d, putParityOffset = 0d;
                                bool callParityError = false, putParityError = false;

                                bool callParityFound = Call?.Option?.Underlying?.PutCallParityCalculator?.GetValues(Call.Option.TradingClass, Call.Option.ExpiryDate, out callMarketCenterPrice, out callParityOffset, out callParityError) ?? false;
                                bool putParityFound = Put?.Option?.Underlying?.PutCallParityCalculator?.GetValues(Put.Option.TradingClass, Put.Option.ExpiryDate, out putMarketCenterPrice, out putParityOffset, out putParityError) ?? false;

                                // Leaves underlyingPriceOffset at NaN, so the next pass retries
                                // parity instead of reusing a bad offset.
                                if (!callParityFound || !putParityFound || callParityError || putParityError)
                                {
                                    status = GammaScalpingStatus.InvalidPutCallParity;
                                    return;
                                }

                                // the average of the two parity center prices gives the underlying price,
                                // and the offset to the last price is kept for the following cycles

                                underlyingPriceFromChain = (callMarketCenterPrice + putMarketCenterPrice) * 0.5;
                                // Example: center prices 100.2 and 100.0 give 100.1, and offsets
                                // 0.3 and 0.1 give 0.2; on a later pass with Last at 101.0 the
                                // price becomes 100.8.
                                underlyingPriceOffset = (callParityOffset + putParityOffset) * 0.5;
                            }
                            else
                            {
                                // The offset is never recomputed while the object lives; only a
                                // new instance, built by the constructor or Load, starts again
                                // from NaN.
                                underlyingPriceFromChain = Owner.UserDefinedMainUnderlying.Last - underlyingPriceOffset;
                            }
                        }
                        else
                        {
                            // when disconnected, we use the last known price.

                            underlyingPriceFromChain = Owner.UserDefinedMainUnderlying.Last;
                        }

                        // A NaN or infinite price ends the pass before any level check, so
                        // CurrentUnderlyingPrice keeps its previous value.
                        if (double.IsInfinity(underlyingPriceFromChain) || double.IsNaN(underlyingPriceFromChain))
                        {
                            status = GammaScalpingStatus.InvalidLastPrice;
                        }
                        else
                        {
                            CurrentUnderlyingPrice = underlyingPriceFromChain;

                            if (TradeUnderlying == null)
                            {
                                status = GammaScalpingStatus.InvalidTradeUnderlying;
                                // Unlike the guards above, these two cases also raise OnError
                                // through ReportError, so subscribers hear about them on every
                                // pass until fixed.
                                ReportError(string.Format("{0} - {1}", Resources.GammaScalping.ErrorInvalidTradeUnderlying, strategyName));
                            }
                            else if (Owner.FindSecurity(TradeUnderlying.ID) == null)
                            {
                                status = GammaScalpingStatus.TradeUnderlyingNotInStrategy;
                                ReportError(string.Format("{0} - {1}", Resources.GammaScalping.ErrorTradeUnderlyingNotInStrategy, strategyName));
                            }
                            else if (Put.LastLevelCrossed <= 0 && Call.TryCheckTrade(TradeUnderlying, underlyingPriceFromChain, levelMultiplier, ref state.IsEnabled))
                            {
                                // Trade checks are paused for the next 60 passes and the alert
                                // plays; the TradeSuggested event from the side object may also
                                // update RequiredPortfolioQuantity through OnSeriesTradeSuggested.
                                RequiredPortfolioQuantity = Call.ReadPrevDistance();
                                status = GammaScalpingStatus.CallSignal;
                                WaitCycle = 60;
                                PlayAlertSound();
                            }
                            else if (Call.LastLevelCrossed <= 0 && Put.TryCheckTrade(TradeUnderlying, underlyingPriceFromChain, levelMultiplier, ref state.IsEnabled))
                            {
                                RequiredPortfolioQuantity = Put.ReadPrevDistance();
                                status = GammaScalpingStatus.PutSignal;
                                WaitCycle = 60;
                                PlayAlertSound();
                            }
                            else
                            {
                                // With no signal the figure shown is the sum of both sides'
                                // ReadPrevDistance values.
                                RequiredPortfolioQuantity = Call.ReadPrevDistance() + Put.ReadPrevDistance();
                                status = GammaScalpingStatus.RunningNoSignal;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception ends here, so a failure in the side objects never reaches the
                // caller; the message is kept in LastErrorMessage for display.
                status = GammaScalpingStatus.GenericError;
                zalneBex.Logger.Iceberg.Error(ex);
                LastErrorMessage = string.Format(Resources.GammaScalping.ErrorInUnhandledState, ex.Message, System.Environment.NewLine);
            }
        }

        /// <summary>
        /// Does nothing when no sound file is set or the file is not on disk. SoundPlayer.Play
        /// returns at once and plays in the background, so the previous player is stopped and
        /// disposed first to avoid overlapping sounds.
        /// </summary>
        private void PlayAlertSound()
        {
            if (string.IsNullOrEmpty(AlertSound) || !File.Exists(AlertSound))
            {
                return;
            }

            if (player != null)
            {
                player.Stop();
                player.Dispose();
                player = null;
            }

            player = new SoundPlayer(AlertSound);
            player.Play();
        }

        /// <summary>
        /// Interlocked.Decrement keeps the counter right if WaitCycle is set from another thread at
        /// the same time. Going below zero means the wait was already over, so the counter is put
        /// back to 0 and 0 is returned, which lets Calculate go on.
        /// </summary>
        private long DecrementWaitCycle()
        {
            long value = Interlocked.Decrement(ref waitCycle);

            if (value >= 0)
            {
                return value;
            }

            Interlocked.Exchange(ref waitCycle, 0);
            return 0;
        }

        /// <summary>
        /// Gets the payoff at start time of the call and put options, including the realized amount, over a range of underlying prices
        /// </summary>
        /// <param name="xmin">The lowest underlying price</param>
        /// <param name="xmax">The highest underlying price</param>
        /// <param name="numPoints">The number of points to calculate</param>
        /// <returns>The payoff values, or null when they cannot be calculated</returns>
        public double[] GetInitialPayoff(double xmin, double xmax, int numPoints)
        {
            // Zero or negative point counts give null rather than an empty array.
            if (numPoints < 1)
            {
                return null;
            }

            // Every point starts at the realized amount recorded at Start, or 0 when not started,
            // so the early returns below give a flat line at that amount.
            double[] payoff = Enumerable.Repeat(StartStatus?.RealizedAmount ?? 0d, numPoints).ToArray();

            if (payoff.Length != numPoints)
            {
                return null;
            }

            // With no start status, or an expiry still at DateTime.MinValue or MaxValue, there is
            // no date to value the legs at, so only the flat realized line comes back.
            if (StartStatus == null || StartStatus.StrategyExpiry == DateTime.MinValue || StartStatus.StrategyExpiry == DateTime.MaxValue)
            {
                return payoff;
            }

            if (double.IsInfinity(xmin) || double.IsNaN(xmin) || double.IsInfinity(xmax) || double.IsNaN(xmax))
            {
                return payoff;
            }

            // Bounds given in reverse order are swapped rather than rejected.
            if (xmax < xmin)
            {
                double swap = xmin;
                xmin = xmax;
                xmax = swap;
            }

            // Equal bounds give no range to sample, so the flat line is returned.
            if (Math.Abs(xmax - xmin) < double.Epsilon)
            {
                return payoff;
            }

            // A side's values are added only when it returns exactly numPoints entries; otherwise
            // that side is skipped and the other side can still be added. Example: baseline 50 at
            // 3 points with call values [-10, 0, 20] gives [40, 50, 70].
            double[] callPayoff = Call?.ComputeLevelValues(xmin, xmax, numPoints, StartStatus.StrategyExpiry);

            if (callPayoff != null && callPayoff.Length == numPoints)
            {
                payoff = payoff.Zip(callPayoff, (a, b) => a + b).ToArray();
            }

            double[] putPayoff = Put?.ComputeLevelValues(xmin, xmax, numPoints, StartStatus.StrategyExpiry);

            if (putPayoff != null && putPayoff.Length == numPoints)
            {
                payoff = payoff.Zip(putPayoff, (a, b) => a + b).ToArray();
            }

            return payoff;
        }

        /// <summary>
        /// Handles TradeSuggested from both side objects. It updates RequiredPortfolioQuantity and
        /// forwards the event to this class's subscribers before the optional email, so listeners
        /// are notified even when email is off.
        /// </summary>
        private void OnSeriesTradeSuggested(object sender, OnGammaScalpingSuggestedTradeEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            RequiredPortfolioQuantity = e.FinalPortfolioQuantity;
            OnTradeSuggested?.Invoke(this, e);

            if (!NotifyViaEMail)
            {
                return;
            }

            string strategyName = e.Strategy?.Name;
            string securityName = e.Security?.Name;

            if (string.IsNullOrEmpty(strategyName))
            {
                // Falls back to the strategy's suggested name, and to a fixed text when there is
                // no strategy.
                strategyName = e.Strategy?.GetSuggestedName() ?? "Unnamed strategy";
            }

            if (string.IsNullOrEmpty(securityName))
            {
                securityName = "Unknown security";
            }

            StringBuilder body = new StringBuilder();
            body.AppendFormat("Strategy: {0}", strategyName).AppendLine();
            body.AppendFormat("Security: {0}", securityName).AppendLine();
            body.AppendFormat("Trade: {0}", e.TradeDescription).AppendLine();
            // A quantity of zero has sign 0 and is written as SELL. The size is formatted with the
            // current culture, while the final quantity on the next line uses the invariant
            // culture.
            body.AppendFormat("Action: {0} {1} {2}", Math.Sign(e.Quantity) > 0 ? "BUY" : "SELL", Math.Abs(e.Quantity).ToString("N2", CultureInfo.CurrentCulture), securityName).AppendLine();
            body.AppendFormat("Final portfolio quantity: {0}", e.FinalPortfolioQuantity.ToString("N2", CultureInfo.InvariantCulture));

            string subject = string.Format("Gamma scalping trade suggestion: {0}", strategyName);
            string text = body.ToString();

            // Fire-and-forget. The HTTP call runs on a pool thread so the event source is not
            // blocked, and nothing awaits or observes the task.
            Task.Run(() => SendNotification(subject, text));
        }

        /// <summary>
        /// Every query value is URL-encoded, so line breaks in the body travel as encoded
        /// characters.
        /// </summary>
        private static void SendNotification(string subject, string body)
        {
            string url = string.Format("{0}?to={1}&subject={2}&body={3}",
                "https://notify.example/send",
                HttpUtility.UrlEncode(FXOptionEuropeanPutBarrierDoubleOut.GetUserEmail('Ñ', 186)),
                HttpUtility.UrlEncode(subject),
                HttpUtility.UrlEncode(body));

            string response = null;
            Exception error = null;

            // A failed request is logged with its exception when one was returned, or with the URL
            // alone.
            if (!OptionBinomialEuropeanPut.GetOverHttp(url, ref response, ref error, 2d, 0d, "GET", "text/plain", 'Α', 'ί'))
            {
                if (error != null)
                {
                    GetLogger().Error(string.Format("Notification request failed: {0}", url), error);
                }
                else
                {
                    GetLogger().ErrorFormat("Notification request failed: {0}", url);
                }
            }

            // Any reply other than OK, ignoring surrounding whitespace, is logged as unexpected.
            if (response.Trim() != "OK")
            {
                GetLogger().ErrorFormat("Unexpected notification response for {0}: {1}", url, response);
            }
        }

        /// <summary>
        /// Gets the strategy which owns this gamma scalping
        /// </summary>
        public StrategyContext Owner => ownerContext;

        /// <summary>
        /// Gets or sets the number of levels to manage up and down on the options
        /// </summary>
        public int NumLevels
        {
            get => numLevels;
            // Clamped to 1..50, so 0 becomes 1 and 80 becomes 50. Only later Start calls see the
            // new value; objects already built keep theirs.
            set => numLevels = Math.Min(Math.Max(value, 1), 50);
        }

        /// <summary>
        /// Gets or sets the suggested portfolio multiplier level
        /// </summary>
        public GammaScalpingLevelsMultiplier Multiplier
        {
            get => state.LevelsMultiplier;
            // After Load, the value is copied into each side's levelsMultiplier; while running, a
            // change here is not pushed to the sides.
            set => state.LevelsMultiplier = value;
        }

        /// <summary>
        /// Gets or sets the <see cref="Underlying">underlying being traded</see>
        /// </summary>
        public Underlying TradeUnderlying
        {
            // Lives in state and is saved as its ID; Load looks it up again in the owner strategy.
            get => state.Underlying;
            set => state.Underlying = value;
        }

        /// <summary>
        /// Gets or sets the alert sound which will be played when a trade is suggested
        /// </summary>
        public string AlertSound
        {
            get => alertSound;
            set => alertSound = value;
        }

        /// <summary>
        /// Gets or sets a value indicating if a trade suggestion triggers an email that includes the explanation
        /// </summary>
        public bool NotifyViaEMail
        {
            get => notifyViaEMail;
            set => notifyViaEMail = value;
        }

        /// <summary>
        /// Gets the current operating <see cref="GammaScalpingStatus">status</see>
        /// </summary>
        public GammaScalpingStatus Status => status;

        /// <summary>
        /// Gets the last error message generated during status checks
        /// </summary>
        public string LastErrorMessage
        {
            get => state.Label;
            private set => state.Label = value;
        }

        /// <summary>
        /// Gets a value indicating the <see cref="GammaScalping"/> state machine is running
        /// </summary>
        public bool Started
        {
            // Backed by state.IsPaused: true while running. Start sets it only after every check
            // passes, and Stop clears it.
            get => state.IsPaused;
            private set => state.IsPaused = value;
        }

        /// <summary>
        /// Gets the <see cref="GammaScalpingStartStatus">status</see> at start time of the <see cref="GammaScalping"/>
        /// </summary>
        public GammaScalpingStartStatus StartStatus
        {
            get => state.StartStatus;
            private set => state.StartStatus = value;
        }

        /// <summary>
        /// Gets the <see cref="GammaScalpingCall">call object</see> in effect when <see cref="GammaScalping"/> started
        /// </summary>
        public GammaScalpingCall Call
        {
            // Both sides are null until Start succeeds, or when Load reads none, and are set back
            // to null by Stop.
            get => state.Call;
            private set => state.Call = value;
        }

        /// <summary>
        /// Gets the <see cref="GammaScalpingPut">put object</see> in effect when <see cref="GammaScalping"/> started
        /// </summary>
        public GammaScalpingPut Put
        {
            get => put;
            private set => put = value;
        }

        /// <summary>
        /// Gets or sets the wait cycle in seconds before a new operation can be done
        /// </summary>
        public long WaitCycle
        {
            // Interlocked read and write let a UI thread read the countdown while Calculate
            // changes it.
            get => Interlocked.Read(ref waitCycle);
            set => Interlocked.Exchange(ref waitCycle, value);
        }

        /// <summary>
        /// Gets the current underlying price used for the level checks
        /// </summary>
        public double CurrentUnderlyingPrice
        {
            // Backed by state.Spacing. Only set by Calculate after a finite price is found, so it
            // keeps the last good price across failed passes.
            get => state.Spacing;
            private set => state.Spacing = value;
        }

        /// <summary>
        /// Gets a value indicating that the volatility must be recalculated
        /// </summary>
        public bool VolatilityRecalc
        {
            get
            {
                if (Started)
                {
                    // Reports the pending rescale flag that Calculate clears on its first running
                    // pass; it is always false when not started.
                    return state.IsActive;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating that the status line will be highlighted with a blue background
        /// </summary>
        public bool HighlightStatus
        {
            get => highlightStatus;
            set => highlightStatus = value;
        }

        /// <summary>
        /// Gets the quantity that is needed in portfolio greeks for having a zero-delta-gamma hedge
        /// </summary>
        public double RequiredPortfolioQuantity
        {
            // Backed by state.Offset and written by Calculate on each running pass and by
            // OnSeriesTradeSuggested.
            get => state.Offset;
            private set => state.Offset = value;
        }

        /// <summary>
        /// Event raised when the strategy processing suggest a new trade because the markets cross a certain level
        /// </summary>
        public event EventHandler<OnGammaScalpingSuggestedTradeEventArgs> OnTradeSuggested;

        /// <summary>
        /// Event raised when the strategy processing meet an error condition
        /// </summary>
        public event EventHandler<string> OnError
        {
            add
            {
                // The handlers live on the state object, so ReportError, which invokes
                // state.StatusChanged, is what raises OnError.
                state.StatusChanged += value;
            }
            remove
            {
                state.StatusChanged -= value;
            }
        }

        /// <summary>
        /// Stores the message first, so subscribers reading LastErrorMessage inside the handler see
        /// the new text.
        /// </summary>
        private void ReportError(string message)
        {
            LastErrorMessage = message;
            state.StatusChanged?.Invoke(this, message);
        }

        /// <summary>
        /// Starts the simulator object to suggest trade operations based on current market parameters
        /// </summary>
        public void Start()
        {
            // Repeated calls while running are ignored. Any failed check below reports through
            // ReportError and leaves the object stopped.
            if (Started)
            {
                return;
            }

            // we check for all errors first
            LastErrorMessage = string.Empty;

            // The error text is cleared before the checks, so after a successful start it stays
            // empty and after a failure it holds only the latest reason.
            if (TradeUnderlying == null)
            {
                ReportError(Resources.GammaScalping.ErrorInvalidTradeUnderlying);
            }
            else if (Owner.FindSecurity(TradeUnderlying.ID) == null)
            {
                ReportError(Resources.GammaScalping.ErrorTradeUnderlyingNotInStrategy);
            }
            else if (Owner?.UserDefinedMainUnderlying?.Symbol == null)
            {
                ReportError(Resources.GammaScalping.ErrorStrategyUnderlyingInvalid);
            }
            else
            {
                OptionCall foundCall = null;
                OptionPut foundPut = null;
                int callCount = 0, putCount = 0;

                foreach (Option item in Owner.UserDefinedMainUnderlying.Options)
                {
                    // Only options with a non-zero quantity are counted. A leg that is still
                    // listed but has been closed is ignored, and two open calls or two open puts
                    // fail the exactly-one rule below.
                    if (!(item is OptionCall optionCall))
                    {
                        if (!(item is OptionPut optionPut))
                        {
                            continue;
                        }

                        if (Math.Sign(optionPut.Quantity) != 0)
                        {
                            foundPut = optionPut;
                            putCount++;
                        }
                    }
                    else if (Math.Sign(optionCall.Quantity) != 0)
                    {
                        foundCall = optionCall;
                        callCount++;
                    }
                }

                if (callCount != 1)
                {
                    ReportError(string.Format(Resources.GammaScalping.ErrorMultipleCallsAndOptions, "exactly one call and one put with open quantity are required"));
                }
                else if (putCount != 1)
                {
                    ReportError(string.Format(Resources.GammaScalping.ErrorMultipleCallsAndOptions, "exactly one call and one put with open quantity are required"));
                }
                else if (foundCall == null)
                {
                    ReportError(string.Format(Resources.GammaScalping.ErrorMultipleCallsAndOptions, "call or put option missing"));
                }
                else if (foundPut == null)
                {
                    ReportError(string.Format(Resources.GammaScalping.ErrorMultipleCallsAndOptions, "call or put option missing"));
                }
                else if (foundCall.Strike < foundPut.Strike)
                {
                    ReportError(string.Format(Resources.GammaScalping.ErrorMultipleCallsAndOptions, "call strike below put strike"));
                }
                else
                {
                    // The first Start uses the midpoint of both legs' underlying net prices, for
                    // example 101 and 99 give 100. Later starts reuse the stored state.StepSize,
                    // so a stop and restart keeps the original reference price.
                    double underlyingPrice = double.IsNaN(state.StepSize)
                        ? (foundCall.UnderlyingNetPrice + foundPut.UnderlyingNetPrice) * 0.5
                        : state.StepSize;

                    if (double.IsInfinity(underlyingPrice) || double.IsNaN(underlyingPrice))
                    {
                        ReportError(Resources.GammaScalping.ErrorCallOptionNoUnderlyingPrice);
                        return;
                    }

                    double historicalVolatility = Owner.UserDefinedMainUnderlying.HistoricalVolatility;

                    // Volatility must be finite and positive, because the side objects build their
                    // levels from it.
                    if (double.IsInfinity(historicalVolatility) || double.IsNaN(historicalVolatility) || historicalVolatility < double.Epsilon)
                    {
                        ReportError(Resources.GammaScalping.ErrorUnderlyingNoHistoricalVolatility);
                        return;
                    }

                    double realizedAmount = 0d;

                    // no other security may have an open quantity; their realized amounts are collected

                    foreach (Security securityObj in Owner.Securities)
                    {
                        // Legs are compared by reference with the two found options. Any other
                        // security with an open quantity stops the start; closed ones add their
                        // realized amount less broker costs to the baseline used by
                        // GetInitialPayoff.
                        if (securityObj is Security security && security != foundCall && security != foundPut)
                        {
                            if (Math.Abs(security.Quantity) > double.Epsilon)
                            {
                                ReportError(string.Format(Resources.GammaScalping.ErrorMultipleCallsAndOptions, "other securities with open quantity"));
                                return;
                            }

                            realizedAmount += security.Realized - security.TotalBrokerCosts;
                        }
                    }

                    // IsActive is cleared because the levels are about to be built with the
                    // current volatility, so Calculate has nothing to rescale.
                    state.IsActive = false;
                    StartStatus = new GammaScalpingStartStatus()
                    {
                        UnderlyingPrice = underlyingPrice,
                        UnderlyingHistoricalVolatility = historicalVolatility,
                        StrategyExpiry = Owner.GetPreferredAnalysisDate(),
                        RealizedAmount = realizedAmount
                    };

                    // now we set the call and put references to begin to check for level crosses

                    this.Call = new GammaScalpingCall(foundCall, underlyingPrice, historicalVolatility, this.NumLevels, this.Multiplier, state.LowerBound);
                    // Handlers are attached right after creation, and Stop detaches the same ones.
                    // state.LowerBound is passed in as NaN the first time; the call's volatility
                    // is then read back into it so later starts reuse it.
                    this.Call.OnTradeSuggested += this.OnSeriesTradeSuggested;
                    this.Call.OnLogMessage += OnSeriesLogMessage;

                    state.LowerBound = Call.ReadVolatility();

                    // The put mirrors the call, with its volatility kept in state.UpperBound.
                    this.Put = new GammaScalpingPut(foundPut, underlyingPrice, historicalVolatility, this.NumLevels, this.Multiplier, state.UpperBound);
                    this.Put.OnTradeSuggested += this.OnSeriesTradeSuggested;
                    this.Put.OnLogMessage += OnSeriesLogMessage;

                    state.UpperBound = Put.ReadVolatility();

                    // we need the current risk-free rate as it might have changed when we started

                    double? strategyRiskFreeRate = Owner?.UserDefinedMainUnderlying?.PutCallParityCalculator?.RiskFreeRate;

                    // Only the logged rate changes: the default rate is logged when no parity
                    // calculator is reachable.
                    if (!strategyRiskFreeRate.HasValue)
                    {
                        GetLogger().InfoFormat("GammaScalping started for call {0} and put {1}, RFR: {2}", foundCall.Name, foundPut.Name, elbeRen.OptionCalc.DEFAULT_RISK_FREE_RATE.ToString("R2", CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        GetLogger().InfoFormat("GammaScalping started for call {0} and put {1}, RFR: {2}", foundCall.Name, foundPut.Name, strategyRiskFreeRate.GetValueOrDefault().ToString("R2", CultureInfo.InvariantCulture));
                    }

                    // The price is stored before Started is set, so a saved session and any later
                    // Start reuse the same reference price.
                    state.StepSize = underlyingPrice;
                    Started = true;

                    // Marks the owner strategy as changed and asks for an immediate recalculation.
                    Owner.Changed = true;
                    Owner.ImmediateRecalc = true;
                }
            }
        }

        /// <summary>
        /// Interrupts the gamma scalping which has been started with <see cref="Start"/>
        /// </summary>
        public void Stop()
        {
            // Stopping when not started does nothing.
            if (!Started)
            {
                return;
            }

            // The stored reference price and volatility bounds are left in place, so the next
            // Start reuses them.
            StartStatus = null;

            if (Call != null)
            {
                // Handlers are detached before the references are dropped, so a released side
                // object can no longer call back into this instance.
                Call.OnTradeSuggested -= OnSeriesTradeSuggested;
                Call.OnLogMessage -= OnSeriesLogMessage;
                Call = null;
            }

            if (Put != null)
            {
                Put.OnTradeSuggested -= OnSeriesTradeSuggested;
                Put.OnLogMessage -= OnSeriesLogMessage;
                Put = null;
            }

            Started = false;
            LastErrorMessage = string.Empty;
        }

        /// <summary>
        /// Static because it only forwards the side objects' text to the shared log file.
        /// </summary>
        private static void OnSeriesLogMessage(object sender, string message) => GetLogger().Info(message);

        /// <summary>
        /// Saves this gamma scalping status into a <see cref="System.IO.BinaryWriter"/>
        /// </summary>
        /// <param name="writer">The <see cref="System.IO.BinaryWriter"/> on which to write the data</param>
        internal void Save(BinaryWriter writer)
        {
            // A null writer is skipped silently.
            if (writer == null)
            {
                return;
            }

            // Fields are written to a separate memory stream and handed to LoadSave.Write as one
            // block, which Load reads back as one block before parsing.
            using (MemoryStream memory = new MemoryStream())
            {
                using (BinaryWriter subWriter = new BinaryWriter(memory))
                {
                    // A fixed marker integer followed by format version 2. Load returns null when
                    // the marker differs, and reads the NotifyViaEMail flag only for versions
                    // above 1.
                    subWriter.Write(607408977);
                    subWriter.Write(2);
                    // BinaryWriter.Write(string) throws on null, so a missing sound path is stored
                    // as an empty string first.
                    if (string.IsNullOrEmpty(AlertSound))
                    {
                        AlertSound = string.Empty;
                    }

                    subWriter.Write(NumLevels);
                    subWriter.Write((int)Multiplier);
                    // A missing trade underlying is written as 16 zero bytes, which Load reads as
                    // Guid.Empty and skips.
                    subWriter.Write(TradeUnderlying?.ID.ToByteArray() ?? new byte[16]);

                    // From here on the order must match Load exactly: start status, call, put,
                    // sound, the two volatility bounds, the reference price, then the flags.
                    Serialization.SerializationSupport.WriteGammaScalpingStartStatus(subWriter, StartStatus);
                    Serialization.SerializationSupport.WriteGammaScalpingCall(subWriter, this.Call);
                    Serialization.SerializationSupport.WriteGammaScalpingPut(subWriter, this.Put);
                    subWriter.Write(AlertSound);
                    subWriter.Write(state.LowerBound);
                    subWriter.Write(state.UpperBound);
                    subWriter.Write(state.StepSize);

                    subWriter.Write(Started);
                    subWriter.Write(NotifyViaEMail);

                    LoadSave.Write(writer, memory);
                }
            }
        }

        /// <summary>
        /// Restores a <see cref="GammaScalping"/> state from a <see cref="System.IO.BinaryReader"/>
        /// </summary>
        /// <param name="reader">The <see cref="System.IO.BinaryReader"/> from which to read</param>
        /// <param name="owner">The strategy which owns the restored object</param>
        /// <returns>Returns an instance of a <see cref="GammaScalping"/> object on which the session has been restored</returns>
        internal static GammaScalping Load(BinaryReader reader, StrategyContext owner)
        {
            // A null reader gives null, as do a marker mismatch and any exception during parsing,
            // so callers must handle a null result.
            if (reader == null)
            {
                return null;
            }

            try
            {
                using (MemoryStream memory = new MemoryStream())
                {
                    // Fills the memory stream with the saved block, then rewinds it so parsing
                    // starts at the marker.
                    DailyRealizedTrade.ReadFromStream(reader, memory, 948, 'ϩ');

                    memory.Seek(0, SeekOrigin.Begin);

                    using (BinaryReader subReader = new BinaryReader(memory))
                    {
                        if (subReader.ReadInt32() != 607408977)
                        {
                            return null;
                        }

                        int version = subReader.ReadInt32();

                        // Built through the constructor, so IsActive starts true and the first
                        // running Calculate rescales the restored levels to the current
                        // volatility.
                        GammaScalping s = new GammaScalping(owner)
                        {
                            NumLevels = subReader.ReadInt32(),
                            Multiplier = (GammaScalpingLevelsMultiplier)subReader.ReadInt32()
                        };

                        Guid id = new Guid(subReader.ReadBytes(16));

                        // Guid.Empty means no trade underlying was saved. Otherwise the ID is
                        // looked up in the owner; a match that is not an Underlying leaves it
                        // null.
                        if (id != Guid.Empty)
                        {
                            s.TradeUnderlying = owner.FindSecurity(id) as Underlying;
                        }

                        s.StartStatus = Serialization.SerializationSupport.ReadGammaScalpingStartStatus(subReader);
                        s.Call = Serialization.SerializationSupport.ReadGammaScalpingCall(subReader, owner);
                        s.Put = Serialization.SerializationSupport.ReadGammaScalpingPut(subReader, owner);

                        // Restored sides get the saved multiplier and the same two handlers that
                        // Start attaches, so Stop can detach them later.
                        if (s.Call != null)
                        {
                            s.Call.levelsMultiplier = s.Multiplier;
                            s.Call.OnTradeSuggested += s.OnSeriesTradeSuggested;
                            s.Call.OnLogMessage += OnSeriesLogMessage;
                        }

                        if (s.Put != null)
                        {
                            s.Put.levelsMultiplier = s.Multiplier;
                            s.Put.OnTradeSuggested += s.OnSeriesTradeSuggested;
                            s.Put.OnLogMessage += OnSeriesLogMessage;
                        }

                        s.AlertSound = subReader.ReadString();
                        s.state.LowerBound = subReader.ReadDouble();
                        s.state.UpperBound = subReader.ReadDouble();
                        s.state.StepSize = subReader.ReadDouble();

                        // Read before the version check because it comes before the optional flag
                        // in the saved layout.
                        bool wasStarted = subReader.ReadBoolean();

                        // Version 1 blocks end here, and those instances keep the constructor's
                        // default of true.
                        if (version > 1)
                        {
                            s.NotifyViaEMail = subReader.ReadBoolean();
                        }

                        // A session saved as running only resumes when the user still has the
                        // gamma-scalping permission.
                        s.Started = wasStarted && UserInfo.HasPermission(UserPermissions.GAMMA_SCALPING);
                        // Blocks trade checks for the first 59 Calculate passes after loading; the
                        // 60th pass brings the count to 0 and checks again.
                        s.WaitCycle = 60;

                        return s;
                    }
                }
            }
            catch
            {
            }

            return null;
        }
    }
}
