/*
 * Holds the editable values of one order being drafted. Quantity, limit, account key and the
 * active flag are stored in an owned ColumnSettings instance, while rank, label, stop and price
 * are plain fields. The getter and setter pairs hide this split from callers.
 */
using System;

namespace App.Streaming
{
	internal sealed class OrderDraft
	{
		public int GetQuantity()
		{
			return this.settings.Count;
		}

		public void SetQuantity(int value)
		{
			this.settings.Count = value;
		}

		public int GetRank()
		{
			return this.rank;
		}

		public void SetRank(int value)
		{
			this.rank = value;
		}

		public string GetLabel()
		{
			return this.label;
		}

		public void SetLabel(string value)
		{
			this.label = value;
		}

		public int? GetLimit()
		{
			return this.settings.Index;
		}

		public void SetLimit(int? value)
		{
			this.settings.Index = value;
		}

		public int? GetStop()
		{
			return this.stop;
		}

		public void SetStop(int? value)
		{
			this.stop = value;
		}

		public string GetAccountKey()
		{
			return this.settings.Title;
		}

		public void SetAccountKey(string value)
		{
			this.settings.Title = value;
		}

		public int? GetPrice()
		{
			return this.price;
		}

		public void SetPrice(int? value)
		{
			this.price = value;
		}

		public bool IsActive()
		{
			return this.settings.IsEnabled;
		}

		public void SetActive(bool value)
		{
			this.settings.IsEnabled = value;
		}

		/// <summary>
		/// Every new draft starts blank: zero rank and quantity, no label or account key, no price,
		/// stop or limit, and inactive.
		/// </summary>
		public OrderDraft()
		{
			int zero = 0;
			this.SetRank(zero);
			this.SetQuantity(zero);
			this.SetLabel(null);
			int? empty = null;
			this.SetPrice(empty);
			this.SetStop(empty);
			this.SetLimit(empty);
			this.SetAccountKey(null);
			this.SetActive(false);
		}

		private int rank;

		private string label;

		private int? stop;

		private int? price;

		/// <summary>
		/// Backs four of the draft's values and is created per instance, so drafts never share this
		/// storage.
		/// </summary>
		private GridPanelConfigurator.ColumnSettings settings = new GridPanelConfigurator.ColumnSettings();
	}
}
