/*
 * Holds a list of back-test results with a report name, four chart settings objects and a general
 * report template, and persists them in two ways. The first is .NET ISerializable: GetObjectData
 * and the serialization constructor go through Tools.SerializzationHelpers, and the
 * OnDeserializing and OnDeserialized hooks repair streams that lack newer fields. The second is a
 * hand-written binary format: fields are packed into a memory buffer headed by a magic number and
 * a version, and the buffer goes to calneVo.LoadSave. All three constructors start from the same
 * default settings and template, and cloning is delegated to Tools.Clone.
 */
using beeScripts;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Itenso.TimePeriod;
using System.IO;

namespace fenviLin
{
    [Serializable()]
    public partial class CompleteReport : ICloneable, ISerializable, IDisposable
    {
        #region "Members"

        /// <summary>
        /// Kept only for older streams: after ISerializable deserialization it is moved into the
        /// first result and cleared, but the binary format still writes and reads it as is.
        /// </summary>
        private BackTester _MyBackTester;
        private List<BackTestResults> _MyBackTestResultCollection;
        /// <summary>
        /// The OptionalField markers let streams written before a field existed still deserialize;
        /// VersionAdded records the stream version that introduced the field.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _ReportName;
        [OptionalField(VersionAdded = 3)]
        private Aggregate_Chart_Settings _MyAggregate_Chart_Settings;
        [OptionalField(VersionAdded = 3)]
        private SingleSignal_Chart_Settings _MySingleSignal_Chart_Settings;
        [OptionalField(VersionAdded = 4)]
        private Aggregate_Chart_GANTT_Settings _MyAggregate_Chart_GANTT_Settings;
        [OptionalField(VersionAdded = 4)]
        private Aggregate_Chart_CHARTS_Settings _MyAggregate_Chart_Charts_Settings;
        [OptionalField(VersionAdded = 5)]
        private ReportGeneralTemplate _MyReportGeneralTemplate;
        #endregion

        #region "Deserialization"

        /// <summary>
        /// Runs before any stored values are applied, so a stream with no name leaves an empty
        /// string and one with no back tester leaves null.
        /// </summary>
        [OnDeserializing()]
        private void Deserializing(StreamingContext sc)
        {
            // per evitare errori durante serializzazione inizializzo oggetti datastruct
            _ReportName = "";
            _MyBackTester = null;
        }

        [OnDeserialized()]
        private void Deserialized(StreamingContext sc)
        {
            // A non-null tester here can only have come from the stream, because Deserializing
            // cleared it; it is handed to the first result, or simply dropped if the collection is
            // empty.
            if (_MyBackTester != null)
            {
                if (_MyBackTestResultCollection.Count > 0)
                {
                    _MyBackTestResultCollection[0]._MyBackTester = this._MyBackTester; // compatibilità indietro (delle prime serializzazioni in PreVersion17: _MyBackTester era dentro _MyBackTestResult)
                }
                _MyBackTester = null;
            }

            // Each settings object missing from the stream falls back to its default; these must
            // run before the template block below so the template receives non-null settings.
            if (_MyAggregate_Chart_Charts_Settings == null) _MyAggregate_Chart_Charts_Settings = Aggregate_Chart_CHARTS_Settings.Default_Aggregate_Chart_Charts_Settings;

            if (_MyAggregate_Chart_GANTT_Settings == null) _MyAggregate_Chart_GANTT_Settings = Aggregate_Chart_GANTT_Settings.Default_Aggregate_Chart_GANTT_Settings;

            if (_MyAggregate_Chart_Settings == null) _MyAggregate_Chart_Settings = Aggregate_Chart_Settings.Default_Aggregate_Chart_Settings;

            if (_MySingleSignal_Chart_Settings == null) _MySingleSignal_Chart_Settings = SingleSignal_Chart_Settings.Default_Single_Chart_Settings;

            if (_MyReportGeneralTemplate == null)
            {
                // A stream without a template gets the default template, and its four settings are
                // replaced with this report's own objects so the report and the template share the
                // same instances.
                _MyReportGeneralTemplate = ReportGeneralTemplate.Get_Default_ReportGeneralTemplate_brameDor();
                _MyReportGeneralTemplate._MyAggregate_Chart_Charts_Settings = _MyAggregate_Chart_Charts_Settings;
                _MyReportGeneralTemplate._MyAggregate_Chart_GANTT_Settings = _MyAggregate_Chart_GANTT_Settings;
                _MyReportGeneralTemplate._MyAggregate_Chart_Settings = _MyAggregate_Chart_Settings;
                _MyReportGeneralTemplate._MySingleSignal_Chart_Settings = _MySingleSignal_Chart_Settings;
            }
        }

