/*
 * Builds debug text for the script's watched fields and loads two lookup caches from a local
 * SQLite file. GenerateLastBarDebug formats one record as a timestamp followed by field name/value
 * pairs and passes it to the single-line handler. GenerateDebug first aligns every watched field
 * to the length of the DateTimeTicks field, then emits one line per record to the multi-line
 * handler. LoadDebugCaches fills the shared static Options and aliasCache dictionaries under
 * upper-cased keys, and GetCachedColumnName and GetCachedAlias read them, returning an empty
 * string on a miss.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        /// <summary>
        /// The record index goes unchanged to FormatFieldValue and to the ticks field's indexer, so
        /// the default -1 selects whatever those members map it to. Nothing is sent when debugging
        /// is off, no fields are watched, or the timestamp field is not a TaSdkField.
        /// </summary>
        public void GenerateLastBarDebug(int record = -1)
        {
            if (!debugEnabled)
                return;
            if (debuggedFields.Count < 1)
                return;

            object obj = GetPredefinedField(PredefinedRecorsetFields.DateTimeTicks);
            object obj2;
            if (!(obj is TaSdkField))
                return;
            var dict = new Dictionary<string, string>();
            foreach (var keyValuePair in this.debuggedFields)
            {
                dict.Add(keyValuePair.Key, FormatFieldValue(keyValuePair.Value, record));
            }
            // The timestamp field stores DateTime ticks as a number, so it is cast to long and
            // rebuilt as a DateTime; ToString uses the current culture's format.
            long ticks = (long)((TaSdkField)obj)[record];
            var dateTime = new DateTime(ticks);
            obj2 = dateTime.ToString();
            var list = new List<string>();
            foreach (var keyValuePair2 in dict)
            {
                list.Add(keyValuePair2.Key + ": " + keyValuePair2.Value);
            }
            obj2 = (string)obj2 + ", " + calneVo.Extensions.StringListJoin(list, global::Engine.TradeSimulator.DecodeLookup(1743618115, null, 2));
            debugLineHandler?.Invoke((string)obj2);
        }

        public void GenerateDebug()
        {
            // Output is also suppressed while debugOptimizing is set, unlike the single-record
            // variant.
            if (!debugEnabled || debugOptimizing)
                return;
            if (debuggedFields.Count < 1)
                return;

            object obj = GetPredefinedField(PredefinedRecorsetFields.DateTimeTicks);
            if (obj == null)
                return;

            var dict = new Dictionary<string, List<string>>();

            // The timestamp field's length fixes how many rows every watched field is aligned to.
            int num = (obj as TaSdkField).DataLength;

            foreach (var keyValuePair in this.debuggedFields)
            {
                // A mismatched field gets a new array of length num, which replaces its Data. For
                // example, with 3 values and num = 5, the 3 are copied and slots 3 and 4 repeat
                // the last value. A field with no data fills all 5 slots with its Value, and a
                // longer field is cut to 5.
                if (keyValuePair.Value.DataLength != num)
                {
                    var tmp_arr = new double[num];
                    int count = Math.Min(keyValuePair.Value.DataLength, num);
                    Array.Copy(keyValuePair.Value.Data, tmp_arr, count);
                    if (count < num)
                    {
                        double value;
                        if (keyValuePair.Value.DataLength <= 0)
                        {
                            value = keyValuePair.Value.Value;
                        }
                        else
                        {
                            value = keyValuePair.Value.Data[keyValuePair.Value.DataLength - 1];
                        }
                        int i = count;
                        while (i < num)
                        {
                            tmp_arr[i] = value;
                            i++;
                        }
                    }
                    keyValuePair.Value.Data = tmp_arr;
                }
                dict.Add(keyValuePair.Key, FormatFieldValues(keyValuePair.Value));
            }
            var list = new List<string>();
            var list2 = new List<string>();
            // The loop starts at 1, so record 0 never produces a line.
            for (int i = 1; i < num; i++)
            {
                var dateTime = new DateTime((long)((TaSdkField)obj).Data[i]);
                var obj2 = dateTime.ToString();
                list2.Clear();
                foreach (var keyValuePair2 in dict)
                {
                    list2.Add(keyValuePair2.Key + ": " + keyValuePair2.Value[i]);
                }
                obj2 = obj2 + ", " + calneVo.Extensions.StringListJoin(list2, global::Engine.TradeSimulator.DecodeLookup(1743618121, null, 8));
                list.Add(obj2);
            }
            // The empty string adds a trailing blank line to the batch.
            list.Add(string.Empty);
            debugMultipleLinesHandler?.Invoke(list);
        }

        public void ClearDebuggedFields()
        {
            debuggedFields.Clear();
        }

        internal static void RaiseFastDebug(Dictionary<string, string> values)
        {
            fastDebugHandler?.Invoke(values);
        }

        /// <summary>
        /// Both caches are cleared first, so they stay empty when the file is absent. For each
        /// System row, column 0 is the key and column 1 the text, which falls back to the key when
        /// empty. A nonzero column 2 sets the flag. The first row for an upper-cased key wins, and
        /// later duplicates are skipped.
        /// </summary>
        private static void LoadDebugCaches()
        {
            aliasCache.Clear();
            Options.Clear();
            string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PrinoTec", "data", "data.db");
            if (!File.Exists(text))
            {
                return;
            }
            using (var sQLiteConnection = new SQLiteConnection("data source=" + text + ";journal mode=MEMORY"))
            {
                sQLiteConnection.Open();
                using (DbCommand dbCommand = new SQLiteCommand("SELECT * FROM System", sQLiteConnection))
                using (SQLiteDataReader sQLiteDataReader = (SQLiteDataReader)dbCommand.ExecuteReader())
                {
                    while (sQLiteDataReader.Read())
                    {
                        string text2 = sQLiteDataReader.GetString(0);
                        string str = sQLiteDataReader.GetString(1);
                        if (string.IsNullOrEmpty(text2))
                            continue;
                        if (string.IsNullOrEmpty(str))
                            str = text2;
                        text2 = text2.ToUpper();
                        if (Options.ContainsKey(text2))
                            continue;
                        bool item = false;
                        if (sQLiteDataReader.GetInt32(2) != 0)
                        {
                            item = true;
                        }
                        Options.Add(text2, new Tuple<string, bool>(str, item));
                    }

                    sQLiteDataReader.Close();
                }
                // The query selects only the text column, so FieldCount is 1, str2 is null and
                // then set to the key. Each upper-cased key therefore maps to its own
                // original-case text.
                using (DbCommand dbCommand2 = new SQLiteCommand("SELECT `text` FROM __LangDB WHERE `empty_text` = 'Table'", sQLiteConnection))
                using (SQLiteDataReader sQLiteDataReader2 = (SQLiteDataReader)dbCommand2.ExecuteReader())
                {
                    while (sQLiteDataReader2.Read())
                    {
                        string key = sQLiteDataReader2.GetString(0);
                        string str2 = sQLiteDataReader2.FieldCount > 1 ? sQLiteDataReader2.GetString(1) : null;
                        if (string.IsNullOrEmpty(key))
                            continue;
                        if (string.IsNullOrEmpty(str2))
                            str2 = key;
                        key = key.ToUpper();
                        if (aliasCache.ContainsKey(key))
                            continue;
                        aliasCache.Add(key, str2);
                    }

                    sQLiteDataReader2.Close();
                }

                sQLiteConnection.Close();
            }

            // Writes the sizes of both caches to the console, joined with strings returned by the
            // decode helpers.
            Console.WriteLine(global::Engine.ScriptState.DecodeString(typeof(DateTimeTicksField), 0, 1652897063, null) + Options.Count.ToString() + global::Engine.TradeSimulator.DecodeLookup(1743618123, null, 0) + aliasCache.Count.ToString());
        }

        /// <summary>
        /// Matching ignores case because stored keys and the lookup are both upper-cased with
        /// ToUpper. The method returns the tuple's text part, or an empty string when the key is
        /// absent.
        /// </summary>
        private static string GetCachedColumnName(string v)
        {
            v = v.ToUpper();
            if (Options.ContainsKey(v))
            {
                return Options[v].Item1;
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the same upper-casing as the loader, so aliases match regardless of case, and
        /// returns an empty string when no alias is cached.
        /// </summary>
        private static string GetCachedAlias(string v)
        {
            v = v.ToUpper();
            if (aliasCache.ContainsKey(v))
            {
                return aliasCache[v];
            }
            return string.Empty;
        }
    }
}
