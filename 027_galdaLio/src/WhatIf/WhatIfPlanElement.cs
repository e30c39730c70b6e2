/*
 * Holds one position in a what-if plan: security name, quantity, average price, implied
 * volatility, option Greeks, time value and realized and unrealized amounts. Six values live in
 * the fields of a wrapped hedge record and the rest in private doubles. Serialize writes a marker,
 * a format version and every value in a fixed order into a memory buffer and passes that buffer to
 * LoadSave.Write. Deserialize gets the buffer back through LoadSave.Read, checks the marker and
 * reads the values in the same order, reading Quantity as an integer for formats older than
 * version 2.
 */
using System;
using System.IO;
using calneVo;
using elbeRen;
using beeTheoreticals;
using galdaLio.Portfolio;
using DataFeed;

namespace galdaLio.WhatIf
{
    public partial class WhatIfPlanElement
    {
        public WhatIfPlanElement()
        {
            // Starting the label empty gives a new element a non-null name, which
            // BinaryWriter.Write(string) in Serialize requires.
            _internalData.Label = string.Empty;
        }

        public string SecurityName
        {
            get { return _internalData.Label; }
            set { _internalData.Label = value; }
        }

        /// <summary>
        /// Stored in the record's UnRealizedAmount field, while UnRealized below uses
        /// CorrectionAmount; the record field names do not match these property names.
        /// </summary>
        public double Quantity
        {
            get { return _internalData.UnRealizedAmount; }
            set { _internalData.UnRealizedAmount = value; }
        }

        public double AveragePrice
        {
            get { return _internalData.AtNowAmount; }
            set { _internalData.AtNowAmount = value; }
        }

        public double ImpliedVolatility
        {
            get { return _internalData.MarkToMarketAmount; }
            set { _internalData.MarkToMarketAmount = value; }
        }

        public double Delta
        {
            get { return _delta; }
            set { _delta = value; }
        }

        public double Gamma
        {
            get { return _gamma; }
            set { _gamma = value; }
        }

        public double Theta
        {
            get { return _internalData.DeltaPercentAmount; }
            set { _internalData.DeltaPercentAmount = value; }
        }

        public double Vega
        {
            get { return _vega; }
            set { _vega = value; }
        }

        public double Rho
        {
            get { return _rho; }
            set { _rho = value; }
        }

        public double TimeValue
        {
            get { return _timevalue; }
            set { _timevalue = value; }
        }

        public double Realized
        {
            get { return _realized; }
            set { _realized = value; }
        }

        public double UnRealized
        {
            get { return _internalData.CorrectionAmount; }
            set { _internalData.CorrectionAmount = value; }
        }

        #region Serialization

        /// <summary>
        /// Deserialize checks the marker first and returns null on a mismatch. Version 2 writes
        /// Quantity as a double, and earlier versions wrote an Int32.
        /// </summary>
        private const int SERIAL_MARKER = 883887608;
        private const int SERIAL_VERSION = 2;

        internal void Serialize(BinaryWriter writer)
        {
            // A null writer writes nothing and raises no error.
            if (writer == null) return;

            var m = new MemoryStream();
            try
            {
                // The values go into the memory buffer first, so the whole record reaches
                // LoadSave.Write as one block.
                using (var version_writer = new BinaryWriter(m))
                {
                    version_writer.Write(SERIAL_MARKER);
                    version_writer.Write(SERIAL_VERSION);
                    version_writer.Write(SecurityName);
                    version_writer.Write(Quantity);
                    version_writer.Write(AveragePrice);
                    version_writer.Write(ImpliedVolatility);
                    version_writer.Write(Delta);
                    version_writer.Write(Gamma);

                    version_writer.Write(Theta);
                    version_writer.Write(Vega);

                    version_writer.Write(Rho);
                    version_writer.Write(TimeValue);
                    version_writer.Write(Realized);
                    version_writer.Write(UnRealized);

                    // Called inside the using block, because disposing version_writer also closes
                    // m.
                    LoadSave.Write(writer, m);
                }
            }
            finally
            {
                // Runs even when a write throws; disposing a MemoryStream a second time is
                // harmless.
                if (m is MemoryStream) (m as IDisposable).Dispose();
            }
        }

        internal static WhatIfPlanElement Deserialize(BinaryReader reader)
        {
            // Callers get null both here and when the marker does not match.
            if (reader == null) return null;

            MemoryStream m = new MemoryStream();
            try
            {
                LoadSave.Read(reader, m);
                // Rewinds so reading starts at the marker, wherever LoadSave.Read left the
                // position.
                m.Seek(0, SeekOrigin.Begin);

                using (var version_reader = new BinaryReader(m))
                {
                    if (version_reader.ReadInt32() != SERIAL_MARKER)
                        return null;

                    // Any version of 2 or higher is read with the version 2 layout.
                    int version = version_reader.ReadInt32();
                    var ret = new WhatIfPlanElement {SecurityName = version_reader.ReadString()};

                    // Version 1 stored Quantity as a 4-byte Int32, so 100 is read as an int and
                    // widened to 100.0. Reading it with the wrong width would shift every field
                    // after it.
                    if (version >= 2)
                        ret.Quantity = version_reader.ReadDouble();
                    else
                        ret.Quantity = version_reader.ReadInt32();

                    // These reads must follow the exact write order in Serialize.
                    ret.AveragePrice = version_reader.ReadDouble();
                    ret.ImpliedVolatility = version_reader.ReadDouble();
                    ret.Delta = version_reader.ReadDouble();
                    ret.Gamma = version_reader.ReadDouble();
                    ret.Theta = version_reader.ReadDouble();
                    ret.Vega = version_reader.ReadDouble();
                    ret.Rho = version_reader.ReadDouble();
                    ret.TimeValue = version_reader.ReadDouble();
                    ret.Realized = version_reader.ReadDouble();
                    ret.UnRealized = version_reader.ReadDouble();

                    return ret;
                }
            }
            finally
            {
                if (m is MemoryStream) (m as IDisposable).Dispose();
            }
        }

        #endregion

        #region data

        /// <summary>
        /// A new element has a delta of 1 until it is set, while the other Greeks start at 0.
        /// </summary>
        private double _delta = 1;
        private double _gamma;
        private double _rho;
        private double _timevalue;
        private double _vega;
        private double _realized;
        private PortfolioHedgeHistoryData.HedgeRecord _internalData;

        #endregion
    }
}