        #endregion

        #region "Construction Destruction"
        /// <summary>
        /// Defaults are assigned before the helper runs, so any field the helper does not assign
        /// keeps a default rather than null.
        /// </summary>
        public CompleteReport(SerializationInfo info, StreamingContext context)
        {
            _ReportName = "";
            _MyAggregate_Chart_Settings = Aggregate_Chart_Settings.Default_Aggregate_Chart_Settings;
            _MySingleSignal_Chart_Settings = SingleSignal_Chart_Settings.Default_Single_Chart_Settings;
            _MyAggregate_Chart_GANTT_Settings = Aggregate_Chart_GANTT_Settings.Default_Aggregate_Chart_GANTT_Settings;
            _MyAggregate_Chart_Charts_Settings = Aggregate_Chart_CHARTS_Settings.Default_Aggregate_Chart_Charts_Settings;
            _MyReportGeneralTemplate = ReportGeneralTemplate.Get_Default_ReportGeneralTemplate_brameDor();
            Tools.SerializzationHelpers.ISerializzableCostructorHelper(info, context, this);
        }
        /// <summary>
        /// Stores the caller's list reference directly, so later changes to that list show up in
        /// the report; the back tester stays null.
        /// </summary>
        public CompleteReport(List<BackTestResults> MyBackTestResultCollection)
        {
            _ReportName = "";
            _MyAggregate_Chart_Settings = Aggregate_Chart_Settings.Default_Aggregate_Chart_Settings;
            _MySingleSignal_Chart_Settings = SingleSignal_Chart_Settings.Default_Single_Chart_Settings;
            _MyAggregate_Chart_GANTT_Settings = Aggregate_Chart_GANTT_Settings.Default_Aggregate_Chart_GANTT_Settings;
            _MyAggregate_Chart_Charts_Settings = Aggregate_Chart_CHARTS_Settings.Default_Aggregate_Chart_Charts_Settings;
            _MyReportGeneralTemplate = ReportGeneralTemplate.Get_Default_ReportGeneralTemplate_brameDor();
            _MyBackTestResultCollection = MyBackTestResultCollection;
        }
        /// <summary>
        /// Used by ReadBinaryReader, which overwrites every default with values from the stream.
        /// </summary>
        private CompleteReport()
        {
            _ReportName = "";
            _MyAggregate_Chart_Settings = Aggregate_Chart_Settings.Default_Aggregate_Chart_Settings;
            _MySingleSignal_Chart_Settings = SingleSignal_Chart_Settings.Default_Single_Chart_Settings;
            _MyAggregate_Chart_GANTT_Settings = Aggregate_Chart_GANTT_Settings.Default_Aggregate_Chart_GANTT_Settings;
            _MyAggregate_Chart_Charts_Settings = Aggregate_Chart_CHARTS_Settings.Default_Aggregate_Chart_Charts_Settings;
            _MyReportGeneralTemplate = ReportGeneralTemplate.Get_Default_ReportGeneralTemplate_brameDor();
        }

        #endregion

        #region "Properties"
        public ReportGeneralTemplate MyReportGeneralTemplate
        {
            get { return _MyReportGeneralTemplate; }
            set { _MyReportGeneralTemplate = value; }
        }

        public string ReportName
        {
            get { return _ReportName; }
            set { _ReportName = value; }
        }

        public List<BackTestResults> MyBackTestResultCollection
        {
            get { return _MyBackTestResultCollection; }
            set { _MyBackTestResultCollection = value; }
        }
        #endregion

        #region "Clone"

        /// <summary>
        /// The interface Clone calls CloneME, which calls the typed Clone, which calls Tools.Clone;
        /// each clone route ends in that one call.
        /// </summary>
        public object CloneME()
        {
            return this.Clone();
        }
        object System.ICloneable.Clone()
        {
            return this.CloneME();
        }
        public CompleteReport Clone()
        {
            return Tools.Clone<CompleteReport>(this);
        }

