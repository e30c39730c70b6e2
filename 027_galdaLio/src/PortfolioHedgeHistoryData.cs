/*
 * Holds one snapshot of hedge and non-hedge portfolio figures and persists it two ways: through
 * .NET serialization attributes, and through a hand-written binary format. WriteState buffers a
 * marker int, a format number and twelve doubles in memory, then passes the buffer to
 * calneVo.LoadSave.Write. ReadState reverses that path and must read the doubles in exactly the
 * order they were written.
 */
using System.IO;
using System.Runtime.Serialization;

namespace galdaLio
{
	public class PortfolioHedgeHistoryData
	{
		/// <summary>
		/// Every figure starts as NaN, so a value that was never set can be told apart from a real
		/// zero.
		/// </summary>
		public PortfolioHedgeHistoryData()
		{
			NonHedgeUnRealized = double.NaN;
			NonHedgeAtNow = double.NaN;
			HedgeUnRealized = double.NaN;
			HedgeAtNow = double.NaN;
			NonHedgeMarkToMarket = double.NaN;
			HedgeMarkToMarket = double.NaN;
			PortfolioDeltaPercent = double.NaN;
			NonHedgeDeltaPercent = double.NaN;
			TotalCorrelatedDeltaPercent = double.NaN;
			TotalHedgeDeltaPercent = double.NaN;
			this.DeltaRatio = double.NaN;
			RequiredDeltaCorrection = double.NaN;
		}

		public double NonHedgeUnRealized { get; set; }
		public double NonHedgeAtNow { get; set; }
		public double HedgeUnRealized { get; set; }
		public double HedgeAtNow { get; set; }
		public double NonHedgeMarkToMarket { get; set; }
		public double HedgeMarkToMarket { get; set; }
		/// <summary>
		/// The six fields tagged version 2 may be absent from older serialized data.
		/// </summary>
		[field: OptionalField(VersionAdded = 2)]
		public double PortfolioDeltaPercent { get; set; }
		[field: OptionalField(VersionAdded = 2)]
		public double NonHedgeDeltaPercent { get; set; }
		[field: OptionalField(VersionAdded = 2)]
		public double TotalCorrelatedDeltaPercent { get; set; }
		[field: OptionalField(VersionAdded = 2)]
		public double TotalHedgeDeltaPercent { get; set; }
		[field: OptionalField(VersionAdded = 2)]
		public double DeltaRatio { get; set; }
		[field: OptionalField(VersionAdded = 2)]
		public double RequiredDeltaCorrection { get; set; }

		/// <summary>
		/// Runs before field values are filled in, so any version-2 field missing from older data
		/// keeps NaN instead of the default 0.
		/// </summary>
		[OnDeserializing]
		void OnDeserializing(StreamingContext context)
		{
			PortfolioDeltaPercent = double.NaN;
			NonHedgeDeltaPercent = double.NaN;
			TotalCorrelatedDeltaPercent = double.NaN;
			TotalHedgeDeltaPercent = double.NaN;
			this.DeltaRatio = double.NaN;
			RequiredDeltaCorrection = double.NaN;
		}

		[OnDeserialized]
		void OnDeserialized(StreamingContext context)
		{
		}

		internal void WriteState(BinaryWriter bw)
		{
			// A null writer writes nothing and raises no error.
			if (bw == null)
				return;

			using (MemoryStream mem = new MemoryStream())
			using (BinaryWriter w2 = new BinaryWriter(mem))
			{
				w2.Write((int)0x18bb158e);

				// Format number; ReadState reads the last six doubles only when this value exceeds
				// 1.
				w2.Write((int)2);
				w2.Write(this.NonHedgeUnRealized);
				w2.Write(this.NonHedgeAtNow);
				w2.Write(this.HedgeUnRealized);
				w2.Write(this.HedgeAtNow);
				w2.Write(this.NonHedgeMarkToMarket);
				w2.Write(this.HedgeMarkToMarket);
				w2.Write(this.PortfolioDeltaPercent);
				w2.Write(this.NonHedgeDeltaPercent);
				w2.Write(this.TotalCorrelatedDeltaPercent);
				w2.Write(this.TotalHedgeDeltaPercent);
				w2.Write(this.DeltaRatio);
				w2.Write(this.RequiredDeltaCorrection);

				calneVo.LoadSave.Write(bw, mem);
			}

		}
		internal static PortfolioHedgeHistoryData ReadState(BinaryReader br)
		{
			if (br == null)
				return null;

			using (MemoryStream mem = new MemoryStream())
			{
				calneVo.LoadSave.Read(br, mem);
				mem.Seek(0, SeekOrigin.Begin);
				using (BinaryReader r2 = new BinaryReader(mem))
				{
					// A wrong marker makes ReadState return null instead of throwing.
					if (r2.ReadInt32() != 0x18bb158e)
						return null;

					int q = r2.ReadInt32();

					// The object initializer runs the ReadDouble calls top to bottom, which
					// matches the order used in WriteState.
					PortfolioHedgeHistoryData data = new PortfolioHedgeHistoryData
					{
						NonHedgeUnRealized = r2.ReadDouble(),
						NonHedgeAtNow = r2.ReadDouble(),
						HedgeUnRealized = r2.ReadDouble(),
						HedgeAtNow = r2.ReadDouble(),
						NonHedgeMarkToMarket = r2.ReadDouble(),
						HedgeMarkToMarket = r2.ReadDouble()
					};

					// With format 1 data, the six delta fields keep the NaN set by the
					// constructor.
					if (q > 1)
					{
						data.PortfolioDeltaPercent = r2.ReadDouble();
						data.NonHedgeDeltaPercent = r2.ReadDouble();
						data.TotalCorrelatedDeltaPercent = r2.ReadDouble();
						data.TotalHedgeDeltaPercent = r2.ReadDouble();
						data.DeltaRatio = r2.ReadDouble();
						data.RequiredDeltaCorrection = r2.ReadDouble();
					}

					return data;
				}
			}
		}


	}
}
