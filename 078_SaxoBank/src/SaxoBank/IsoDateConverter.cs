/*
 * Newtonsoft date converter with a fixed ISO-style format, where FFFFFF drops trailing zero
 * fractional digits.
 */
using Newtonsoft.Json.Converters;

namespace SaxoBank
{
    sealed class IsoDateConverter : IsoDateTimeConverter
    {
        public IsoDateConverter()
            : base()
        {
            this.DateTimeFormat = "yyyy-MM-ddTHH:mm:ss.FFFFFFZ";
        }
    }
}
