/*
 * Adds a thread-safe store of broker order parameters, keyed by string, to the BririRio data feed
 * as a field of the partial class.
 */
using System.ComponentModel;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using TelvaLio.Properties;
using TelvaLio.Protocol;
using TelvaLio.Protocol.DataObjects;
using TelvaLio.Protocol.Enums;
using SymbolManagerConnector.Model;
using Component = beeBaseItems.Component;

namespace TelvaLio
{
    public partial class BririRio : IDataFeed
    {
        /// <summary>
        /// The readonly field always holds the same dictionary instance, but entries can still be
        /// added, replaced or removed from several threads at once. Keys are matched ordinally and
        /// case-sensitively.
        /// </summary>
        internal readonly ConcurrentDictionary<string, BrokerOrderParameters> OrderParameters =
            new ConcurrentDictionary<string, BrokerOrderParameters>();
    }
}
