/*
 * Turns search operators, sort directions and search phases into resource strings for display. It
 * also holds thin generic wrappers around file, transaction, reader, logger and security calls.
 * Each wrapper casts or constrains its first argument and passes it straight to the underlying
 * library member. There is no shared state, and no call depends on another.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Threading;

using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using DataFeed;
using IxroLio.Search.Engine.Resources;

namespace IxroLio.Search.Engine
{
	public static class Extensions
	{
		#region String Converters

		/// <summary>
		/// Maps each comparison operator to its localized text from the search resources.
		/// </summary>
		public static string GetString(this SearchOperator oper)
		{
			switch (oper)
			{
				case SearchOperator.LESS:
					return Resources.Search.LESS;
				case SearchOperator.LESS_EQUAL:
					return Resources.Search.LESS_EQUAL;
				case SearchOperator.EQUAL:
					return Resources.Search.EQUAL;
				case SearchOperator.GREATER_EQUAL:
					return Resources.Search.GREATER_EQUAL;
				case SearchOperator.GREATER:
					return Resources.Search.GREATER;
				case SearchOperator.DIFFERENT:
					return Resources.Search.DIFFERENT;
				// NO_FILTER has no symbol to show, so it yields an empty string, the same as any
				// value this switch does not list.
				case SearchOperator.NO_FILTER:
					return string.Empty;
				default:
					return string.Empty;
			}			
		}

		/// <summary>
		/// Any value other than ASCENDING or DESCENDING yields an empty string rather than
		/// throwing.
		/// </summary>
		public static string GetString(this SearchSortDirection direction)
		{
			if (direction == SearchSortDirection.ASCENDING) return Resources.Search.ASCENDING;
			else if (direction == SearchSortDirection.DESCENDING) return Resources.Search.DESCENDING;
			else return string.Empty;
		}

		/// <summary>
		/// Five phases have progress labels. Any other phase value yields an empty string.
		/// </summary>
		public static string GetString(this SearchPhase phase)
		{
			switch (phase)
			{
				case SearchPhase.DOWNLOAD_CHAIN:
					return Resources.Search.DOWNLOADING;

				case SearchPhase.UNDERLYING_REALTIME:
					return Resources.Search.UNDERLYING_REALTIME;

				case SearchPhase.UNDERLYING_PUT_CALL_PARITY:
					return Resources.Search.PARITY;

				case SearchPhase.CHAIN_REALTIME:
					return Resources.Search.CHAIN_REALTIME;

				case SearchPhase.SEARCH:
					return Resources.Search.SEARCHING;

				default:
					return string.Empty;
			}
		}


		#endregion


		/// <summary>
		/// The double cast through object compiles for any reference type, but it throws
		/// InvalidCastException at run time unless path is really a string.
		/// </summary>
		internal static bool FileExists<T0>(T0 path, short key, char check) where T0 : class
		{
			return File.Exists((string)(object)path);
		}

		internal static void Commit<T0>(T0 transaction, int key, char check) where T0 : DbTransaction
		{
			transaction.Commit();
		}

		internal static void AddElement<T0, T1>(T1 chain, T0 element, char check, short key) where T0 : OptionChainElement where T1 : OptionChain
		{
			chain.Add(element);
		}

		/// <summary>
		/// The cast through object succeeds only when Symbol's runtime value is a SymbolSelection,
		/// and throws InvalidCastException otherwise.
		/// </summary>
		internal static SymbolSelection GetSymbol<T0>(T0 security, int key, char check) where T0 : Security
		{
			return (SymbolSelection)(object)security.Symbol;
		}

		internal static void DeleteFile<T0>(T0 path, char key, int check) where T0 : class
		{
			File.Delete((string)(object)path);
		}

		internal static void DisposeSource<T0>(T0 source, short key, char check) where T0 : CancellationTokenSource
		{
			source.Dispose();
		}

		internal static char[] ToCharArray<T0>(T0 text, char key, int check) where T0 : class
		{
			Array chars = ((string)(object)text).ToCharArray();
			// A string's ToCharArray always returns a char array, so this as-cast does not produce
			// null.
			return (object)chars as char[];
		}

		internal static double GetDouble<T0>(T0 reader, int ordinal, char key, int check) where T0 : DbDataReader
		{
			return reader.GetDouble(ordinal);
		}

		/// <summary>
		/// InfoFormat gets the format string and exactly two arguments. As with the other wrappers,
		/// format must be a string at run time.
		/// </summary>
		internal static void LogInfo<T0, T1, T2, T3>(T1 logger, T2 format, T0 arg0, T3 arg1, char key, int check) where T1 : Logger where T2 : class
		{
			logger.InfoFormat((string)(object)format, arg0, arg1);
		}

		internal static double GetDelta<T0>(T0 security, int key, char check) where T0 : Security
		{
			return security.Delta;
		}

		/// <summary>
		/// A null result passes through the cast as null, but any other non-PlanningSettings object
		/// throws InvalidCastException.
		/// </summary>
		internal static PlanningSettings ReadPlanningSettings<T0>(T0 reader, short key, int check) where T0 : BinaryReader
		{
			object settings = PlanningSerializationSupport.ReadPlanningSettings(reader);
			return (PlanningSettings)settings;
		}

		/// <summary>
		/// The type is unconstrained, so a null reference here throws NullReferenceException
		/// instead of returning a hash.
		/// </summary>
		internal static int GetHashCodeOf<T0>(T0 value, short key, int check)
		{
			return value.GetHashCode();
		}

		internal static char ReadChar<T0>(T0 reader, int key, char check) where T0 : BinaryReader
		{
			return reader.ReadChar();
		}


		#region Nested Classes

		/// <summary>
		/// A mutable holder pairing a moneyness, a comparison operator and a number. New instances
		/// start with each enum's zero value and 0.0.
		/// </summary>
		internal sealed class MoneynessFilter
		{
			internal OptionMoneyness Moneyness;

			internal SearchOperator Operator;

			internal double Value;
		}
	}

	#endregion
}
