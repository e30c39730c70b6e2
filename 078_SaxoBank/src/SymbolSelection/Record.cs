/*
 * Holds mutable data: a Record keeps an index, a limit and a list of Order entries, and stores its
 * label, capacity and title in a separate detail object. An Order stores its code text in a holder
 * object. Records can be kept in a shared static registry keyed by int.
 */
using System.Collections.Generic;

namespace SymbolSelection
{
	internal sealed class Record
	{
		/// <summary>
		/// Shared by all instances and created once in the static constructor; nothing shown here
		/// adds entries to it.
		/// </summary>
		public static readonly Dictionary<int, Record> Registry;

		private readonly List<Order> items;

		private int index;

		private int? limit;

		/// <summary>
		/// Backing store for Label, Capacity and Title, so those properties work only once it
		/// exists.
		/// </summary>
		private ColumnHelpers.RecordDetail detail;

		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		public string Label
		{
			get { return detail.Ⴍ; }
			set { detail.Ⴍ = value as string; }
		}

		public int? Limit
		{
			get { return limit; }
			set { limit = value; }
		}

		public int? Capacity
		{
			get { return detail.Ⴈ; }
			set { detail.Ⴈ = value; }
		}

		public string Title
		{
			get { return detail.Ⴃ; }
			set { detail.Ⴃ = value; }
		}

		public List<Order> Items2
		{
			// Returns the record's own list rather than a copy, so callers' changes affect this
			// record.
			get { return items; }
		}

		public Record()
		{
			// Must run before the Label, Capacity and Title setters below, which write through
			// detail.
			detail = new ColumnHelpers.RecordDetail();
			items = new List<Order>();
			Index = 0;
			Label = null;
			int? empty = null;

			Capacity = empty;
			Limit = empty;
			Title = null;
		}

		static Record()
		{
			Registry = new Dictionary<int, Record>();
		}
	}
	internal sealed class Order
	{
		private int rank;

		private int priority;

		private string name;

		private int? start;

		private int? end;

		private int? quota;

		private bool isActive;

		public int Rank
		{
			get { return rank; }
			set { rank = value; }
		}

		public int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public int? Start
		{
			get { return start; }
			set { start = value; }
		}

		public int? End
		{
			get { return end; }
			set { end = value; }
		}

		public string Code
		{
			get { return codeHolder.text; }
			set { codeHolder.text = value; }
		}

		public int? Quota
		{
			get { return quota; }
			set { quota = value; }
		}

		public bool IsActive
		{
			get { return isActive; }
			set { isActive = value; }
		}
		/// <summary>
		/// Field initializers run before the constructor body, so the Code = null assignment below
		/// has a holder to write to.
		/// </summary>
		private LoginForm.LabelHolder codeHolder = new LoginForm.LabelHolder();

		public Order()
		{
			Priority = 0;
			Rank = 0;
			Name = null;
			int? empty = null;

			Quota = empty;
			End = empty;
			Start = empty;
			Code = null;
			IsActive = false;
		}
	}
}
