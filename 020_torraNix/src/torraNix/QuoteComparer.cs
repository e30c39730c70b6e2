/*
 * Orders Quote objects for IComparer-based sorts. Each call compares the timeframe string given to
 * the constructor with a decoded constant. When they differ, quotes are ordered by date alone.
 * When they match, quotes are ordered by date and then by QTime. The remaining static members are
 * thin wrappers over WaitHandle, Visual Basic operator and file-number calls, XmlNode and Stream;
 * their key arguments do not affect the result.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Xml;
using Helpers;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace torraNix
{
	// Defines a class that implements the IComparer interface.
	// Provides the default implementation for sorting Quote objects.
	public class QuoteComparer : IComparer
	{
	    [StructLayout(LayoutKind.Auto)]
	    internal struct TimeframeHolder
	    {
	        internal string Value;
	    }

	    private TimeframeHolder timeframeHolder;

		/// <summary>
		/// The as-cast cannot fail for a string argument, so a null timeframe is simply stored as
		/// null.
		/// </summary>
		public QuoteComparer( string timeframe )
		{
            QuoteComparer x = this;
            IComparable f = timeframe;
            x.timeframeHolder.Value = (object)f as string;
		}

		#region Compare methods

		// Compares two Quote instances by date, and for the matching timeframe also by time.
		// If the parameters are reversed, their sort order is reversed.
		public int Compare( object x, object y )
		{
		    // If an element is not a Quote, these casts throw InvalidCastException and the sort
		    // fails.
		    Quote first = (Quote)x;
		    Quote second = (Quote)y;
		    if (Converter.CompareText<string, string>(timeframeHolder.Value, Quote.DecodeString(null, 2060288115, 2), false, 764, 732) != 0)
		    {
		        return DateTime.Compare(first.QDate, second.QDate);
		    }

		    // The date comparison is computed a second time to produce the value that is returned
		    // when the dates differ.
		    if (QuoteRecord.CompareDates(first.QDate, second.QDate, 'ǫ', 'ƣ') != 0)
		    {
		        return QuoteRecord.CompareDates(first.QDate, second.QDate, '\u0092', 'Ú');
		    }

		    // Only quotes with matching dates reach here, and the tie is broken by QTime widened
		    // to decimal.
		    return StockHelpers.CompareDecimals(new decimal(first.QTime), new decimal(second.QTime), 147, 133);
		}
		#endregion

		[SecuritySafeCritical]
		static QuoteComparer()
		{
		    QuoteRecord.EnsureResolverAttached();
		}

		[SecuritySafeCritical]
		internal static bool WaitForHandle<THandle>(THandle handle, short keyA, short keyB) where THandle : WaitHandle
		{
		    // WaitOne with no timeout blocks until the handle is signalled.
		    return handle.WaitOne();
		}

		[SecuritySafeCritical]
		internal static object CombineObjects<TRight, TLeft>(TLeft left, TRight right, int keyA, int keyB)
		{
		    // Operators.OrObject is late-bound: it does a logical Or on booleans and a bitwise Or
		    // on integers.
		    return Operators.OrObject(left, right);
		}

		[SecuritySafeCritical]
		internal static int AcquireFreeFile(short keyA, short keyB)
		{
		    // FreeFile returns the next file number not in use, for FileOpen.
		    return FileSystem.FreeFile();
		}

		[SecuritySafeCritical]
		internal static XmlNode InsertXmlNodeBefore<TNew, TParent, TRef>(TParent parent, TNew newChild, TRef refChild, int keyA, short keyB)
		    where TNew : XmlNode
		    where TParent : XmlNode
		    where TRef : XmlNode
		{
		    // If refChild is null, InsertBefore appends newChild at the end of the parent's
		    // children.
		    return parent.InsertBefore(newChild, refChild);
		}

		[SecuritySafeCritical]
		internal static int ReadStreamBytes<TStream>(TStream stream, byte[] buffer, int offset, int count, int keyA, short keyB) where TStream : Stream
		{
		    // Read may return fewer bytes than count, and returns 0 at the end of the stream.
		    return stream.Read(buffer, offset, count);
		}
	}
}
