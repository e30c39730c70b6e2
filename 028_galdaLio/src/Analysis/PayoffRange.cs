/*
 * Describes a numeric axis of payoff sample points, defined by a minimum, maximum, step count and
 * a fallback default value. Each setter marks the object as changed, so the Range getter rebuilds
 * its cached list from GetRange on next access. An instance can be built from an
 * OptionEvaluatorInput or restored from a binary block. SaveBinaryWriter and ReadBinaryReader must
 * keep the same field order.
 */
using System;
using System.IO;
using System.Collections.Generic;

using calneVo;

namespace galdaLio.Analysis
{
    public class PayoffRange
    {
        private double m_defaultValue = double.NaN;

        public double DefaultValue { get => m_defaultValue; set { m_defaultValue = value; m_changed = true; } }

        private double m_minValue = double.NaN;

        public double MinValue { get => m_minValue; set { m_minValue = value; m_changed = true; } }

        private double m_maxValue = double.NaN;

        public double MaxValue { get => m_maxValue; set { m_maxValue = value; m_changed = true; } }

        private int m_numSteps = 50;

        public int NumSteps { get => m_numSteps; set { m_numSteps = value; m_changed = true; } }

        private bool m_roundedValues = false;

        public bool RoundedValues { 
            get => m_roundedValues;
            set { m_roundedValues = value; m_changed = true; }
        }

        /// <summary>
        /// Spacing between points; NaN when either bound is NaN or infinite, and 0 when NumSteps is
        /// not positive. For example, Min 0, Max 10 and 4 steps give 2.5.
        /// </summary>
        public double Step { 
            get
            {
                if (double.IsNaN(MinValue) || double.IsInfinity(MinValue)) return double.NaN;
                if (double.IsNaN(MaxValue) || double.IsInfinity(MaxValue)) return double.NaN;
                if (NumSteps <= 0) return 0;
                return (MaxValue - MinValue) / NumSteps;
            } 
        }

        public bool IsPercentage = false;

        public PayoffRange()
        {

        }

        /// <summary>
        /// A null input leaves every field at its default. NumSteps is replaced only when the
        /// helper check on the rounded input step passes; it is then the span divided by the step,
        /// rounded by the helper.
        /// </summary>
        public PayoffRange(OptionEvaluatorInput input)
        {
            if (input == null) return;

            this.MinValue = input.Minimum;
            this.MaxValue = input.Maximum;
            if (FileHelpers.BinaryHelpers.ValueSerializers.IsFiniteValidPrice(FileHelpers.BinaryHelpers.SerializationHelpers.RoundValue(input.Step, '~', 34), 414, 385))
                this.NumSteps = (int)FileHelpers.BinaryHelpers.SerializationHelpers.RoundValue((input.Maximum - input.Minimum) / input.Step, 'ŀ', 285);
            this.IsPercentage = input.IsPercent;
        }

        private List<double> m_range = null;

        /// <summary>
        /// Lazily cached: rebuilt when absent or after any property setter ran. An empty result
        /// falls back to a one-element array holding the raw default value.
        /// </summary>
        public IList<double> Range
        {
            get
            {
                if (m_range == null || m_changed)
                {
                    m_range = GetRange();

                    m_changed = false;
                }

                if (m_range == null || m_range.Count < 1) return new double[] { m_defaultValue };

                return m_range;
            }
        }

        /// <summary>
        /// Set by every property setter except IsPercentage, which is a plain field; cleared once
        /// Range rebuilds.
        /// </summary>
        private bool m_changed = false;

