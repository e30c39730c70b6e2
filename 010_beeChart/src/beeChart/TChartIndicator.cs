/*
 * Models a chart indicator as a script, group name, string map keyed by series name and panel
 * index, with a copy constructor, a display name and binary persistence. SaveBinaryWriter writes a
 * magic number, version, script, group name, map and panel into its own memory buffer and passes
 * that buffer to LoadSave.Write, and ReadBinaryReader gets a buffer back through LoadSave.Read and
 * reads the same fields in the same order.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using brameDor;
using calneVo;

namespace beeChart
{
	public class TChartIndicator
	{
		public string groupName			= string.Empty;
		public ScriptedIndicator script	= null;
		public Dictionary<string, string> seriesNames	= new Dictionary<string, string>();
		public int panel = 0;

		/// <summary>
		/// Written first in every record; ReadBinaryReader returns null when the first Int32
		/// differs.
		/// </summary>
		private const int MAGIC_NUMBER = 245317849;
		/// <summary>
		/// Written after the magic number; the reader reads this value and discards it.
		/// </summary>
		private const int BINARYWRITER_VERSION = 1;
		
		public TChartIndicator() { }

		public TChartIndicator(TChartIndicator rhs)
		{
			// A null source leaves every field at its default.
			if (rhs == null)
				return;

			script			= new ScriptedIndicator( rhs.script );

			groupName		= rhs.groupName;
			seriesNames		= new Dictionary<string, string>(rhs.seriesNames);
			panel			= rhs.panel;
		}
		
		/// <summary>
		/// Replaces a null map with an empty one so ToString and later saves can enumerate its
		/// keys.
		/// </summary>
		private void ProtoAfterDeserialization()
		{
			if (seriesNames == null)
				seriesNames = new Dictionary<string, string>();
		}
		

		public override string ToString() 
		{
			if (!string.IsNullOrEmpty(groupName)) return groupName;

			// With no group name, the first key in the dictionary's enumeration order names the
			// indicator.
			string[] names = System.Linq.Enumerable.ToArray<string>(seriesNames.Keys);
			if (names.Length > 0) 
			{
				return names[0];
			}
			
			return base.ToString();
		}

		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;

			using (MemoryStream ms = new MemoryStream())
			{
				using (BinaryWriter indW= new BinaryWriter(ms))
				{
					indW.Write(MAGIC_NUMBER);
					
					indW.Write(BINARYWRITER_VERSION);

					// BinaryWriter.Write(string) throws on null, so a null group name is stored as
					// empty.
					if ( string.IsNullOrEmpty(groupName) )
						groupName = string.Empty;
			
					indW	.Write(script);
					indW	.Write(groupName);

					LoadSave.WriteObject( indW, seriesNames );
					indW.Write( panel );
					
					// finishing writing. Put into BinaryWriter stream
					LoadSave.Write(bw, ms);	
				}
			}
		}
		
		
		internal static TChartIndicator ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return default(TChartIndicator);

			using (MemoryStream ms = new MemoryStream())
			{
				// reads ms from BinaryReader stream.
				LoadSave.Read(br, ms);
					
				// set position as 0 to prepare to read true position.
				ms.Seek(0, SeekOrigin.Begin);
				
				using (BinaryReader indr = new BinaryReader(ms))
				{
					if (indr.ReadInt32() != MAGIC_NUMBER)
						return default(TChartIndicator);
						
					// The version value is skipped, so every record is read with the same field
					// layout.
					indr.ReadInt32();
					
					TChartIndicator ind = new TChartIndicator
					{
						script		= indr.ReadScriptedIndicator(),
						groupName	= indr.ReadString(),
						seriesNames	= LoadSave.ReadObject<Dictionary<string, string>>(indr),
						panel		= indr.ReadInt32()
					};
						
					// Test Hooking Proto routine.
					ind.ProtoAfterDeserialization();
							
					return ind;
				}					
			}
		}
	}

}
