/*
 * Persists alert identifications, each a script name plus a string-to-string parameter map, to a
 * gzip-compressed file and reads them back. Each record, and the list as a whole, is first written
 * into its own memory buffer that starts with a magic number and a version; that buffer is then
 * passed with the outer writer to Candlestick.WriteToStream. Reading fills a memory buffer through
 * Variable.ReadFromStream, checks the magic number and skips the version. The list stores a count
 * and then each item through SerializationSupport. If the compressed read throws, LoadFromFile
 * retries the file as a BinaryFormatter stream, with a nested binder limiting which types it may
 * bind.
 */
using System; 
using System.Collections.Generic; 
using System.IO; 
using System.IO.Compression; 
using System.Linq; 
using System.Runtime.Serialization; 
using System.Text; 
using calneVo; 
using zalneBex; 

namespace PrinoTec.EasyScript 
{
	/// <summary> 
	/// Descrive i dati a corredo di un alert 
	/// </summary>
	[Serializable]
	public class AlertIdentification 
	{
		/// <summary>
		/// Written first in each record buffer; ReadBinaryReader returns null when the first Int32
		/// it reads differs from this value.
		/// </summary>
		private const int MAGIC_NUMBER = 94941039;
		/// <summary>
		/// Written after the magic number; the reader reads this Int32 and discards it, so nothing
		/// branches on the version.
		/// </summary>
		private const int BINARYWRITER_VERSION = 1;

		#region Deserialization 
		/// <summary>
		/// Puts back an empty map when reading produced a null Parameters, so ToString and later
		/// saves can enumerate it; ReadBinaryReader calls it after building the instance.
		/// </summary>
		private void ProtoAfterDeserialization() { if (Parameters is null) {  
			Parameters = new Dictionary<string, string>(); } } 
		#endregion 

		#region Properties 
		/// <summary> 
		/// Il nome dello script che ha generato l'alert
		/// </summary>
		public string ScriptName { get; set; } 

		/// <summary> 
		/// I parametri dello script che ha generato l'alert 
		/// </summary>
		public Dictionary<string, string> Parameters = new Dictionary<string, string>();
		#endregion 

		/// <summary> 
		/// Gets the string representation of this instance. 
		/// </summary>
		public override string ToString() {

			// Only values are kept and keys are dropped: ScriptName "S" with {a=1, b=2} gives
			// "S(1, 2)" in dictionary enumeration order, and an empty map gives "S()".
			var parameters = new List<string>();
			foreach (var keyValue in Parameters)
				parameters.Add(keyValue.Value);

			var stringBuilder = new StringBuilder();
			stringBuilder.Append(ScriptName + "(");
			if (parameters.Count > 0)
				stringBuilder.Append(parameters.StringListJoin(", "));

			stringBuilder.Append(")");
			return stringBuilder.ToString();
		} 

		/// <summary> 
		/// Salva in un binary writer 
		/// </summary> 
		internal void SaveBinaryWriter(BinaryWriter bw) { if (bw == null) return; 
		// The record is built in a separate buffer so the whole block goes to
		// Candlestick.WriteToStream in one call; a null bw writes nothing at all.
		var memoryStream = new MemoryStream(); 
		try { var binaryWriter = new BinaryWriter(memoryStream); 
		try { binaryWriter.Write(MAGIC_NUMBER); binaryWriter.Write(BINARYWRITER_VERSION); 
		// A null name is replaced by an empty string on the instance itself, because
		// BinaryWriter.Write(string) throws on null.
		if (string.IsNullOrEmpty(ScriptName)) { ScriptName = string.Empty; } binaryWriter.Write(ScriptName); binaryWriter.WriteObject(Parameters); 
		Candlestick.WriteToStream(bw, memoryStream, 'ɲ', 'ȇ'); } finally { binaryWriter?.Dispose(); } } finally { memoryStream?.Dispose(); } } 

		/// <summary> 
		/// Legge dal binary reader 
		/// </summary> 
		internal static AlertIdentification ReadBinaryReader(BinaryReader br) { if (br == null) return null; 
		var memoryStream = new MemoryStream(); 
		// The buffer is filled from br and must be rewound before it can be parsed.
		try { Variable.ReadFromStream(br, memoryStream, 901, 993); 
		memoryStream.Seek(0, SeekOrigin.Begin); 
		var binaryReader = new BinaryReader(memoryStream); 
		// The second Int32 is the version, read only to move past it.
		try { if (binaryReader.ReadInt32() != MAGIC_NUMBER) { return null; } binaryReader.ReadInt32(); 
		// The read order mirrors SaveBinaryWriter: the name first, then the map through
		// ReadObject.
		var identification = new AlertIdentification { ScriptName = binaryReader.ReadString(), Parameters = binaryReader.ReadObject<Dictionary<string, string>>() }; 
		identification.ProtoAfterDeserialization(); 
		return identification; } finally { binaryReader?.Dispose(); } } finally { memoryStream?.Dispose(); } } 
	} 

	/// <summary> 
	/// A list of <see cref="AlertIdentification"/> 
	/// </summary>
	[Serializable]
	public class AlertIdentificationList : List<AlertIdentification> 
	{
		/// <summary>
		/// A list-level magic number separate from the per-record one; a mismatch makes
		/// ReadBinaryReader return null rather than an empty list.
		/// </summary>
		private const int MAGIC_NUMBER = 748240161;
		private const int BINARYWRITER_VERSION = 1;

