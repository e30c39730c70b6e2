/*
 * Saves and restores a list of plan item snapshots as one binary block. Save builds the block in
 * memory (a marker, a format number, the item count, then each item) and passes the buffer to a
 * helper that writes it to the outer writer. Load gets the block back through another helper and
 * reads the fields in the same order, so both methods must change together.
 */
using galdaLio.Options;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace galdaLio.WhatIf
{
	public partial class WhatIfPlanSnapshots
	{
		public List<WhatIfPlanItemSnapshots> Items
		{
			get;
			set;
		}

		public WhatIfPlanSnapshots()
		{
			Items = new List<WhatIfPlanItemSnapshots>();
		}

		internal void Save(BinaryWriter writer)
		{
			if (writer == null)
			{
				return;
			}
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
				{
					// Marker that Load checks first; any other value makes Load return null.
					binaryWriter.Write(167822412);
					binaryWriter.Write(1);
					// A null or empty list is stored as count 0, which Load turns into an empty
					// Items list.
					if (Items != null && Items.Count >= 1)
					{
						binaryWriter.Write(Items.Count);
						foreach (WhatIfPlanItemSnapshots item in Items)
						{
							item.Serialize(binaryWriter);
						}
					}
					else
					{
						binaryWriter.Write(0);
					}
					UnderlyingFutureFendetix.WriteStreamData(writer, memoryStream, 570, 628);
				}
			}
		}

		internal static WhatIfPlanSnapshots Load(BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			using (MemoryStream input = new MemoryStream())
			{
				ChainSelection.ReadInto(reader, input, '\u0280', 682);
				// Rewinds the buffer so reading starts at the marker.
				input.Seek(0L, SeekOrigin.Begin);
				using (BinaryReader binaryReader = new BinaryReader(input))
				{
					if (binaryReader.ReadInt32() != 167822412)
					{
						return null;
					}
					// The format number is read only to move past it.
					binaryReader.ReadInt32();
					WhatIfPlanSnapshots whatIfPlanSnapshots = new WhatIfPlanSnapshots();
					if (whatIfPlanSnapshots.Items == null)
					{
						whatIfPlanSnapshots.Items = new List<WhatIfPlanItemSnapshots>();
					}
					int num = binaryReader.ReadInt32();
					if (num <= 0)
					{
						return whatIfPlanSnapshots;
					}
					for (int i = 0; i < num; i++)
					{
						WhatIfPlanItemSnapshots whatIfPlanItemSnapshots = WhatIfPlanItemSnapshots.Deserialize(binaryReader);
						// Items that fail to deserialize are skipped, so Items.Count can be lower
						// than the stored count.
						if (whatIfPlanItemSnapshots == null)
						{
							continue;
						}
						whatIfPlanSnapshots.Items.Add(whatIfPlanItemSnapshots);
					}
					return whatIfPlanSnapshots;
				}
			}
		}
	}
}
