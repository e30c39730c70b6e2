/*
 * Writes IB contracts, combo legs and delta-neutral contracts in a binary format and reads them
 * back, and can save a contract to a gzip-compressed file. Each Write method builds one record in
 * its own MemoryStream: an int tag, a format version, then the fields in a fixed order. It then
 * passes that stream to LoadSave.Write with the outer writer. Each Read method gets one record
 * through LoadSave.Read into its own MemoryStream and parses it only if the tag matches. A
 * contract record holds its combo legs as nested records after a leg count, so the reads must
 * match the order of the writes field for field.
 */
using System;
using System.Collections.Generic; 
using System.IO;
using System.IO.Compression;
using calneVo;

namespace OrderEntry
{
    static class ContractSerializer
    {
        /// <summary>
        /// Each record type has its own tag. A reader compares the first int32 of a record with its
        /// tag and returns null when they differ, so changing a value makes records written with
        /// the old value unreadable.
        /// </summary>
        const int ContractTag = 500748970;
        const int ComboLegTag = 852304384;
        const int DeltaNeutralContractTag = 853656586;
        /// <summary>
        /// Written after the tag of every record. The readers read it and discard it, so it does
        /// not change parsing.
        /// </summary>
        const int FormatVersion = 1;

        /// <summary>
        /// Writes nothing when either argument is null.
        /// </summary>
        public static void WriteContract(this IBApi.Contract data, BinaryWriter writer)
        {
            if (null == data)
                return;
            if (null == writer)
                return;

            // The fields go into a scratch stream first, so the whole record can be passed to
            // LoadSave.Write as one unit.
            using (var dataStream = new MemoryStream())
            using (var dataWriter = new BinaryWriter(dataStream))
            {
                // write
                dataWriter.Write(ContractTag);
                dataWriter.Write(FormatVersion);
                // BinaryWriter.Write(string) throws on null, so each null string is set to empty
                // first. This changes the caller's Contract object, and a round trip gives back
                // empty strings where there were nulls.
                if (data.ComboLegsDescrip == null) data.ComboLegsDescrip = string.Empty;
                dataWriter.Write(data.ComboLegsDescrip);
                dataWriter.Write(data.ConId);
                if (data.Currency == null) data.Currency = string.Empty;
                dataWriter.Write(data.Currency);
                // The delta-neutral block goes behind a null marker, which ReadContract reads back.
                IB.SerializationSupport.WriteDeltaNeutralContract(dataWriter, data.DeltaNeutralContract);
                if (data.Exchange == null) data.Exchange = string.Empty;
                dataWriter.Write(data.Exchange);
                dataWriter.Write(data.IncludeExpired);
                if (data.LastTradeDateOrContractMonth == null) data.LastTradeDateOrContractMonth = string.Empty;
                dataWriter.Write(data.LastTradeDateOrContractMonth);
                if (data.LocalSymbol == null) data.LocalSymbol = string.Empty;
                dataWriter.Write(data.LocalSymbol);
                if (data.Multiplier == null) data.Multiplier = string.Empty;
                dataWriter.Write(data.Multiplier);
                if (data.PrimaryExch == null) data.PrimaryExch = string.Empty;
                dataWriter.Write(data.PrimaryExch);
                if (data.Right == null) data.Right = string.Empty;
                dataWriter.Write(data.Right);
                if (data.SecId == null) data.SecId = string.Empty;
                dataWriter.Write(data.SecId);
                if (data.SecIdType == null) data.SecIdType = string.Empty;
                dataWriter.Write(data.SecIdType);
                if (data.SecType == null) data.SecType = string.Empty;
                dataWriter.Write(data.SecType);
                // Strike is written as a double, which matches ReadDouble in ReadContract.
                dataWriter.Write(data.Strike);
                if (data.Symbol == null) data.Symbol = string.Empty;
                dataWriter.Write(data.Symbol);
                if (data.TradingClass == null) data.TradingClass = string.Empty;
                dataWriter.Write(data.TradingClass);
                // combo legs
                if (data.ComboLegs != null)
                {
                    // The count comes before the legs so ReadContract knows how many nested leg
                    // records to read. A null ComboLegs list is written as 0 in the else branch,
                    // so the reader always finds a count.
                    var comboLegCount = data.ComboLegs.Count;
                    dataWriter.Write(comboLegCount); // number of combo legs
                    if (comboLegCount > 0)
                    {
                        foreach (var leg in data.ComboLegs)
                        {
                            // Each leg is written as its own tagged record by WriteComboLeg,
                            // nested inside this contract's scratch stream.
                            if (leg is IBApi.ComboLeg comboLeg)
                            {
                                comboLeg.WriteComboLeg(dataWriter);
                            }
                        }
                    }
                }
                else
                    dataWriter.Write(0);

                // The finished record, with any nested leg records, is passed to LoadSave.Write
                // together with the outer writer.
                LoadSave.Write(writer, dataStream);
            }
        }

