#region Using directives

using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using calneVo;
using lorreRia;
using zalneBex;
using DataFeed;
using PrinoTec.EasyScript;
using StockChartDX;

#endregion

namespace beeChart
{
    public class ChartStrategySettings : ChartBacktestSettings
    {
        #region Constants

        /// <summary>
        /// This marker must match on load; changing it makes every previously saved block
        /// unreadable.
        /// </summary>
        private const int RELEASE_VERSION = 462142694;
        /// <summary>
        /// This value is written after the marker and skipped on load.
        /// </summary>
        private const int WRITER_VERSION = 1;

        #endregion

        #region Members

        private readonly ThreadSafeBool _hasBacktestOpenPosition;
        private readonly ThreadSafeBool _realMarket;
        public List<Trade> Orders;

        #endregion

        #region Properties

        /// <summary>
        /// True while the backtest holds an open position
        /// </summary>
        public bool HasBacktestOpenPosition
        {
            get => _hasBacktestOpenPosition.Value;
            set => _hasBacktestOpenPosition.Value = value;
        }

        /// <summary>
        /// True if the strategy runs on the real market
        /// </summary>
        public bool RealMarket
        {
            get => _realMarket.Value;
            set => _realMarket.Value = value;
        }

        #endregion

        #region Constructor

        #region Default constructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public ChartStrategySettings()
        {
            _hasBacktestOpenPosition = new ThreadSafeBool(false);
            _realMarket = new ThreadSafeBool(false);
            Orders = new List<Trade>();
        }

        #endregion

        #region Copy constructor

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="rhs"></param>
        public ChartStrategySettings(ChartStrategySettings rhs) : base(rhs)
        {
            // The fields are created before the null check so that a null source still leaves a
            // usable object with both flags false and an empty order list.
            _hasBacktestOpenPosition = new ThreadSafeBool(false);
            _realMarket = new ThreadSafeBool(false);
            Orders = new List<Trade>();
            if (null == rhs)
                return;

            // AddRange copies the references, so both settings objects share the same Trade
            // instances, while each keeps its own list.
            Orders.Clear();
            Orders.AddRange(rhs.Orders);
            // Values are copied through the setters, so this object keeps its own flag instances
            // rather than sharing the source's.
            HasBacktestOpenPosition = rhs.HasBacktestOpenPosition;
            RealMarket = rhs.RealMarket;
        }

        #endregion

        #endregion

        #region Public Methods

        /// <summary>
        /// Converts to string.
        /// </summary>
        /// <returns>The string that represents the current object.</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(base.ToString());
            var i = 0;
            foreach (var order in Orders) sb.AppendFormat("Trade order {0}: {1}", i++, order);

            sb.AppendFormat("HasBacktestOpenPosition: {0}.", HasBacktestOpenPosition, RealMarket);
            return sb.ToString();
        }

        #endregion

        #region Overrides from ChartBacktestSettings

        internal override void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer writes nothing and raises no error.
            if (bw == null)
                return;

