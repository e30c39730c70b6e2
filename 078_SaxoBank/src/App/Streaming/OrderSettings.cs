/*
 * Describes a group of order drafts with an id, a title and an optional limit. Quantity, symbol
 * and the draft list are kept in an owned ColumnGroup. GetOrders returns that live list, so
 * callers add or remove drafts in place.
 */
using System.Collections.Generic;
using System.Security;

namespace App.Streaming
{
	internal sealed partial class OrderSettings
	{
		public int GetId()
		{
			return this.id;
		}

		public void SetId(int value)
		{
			this.id = value;
		}

		public string GetTitle()
		{
			return this.title;
		}

		public void SetTitle(string value)
		{
			this.title = value;
		}

		public int? GetLimit()
		{
			return this.limit;
		}

		public void SetLimit(int? value)
		{
			this.limit = value;
		}

		public int? GetQuantity()
		{
			return this.group.Position;
		}

		public void SetQuantity(int? value)
		{
			this.group.Position = value;
		}

		public string GetSymbol()
		{
			return this.group.Label;
		}

		public void SetSymbol(string value)
		{
			this.group.Label = value;
		}

		public List<OrderDraft> GetOrders()
		{
			return this.group.Items;
		}

		public OrderSettings()
		{
			this.group = new GridPanelConfigurator.ColumnGroup();
			// Created here so GetOrders never returns null on a new instance.
			this.group.Items = new List<OrderDraft>();
			this.SetId(0);
			this.SetTitle(null);
			int? empty = null;
			this.SetQuantity(empty);
			this.SetLimit(empty);
			this.SetSymbol(null);
		}

		[SecuritySafeCritical]
		static OrderSettings()
		{
			Registry = new Dictionary<int, OrderSettings>();
		}

		/// <summary>
		/// Maps int keys to settings; it is created once by the static constructor and shared by
		/// every caller, and this class never adds to it.
		/// </summary>
		public static readonly Dictionary<int, OrderSettings> Registry;

		private int id;

		private string title;

		private int? limit;

		private readonly GridPanelConfigurator.ColumnGroup group;
	}
}
