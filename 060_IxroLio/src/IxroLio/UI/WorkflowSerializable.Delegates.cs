using System.IO;

namespace IxroLio.UI
{
	public abstract partial class WorkflowSerializable
	{
		/// <summary>
		/// Reads one object from a stream of its saved bytes; returns null when the bytes are not its kind.
		/// </summary>
		public delegate WorkflowSerializable ReadBinaryReaderDelegate(MemoryStream ms);
	}
}
