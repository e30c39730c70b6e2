/*
 * Stores three doubles and joins them into one string through format pieces fetched at run time,
 * alongside a nested record of thirteen numeric metrics that only holds data.
 */
namespace SymbolGrid
{
	/// <summary>
	/// Simple set of trading presets
	/// </summary>
	internal sealed partial class ValueTriple
	{
		public double ValueA;

		public double ValueB;

		public double ValueC;


		public override string ToString()
		{
			// The template, the number specifiers and two of the culture providers are looked up
			// at call time, so the text layout follows those results; only ValueC is fixed to the
			// invariant culture.
			return string.Format(SymbolSelectionDialog.GetCachedString(911227920, 13L, 0, 3),
				ValueA.ToString(Bootstrap.Ⴐ(448981272, typeof(FeedBridge.SelectionHolder), 5), Obbeno.Resources.Obbeno.ႭႣ('ʲ', 735)),
				ValueB.ToString(Bootstrap.Ⴐ(448981272, typeof(Obbeno.Obbeno.ReadingFormat), 5), Obbeno.Resources.Obbeno.ႭႣ('\u0089', 228)),
				ValueC.ToString(Bootstrap.Ⴐ(448981269, typeof(ValueFormat), 8), System.Globalization.CultureInfo.InvariantCulture));
		}

		internal sealed class MarketSnapshot
		{
			internal double Metric01;

			internal double Metric02;

			internal double Metric03;

			internal double Metric04;

			internal double Metric05;

			internal double Metric06;

			internal double Metric07;

			internal double Metric08;

			internal double Metric09;

			internal double Metric10;

			internal double Metric11;

			internal double Metric12;

			internal double Metric13;
		}
	}
}
