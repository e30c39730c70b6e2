namespace SymbolManagerConnector
{
	public class CurrencyDescription
	{
		/// <summary>
		/// Overridden so lists and other controls display the currency by its name.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}

		public string Name = string.Empty;

		public string Symbol = string.Empty;

		/// <summary>
		/// Defaults to two decimal places.
		/// </summary>
		public int Digits = 2;

		public string Format = string.Empty;

		public double RiskFreeRate = 3.0;
	}
}
