/*
 * Serializes an IBApi Contract, its combo legs and its delta-neutral contract to a binary format
 * and reads them back, and can save a contract to a gzip-compressed file. Each Write method first
 * writes a fixed int key, a version of 1 and its fields into its own MemoryStream, then passes
 * that buffer to LoadSave.Write on the caller's writer. Each Read method pulls one block back
 * through LoadSave.GetStreamFromBinary and returns null if the key differs. The nested parts are
 * written and read through SerializationSupport calls in the middle of the contract record, and
 * readers must consume fields in the exact order the writers emit them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using calneVo;
using zalneBex;
using IB;
using IBApi;

namespace SymbolGrid
{
    /// <summary>
    /// Extension and static methods on the IBApi types that hold no state of their own, so each
    /// read only has to match an earlier write of the same kind.
    /// </summary>
    internal static class ContractSerializer
    {

        #region Contract
        /// <summary>
        /// Returns without writing anything when either the contract or the writer is null, and the
        /// void return gives the caller no sign that this happened.
        /// </summary>
        public static void WriteContract(this Contract contract, BinaryWriter output)
        {
            if (contract == null)
                return;

            if (output == null)
            {
                return;
            }

            // Fields go into a separate buffer first, so the whole record reaches the output as
            // one block through LoadSave.Write, and the readers pull it back out as a unit.
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter Writer = new BinaryWriter(ms))
                {
                    // The key lets ReadContract return null for a block of another kind. The
                    // version is written, but the reader only skips past it.
                    Writer.Write(500748970); //key
                    Writer.Write(0x1);        //version

                    // BinaryWriter.Write(string) throws on null, so each null string is replaced
                    // with string.Empty before writing. This changes the caller's contract in
                    // place, and a contract read back has empty strings where it had nulls.
                    if (string.IsNullOrEmpty(contract.ComboLegsDescription))
                        contract.ComboLegsDescription = string.Empty;
                    if (string.IsNullOrEmpty(contract.Currency))
                        contract.Currency = string.Empty;
                    if (string.IsNullOrEmpty(contract.Exchange))
                        contract.Exchange = string.Empty;
                    if (string.IsNullOrEmpty(contract.LastTradeDateOrContractMonth))
                        contract.LastTradeDateOrContractMonth = string.Empty;
                    if (string.IsNullOrEmpty(contract.LocalSymbol))
                        contract.LocalSymbol = string.Empty;
                    if (string.IsNullOrEmpty(contract.Multiplier))
                        contract.Multiplier = string.Empty;
                    if (string.IsNullOrEmpty(contract.PrimaryExch))
                        contract.PrimaryExch = string.Empty;
                    if (string.IsNullOrEmpty(contract.Right))
                        contract.Right = string.Empty;
                    if (string.IsNullOrEmpty(contract.SecId))
                        contract.SecId = string.Empty;
                    if (string.IsNullOrEmpty(contract.SecIdType))
                        contract.SecIdType = string.Empty;
                    if (string.IsNullOrEmpty(contract.SecType))
                        contract.SecType = string.Empty;
                    if (string.IsNullOrEmpty(contract.Symbol))
                        contract.Symbol = string.Empty;
                    if (string.IsNullOrEmpty(contract.TradingClass))
                        contract.TradingClass = string.Empty;

                    // This field order is the wire format. ReadContract reads the same fields in
                    // the same order, so adding, removing or moving one here needs the same change
                    // there, or every later field is misread.
                    Writer.Write(contract.ComboLegsDescription);
                    Writer.Write(contract.ConId);
                    Writer.Write(contract.Currency);
                    // The delta-neutral part sits between Currency and Exchange as a nested record
                    // written through SerializationSupport.
                    SerializationSupport.Write(Writer, contract.DeltaNeutralContract);
                    Writer.Write(contract.Exchange);
                    Writer.Write(contract.IncludeExpired);
                    Writer.Write(contract.LastTradeDateOrContractMonth);
                    Writer.Write(contract.LocalSymbol);
                    Writer.Write(contract.Multiplier);
                    Writer.Write(contract.PrimaryExch);
                    Writer.Write(contract.Right);
                    Writer.Write(contract.SecId);
                    Writer.Write(contract.SecIdType);
                    Writer.Write(contract.SecType);
                    Writer.Write(contract.Strike);
                    Writer.Write(contract.Symbol);
                    Writer.Write(contract.TradingClass);

                    // A null ComboLegs list is written as a count of 0. For example, a contract
                    // with no legs writes a single 0 and no leg records.
                    int count = 0;
                    if (contract.ComboLegs != null)
                        count = contract.ComboLegs.Count;
                    Writer.Write(count);
                    if (count > 0)
                        for (int i = 0; i < count; i++)
                        {
                            SerializationSupport.Write(Writer, contract.ComboLegs[i]);
                        }
                    // Called inside the using blocks, while the buffer still holds the complete
                    // record.
                    LoadSave.Write(output, ms);
                }
            }
        }

        /// <summary>
        /// Uses the same layout as WriteContract: the key, version 1, then the leg's fields. Null
        /// or empty strings on the leg are set to string.Empty in place.
        /// </summary>
        public static void WriteComboLeg(this ComboLeg leg, BinaryWriter output)
        {
            if (leg == null)
                return;

            if (output == null)
            {
                return;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter Writer = new BinaryWriter(ms))
                {
                    Writer.Write(852304384); //key
                    Writer.Write(0x1);        //version
                    if (string.IsNullOrEmpty(leg.Action))
                        leg.Action = string.Empty;
                    if (string.IsNullOrEmpty(leg.DesignatedLocation))
                        leg.DesignatedLocation = string.Empty;
                    if (string.IsNullOrEmpty(leg.Exchange))
                        leg.Exchange = string.Empty;
                    // Must match ReadComboLeg: three strings and ConId in this order, then
                    // ExemptCode, OpenClose, Ratio and ShortSaleSlot, which are read back as ints.
                    Writer.Write(leg.Action);
                    Writer.Write(leg.ConId);
                    Writer.Write(leg.DesignatedLocation);
                    Writer.Write(leg.Exchange);
                    Writer.Write(leg.ExemptCode);
                    Writer.Write(leg.OpenClose);
                    Writer.Write(leg.Ratio);
                    Writer.Write(leg.ShortSaleSlot);
                    LoadSave.Write(output, ms);
                }
            }
        }

        /// <summary>
        /// Has no string fields, so nothing needs replacing. It writes ConId, then Delta and Price.
        /// </summary>
        public static void WriteDeltaNeutralContract(this DeltaNeutralContract deltaNeutral, BinaryWriter output)
        {
            if (deltaNeutral == null)
                return;

            if (output == null)
            {
                return;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter Writer = new BinaryWriter(ms))
                {
                    Writer.Write(853656586); //key
                    Writer.Write(0x1);        //version
                    Writer.Write(deltaNeutral.ConId);
                    Writer.Write(deltaNeutral.Delta);
                    Writer.Write(deltaNeutral.Price);

                    LoadSave.Write(output, ms);
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or a block whose key doesn't match. Otherwise it builds a
        /// new Contract from the fields in write order.
        /// </summary>
        public static Contract ReadContract(BinaryReader input)
        {
            if (input == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.GetStreamFromBinary(input, ms);
                // Rewinds to the start so reading begins at the key, wherever filling the buffer
                // left the position.
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader Reader = new BinaryReader(ms))
                {
                    if (Reader.ReadInt32() != 500748970)
                        return null;
                    // The stored version is read only to move past it, and any value is accepted.
                    Reader.ReadInt32();        //version
                    Contract Add = new Contract();
                    Add.ComboLegsDescription = Reader.ReadString();
                    Add.ConId = Reader.ReadInt32();
                    Add.Currency = Reader.ReadString();
                    Add.DeltaNeutralContract = SerializationSupport.ReadDeltaNeutralContract(Reader);
                    Add.Exchange = Reader.ReadString();
                    Add.IncludeExpired = Reader.ReadBoolean();
                    Add.LastTradeDateOrContractMonth = Reader.ReadString();
                    Add.LocalSymbol = Reader.ReadString();
                    Add.Multiplier = Reader.ReadString();
                    Add.PrimaryExch = Reader.ReadString();
                    Add.Right = Reader.ReadString();
                    Add.SecId = Reader.ReadString();
                    Add.SecIdType = Reader.ReadString();
                    Add.SecType = Reader.ReadString();
                    Add.Strike = Reader.ReadDouble();
                    Add.Symbol = Reader.ReadString();
                    Add.TradingClass = Reader.ReadString();
                    // Legs that come back null are skipped. For example, with Count 3 and one null
                    // leg, the list holds 2. With Count 0 or less, no list is created and no legs
                    // are read.
                    int Count = Reader.ReadInt32();
                    if (Count > 0)
                    {
                        if (Add.ComboLegs == null)
                            Add.ComboLegs = new List<ComboLeg>();
                        for (int i = 0; i < Count; i++)
                        {
                            ComboLeg Leg = SerializationSupport.ReadComboLeg(Reader);
                            if (Leg != null)
                                Add.ComboLegs.Add(Leg);
                        }
                    }
                    return Add;
                }
            }
        }


        /// <summary>
        /// Reads a leg block written by WriteComboLeg. It returns null for a null reader or a wrong
        /// key, and otherwise returns a new ComboLeg.
        /// </summary>
        public static ComboLeg ReadComboLeg(BinaryReader input)
        {
            if (input == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.GetStreamFromBinary(input, ms);
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader Reader = new BinaryReader(ms))
                {
                    if (Reader.ReadInt32() != 852304384)
                        return null;
                    Reader.ReadInt32();        //version
                    // Integers follow the write order: ConId after Action, then ExemptCode,
                    // OpenClose, Ratio and ShortSaleSlot after the two strings.
                    ComboLeg Add = new ComboLeg();
                    Add.Action = Reader.ReadString();
                    Add.ConId = Reader.ReadInt32();
                    Add.DesignatedLocation = Reader.ReadString();
                    Add.Exchange = Reader.ReadString();
                    Add.ExemptCode = Reader.ReadInt32();
                    Add.OpenClose = Reader.ReadInt32();
                    Add.Ratio = Reader.ReadInt32();
                    Add.ShortSaleSlot = Reader.ReadInt32();
                    return Add;
                }
            }
        }

        /// <summary>
        /// Mirrors WriteDeltaNeutralContract. It checks the key, skips the version, then reads
        /// ConId, Delta and Price.
        /// </summary>
        public static DeltaNeutralContract ReadDeltaNeutralContract(BinaryReader input)
        {
            if (input == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.GetStreamFromBinary(input, ms);
                ms.Seek(0, SeekOrigin.Begin);
                using (BinaryReader Reader = new BinaryReader(ms))
                {
                    if (Reader.ReadInt32() != 853656586)
                        return null;
                    Reader.ReadInt32();        //version
                    DeltaNeutralContract Add = new DeltaNeutralContract();
                    Add.ConId = Reader.ReadInt32();
                    Add.Delta = Reader.ReadDouble();
                    Add.Price = Reader.ReadDouble();
                    return Add;
                }
            }
        }

        /// <summary>
        /// Returns false for a null contract or an empty file name, and also when any file or write
        /// step throws, after logging the exception. A return of true means the streams were closed
        /// without an exception.
        /// </summary>
        public static bool SaveContractToFile(this Contract SymbolToSave, string FileName)
        {
            if (SymbolToSave == null)
                return false;
            if (string.IsNullOrEmpty(FileName))
                return false;
            try
            {
                // Any existing file is deleted first, so a failure after this point leaves no old
                // copy behind.
                if (File.Exists(FileName))
                    File.Delete(FileName);
                using (FileStream fs = new FileStream(FileName, FileMode.Create))
                {
                    // The record is gzip-compressed, so a reader of this file must decompress with
                    // GZipStream before ReadContract can parse it. The nested usings dispose from
                    // the inside out, which flushes the writer and finishes the gzip data before
                    // the file closes.
                    using (GZipStream gs = new GZipStream(fs, CompressionMode.Compress, false))
                    {
                        using (BinaryWriter Writer = new BinaryWriter(gs))
                        {
                            WriteContract(SymbolToSave, Writer);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Groups references to one set of UI controls: a panel, two table layouts, two tab panels,
        /// a status label and a symbol combo box. The constructor assigns none of them, so each
        /// stays null until set from outside.
        /// </summary>
        internal sealed class ControlPanels
        {
            internal DevComponents.DotNetBar.PanelEx MainPanel;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel FirstTabPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel SecondTabPanel;
            internal beeUI.beeTableLayoutPanel ButtonLayoutPanel;
            internal System.Windows.Forms.Label StatusLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SymbolComboBox;

            internal ControlPanels()
            {
            }
        }
    }
}
