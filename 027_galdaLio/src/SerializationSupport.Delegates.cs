/*
 * Writes objects from the WhatIf and Portfolio namespaces to a BinaryWriter through extension
 * methods that all follow one pattern. Each method returns at once when the writer is null.
 * Otherwise it writes a null flag through OptionBinomialAmericanCall.WriteNullFlag and, only when
 * the value is non-null, lets the object write its own bytes after that flag. So every entry in
 * the stream is a flag that tells whether an object body follows, and a null value takes up only
 * the flag.
 */
using System.IO;
using galdaLio.WhatIf;
using galdaLio.Portfolio;

namespace galdaLio
{
	public static partial class SerializationSupport
	{
		/// <summary>
		/// Serves as the template for the rest of the file: with a non-null snapshot collection the
		/// stream gets a false flag followed by the collection's Serialize output.
		/// </summary>
		internal static void WriteWhatIfPlanItemSnapshots(this BinaryWriter writer, WhatIfPlanItemSnapshots value)
		{
			// A null writer returns silently instead of throwing, so a caller never learns that
			// nothing was written.
			if (writer == null)
			{
				return;
			}
			// The flag must be written before the payload; writing the payload first would leave
			// the flag out of place for anything reading the bytes back in order.
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'ȃ', 'ɷ');
				// The object writes its own contents, so this method does not know or fix its
				// length.
				value.Serialize(writer);
			}
			else
			{
				// The null branch writes only the flag, with true and a different pair of
				// character arguments than the non-null branch.
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, 'æ', '\u0092');
			}
		}

		/// <summary>
		/// Follows the same flag-then-body pattern as the item snapshots, for the plan-level
		/// snapshot collection.
		/// </summary>
		internal static void WriteWhatIfPlanSnapshots(this BinaryWriter writer, WhatIfPlanSnapshots value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'ʧ', '˓');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, '͘', '̬');
			}
		}

		/// <summary>
		/// Payoff view settings: a false flag plus the settings' Serialize output, or a true flag
		/// alone when they are null.
		/// </summary>
		internal static void WritePortfolioViewPayoffSettings(this BinaryWriter writer, PortfolioViewPayoffSettings value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'ƣ', 'Ǘ');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, '\u000C', 'x');
			}
		}

		/// <summary>
		/// Leg collections are written like the settings objects: a flag, then the body only when
		/// one exists.
		/// </summary>
		internal static void WritePortfolioViewLegs(this BinaryWriter writer, PortfolioViewLegs value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'Ĩ', 'Ŝ');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, 'Ǜ', 'Ư');
			}
		}

		internal static void WritePortfolioViewCashFlowSettings(this BinaryWriter writer, PortfolioViewCashFlowSettings value)
		{
			if (writer == null)
			{
				return;
			}
			// The local copy refers to the same object as value, so testing it is the same as
			// testing value.
			PortfolioViewCashFlowSettings portfolioViewCashFlowSettings = value;
			if (portfolioViewCashFlowSettings != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'Ʌ', 'ȱ');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, '\u0099', 'í');
			}
		}

		/// <summary>
		/// Behaves the same as the other methods, with the null-writer check written as an
		/// enclosing if rather than an early return.
		/// </summary>
		internal static void WritePortfolioViewExposureSettings(this BinaryWriter writer, PortfolioViewExposureSettings value)
		{
			if (writer != null)
			{
				if (value != null)
				{
					OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'Ş', 'Ī');
					value.Serialize(writer);
				}
				else
				{
					OptionBinomialAmericanCall.WriteNullFlag(writer, true, '˽', 'ʉ');
				}
			}
		}

		/// <summary>
		/// Commitment settings write a flag first and a body only when the settings are non-null.
		/// </summary>
		internal static void WritePortfolioViewCommitmentSettings(this BinaryWriter writer, PortfolioViewCommitmentSettings value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, '¹', 'Í');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, 'ɤ', 'Ȑ');
			}
		}

		/// <summary>
		/// For margins histogram settings, a null value again produces only the true flag.
		/// </summary>
		internal static void WritePortfolioViewMarginsHistogramSettings(this BinaryWriter writer, PortfolioViewMarginsHistogramSettings value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, '\u000C', 'x');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, '\u0092', 'æ');
			}
		}

		/// <summary>
		/// Pie chart settings are written as a flag, then the body when present.
		/// </summary>
		internal static void WritePortfolioViewMarginsPieChartSettings(this BinaryWriter writer, PortfolioViewMarginsPieChartSettings value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'Ϯ', 'Κ');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, 'Z', '.');
			}
		}

		/// <summary>
		/// For Greeks settings, the flag is written before any body bytes.
		/// </summary>
		internal static void WritePortfolioViewGreeksSettings(this BinaryWriter writer, PortfolioViewGreeksSettings value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'â', '\u0096');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, 'Έ', 'ϼ');
			}
		}

		/// <summary>
		/// History data settings follow the same two-branch layout.
		/// </summary>
		internal static void WritePortfolioViewHistoryDataSettings(this BinaryWriter writer, PortfolioViewHistoryDataSettings value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'ˏ', 'ʻ');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, 'Ī', 'Ş');
			}
		}

		/// <summary>
		/// Hedge history settings are written as a flag, followed by the body only when they exist.
		/// </summary>
		internal static void WritePortfolioViewHedgeHistoryDataSettings(this BinaryWriter writer, PortfolioViewHedgeHistoryDataSettings value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'Ͷ', '̂');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, 'Ŕ', 'Ġ');
			}
		}

		/// <summary>
		/// Breakdown settings are written as a flag, then the body when present.
		/// </summary>
		internal static void WritePortfolioViewBreakDownSettings(this BinaryWriter writer, PortfolioViewBreakDownSettings value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'ϸ', 'Ό');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, 'ě', 'ů');
			}
		}

		/// <summary>
		/// The top-level view settings use the same check; the local variable is only an alias of
		/// value.
		/// </summary>
		internal static void WritePortfolioViewSettings(this BinaryWriter writer, PortfolioViewSettings value)
		{
			if (writer == null)
			{
				return;
			}
			PortfolioViewSettings portfolioViewSettings = value;
			if (portfolioViewSettings != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'Ŀ', 'ŋ');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, '̳', '͇');
			}
		}

		/// <summary>
		/// Hedge history data, as opposed to its settings, still writes the body through Serialize.
		/// </summary>
		internal static void WritePortfolioHedgeHistoryData(this BinaryWriter writer, PortfolioHedgeHistoryData value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, '®', 'Ú');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, 'Φ', 'ϒ');
			}
		}

		/// <summary>
		/// This is the only method here that calls SerializeState instead of Serialize for the
		/// body.
		/// </summary>
		internal static void WritePortfolioData(this BinaryWriter writer, PortfolioData value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'Ī', 'Ş');
				// Whatever SerializeState emits follows the false flag directly, so the layout
				// after the flag is decided by PortfolioData.
				value.SerializeState(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, '\u008D', 'ù');
			}
		}

		/// <summary>
		/// Exchange info for a strategy is written as a flag, then its body.
		/// </summary>
		internal static void WriteStrategyMonetaryExchangeInfo(this BinaryWriter writer, StrategyMonetaryExchangeInfo value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'ϼ', 'Έ');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, '\t', '}');
			}
		}

		/// <summary>
		/// Session times are written as a flag, followed by the body only when they are non-null.
		/// </summary>
		internal static void WriteCustomMarketSessionTimes(this BinaryWriter writer, CustomMarketSessionTimes value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'Ĵ', 'ŀ');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, '\u0091', 'å');
			}
		}

		/// <summary>
		/// For simulation parameters, a null value writes just the true flag.
		/// </summary>
		internal static void WritePortfolioSimulationParameters(this BinaryWriter writer, PortfolioSimulationParameters value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'ɐ', 'Ȥ');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, 'Ŵ', 'Ā');
			}
		}

		/// <summary>
		/// A single snapshot property element is written as a flag plus an optional body.
		/// </summary>
		internal static void WriteSnapshotPropertyElement(this BinaryWriter writer, SnapshotPropertyElement value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'ŭ', 'ę');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, 'Ũ', 'Ĝ');
			}
		}

		/// <summary>
		/// Strategy context snapshots use the same flag-then-body layout.
		/// </summary>
		internal static void WriteStrategyContextSnapshot(this BinaryWriter writer, StrategyContextSnapshot value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, '¾', 'Ê');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, '̊', ';');
			}
		}

		/// <summary>
		/// Payoff chart data writes a flag, then its body only when it is non-null.
		/// </summary>
		internal static void WritePayoffChartData(this BinaryWriter writer, PayoffChartData value)
		{
			if (writer == null)
			{
				return;
			}
			if (value != null)
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, false, 'Ǽ', 'ƈ');
				value.Serialize(writer);
			}
			else
			{
				OptionBinomialAmericanCall.WriteNullFlag(writer, true, 'Ƴ', 'Ǉ');
			}
		}
	}
}
