/*
 * Json.NET deserialization targets for a reply that lists languages. The JSON "Data" array fills
 * Languages, and each element becomes a LanguageDescription. LanguageCode and NativeName come from
 * keys of the same name, while the "LanguageName" key lands in EnglishLanguageName.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
	internal sealed class GetAllLanguagesResponse : BaseResponse
	{
		/// <summary>
		/// Required.Default lets the "Data" key be missing, and NullValueHandling.Ignore skips an
		/// explicit null, so in both cases Languages keeps the null set by the constructor.
		/// </summary>
		[JsonProperty(PropertyName = "Data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public LanguageDescription[] Languages { get; set; }

		public GetAllLanguagesResponse()
		{
			Languages = null;
		}
	}

	internal sealed class LanguageDescription
	{
		
		[JsonProperty(PropertyName = "LanguageCode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string LanguageCode { get; set; }
		
		[JsonProperty(PropertyName = "LanguageName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string EnglishLanguageName { get; set; }
		
		[JsonProperty(PropertyName = "NativeName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string NativeName { get; set; }
		public LanguageDescription()
		{
			// The chained assignment sets all three strings to null.
			LanguageCode = NativeName = EnglishLanguageName = null;
		}
	}
}