        /// <summary>
        /// Writes one combo leg record: tag, version, Action, ConId, DesignatedLocation, Exchange,
        /// then four int fields. This is the order ReadComboLeg reads them in. Null arguments write
        /// nothing.
        /// </summary>
        public static void WriteComboLeg(this IBApi.ComboLeg leg, BinaryWriter writer)
        {
            if (null == leg) return;
            if (null == writer) return;

            using (var dataStream = new MemoryStream())
            using (var dataWriter = new BinaryWriter(dataStream))
            {
                // write
                dataWriter.Write(ComboLegTag); // tag
                dataWriter.Write(FormatVersion);
                // Null strings on the caller's leg are replaced with empty before writing, since
                // BinaryWriter rejects null strings.
                if (leg.Action == null) leg.Action = string.Empty;
                if (leg.DesignatedLocation == null) leg.DesignatedLocation = string.Empty;
                if (leg.Exchange == null) leg.Exchange = string.Empty;
                dataWriter.Write(leg.Action);
                dataWriter.Write(leg.ConId);
                dataWriter.Write(leg.DesignatedLocation);
                dataWriter.Write(leg.Exchange);
                dataWriter.Write(leg.ExemptCode);
                dataWriter.Write(leg.OpenClose);
                dataWriter.Write(leg.Ratio);
                dataWriter.Write(leg.ShortSaleSlot);

                LoadSave.Write(writer, dataStream);
            }
        }

        /// <summary>
        /// Writes a delta-neutral record of ConId, Delta and Price after the tag and version, in
        /// the order ReadDeltaNeutralContract reads them. Null arguments write nothing.
        /// </summary>
        public static void WriteDeltaNeutralContract(this IBApi.DeltaNeutralContract delta, BinaryWriter writer)
        {
            if (null == delta) return; 
            if (null == writer) return;

            using (var dataStream = new MemoryStream())
            using (var dataWriter = new BinaryWriter(dataStream))
            {
                // write
                dataWriter.Write(DeltaNeutralContractTag); // tag
                dataWriter.Write(FormatVersion);
                dataWriter.Write(delta.ConId);
                dataWriter.Write(delta.Delta);
                dataWriter.Write(delta.Price);

                LoadSave.Write(writer, dataStream);
            } 
        }

        /// <summary>
        /// Returns null when the reader is null or the record's first int32 is not ContractTag.
        /// Otherwise it builds a Contract from fields read in the exact order WriteContract writes
        /// them.
        /// </summary>
        public static IBApi.Contract ReadContract(BinaryReader reader)
        {
            if (null == reader) return null;

            // in-memory stream, useful for deseriaization
            using (var dataStream = new MemoryStream())
            using (var dataReader = new BinaryReader(dataStream))
            {
                // read member fields
                LoadSave.Read(reader, dataStream);
                // Rewinds the scratch stream so parsing starts at the first byte of the record
                // that LoadSave.Read filled in.
                dataStream.Position = 0;

                if (dataReader.ReadInt32() == ContractTag)
                {
                    dataReader.ReadInt32(); // format version
                    // Object initializer assignments run in source order, and that keeps these
                    // reads lined up with the write order. Reordering these lines would misread
                    // every later field.
                    var newcontract = new IBApi.Contract
                    {
                        ComboLegsDescrip = dataReader.ReadString(),
                        ConId = dataReader.ReadInt32(),
                        Currency = dataReader.ReadString(),
                        DeltaNeutralContract = IB.SerializationSupport.ReadDeltaNeutralContract(dataReader),
                        Exchange = dataReader.ReadString(),
                        IncludeExpired = dataReader.ReadBoolean(),
                        LastTradeDateOrContractMonth = dataReader.ReadString(),
                        LocalSymbol = dataReader.ReadString(),
                        Multiplier = dataReader.ReadString(),
                        PrimaryExch = dataReader.ReadString(),
                        Right = dataReader.ReadString(),
                        SecId = dataReader.ReadString(),
                        SecIdType = dataReader.ReadString(),
                        SecType = dataReader.ReadString(),
                        Strike = dataReader.ReadDouble(),
                        Symbol = dataReader.ReadString(),
                        TradingClass = dataReader.ReadString()
                    };
                    // The combo leg count follows TradingClass. A count of zero or below adds no
                    // legs.
                    int comboLegCount = dataReader.ReadInt32();
                    if (comboLegCount > 0)
                    {
                        if (newcontract.ComboLegs == null)
                            newcontract.ComboLegs = new List<IBApi.ComboLeg>();
                        for (int i = 0; i < comboLegCount; i++)
                        {
                            // Each leg is a nested record read from the contract's scratch stream.
                            // A leg whose tag does not match comes back null and is skipped, so a
                            // count of 3 with one bad tag gives a list of 2 legs.
                            var thisleg = ReadComboLeg(dataReader);
                            if (thisleg is IBApi.ComboLeg comboLeg)
                                newcontract.ComboLegs.Add(comboLeg);
                        }
                    }
                    return newcontract;
                }
            }
            return null;  
        }

