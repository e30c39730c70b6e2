/*
 * Holds a trading class name and a list of expiry dates, both kept in the single field cl, and
 * writes them out for saving. SaveState builds the whole record in a memory stream first, then
 * passes that stream and the caller's writer to LoadSave.Write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

using calneVo;
using galdaLio.Portfolio;

namespace galdaLio
{
	public class ChainSelection
	{
		private GammaScalping.DateSchedule cl;

		public string TradingClass
		{
			get
			{
				return this.cl.Name;
			}
			set
			{
				this.cl.Name = value;
			}
		}

		public List<DateTime> Expiries
		{
			get
			{
				return this.cl.Dates;
			}
			private set
			{
				this.cl.Dates = value;
			}
		}

		[SecuritySafeCritical]
		static ChainSelection()
		{
			Resources.SecurityTooltip_it.HookResourceResolve();
		}

		public ChainSelection()
		{
			this.cl.Name = string.Empty;
			List<DateTime> list = new List<DateTime>();
			this.cl.Dates = list;
		}

		/// <summary>
		/// Starts from the same empty state as the default constructor, so a null rhs gives an
		/// empty selection. Expiries are added to this object's own new list, not shared with rhs.
		/// </summary>
		public ChainSelection(ChainSelection rhs)
		{
			string empty = string.Empty;
			this.cl.Name = empty;
			List<DateTime> list = new List<DateTime>();
			this.cl.Dates = list;
			if (rhs != null)
			{
				this.TradingClass = rhs.TradingClass;
				if (rhs.Expiries != null)
				{
					this.Expiries.AddRange(rhs.Expiries);
				}
			}
		}

		/// <summary>
		/// Writes nothing when A_0 is null.
		/// </summary>
		internal virtual void SaveState(BinaryWriter A_0)
		{
			if (A_0 == null)
			{
				return;
			}
			MemoryStream memoryStream = new MemoryStream();
			try
			{
				BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
				try
				{
					// When this check passes, the name is reset to empty before writing, which
					// also changes this object's TradingClass.
					if (UnderlyingForward.IsNullOrEmptyCheck<string>(this.TradingClass, '^', 18))
					{
						this.TradingClass = string.Empty;
					}
					Resources.SecurityTooltip_it.WriteValue<BinaryWriter>(binaryWriter, 915179490, '\u0097', 130);
					Resources.SecurityTooltip_it.WriteValue<BinaryWriter>(binaryWriter, 1, 'ȣ', 566);
					PortfolioViewLegs.Ⴀ<string, BinaryWriter>(binaryWriter, this.TradingClass, '˿', '˜');
					// The count is written before the dates so a reader knows how many values
					// follow. Each date is then written as the long returned by GetTicks.
					int count = this.Expiries.Count;
					Resources.SecurityTooltip_it.WriteValue<BinaryWriter>(binaryWriter, count, 'ª', 191);
					using (List<DateTime>.Enumerator enumerator = this.Expiries.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							DateTime current = enumerator.Current;
							FXOptionEuropeanCallBarrierDownOut.WriteLongValue<BinaryWriter>(binaryWriter, FXOptionFendetixBlackScholesPutCrypto.GetTicks(ref current, 'Ϙ', 'Χ'), 249, 198);
						}
					}
					LoadSave.Write(A_0, memoryStream);
				}
				finally
				{
					binaryWriter.Dispose();
				}
			}
			finally
			{
				memoryStream.Dispose();
			}
		}
	}
}
