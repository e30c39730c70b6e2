/*
 * Forwards each expiry request unchanged to ExpiryCalculator, so all date and mode rules live
 * there; this class only adds a mode enum with display labels.
 */
using OptionPricing;
using System;
using System.ComponentModel.DataAnnotations;

namespace elbeRen
{
	public static class Expiries
	{
		/// <summary>
		/// Explicit values 0 and 1 keep stored or serialized modes stable if members are reordered.
		/// </summary>
		public enum ExpiryMode
		{
			[Display(Name = "Normal")]
			Normal = 0,
			[Display(Name = "Future")]
			Future = 1
		}

        public static ExpiryMode GetDefaultExpiryMode(int categoryId)
        {
            return ExpiryCalculator.ResolveExpiryMode(categoryId);
        }

        public static DateTime GetNextExpiry(DateTime startDate, ExpiryMode expMode)
        {
            return ExpiryCalculator.NextExpiryDate(startDate, expMode);
        }

        public static DateTime GetPrevExpiry(DateTime startDate, ExpiryMode expMode)
        {
            return ExpiryCalculator.PreviousExpiryDate(startDate, expMode);
        }
    }
}