		#region Constructors 
		/// <summary> 
		/// Initializes a new instance of the <see cref="AlertIdentificationList"/> class.
		/// </summary>
		public AlertIdentificationList() { } 
		/// <summary> 
		/// Initializes a new instance of the <see cref="AlertIdentificationList"/> class.
		/// Based on <paramref name="items"/>
		/// </summary>
		public AlertIdentificationList(IEnumerable<AlertIdentification> items) : base(items) { } 
		/// <summary>
		/// Initializes a new instance of the <see cref="AlertIdentificationList"/> class.
		/// With the given <paramref name="capacity"/>
		/// </summary>
		public AlertIdentificationList(int capacity) : base(capacity) { } 
		#endregion 

		#region Public Methods 
		/// <summary> 
		/// Saves the given list in the file 
		/// </summary>
		public bool SaveToFile(string fileName) {if (string.IsNullOrEmpty(fileName))
                return false;

            // FileMode.Create overwrites an existing file; any exception while creating,
            // compressing or writing is logged and reported as false.
            try
            {
                using (var fs = new FileStream(fileName, FileMode.Create))
                {
                    using (var gzip = new GZipStream(fs, CompressionMode.Compress, false))
                    {
                        using (var bw = new BinaryWriter(gzip))
                        {
                            // Disposal runs from bw to gzip to fs, so the compressed data is
                            // flushed before the file closes.
                            SaveBinaryWriter(bw);
                        }
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                Logger.Main.Error(exc);
                return false;
            }} 

		/// <summary> 
		/// Loads a list from a file 
		/// </summary>
		public static AlertIdentificationList LoadFromFile(string fileName) {if (!File.Exists(fileName))
                return null;

            try
            {
                // A missing file returns null without logging; FileShare.ReadWrite lets the file
                // be opened while another handle is writing to it.
                using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var gzip = new GZipStream(fs, CompressionMode.Decompress, false))
                    {
                        using (var br = new BinaryReader(gzip))
                        {
                            // A magic-number mismatch returns null here and does not reach the
                            // fallback; only exceptions go to the catch.
                            return ReadBinaryReader(br);
                        }
                    }
                }

            }
            catch
            {
                try
                {
                    List<AlertIdentification> list;
                    // The fallback reopens the file without decompression; the cast accepts a
                    // List<AlertIdentification> or any subclass of it.
                    using (var stream = File.Open(fileName, FileMode.Open))
                        list = (List<AlertIdentification>)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new AlertIdentificationBinder() }.Deserialize(stream);

                    // A non-null result is copied into a new AlertIdentificationList.
                    if (list == null)
                        return null;
                    else
                        return new AlertIdentificationList(list);
                }
                catch (Exception exc)
                {
                    // When both paths fail, only the fallback's exception is logged.
                    Logger.Main.Error(exc);
                    return null;
                }
            }} 

		/// <summary> 
		/// Salva in un binary writer 
		/// </summary> 
		internal void SaveBinaryWriter(BinaryWriter bw) { if (bw == null) return; 
		var memoryStream = new MemoryStream(); 
		try { var binaryWriter = new BinaryWriter(memoryStream); 
		// The count is written even when it is zero, so an empty list reads back as an empty list.
		try { binaryWriter.Write(MAGIC_NUMBER); binaryWriter.Write(BINARYWRITER_VERSION); binaryWriter.Write(Count); 
		if (Count > 0) { foreach (var item in this) { SerializationSupport.Write(binaryWriter, item); } } Candlestick.WriteToStream(bw, memoryStream, 'm', '\u0018'); } finally { binaryWriter?.Dispose(); } } finally { memoryStream?.Dispose(); } } 

		/// <summary> 
		/// Legge dal binary reader 
		/// </summary> 
		internal static AlertIdentificationList ReadBinaryReader(BinaryReader br) { if (br == null) return null; 
		var memoryStream = new MemoryStream(); 
		try { Variable.ReadFromStream(br, memoryStream, 222, 186); 
		memoryStream.Seek(0, SeekOrigin.Begin); 
		var binaryReader = new BinaryReader(memoryStream); 
		try { if (binaryReader.ReadInt32() != MAGIC_NUMBER) { return null; } binaryReader.ReadInt32(); 
		var list = new AlertIdentificationList(); 
		var num = binaryReader.ReadInt32(); 
		// Items returned as null are skipped, so the result can hold fewer than num entries.
		for (var i = 0; i < num; i++) { var identification = SerializationSupport.ReadAlertIdentification(binaryReader); 
		if (identification == null) continue; list.Add(identification); } return list; } finally { binaryReader?.Dispose(); } } finally { memoryStream?.Dispose(); } }
		#endregion 

		/// <summary>
		/// Restricts the types accepted when reading files in the older format
		/// </summary>
		private sealed class AlertIdentificationBinder : SerializationBinder
		{
			/// <summary>
			/// Resolves the assembly-qualified name without throwing; an unresolved or rejected
			/// type raises SerializationException, which ends Deserialize and lands in
			/// LoadFromFile's inner catch.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				var type = Type.GetType(typeName + ", " + assemblyName, false);
				if (type != null && IsAllowed(type))
					return type;
				throw new SerializationException("Unexpected type in alert file: " + typeName);
			}

			/// <summary>
			/// Arrays are judged by their element type, and closed generics by their definition and
			/// every argument. Otherwise only string, types from this assembly, and
			/// System.Collections.Generic types from the core library pass. For example,
			/// List&lt;AlertIdentification&gt; passes, while Int32[] fails because Int32 lies in
			/// the System namespace.
			/// </summary>
			private static bool IsAllowed(Type type)
			{
				if (type.IsArray)
					return IsAllowed(type.GetElementType());
				if (type.IsGenericType && !type.IsGenericTypeDefinition)
					return IsAllowed(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed);
				return type == typeof(string)
					|| type.Assembly == typeof(AlertIdentification).Assembly
					|| (type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic");
			}
		}
	} // end class AlertIdentificationList 
} // end namespace
