/*
 * Holds a named selection of several chart assets, each with its own quantity or amount setting,
 * plus a bar timeframe, a bar count and a price type, and moves it to and from disk. The copy
 * constructor copies a selection, and IsEqual compares two selections field by field, matching
 * assets by their data symbol identifier rather than by dictionary key. SaveToFile wraps Serialize
 * in a gzip stream. Serialize writes a marker, a version number, the assets sorted by identifier
 * and the scalar fields into a memory buffer, then passes that buffer to LoadSave.Write.
 * LoadFromFile checks the first two bytes to choose between gzip and raw reading, then calls
 * Deserialize, which reads the fields back in the same order.
 */
using calneVo;
using zalneBex;
using beeUI;
using DataFeed.ChartSources;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

namespace DataFeed
{
    public partial class MultipleAssetsChartSelection
    {
        /// <summary>
        /// Keyed by asset element, but IsEqual and Serialize identify each asset by
        /// Key.DataSymbol.Identifier, so entries with a null key or null DataSymbol are not matched
        /// in comparisons and are not saved.
        /// </summary>
        public Dictionary<ChartSourceAssetElement, QuantityAmountSelection> Assets = new Dictionary<ChartSourceAssetElement, QuantityAmountSelection>();
        /// <summary>
        /// Defaults to one daily bar per period, and the copy constructor keeps this default when
        /// the source timeframe is null.
        /// </summary>
        public PeriodicityPair Timeframe = new PeriodicityPair(Periodicity.Daily, 1);
        public int BarsCount = 250;
        public ProfitLossPrice PriceType = ProfitLossPrice.LAST;
        public String Name = String.Empty;

        public MultipleAssetsChartSelection()
        {
        }
        /// <summary>
        /// Builds a new key and value from each source entry instead of sharing the source
        /// references. When rhs is null, the result is a default selection.
        /// </summary>
        public MultipleAssetsChartSelection(MultipleAssetsChartSelection rhs)
        {
            if (rhs != null)
            {
                if (rhs.Assets!=null)
                {
                    foreach (var pair in rhs.Assets)
                    {
                        var asset = new ChartSourceAssetElement(pair.Key);
                        var qty = new QuantityAmountSelection(pair.Value);
                        Assets.Add(asset, qty);
                    }
                }
                if (rhs.Timeframe!=null)
                {
                    Timeframe = new PeriodicityPair(rhs.Timeframe.Periodicity, rhs.Timeframe.Interval);
                }
                BarsCount = rhs.BarsCount;
                PriceType = rhs.PriceType;
                Name = rhs.Name;
            }
        }
        
