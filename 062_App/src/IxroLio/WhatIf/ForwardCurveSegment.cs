/*
 * Holds one segment of a forward price curve, described by a start date, an end date, a price at
 * each end and a timeframe. IsValid and NumWorkingDays are computed on each read from the fields
 * through virtual helpers, so a subclass can change the rules. SaveBinaryWriter writes a magic
 * number, a version and the fields into a private memory stream and passes that stream with the
 * outer writer to calneVo.LoadSave.Write. ReadBinaryReader reverses this, so the field order in
 * the two methods must stay the same.
 */
using System;
using System.IO;
using DataFeed;

namespace IxroLio.WhatIf
{
    [Serializable]
    public class ForwardCurveSegment
    {
        /// <summary>
        /// MinValue marks an unset date; both GetIsValid and GetNumWorkingDays treat MinValue or
        /// MaxValue as not set.
        /// </summary>
        protected DateTime m_startDate = DateTime.MinValue;
        protected DateTime m_endDate = DateTime.MinValue;
        protected double m_startPrice;
        protected double m_endPrice;
        /// <summary>
        /// Defaults to one daily period; GetIsValid accepts only Daily, Weekly or Monthly
        /// periodicity.
        /// </summary>
        protected PeriodicityPair m_timeframe = new PeriodicityPair(Periodicity.Daily, 1);
        /// <summary>
        /// Written first by SaveBinaryWriter and checked first by ReadBinaryReader, which returns
        /// null when it does not match.
        /// </summary>
        private const int MAGIC_NUMBER = 0x2310B459;
        /// <summary>
        /// Written after the magic number; ReadBinaryReader reads this value and discards it.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;


        public DateTime StartDate
        {
            get { return m_startDate; }
            set { m_startDate = value; }
        }
        public DateTime EndDate
        {
            get { return m_endDate; }
            set { m_endDate = value; }
        }
        public double StartPrice
        {
            get { return m_startPrice; }
            set { m_startPrice = value; }
        }
        public double EndPrice
        {
            get { return m_endPrice; }
            set { m_endPrice = value; }
        }

        public bool IsValid
        {
            get { return GetIsValid(); }
        }

        public int NumWorkingDays
        {
            get { return GetNumWorkingDays(); }
        }
        public PeriodicityPair TimeFrame
        {
            get { return m_timeframe; }
            set { m_timeframe = value; }
        }

        /// <summary>
        /// Counts weekdays from the start date up to, but not including, the end date, ignoring
        /// time of day. For example, Friday to the following Monday gives 1: Friday is counted,
        /// Saturday jumps two days to Monday, and the loop stops because Monday is not before
        /// Monday. An end date before the start date also gives 0, because the loop never runs.
        /// </summary>
        protected virtual int GetNumWorkingDays()
        {
            if (m_startDate == DateTime.MinValue)
                return 0;
            if (m_startDate == DateTime.MaxValue)
                return 0;
            if (m_endDate == DateTime.MinValue)
                return 0;
            if (m_endDate == DateTime.MaxValue)
                return 0;

            if (m_startDate == m_endDate)
                return 0;

            int retValue = 0;
            DateTime currentDate = m_startDate.Date;
            while( currentDate.Date < m_endDate.Date )
            {
                // Weekend days are skipped without being counted, and a Saturday jumps straight to
                // Monday.
                if (currentDate.DayOfWeek == DayOfWeek.Saturday)
                    currentDate = currentDate.AddDays(2.0);
                else if (currentDate.DayOfWeek == DayOfWeek.Sunday)
                    currentDate = currentDate.AddDays(1.0);
                else
                {
                    currentDate = currentDate.AddDays(1.0);
                    retValue++;
                }
            }

            return retValue;

        }

        protected virtual bool GetIsValid()
        {
            if (m_startDate == DateTime.MinValue)
                return false;
            if (m_startDate == DateTime.MaxValue)
                return false; 
            if (m_endDate == DateTime.MinValue)
                return false;
            if (m_endDate == DateTime.MaxValue)
                return false;
            if (m_timeframe.Periodicity != Periodicity.Daily
                && m_timeframe.Periodicity != Periodicity.Weekly
                && m_timeframe.Periodicity != Periodicity.Monthly)
                return false;

            // The start must come strictly before the end, so a zero-length or reversed segment is
            // invalid.
            if (m_startDate >= m_endDate)
                return false;

            return true;
        }        
 
        /// <summary>
        /// Called by the framework to request the class to serialize itself
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (MemoryStream baseStream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(baseStream))
                {
                    writer.Write(MAGIC_NUMBER);

                    // Write the version of the savebinarywriter scheme that's active
                    writer.Write(BINARYWRITER_VERSION);
                    // Dates are stored as ticks, and ReadBinaryReader rebuilds them with new
                    // DateTime(ticks), so DateTimeKind is not kept.
                    writer.Write(m_startDate.Ticks);
                    writer.Write(m_endDate.Ticks);
                    writer.Write(m_startPrice);
                    writer.Write(m_endPrice);
                    writer.Write(m_timeframe);
                    // The filled memory stream is passed to calneVo.LoadSave.Write together with
                    // bw; nothing is written to bw directly in this method.
                    calneVo.LoadSave.Write(bw, baseStream);
                }
            }
        }

        /// <summary>
        /// Called by the framework to request that the class deserialize itself from the binary reader
        /// </summary>
        internal static ForwardCurveSegment ReadBinaryReader(BinaryReader br)
        {
            ForwardCurveSegment retValue = null;
            if (br == null)
                return null;

            // Copy the data from the current binaryreader stream into a new memorystream object
            using (MemoryStream baseStream = new MemoryStream())
            {
                // calneVo.LoadSave.Read fills baseStream from br, and the stream is then rewound
                // so reading starts at the magic number.
                calneVo.LoadSave.Read(br, baseStream);

                // Reset the baseStream to be read from its beginning
                baseStream.Seek(0, SeekOrigin.Begin);

                // Create a binary reader to read from the copied memory stream
                using (BinaryReader reader = new BinaryReader(baseStream))
                {
                    if (reader.ReadInt32() != MAGIC_NUMBER)
                        return null;

                    // The version is read only to move past it; its value is not checked.
                    reader.ReadInt32();
                    // Fields are read in the same order SaveBinaryWriter writes them; changing the
                    // order in either method breaks data that was already saved.
                    retValue = new ForwardCurveSegment
                    {
                        m_startDate = new DateTime(reader.ReadInt64()),
                        m_endDate = new DateTime(reader.ReadInt64()),
                        m_startPrice = reader.ReadDouble(),
                        m_endPrice = reader.ReadDouble(),
                        m_timeframe = reader.ReadPeriodicityPair()
                    };
                }
            }

            return retValue;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ForwardCurveSegment()
        {
        }
    }
}
