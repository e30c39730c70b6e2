using System.Runtime.CompilerServices;
using System.Windows.Forms;
using beeUI;
using Microsoft.VisualBasic.CompilerServices;


namespace beeAnalyzer
{
	public partial class BackTestReport_Aggregate_Summary : BackTestReportBase_Aggregate
	{
		/// <summary>
		/// Properties backed by this.Ⴃ read and write a member of that holder, not a field of the
		/// page, so each such get or set throws NullReferenceException while this.Ⴃ is null. Other
		/// pages holding the same holder object see the same control.
		/// </summary>
		internal virtual beeTableLayoutPanel tableLayoutPanel1
		{
			get
			{
				return this.Ⴃ.Ⴓ;
			}
			// Synchronized on an instance setter locks the page object itself for the whole
			// assignment. Getters take no lock, so a read may run during a write on another
			// thread. Any other code that locks the page waits on these setters.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴃ.Ⴓ = value;
			}
		}

		/// <summary>
		/// This label is stored in a field of the page, so it works even when this.Ⴃ is null and is
		/// not shared through the holder.
		/// </summary>
		internal virtual MyNRichTextLabel SummaryLabel01
		{
			get
			{
				return this.Ⴀ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴀ = value;
			}
		}

		/// <summary>
		/// Labels 02, 03, 05, 07 to 10, 13, 23, 28, 30, 31, 35, 39, 43, 44 and 52 live in the
		/// holder, and the rest in page fields. Moving a label between the two changes whether
		/// other holders of this.Ⴃ see it.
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
				return this.Ⴐ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.Ⴐ = value;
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
		/// This label is read and written through the base class's Ⴃ member, not through the
		/// holder. base. binds to the base member even if this class declares a member of the same
		/// name. Assigning here replaces the control the base class holds.
		/// </summary>
		internal virtual MyNRichTextLabel SummaryLabel06
		{
			get
			{
				// Because the property is virtual, a subclass override can redirect this label,
				// while code in the base class keeps reading its own member.
				return base.Ⴃ;
			}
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
				return this.ႨႠ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႨႠ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel12
		{
			get
			{
				return this.ႨႤ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႨႤ = value;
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

		internal virtual MyNRichTextLabel SummaryLabel14
		{
			get
			{
				return this.ႨႰ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႨႰ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel15
		{
			get
			{
				return this.ႨႳ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႨႳ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel16
		{
			get
			{
				return this.ႨႣ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႨႣ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel17
		{
			get
			{
				return this.ႨႥ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႨႥ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel18
		{
			get
			{
				return this.ႨႼ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႨႼ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel19
		{
			get
			{
				return this.ႠႷ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႠႷ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel20
		{
			get
			{
				return this.ႠႨ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႠႨ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel21
		{
			get
			{
				return this.ႠႠ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႠႠ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel22
		{
			get
			{
				return this.ႠႤ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႠႤ = value;
			}
		}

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
				return this.ႠႰ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႠႰ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel25
		{
			get
			{
				return this.ႠႳ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႠႳ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel26
		{
			get
			{
				return this.ႠႣ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႠႣ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel27
		{
			get
			{
				return this.ႠႥ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႠႥ = value;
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
				return this.ႤႷ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႤႷ = value;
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
				return this.ႤႤ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႤႤ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel33
		{
			get
			{
				return this.ႤႭ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႤႭ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel34
		{
			get
			{
				return this.ႤႰ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႤႰ = value;
			}
		}

		/// <summary>
		/// The second layout table also lives in the holder, so a page whose this.Ⴃ is replaced
		/// shows whatever table the new holder carries.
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
				return this.ႤႥ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႤႥ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel37
		{
			get
			{
				return this.ႤႼ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႤႼ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel38
		{
			get
			{
				return this.ႭႷ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႭႷ = value;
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
				return this.ႭႠ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႭႠ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel41
		{
			get
			{
				return this.ႭႤ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႭႤ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel42
		{
			get
			{
				return this.ႭႭ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႭႭ = value;
			}
		}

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
				return this.ႭႣ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႭႣ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel46
		{
			get
			{
				return this.ႭႥ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႭႥ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel47
		{
			get
			{
				return this.ႭႼ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႭႼ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel48
		{
			get
			{
				return this.ႰႷ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႰႷ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel49
		{
			get
			{
				return this.ႰႨ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႰႨ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel50
		{
			get
			{
				return this.ႰႠ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႰႠ = value;
			}
		}

		internal virtual MyNRichTextLabel SummaryLabel51
		{
			get
			{
				return this.ႰႤ;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this.ႰႤ = value;
			}
		}

		/// <summary>
		/// This property has a getter only, so the label can be read here but never assigned
		/// through it. It must be set on the holder's member directly, or it stays whatever the
		/// holder already holds, which may be null.
		/// </summary>
		internal virtual MyNRichTextLabel SummaryLabel52
		{
			get
			{
				// No null check is made, and a null holder member is returned as is, so callers
				// must handle a null label.
				return this.Ⴃ.ႳႼ;
			}
		}
	}
}
