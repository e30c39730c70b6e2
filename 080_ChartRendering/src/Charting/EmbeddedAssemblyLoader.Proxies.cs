/*
 * Static generic helpers that each perform a single member access on their argument: reading a
 * bar's Items, setting D2D antialiasing, positioning a stream, or formatting a double.
 */
using System;
using System.Collections;
using System.IO;
using System.Security;
using DevComponents.DotNetBar;
using unvell.D2DLib;

namespace Charting
{
	internal sealed partial class EmbeddedAssemblyLoader : IDisposable
	{
		#region Static Methods

		[SecuritySafeCritical]
		internal static SubItemsCollection GetSubItems<T0>(T0 bar, short key1, int key2) where T0 : Bar
		{
			CollectionBase items = bar.Items;
			// Returns null when Items is not a SubItemsCollection.
			return items as SubItemsCollection;
		}

		[SecuritySafeCritical]
		internal static void SetAntialias<T0>(T0 graphics, bool antialias, short key1, char key2) where T0 : D2DGraphics
		{
			graphics.Antialias = antialias;
		}

		[SecuritySafeCritical]
		internal static void SetStreamPosition<T0>(T0 stream, long position, int key1, short key2) where T0 : Stream
		{
			stream.Position = position;
		}

		[SecuritySafeCritical]
		internal static string FormatValue<T0>(ref double value, T0 format, int key1, short key2) where T0 : class
		{
			// A format that is not a string throws InvalidCastException; a null format gives
			// general formatting.
			return value.ToString((string)(object)format);
		}

		#endregion
	}
}
