/*
 * Builds and caches an evenly spaced list of values from a minimum to a maximum, falling back to a
 * single default value when the bounds, step count or step are unusable. Each setter for a bound,
 * the step count or the rounding flag marks the cached list stale, so Range rebuilds it through
 * GetRange on its next read. The evaluator-input constructor turns a step size into a step count.
 * Settings are saved as a versioned block led by a magic number, and reading checks that number
 * first.
 */
using System;
using System.Collections.Generic;
using System.IO;
#pragma warning disable CS8625
namespace galdaLio
  {
    public class PayoffRange
      {
        private bool                  m_roundedValues;
        /// <summary>
        /// Set by every range-affecting setter and cleared only by Range after a rebuild; calling
        /// GetRange directly leaves it set.
        /// </summary>
        private bool                  m_changed;
        private List<double>          m_range;
        public  bool                  IsPercentage;
        private const   int   MAGIC_NUMBER          = 0x24A9_1DAA;
        /// <summary>
        /// Readers also accept version 1 data, which has no percentage flag.
        /// </summary>
        private const   int   BINARYWRITER_VERSION  = 2;

        #region Properties
        public double DefaultValue
          {
            set
              {
                m_defaultValue = value;
                m_changed = true;
              }
            get => m_defaultValue;
          }
        public double MinValue
          {
            set
              {
                m_minValue = value;
                m_changed = true;
              }
            get => m_minValue;
          }
        public double MaxValue
          {
            set
              {
                m_maxValue = value;
                m_changed = true;
              }
            get => m_maxValue;
          }
        public int NumSteps
          {
            set
              {
                m_numSteps = value;
                m_changed = true;
              }
            get => m_numSteps;
          }
        public bool RoundedValues
          {
            set
              {
                m_roundedValues = value;
                m_changed = true;
              }
            get => m_roundedValues;
          }
        /// <summary>
        /// Negative when MaxValue is below MinValue; for example Min 0, Max 100 and 50 steps give
        /// 2.
        /// </summary>
        public double Step
          {
            get
              {
                if (double.IsNaN (MinValue) || double.IsInfinity (MinValue))
                    return double.NaN;
                if (double.IsNaN (MaxValue) || double.IsInfinity (MaxValue))
                    return double.NaN;
                if (NumSteps > 0)
                    return (MaxValue - MinValue) / NumSteps;
                return 0;
              }
          }
        public IList<double> Range
          {
            get
              {
                if (m_range == null || m_changed)
                  {
                    m_range = GetRange();
                    m_changed = false;
                  }
                // GetRange returns an empty list when NumSteps is below 1, so this check turns
                // that case into the default value.
                if (m_range != null && m_range. Count >= 1)
                    return m_range;
                return new double[] { m_defaultValue };
              }
          }
        private double m_defaultValue = double.NaN;
        private double m_minValue = double.NaN;
        private double m_maxValue = double.NaN;
        /// <summary>
        /// Stays at 50 when the input constructor gets a step of about zero.
        /// </summary>
        private int m_numSteps = 50;
        #endregion Properties

        public PayoffRange ()
          {

          }
        public PayoffRange (OptionEvaluatorInput input)
          {
            if (input == null)
                return;
            MinValue = input.Minimum;
            MaxValue = input.Maximum;
            // The count is rounded up, so spacing can differ from the input step: Min 0, Max 10
            // and Step 3 give ceiling(3.33) = 4 steps, and Step then reports 2.5. A step whose
            // sign opposes the bounds gives a negative count, which yields only the default value.
            if (Math.Abs (input.Step) > double.Epsilon)
                NumSteps = (int)Math.Ceiling ((input.Maximum - input.Minimum) / input.Step);
            IsPercentage = input.IsPercent;
          }
        public List<double> GetRange ()
          {
            List<double> range = new List<double> ();
            if (NumSteps<1)
                return range;
            // Non-finite bounds, equal bounds and a zero or non-finite step all fall back to the
            // single default value, rounded if requested.
            if (double.IsNaN (MinValue) || double.IsNaN (MaxValue) || double.IsInfinity (MinValue) || double.IsInfinity (MaxValue))
              {
                if (RoundedValues)
                    range.Add (Math.Round (DefaultValue));
                else
                    range.Add (DefaultValue);
                return range;
              }
            if (Math.Abs (MinValue - MaxValue) < double.Epsilon)
              {
                if (RoundedValues)
                    range.Add (Math.Round (DefaultValue));
                else
                    range.Add (DefaultValue);
                return range;
              }
            double dblStep = Step;
            if (double.IsNaN (dblStep) || double.IsInfinity (dblStep))
              {
                if (RoundedValues)
                    range.Add (Math.Round (DefaultValue));
                else
                    range.Add (DefaultValue);
                return range;
              }
            if (Math.Abs (dblStep) < double.Epsilon)
              {
                if (RoundedValues)
                    range.Add (Math.Round (DefaultValue));
                else
                    range.Add (DefaultValue);
                return range;
              }
            // The sign picks which side of MaxValue counts as overshoot, so descending ranges work
            // too.
            int nSign = Math.Sign (dblStep);
            double dblValue = MinValue;
            int stepCounter = 0;
            // Adds exactly NumSteps values starting at MinValue; the clamps below stop accumulated
            // rounding drift from stepping past MaxValue.
            do
              {
                if (nSign > 0 && dblValue + 2 * double.Epsilon > MaxValue)
                    dblValue = MaxValue;
                if (nSign < 0 && dblValue - 2 * double.Epsilon < MaxValue)
                    dblValue = MaxValue;
                if (RoundedValues)
                    range.Add (Math.Round (dblValue));
                else
                    range.Add (dblValue);
                dblValue += dblStep;
                stepCounter ++;
              }
            while (stepCounter < NumSteps);
            // Appends the end point if it is missing. With Min 0, Max 10 and 4 steps the loop
            // yields 0, 2.5, 5 and 7.5, and this adds 10, giving five values. With rounding the
            // rounded maximum is compared.
            if (RoundedValues)
              {
                dblValue = Math.Round (MaxValue);
                if (!range.Contains (dblValue))
                    range.Add (dblValue);
              }
            else if (!range.Contains (MaxValue))
                range.Add (MaxValue);
            return range;
          }
        public static double ConvertToEffectiveValue (double zeroPercentValue, double percent)
          {
            // Scales a base value by a percentage offset: 200 with 10 gives 220, and -100 gives 0.
            return zeroPercentValue * (100d + percent) * 0.01;
          }


        #region Serialization / Deserialization
        internal void SaveBinaryWriter (BinaryWriter bw)
          {
            if (bw == null)
                return;
            // Fields go into a memory buffer first; the write order below is the layout that
            // ReadBinaryReader expects.
            using (MemoryStream ms = new MemoryStream ())
              {
                using (BinaryWriter b_w = new BinaryWriter (ms))
                  {
                    b_w. Write (MAGIC_NUMBER);
                    b_w. Write (BINARYWRITER_VERSION);
                    b_w. Write (DefaultValue);
                    b_w. Write (MinValue);
                    b_w. Write (MaxValue);
                    b_w. Write (NumSteps);
                    b_w. Write (RoundedValues);
                    b_w. Write (IsPercentage);
                    // Hands the outer writer and the filled buffer to calneVo.LoadSave.Write,
                    // inside the using so the inner writer is still open.
                    calneVo.LoadSave.Write (bw, ms);
                  }
              }
          }
        internal static PayoffRange ReadBinaryReader (BinaryReader br)
          {
            if (br == null)
                return null;
            using (MemoryStream ms = new MemoryStream ())
              {
                // The block is copied into a buffer, which must be rewound before it is parsed.
                calneVo.LoadSave.Read (br, ms);
                ms. Seek (0, SeekOrigin.Begin);
                using (BinaryReader b_r = new BinaryReader (ms))
                  {
                    // Data that does not start with the magic number gives null rather than an
                    // exception.
                    if (b_r. ReadInt32 () != MAGIC_NUMBER)
                        return null;
                    int version = b_r. ReadInt32 ();
                    // Initializers run in order, matching the write sequence; the setters mark the
                    // range stale so it is rebuilt on first use.
                    PayoffRange res = new PayoffRange
                      {
                        DefaultValue = b_r. ReadDouble (),
                        MinValue = b_r. ReadDouble (),
                        MaxValue = b_r. ReadDouble (),
                        NumSteps = b_r. ReadInt32 (),
                        RoundedValues = b_r. ReadBoolean ()
                      };
                    // Only version 2 or later data carries the percentage flag, so older data
                    // leaves it false.
                    if (version >= 2)
                        res.IsPercentage = b_r. ReadBoolean ();
                    return res;
                  }
              }
          }
        #endregion Serialization / Deserialization
      }
  }
