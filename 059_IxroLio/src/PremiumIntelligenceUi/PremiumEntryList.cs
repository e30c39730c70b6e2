/*
 * Collects premium entries and keeps separate histories of the raw long and short values that pass
 * a price check, then scores every entry against those histories. UpdatePremiumScores makes two
 * passes: the first refreshes each entry and finds the highest long and short scores, and the
 * second rescales each score against those maxima and drops weak ones. Add entries before scoring,
 * because the histories feed each entry's update. A static constructor registers a resource
 * resolve handler once per application domain.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using galdaLio;
using System.Linq;

namespace PremiumIntelligenceUi
{
   internal sealed partial class PremiumEntryList : List<PIEntry>
    {
        /// <summary>
        /// Holds the raw short values accepted by AddPremiumEntry, which are passed with the long
        /// history to each entry's update.
        /// </summary>
        private readonly List<double> _shortHistory = new List<double>();

        /// <summary>
        /// Guards the one-time handler registration, so a repeated call cannot subscribe twice.
        /// </summary>
        private static bool _patchDone;

        private IxroLio.Tools.Resources.ctlMontecarlo.DoubleListHolder _longHistory;

        public PremiumEntryList()
        {
            _longHistory.Values = new List<double>();
        }

        #region PATCH!!!

        static PremiumEntryList()
        {
            EnsureInitialized();
        }

        internal static void EnsureInitialized()
        {
            // This check skips the lock once registration is done. It is repeated under the lock
            // because another thread may finish registration in between.
            if (_patchDone) return;
            lock (typeof(PremiumEntryList))
            {
                if (!_patchDone)
                {
                    _patchDone = true;
                    AppDomain.CurrentDomain.ResourceResolve += IxroLio.Tools.Forms.frmAnalysisChartSettings.ResolveAssembly;
                }
            }
        }
        #endregion

        public void AddPremiumEntry(PIEntry d)
        {
            // Every entry is kept, even when neither raw value enters a history.
            Add(d);
            if (IxroLio.Tools.Forms.frmOptionEvaluator.IsValidPrice(d.LongPremiumIntelligenceRaw, 184, 149))
                _longHistory.Values.Add(d.LongPremiumIntelligenceRaw);

            if (IxroLio.Tools.Forms.frmOptionEvaluator.IsValidPrice(d.ShortPremiumIntelligenceRaw, 669, 688))
                _shortHistory.Add(d.ShortPremiumIntelligenceRaw);
        }

        public void UpdatePremiumScores(double totalDays)
        {
            double maxLong  = double.NegativeInfinity;
            double maxShort = double.NegativeInfinity;

            foreach (var entry in this)
            {
                entry.UpdatePremiumIntelligence100(_longHistory.Values, _shortHistory);
                entry.UpdateSignal();

                // Break-even is computed only for candidate entries, while probabilities and
                // scores are updated for all entries.
                if (entry.Signal == PremiumIntelligenceSignal.LongCandidate || entry.Signal == PremiumIntelligenceSignal.ShortCandidate)
                    entry.UpdateBreakEven(totalDays);

                entry.UpdateProbabilities(totalDays);
                entry.UpdateScores(totalDays);
                entry.UpdateShortScore();

                // A missing score counts as negative infinity, so if no entry has a score the
                // maximum stays negative infinity.
                maxLong  = Math.Max(maxLong,  entry.LongScore ?? double.NegativeInfinity);
                maxShort = Math.Max(maxShort, entry.ShortScore ?? double.NegativeInfinity);
            }

            // Rescaling needs the maxima from the complete first pass, so it cannot be merged into
            // that loop.
            foreach (var entry in this)
            {
                entry.LongScore = PIEntry.ComputeScore(entry.LongScore ?? double.NegativeInfinity, maxLong, 4d);

                entry.ShortScore = PIEntry.ComputeScore(entry.ShortScore ?? double.NegativeInfinity, maxShort, 4d);

                // A rescaled long score under 50 is cleared and a long candidate drops to
                // StructureOnly. The short side below works the same way.
                if (entry.LongScore.HasValue && entry.LongScore.Value < 50)
                {
                    entry.LongScore = null;

                    if (entry.Signal == PremiumIntelligenceSignal.LongCandidate)
                        entry.Signal = PremiumIntelligenceSignal.StructureOnly;
                }

                if (entry.ShortScore.HasValue && entry.ShortScore.Value < 50)
                {
                    entry.ShortScore = null;

                    if (entry.Signal == PremiumIntelligenceSignal.ShortCandidate)
                        entry.Signal = PremiumIntelligenceSignal.StructureOnly;
                }
            }
        }
    }
}
