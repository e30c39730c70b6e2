using System;
using System.Collections.Generic;


using System.IO;

using calneVo;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;
using DataFeed;
using beeScripts;

namespace fenviLin
{
    public partial class BackTester
    {



        #region " --> STRUTTURE DATI PER BACKTEST <-- "

        #region " BACKTESTRESULTS "

        private BackTestResults Calcola_BySeries(string Sottostante)
        {
            return null;
        }

        #endregion

        #endregion


        #region " ADDITIVE SERIALIZATION SUPPORT "


        /// <summary>
        /// Writes the whole record into a MemoryStream first and hands that stream to
        /// LoadSave.Write only at the end. A null writer writes nothing at all.
        /// </summary>
        internal void SaveBinaryWriter(System.IO.BinaryWriter bw)
        {
            // se il BinaryWriter è Nothing non scrivo nulla
            if (bw is null)
            {
                return;
            }

            // declaro ed apro il MemoryStream
            var ms = new System.IO.MemoryStream();
            try
            {
                // declaro ed apro il BinaryWriter sul MemoryStream
                var writer = new System.IO.BinaryWriter(ms);
                // Disposing this writer also closes ms, so the outer Dispose on ms is a second
                // call, which MemoryStream tolerates.
                try
                {

                    // scrivo i dati NON ANCORA SERIALIZZATI nel BinaryWriter sul MemoryStream
                    writer.Write(MAGIC_NUMBER);
                    // Format version, written right after the magic number. The reader reads it
                    // and throws it away, but it keeps the two streams lined up.
                    writer.Write(1);
                    // BinaryWriter.Write(string) throws on null, so missing strings become empty.
                    // This also changes the fields on this instance.
                    if (_BackTestName == null)
                    {
                        _BackTestName = string.Empty;
                    }

                    if (_Version == null)
                    {
                        _Version = string.Empty;
                    }

                    if (_VersionNumber == null)
                    {
                        _VersionNumber = string.Empty;
                    }


                    // scrivo il BackTest NON ANCORA SERIALIZZATO nel BinaryWriter sul MemoryStream
                    writer.Write(_BackTestName);
                    // The field order here must match ReadBinaryReader exactly. Adding, removing
                    // or reordering a field on one side only shifts every later read.
                    SerializationSupport.Write(writer, _DataSeries);
                    SerializationSupport.Write(writer, _Orders);
                    SerializationSupport.Write(writer, _DividedOrders);
                    writer.Write(_CapitaleIniziale);
                    writer.Write(_TassoDiInteressePercentuale);
                    writer.Write(_Version);
                    writer.Write(_VersionNumber);
                    writer.Write(_Slippage);

                    // The count is always written, even with no list, so the reader always finds
                    // an int here. A null list is stored as 0 entries and comes back as an empty
                    // sequence.
                    if (_ParamsList != null)
                    { writer.Write(_ParamsList.Count); }
                    else
                    { writer.Write(0); }

                    // scrivo come sequenza NON ANCORA SERIALIZZATA nel BinaryWriter sul MemoryStream
                    if (_ParamsList != null)
                    {
                        foreach (beeScripts.Param param in _ParamsList)
                        {
                            beeScripts.SerializationSupport.Write(writer, param);
                        }
                    }

                    // scrivo il MemoryStream serializzato su binarywriter
                    calneVo.LoadSave.Write(bw, ms);
                }
                finally
                {
                    // dealloco il BinaryWriter sul MemoryStream
                    if (writer != null)
                        writer.Dispose();
                }
            }
            finally
            {
                // dealloco il MemoryStream
                if (ms != null)
                    ms.Dispose();
            }

        }


        /// <summary>
        /// Rebuilds a BackTester from data written by SaveBinaryWriter. It returns null on a null
        /// reader or a wrong magic number, and a truncated stream surfaces as an exception from the
        /// reads.
        /// </summary>
        internal static BackTester ReadBinaryReader(System.IO.BinaryReader br)
        {
            BackTester result = default, backTester = default;
            int lastIndex = default, index = default;

            // se il BinaryReader è Nothing
            if (br is null)
            {
                // ritorno Nothing
                result = null;
            }

            // se il BinaryReader non è Nothing
            else
            {
                // declaro ed apro il MemoryStream
                var ms = new System.IO.MemoryStream();
                try
                {
                    // Copio i dati dal BinaryReader al MemoryStream
                    calneVo.LoadSave.Read(br, ms);
                    // Tools.Copy leaves the position at the end of the stream, so it is rewound
                    // before reading. Without this the first ReadInt32 would hit end of stream.
                    ms.Seek(0L, System.IO.SeekOrigin.Begin);

                    // declaro ed apro il BinaryReader sul MemoryStream
                    var reader = new System.IO.BinaryReader(ms);
                    try
                    {
                        // se il Magic Number non corrisponde, ritorno nothing
                        if (reader.ReadInt32() != MAGIC_NUMBER)
                        {
                            result = null;
                        }

                        // se il Magic Number corrisponde, procedo con la lettura degli altri dati
                        else
                        {
                            // This is the version written as 1. It is read only to step past it,
                            // so the fields that follow start at the right offset.
                            reader.ReadInt32();
                            backTester = new BackTester();

                            // leggo il BackTest da BinaryReader sul MemoryStream
                            backTester._BackTestName = reader.ReadString();
                            backTester._DataSeries = SerializationSupport.ReadListOfSerie(reader);
                            backTester._Orders = SerializationSupport.ReadListOfOrder(reader);
                            backTester._DividedOrders = SerializationSupport.ReadListOfOrder(reader);
                            backTester._CapitaleIniziale = reader.ReadDouble();
                            backTester._TassoDiInteressePercentuale = reader.ReadDouble();
                            backTester._Version = reader.ReadString();
                            backTester._VersionNumber = reader.ReadString();
                            backTester._Slippage = reader.ReadDouble();

                            // leggo la sequenza dal BinaryReader sul MemoryStream
                            lastIndex = reader.ReadInt32() - 1;
                            for (index = 0; index <= lastIndex; index++)
                            {
                                var param = beeScripts.SerializationSupport.ReadParam(reader);
                                backTester._ParamsList.Add(param);
                            }

                            // assegno il risultato
                            result = backTester;
                        }
                    }
                    finally
                    {
                        // dealloco il BinaryReader sul MemoryStream
                        if (reader != null)
                            reader.Dispose();
                    }
                }
                finally
                {
                    // dealloco il MemoryStream
                    if (ms != null)
                        ms.Dispose();
                }
            }

            return result;
        }

        #endregion
    }
}
