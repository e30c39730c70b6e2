/*
 * Reads a serialized underlying back from a memory stream. It rewinds the stream, reads a leading
 * 32-bit type code, and hands the rest of the stream to the loader of the matching subclass. A
 * null stream, an unknown code or an exception is logged and gives null instead of being thrown.
 */
using System;
using System.Web;
using System.IO;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

using zalneBex;
using beeBook;
using galdaLio.Analysis;
using beeSettings;
using galdaLio.Portfolio;

namespace galdaLio
{
	/// <summary>
	/// Defines the underlying
	/// </summary>
	public partial class Underlying : Security
	{	
		private double Amount;

		/// <summary>
		/// Loads the underlying
		/// </summary>
		/// <param name="Stream"></param>
		/// <returns></returns>
		internal static Underlying Deserialize(MemoryStream Stream, bool fSpeedLoad)
		{
			Security m_Result = null;

			try
			{
				if (Stream == null)
				{
					Logger.Iceberg.Error(new NullReferenceException("Stream must not be null"));
					return null;
				}

				// Rewinds so the type code is read from the start, even if the stream was left
				// positioned at its end.
				Stream.Seek(0, SeekOrigin.Begin);

				// The reader and the Load calls share Stream, so each loader continues at offset
				// 4, just past the type code. Disposing the reader also closes the stream.
				using (BinaryReader m_Reader = new BinaryReader(Stream))
				{
					int m_Type = m_Reader.ReadInt32();

					object m_Object = null;

					switch (m_Type)
					{
						case (int)SecurityType.Stock:
						{
							m_Object = UnderlyingStock.Load(Stream, fSpeedLoad);
							break;
						}
						case (int)SecurityType.Bond:
						{
							m_Object = UnderlyingBond.Load(Stream, fSpeedLoad);
							break;
						}
						case (int)SecurityType.Currency:
						{
							m_Object = UnderlyingCurrencyCross.Load(Stream, fSpeedLoad);
							break;
						}
						case (int)SecurityType.Commodity:
						{
							m_Object = UnderlyingCommodity.Load(Stream, fSpeedLoad);
							break;
						}
						case (int)SecurityType.ETF:
						{
							m_Object = UnderlyingETF.Load(Stream, fSpeedLoad);
							break;
						}
						case (int)SecurityType.Forward:
						{
							m_Object = UnderlyingForward.Load(Stream, fSpeedLoad);
							break;
						}
						case (int)SecurityType.Future:
						{
							m_Object = UnderlyingFuture.Load(Stream, fSpeedLoad);
							break;
						}
						case (int)SecurityType.FutureFendetix:
						{
							m_Object = UnderlyingFutureFendetix.Load(Stream, fSpeedLoad);
							break;
						}
						case (int)SecurityType.FutureFendetixCrypto:
						{
							m_Object = UnderlyingFutureFendetixCrypto.Load(Stream, fSpeedLoad);
							break;
						}
						case (int)SecurityType.Index:
						{
							m_Object = UnderlyingIndex.Load(Stream, fSpeedLoad);
							break;
						}
						case (int)SecurityType.Physical:
						{
							m_Object = UnderlyingPhysical.Load(Stream, fSpeedLoad);
							break;
						}

						// An unknown code leaves m_Object null, so the method returns null.
						default:
						{
							Logger.Iceberg.Error(new NullReferenceException("Type unknown. Cannot process"));
							break;
						}
					}

					// The as cast gives null, rather than throwing, if a loader returns something
					// that is not an Underlying.
					m_Result = m_Object as Underlying;
				}
			}
			catch (Exception exception)
			{
				// This also catches a stream shorter than four bytes, where ReadInt32 throws
				// EndOfStreamException.
				Logger.Iceberg.Error(exception);
				m_Result = null;
			}

			return m_Result as Underlying;
		}
	}
}
