/*
 * Keeps a static registry of reader delegates that turn a stream into a WorkflowSerializable, and
 * gives each instance a dispose flag. ReadBinaryReader passes the reader and a memory buffer to a
 * helper, then offers the buffer to the delegates in registration order. It returns the first
 * WorkflowSerializable result, or null if no delegate yields one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IxroLio.UI.Controls;
using IxroLio.UI.Forms.Securities;
namespace IxroLio.UI
{
	public abstract partial class WorkflowSerializable : IDisposable
	{
/// <summary>
/// Null delegates and already registered delegates are ignored, so each delegate is tried at most
/// once per read.
/// </summary>
public static void AddReaderDelegate(ReadBinaryReaderDelegate readerDelegate)
		{
			if (readerDelegate != null)
			{
				if (!readerDelegates.Contains(readerDelegate))
				{
					readerDelegates.Add(readerDelegate);
				}
			}
		}

		public static WorkflowSerializable ReadBinaryReader(BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}

			MemoryStream buffer = new MemoryStream();
			try
			{
				frmSetSettlement.LoadFromStream<MemoryStream, BinaryReader>(reader, buffer, 'Q', 93);
				foreach (ReadBinaryReaderDelegate readerDelegate in readerDelegates)
				{
					if (null == readerDelegate)
					{
						continue;
					}

					// Each delegate gets its own copy rewound to the start, so a delegate that
					// reads or disposes its stream leaves the next one unaffected.
					using (MemoryStream copy = new MemoryStream())
					{
						buffer.Seek(0L, SeekOrigin.Begin);
						buffer.CopyTo(copy);
						copy.Seek(0L, SeekOrigin.Begin);

						Object result = readerDelegate.Invoke(copy);
						// Results of any other type, including null, fall through to the next
						// delegate.
						if (result is WorkflowSerializable)
						{
							return (WorkflowSerializable)result;
						}
					}
				}
			}
			finally
			{
				buffer.Dispose();
			}

			return null;
		}

        private CtlStrategyGreeksChart.ToggleState disposeState = new CtlStrategyGreeksChart.ToggleState();
		public abstract void SaveBinaryWriter(BinaryWriter writer);

		/// <summary>
		/// Only the first call sets the flag; later calls return at once.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposeState.IsEnabled == true)
			{
				return;
			}
			disposeState.IsEnabled = true;
		}

		public void Dispose()
		{
			Dispose(true);
		}
static WorkflowSerializable()
		{
			readerDelegates = new System.Collections.Generic.List<ReadBinaryReaderDelegate>();
		}

		protected WorkflowSerializable()
		{
		}

		private static readonly System.Collections.Generic.List<ReadBinaryReaderDelegate> readerDelegates;
	}
}