            using (var ms = new MemoryStream())
            using (var bw1 = new BinaryWriter(ms))
            {
                // The order of these writes is the file format: marker, writer version, base
                // fields, order count, each order, then the two flags. LoadBinaryReader reads them
                // back in exactly this order.
                bw1.Write(RELEASE_VERSION);
                bw1.Write(WRITER_VERSION);
                SaveBinaryWriterBase(bw1);
                // A null Orders list is stored as a count of zero, so it loads back as an empty
                // list.
                var count = Orders != null ? Orders.Count : 0;
                bw1.Write(count);

                if (count > 0)
                    foreach (var order in Orders)
                        bw1.Write(order);

                // These two flags must stay last, after the orders, to match the read order in
                // LoadBinaryReader.
                bw1.Write(HasBacktestOpenPosition);
                bw1.Write(RealMarket);
                // The fields are first written to a private memory stream and then stored as one
                // block, so the reader can pull the whole block back with LoadSave.Read before
                // parsing any field.
                LoadSave.Write(bw, ms);
            }
        }

        #endregion

        #region Static Methods

        internal static ChartStrategySettings LoadBinaryReader(BinaryReader br)
        {
            // A null reader yields null, the same result as a marker mismatch.
            if (br == null)
                return null;

            using (var ms = new MemoryStream())
            {
                // The whole stored block is loaded first and then rewound to its start, because
                // parsing begins at position zero of the memory stream.
                LoadSave.Read(br, ms);
                ms.Seek(0, SeekOrigin.Begin);

                using (var bw = new BinaryReader(ms))
                {
                    var rls = bw.ReadInt32();
                    // A stream whose first integer is not this exact marker yields null rather
                    // than a partly read object, so callers must handle null as "not a strategy
                    // settings block".
                    if (rls != RELEASE_VERSION)
                        return null;

                    // The writer version is read only to move past it; no branch depends on it
                    // yet, so a new field layout needs a check here before this point.
                    bw.ReadInt32();
                    var chartSettings = new ChartStrategySettings();
                    ReadBinaryReaderBase(bw, chartSettings);

                    // The count read here sets how many order records are consumed; an order that
                    // deserializes to null is skipped, so the loaded list can be shorter than this
                    // count.
                    var nOrders = bw.ReadInt32();
                    for (var counter = 0; counter < nOrders; ++counter)
                    {
                        var ordr = bw.ReadScriptTrade();
                        if (ordr != null)
                            chartSettings.Orders.Add(ordr);
                    }

                    // Assigning through the properties sets the existing ThreadSafeBool instances
                    // created by the constructor.
                    chartSettings.HasBacktestOpenPosition = bw.ReadBoolean();
                    chartSettings.RealMarket = bw.ReadBoolean();
                    return chartSettings;
                }
            }
        }

        /// <summary>
        /// Sets the accessible role of a control
        /// </summary>
        internal static void SetAccessibleRole(Control control, AccessibleRole role)
        {
            control.AccessibleRole = role;
        }

        /// <summary>
        /// Reads a boolean from the binary stream
        /// </summary>
        internal static bool ReadBoolean(BinaryReader reader)
        {
            return reader.ReadBoolean();
        }

        /// <summary>
        /// Returns true if the two chart selections differ
        /// </summary>
        internal static bool AreDifferent(ChartSelection first, ChartSelection second)
        {
            return first != second;
        }

        /// <summary>
        /// Converts the value to string, or returns null for a null value
        /// </summary>
        internal static string ToStringOrNull(object value)
        {
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// Writes an integer to the binary stream
        /// </summary>
        internal static void WriteInt(BinaryWriter writer, int value)
        {
            writer.Write(value);
        }

        /// <summary>
        /// Reads a stored block into the memory stream
        /// </summary>
        internal static void ReadStream(BinaryReader reader, MemoryStream stream)
        {
            LoadSave.Read(reader, stream);
        }

        /// <summary>
        /// Reads a chart font from the binary stream
        /// </summary>
        internal static StockChartDX.ChartFont ReadChartFont(BinaryReader reader)
        {
            return ChartFontSerializationSupport.ReadChartFont(reader);
        }

        /// <summary>
        /// Gets the position of the stream
        /// </summary>
        internal static long GetPosition(Stream stream)
        {
            return stream.Position;
        }

        /// <summary>
        /// Writes a drawing object to the binary stream
        /// </summary>
        internal static void WriteDrawingObject(BinaryWriter writer, StockChartDX.DrawingObject drawingObject)
        {
            DrawingObjectSerializationSupport.Write(writer, drawingObject);
        }

        /// <summary>
        /// Reads a drawing object from the binary stream
        /// </summary>
        internal static StockChartDX.DrawingObject ReadDrawingObject(BinaryReader reader)
        {
            return DrawingObjectSerializationSupport.ReadDrawingObject(reader);
        }

        /// <summary>
        /// Sets the quantity amount mode of the strategy settings
        /// </summary>
        internal static void SetQuantityAmountMode(StrategySettings settings, QuantityAmountMode mode)
        {
            settings.QuantityAmountMode = mode;
        }

        #endregion

        #region Nested types

        internal sealed class BooleanFlags
        {
            internal ThreadSafeBool FirstFlag;

            internal ThreadSafeBool SecondFlag;

            internal ThreadSafeBool ThirdFlag;

            internal BooleanFlags()
            {
            }
        }

        internal sealed class TextHolder
        {
            internal ThreadSafeObject<string> Text;

            internal TextHolder()
            {
            }
        }

        #endregion
    }
}
