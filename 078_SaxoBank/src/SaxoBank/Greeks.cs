/*
 * Json.NET holds an option's greeks as nullable decimals, with separate currency strings for
 * Delta, Gamma, Theta and Vega. Any key missing from the JSON stays null. MergeWith overlays a
 * later, possibly partial, Greeks onto this one. It copies only the values the other object
 * actually carries, so repeated merges build up the latest known value of each field.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace SaxoBank
{
	internal sealed class Greeks
	{
		
		/// <summary>
		/// Each property uses Required.Default with NullValueHandling.Ignore. An absent key or a
		/// JSON null leaves the property at its constructor null, and nulls are left out when
		/// serializing.
		/// </summary>
		[JsonProperty(PropertyName = "Delta", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Delta { get; set; }

		
		[JsonProperty(PropertyName = "DeltaCurrency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string DeltaCurrency { get; set; }

		
		[JsonProperty(PropertyName = "Gamma", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Gamma { get; set; }

		
		[JsonProperty(PropertyName = "GammaCurrency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string GammaCurrency { get; set; }

		
		[JsonProperty(PropertyName = "InstrumentDelta", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? InstrumentDelta { get; set; }

		
		[JsonProperty(PropertyName = "InstrumentGamma", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? InstrumentGamma { get; set; }

		
		[JsonProperty(PropertyName = "InstrumentTheta", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? InstrumentTheta { get; set; }

		
		[JsonProperty(PropertyName = "InstrumentVega", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? InstrumentVega { get; set; }

		
		[JsonProperty(PropertyName = "MidVol", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? MidVol { get; set; }

		
		[JsonProperty(PropertyName = "Phi", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Phi { get; set; }

		
		[JsonProperty(PropertyName = "Rho", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Rho { get; set; }

		
		[JsonProperty(PropertyName = "Theta", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Theta { get; set; }

		
		[JsonProperty(PropertyName = "ThetaCurrency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string ThetaCurrency { get; set; }

		
		[JsonProperty(PropertyName = "Vega", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public decimal? Vega { get; set; }

		
		[JsonProperty(PropertyName = "VegaCurrency", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string VegaCurrency { get; set; }

		/// <summary>
		/// Every field starts as null, which is the marker MergeWith treats as "no value" in the
		/// incoming object.
		/// </summary>
		public Greeks()
		{
			Delta = null;
			DeltaCurrency = null;
			Gamma = null;
			GammaCurrency = null;
			InstrumentDelta = null;
			InstrumentGamma = null;
			InstrumentTheta = null;
			InstrumentVega = null;
			MidVol = null;
			Phi = null;
			Rho = null;
			Theta = null;
			ThetaCurrency = null;
			Vega = null;
			VegaCurrency = null;
		}

		/// <summary>
		/// Merges in place and returns nothing; a null argument changes nothing. Example: with
		/// this.Delta = 0.5 and DeltaCurrency "EUR", merging rhs with Delta = null, Gamma = 0.02
		/// and DeltaCurrency "" keeps Delta 0.5 and "EUR", and sets Gamma to 0.02.
		/// </summary>
		public void MergeWith(Greeks rhs)
		{
			if (rhs == null)
				return;

			// Numeric fields are overwritten whenever rhs has a value, including 0. A zero in rhs
			// replaces an existing figure, while null never clears one.
			if (rhs.Delta != null)
				Delta = rhs.Delta.Value;
			// Currency strings use IsNullOrEmpty rather than a null check, so an empty string in
			// rhs also leaves the current currency unchanged.
			if (!string.IsNullOrEmpty(rhs.DeltaCurrency))
				DeltaCurrency = rhs.DeltaCurrency;
			if (rhs.Gamma != null)
				Gamma = rhs.Gamma.Value;
			if (!string.IsNullOrEmpty(rhs.GammaCurrency))
				GammaCurrency = rhs.GammaCurrency;
			// The Instrument fields, MidVol, Phi, Rho, Theta and Vega follow the same null-only
			// rule as Delta and Gamma.
			if (rhs.InstrumentDelta != null)
				InstrumentDelta = rhs.InstrumentDelta;
			if (rhs.InstrumentGamma != null)
				InstrumentGamma = rhs.InstrumentGamma;
			if (rhs.InstrumentTheta != null)
				InstrumentTheta = rhs.InstrumentTheta;
			if (rhs.InstrumentVega != null)
				InstrumentVega = rhs.InstrumentVega;
			if (rhs.MidVol != null)
				MidVol = rhs.MidVol;
			if (rhs.Phi != null)
				Phi = rhs.Phi;
			if (rhs.Rho != null)
				Rho = rhs.Rho;
			if (rhs.Theta != null)
				Theta = rhs.Theta;
			if (!string.IsNullOrEmpty(rhs.ThetaCurrency))
				ThetaCurrency = rhs.ThetaCurrency;
			if (rhs.Vega != null)
				Vega = rhs.Vega;
			if (!string.IsNullOrEmpty(rhs.VegaCurrency))
				VegaCurrency = rhs.VegaCurrency;
		}
	}
}
