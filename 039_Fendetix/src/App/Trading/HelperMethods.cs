/*
 * Declares a sealed, assembly-internal subclass of SymbolManagerConnector.CurrencyDescription that
 * adds only one integer field, Position.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System.IO;
using System.Net;
using System.Windows.Forms;
using WebSocketSharp;
using static System.Net.WebRequestMethods;
using File = System.IO.File;

namespace App.Trading
{
    internal sealed class HelperMethods : SymbolManagerConnector.CurrencyDescription
    {
        /// <summary>
        /// A plain public field, so it starts at zero and any code in the assembly can write it.
        /// </summary>
        public int Position;
    }
}
