/*
 * Holds a trading-class filter made of a filter type and a custom class string, and saves and
 * loads it as a framed binary record. Save writes a magic number, a version, the type as an int
 * and the string into a memory buffer, then passes the outer writer and that buffer to
 * calneVo.LoadSave.Write. Load fills a buffer through calneVo.LoadSave.Read, checks the magic, and
 * reads the fields back in the same order. The class also carries static helpers that each forward
 * one call to a database, reflection, formatting or feed object.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Security;
using System.Text;


namespace IxroLio.Search.Engine
{
    public class TradingClassFilter
    {
        #region -- Properties --

        /// <summary>
        /// Marker written first by Save; Load returns null when the first int it reads differs from
        /// this value.
        /// </summary>
        private const int SerializationMagic = 646841272;
        private const int SerializationVersion = 1;

        private TradingClassFilterType _filterType;
        public TradingClassFilterType FilterType
        {
            get { return _filterType; }
            set { _filterType = value; }
        }

        private string _customTradingClass;

        public string CustomTradingClass
        {
            get 
            {
                return _customTradingClass; 
            }
            set 
            {
                _customTradingClass = value; 
            }
        }

        #endregion

        #region -- Serialization --

        internal void Save(BinaryWriter writer)
        {
            // A null writer makes Save do nothing, so no record is written for Load to read.
            if (writer == null)
                return;

            using (var mem = new MemoryStream())
            {
                using (var w = new BinaryWriter(mem))
                {
                    w.Write(SerializationMagic);

                    w.Write(SerializationVersion);

                    // BinaryWriter.Write(string) throws on null, so null becomes the empty string;
                    // the replacement stays on this object after saving.
                    if (CustomTradingClass == null) CustomTradingClass = string.Empty;

                    w.Write((int)FilterType);
                    w.Write(CustomTradingClass);

                    calneVo.LoadSave.Write(writer, mem);
                }
            }
        }

        internal static TradingClassFilter Load(BinaryReader reader)
        {
            if (reader == null)
                return null;

            using (var mem = new MemoryStream())
            {
                calneVo.LoadSave.Read(reader, mem);
                // Rewinds the freshly filled buffer so reading starts at the magic number.
                mem.Seek(0, SeekOrigin.Begin);

                using (var r = new BinaryReader(mem))
                {
                    if (r.ReadInt32() != SerializationMagic) return null;

                    // Consumes the version int so the reader reaches the filter type; no branch
                    // depends on its value.
                    r.ReadInt32();

                    // Fields are read in the order Save wrote them: the type as an int, then the
                    // length-prefixed string.
                    return new TradingClassFilter
                    {
                        FilterType = (TradingClassFilterType)r.ReadInt32(),
                        CustomTradingClass = r.ReadString()
                    };
                }
            }
        }

        #endregion

        #region -- Helpers --

        /// <summary>
        /// Each helper below forwards a single call or property access to its argument, with
        /// generic constraints fixing which member is bound.
        /// </summary>
        [SecuritySafeCritical]
        internal static void RollbackTransaction<T>(T transaction) where T : DbTransaction
        {
            transaction.Rollback();
        }

        [SecuritySafeCritical]
        internal static bool AssembliesDiffer<T0, T1>(T1 first, T0 second) where T0 : Assembly where T1 : Assembly
        {
            // Uses Assembly's inequality operator, bound at compile time through the Assembly
            // constraints.
            return first != second;
        }

        [SecuritySafeCritical]
        internal static Assembly GetAssembly<T>(T type) where T : Type
        {
            return type.Assembly;
        }

        [SecuritySafeCritical]
        internal static string FormatString<T0, T1, T2>(T2 format, T0 arg0, T1 arg1) where T2 : class
        {
            // The as cast yields null when format is not a string at run time, and string.Format
            // then throws ArgumentNullException.
            return string.Format(format as string, arg0, arg1);
        }

        [SecuritySafeCritical]
        internal static void SetCalcEnabled<T>(T calc, bool enabled) where T : elbeRen.OptionCalc
        {
            calc.CalcEnabled = enabled;
        }

        [SecuritySafeCritical]
        internal static void SetParameterValue<T0, T1>(T0 parameter, T1 value) where T0 : DbParameter
        {
            parameter.Value = value;
        }

        [SecuritySafeCritical]
        internal static SQLiteDataReader ExecuteReader<T>(T command) where T : System.Data.Common.DbCommand
        {
            // Returns null when the command's reader is not an SQLiteDataReader.
            return command.ExecuteReader() as SQLiteDataReader;
        }

        [SecuritySafeCritical]
        internal static bool IsNaN(double value)
        {
            return double.IsNaN(value);
        }

        [SecuritySafeCritical]
        internal static int GetQuoteCurrencyId<T>(T selection) where T : DataFeed.SymbolSelection
        {
            return selection.QuoteCurrencyID;
        }

        [SecuritySafeCritical]
        internal static Encoding GetDefaultEncoding()
        {
            return Encoding.Default;
        }

        [SecuritySafeCritical]
        internal static void CalculateSecurity<T>(T security, DateTime time, bool flag) where T : galdaLio.Security
        {
            security.Calculate(time, flag);
        }

        [SecuritySafeCritical]
        internal static byte[] ReadBytes<T>(T reader, int count) where T : BinaryReader
        {
            // May return fewer than count bytes when the stream ends first.
            return reader.ReadBytes(count);
        }

        #endregion
    }
}
