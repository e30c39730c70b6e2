/*
 * Holds the starting state of a gamma-scalping run and converts it to and from a binary block so
 * it can be restored after a restart. Save writes a marker, a format number and the four stored
 * values into a memory buffer, then passes that buffer to LoadSave.Write. Load gets the bytes back
 * through LoadSave.Read and parses them in the same order. Three static helpers return a member or
 * a combined path only when two of their arguments XOR to a fixed value, and null otherwise.
 */
using System;
using calneVo;
using DataFeed;

namespace galdaLio.Strategies
	{
	// этот объект будет использоваться для обеспечения записи и чтения файлов (чтобы можно было сохранить
	// состояние запуска, которое восстановится при перезапуске).
	public class GammaScalpingStartStatus
		{
		public double UnderlyingPrice { get; internal set; }

		/// <summary>
		/// UnderlyingExpectedDailyChange divides this by the square root of 252, so 0.30 gives
		/// about 0.0189 per day.
		/// </summary>
		public double UnderlyingHistoricalVolatility { get; internal set; }
		// сколько в среднем базовый актив будет меняться каждый день за время действия стратегии.
		public double UnderlyingExpectedDailyChange         => UnderlyingHistoricalVolatility * (1.0 / Math.Sqrt(252.0));
		
		public DateTime StrategyExpiry { get; internal set; }

		public double RealizedAmount { get; internal set; }
		

		#region Сериализация/десериализация

		internal void Save(System.IO.BinaryWriter bw)
			{
			if (bw == null)
				return;

			// Fields are gathered in memory first and then handed to LoadSave.Write together with
			// the outer writer.
			var ms = new System.IO.MemoryStream();

			using (var w = new System.IO.BinaryWriter(ms))
				{
				w.Write(724051053);
				// Format number; Load reads it and ignores it.
				w.Write(1);

				w.Write(UnderlyingPrice);
				w.Write(UnderlyingHistoricalVolatility);
				// ToBinary keeps the DateTime's Kind, so FromBinary in Load restores it.
				w.Write(StrategyExpiry.ToBinary());
				
				w.Write(RealizedAmount);

				LoadSave.Write(bw, ms);
				}
			}

		internal static GammaScalpingStartStatus Load(System.IO.BinaryReader br)
			{
			if (br == null)
				return null;

			var ms = new System.IO.MemoryStream();
			LoadSave.Read(br, ms);
			// Rewind so that parsing starts at the marker that was just copied in.
			ms.Seek(0, System.IO.SeekOrigin.Begin);
			using (var r = new System.IO.BinaryReader(ms))
				{
				// A wrong marker gives null instead of a partly filled object.
				if (r.ReadInt32() != 724051053)
					return null;

				r.ReadInt32();

				var res = new GammaScalpingStartStatus();
				// The read order must match the write order in Save.
				res.UnderlyingPrice = r.ReadDouble();
				res.UnderlyingHistoricalVolatility = r.ReadDouble();
				res.StrategyExpiry = DateTime.FromBinary(r.ReadInt64());
				res.RealizedAmount = r.ReadDouble();

				return res;
				}
			}

		#endregion

		[System.Security.SecuritySafeCritical]
		internal static SymbolSelection ResolveSymbol<T0>(T0 order, int key, short check) where T0 : SingleRealMarketOrder
			{
			// Returns null whenever check XOR key is not 24.
			if ((check ^ key) != 24)
				return null;

			return order.Symbol;
			}

		[System.Security.SecuritySafeCritical]
		internal static string CombinePath<T0, T1, T2>
			(T2 first, T0 second, T1 third, short key, char check)
			where T0 : class where T1 : class where T2 : class
			{
			if ((check ^ key) != 63)
				return null;

			// The casts throw InvalidCastException for any argument that is not a string.
			return System.IO.Path.Combine((string)(object)first, (string)(object)second, (string)(object)third);
			}

		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.DataVisualization.Charting.Axis
			GetAxisX<T0>(T0 area, char check, int key)
			where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
			{
			// Uses the same gate as the other helpers, with 11 as the required XOR result.
			if ((key ^ check) != 11)
				return null;

			return area.AxisX;
			}
		}
	}