        /// <summary>
        /// Checks in this order: bar count, price type, timeframe, then assets in both directions.
        /// The first mismatch decides the result, and an exception logs and returns false. If
        /// either side's Timeframe is null, the timeframe check is skipped. If either side's Assets
        /// is null, the selections count as equal once the earlier checks pass.
        /// </summary>
        public bool IsEqual(MultipleAssetsChartSelection rhs, bool checkPriceType = false)
        {
            bool retVal = false;
            try
            {
                if (rhs != null)
                {
                    bool bIsEqual = (BarsCount == rhs.BarsCount);
                    if (!bIsEqual)
                    {
                        retVal = false;
                    }
                    else
                    {
                        bIsEqual = (PriceType == rhs.PriceType);
                        if (!bIsEqual)
                        {
                            retVal = false;
                        }
                        else
                        {
                            // bIsEqual is still true from the price type check here, so a null
                            // timeframe on either side lets the comparison go on to the assets.
                            if ((Timeframe != null) && (rhs.Timeframe != null))
                            {
                                bIsEqual = (Timeframe.Periodicity == rhs.Timeframe.Periodicity);
                                if (bIsEqual)
                                {
                                    bIsEqual = (Timeframe.Interval == rhs.Timeframe.Interval);
                                }
                            }
                            if (!bIsEqual)
                            {
                                retVal = false;
                            }
                            else if ((Assets != null) && (rhs.Assets != null))
                            {
                                retVal = true;
                                // Collects every identifier seen on this side, so the second loop
                                // can find assets that exist only in rhs.
                                HashSet<String> strs = new HashSet<string>();

                                foreach (var pair in Assets)
                                {
                                    if ((pair.Key == null) || (pair.Key.DataSymbol == null) || (pair.Value == null))
                                    {
                                        retVal = false;
                                        break;
                                    }
                                    var assetIdentifer = pair.Key.DataSymbol.Identifier;
                                    strs.Add(assetIdentifer);

                                    // Searches rhs by identifier because the two dictionaries hold
                                    // different key instances for the same asset. When nothing
                                    // matches, FirstOrDefault returns a default pair with a null
                                    // Key, which the next check rejects.
                                    var rhsPair = rhs.Assets.FirstOrDefault(p => (p.Key != null) && (p.Key.DataSymbol != null) && String.Equals(p.Key.DataSymbol.Identifier, assetIdentifer));

                                    if ((rhsPair.Key == null) || (rhsPair.Key.DataSymbol == null) || (rhsPair.Key.DataSymbol.Identifier != assetIdentifer))
                                    {
                                        retVal = false;
                                        break;
                                    }
                                    if (rhsPair.Value == null)
                                    {
                                        retVal = false;
                                        break;
                                    }
                                    bIsEqual = (pair.Value.QuantityAmount == rhsPair.Value.QuantityAmount);
                                    if (!bIsEqual)
                                    {
                                        retVal = false;
                                        break;
                                    }
                                    // Only the field that belongs to the selected mode is
                                    // compared. In Amount mode, BaseQuantity is ignored. In
                                    // FixedQuantity mode, BaseAmount is ignored.
                                    if (pair.Value.QuantityAmount == QuantityAmountMode.Amount)
                                    {
                                        // Any difference larger than double.Epsilon counts as a
                                        // mismatch, so 100.0 against 100.0000001 is unequal.
                                        if (Math.Abs(pair.Value.BaseAmount - rhsPair.Value.BaseAmount) > double.Epsilon)
                                        {
                                            retVal = false;
                                            break;
                                        }
                                    }
                                    if (pair.Value.QuantityAmount == QuantityAmountMode.FixedQuantity)
                                    {
                                        if (pair.Value.BaseQuantity != rhsPair.Value.BaseQuantity)
                                        {
                                            retVal = false;
                                            break;
                                        }
                                    }
                                }
                                // Example: this side holds A and B, and rhs holds A, B and C. The
                                // first loop passes, then this loop finds C missing from strs and
                                // returns false.
                                if(retVal!=false)
                                {
                                    foreach (var pair in rhs.Assets)
                                    {
                                        if ((pair.Key == null) || (pair.Key.DataSymbol == null) || (pair.Value == null))
                                        {
                                            retVal = false;
                                            break;
                                        }
                                        var assetIdentifer = pair.Key.DataSymbol.Identifier;
                                        if (!strs.Contains(assetIdentifer))
                                        {
                                            retVal = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                retVal = true;
                            }
                        }
                    }                    
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Builds the whole record in a memory buffer first, then passes the buffer to
        /// LoadSave.Write with the outer writer. Deserialize reads it back through LoadSave.Read. A
        /// null writer writes nothing.
        /// </summary>
        internal void Serialize(BinaryWriter writer)
        {
            if (writer == null)
            {
                return;
            }
            using (var tempStream = new MemoryStream())
            {
                using (var gempWriter = new BinaryWriter(tempStream))
                {
                    // Deserialize checks for this marker value and returns null when the first
                    // integer differs.
                    gempWriter.Write(943117754);
                    // Deserialize reads this version integer and skips it without checking it.
                    gempWriter.Write(1);
                    if (String.IsNullOrEmpty(Name))
                    { 
                        // Sets a null Name to empty on this object so that the BinaryWriter string
                        // write below has a value.
                        Name = string.Empty; 
                    }
                    // Copies the dictionary so that counting and writing both work on the same
                    // snapshot.
                    var assetsCopy = (Assets != null) ? new Dictionary<ChartSourceAssetElement, QuantityAmountSelection>(Assets) : null;
                    // Uses the same filter as the loop below, so the count written matches the
                    // number of pairs written. Example: three entries, one with a null DataSymbol,
                    // give a count of 2 and two pairs written.
                    int iCount = (assetsCopy != null) ? assetsCopy.Count(p => (p.Key != null) && (p.Key.DataSymbol != null)) : 0;
                    gempWriter.Write(iCount);
                    if (iCount > 0)
                    {
                        // Sorting by identifier makes the output independent of dictionary
                        // enumeration order.
                        foreach (var pair in assetsCopy.Where(p => (p.Key != null) && (p.Key.DataSymbol != null)).OrderBy(p => p.Key.DataSymbol.Identifier))
                        {
                            IChartSourceSerializationSupport.Write(gempWriter, pair.Key);
                            IChartSourceSerializationSupport.Write(gempWriter, pair.Value);
                        }
                    }
                    SerializationSupport.Write(gempWriter, Timeframe);
                    gempWriter.Write(BarsCount);
                    gempWriter.Write((int)PriceType);
                    gempWriter.Write(Name);

                    calneVo.LoadSave.Write(writer, tempStream);
                }
            }
        }
        
        /// <summary>
        /// Reads the fields in the same order Serialize wrote them. Returns null when reader is
        /// null or the leading marker does not match.
        /// </summary>
        static internal MultipleAssetsChartSelection Deserialize(BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            object retVal = null;

            using (var tempStream = new MemoryStream())
            {
                // Fills the buffer from the outer reader, and the seek rewinds it so parsing
                // starts at the marker.
                LoadSave.Read(reader, tempStream);
                tempStream.Seek(0, SeekOrigin.Begin);

                using (var tempReader = new BinaryReader(tempStream))
                {
                    
                    if (tempReader.ReadInt32() == 943117754)
                    {
                        tempReader.ReadInt32();
                        retVal = new MultipleAssetsChartSelection();
                        var count = tempReader.ReadInt32();
                        for (int i = 0; i < count; i++)
                        {
                            var assetElem = IChartSourceSerializationSupport.ReadChartSourceAssetElement(tempReader);
                            var qtyAmount = IChartSourceSerializationSupport.ReadQuantityAmountSelection(tempReader);
                            // The is-checks also reject null results, so an unreadable pair is
                            // dropped, but its bytes have already been consumed, so the fields
                            // after it are still read in order.
                            if ((assetElem is ChartSourceAssetElement) && (qtyAmount is QuantityAmountSelection))
                            {
                                (retVal as MultipleAssetsChartSelection).Assets.Add(assetElem, qtyAmount);
                            }
                        }

                        (retVal as MultipleAssetsChartSelection).Timeframe = SerializationSupport.ReadPeriodicityPair(tempReader);
                        (retVal as MultipleAssetsChartSelection).BarsCount = tempReader.ReadInt32();
                        (retVal as MultipleAssetsChartSelection).PriceType = (ProfitLossPrice)tempReader.ReadInt32();
                        (retVal as MultipleAssetsChartSelection).Name = tempReader.ReadString();
                        
                        return retVal as MultipleAssetsChartSelection;
                    }
                }
            }
            
            return null;
        }

        /// <summary>
        /// Returns false for an empty file name or for any exception, which is logged. Any existing
        /// file is removed, then the selection is written gzip-compressed.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            if(String.IsNullOrEmpty(fileName))
            {
                return (false);
            }
            try
            {
                if(File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                using (var file = new FileStream(fileName, FileMode.Create))
                {
                    using (var gzipStream = new GZipStream(file, CompressionMode.Compress))
                    {
                        using (var writer = new BinaryWriter(gzipStream))
                        {
                            if(String.IsNullOrEmpty(Name))
                            {
                                // Sets Name on this object as well as in the saved data when it is
                                // empty. For example, saving to "C:\sel\Tech.dat" names the
                                // selection "Tech".
                                Name = Path.GetFileNameWithoutExtension(fileName);
                            }
                            // The writer, gzip and file streams are disposed in reverse order as
                            // the using blocks close, which flushes the gzip data to the file.
                            Serialize(writer);
                        }
                    }                
                }
                return (true);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                return (false);
            }
        }

        /// <summary>
        /// Returns null for an empty name, a missing file, a marker mismatch or any logged
        /// exception. Files written by SaveToFile are gzip, and raw files are also accepted.
        /// </summary>
        public static MultipleAssetsChartSelection LoadFromFile(string fileName)
        {
            MultipleAssetsChartSelection retVal = null;

            if (String.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return null;
            }

            try
            {
                // FileShare.ReadWrite allows the file to be opened even while another handle has
                // it open for writing.
                using (var file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    bool useGzip = true;
                    // A stream that cannot seek is assumed to be gzip, because checking its first
                    // bytes would consume them.
                    if (file.CanSeek)
                    {
                        file.Seek(0, SeekOrigin.Begin);
                        var data = file.ReadByte();
                        var data3 = file.ReadByte();
                        file.Seek(0, SeekOrigin.Begin);
                        // 0x1F 0x8B are the two leading bytes of the gzip format. Any other start
                        // is read as the uncompressed stream.
                        if ((data != 0x1F) || (data3 != 0x8B))
                        {
                            useGzip = false;
                        }
                    }
                    if(useGzip)
                    {
                        using (var gzipStream = new GZipStream(file, CompressionMode.Decompress))
                        {
                            using (var reader = new BinaryReader(gzipStream))
                            {

                                retVal = MultipleAssetsChartSelection.Deserialize(reader);
                                if (retVal != null)
                                {
                                    // A loaded selection with no stored name takes the file name
                                    // without extension, the same rule SaveToFile uses.
                                    if (String.IsNullOrEmpty(retVal.Name) == true)
                                    {
                                        retVal.Name = Path.GetFileNameWithoutExtension(fileName);
                                    }
                                }
                                
                            }
                            
                        }
                    }
                    else
                    {
                        using (var reader = new BinaryReader(file))
                        {
                            retVal = MultipleAssetsChartSelection.Deserialize(reader);
                            if (retVal != null)
                            {
                                // Same naming fallback as the gzip branch.
                                if (String.IsNullOrEmpty(retVal.Name) == true)
                                {
                                    retVal.Name = Path.GetFileNameWithoutExtension(fileName);
                                }
                            }
                        }
                    }

                }                
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
                retVal = null;
            }
            return retVal;
            
        }

        /// <summary>
        /// Wraps a list of exchange sessions. The constructor leaves Sessions unassigned, so it is
        /// null until a caller sets it.
        /// </summary>
        internal sealed class SessionList
        {
            internal List<ExchangeSession> Sessions;

            internal SessionList()
            {
            }
        }

    }
}
