/*
 * Describes one subscribed item by function, subscription count, key, selection, multi-leg symbol,
 * symbol and name, and gives it a full ordering. Equals and the operators go through CompareTo for
 * non-null left operands, and CompareTo checks the fields in a fixed order, stopping at the first
 * difference. GetHashCode hashes a joined string of the fields.
 */
using System.Text;
using System;

namespace DataFeed
{
	public class ConnectedItemInfo : IComparable
	{
		/// <summary>
		/// Adds the subscription count to a label for the function, so DOM with 3 subscriptions
		/// gives "Level II (3)". Functions without a case get an empty label, which gives " (3)".
		/// </summary>
		public string FunctionString
		{
			get
			{
				string value = "";
				switch (Function)
				{
					case ConnectedItemFunction.DOM:
						value = "Level II";
						break;
					case ConnectedItemFunction.REALTIME:
						value = "Realtime Data";
						break;
				}
				return value + " (" + NumSubscriptions + ")";
			}
		}

		public ConnectedItemFunction Function;

		public string Name = string.Empty;

		public string Symbol = string.Empty;

		public string Key = string.Empty;

		public int NumSubscriptions;

		public IDataFeed DataFeed;

		public SymbolSelection SymbolSelection;

		public MultiLegSymbol MultiLegSymbol;

		/// <summary>
		/// A null item sorts after any non-null one, so Compare(null, x) returns 1, and two nulls
		/// compare as 0.
		/// </summary>
		public static int Compare(ConnectedItemInfo infoA, ConnectedItemInfo infoB)
		{
			if (infoA == (object)infoB)
				return 0;

			if ((object)infoA == null)
				return 1;

			if ((object)infoB == null)
				return -1;

			return infoA.CompareTo(infoB);
		}

		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;

			if (obj == null)
				return false;

			return CompareTo(obj) == 0;
		}

		/// <summary>
		/// Joins the fields with '|' and hashes the joined string, and a null string or reference
		/// adds an empty segment.
		/// </summary>
		public override int GetHashCode()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(Function.ToString()).Append('|');
			stringBuilder.Append(NumSubscriptions.ToString()).Append('|');
			stringBuilder.Append(Key ?? string.Empty).Append('|');
			stringBuilder.Append(Symbol ?? string.Empty).Append('|');
			stringBuilder.Append(Name ?? string.Empty).Append('|');
			stringBuilder.Append((DataFeed != null) ? DataFeed.DataFeedName : string.Empty).Append('|');
			stringBuilder.Append(SymbolSelection != null ? SymbolSelection.Identifier : string.Empty).Append('|');
			stringBuilder.Append(MultiLegSymbol != null ? MultiLegSymbol.Identifier : string.Empty);
			return stringBuilder.ToString().GetHashCode();
		}

		public int CompareTo(object obj)
		{
			if (this == obj)
				return 0;

			if ((object)this == null)
				return 1;

			// An object that is not a ConnectedItemInfo, including null, sorts after this item.
			if (!(obj is ConnectedItemInfo connectedItemInfo))
				return -1;

			// The fields are compared in this order: function, subscription count, key, symbol
			// selection, multi-leg identifier, symbol, then name.
			int num = Function.CompareTo(connectedItemInfo.Function);
			if (num != 0)
				return num;

			num = NumSubscriptions.CompareTo(connectedItemInfo.NumSubscriptions);
			if (num != 0)
				return num;

			num = string.Compare(Key, connectedItemInfo.Key);
			if (num != 0)
				return num;

			if (SymbolSelection != null)
			{
				num = SymbolSelection.CompareForRealtime(connectedItemInfo.SymbolSelection);
			}
			else
			{
				// When only the other item has a selection, its comparison runs from the other
				// side and the result is negated, so the sign still reads from this item's side.
				if (connectedItemInfo.SymbolSelection != null)
					num = -connectedItemInfo.SymbolSelection.CompareForRealtime(SymbolSelection);
			}

			if (num != 0)
				return num;

			string value = string.Empty;
			string text = string.Empty;

			// A missing multi-leg symbol counts as an empty identifier.
			if (MultiLegSymbol != null)
				value = (MultiLegSymbol?.Identifier);

			if (connectedItemInfo.MultiLegSymbol != null)
				text = (connectedItemInfo.MultiLegSymbol?.Identifier);

			num = string.Compare(value, text);
			if (num != 0)
				return num;

			num = string.Compare(Symbol, connectedItemInfo.Symbol);
			if (num != 0)
				return num;

			num = string.Compare(Name, connectedItemInfo.Name);
			return num;
		}

		/// <summary>
		/// A null left operand is checked by reference here, so Equals is never called on null, and
		/// a null right operand goes to Equals, which returns false.
		/// </summary>
		public static bool operator ==(ConnectedItemInfo left, ConnectedItemInfo right)
		{
			if ((object)left == null)
				return (object)right == null;

			return (left.Equals(right));
		}

		public static bool operator !=(ConnectedItemInfo left, ConnectedItemInfo right)
		{
			return !(left == right);
		}

		public static bool operator <(ConnectedItemInfo left, ConnectedItemInfo right)
		{
			if ((object)left == null)
				return (object)right != null;

			return left.CompareTo(right) < 0;
		}

		public static bool operator <=(ConnectedItemInfo left, ConnectedItemInfo right)
		{
			if ((object)left == null)
				return true;

			return left.CompareTo(right) <= 0;
		}

		public static bool operator >(ConnectedItemInfo left, ConnectedItemInfo right)
		{
			if ((object)left == null)
				return false;

			return left.CompareTo(right) > 0;
		}

		public static bool operator >=(ConnectedItemInfo left, ConnectedItemInfo right)
		{
			if ((object)left == null)
				return (object)right == null;

			return left.CompareTo(right) >= 0;
		}
	}
}
