/*
 * Exposes the summary report's two table layout panels and fifty-two rich-text summary labels as
 * internal virtual properties, so other code and subclasses reach each control through one named
 * accessor. Each property either keeps its control in a _SummaryLabelNN member of this class or
 * forwards to a member reached through this.Ⴃ, and SummaryLabel06 goes through base.Ⴃ instead.
 * Every setter carries MethodImplOptions.Synchronized, so assigning a control takes the lock on
 * this instance, while getters read without any lock. SummaryLabel52 has only a getter.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using beeUI;
using Microsoft.VisualBasic.CompilerServices;


namespace beeAnalyzer
{
	public partial class BackTestReport_Aggregate_Summary : BackTestReportBase_Aggregate
	{
		/// <summary>
		/// Has no storage of its own: get and set both go through this.Ⴃ, so if this.Ⴃ is null
		/// either accessor throws NullReferenceException rather than returning null.
		/// </summary>
		internal virtual beeTableLayoutPanel tableLayoutPanel1
		{
			// The getter takes no lock; because reference reads are atomic in .NET, a read that
			// races a set returns either the old panel or the new one, never a torn value.
			get
			{
				return this.Ⴃ.Ⴓ;
			}
			// Synchronized on an instance accessor makes the runtime lock on this object for the
			// whole set, so two threads assigning controls of the same report run one after the
			// other, and any other code locking on the report waits as well.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.Ⴓ = value;
			}
		}

		/// <summary>
		/// Unlike tableLayoutPanel1, reads and writes _SummaryLabel01 in this class rather than a
		/// member of this.Ⴃ; labels are split between these two storage styles, so check each
		/// accessor before moving or replacing a label.
		/// </summary>
		internal virtual MyNRichTextLabel SummaryLabel01
		{
			get
			{
				return this._SummaryLabel01;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel01 = value;
			}
		}

		/// <summary>
		/// Forwards to this.Ⴃ.Ⴃ; the member names under this.Ⴃ do not follow label numbers
		/// (SummaryLabel03 uses Ⴈ, SummaryLabel05 uses Ⴀ), so any renaming or reordering has to be
		/// done accessor by accessor.
		/// </summary>
		internal virtual MyNRichTextLabel SummaryLabel02
		{
			get
			{
				return this.Ⴃ.Ⴃ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.Ⴃ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel03
		{
			get
			{
				return this.Ⴃ.Ⴈ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.Ⴈ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel04
		{
			get
			{
				return this._SummaryLabel04;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel04 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel05
		{
			get
			{
				return this.Ⴃ.Ⴀ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.Ⴀ = value;
			}
		}

		/// <summary>
		/// The only label reached through base.Ⴃ, the member inherited from
		/// BackTestReportBase_Aggregate, rather than this.Ⴃ; base access selects the base-class
		/// member even if this class declares one of the same name, so assigning here writes the
		/// inherited member directly.
		/// </summary>
		internal virtual MyNRichTextLabel SummaryLabel06
		{
			get
			{
				return base.Ⴃ;
			}
			// MethodImplOptions is a per-method flag, so an override of this or any other setter
			// here does not keep the lock unless it declares Synchronized itself.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				base.Ⴃ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel07
		{
			get
			{
				return this.Ⴃ.Ⴍ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.Ⴍ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel08
		{
			get
			{
				return this.Ⴃ.Ⴄ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.Ⴄ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel09
		{
			get
			{
				return this.Ⴃ.Ⴅ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.Ⴅ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel10
		{
			get
			{
				return this.Ⴃ.Ⴗ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.Ⴗ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel11
		{
			get
			{
				return this._SummaryLabel11;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel11 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel12
		{
			get
			{
				return this._SummaryLabel12;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel12 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel13
		{
			get
			{
				return this.Ⴃ.Ⴜ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.Ⴜ = value;
			}
		}

		/// <summary>
		/// SummaryLabel14 through SummaryLabel22 all use their own _SummaryLabelNN members and none
		/// of them goes through this.Ⴃ.
		/// </summary>
		internal virtual MyNRichTextLabel SummaryLabel14
		{
			get
			{
				return this._SummaryLabel14;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel14 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel15
		{
			get
			{
				return this._SummaryLabel15;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel15 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel16
		{
			get
			{
				return this._SummaryLabel16;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel16 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel17
		{
			get
			{
				return this._SummaryLabel17;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel17 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel18
		{
			get
			{
				return this._SummaryLabel18;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel18 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel19
		{
			get
			{
				return this._SummaryLabel19;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel19 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel20
		{
			get
			{
				return this._SummaryLabel20;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel20 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel21
		{
			get
			{
				return this._SummaryLabel21;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel21 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel22
		{
			get
			{
				return this._SummaryLabel22;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel22 = value;
			}
		}

		/// <summary>
		/// Returns to this.Ⴃ, now through two-character member names; tableLayoutPanel2 and labels
		/// 28, 30, 31, 35, 39, 43, 44 and 52 follow the same pattern.
		/// </summary>
		internal virtual MyNRichTextLabel SummaryLabel23
		{
			get
			{
				return this.Ⴃ.ႳႰ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.ႳႰ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel24
		{
			get
			{
				return this._SummaryLabel24;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel24 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel25
		{
			get
			{
				return this._SummaryLabel25;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel25 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel26
		{
			get
			{
				return this._SummaryLabel26;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel26 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel27
		{
			get
			{
				return this._SummaryLabel27;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel27 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel28
		{
			get
			{
				return this.Ⴃ.ႳႳ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.ႳႳ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel29
		{
			get
			{
				return this._SummaryLabel29;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel29 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel30
		{
			get
			{
				return this.Ⴃ.ႳႣ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.ႳႣ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel31
		{
			get
			{
				return this.Ⴃ.ႳႨ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.ႳႨ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel32
		{
			get
			{
				return this._SummaryLabel32;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel32 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel33
		{
			get
			{
				return this._SummaryLabel33;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel33 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel34
		{
			get
			{
				return this._SummaryLabel34;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel34 = value;
			}
		}

		/// <summary>
		/// Second panel, declared between SummaryLabel34 and SummaryLabel35; like tableLayoutPanel1
		/// it keeps no storage here and forwards to this.Ⴃ.ႳႠ, with the same synchronized setter.
		/// </summary>
		internal virtual beeTableLayoutPanel tableLayoutPanel2
		{
			get
			{
				return this.Ⴃ.ႳႠ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.ႳႠ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel35
		{
			get
			{
				return this.Ⴃ.ႳႭ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.ႳႭ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel36
		{
			get
			{
				return this._SummaryLabel36;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel36 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel37
		{
			get
			{
				return this._SummaryLabel37;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel37 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel38
		{
			get
			{
				return this._SummaryLabel38;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel38 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel39
		{
			get
			{
				return this.Ⴃ.ႳႤ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.ႳႤ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel40
		{
			get
			{
				return this._SummaryLabel40;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel40 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel41
		{
			get
			{
				return this._SummaryLabel41;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel41 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel42
		{
			get
			{
				return this._SummaryLabel42;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel42 = value;
			}
		}

		/// <summary>
		/// SummaryLabel43 and SummaryLabel44 are the only labels from 40 through 51 that forward to
		/// this.Ⴃ; the others in that range use _SummaryLabelNN members.
		/// </summary>
		internal virtual MyNRichTextLabel SummaryLabel43
		{
			get
			{
				return this.Ⴃ.ႳႥ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.ႳႥ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel44
		{
			get
			{
				return this.Ⴃ.ႳႷ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.ႳႷ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel45
		{
			get
			{
				return this._SummaryLabel45;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel45 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel46
		{
			get
			{
				return this._SummaryLabel46;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel46 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel47
		{
			get
			{
				return this._SummaryLabel47;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel47 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel48
		{
			get
			{
				return this._SummaryLabel48;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel48 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel49
		{
			get
			{
				return this._SummaryLabel49;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel49 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel50
		{
			get
			{
				return this._SummaryLabel50;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel50 = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel51
		{
			get
			{
				return this._SummaryLabel51;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._SummaryLabel51 = value;
			}
		}

		/// <summary>
		/// Get-only: assigning SummaryLabel52 through this property does not compile, so its label
		/// can only be set through this.Ⴃ.ႳႼ, and an override can supply only a getter because C#
		/// overrides cannot add accessors.
		/// </summary>
		internal virtual MyNRichTextLabel SummaryLabel52
		{
			get
			{
				// Returns whatever this.Ⴃ.ႳႼ currently holds without taking the instance lock, the
				// same as every other getter here.
				return this.Ⴃ.ႳႼ;
			}
		}
	}
}