        /// <summary>
        /// Reads one record through LoadSave.Read and returns a ComboLeg only when its tag is
        /// ComboLegTag. Otherwise it returns null.
        /// </summary>
        public static IBApi.ComboLeg ReadComboLeg(BinaryReader reader)
        {
            if (null == reader) return null;

            // in-memory stream, useful for deseriaization
            using (var dataStream = new MemoryStream())
            using (var dataReader = new BinaryReader(dataStream))
            {
                // read member fields
                LoadSave.Read(reader, dataStream);
                dataStream.Position = 0;

                if (dataReader.ReadInt32() == ComboLegTag)
                {
                    dataReader.ReadInt32(); // format version
                    // The field order matches WriteComboLeg: Action, ConId, DesignatedLocation,
                    // Exchange, ExemptCode, OpenClose, Ratio, ShortSaleSlot.
                    return new IBApi.ComboLeg
                    {
                        Action = dataReader.ReadString(),
                        ConId = dataReader.ReadInt32(),
                        DesignatedLocation = dataReader.ReadString(),
                        Exchange = dataReader.ReadString(),
                        ExemptCode = dataReader.ReadInt32(),
                        OpenClose = dataReader.ReadInt32(),
                        Ratio = dataReader.ReadInt32(),
                        ShortSaleSlot = dataReader.ReadInt32()
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same pattern as ReadComboLeg for a delta-neutral record. It returns null unless
        /// the tag is DeltaNeutralContractTag, then reads ConId, Delta and Price in the order they
        /// were written.
        /// </summary>
        public static IBApi.DeltaNeutralContract ReadDeltaNeutralContract(BinaryReader reader)
        {
            if (null == reader) return null;

            // in-memory stream, useful for deseriaization
            using (var dataStream = new MemoryStream())
            using (var dataReader = new BinaryReader(dataStream))
            {
                // read member fields
                LoadSave.Read(reader, dataStream);
                dataStream.Position = 0;

                if (dataReader.ReadInt32() == DeltaNeutralContractTag)
                {
                    dataReader.ReadInt32(); // format version
                    return new IBApi.DeltaNeutralContract
                    {
                        ConId = dataReader.ReadInt32(),
                        Delta = dataReader.ReadDouble(),
                        Price = dataReader.ReadDouble()
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the contract through gzip into fileName. It returns false for a null contract, a
        /// null or empty name, or any exception, which is logged.
        /// </summary>
        public static bool TrySaveToFile(this IBApi.Contract target, string fileName)
        {
            if (null == target) return false; // not suppose to be null!
            if (string.IsNullOrEmpty(fileName)) return false;
            try
            {
                // An existing file is deleted first, then FileMode.Create makes a new one.
                if (File.Exists(fileName))
                    File.Delete(fileName);

                // Disposal runs in order: writer, then compression stream, then file. GZipStream
                // with leaveOpen false also closes the file stream, and the gzip data is finished
                // when it is disposed.
                using (FileStream targetStream = new FileStream(fileName, FileMode.Create))
                using (GZipStream compressionStream = new GZipStream(targetStream, CompressionMode.Compress, false))
                using (var writer = new BinaryWriter(compressionStream))
                {
                    WriteContract(target, writer);
                }
            }
            catch (Exception e)
            {
                // return false
                zalneBex.Logger.DFIB.Error(e);
                // Any failure ends here, including one from File.Delete or from opening the file.
                // A partly written file may be left behind.
                return false;
            }
            // Reached only after the using blocks have been disposed without throwing.
            return true;
        }
    }
}