        /// <summary>
        /// Each degenerate case (no steps, a non-finite bound, equal bounds, unusable step) returns
        /// only DefaultValue, rounded to a whole number if RoundedValues is set.
        /// </summary>
        public List<double> GetRange()
        {
            List<double> range = new List<double>();

            if (NumSteps < 1)
            {
                if (RoundedValues) range.Add(System.Math.Round(DefaultValue, 0));
                else range.Add(DefaultValue);
                return range;
            }
            if (double.IsNaN(MinValue) || double.IsNaN(MaxValue) || double.IsInfinity(MinValue) || double.IsInfinity(MaxValue))
            {
                if (RoundedValues) range.Add(System.Math.Round(DefaultValue, 0));
                else range.Add(DefaultValue);
                return range;
            }
            if (System.Math.Abs(MinValue - MaxValue) < double.Epsilon)
            {
                if (RoundedValues) range.Add(System.Math.Round(DefaultValue, 0));
                else range.Add(DefaultValue);
                return range;
            }
            double step = Step;
            if (double.IsNaN(step) || double.IsInfinity(step) || System.Math.Abs(step) < double.Epsilon)
            {
                if (RoundedValues) range.Add(System.Math.Round(DefaultValue, 0));
                else range.Add(DefaultValue);
                return range;
            }

            // Sign of the step, so a descending range (Min above Max) clamps in the right
            // direction.
            int isPositive = System.Math.Sign(step);

            double firstValue = MinValue;

            // Emits NumSteps points starting at MinValue. Any point that passes MaxValue is
            // clamped to it.
            for (int i = 0; i < NumSteps; i++)
            {
                if (isPositive > 0 && firstValue + 1e-323 > MaxValue) firstValue = MaxValue;
                if (isPositive < 0 && firstValue - 1e-323 < MaxValue) firstValue = MaxValue;

                if (RoundedValues) range.Add(System.Math.Round(firstValue, 0));
                else range.Add(firstValue);

                firstValue += step;
            }

            // MaxValue is appended unless already present, so the list normally holds NumSteps + 1
            // points. For Min 0, Max 10 and 4 steps: 0, 2.5, 5, 7.5, 10. Rounded, Math.Round uses
            // banker's rounding, giving 0, 2, 5, 8, 10.
            if (RoundedValues)
            {
                firstValue = System.Math.Round(MaxValue, 0);
                if (range.Contains(firstValue)) return range;

                range.Add(firstValue);

                return range;
            }
            if (!range.Contains(MaxValue)) range.Add(MaxValue);

            return range;
        }

        /// <summary>
        /// Scales a base value by a percentage offset: a base of 200 and 10 percent give 200 * 110
        /// * 0.01 = 220.
        /// </summary>
        static public double ConvertToEffectiveValue(double zeroPercentValue, double percent)
        {
            return zeroPercentValue * (100 + percent) * 0.01;
        }

        const int MAGIC_NUMBER = 615062954;
        const int BINARYWRITER_VERSION = 2;

        /// <summary>
        /// Fields are written to a memory buffer behind the magic number and version. The whole
        /// buffer is then handed to LoadSave.Write.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null) return;

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter mw = new BinaryWriter(ms))
            {
                mw.Write(MAGIC_NUMBER);
                mw.Write(BINARYWRITER_VERSION);

                mw.Write(DefaultValue);
                mw.Write(MinValue);
                mw.Write(MaxValue);
                mw.Write(NumSteps);

                mw.Write(RoundedValues);
                mw.Write(IsPercentage);

                LoadSave.Write(bw, ms);
            }
        }

        /// <summary>
        /// Returns null when the magic number does not match. Version 1 data has no IsPercentage
        /// flag, so it stays false.
        /// </summary>
        static internal PayoffRange ReadBinaryReader(BinaryReader br)
        {
            if (br == null) return null;

            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                // Rewinds the buffer that LoadSave.Read filled so reading starts at the magic
                // number.
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader mr = new BinaryReader(ms))
                {
                    if (mr.ReadInt32() != MAGIC_NUMBER) return null;

                    int version = mr.ReadInt32();
                    PayoffRange payoffRange = new PayoffRange
                    {
                        DefaultValue = mr.ReadDouble(),
                        MinValue = mr.ReadDouble(),
                        MaxValue = mr.ReadDouble(),
                        NumSteps = mr.ReadInt32(),
                        RoundedValues = mr.ReadBoolean()
                    };
                    if (version > 1)
                    {
                        payoffRange.IsPercentage = mr.ReadBoolean();
                    }

                    return payoffRange;
                }
            }
        }
    }
}
