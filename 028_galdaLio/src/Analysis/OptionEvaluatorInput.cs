/*
 * Holds one analysis input: which parameter is varied, a minimum, maximum and step range for it,
 * and whether values are percentages. The class can copy an instance, compare two instances, and
 * save or load one through a binary stream. Each saved record is built in a private memory buffer
 * that starts with a magic number and a format version. The buffer is then passed to
 * calneVo.LoadSave together with the outer stream. Reading reverses these steps and accepts the
 * field layout of both versions.
 */
using System;
using System.IO;

namespace galdaLio.Analysis
{
    public class OptionEvaluatorInput
    {
        /// <summary>
        /// OptionEvaluatorInput constructor, default settings are:
        /// * inputType = Underlying Price
        /// * min = 0
        /// * max = 0
        /// * step = 0
        /// </summary>
        private InputParameterType m_inputType;
        /// <summary>
        /// Percent starts enabled, and neither constructor resets it, so a new input counts as
        /// percent unless its type is a date.
        /// </summary>
        private bool m_percent = true;
        /// <summary>
        /// Minimum, Maximum and Step are set through their properties, while the input type is set
        /// on the field directly.
        /// </summary>
        public OptionEvaluatorInput()
        {
            m_inputType = InputParameterType.UnderlyingPrice;
            this.Minimum = 0;
            this.Maximum = 0;
            this.Step = 0;
        }

        /// <summary>
        /// OptionEvaluatorInput copy constructor.
        /// </summary>
        /// <param name="rhs"></param>
        public OptionEvaluatorInput(OptionEvaluatorInput rhs)
        {
            // A null source gives the same defaults as the parameterless constructor, the percent
            // flag included.
            if (rhs != null)
            {
                // These fields are copied directly and skip the InputParameter setter, so a copied
                // date input keeps whatever percent flag its source held.
                m_inputType = rhs.m_inputType;
                this.Minimum = rhs.Minimum;
                this.Maximum = rhs.Maximum;
                this.Step = rhs.Step;
                m_percent = rhs.m_percent;
            }
            else
            {
                m_inputType = InputParameterType.UnderlyingPrice;
                this.Minimum = 0;
                this.Maximum = 0;
                this.Step = 0;
            }
        }

        /// <summary>
        /// gets and sets form
        /// </summary>
        public InputParameterType InputParameter
        {
            get
            {
                return m_inputType;
            }
            set
            {
                m_inputType = value;

                // The flag is cleared only on the switch to a date, and nothing turns it back on,
                // so a later change to a non-date type stays non-percent until IsPercent is set
                // again.
                if (value == InputParameterType.AnalisysDate)
                {
                    // no % for dates.
                    m_percent = false;
                }
            }
        }

        double m_minimum = 0;
        /// <summary>
        /// gets and sets form
        /// </summary>
        public double Minimum
        {
            get
            {
                return m_minimum;
            }
            set
            {
                m_minimum = value;
            }
        }

        double m_maximum = 0;
        /// <summary>
        /// gets and sets form
        /// </summary>
        public double Maximum
        {
            get { return (m_maximum); }
            set { m_maximum = value; }
        }

        double m_step = 0;
        /// <summary>
        /// gets and sets form
        /// </summary>
        public double Step
        {
            get { return (m_step); }
            set { m_step = value; }
        }

        /// <summary>
        /// gets and sets form
        /// </summary>
        public bool IsPercent
        {
            // This date check also covers inputs whose type was written straight to the field, by
            // the copy constructor or by loading, where the setter never cleared the flag.
            get
            {
                // disable % for dates.
                if (m_inputType == InputParameterType.AnalisysDate)
                {
                    return false;
                }
                return (m_percent);
            }
            // Setting true on a date input only stores the flag, and the getter keeps returning
            // false while the type is a date.
            set { m_percent = value; }
        }

        /// <summary>
        /// for data input comparison
        /// </summary>
        /// <param name="rhs">right hand side</param>
        /// <returns>result: eq = true, !eq = false</returns>
        public bool IsEqual(OptionEvaluatorInput rhs)
        {
            // The percent flag is not part of the comparison. Because double.Epsilon is the
            // smallest positive double, any real gap fails, so 1.0 and 1.0000001 compare unequal.
            if ((rhs == null)
                ||
                (this.m_inputType != rhs.m_inputType)
                ||
                (Math.Abs(this.Minimum - rhs.Minimum) > double.Epsilon)
                ||
                (Math.Abs(this.Maximum - rhs.Maximum) > double.Epsilon)
                ||
                (Math.Abs(this.Step - rhs.Step) > double.Epsilon))
            {
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// The reader checks for this value first and returns null when it is missing.
        /// </summary>
        private const int MAGIC_NUMBER = 49973688;
        /// <summary>
        /// Version 2 adds the percent flag after Step, and the reader reads that flag only when the
        /// stored version is above 1.
        /// </summary>
        private const int BINARYWRITER_VERSION = 2;

        /// <summary>
        /// Handles saving with binarywriter.
        /// </summary>
        /// <param name="bw"></param>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter wr = new BinaryWriter(ms))
                {
                    wr.Write(OptionEvaluatorInput.MAGIC_NUMBER);
                    wr.Write(OptionEvaluatorInput.BINARYWRITER_VERSION);

                    // The field order here must match the reads in ReadBinaryReader exactly: type
                    // as an int, then Minimum, Maximum and Step as doubles, then the flag.
                    wr.Write((int)m_inputType);
                    wr.Write(this.Minimum);
                    wr.Write(this.Maximum);
                    wr.Write(this.Step);
                    wr.Write(m_percent);
                    calneVo.LoadSave.Write(bw, ms);
                }
            }
        }

        internal static OptionEvaluatorInput ReadBinaryReader(BinaryReader br)
        {
            OptionEvaluatorInput readItem;

            if (br == null)
            {
                return null;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                // The outer stream's record is copied into ms before any field is parsed.
                calneVo.LoadSave.Read(br, ms);

                // The buffer is rewound so that parsing starts at the magic number.
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader rd = new BinaryReader(ms))
                {
                    if (rd.ReadInt32() == MAGIC_NUMBER)
                    {
                        int v = rd.ReadInt32();

                        readItem = new OptionEvaluatorInput();
                        readItem.m_inputType = (InputParameterType)rd.ReadInt32();
                        readItem.Minimum = rd.ReadDouble();
                        readItem.Maximum = rd.ReadDouble();
                        readItem.Step = rd.ReadDouble();
                        // Version 1 data has no flag, so the loaded input keeps the constructor
                        // default of true.
                        if (v > 1)
                        {
                            readItem.m_percent = rd.ReadBoolean();
                        }
                    }
                    else
                    {
                        // A record without the magic number gives null, not a default instance.
                        readItem = null;
                    }
                }
            }

            return readItem;
        }

        // The input's parameter and its underlying range, as AnalysisChartControl.AnalysisRun names them.
        public InputParameterType StartInputType => InputParameter;
        /// <summary>
        /// Both setters write through to Minimum and Maximum, while StepUnderlying is read-only.
        /// </summary>
        public double MinUnderlying { get => Minimum; set => Minimum = value; }
        public double MaxUnderlying { get => Maximum; set => Maximum = value; }
        public double StepUnderlying => Step;
    }
}
