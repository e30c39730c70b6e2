namespace SymbolManagerConnector
{
	public class CurrencyDescription
	{
	    internal static string Ⴗ(int keyA, int keyB)
	    {
	        return calneVo.UserInfo.SymbolManagerID.ToString();
	    }

	    /// <summary>
	    /// (keyA XOR keyB) - 48: 0 first earlier than second, else first not later than second.
	    /// </summary>
	    internal static bool Ⴃ(System.DateTime first, System.DateTime second, int keyA, int keyB)
	    {
	        if ((keyA ^ keyB) - 48 == 0)
	            return first < second;
	        return first <= second;
	    }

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
