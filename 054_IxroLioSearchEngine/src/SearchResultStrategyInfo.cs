/*
 * Holds one strategy produced by a search, with its legs, raw and formatted property values,
 * underlying price data and payoff curve, and provides filtering, sorting and binary persistence
 * for such results. The instance Filter tests one result's numeric properties against every
 * filter, and the static Filter applies it lazily to a sequence. Sort copies the numeric
 * properties into an in-memory SQLite table keyed by ResultIndex and reads the IDs back in ORDER
 * BY order, and FilterSort chains the two. Write serializes every field into a memory buffer in a
 * fixed order behind a marker integer and a format version. Load must read the fields back in
 * exactly that order and uses the version to skip fields that older data lacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.Search.Engine.Resources;

namespace IxroLio.Search.Engine
{
    /// <summary>
    /// Represents the result strategy info of a search strategy.
    /// </summary>
    public partial class SearchResultStrategyInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchResultStrategyInfo"/> class.
        /// </summary>
        public SearchResultStrategyInfo()
        {
            // Every collection except PayoffYValues starts non-null, so callers can add legs or
            // properties right away; PayoffYValues and Underlying stay null until assigned.
            Legs = new List<SearchResultLeg>();
            SearchStrategyName = string.Empty;
            SearchStrategyID = Guid.Empty;
            ResultIndex = 0;
            FileName = string.Empty;
            CurrencySymbol = string.Empty;
            StrategyProperties = new Dictionary<StrategyContext.Properties, object>();
            StrategyFormattedProperties = new Dictionary<StrategyContext.Properties, string>();
            UnderlyingPrice = 0d;
            // The default precision is three digits for the underlying value.
            UnderlyingDecimalDigits = 3;
            // The payoff x-range starts as NaN rather than zero, and Write and Load carry it
            // through unchanged.
            PayoffXMin = double.NaN;
            PayoffXMax = double.NaN;
            PayoffYValues = null;
            Underlying = null;
        }

        /// <summary>
        /// Gets or sets the legs of the search result.
        /// </summary>
        /// <value>
        /// The legs of the search result.
        /// </value>
        public List<SearchResultLeg> Legs { get; set; }

        private string searchStrategyName;

        /// <summary>
        /// Gets or sets the name of the search strategy.
        /// </summary>
        /// <value>
        /// The name of the search strategy.
        /// </value>
        public string SearchStrategyName
        {
            set
            {
                searchStrategyName = value;
            }
            get
            {
                return searchStrategyName;
            }
        }

        /// <summary>
        /// Gets or sets the search strategy ID.
        /// </summary>
        /// <value>
        /// The ID of the search strategy.
        /// </value>
        public Guid SearchStrategyID { get; set; }

        /// <summary>
        /// Gets or sets the index of the result strategy.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        /// <remarks>Associates this entry to the matrix.</remarks>
        public int ResultIndex { get; set; }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FileName { get; set; }

        private string currencySymbol;

        /// <summary>
        /// Gets or sets the currency symbol of the strategy at the moment of the snapshot (as Monetary values are not converted, it's just for
        /// showing the values in the original currency)
        /// </summary>
        /// <value>
        /// The currency symbol.
        /// </value>
        public string CurrencySymbol
        {
            set
            {
                currencySymbol = value;
            }
            get
            {
                return currencySymbol;
            }
        }

        private Dictionary<StrategyContext.Properties, object> strategyProperties;

        /// <summary>
        /// Gets or sets the strategy properties.
        /// </summary>
        /// <value>
        /// The strategy properties.
        /// </value>
        public Dictionary<StrategyContext.Properties, object> StrategyProperties
        {
            set
            {
                strategyProperties = value;
            }
            get
            {
                return strategyProperties;
            }
        }

        private Dictionary<StrategyContext.Properties, string> strategyFormattedProperties;

        /// <summary>
        /// Gets or sets the strategy formatted properties.
        /// </summary>
        /// <value>
        /// The strategy formatted properties.
        /// </value>
        public Dictionary<StrategyContext.Properties, string> StrategyFormattedProperties
        {
            set
            {
                strategyFormattedProperties = value;
            }
            get
            {
                return strategyFormattedProperties;
            }
        }              

        /// <summary>
        /// Gets or sets the underlying price.
        /// </summary>
        /// <value>
        /// The underlying price.
        /// </value>
        public double UnderlyingPrice { get; set; }

        /// <summary>
        /// Gets or sets the underlying decimal digits.
        /// </summary>
        /// <value>
        /// The underlying decimal digits.
        /// </value>
        public int UnderlyingDecimalDigits { get; set; }

        /// <summary>
        /// Gets or sets the minimum x-value of the payoff diagram (initial value).
        /// </summary>
        /// <value>
        /// The minimum payoff diagram x value.
        /// </value>
        public double PayoffXMin { get; set; }

        /// <summary>
        /// Gets or sets the maximum x-value of the payoff diagram (initial value).
        /// </summary>
        /// <value>
        /// The maximum payoff diagram x value.
        /// </value>
        public double PayoffXMax { get; set; }

        private double[] payoffYValues;

        /// <summary>
        /// Gets or sets the pre-calculated values for the payoff diagram.
        /// </summary>
        /// <value>
        /// The payoff diagram Y values.
        /// </value>
        public double[] PayoffYValues
        {
            set
            {
                payoffYValues = value;
            }
            get
            {
                return payoffYValues;
            }
        }

        /// <summary>
        /// Gets or sets the underlying symbol.
        /// </summary>
        /// <value>
        /// The underlying symbol.
        /// </value>
        public SymbolSelection Underlying { get; set; }

        /// <summary>
        /// The underlying symbol takes precedence. When it is null, the legs' own strings are
        /// joined with no separator, and when both are null the result is an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stb = new StringBuilder();

            if (Underlying != null)
            {
                stb.Append(Underlying.ToString());
            }
            else if (Legs != null)
            {
                foreach (SearchResultLeg leg in Legs)
                {
                    stb.Append(leg.ToString());
                }
            }

            return stb.ToString();            
        }

        /// <summary>
        /// Gets a suggested name for this object intended to be used when saving it
        /// </summary>
        public string GetSuggestedName()
        {
            StringBuilder stb = new StringBuilder();

            // The strategy name is followed by a space and a localized prefix only when a name is
            // set; otherwise the text starts with the underlying identifier or the index.
            if (!String.IsNullOrEmpty(this.SearchStrategyName))
            {
                stb.Append(this.SearchStrategyName).Append(' ').Append(Resources.Search.Leg_Suggested_Prefix);
            }

            if (Underlying != null)
            {
                stb.Append(Underlying.Identifier);
            }

            // For example, name "Iron", an underlying identifier X and ResultIndex 7 give "Iron "
            // + prefix + "X7-" + the current time in the resource format, so two calls at
            // different moments return different names.
            stb.Append(this.ResultIndex).Append('-').Append(DateTime.Now.ToString(Resources.Search.Saved_Snapshot_Format));

            return stb.ToString();
        }

        /// <summary>
        /// Get a suggested destination file name for the resulting strategy
        /// </summary>
        public string GetSuggestedDestinationFileName()
        {
            // This builds the same text as GetSuggestedName, so both depend on DateTime.Now and on
            // the same resource strings.
            StringBuilder stb = new StringBuilder();

            if (!String.IsNullOrEmpty(this.SearchStrategyName))
            {
                stb.Append(this.SearchStrategyName).Append(' ').Append(Resources.Search.Leg_Suggested_Prefix);
            }

            if (Underlying != null)
            {
                stb.Append(Underlying.Identifier);
            }

            stb.Append(this.ResultIndex).Append('-').Append(DateTime.Now.ToString(Resources.Search.Saved_Snapshot_Format));

            return stb.ToString();
        }

        /// <summary>
        /// Filters the search results based on the specified filters.
        /// </summary>
        /// <param name="filters">The results filters.</param>
        /// <returns><see langword="true" /> if the search is between the provided filtering limits, <see langword="false" /> otherwise.</returns>
        public bool Filter(IEnumerable<SearchResultFilter> filters)
        {
            // A null filter set accepts every result.
            if (filters == null)
            {
                return true;
            }

            bool result = true;

            // All filters must pass. The first failing filter sets the result to false and leaves
            // the loop, so the later filters are never evaluated.
            foreach (SearchResultFilter filter in filters)
            {
                if (filter == null)
                {
                    continue;
                }

                // Filters on properties outside the numeric set are ignored rather than treated as
                // failures.
                if (!StrategyContext.NumericProperties.Contains(filter.Property))
                {
                    continue;
                }

                object value;

                if (!this.StrategyProperties.TryGetValue(filter.Property, out value))
                {
                    value = null;
                }

                // A property that is missing or stored as null fails the filter, so a result
                // lacking any filtered numeric property is excluded.
                if (value == null)
                {
                    result = false;
                    break;
                }

                var numVal = double.NaN;
                // This is an unboxing cast, so it only succeeds when the stored object is a boxed
                // double. A boxed int or a string throws here and excludes the result.
                try
                {
                    numVal = (double)value;
                }
                catch
                {
                    result = false;
                    break;
                }

                // Inside this switch, continue moves on to the next filter in the foreach, while
                // break only leaves the switch and falls through to the rejection below. For
                // example, a value of 5 with LESS 10 continues, but with GREATER 10 it breaks and
                // the result is rejected.
                switch (filter.Operator)
                {
                    case SearchOperator.LESS:
                        if (numVal < filter.Value)
                        {
                            continue;
                        }

                        break;
                    case SearchOperator.LESS_EQUAL:
                        if (numVal <= filter.Value)
                        {
                            continue;
                        }

                        break;
                    case SearchOperator.EQUAL:
                        // Equality is tested against double.Epsilon, the smallest positive double,
                        // so in practice only exactly equal values match.
                        if (Math.Abs(numVal - filter.Value) <= double.Epsilon)
                        {
                            continue;
                        }

                        break;
                    case SearchOperator.GREATER_EQUAL:
                        if (numVal >= filter.Value)
                        {
                            continue;
                        }

                        break;
                    case SearchOperator.GREATER:
                        if (numVal > filter.Value)
                        {
                            continue;
                        }

                        break;
                    case SearchOperator.DIFFERENT:
                        // A value passes DIFFERENT when its distance from the filter value is not
                        // below double.Epsilon, which in practice means any value that is not
                        // exactly equal.
                        if (!(Math.Abs(numVal - filter.Value) < double.Epsilon))
                        {
                            continue;
                        }

                        break;
                    // An operator not listed here lets the filter pass.
                    default:
                        continue;
                }

                // This line is reached only when a known operator's comparison failed.
                result = false;
                break;
            }

            return result;
        }

        /// <summary>
        /// Filters a collection of search results.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="filters">The filters.</param>
        /// <returns>A collection consisting of results matching with all the provided filters.</returns>
        public static IEnumerable<SearchResultStrategyInfo> Filter(IEnumerable<SearchResultStrategyInfo> results, IEnumerable<SearchResultFilter> filters)
        {
            // A null input yields null rather than an empty sequence, and FilterSort passes that
            // null through Sort.
            if (results == null)
            {
                return null;
            }

            if (filters == null)
            {
                return results;
            }

            // The Where is deferred, so the filters run each time the returned sequence is
            // enumerated, and they see any changes made to the results or filters before then.
            return results.Where(res => res.Filter(filters));
        }

        /// <summary>
        /// Sorts the specified search results.
        /// </summary>
        /// <param name="results">The search results to be sorted.</param>
        /// <param name="sort">The sort items.</param>
        /// <returns>A collection of sorted search results.</returns>
        /// <remarks>This method sorts the specified results by storing them first in a sorted related database and taking them from the database after
        /// sorting.</remarks>
        public static IEnumerable<SearchResultStrategyInfo> Sort(IEnumerable<SearchResultStrategyInfo> results, IEnumerable<SearchResultSortItem> sort)
        {
            // Null or empty sort lists return the input unchanged, including a lazily filtered
            // sequence.
            if (results == null)
            {
                return null;
            }

            if (sort == null)
            {
                return results;
            }

            if (!sort.Any())
            {
                return results;
            }

            // This maps ResultIndex to the result so that IDs read back from the sorted query can
            // be turned into objects again.
            Dictionary<int, SearchResultStrategyInfo> searchResults = new Dictionary<int, SearchResultStrategyInfo>();

            // The database lives only in memory for this call and is discarded when the connection
            // is disposed.
            using (DbConnection dbCon = new SQLiteConnection("Data Source=:memory:"))
            {
                dbCon.Open();

                // This flag records whether table creation or insertion failed. In that case the
                // method gives up on sorting and returns the input as it was.
                bool rolledBack = false;

                using (DbTransaction tran = dbCon.BeginTransaction())
                {
                    try
                    {
                        StringBuilder stbPropDefQry = new StringBuilder();
                        StringBuilder stbPropInsQry = new StringBuilder();

                        // The table has one DOUBLE column per numeric property, named after the
                        // enum value in brackets, plus an ID column that holds ResultIndex.
                        stbPropDefQry.Append("CREATE TABLE SearchResults (ID INTEGER PRIMARY KEY, ");
                        stbPropInsQry.Append("INSERT INTO SearchResults VALUES (@ID, ");

                        List<string> propDefQry = new List<string>();
                        List<string> propInsQry = new List<string>();

                        // double numeric properties
                        foreach (StrategyContext.Properties prop in StrategyContext.NumericProperties)
                        {                        
                            // The parameter names in the INSERT follow the same property order as
                            // the column definitions, so values land in the matching columns.
                            propDefQry.Add("[" + prop + "] DOUBLE");
                            propInsQry.Add("@" + prop);
                        }

                        stbPropDefQry.Append(string.Join(", ", propDefQry)).Append(");");
                        stbPropInsQry.Append(string.Join(", ", propInsQry)).Append(");");

                        // cleaning ends
                        propDefQry = null;
                        propInsQry = null;

                        using (DbCommand cmd = new SQLiteCommand(stbPropDefQry.ToString(), dbCon as SQLiteConnection))
                        {
                            cmd.ExecuteNonQuery();
                        }

                        // A single prepared INSERT is reused for every result, with its parameters
                        // rebuilt for each row.
                        using (DbCommand cmd = new SQLiteCommand(stbPropInsQry.ToString(), dbCon as SQLiteConnection))
                        {
                            cmd.Prepare();

                            foreach (SearchResultStrategyInfo res in results)
                            {
                                // Dictionary.Add throws on a duplicate ResultIndex. The catch
                                // below then rolls back, and the results are returned unsorted.
                                searchResults.Add(res.ResultIndex, res);

                                cmd.Parameters.Clear();

                                // The ID parameter is declared as Int32, matching the
                                // reader.GetInt32 call used when the sorted IDs are read back.
                                var param = new SQLiteParameter("@ID");
                                param.DbType = DbType.Int32;
                                param.Value = res.ResultIndex;
                                cmd.Parameters.Add(param);

                                foreach (StrategyContext.Properties prop in StrategyContext.NumericProperties)
                                {
                                    param = new SQLiteParameter("@" + prop.ToString());
                                    param.DbType = DbType.Double;
                                    // The indexer throws when a result lacks any numeric property,
                                    // and that failure also leads to the rollback and an unsorted
                                    // return.
                                    param.Value = res.StrategyProperties[prop].ConvertToDouble();
                                    cmd.Parameters.Add(param);
                                }

                                cmd.ExecuteNonQuery();
                            }
                        }

                        // The commit happens only after every result is inserted, so the table is
                        // either complete or rolled back.
                        tran.Commit();
                    }
                    catch
                    {
                        // Any exception during creation or insertion is caught here. It is not
                        // rethrown, and the unsorted input becomes the result.
                        tran.Rollback();
                        rolledBack = true;
                    }
                }

                if (rolledBack)
                {
                    return results;
                }

                StringBuilder stbSortQry = new StringBuilder();
                stbSortQry.Append("SELECT ID FROM SearchResults ORDER BY ");

                List<string> sortQry = new List<string>();

                // Sort items are applied in the order given, so the first item is the primary key
                // and later items break ties. Null items are skipped.
                foreach (SearchResultSortItem item in sort)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    string direction = item.Direction == SearchSortDirection.ASCENDING ? " ASC" : " DESC";

                    // Each column is referenced by the property's enum name in brackets, matching
                    // the names used in CREATE TABLE.
                    sortQry.Add(string.Format("[{0}]{1}", item.Property.ToString(), direction));
                }

                stbSortQry.Append(string.Join(", ", sortQry)).Append(';');

                List<SearchResultStrategyInfo> sortedResults = new List<SearchResultStrategyInfo>();

                // This query runs outside the transaction and the try block, so a failure here
                // reaches the caller as an exception.
                using (SQLiteCommand cmd = new SQLiteCommand(stbSortQry.ToString(), dbCon as SQLiteConnection))
                {
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int id = reader.GetInt32(0);

                            SearchResultStrategyInfo res;

                            // The rows come back in ORDER BY order, and each ID is mapped back to
                            // its original object through the dictionary.
                            if (searchResults.TryGetValue(id, out res))
                            {
                                sortedResults.Add(res);
                            }
                        }

                        reader.Close();
                    }
                }

                // The returned list is fully materialized, unlike the deferred sequence from
                // Filter.
                return sortedResults;
            }
        }

        /// <summary>
        /// Filters and sorts a collection of search results.
        /// </summary>
        /// <param name="results">The search results to be filtered and sorted.</param>
        /// <param name="filters">The filters to be applied.</param>
        /// <param name="sort">The sort items.</param>
        /// <returns>A collection of filtered and sorted search results.</returns>
        public static IEnumerable<SearchResultStrategyInfo> FilterSort(IEnumerable<SearchResultStrategyInfo> results, IEnumerable<SearchResultFilter> filters, IEnumerable<SearchResultSortItem> sort)
        {
            // Filtering runs before sorting, so only matching results are inserted into the SQLite
            // table. A null results argument yields null.
            return SearchResultStrategyInfo.Sort(SearchResultStrategyInfo.Filter(results, filters), sort);
        }

        /// <summary>
        /// Saves the specified file.
        /// </summary>
        /// <param name="file">The file.</param>
        internal void Write(BinaryWriter file)
        {
            // Nothing is written when no writer is supplied.
            if (file == null)
            {
                return;
            }

            // All fields are first written into a memory buffer, and LoadSave.Write then receives
            // that buffer as a whole; Load expects this pairing through LoadSave.Read.
            using (MemoryStream stmBuf = new MemoryStream())
            {
                using (BinaryWriter bufFile = new BinaryWriter(stmBuf))
                {                    
                    // BinaryWriter.Write(string) throws on null, so these two strings are replaced
                    // by empty strings, which also changes the object's own properties.
                    if (this.FileName == null)
                    {
                        this.FileName = string.Empty;
                    }

                    if (this.CurrencySymbol == null)
                    {
                        this.CurrencySymbol = string.Empty;
                    }

                    // Load compares the first integer against this same constant and returns null
                    // on any other value.
                    bufFile.Write(962190233);
                    // This is the format version. Load reads ResultIndex only when the version is
                    // above 2 and Underlying only when it is above 1, so raising it needs matching
                    // branches there.
                    bufFile.Write(3);

                    int numOfLegs = 0;

                    if (Legs != null)
                    {
                        numOfLegs = Legs.Count;
                    }

                    // Each count is written before its items so that Load knows how many entries
                    // to read; a null collection is written as zero entries.
                    bufFile.Write(numOfLegs);
                    
                    for (int idx = 0; idx < numOfLegs; idx++)
                    {
                        SearchResultLeg leg = Legs[idx];
                        SerializationSupport.Write(bufFile, leg);
                    }

                    bufFile.Write(SearchStrategyName);
                    // A Guid's byte array is always 16 bytes, which is the fixed length Load reads
                    // back.
                    bufFile.Write(SearchStrategyID.ToByteArray());
                    bufFile.Write(this.ResultIndex);
                    bufFile.Write(this.FileName);
                    bufFile.Write(this.CurrencySymbol);

                    int propsCount = 0;

                    if (this.strategyProperties != null)
                    {
                        propsCount = this.strategyProperties.Count;
                    }

                    bufFile.Write(propsCount);

                    if (propsCount > 0)
                    {
                        foreach (KeyValuePair<StrategyContext.Properties, object> property in this.strategyProperties)
                        {
                            // Property keys are stored as their integer enum values, so
                            // renumbering the enum would change what older data loads as.
                            bufFile.Write((int)property.Key);

                            LoadSave.WriteObject<object>(bufFile, property.Value);
                        }
                    }

                    int labelsCount = 0;

                    if (this.strategyFormattedProperties != null)
                    {
                        labelsCount = this.strategyFormattedProperties.Count;
                    }

                    bufFile.Write(labelsCount);

                    if (labelsCount > 0)
                    {
                        foreach (KeyValuePair<StrategyContext.Properties, string> label in this.strategyFormattedProperties)
                        {
                            bufFile.Write((int)label.Key);

                            // Null labels are stored as empty strings, so after Load they come
                            // back as empty rather than null.
                            string value = label.Value;

                            if (value == null)
                            {
                                value = string.Empty;
                            }

                            bufFile.Write(value);
                        }
                    }
                    
                    bufFile.Write(this.UnderlyingPrice);
                    bufFile.Write(this.UnderlyingDecimalDigits);
                    bufFile.Write(this.PayoffXMin);
                    bufFile.Write(this.PayoffXMax);

                    int payoffYValCount = 0;

                    if (this.PayoffYValues != null)
                    {
                        payoffYValCount = this.PayoffYValues.Length;
                    }

                    // A null payoff array is written with a count of 0.
                    bufFile.Write(payoffYValCount);

                    for (int idx = 0; idx < payoffYValCount; idx++)
                    {
                        bufFile.Write(this.PayoffYValues[idx]);
                    }

                    // The underlying selection is written last, and Load reads it last.
                    bufFile.Write(this.Underlying);

                    LoadSave.Write(file, stmBuf);
                }
            }
        }

        /// <summary>
        /// Loads a SearchResultStrategyInfo from a file
        /// </summary>
        internal static SearchResultStrategyInfo Load(BinaryReader file)
        {
            // A null reader yields null, the same result as a marker mismatch.
            if (file == null)
            {
                return null;
            }

            using (MemoryStream stm = new MemoryStream())
            {
                // The whole record is first read into a memory stream and then rewound, so the
                // fields are parsed from the buffer in the order Write produced them.
                calneVo.LoadSave.Read(file, stm);

                stm.Seek(0, SeekOrigin.Begin);

                using (BinaryReader bufFile = new BinaryReader(stm))
                {
                    int keyStrategy = bufFile.ReadInt32();

                    // Data that does not start with the marker constant falls through to the null
                    // return at the end.
                    if (keyStrategy == 962190233)
                    {
                        // This is the format version written by Write. It decides which optional
                        // fields are present further on.
                        int legacyGoldDigger = bufFile.ReadInt32();

                        SearchResultStrategyInfo strategyInfo = new SearchResultStrategyInfo();

                        if (strategyInfo.Legs == null)
                        {
                            strategyInfo.Legs = new List<SearchResultLeg>();
                        }                      

                        int legsNum = bufFile.ReadInt32();

                        for (int idx = 0; idx < legsNum; idx++)
                        {
                            SearchResultLeg leg = SerializationSupport.ReadSearchResultLeg(bufFile);

                            // Legs that SerializationSupport returns as null are dropped, so the
                            // loaded leg count can be smaller than the stored one.
                            if (leg == null)
                            {
                                continue;
                            }

                            strategyInfo.Legs.Add(leg);
                        }

                        strategyInfo.SearchStrategyName = bufFile.ReadString();
                        strategyInfo.SearchStrategyID = new Guid(bufFile.ReadBytes(16));
                        
                        // Data with version 2 or lower has no ResultIndex field, so ResultIndex
                        // keeps its default of 0.
                        if (legacyGoldDigger > 2)
                        {
                            strategyInfo.ResultIndex = bufFile.ReadInt32();
                        }

                        strategyInfo.FileName = bufFile.ReadString();
                        strategyInfo.CurrencySymbol = bufFile.ReadString();

                        if (strategyInfo.strategyProperties == null)
                        {
                            strategyInfo.strategyProperties = new Dictionary<StrategyContext.Properties, object>();
                        }

                        int propsNum = bufFile.ReadInt32();

                        for (int idx = 0; idx < propsNum; idx++)
                        {
                            // Stored integers are cast back to the enum without a range check. Add
                            // would throw if the same key appeared twice.
                            StrategyContext.Properties prop = (StrategyContext.Properties)bufFile.ReadInt32();

                            var obj = LoadSave.ReadObject<object>(bufFile);

                            strategyInfo.strategyProperties.Add(prop, obj);
                        }

                        if (strategyInfo.strategyFormattedProperties == null)
                        {
                            strategyInfo.strategyFormattedProperties = new Dictionary<StrategyContext.Properties, string>();
                        }

                        var labelsNum = bufFile.ReadInt32();
        
                        for (int idx = 0; idx < labelsNum; idx++)
                        {
                            StrategyContext.Properties prop = (StrategyContext.Properties)bufFile.ReadInt32();
                            // Only strings are stored for labels, so the round trip through object
                            // leaves the value unchanged.
                            var obj = bufFile.ReadString() as object;

                            strategyInfo.strategyFormattedProperties.Add(prop, obj as string);
                        }

                        strategyInfo.UnderlyingPrice = bufFile.ReadDouble();
                        strategyInfo.UnderlyingDecimalDigits = bufFile.ReadInt32();

                        strategyInfo.PayoffXMin = bufFile.ReadDouble();
                        strategyInfo.PayoffXMax = bufFile.ReadDouble();

                        int payoffYValCount = bufFile.ReadInt32();

                        // With a count of zero the array stays null, so an empty array that was
                        // written comes back as null.
                        if (payoffYValCount > 0)
                        {
                            strategyInfo.PayoffYValues = new double[payoffYValCount];

                            for (int idx = 0; idx < payoffYValCount; idx++)
                            {
                                strategyInfo.PayoffYValues[idx] = bufFile.ReadDouble();
                            }
                        }

                        // Data with version 1 or lower has no underlying selection, which leaves
                        // Underlying null.
                        if (legacyGoldDigger > 1)
                        {
                            strategyInfo.Underlying = bufFile.ReadSymbolSelection(false);
                        }
                        return strategyInfo;
                    }
                }
            }

            // This is reached only when the marker did not match.
            return null;
        }
    }
}
