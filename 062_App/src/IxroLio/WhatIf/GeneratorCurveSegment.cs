/*
 * Holds one segment of a generated price curve as a start price, an end price, a volatility and a
 * direction. The setters ignore out-of-range values and give no error. SaveBinaryWriter writes a
 * magic number, a format number and the four fields into an in-memory block, then passes that
 * block with the caller's writer to LoadSave.Write. ReadBinaryReader copies one block into a
 * memory stream, rewinds it and reads the same fields in the same order. IsValid reports whether
 * the two prices make a usable, non-flat segment.
 */
namespace IxroLio.WhatIf
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Security;

    using text = IxroLio.WhatIf.Resources.ctlGeneratorPreview;
    using type = IxroLio.WhatIf.Resources.ctlForwardTest;

    [Serializable]
    public class GeneratorCurveSegment
    {
        protected double m_startPrice;
        protected double m_endPrice;
        protected double m_volatility;
        protected int m_direction;
        /// <summary>
        /// ReadBinaryReader returns null when the first integer of a block differs from this value.
        /// </summary>
        private const int MAGIC_NUMBER = 0x258E6F49;
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// A new segment has zero prices, so IsValid is false until both prices are set. Volatility
        /// starts at 20.0 and direction at 0x37, both inside their setter ranges.
        /// </summary>
        public GeneratorCurveSegment()
        {
            this.m_volatility = 20.0;
            this.m_direction = 0x37;
        }
        [SecuritySafeCritical]
        static GeneratorCurveSegment()
        {
            ForwardTestUi.ChartStyleHelper.RegisterResourceResolver();
        }

        internal void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            // A null writer makes the call do nothing.
            if (bw == null)
            {
                return;
            }
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                // The inner writer fills a separate memory stream, and the finished block goes to
                // the caller's writer in one call while the stream is still open.
                using (System.IO.BinaryWriter bw2 = new System.IO.BinaryWriter(stream))
                {
                    // The order here must match ReadBinaryReader: magic number, format number,
                    // start price, end price, volatility, direction.
                    ForwardTestUi.ChartHelper.WriteInt<System.IO.BinaryWriter>(bw2, MAGIC_NUMBER, 0x121, 0x12e);
                    ForwardTestUi.ChartHelper.WriteInt<System.IO.BinaryWriter>(bw2, 1, 0x15d, 0x152);
                    text.WriteDouble<System.IO.BinaryWriter>(bw2, this.m_startPrice, '\u0244', 0x266);
                    text.WriteDouble<System.IO.BinaryWriter>(bw2, this.m_endPrice, '\u03AE', 0x38c);
                    text.WriteDouble<System.IO.BinaryWriter>(bw2, this.m_volatility, '\u031B', 0x339);
                    ForwardTestUi.ChartHelper.WriteInt<System.IO.BinaryWriter>(bw2, this.m_direction, 0x391, 0x39e);
                    calneVo.LoadSave.Write(bw, stream);
                }
            }
        }

        internal static GeneratorCurveSegment ReadBinaryReader(System.IO.BinaryReader br)
        {
            // A null reader gives null, the same result as a bad magic number, so callers cannot
            // tell the two apart.
            if (br == null)
            {
                return null;
            }
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                type.ReadLoadSave<System.IO.BinaryReader, System.IO.MemoryStream>(br, stream, 0x262, 0x220);
                // Rewinding to position zero makes the reader start at the first byte of the
                // block, wherever filling left the position.
                ForwardTestUi.ControlHelpers.SeekStream<System.IO.Stream>(stream, 0L, System.IO.SeekOrigin.Begin, 0xb2, '\u00DB');
                using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream))
                {
                    if (text.ReadInt<System.IO.BinaryReader>(reader, '\u01E5', '\u0190') != MAGIC_NUMBER)
                    {
                        return null;
                    }
                    // The format number is read and discarded, only to move past it.
                    text.ReadInt<System.IO.BinaryReader>(reader, '\u00F1', '\u0084');
                    // The fields are assigned to the backing fields directly, so the setter range
                    // checks do not apply to loaded values, including the 1 to 99 direction range.
                    return new GeneratorCurveSegment { m_startPrice = text.ReadDoubleValue<System.IO.BinaryReader>(reader, '\u0151', 0x10f), m_endPrice = text.ReadDoubleValue<System.IO.BinaryReader>(reader, '\u0322', 0x37c), m_volatility = text.ReadDoubleValue<System.IO.BinaryReader>(reader, '\u0250', 0x20e), m_direction = reader.ReadInt32() };
                }
            }
        }

        public double StartPrice
        {
            get
            {
                return this.m_startPrice;
            }
            set
            {
                // Zero, negatives and values at or below double.Epsilon are ignored, and the old
                // price is kept.
                if (value <= double.Epsilon)
                {
                    return;
                }
                if (ForwardTestUi.ChartHelper.IsInvalidNumber(value, 0x14d, 0x15e))
                {
                    return;
                }
                if (ForwardTestUi.ChartHelper.IsInvalidNumber(value, 0xc1, 0xd5))
                {
                    return;
                }
                this.m_startPrice = value;
                // An unset end price follows the start price. Setting StartPrice to 50 on a new
                // segment also sets EndPrice to 50, so IsValid stays false until EndPrice changes.
                if (this.m_endPrice < double.Epsilon)
                {
                    this.m_endPrice = value;
                }
            }
        }

        public double EndPrice
        {
            get
            {
                return this.m_endPrice;
            }
            set
            {
                if (value <= double.Epsilon)
                {
                    return;
                }
                if (ForwardTestUi.ChartHelper.IsInvalidNumber(value, 0x268, 0x27b))
                {
                    return;
                }
                if (ForwardTestUi.ChartHelper.IsInvalidNumber(value, 0xdd, 0xc9))
                {
                    return;
                }
                this.m_endPrice = value;
            }
        }

        public double Volatility
        {
            get
            {
                return this.m_volatility;
            }
            set
            {
                // Values outside 0.1 to 1000.0 inclusive are dropped. For example, 0.05 or 1500
                // leave the previous volatility.
                if (value < 0.1)
                {
                    return;
                }
                if (value > 1000.0)
                {
                    return;
                }
                this.m_volatility = value;
            }
        }

        public int Direction
        {
            get
            {
                return this.m_direction;
            }
            set
            {
                // The accepted range is 1 to 0x63 (99) inclusive. Any other value keeps the
                // current direction.
                if (value < 1)
                {
                    return;
                }
                if (value > 0x63)
                {
                    return;
                }
                this.m_direction = value;
            }
        }

        public bool IsValid
        {
            get
            {
                if (this.m_startPrice <= double.Epsilon)
                {
                    return false;
                }
                if (this.m_endPrice <= double.Epsilon)
                {
                    return false;
                }
                // A flat segment is rejected. With start 50 and end 50 the difference is 0, which
                // is below double.Epsilon, so IsValid returns false.
                if (ForwardTestUi.ChartHelper.GetAbsoluteValue((this.m_startPrice - this.m_endPrice), 0x360, '\u0371') < double.Epsilon)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
