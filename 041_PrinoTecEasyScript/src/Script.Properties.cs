/*
 * Holds the public properties, both constructors and the predefined-field lookups of the partial
 * Script class. The static constructor builds the shared tables, such as the map from each
 * PredefinedRecorsetFields value to its display name, the keyword and separator sets and the SIMD
 * constants; the lookup methods here depend on those tables. BuildRecordSet runs a compiled script
 * and turns every resulting Variable into a TaSdkField keyed by field name. GetPredefinedField and
 * the GetPredefinedVariable overloads look in Fields or Variables2 first and resolve a missing
 * entry on demand, but only for fields listed in recordsetFields.
 */
using DataFeed;
using beeUserFunctionManager;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Runtime;
using System.Runtime.CompilerServices;
namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        #region Public members
        /// <summary>
        /// Returns FourthVariable when set; otherwise it searches by name on every read and does
        /// not store what it finds.
        /// </summary>
        public Variable TakeProfitPercent
        {
            get
            {
                if (FourthVariable == null)
                {
                    return FindFirstVar(nameof(TakeProfitPercent));
                }

                return FourthVariable;

            }
        }

        /// <summary>
        /// Same pattern as TakeProfitPercent, backed by FifthVariable: the name search is repeated
        /// on each read while the field stays null.
        /// </summary>
        public Variable TrailingStop
        {
            get
            {
                if (FifthVariable == null)
                {
                    return FindFirstVar(nameof(TrailingStop));
                }

                return FifthVariable;

            }
        }
        /// <summary>
        /// Unlike the neighbouring properties, the search result is written back into
        /// SixthVariable, so later reads skip the search once a match is found; a null result
        /// leaves it searching again next time.
        /// </summary>
        public Variable TrailingStopPercent
        {
            get
            {
                if (SixthVariable == null)
                {
                    SixthVariable = FindFirstVar(nameof(TrailingStopPercent));
                }

                return SixthVariable;

            }
        }
        /// <summary>
        /// Backed by SeventhVariable; falls back to a name search on each read without storing it.
        /// </summary>
        public Variable MaxPositionOpen
        {
            get
            {
                if (SeventhVariable == null)
                {
                    return FindFirstVar(nameof(MaxPositionOpen));
                }

                return SeventhVariable;

            }
        }
        public ConcurrentDictionary<string, TaSdkField> RecordSet => Fields;
        public ConcurrentDictionary <string, Variable> Variables
        {
            get
            {
                return Variables2;
            }
        }
        public string WrappedScript => currentFunction;
        /// <summary>
        /// Reads and writes the hasErrors field directly, so setting this property changes that
        /// flag.
        /// </summary>
        public bool UseRequiredBars
        {
            get
            {
                return hasErrors;
            }
            set
            {
                hasErrors = value;
            }
        }
        /// <summary>
        /// Backed by BarCount, which the instance constructor sets to 50.
        /// </summary>
        public int RequiredBars
        {
            get
            {
                return BarCount;
            }
            set
            {
                BarCount = value;
            }
        }
        public StrategyStatus StrategyStatus => CurrentStatus;
        #endregion Public members

        #region Constructor
        /// <summary>
        /// Creates every collection the instance methods use, so Variables2 and Fields are non-null
        /// after construction. It sets BaseOffset to -1 and TradeQuantity, LotSize and PointValue
        /// to 1.
        /// </summary>
        public Script()
        {
            conditionState = new BacktestErrorArgs.HandlerHolder();
            m_records = new BarSerie();
            Variables2 = new ConcurrentDictionary<string, Variable>();
            inputVariables = new Dictionary<string, Variable>();
            Fields = new ConcurrentDictionary<string, TaSdkField>();
            TradesByBar = new Dictionary<int, List<Trade>>();
            Expressions = new List<string>();
            Log = new List<string>();
            Arguments = new List<string>();
            BarCount = 50;
            calledUserFunctions = new List<string>();
            lastError = string.Empty;
            BaseOffset = -1;
            cursor = new OutputSeries();
            debuggedFields = new Dictionary<string, TaSdkField>();
            TradeQuantity = 1;
            LotSize = 1;
            PointValue = 1;
        }
        #endregion Constructor

        #region Public Static Mehods
        /// <summary>
        /// Runs once per process before any Script is used and fills the static tables shared by
        /// all instances.
        /// </summary>
        static Script()
        {
            Variables3 = new Dictionary<string, Variable>();
            // 22 entries; these strings are the keys used in Fields, and GetPredefinedVariable
            // uses their upper-cased form as Variables2 keys.
            PredefinedFieldsNames = new Dictionary<PredefinedRecorsetFields, string>
            {
                {PredefinedRecorsetFields.BarNumber, "Bar#"},
                {PredefinedRecorsetFields.Date, "Date"},
                {PredefinedRecorsetFields.Time, "Time"},
                {PredefinedRecorsetFields.Day, "Day"},
                {PredefinedRecorsetFields.Month, "Month"},
                {PredefinedRecorsetFields.Year, "Year"},
                {PredefinedRecorsetFields.DayOfWeek, "Day Of Week"},
                {PredefinedRecorsetFields.Open, "Open"},
                {PredefinedRecorsetFields.High, "High"},
                {PredefinedRecorsetFields.Low, "Low"},
                {PredefinedRecorsetFields.Close, "Close"},
                {PredefinedRecorsetFields.Volume, "Volume"},
                {PredefinedRecorsetFields.DateTimeTicks, "DateTimeTicks"},
                {PredefinedRecorsetFields.HAOpen, "HAOpen"},
                {PredefinedRecorsetFields.HAHigh, "HAHigh"},
                {PredefinedRecorsetFields.HALow, "HALow"},
                {PredefinedRecorsetFields.HAClose, "HAClose"},
                {PredefinedRecorsetFields.HeikinAshiOpen, "HeikinAshiOpen"},
                {PredefinedRecorsetFields.HeikinAshiHigh, "HeikinAshiHigh"},
                {PredefinedRecorsetFields.HeikinAshiLow, "HeikinAshiLow"},
                {PredefinedRecorsetFields.HeikinAshiClose, "HeikinAshiClose"},
                {PredefinedRecorsetFields.TicksCount, "TicksCount"}
            };
            debugEnabled = true;
            debugOptimizing = false;
            Variables3 = new Dictionary<string, Variable>();
            // Resolves to a fixed folder path under the machine-wide common application data
            // directory.
            beeDictionaryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PrinoTec", "Dictionaries","System", "UserFunctions");
            // Each character is an operator, space or parenthesis and can end a token; Separators
            // below holds all of these plus ',', '.' and '%'.
            separators = new char[] { ' ', '(', ')', '+', '-', '*', '/', '\\', '|', '&', '=', '>', '<', '^','!' };
            // Every lane of the vector holds the same constant.
            ZeroVector = new System.Numerics.Vector<double>(-987654321);
            Epsilon = new System.Numerics.Vector<double>(double.Epsilon);
            // The number of doubles per hardware SIMD vector, for example 4 with 256-bit
            // registers; it depends on the machine, so code must not assume a fixed value.
            LaneCount = System.Numerics.Vector<double>.Count;
            randomSource = new Random();
            variableCache = new ConcurrentDictionary<string, Variable>();
            ResultCache = new ConcurrentDictionary<string, string>();
            // Indexes PredefinedFieldsNames, so it has to come after that dictionary is filled; it
            // holds 21 of the 22 names and leaves out only "Bar#".
            Keywords = new string[]
                                              {
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.Open],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.High],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.Low],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.Close],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.Volume],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.Date],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.Time],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.Day],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.Month],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.Year],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.DayOfWeek],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.DateTimeTicks],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.HAOpen],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.HAHigh],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.HALow],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.HAClose],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.HeikinAshiOpen],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.HeikinAshiHigh],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.HeikinAshiLow],
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.HeikinAshiClose]
                                                  ,
                                                  PredefinedFieldsNames[PredefinedRecorsetFields.TicksCount]

                                              };
            Separators = new char[] { '&', '+', '-', '/', '\\', '*', '^', ' ', '(', ')', ',', '.', '%', '!', '|', '=', '<', '>' };
            // The characters that can make up a numeric literal, including the sign and the
            // exponent letters 'e' and 'E'.
            delimiterChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '.', '-', '+', 'e', 'E' };
            // Only the fields in this list are resolved on demand when they are missing.
            // BarNumber, Open, High, Low, Close and DateTimeTicks are left out, so the lookup
            // methods return null for them when they are absent.
            recordsetFields = new List<PredefinedRecorsetFields>()
                                  {
                                      PredefinedRecorsetFields.Date,
                                      PredefinedRecorsetFields.Time,
                                      PredefinedRecorsetFields.Day,
                                      PredefinedRecorsetFields.Month,
                                      PredefinedRecorsetFields.Year,
                                      PredefinedRecorsetFields.DayOfWeek,
                                      PredefinedRecorsetFields.Volume,
                                      PredefinedRecorsetFields.HAOpen,
                                      PredefinedRecorsetFields.HAHigh,
                                      PredefinedRecorsetFields.HALow,
                                      PredefinedRecorsetFields.HAClose,
                                      PredefinedRecorsetFields.HeikinAshiOpen,
                                      PredefinedRecorsetFields.HeikinAshiHigh,
                                      PredefinedRecorsetFields.HeikinAshiLow,
                                      PredefinedRecorsetFields.HeikinAshiClose
                                       ,
                                      PredefinedRecorsetFields.TicksCount
                                  };
            Options = new Dictionary<string, Tuple<string, bool>>();
            aliasCache = new Dictionary<string, string>();
            // Both cache loaders run after every static field above has been assigned.
            LoadDebugCaches();
            CreateScriptCache();
        }
        #endregion Public Static Mehods
        /// <summary>
        /// If Variables2 is null or the script is blank, this returns an empty dictionary and an
        /// empty outputString without running anything.
        /// </summary>
        internal ConcurrentDictionary<string, TaSdkField> BuildRecordSet(string compiledScript, out string outputString, UserFunctionManager userFunctionManager, string symbol, ref bool cancel)
        {
            outputString = string.Empty;
            var pureRecords = new ConcurrentDictionary<string, TaSdkField>();
            if (Variables2 != null && !string.IsNullOrWhiteSpace(compiledScript))
            {
                // The cancel flag is passed by reference, so RunScript can read a cancellation
                // request and change the flag.
                RunScript(compiledScript, false, userFunctionManager, symbol, ref cancel);
                // A non-empty Result is handed back through outputString, and the method then
                // returns an empty record set instead of converting variables.
                if (!string.IsNullOrWhiteSpace(Result))
                {
                    outputString = Result;
                    return pureRecords;
                }

                // The bar count is taken from Fields once and passed to every conversion, so all
                // converted fields are built with the same length.
                int bars = TechnicalAnalysis.GetSize(Fields);
                // Iterates over a copy of Variables2, so the loop works on a fixed snapshot even
                // if the concurrent dictionary changes meanwhile.
                foreach (KeyValuePair<string, Variable> kvp in new Dictionary<string, Variable>(Variables2))
                {
                    if (kvp.Value == null)
                    {
                        continue;
                    }
                    TaSdkField var = null;
                    var = kvp.Value.ToTaSdkField(bars);

                    if (var != null)
                    {
                        // Keys by the converted field's Name rather than the variable key, so when
                        // two variables convert to the same name, the one enumerated last is kept.
                        pureRecords.AddOrUpdate(var.Name, var, (key, oldValue) => var);
                    }
                  
                }

            }
            return pureRecords;
        }

        #region Private Methods

        /// <summary>
        /// Collects every predefined name that is present in Fields and then removes those entries.
        /// Removal happens in a second loop, after the scan over PredefinedFieldsNames is finished.
        /// </summary>
        private void RemoveMissingFields()
        {
            if (Fields != null)
            {
                var removeIndicators = new List<string>();
                foreach (var kvp in PredefinedFieldsNames)
                {
                    if (!Fields.ContainsKey(kvp.Value))
                    {
                        continue;
                    }

                    removeIndicators.Add(kvp.Value);
                }

                foreach (string name in removeIndicators)
                {
                    Fields.TryRemove(name, out _);
                }
            }
        }
        /// <summary>
        /// Returns null at once when Fields is null. A field value without an entry in
        /// PredefinedFieldsNames makes the dictionary indexer below throw KeyNotFoundException.
        /// </summary>
        public TaSdkField GetPredefinedField(PredefinedRecorsetFields field)
        {
            TaSdkField result;
            if (Fields == null)
            {
                return null;
            }

            //Udjusting for fixed names
            if (field == PredefinedRecorsetFields.HeikinAshiOpen)
            {
                field = PredefinedRecorsetFields.HAOpen;
            }
            else if (field == PredefinedRecorsetFields.HeikinAshiHigh)
            {
                field = PredefinedRecorsetFields.HAHigh;
            }
            else
            if (field == PredefinedRecorsetFields.HeikinAshiLow)
            {
                field = PredefinedRecorsetFields.HALow;
            }
            else if (field == PredefinedRecorsetFields.HeikinAshiClose)
            {
                field = PredefinedRecorsetFields.HAClose;
            }

            string fieldName = PredefinedFieldsNames[field];

            if (!Fields.TryGetValue(fieldName, out result))
            {
                result = null;
            }

            // A missing field is resolved with ResolveField only when it is in recordsetFields.
            // For example, a missing "Volume" is resolved, while a missing "Close" returns null.
            return result == null && recordsetFields.Contains(field)
                       ? ResolveField(fieldName)
                       : result;
        }

        public Variable GetPredefinedVariable(PredefinedRecorsetFields field)
        {
            if (Variables2 == null)
            {
                return null;
            }
            // Variables are looked up under the upper-cased, trimmed display name, for example
            // "Day Of Week" becomes "DAY OF WEEK", and that form is also what ResolveVariable2
            // receives.
            string varName = PredefinedFieldsNames[field].ToUpper().Trim();

            Variable result;
            if (!Variables2.TryGetValue(varName, out result))
            {
                result = null;
            }

            // An existing entry wins. Otherwise a field outside recordsetFields gives null, and
            // any other field is resolved on demand.
            return result != null
                       ? result
                       : !recordsetFields.Contains(field)
                             ? null
                             : ResolveVariable2(varName);
        }
        /// <summary>
        /// Tries the name exactly as given first, so a key stored in any casing is found before the
        /// case-insensitive scan of predefined names.
        /// </summary>
        public Variable GetPredefinedVariable(string fieldName)
        {
            Variable result;
            if (Variables2 == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(fieldName))
            {
                return null;
            }

            if (Variables2.TryGetValue(fieldName, out result) && result != null)
            {
                return result;
            }

            // For example, " close " becomes "CLOSE", which matches "Close" in the scan below; no
            // match at all leaves result null.
            string name = fieldName.Trim().ToUpper();

            foreach (var predefinedField in PredefinedFieldsNames)
            {
                string cn = predefinedField.Value.Trim().ToUpper();

                if (!string.Equals(cn, name, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // Retries with the upper-cased key, because predefined variables are stored under
                // that form.
                if (Variables2.TryGetValue(name, out result) && result != null)
                {
                    return result;
                }

                result = null;

                // Matched names outside recordsetFields are skipped, and the loop keeps scanning
                // with result set to null.
                if (!recordsetFields.Contains(predefinedField.Key))
                {
                    continue;
                }
                

                // Passes the display name in its original casing, unlike the other overload, which
                // passes the upper-cased name. The loop stops at the first non-null result.
                result = ResolveVariable2(predefinedField.Value);
                if (result != null)
                {
                    break;
                }
            }

            return result;
        }
        #endregion Private Methods
    }
}
