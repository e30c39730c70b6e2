/*
 * Holds the outcome of one optimization run: the parameter list, compiled scripts, a matrix of
 * parameter combinations and an array of backtest results, plus starting capital, underlying name
 * and signal name. The creation date is stored as day/month/year text, so only the calendar date
 * is kept, and CreationDate parses it back using the invariant culture. Persistence uses binary
 * serialization: GetObjectData and the serialization constructor both pass the object to shared
 * helpers, and LoadOptimizationResult deserializes a whole file through a type-restricted binder.
 * Cloning also goes through a shared helper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using fenviLin;
using beeScripts;

namespace beeOptimizer
{
    [Serializable]
    public class OptimizationResult : IDisposable, ICloneable, ISerializable
    {
        /// <summary>
        /// Text in dd/MM/yyyy form; the time of day is dropped when the constructor formats it, so
        /// CreationDate always returns midnight.
        /// </summary>
        private string _CreationDate;
        private double _CapitaleIniziale;
        private List<Param> _ElencoParametri;
        private List<List<string>> _ListaScriptCompilati;
        private double[,] _MatriceDellecombinazioni;
        private BackTestResultsOptimizzer[] _VettoreRisultati;
        public string _NomeSottostante;
        public string _SignalName;

        /// <summary>
        /// The formatter calls this during deserialization; the shared helper fills the fields, not
        /// this body.
        /// </summary>
        public OptimizationResult(SerializationInfo info, StreamingContext context)
        {
            Tools.SerializzationHelpers.ISerializzableCostructorHelper<OptimizationResult>(info, context, this);
        }

        /// <summary>
        /// Lists and arrays are stored by reference, so later changes made by the caller also show
        /// up here.
        /// </summary>
        public OptimizationResult(DateTime _CreationDate, List<Param> _ElencoParametri, List<List<string>> _ListaScriptCompilati, double[,] _MatriceDellecombinazioni, BackTestResultsOptimizzer[] _VettoreRisultati, double _CapitaleIniziale, string _NomeSottostante, string _SignalName)
        {
            this._CreationDate = _CreationDate.ToString("dd/MM/yyyy");
            this._ElencoParametri = _ElencoParametri;
            this._ListaScriptCompilati = _ListaScriptCompilati;
            this._MatriceDellecombinazioni = _MatriceDellecombinazioni;
            this._VettoreRisultati = _VettoreRisultati;
            this._CapitaleIniziale = _CapitaleIniziale;
            this._NomeSottostante = _NomeSottostante;
            this._SignalName = _SignalName;
        }

        public double CapitaleIniziale
        {
            get { return _CapitaleIniziale; }
            set { _CapitaleIniziale = value; }
        }

        public BackTestResultsOptimizzer[] VettoreRisultati
        {
            get { return _VettoreRisultati; }
            set { _VettoreRisultati = value; }
        }

        public double[,] MatriceDellecombinazioni
        {
            get { return _MatriceDellecombinazioni; }
            set { _MatriceDellecombinazioni = value; }
        }

        public List<List<string>> ListaScriptCompilati
        {
            get { return _ListaScriptCompilati; }
        }

        public List<Param> ElencoParametri
        {
            get { return _ElencoParametri; }
        }

        public DateTime CreationDate
        {
            // ParseExact throws FormatException if the stored text does not match the dd/MM/yyyy
            // pattern.
            get { return DateTime.ParseExact(_CreationDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture); }
        }


        public static OptimizationResult LoadOptimizationResult(string CompleteFileName)
        {
            try
            {
                // The binder is given the result, backtest-result and parameter types, and the
                // formatter resolves saved type names through it.
                BinaryFormatter binaryFormatter = new BinaryFormatter { Binder = new calneVo.LoadSave.SavedTypesBinder(typeof(OptimizationResult), typeof(BackTestResultsOptimizzer), typeof(Param)) };

                // Reads the entire file into memory before deserializing.
                byte[] r = My.MyProject.Computer.FileSystem.ReadAllBytes(CompleteFileName);
                MemoryStream v = new MemoryStream(r);
                using(v)
                {
                    return (OptimizationResult)binaryFormatter.Deserialize(v);
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing file, unreadable bytes or a wrong type in the
                // cast, returns null instead of throwing, so callers must check for null.
                return null;
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Tools.SerializzationHelpers.GetObjectDataHelper<OptimizationResult>(info, context, this);
        }

        #region "IDisposable Support"

        private bool disposedValue; // To detect redundant calls

        // IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // Only the flag is set and no resources are released, so repeated calls have no
            // further effect.
            if (!this.disposedValue)
            {
                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        #region "ICloneable Support"

        /// <summary>
        /// CloneME and the explicit ICloneable.Clone both route to the typed Clone below.
        /// </summary>
        public object CloneME()
        {
            return Clone();
        }
        object ICloneable.Clone()
        {
            return CloneME();
        }

        public OptimizationResult Clone()
        {
            return Tools.Clone<OptimizationResult>(this);
        }
        #endregion
    }
}
