/*
 * A WinForms user control for editing one symbol's settings: symbol text, point value, lot size,
 * tick entry and broker-costs entry. LoadSelection copies a SymbolSelection into the controls, and
 * RefreshCombos refills the two combo lists from SymbolCache. The select button reads the controls
 * back into a SymbolSelection, stores it in Selection and raises the selection-changed handlers.
 * The apply button only forwards its click to the handlers held in parts.Applied. Both public
 * loaders re-run themselves on the UI thread through Invoke when called from another thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using beeUI;
using DataFeed;
using zalneBex;

namespace OrderFeed
{
	internal sealed partial class SymbolEditor : UserControl
	{
		/// <summary>
		/// Set only by OnContractClick after GetContractFromUI returns a selection, so it stays
		/// null until the first successful select.
		/// </summary>
		public SymbolSelection Selection;

		/// <summary>
		/// Optional hook called on every build in GetContractFromUI; if it or its result is null,
		/// broker parameters and order type are left as the copy or new object had them.
		/// </summary>
		public Func<SymbolCache.SelectionContext> ItemFactory;

		/// <summary>
		/// Backing delegate for the selection-changed subscribers, changed only through
		/// AddSelectionChanged and RemoveSelectionChanged.
		/// </summary>
		private EventHandler selectionChanged;

		private IContainer components;

		private beeTableLayoutPanel layoutPanel;

		private Label captionLabel;

		private beeDoubleInput pointValueInput;

		private ComboBoxEx tickCombo;

		/// <summary>
		/// Holds the other sub-controls, the last loaded selection and the Applied delegate shared
		/// with OnApplyClick.
		/// </summary>
		private ColorHelper.SymbolEditorParts parts;

		/// <summary>
		/// Lock-free subscribe: the combined delegate is swapped in only if the field still holds
		/// the value read; otherwise the loop retries with the newer value, so concurrent
		/// subscribers never overwrite each other.
		/// </summary>
		public void AddApplied(EventHandler value)
		{
			EventHandler eventHandler = parts.Applied;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				eventHandler = Interlocked.CompareExchange(ref parts.Applied, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
			} while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Same retry loop as AddApplied; Delegate.Remove returns the list unchanged when the
		/// handler is not in it.
		/// </summary>
		public void RemoveApplied(EventHandler value)
		{
			EventHandler eventHandler = parts.Applied;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				eventHandler = Interlocked.CompareExchange(ref parts.Applied, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
			} while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Same compare-exchange pattern as AddApplied, applied to selectionChanged.
		/// </summary>
		public void AddSelectionChanged(EventHandler value)
		{
			EventHandler eventHandler = selectionChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				eventHandler = Interlocked.CompareExchange(ref selectionChanged, (EventHandler)Delegate.Combine(eventHandler2, value), eventHandler2);
			} while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Mirrors RemoveApplied for selectionChanged.
		/// </summary>
		public void RemoveSelectionChanged(EventHandler value)
		{
			EventHandler eventHandler = selectionChanged;
			EventHandler eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				eventHandler = Interlocked.CompareExchange(ref selectionChanged, (EventHandler)Delegate.Remove(eventHandler2, value), eventHandler2);
			} while (eventHandler != eventHandler2);
		}

		public SymbolEditor()
		{
			InitializeComponent();
			base.DoubleBuffered = true;
			SymbolDetailsPanel.ShowControl<Control>(this, 53, '\u0002');
			// Forcing the handle early lets InvokeRequired and Invoke work for calls made before
			// the control is shown.
			if (!base.IsHandleCreated)
			{
				CreateHandle();
			}
			ControlBinder.SetDoubleInputRange<DevComponents.Editors.DoubleInput>(pointValueInput, double.Epsilon, 344, 321);
			ControlBinder.SetDoubleInputRange<DevComponents.Editors.DoubleInput>(parts.LotSizeInput, double.Epsilon, 676, 701);
			parts.ApplyButton.Click += OnApplyClick;
			parts.SelectButton.Click += OnContractClick;
		}

		/// <summary>
		/// Does nothing when the control is disposed or disposing, or when sel is null; from a
		/// worker thread Invoke blocks until the UI-thread call finishes.
		/// </summary>
		public void LoadSelection(SymbolSelection sel)
		{
			Action action;
			if (!IsDisposed && !base.Disposing)
			{
				if (InvokeRequired)
				{
					Invoke(new MethodInvoker(delegate
					{
						LoadSelection(sel);
					}));
				}
				else if (sel != null)
				{
					action = delegate
					{
						// Kept so GetContractFromUI can start from a copy of this selection
						// instead of a fresh object.
						parts.LoadedSelection = sel;
						parts.SymbolBox.Text = sel.Symbol;
						ControlBinder.SetDoubleInputRange<DevComponents.Editors.DoubleInput>(pointValueInput, sel.PointValue, 164, 190);
						ControlBinder.SetDoubleInputRange<DevComponents.Editors.DoubleInput>(parts.LotSizeInput, sel.LotSize, 906, 912);
						ComboItem.SetComboItem(tickCombo, sel.TickID);
						ComboItem.SetComboItem(parts.BrokerCostsCombo, sel.BrokerCostsID);
						pointValueInput.SetDisplayFormat();
						parts.LotSizeInput.SetDisplayFormat();
					};
					// Any exception is discarded, and controls already set by then keep their new
					// values.
					try
					{
						action();
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Refills only when both cache lists exist and each has at least one item; otherwise the
		/// current items stay as they are.
		/// </summary>
		public void RefreshCombos()
		{
			if (base.InvokeRequired)
			{
				Invoke(new MethodInvoker(RefreshCombosDelegate));
			}
			else if (SymbolCache.FuturesComboItems != null && SymbolCache.CurrencyComboItems != null)
			{
				if (SymbolCache.FuturesComboItems.Count > 0 && SymbolCache.CurrencyComboItems.Count > 0)
				{
					try
					{
						// BeginUpdate and EndUpdate hold back redraw while every item is re-added.
						tickCombo.BeginUpdate();
						tickCombo.Items.Clear();
						foreach (ComboItem item in SymbolCache.FuturesComboItems)
						{
							tickCombo.Items.Add(item);
						}
						tickCombo.EndUpdate();
						parts.BrokerCostsCombo.BeginUpdate();
						parts.BrokerCostsCombo.Items.Clear();
						foreach (ComboItem item in SymbolCache.CurrencyComboItems)
						{
							parts.BrokerCostsCombo.Items.Add(item);
						}
						parts.BrokerCostsCombo.EndUpdate();
					}
					catch (Exception ex)
					{
						Logger.DFIB.Error(ex);
					}
				}
			}
		}

		/// <summary>
		/// Returns null when the symbol box is empty (after showing an error dialog) or when
		/// building fails.
		/// </summary>
		private SymbolSelection GetContractFromUI()
		{
			if (string.IsNullOrEmpty(parts.SymbolBox.Text))
			{
				MarginSummary.ShowTaskErrorDialog<string, IWin32Window, string>(Obbeno.Resources.Obbeno.MissingSymbolText(), Obbeno.Resources.Obbeno.MissingSymbolCaption(), true, null, 164, 'Ç');
				return null;
			}
			try
			{
				// Stays -1 when nothing is selected, because the is-check is false for null.
				int tickID = -1;
				ComboItem comboItem = (ComboItem)tickCombo.SelectedItem;
				if (comboItem is ComboItem)
				{
					tickID = (int)comboItem.Value;
				}

				int brokerCostsID = -1;
				comboItem = (ComboItem)parts.BrokerCostsCombo.SelectedItem;
				if (comboItem is ComboItem)
				{
					brokerCostsID = (int)comboItem.Value;
				}

				SymbolSelection selection;
				// Copying the loaded selection keeps fields not overwritten below; the name is
				// applied again only when the typed text differs from the loaded symbol.
				if (parts.LoadedSelection != null)
				{
					selection = (SymbolSelection)Obbeno.Resources.Obbeno.CopySelection<SymbolSelection>(parts.LoadedSelection, 452, 488);
					if (Obbeno.Properties.Resources.TextDiffers<string, string>(parts.SymbolBox.Text, parts.LoadedSelection.Symbol, 167, '\u00AD'))
					{
						Obbeno.Resources.Obbeno.ApplySymbolName<string, SymbolSelection>(selection, parts.SymbolBox.Text, 930, 'ϗ');
					}
				}
				else
				{
					selection = new SymbolSelection { CurrencyID = 1 };
					Obbeno.Resources.Obbeno.ApplySymbolName<string, SymbolSelection>(selection, parts.SymbolBox.Text, 693, 'ˀ');
				}

				// These fields are always overwritten, whether copied or new; ID and Symbol both
				// take the raw box text.
				selection.SecurityID = -1;
				selection.ID = parts.SymbolBox.Text;
				selection.Symbol = parts.SymbolBox.Text;
				selection.PointValue = pointValueInput.Value;
				selection.LotSize = ((DevComponents.Editors.DoubleInput)parts.LotSizeInput).Value;
				selection.TickID = tickID;
				selection.BrokerCostsID = brokerCostsID;
				selection.DataFeed = PriceQuote.DecodeString(1267797806, 6, 6);

				SymbolCache.SelectionContext context = ItemFactory?.Invoke();
				if (context != null)
				{
					selection.BrokerOrderParameters = context.BrokerParameters;
					selection.OrderType = context.ContextId;
				}
				return selection;
			}
			catch (Exception ex)
			{
				Logger.DFObbeno.Error(ex);
				return null;
			}
		}

		/// <summary>
		/// A null build changes nothing and raises no event.
		/// </summary>
		private void OnContractClick(object sender, EventArgs e)
		{
			SymbolSelection selection = GetContractFromUI();
			if (selection == null)
			{
				return;
			}

			Selection = selection;

			// Copying the delegate to a local first means a handler removed on another thread
			// cannot null it between the check and the call.
			EventHandler eventHandler = selectionChanged;
			eventHandler?.Invoke(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Passes the button's own sender and arguments on unchanged.
		/// </summary>
		private void OnApplyClick(object sender, EventArgs e)
		{
			EventHandler eventHandler = parts.Applied;
			eventHandler?.Invoke(sender, e);
		}

		/// <summary>
		/// Wraps RefreshCombos as a MethodInvoker; when run through Invoke, InvokeRequired is
		/// false, so the refill branch runs.
		/// </summary>
		private void RefreshCombosDelegate()
		{
			RefreshCombos();
		}

		/// <summary>
		/// Container of order-entry sub-controls and a side and colour value, with no logic of its
		/// own.
		/// </summary>
		internal sealed class EditorControls
		{
			internal Color AccentColor;

			internal DataFeed.Side Side;

			internal IContainer Components;

			internal PanelEx OrderPanel;

			internal ComboBoxEx TypeCombo;

			internal DevComponents.Editors.IntegerInput QuantityInput;

			internal beeTableLayoutPanel LayoutPanel;

			internal Label NameLabel;

			internal Label PriceLabel;

			internal Label ValueLabel;

			internal Label StatusLabel;

			internal ComboBoxEx ExchangeCombo;

			internal EditorControls()
			{
			}
		}

		/// <summary>
		/// Container of label and text-box references, with no logic of its own.
		/// </summary>
		internal sealed class InfoControls
		{
			internal IContainer Components;

			internal beeTableLayoutPanel LayoutPanel;

			internal Label TitleLabel;

			internal Label HeaderLabel;

			internal Label FooterLabel;

			internal Label CaptionLabel;

			internal Label DescriptionLabel;

			internal TextBoxX InputBox;

			internal TextBoxX OutputBox;

			internal TextBoxX NotesBox;

			internal InfoControls()
			{
			}
		}

		/// <summary>
		/// Holds a single tab control reference.
		/// </summary>
		internal sealed class TabHolder
		{
			internal SuperTabControl TabControl;

			internal TabHolder()
			{
			}
		}
	}
}