        /// <summary>
        /// Counterpart of the serialization constructor above; both delegate to
        /// Tools.SerializzationHelpers.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Tools.SerializzationHelpers.GetObjectDataHelper(info, context, this);
        }

        #endregion

        #region "IDisposable Support"

        /// <summary>
        /// Set on the first Dispose call; there is nothing to release beyond this flag.
        /// </summary>
        private bool disposedValue = false;        // Rilevamento chiamate ridondanti

        // Mantenuto (p/IDisposable)
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Non modificare il codice. Inserire il codice di pulizia in Dispose(ByVal disposing As Boolean) sopra.
            Dispose(true);
        }

        #endregion

        #region "API Binary"

        /// <summary>
        /// Must be the first Int32 in the payload; ReadBinaryReader returns null when it does not
        /// match.
        /// </summary>
        private const int MAGIC_NUMBER = 455010803;
        /// <summary>
        /// Written after the magic number, but the reader reads it and ignores its value.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// A null writer writes nothing. Fields are first gathered in a memory stream so the whole
        /// block can be passed to calneVo.LoadSave.Write at once.
        /// </summary>
        public void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter maskBW = new BinaryWriter(ms))
                    {

                        maskBW.Write(MAGIC_NUMBER);
                        maskBW.Write(BINARYWRITER_VERSION);

                        // BinaryWriter.Write(string) throws on null, so a null name is replaced
                        // with an empty string, and the field itself is changed.
                        if (_ReportName == null)
                            _ReportName = "";

                        // The write order here must match the read order in ReadBinaryReader
                        // exactly, because the format carries no field tags.
                        SerializationSupport.Write(maskBW, _MyBackTester);
                        SerializationSupport.Write(maskBW, _MyBackTestResultCollection);
                        maskBW.Write(_ReportName);

                        SerializationSupport.Write(maskBW, _MyAggregate_Chart_Settings);
                        SerializationSupport.Write(maskBW, _MySingleSignal_Chart_Settings);

                        SerializationSupport.Write(maskBW, _MyAggregate_Chart_GANTT_Settings);
                        SerializationSupport.Write(maskBW, _MyAggregate_Chart_Charts_Settings);
                        SerializationSupport.Write(maskBW, _MyReportGeneralTemplate);
                        calneVo.LoadSave.Write(bw, ms);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the reader is null or the magic number differs; otherwise it returns a
        /// report built from the private constructor.
        /// </summary>
        public static CompleteReport ReadBinaryReader(BinaryReader br)
        {
            CompleteReport res = default(CompleteReport);

            if (br != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    calneVo.LoadSave.Read(br, ms);
                    // Moves back to the start of the buffer so parsing begins at its first byte.
                    ms.Seek(0, SeekOrigin.Begin);

                    using (BinaryReader maskBR = new BinaryReader(ms))
                    {

                        if (maskBR.ReadInt32() != MAGIC_NUMBER)
                            return null;

                        // Skips the version; any future format change would need this value
                        // checked here.
                        maskBR.ReadInt32();
                        res = new CompleteReport();
                        // The OnDeserialized hook does not run on this path, so a tester read here
                        // stays on the report and is not moved into the first result.
                        res._MyBackTester = SerializationSupport.ReadBackTester(maskBR);
                        res._MyBackTestResultCollection = SerializationSupport.ReadListOfBackTestResults(maskBR);
                        res._ReportName = maskBR.ReadString();

                        res._MyAggregate_Chart_Settings = SerializationSupport.ReadAggregate_Chart_Settings(maskBR);
                        res._MySingleSignal_Chart_Settings = SerializationSupport.ReadSingleSignal_Chart_Settings(maskBR);

                        res._MyAggregate_Chart_GANTT_Settings = SerializationSupport.ReadAggregate_Chart_GANTT_Settings(maskBR);
                        res._MyAggregate_Chart_Charts_Settings = SerializationSupport.ReadAggregate_Chart_CHARTS_Settings(maskBR);
                        res._MyReportGeneralTemplate = SerializationSupport.ReadReportGeneralTemplate(maskBR);
                    }
                }
            }
            return res;
        }
        #endregion

    }
}
