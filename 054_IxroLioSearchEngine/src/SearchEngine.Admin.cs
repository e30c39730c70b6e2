using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DataFeed;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.UI;
using beeUserFunctionManager;
using System;
using System.Data.SQLite;
using renlaVel;
using beeTheoreticals;
using elbeRen;
using System.Diagnostics;
using zalneBex;
using IxroLio.Search.Engine.AutoBrief;
using System.Collections.Concurrent;
using System.IO.Compression;
using String = System.String;

namespace IxroLio.Search.Engine
{
    /// <summary>
    /// Moved here from SearchEngine.cs: the admin report of a SearchParameters run and OpenStrategy, which call
    /// members no file holds (StrategySettingsBase, SetCalculationMode, ...).
    /// </summary>
    public partial class SearchEngine : IDisposable
    {
        protected virtual void AdminReportSettings(SearchParameters parameters, bool chooseRandomly, bool fromMaster = false)
        {
            if (parameters == null)
                return;

            m_adminReport.AppendLine("Name: " + parameters.Name);
            m_adminReport.AppendLine("Min days to expiry: " + MinExpiryDays);
            m_adminReport.AppendLine("Max days to expiry: " + MaxExpiryDays);
            m_adminReport.AppendLine("Number of strikes: " + NumStrikes);
            m_adminReport.AppendLine("Quantity multiplier: " + QuantityMultiplier);

            if (ExpiriesFilter != null)
            {
                m_adminReport.AppendLine("Expiries filter: ");
                List<string> exp = new List<string>();
                foreach (var e in ExpiriesFilter)
                {
                    exp.Add(e.ToString("dd.MM.yyyy"));
                }

                // The expiry list is appended without a line break, so the strike filters that
                // follow go on the same line.
                m_adminReport.Append(string.Join(", ", exp));
            }

            if (MinStrikeFilter > 0)
            {
                m_adminReport.Append(", strike filter min = " + (MinStrikeFilter.ToString("0.0#", System.Globalization.CultureInfo.InvariantCulture)));
            }
            // An unset maximum is held as MaxValue or infinity, and is not written.
            if (MaxStrikeFilter < Double.MaxValue && !double.IsInfinity(MaxStrikeFilter))
            {
                m_adminReport.Append(", strike filter max = " + MaxStrikeFilter.ToString("0.0#", System.Globalization.CultureInfo.InvariantCulture));
            }
            if (m_chainsToSkip != null)
            {
                // Lists only chains that are explicitly excluded; null entries are skipped.
                IEnumerable<string> skip = m_chainsToSkip.Where(item => item?.Included == false)
                     .Select(item => item.ToString());

                if (skip.Any())
                {
                    m_adminReport.Append("Skipping chains: ");
                    m_adminReport.Append(string.Join(", ", skip)).AppendLine();
                }
            }
            if (fromMaster)
            {
                if (m_underlyingsList != null)
                {
                    IEnumerable<string> und = m_underlyingsList.Where(item => item?.Included == true)
                        .Select(item => item.ToString());

                    if (und.Any())
                    {
                        m_adminReport.Append("Selected underlyings: ");
                        m_adminReport.Append(string.Join(", ", und));
                    }
                }
                else
                    m_adminReport.Append("Underlyings not set");
            }
            else
                m_adminReport.Append("Random variants: ").Append(chooseRandomly.ToString()).AppendLine();

            m_adminReport.AppendLine();
        }

        /// <summary>
        /// Opens strategy from file into currently active workspace.
        /// </summary>
        public static StrategyContext OpenStrategy(SearchResultStrategyInfo res, bool pendingOrders, bool withUI)
        {
            object strategy = null;

            if (res == null) // error loading strategy...
                return null;

            if (res.FileName.IsEmpty())
                return null;

            strategy = StrategySettingsBase.Load(res.FileName);

            if (strategy == null)
                return null;

            // This dereference runs before the type check below, so a loaded object that is not a
            // StrategyContext throws a NullReferenceException here.
            if ((strategy as StrategyContext).Settings != null)
                (strategy as StrategyContext).Settings.IsModified = false;

            if (strategy is StrategyContext)
            {
                ((StrategyContext)strategy).SetCalculationMode(StrategyCalculationMode.EveryTrade);
                ((StrategyContext)strategy).Suspended = false;
                (strategy as StrategyContext).StartDownloadUnderlyingData();
                ((StrategyContext)strategy).Name = res.GetSuggestedName();
                (strategy as StrategyContext).ProfitLossMode = ProfitLossPrice.AtDaysToExpiry;
            }

            if (pendingOrders)
                (strategy as StrategyContext).SetAllTradesAsPending();

            // Passes a null sender to the open-strategy event.
            if (withUI)
                GlobalEvents.FireOnOpenStrategyObject(null, strategy as StrategyContext);

            return strategy as StrategyContext;
        }
    }
}
