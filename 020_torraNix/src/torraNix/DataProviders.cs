/*
 * Declares the nested Service enumeration, whose four members take values 0 to 3 in listed order.
 */
using sl = System.Linq;
using txt = System.Text;
using scg = System.Collections.Generic;
using System.Xml.XPath;
using torraNix;

namespace torraNix
{
        public class DataProviders
    {
        public enum Service
        {
            YahooEOD,
            BSEEOD,
            YahooIntraday,
            GoogleEOD
        }
    }
}
