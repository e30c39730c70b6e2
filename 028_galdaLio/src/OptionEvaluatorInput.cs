/*
 * Holds one evaluator input range: which parameter varies, its minimum, maximum and step, and
 * whether its values are percentages. Instances can be copied, compared field by field, and
 * written to or read from a binary stream. SaveBinaryWriter builds a payload in a memory stream
 * (magic number, format version, then the fields) and passes it to LoadSave.Write.
 * ReadBinaryReader reverses this through LoadSave.Read, so both methods must keep the same field
 * order.
 */
using calneVo;
using zalneBex;
using System;
using System.IO;

namespace galdaLio
{
    public class OptionEvaluatorInput
    {
        private InputParameterType m_inputType;
        private double m_min;
        private double m_max;
        private double m_step;

        /// <summary>
        /// Written first in every payload; a read that finds any other value here returns null.
        /// </summary>
        private const Int32 MAGIC_NUMBER = 0x02FA89B8;
        /// <summary>
        /// Version 2 payloads carry the percent flag; version 1 payloads end after the step.
        /// </summary>
        private const Int32 BINARYWRITER_VERSION = 2;


        public InputParameterType InputParameter
        {
            get { return m_inputType; }
            // Choosing AnalisysDate also clears the percent flag, so a later switch to another
            // type starts with the flag off.
            set { m_inputType = value; if (value == InputParameterType.AnalisysDate) m_percent = false; }
        }

        public double Minimum
        {
            get { return m_min; }
            set { m_min = value; }
        }
        
        public double Maximum
        {
            get { return m_max; }
            set { m_max = value; }
        }

        public double Step
        {
            get { return m_step; }
            set { m_step = value; }
        }

        public bool IsPercent
        {
            // The stored flag can still be true if it was set after AnalisysDate was chosen; this
            // getter reports false until the type changes.
            get { return m_inputType == InputParameterType.AnalisysDate? false: m_percent; }
            set { m_percent = value; }
        }
        /// <summary>
        /// Initialised to true, so both constructors start with percent on, including when copying
        /// from null.
        /// </summary>
        private bool m_percent = true;

        public OptionEvaluatorInput()
        {
            m_inputType = InputParameterType.UnderlyingPrice;
            m_min = 0.0;
            m_max = 0.0;
            m_step = 0.0;
        }

        public OptionEvaluatorInput(OptionEvaluatorInput rhs)
        {
            // A null source gives the same values as the default constructor.
            if (rhs == null)
            {
                m_inputType = InputParameterType.UnderlyingPrice;
                m_min = 0.0;
                m_max = 0.0;
                m_step = 0.0;
            }
            else
            {
                m_inputType = rhs.m_inputType;
                m_min = rhs.m_min;
                m_max = rhs.m_max;
                m_step = rhs.m_step;
                m_percent = rhs.m_percent;
            }
        }


        public bool IsEqual(OptionEvaluatorInput rhs)
        {
            if (rhs == null)
                return false;

            if (m_inputType != rhs.m_inputType)
                return false;

            // double.Epsilon is the smallest positive double, so the values must match almost
            // exactly; 1.0 and 1.0000001 count as unequal.
            if (Math.Abs(m_min - rhs.m_min) > double.Epsilon)
                return false;

            if (Math.Abs(m_max - rhs.m_max) > double.Epsilon)
                return false;

            if (Math.Abs(m_step - rhs.m_step) > double.Epsilon)
                return false;

            return true;
        }


        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (var ms = new MemoryStream())
            {
                using (var mbw = new BinaryWriter(ms))
                {
                    mbw.Write(MAGIC_NUMBER);
                    mbw.Write(BINARYWRITER_VERSION);

                    mbw.Write((int)m_inputType);
                    mbw.Write(m_min);
                    mbw.Write(m_max);
                    mbw.Write(m_step);
                    mbw.Write(m_percent);

                    LoadSave.Write(bw, ms);
                }
            }
        }

        internal static OptionEvaluatorInput ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);

                // Rewinds so parsing starts at the magic number rather than wherever LoadSave.Read
                // left the position.
                ms.Seek(0, SeekOrigin.Begin);
                using (var mbr = new BinaryReader(ms))
                {
                    if (mbr.ReadInt32() != MAGIC_NUMBER)
                        return null;
                            
                    OptionEvaluatorInput result = null;
                    Int32 version = mbr.ReadInt32();
                    result = new OptionEvaluatorInput()
                    {
                        m_inputType = (InputParameterType)mbr.ReadInt32(),
                        m_min = mbr.ReadDouble(),
                        m_max = mbr.ReadDouble(),
                        m_step = mbr.ReadDouble(),
                    };
                    // For version 1 data no flag is read, so m_percent keeps its default of true.
                    if (version > 1)
                        result.m_percent = mbr.ReadBoolean();

                    return result;
                }
            }
        }


        // The input's parameter, as SimulationAnalysisView.2 names it.
        public InputParameterType ParameterType => InputParameter;
    }
}
