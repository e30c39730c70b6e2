#region Imports

using System.Collections.Generic;
using System.IO;
using System.Linq;
using calneVo;
using beeChart;
using PrinoTec.EasyScript;

#endregion

namespace miraFen
{
    /// <summary>
    /// The settings
    /// used in the «Backtest Mode»
    /// </summary>
    public class ChartStrategySettings : ChartBacktestSettings
    {
        private ThreadSafeBool _hasBacktestOpenPosition;
        private ThreadSafeBool _realMarket;
        private ThreadSafeBool _notifyViaEmail;

        public ChartStrategySettings()
        {
            _hasBacktestOpenPosition = new ThreadSafeBool(false);
            _realMarket = new ThreadSafeBool(false);
            _notifyViaEmail = new ThreadSafeBool(false);
            Orders = new List<Trade>();
        }

        /// <param name="rhs">The RHS.</param>
        public ChartStrategySettings(ChartStrategySettings rhs) : base(rhs)
        {
            _hasBacktestOpenPosition = new ThreadSafeBool(false);
            _realMarket = new ThreadSafeBool(false);
            _notifyViaEmail = new ThreadSafeBool(false);
            Orders = new List<Trade>();

            // With a null source the new instance keeps empty orders and all flags false.
            if (rhs == null)
            {
                return;
            }

            Orders.Clear();
            // Copies the list but not the trades, so both settings share the same Trade objects.
            Orders.AddRange(rhs.Orders);
            HasBacktestOpenPosition = rhs.HasBacktestOpenPosition;
            RealMarket = rhs.RealMarket;
            NotifyViaEmail = rhs.NotifyViaEmail;
        }

        /// <summary>
        /// Copies the properties from the earlier settings type. 
        /// </summary>
        /// <param name="b">The properties of b will get copied.</param>
        internal ChartStrategySettings(beeChart.ChartStrategySettings b) : base(b)
        {
            _hasBacktestOpenPosition = new ThreadSafeBool(false);
            _realMarket = new ThreadSafeBool(false);
            _notifyViaEmail = new ThreadSafeBool(false);
            Orders = new List<Trade>();

            if (b == null)
            {
                return;
            }

            // The earlier settings type gives no NotifyViaEmail value here, so it stays false.
            HasBacktestOpenPosition = b.HasBacktestOpenPosition;
            RealMarket = b.RealMarket;

            // The earlier type may hold a null order list; the new list then stays empty.
            if (b.Orders != null)
            {
                Orders.AddRange(b.Orders);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether an open
        /// position exists in the backtest.
        /// </summary>
        /// <value>
        /// <c>true</c> if open position exists;
        /// otherwise, <c>false</c>.
        /// </value>
        public bool HasBacktestOpenPosition
        {
            get { return _hasBacktestOpenPosition.Value; }
            set { _hasBacktestOpenPosition.Value = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether
        /// the backtest feed is in real market mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if the backtest feed is in real market mode;
        /// otherwise, <c>false</c>.
        /// </value>
        public bool RealMarket
        {
            get { return _realMarket.Value; }
            set { _realMarket.Value = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether
        /// a confirm win order email will be sent.
        /// </summary>
        /// <value>
        /// <c>true</c> if a confirm win order email will be sent;
        /// otherwise, <c>false</c>.
        /// </value>
        public bool NotifyViaEmail
        {
            get { return _notifyViaEmail.Value; }
            set { _notifyViaEmail.Value = value; }
        }

        /// <summary>
        /// Contains the list of open orders.
        /// </summary>
        public List<Trade> Orders;

        public override string ToString()
        {
            var str = new System.Text.StringBuilder();
            str.Append(base.ToString());

            int i = 0;
            foreach (var order in Orders)
            {
                // Each order is tagged with its index, for example the third one as "<Order [2]>".
                str.AppendFormat(@"<Order [{0}]>{1}</Order>", i++, order);
            }

            // NotifyViaEmail does not appear in this text form.
            str.AppendFormat(@"<Backtest><HasBacktestOpenPosition>{0}</HasBacktestOpenPosition><RealMarket>{1}</RealMarket></Backtest>", HasBacktestOpenPosition,
                RealMarket);

            return str.ToString();
        }

        /// <summary>
        /// Saves the orders and backtest information to a stream.
        /// </summary>
        /// <param name="writer">The stream targeted for writing.</param>
        internal override void SaveBinaryWriter(BinaryWriter writer)
        {
            if (writer == null)
            {
                return;
            }

            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                // Marker checked by ReadBinaryReader; a stream without it makes the reader return
                // null instead of settings.
                bw.Write(462142694);
                // Format version. Version 2 adds NotifyViaEmail after RealMarket; readers only
                // read that flag when the version is above 1.
                bw.Write(2);
                SaveBinaryWriterBase(bw);

                // A null list is written as a zero count, so the reader sees an empty list and
                // never reads a trade.
                bw.Write(Orders != null ? Orders.Count : 0);
                if (Orders != null && Orders.Count > 0)
                {
                    foreach (var order in Orders)
                    {
                        PrinoTec.EasyScript.SerializationSupport.Write(bw, order);
                    }
                }

                // Field order here must match the read order in ReadBinaryReader exactly, because
                // the stream holds no field names.
                bw.Write(HasBacktestOpenPosition);
                bw.Write(RealMarket);
                bw.Write(NotifyViaEmail);

                // The whole record is built in a separate memory stream first and only then handed
                // to LoadSave.Write, so the payload goes out as one block.
                LoadSave.Write(writer, ms);
            } // using
        }

        /// <summary>
        /// Reads the orders and backtest information from the stream.
        /// </summary>
        /// <param name="reader">The stream to be read from.</param>
        /// <returns>
        /// Orders and backtest information, or <c>null</c>
        /// if the stream does not hold them.
        /// </returns>
        internal static ChartStrategySettings ReadBinaryReader(BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }

            object readBuffer = null;
            using (var ms = new MemoryStream())
            {
                // read binary stream data into memory stream buffer
                LoadSave.Read(reader, ms);
                ms.Seek(0, SeekOrigin.Begin);

                using (var br = new BinaryReader(ms))
                {
                    // If the marker does not match, nothing more is read and the method returns
                    // null.
                    if (br.ReadInt32() == 462142694)
                    {
                        int version = br.ReadInt32();

                        readBuffer = new ChartStrategySettings();
                        ReadBinaryReaderBase(br, (ChartStrategySettings)readBuffer);

                        // A zero or negative count reads no trades.
                        int count = br.ReadInt32();
                        if (count > 0)
                        {
                            Trade order = null;
                            for (int i = 0; i < count; ++i)
                            {
                                order = PrinoTec.EasyScript.SerializationSupport.ReadScriptTrade(br);
                                // A trade that reads back as null is dropped, so Orders can end up
                                // shorter than the stored count.
                                if (order != null)
                                {
                                    ((ChartStrategySettings)readBuffer).Orders.Add(order);
                                }
                            } // for
                        } // if

                        ((ChartStrategySettings)readBuffer).HasBacktestOpenPosition = br.ReadBoolean();
                        ((ChartStrategySettings)readBuffer).RealMarket = br.ReadBoolean();

                        // Version 1 streams end after RealMarket, so NotifyViaEmail keeps its
                        // default of false for them.
                        if (version > 1)
                        {
                            ((ChartStrategySettings)readBuffer).NotifyViaEmail = br.ReadBoolean();
                        }
                    } // if
                } // using
            } // using

            return readBuffer as ChartStrategySettings;
        }
    } // class ChartStrategySettings
} // namespace miraFen
