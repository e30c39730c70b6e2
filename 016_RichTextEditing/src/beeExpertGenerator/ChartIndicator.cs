using PrinoTec.EasyScript;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace beeExpertGenerator
{
    public partial class ChartIndicator
    {
        // Properties
		public brameDor.ScriptedIndicator Script { get; set; }
        public string GroupName { get; set; }
        public Dictionary<string, string> SeriesNames { get; set; }
        public int Panel { get; set; }

        // Constructors
        public ChartIndicator()
        {
            Script = null;
            GroupName = string.Empty;
            SeriesNames = new Dictionary<string, string>();
            Panel = 0;
		}

        public ChartIndicator(ChartIndicator rhs)
        {
            Script = null;
            GroupName = string.Empty;
            SeriesNames = new Dictionary<string, string>();
            Panel = 0;

            if (rhs != null)
            {
                Script = new brameDor.ScriptedIndicator(rhs.Script);
                GroupName = rhs.GroupName;
                SeriesNames = new Dictionary<string, string>(rhs.SeriesNames);
                Panel = rhs.Panel;
            }
        }

        // Methods
		public override string ToString()
        {
            if (!string.IsNullOrEmpty(GroupName))
                return GroupName;

            Array names = SeriesNames.Keys.ToArray();
            if (names != null && ((string[])names).Length > 0)
                return ((string[])names)[0];
        
		    return base.ToString();
        }

		internal void Serialize(BinaryWriter writer)
		{
		    if (writer == null)
		        return;
				
			using (MemoryStream ms = new MemoryStream())
			{
				using (BinaryWriter w = new BinaryWriter(ms))
				{
					w.Write(245317848);		// structure id
					w.Write(1);		// structure version

					if (string.IsNullOrEmpty(GroupName))
		                GroupName = string.Empty;

                    brameDor.SerializationSupport.Write(w, Script);
					w.Write(GroupName);

					calneVo.LoadSave.WriteObject(w, SeriesNames);
					
					w.Write(Panel);
					w.Flush();

					calneVo.LoadSave.Write(writer, ms);
				}
			}
		}

		internal static ChartIndicator Deserialize(BinaryReader reader)
		{
		    if (reader == null)
		        return null;

			using (MemoryStream ms = new MemoryStream())
			{
				// copy reader content to a memory stream
				calneVo.LoadSave.Read(reader, ms);
				ms.Seek(0, SeekOrigin.Begin);
					
				using (BinaryReader r = new BinaryReader(ms))
				{
					if (r.ReadInt32() != 245317848)   // structure id
						return null;

					#if (DEBUG)
					int structVersion = r.ReadInt32();  // structure version
					#else
					r.ReadInt32();                      // structure version
					#endif

 					ChartIndicator item = new ChartIndicator()
					{
						Script = brameDor.SerializationSupport.ReadScriptedIndicator(r),
						GroupName = r.ReadString(),
						SeriesNames = calneVo.LoadSave.ReadObject<Dictionary<string, string>>(r),
						Panel = r.ReadInt32()
					};

					if (item.SeriesNames == null)
						item.SeriesNames = new Dictionary<string, string>();
					
					return item;
				}
			}
		}
	}
}
