/*
 * Abstract pair for writing BrokerOrderParameters to a BinaryWriter and reading them back from a
 * MemoryStream.
 */
using System.IO;
using Newtonsoft.Json;

namespace DataFeed
{
	public abstract class BrokerOrderParametersSerializer
	{
		public abstract void SaveBinaryWriter(BinaryWriter bw, BrokerOrderParameters s);

		public abstract BrokerOrderParameters ReadBinaryReader(MemoryStream ms);
	}
}
