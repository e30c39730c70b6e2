/*
 * Hosts one order-book control per window and keeps every open window in a static registry, so
 * CreateBook can reuse a window already showing the same instrument. CreateBook runs the registry
 * lookup on the active form's thread; the lookup returns a matching window or builds a new one
 * when a data feed exists for the symbol. Constructors add the window to the registry, and the
 * FormClosing handler disconnects the book and removes it. Book events are relayed to the base
 * form's Fire methods, and calls arriving on other threads are marshalled back with Invoke.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DataFeed;
using DataFeedUI;

namespace beeBookDX
{
	public partial class frmBook : FrmBaseDOM
	{
		/// <summary>
		/// Registry of live windows: each constructor adds to it at its end, frmBook_FormClosing
		/// removes from it, and GetFormBySymbol and CloseAll scan it.
		/// </summary>
		static List<frmBook> s_allBooks = new List<frmBook>();

		CtlBaseBook m_book;

		/// <summary>
		/// Returns null with existing false when symbol is null, when no form is active or it is
		/// being disposed, or when the lookup finds neither a window nor a data feed. The lookup
		/// runs through the active form's Invoke, so the registry is read and any new window is
		/// created on that form's UI thread.
		/// </summary>
		public static FrmBaseDOM CreateBook(SymbolSelection symbol, double last, out bool existing)
		{
			existing = false;
			if (symbol == null)
				return null;

			Form form = Form.ActiveForm;
			if (form == null || form.Disposing || form.IsDisposed)
				return null;

			BookLookup lookup = null;
			form.Invoke(new MethodInvoker(
				() =>
				{
					lookup = GetFormBySymbol(symbol, last);
				}));

			if (lookup == null)
				return null;

			existing = lookup.Existing;
			return lookup.Book2;
		}

		public static void CloseAll()
		{
			// Works on a copy because each Close raises FormClosing, which removes the window from
			// s_allBooks; enumerating the live list would throw once it changes.
			List<frmBook> books = new List<frmBook>(s_allBooks);

			foreach (frmBook book in books)
			{
				if (book == null)
					continue;

				book.Close();
			}
		}

		/// <summary>
		/// Builds a window around a plain ctlBook; the symbol constructor below asks ctlBook for an
		/// instance chosen by the symbol instead.
		/// </summary>
		frmBook()
		{
			InitializeComponent();

			String iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "bookmap.ico");
			if (File.Exists(iconPath))
				this.Icon = new System.Drawing.Icon(iconPath);

			ctlBook book = new ctlBook();
			book.Dock = System.Windows.Forms.DockStyle.Fill;
			book.PricePopupSide = TextBoxPriceControl.PopupSide.Right;
			m_book = book;

			this.panelEx2.Controls.Add(m_book);

			m_book.SetWarningVisibility(false);

			m_book.OnComboSelectionChanged += ComboSelectionChanged;
			m_book.OnOpenOrderManager += m_book_OnOpenOrderManager;
			m_book.OnClearPendingOrders = M_book_OnClearPendingOrders;
			m_book.OnSettingsChanged = M_book_OnSettingsChanged;
			m_book.OnPlaceOrder = M_book_OnPlaceOrder;

			this.buttonItemOrderQueue.Tooltip = Resources.beeBook.ResourceText22();

			this.CreateControl();

			// InvokeRequired reports false while no handle exists, so the handle is forced into
			// being here, before the window joins the registry and starts receiving marshalled
			// calls.
			if (!IsHandleCreated)
				CreateHandle();
			IntPtr handle = Handle; // this is to delay invokes.

			s_allBooks.Add(this);
		}

		frmBook(SymbolSelection symbol, double last)
		{
			InitializeComponent();

			String iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "bookmap.ico");
			if (File.Exists(iconPath))
				this.Icon = new System.Drawing.Icon(iconPath);

			// CreateInstanceBySymbol may return null; the window is then still registered but
			// keeps an empty panel and its designer title, and its book-based properties return
			// null.
			m_book = ctlBook.CreateInstanceBySymbol(symbol);
			if (m_book != null)
			{
				m_book.Dock = System.Windows.Forms.DockStyle.Fill;
				m_book.PricePopupSide = TextBoxPriceControl.PopupSide.Right;
				this.panelEx2.Controls.Add(m_book);
				m_book.SetWarningVisibility(false);
				m_book.OnComboSelectionChanged += ComboSelectionChanged;

				m_book.ChangeChartSelection(symbol, last, true);

				m_book.OnOpenOrderManager += m_book_OnOpenOrderManager1;
				m_book.OnClearPendingOrders = M_book_OnClearPendingOrders1;
				m_book.OnSettingsChanged = M_book_OnSettingsChanged1;
				m_book.OnPlaceOrder = M_book_OnPlaceOrder;

				// A null symbol or an empty DataFeed name gives the plain ResourceText04 title;
				// otherwise the feed name is formatted into ResourceText05.
				String title = symbol == null ? string.Empty : symbol.DataFeed;
				this.Text = string.IsNullOrEmpty(title) ? Resources.beeBook.ResourceText04() : string.Format(Resources.beeBook.ResourceText05(), title);
			}

			this.buttonItemOrderQueue.Tooltip = Resources.beeBook.ResourceText22();

			this.CreateControl();

			if (!IsHandleCreated)
				CreateHandle();
			IntPtr handle = Handle; // this is to delay invokes.

			s_allBooks.Add(this);
		}

		private bool M_book_OnPlaceOrder(object obj, OrderRequest request, double markPrice = 0)
		{
			return FireOnPlaceOrder(request, markPrice);
		}

		private void frmBook_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Read into a local so the null check and Disconnect act on the same reference.
			CtlBaseBook book = m_book;
			if (book != null)
				book.Disconnect();

			s_allBooks.Remove(this);
		}

		void ComboSelectionChanged(object obj, SymbolSelection selection)
		{
			if (Disposing || IsDisposed)
				return;

			// A call raised off the GUI thread re-enters this method through Invoke, so
			// ChangeSymbolSelection runs on the GUI thread.
			if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
			{
				Invoke(new MethodInvoker(() => ComboSelectionChanged(obj, selection)));
				return;
			}

			ChangeSymbolSelection(selection, 0, true);
		}

		/// <summary>
		/// Toggles whether the window stays on top; image 5 (checked) or 4 (empty checkbox) from
		/// imageListIcons shows the new state.
		/// </summary>
		private void buttonItemOrderQueue_Click(object sender, EventArgs e)
		{
			this.TopMost = !this.TopMost;
			this.buttonItemOrderQueue.ImageIndex = this.TopMost ? 5 : 4;
		}

		/// <summary>
		/// Hides Form.Close so callers on any thread, such as CloseAll, can close the window; a
		/// window that is disposing or disposed is ignored.
		/// </summary>
		public void Close()
		{
			if (Disposing || IsDisposed)
				return;

			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(Close));
				return;
			}

			base.Close();
		}

		public void BringToFront()
		{
			if (Disposing || IsDisposed)
				return;

			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(BringToFront));
				return;
			}

			base.BringToFront();
		}

		public override void SetMicroChartSymbol(SymbolSelection microChartSymbol)
		{
			if (m_book == null)
				return;

			m_book.SetMicroChartSymbol(microChartSymbol);
		}

		public override void SetTargetQuantity(double quantity)
		{
			if (m_book == null)
				return;

			m_book.SetTargetQuantity(quantity);
		}

		public override void SetOrderQuantity(double quantity)
		{
			if (m_book == null)
				return;

			m_book.SetOrderQuantity(quantity);
		}

		public override void ChangeSymbolSelection(SymbolSelection selection, double last, bool autoConnect)
		{
			CtlBaseBook newBook = null;
			// ChangeSymbol receives the current book by reference and hands back a replacement in
			// newBook when it makes one; here only the popup side and ComboSelectionChanged are
			// set on that replacement.
			ctlBook.ChangeSymbol(selection, this.panelEx2, ref m_book, ref newBook, true);
			if (newBook != null)
			{
				m_book = newBook;
				m_book.PricePopupSide = TextBoxPriceControl.PopupSide.Right;
				m_book.OnComboSelectionChanged += ComboSelectionChanged;
			}

			String title = selection == null ? string.Empty : selection.DataFeed;

			this.Text = string.IsNullOrEmpty(title) ? Resources.beeBook.ResourceText04() : string.Format(Resources.beeBook.ResourceText05(), title);
		}

		public override void SetSelectionList(List<SymbolSelection> symbols)
		{
			if (m_book == null)
				return;

			m_book.SetSelectionList(symbols);
		}

		/// <summary>
		/// Disposes the designer container, which owns imageListIcons, before the base form tears
		/// down its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Book events are relayed to the base form; the order-manager relay names this window as
		/// its source, and the clear-pending relay passes on only the flag.
		/// </summary>
		private void m_book_OnOpenOrderManager(object sender, EventArgs e)
		{
			FireOnOpenOrderManager(this);
		}

		private void M_book_OnClearPendingOrders(object arg1, bool arg2)
		{
			FireOnClearPendingOrders(arg2);
		}

		private void M_book_OnSettingsChanged(object obj)
		{
			FireOnSettingsChanged();
		}

		/// <summary>
		/// Same relays as above, attached by the symbol constructor.
		/// </summary>
		private void m_book_OnOpenOrderManager1(object sender, EventArgs e)
		{
			FireOnOpenOrderManager(this);
		}

		private void M_book_OnClearPendingOrders1(object arg1, bool arg2)
		{
			FireOnClearPendingOrders(arg2);
		}

		private void M_book_OnSettingsChanged1(object obj)
		{
			FireOnSettingsChanged();
		}

		/// <summary>
		/// Entries that are null or disposed, or whose book or selection is missing, are skipped
		/// before instruments are compared.
		/// </summary>
		static BookLookup GetFormBySymbol(SymbolSelection symbol, double last)
		{
			BookLookup lookup = new BookLookup { Existing = false };

			if (symbol == null)
				return lookup;

			foreach (frmBook f in s_allBooks)
			{
				if (f == null)
					continue;

				if (f.IsDisposed)
					continue;

				if (Object.ReferenceEquals(f.m_book, null))
					continue;

				if (f.m_book.SymbolSelection == null)
					continue;

				// CompareForRealtime equal to 0 means the same instrument, so a second window for it is
				// never created.
				if (f.m_book.SymbolSelection.CompareForRealtime(symbol) != 0)
					continue;

				lookup.Existing = true;
				f.Show();
				f.BringToFront();
				lookup.Book2 = f;
				return lookup;
			}

			// With no match, a window is created only when a data feed is registered for the
			// symbol; otherwise Book2 stays null and CreateBook returns null.
			IDataFeed feed = AvailableDataFeeds.GetBySymbolSelection(symbol);
			if (feed != null)
			{
				if (lookup.Book2 == null)
					lookup.Book2 = new frmBook(symbol, last);
			}

			return lookup;
		}

		/// <summary>
		/// Carries the result out of the Invoke lambda in CreateBook: Book2 is the found or new
		/// window, and Existing tells which of the two it is.
		/// </summary>
		sealed class BookLookup
		{
			public FrmBaseDOM Book2;
			public bool Existing;
		}
	}
}
