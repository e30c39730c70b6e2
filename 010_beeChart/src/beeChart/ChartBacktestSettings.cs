/*
 * Holds a named backtest setup: a string key/value parameter map plus a StrategySettings object,
 * with the name kept in a ThreadSafeObject. It can be copied, shown as text, and saved to and
 * loaded from a binary stream. SaveBinaryWriter writes a tag and a version into a memory buffer,
 * fills the buffer through SaveBinaryWriterBase, then hands it to LoadSave.Write. ReadBinaryReader
 * gets the buffer back through LoadSave.Read and checks the tag before ReadBinaryReaderBase reads
 * the fields, so both Base methods must keep the same field order.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Collections.Concurrent;
using DataFeed;
using brameDor;
// using StockChartDX; (080_ChartRendering: nothing in this file uses it)

using calneVo;

namespace beeChart
{
	public class ChartBacktestSettings
	{
		#region Properties and Fields
		
		public string				Name {
			get { return m_name.Value; }
			set { m_name.Value = value; }
		}
		
		public ConcurrentDictionary<string, string>	Parameters;
		
		public StrategySettings		Settings;
		
		private ThreadSafeObject<string>			m_name;
		
		private const int			SerializationTag		= 71368031;
		private const int			SerializationVersion	= 1;
		
		#endregion
		#region Constructors and Destructors
		
		public ChartBacktestSettings()
		{
			m_name		= new ThreadSafeObject<string>(string.Empty);
			Settings	= new StrategySettings();
			Parameters	= new ConcurrentDictionary<string, string>();
		}
		
		/// <summary>
		/// A null source leaves the empty defaults set above, and Settings is copied through the
		/// StrategySettings copy constructor.
		/// </summary>
		public ChartBacktestSettings(ChartBacktestSettings rhs)
		{
			m_name		= new ThreadSafeObject<string>(string.Empty);
			Settings	= new StrategySettings();
			Parameters	= new ConcurrentDictionary<string, string>();
			if (rhs == null) {
				return;
			}
			Name = rhs.Name;
			Parameters.Clear();
			foreach (var v in rhs.Parameters) {
				Parameters.AddOrUpdate(v.Key, v.Value, (o, n) => { return v.Value; });
			}
			Settings		= new StrategySettings(rhs.Settings);
		}
		
		#endregion
		#region Methods
		
		public override string ToString()
		{
			var sb = new StringBuilder();
			sb.AppendFormat("{0}", Name);
			foreach (var v in Parameters) {
				sb.AppendFormat(" {0}={1}", v.Key, v.Value);
			}
			sb.AppendFormat(" {0}", Settings);
			return sb.ToString();
		}
		
		internal virtual void SaveBinaryWriter(BinaryWriter b) {
			if (b == null) {
				return;
			}
			using (var ms = new MemoryStream()) {
				using (var bw = new BinaryWriter(ms)) {
					bw.Write(SerializationTag);
					bw.Write(SerializationVersion);
					SaveBinaryWriterBase(bw);
					LoadSave.Write(b, ms);
				}
			}
		}
		
		/// <summary>
		/// Returns null when the reader is null or the first int does not equal SerializationTag.
		/// </summary>
		internal static ChartBacktestSettings ReadBinaryReader(BinaryReader b) {
			if (b == null) {
				return null;
			}
			using (var ms = new MemoryStream()) {
			    LoadSave.Read(b, ms);
				ms.Seek(0, SeekOrigin.Begin);
				using (var br = new BinaryReader(ms)) {
					if (br.ReadInt32() != SerializationTag) {
						return null;
					}
					// The version is read only to move past it and is not checked.
					br.ReadInt32();
					var cbs = new ChartBacktestSettings();
					ReadBinaryReaderBase(br, cbs);
					return cbs;
				}
			}
		}
		
		protected void SaveBinaryWriterBase(BinaryWriter b) {
			if (b == null) {
				return;
			}
			if (this.Name == null) {
				this.Name = string.Empty;
			}
			b.Write(this.Name);
			// The count comes before the pairs, and null keys or values are written as empty
			// strings, so the reader sees exactly that many ReadString pairs.
			var cbs = (Parameters == null) ? 0 : Parameters.Count;
			b.Write(cbs);
			if (cbs > 0) {
				foreach (var v in Parameters) {
					var key		= v.Key;
					var value	= v.Value;
					if (key == null) key = string.Empty;
					if (value == null) value = string.Empty;
					b.Write(key);
					b.Write(value);
				}
			}
			LoadSave.Write(b, Settings);
		}
		
		protected static void ReadBinaryReaderBase(BinaryReader b, ChartBacktestSettings cbs) {
			if (b == null) {
				return;
			}
			if (cbs == null) {
				return;
			}
			cbs.Name = b.ReadString();
			var cnt = b.ReadInt32();
			for (var i = 0; i < cnt; i++) {
				var key		= b.ReadString();
				var value	= b.ReadString();
				// If a key appears twice, the later value wins.
				cbs.Parameters.AddOrUpdate(key, value, (o, n) => { return value; });
			}
			cbs.Settings	= LoadSave.ReadStrategySettings(b);
		}
		
		#endregion
	}
	
	
}
