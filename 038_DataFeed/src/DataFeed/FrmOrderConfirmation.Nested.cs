/*
 * Nested helper objects for the order confirmation form. The handlers recolour the form's
 * YesButton, setting a background colour from a helper call and black or white text. The loaders
 * ask an IDataFeed for data: margins matched by a sender Guid, or a list from GetKIDs. When that
 * data is non-empty, they marshal a layout change onto the form's thread with Invoke. Each helper
 * reaches the form through back-references (loader → ConfirmationState →
 * ButtonColorHandlers.Owner, or FormBox → FormWrapper.Form), so those links must be set before a
 * loader runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar.Metro;

using App.Charting;

using DataFeedUI;

namespace DataFeed
{
    public partial class FrmOrderConfirmation : MetroForm
    {
		internal sealed partial class ButtonColorHandlers
		{
			/// <summary>
			/// Each handler has the event-handler signature, so it can be attached to a control
			/// event; it replaces the YesButton back colour and pairs it with a fixed text colour.
			/// </summary>
			internal void SetPrimaryTextBlack(object sender, EventArgs e)
			{
				this.Owner.YesButton.BackColor = ChartSourceAssetsSettingsPanel.PickColor(140, '\u008F');
				this.Owner.YesButton.TextColor = Color.Black;
			}

			internal void SetPrimaryTextWhite(object sender, EventArgs e)
			{
				this.Owner.YesButton.BackColor = TextBoxPriceControl.SelectColor('Ė', 338);
				this.Owner.YesButton.TextColor = Color.White;
			}

			internal void SetSecondaryTextWhite(object sender, EventArgs e)
			{
				this.Owner.YesButton.BackColor = TextBoxPriceControl.SelectColor('͐', 788);
				this.Owner.YesButton.TextColor = Color.White;
			}

			internal void SetSecondaryTextBlack(object sender, EventArgs e)
			{
				this.Owner.YesButton.BackColor = ChartSourceAssetsSettingsPanel.PickColor(629, 'ɶ');
				this.Owner.YesButton.TextColor = Color.Black;
			}
		}

		/// <summary>
		/// Shared holder that gives the loaders both the feed and, through Handlers.Owner, the form
		/// they resize.
		/// </summary>
		internal sealed class ConfirmationState
		{
			public IDataFeed Feed;
			public ButtonColorHandlers Handlers;
		}

		internal sealed class ConfirmationLoader
		{
			public Guid ConfirmationId;
			public ConfirmationState Parent;

			/// <summary>
			/// Callbacks for another Guid, or with null or empty Items, change nothing. Otherwise
			/// Invoke runs UpdateFormSize synchronously on the thread that owns the form's handle,
			/// which WinForms needs for control changes.
			/// </summary>
			internal void LoadConfirmation(Guid SenderID, MarginsItem Items)
			{
				var Updater = new FormSizeUpdater();
				Updater.Loader  = this;
				Updater.Margins = Items;

				if (SenderID == this.ConfirmationId)
				{
					if (Updater.Margins != null)
					{
						if (Updater.Margins.Items != null && Updater.Margins.Items.Count >= 1)
						{
							var Form = this.Parent.Handlers.Owner;

							if (Form != null)
							{
								// Invoke on a disposed form throws, so a form that is closed or
								// closing is skipped.
								if (!Form.IsDisposed && !Form.Disposing)
									Form.Invoke(new System.Windows.Forms.MethodInvoker(Updater.UpdateFormSize));
							}
						}
					}
				}
			}
		}

		internal sealed class FormSizeUpdater
		{
			public MarginsItem Margins;
			public ConfirmationLoader Loader;

			/// <summary>
			/// Shows the hidden cancel row and grows the form to fit it; it must run on the form's
			/// thread. For example, width 380 and StepIndex 300 give StepIndex 328 and Size
			/// 450×328.
			/// </summary>
			internal void UpdateFormSize()
			{
				var Form = this.Loader.Parent.Handlers.Owner;

				// The margins stay on the button itself, so whatever reads its Tag later gets the
				// data loaded here.
				Form.CancelButton.Tag = this.Margins;
				Form.layoutPanel.RowStyles[10].Height = 28f;
				Form.CancelButton.Visible = true;
				// StepIndex serves as the running form height; it grows by the same 28 as the
				// revealed row.
				Form.StepIndex += 28;

				var Sz = Form.Size;
				// Width never drops below 450, while a wider form such as 600 keeps its width.
				var W  = Math.Max(Sz.Width, 450);

				Form.Size        = new Size(W, Form.StepIndex);
				// Setting MinimumSize equal to Size stops the user from shrinking the form below
				// the new layout.
				Form.MinimumSize = new Size(W, Form.StepIndex);
			}
		}

		private sealed class ConfirmButtonResource
		{
			public OrderRequest Request;
			public ConfirmationState Holder;

			/// <summary>
			/// GetKIDs runs on the caller's thread before any Invoke; a null or empty list leaves
			/// the form untouched.
			/// </summary>
			internal void LoadKids()
			{
				var Updater = new KidsSizeUpdater();
				Updater.Parent = this;
				Updater.Kids   = this.Holder.Feed.GetKIDs(this.Request);

				if (Updater.Kids != null)
				{
					if (Updater.Kids.Count > 0)
					{
						var Form = this.Holder.Handlers.Owner;

						if (Form != null)
						{
							if (!Form.IsDisposed && !Form.Disposing)
								Form.Invoke(new System.Windows.Forms.MethodInvoker(Updater.ApplySizeConstraints));
						}
					}
				}
			}
		}

		private sealed class KidsSizeUpdater
		{
			public List<string> Kids;
			public ConfirmButtonResource Parent;

			/// <summary>
			/// Like UpdateFormSize but for row 9 and MaxLimitButton; if both run, StepIndex grows
			/// by 56 in all.
			/// </summary>
			internal void ApplySizeConstraints()
			{
				var Form = this.Parent.Holder.Handlers.Owner;

				// The button keeps the document list in Tag for later use when clicked.
				Form.SecurityInfo.MaxLimitButton.Tag = this.Kids;
				Form.layoutPanel.RowStyles[9].Height = 28f;
				Form.SecurityInfo.MaxLimitButton.Visible = true;
				Form.StepIndex += 28;

				var Sz = Form.Size;
				var W  = Math.Max(Sz.Width, 450);

				Form.Size        = new Size(W, Form.StepIndex);
				Form.MinimumSize = new Size(W, Form.StepIndex);
			}
		}

		/// <summary>
		/// Multi-leg counterpart of ConfirmationState and the colour handlers, holding the form
		/// directly rather than through an Owner.
		/// </summary>
		internal sealed class FormWrapper
		{
			public IDataFeed Feed;
			public MultiLegOrderRequest LegRequest;
			public FrmOrderConfirmation Form;

			internal void SetLegTextBlack(object sender, EventArgs e)
			{
				this.Form.YesButton.BackColor = FrmSymbolsCreation.GetStatusColor('P', 53);
				this.Form.YesButton.TextColor = Color.Black;
			}

			internal void SetLegTextWhite(object sender, EventArgs e)
			{
				this.Form.YesButton.BackColor = FrmSymbolsCreation.GetStatusColor('Ϋ', 968);
				this.Form.YesButton.TextColor = Color.White;
			}

			internal void SetLegTextWhiteAlt(object sender, EventArgs e)
			{
				this.Form.YesButton.BackColor = FrmSymbolsCreation.GetStatusColor('Ĝ', 383);
				this.Form.YesButton.TextColor = Color.White;
			}

			internal void SetLegTextBlackAlt(object sender, EventArgs e)
			{
				this.Form.YesButton.BackColor = FrmSymbolsCreation.GetStatusColor('Ǫ', 399);
				this.Form.YesButton.TextColor = Color.Black;
			}

			internal void ResetLegTextBlack(object sender, EventArgs e)
			{
				this.Form.YesButton.BackColor = ChartSourceAssetsSettingsPanel.PickColor(649, 'ʊ');
				this.Form.YesButton.TextColor = Color.Black;
			}

			internal void SetLegTextWhiteFinal(object sender, EventArgs e)
			{
				this.Form.YesButton.BackColor = TextBoxPriceControl.SelectColor('Ļ', 383);
				this.Form.YesButton.TextColor = Color.White;
			}

			internal void SetLegTextWhiteTwo(object sender, EventArgs e)
			{
				this.Form.YesButton.BackColor = TextBoxPriceControl.SelectColor('N', 10);
				this.Form.YesButton.TextColor = Color.White;
			}

			internal void SetLegTextBlackTwo(object sender, EventArgs e)
			{
				this.Form.YesButton.BackColor = ChartSourceAssetsSettingsPanel.PickColor(455, 'Ǆ');
				this.Form.YesButton.TextColor = Color.Black;
			}

			/// <summary>
			/// The same null, empty and disposal checks as LoadKids guard the Invoke of
			/// ApplyMinimumSize.
			/// </summary>
			internal void LoadLegKids()
			{
				var Adjuster = new FormSizeAdjuster();
				Adjuster.Wrapper = this;
				Adjuster.Names   = this.Feed.GetKIDs(this.LegRequest);

				if (Adjuster.Names != null)
				{
					if (Adjuster.Names.Count > 0)
					{
						if (this.Form != null)
						{
							if (!this.Form.IsDisposed && !this.Form.Disposing)
								this.Form.Invoke(new System.Windows.Forms.MethodInvoker(Adjuster.ApplyMinimumSize));
						}
					}
				}
			}
		}

		internal sealed class FormBox
		{
			public Guid LegId;
			public FormWrapper Holder;

			/// <summary>
			/// Same filtering as LoadConfirmation, keyed on LegId, with ApplyLayout invoked on the
			/// form's thread.
			/// </summary>
			internal void LoadLegConfirmation(Guid SenderID, MarginsItem Items)
			{
				var State = new FormSizeState();
				State.Holder  = this;
				State.Margins = Items;

				if (SenderID == this.LegId)
				{
					if (State.Margins != null)
					{
						if (State.Margins.Items != null && State.Margins.Items.Count >= 1)
						{
							var Form = this.Holder.Form;

							if (Form != null)
							{
								if (!Form.IsDisposed && !Form.Disposing)
									Form.Invoke(new System.Windows.Forms.MethodInvoker(State.ApplyLayout));
							}
						}
					}
				}
			}
		}

		internal sealed partial class FormSizeState
		{
			/// <summary>
			/// Carries the matched margins and the link back to the form for ApplyLayout.
			/// </summary>
			public MarginsItem Margins;
			public FormBox Holder;
		}
	}
}
