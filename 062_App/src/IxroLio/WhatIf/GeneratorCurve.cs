/*
 * Builds a simulated daily price curve from a list of segments and stores it in a binary form.
 * Generate runs each valid segment through a Montecarlo path on a worker task and dates the steps
 * on weekdays from today. It thins the points for charting and adds Bollinger band values, then
 * swaps the new dictionaries into Results and DisplayData on the caller's synchronization context
 * and raises OnGenerateComplete. SaveBinaryWriter and ReadBinaryReader handle segments, results
 * and display data in the same order, inside an in-memory block passed to calneVo.LoadSave.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using ForwardTestUi;
using Montecarlo;
using PrinoTec.EasyScript;



#pragma warning disable 1591



namespace IxroLio.WhatIf
{
	[Serializable]
	public class GeneratorCurve
	{
		/// <summary>
		/// Above this many generated points, Generate keeps only a sample of them for DisplayData.
		/// </summary>
		protected const int MAX_CHART_POINTS = 4096;

		/// <summary>
		/// Used as the band period, as the count passed to the warm-up generation, and as the
		/// minimum warm-up length that is prepended.
		/// </summary>
		protected const int BB_PERIODS = 20;

		/// <summary>
		/// Written first in every saved block; ReadBinaryReader returns null when the first int
		/// differs.
		/// </summary>
		private const int MAGIC_NUMBER = 574799098;

		/// <summary>
		/// Written after the magic number; ReadBinaryReader reads this value and ignores it.
		/// </summary>
		private const int BINARYWRITER_VERSION = 1;

		/// <summary>
		/// Input to Generate; the worker task enumerates this list on another thread, so it should
		/// not be edited while a generation runs.
		/// </summary>
		protected System.Collections.Generic.List<GeneratorCurveSegment> m_segments = new System.Collections.Generic.List<IxroLio.WhatIf.GeneratorCurveSegment>();

		/// <summary>
		/// Every generated price keyed by weekday date; stays null until a Generate continuation or
		/// ReadBinaryReader sets it.
		/// </summary>
		protected System.Collections.Generic.Dictionary<System.DateTime, double> m_results;

		protected System.Collections.Generic.Dictionary<System.DateTime, GeneratorCurveItemData> m_displayData;

		
		
		/// <summary>
		/// Returns the live list, so callers add or edit segments here before calling Generate.
		/// </summary>
		public System.Collections.Generic.List<GeneratorCurveSegment> Segments
		{
			get { return m_segments;}
		}
		
		public System.Collections.Generic.Dictionary<System.DateTime, double> Results
		{
			get { return m_results;}
		}

		public System.Collections.Generic.Dictionary<System.DateTime, GeneratorCurveItemData> DisplayData
		{
			get { return m_displayData;}
		}

		/// <summary>
		/// The backing field is excluded from serialization, so subscribers are not saved with the
		/// curve.
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<EventArgs> OnGenerateComplete;
		/// <summary>
		/// Runs handlers on the calling thread; from Generate that is the synchronization context
		/// captured when Generate was called.
		/// </summary>
		protected void FireOnGenerateComplete()
		{
            if (OnGenerateComplete != null)
				OnGenerateComplete(this, EventArgs.Empty);
        }


		/// <summary>
		/// ReadBinaryReader calls this last so that a restored curve always has a non-null segment
		/// list.
		/// </summary>
		private void ProtoAfterDeserialization()
		{
			if (m_segments == null)
				m_segments = new System.Collections.Generic.List<GeneratorCurveSegment>();
		}


		/// <summary>
		/// Returns at once with no segments, leaving earlier results in place and raising no event.
		/// Otherwise it does all the work on a task and publishes only in the continuation, so
		/// Results and DisplayData keep their old dictionaries until the event fires.
		/// </summary>
		public void Generate()
		{
			if (m_segments == null || m_segments.Count < 1)
				return;
			
			System.Collections.Generic.Dictionary<System.DateTime, double> m_temp = new System.Collections.Generic.Dictionary<System.DateTime, double>(10000);
			System.Collections.Generic.Dictionary<System.DateTime, GeneratorCurveItemData> m_tempData = new System.Collections.Generic.Dictionary<System.DateTime, GeneratorCurveItemData>(10000);
			
			System.Threading.Tasks.Task _t = System.Threading.Tasks.Task.Factory.StartNew
				(
					delegate
					{
						// The first valid segment's StartPrice is stored under today's date. Later
						// segments find that key and skip it, continuing from the date the
						// previous segment reached.
						DateTime _now = DateTime.Now.Date;
						
                        // Holds the Volatility of the first valid segment only; the warm-up series
                        // below uses it.
                        double _priceXXX = double.NaN;
                        double _directionXXX = 0.5;
                        
                        foreach(GeneratorCurveSegment _tmpSegment in m_segments)
                        {
                        	if (_tmpSegment == null)
                        		continue;
                        	
                        	if (! _tmpSegment.IsValid)
                        		continue;
                        	
                        	if (! m_temp.ContainsKey(_now))
                        		m_temp.Add(_now, _tmpSegment.StartPrice);
                        	
                        	if (double.IsNaN(_priceXXX))
                        		_priceXXX = _tmpSegment.Volatility;
	                        // Example: Direction 70 gives 0.2. A rising segment then passes 0.7 to
	                        // Genera and a falling one passes 0.3.
	                        _directionXXX = (_tmpSegment.Direction / 100.0) - 0.5;

	                        if (_tmpSegment.StartPrice > _tmpSegment.EndPrice)
	                        	_directionXXX = 0.5 - _directionXXX;
	                        else
	                        	_directionXXX = 0.5 + _directionXXX;

	                        
	                        Montecarlo.Montecarlo _mtcSegment = new Montecarlo.Montecarlo();
	                        // The stop predicate returns true once a price reaches EndPrice in the
	                        // segment's direction. When EndPrice equals StartPrice it never
	                        // returns true.
	                        _mtcSegment.Genera
                        			(
                        				_tmpSegment.StartPrice,
                        				_tmpSegment.Volatility,
                        				_directionXXX,
                        			 	delegate(double p) 
                        			 	{
                        			 		if (_tmpSegment.EndPrice < _tmpSegment.StartPrice)
                        					{
                        						if (p <= _tmpSegment.EndPrice)
                        							return true;
                        						else
                        							return false;
                        					}	
                        					else if (_tmpSegment.EndPrice > _tmpSegment.StartPrice)
                        					{
                        						if (p >= _tmpSegment.EndPrice)
                        							return true;
                        						else
                        							return false;
                        					}	

                        			 		return false;
                        			 	}
                        			);
	                        double[] _steps = _mtcSegment.GetMatrice().ToArray();
                        			
                     		// A segment that yields no steps adds no dates, so the next segment
                     		// continues from the same date.
                     		if (_steps == null)
                     			continue;
                     			
                     		if (_steps.Length == 0)
                     			continue;

		                    for (int _step=0; _step < _steps.Length; _step++)
                            {
                            	// Each step moves one day ahead, skipping weekends. A Friday step
                            	// lands on Monday, and when the start date is a Saturday the step
                            	// onto Sunday is pushed to Monday.
                            	_now = _now.AddDays(1.0);
                            	if (_now.DayOfWeek == DayOfWeek.Saturday)
                            		_now = _now.AddDays(2.0);
                            	if (_now.DayOfWeek == DayOfWeek.Sunday)
                            		_now = _now.AddDays(1.0);
                            	
                                m_temp.Add(_now, _steps[_step]);
                            }
                        }
                        
                        
		                System.Int32 _ct = 0;
		                // When there are too many points, the first, the last and every
		                // tickRate-th point are kept in enumeration order.
		                if (m_temp.Count > MAX_CHART_POINTS)
		                {
		                	m_tempData = new Dictionary<DateTime, GeneratorCurveItemData>();
		                	
		                	// Count is above MAX_CHART_POINTS here, so the ratio exceeds 1 and
		                	// rounds to at least 1. Example: 10000 points gives Math.Round(2.44) =
		                	// 2, so every second point is kept.
		                	System.Int32 _tickRate = (int)Math.Round(m_temp.Count / (double)MAX_CHART_POINTS);
			                foreach (KeyValuePair<DateTime, double> _tmp in m_temp)
			                {
			                	if (_ct == 0 || _ct == m_temp.Count - 1 || _ct % _tickRate == 0)
			                		m_tempData.Add(_tmp.Key, new GeneratorCurveItemData{Price = _tmp.Value});

			                	_ct++;
			                }
		                }
		                else
		                {
		                	m_tempData = new Dictionary<DateTime, GeneratorCurveItemData>(m_temp.Count);
		                	
		                	foreach (KeyValuePair<DateTime, double> _tmp in m_temp)
			                {
		                		m_tempData.Add(_tmp.Key, new GeneratorCurveItemData{Price = _tmp.Value});
			                }
		                }
                        // Both the key list and the price array come from enumerating the same
                        // dictionary, so index i in one matches index i in the other.
                        List<DateTime> m_tempkey = m_tempData.Keys.ToList();
                        
                        TaSdkField _priceBars = new TaSdkField(m_tempData.Count);
                        
                        _ct = 0;
                        foreach (KeyValuePair<DateTime, GeneratorCurveItemData> _tmp in m_tempData)
                        {
                        	if (_tmp.Value == null)
                        		continue;
                        	
                        	_priceBars.Data[_ct++] = _tmp.Value.Price;
                        }

                        if (_priceBars != null)
                        {
                        	if (_priceBars.Data != null)
                        	{
                        		if (_priceBars.Data.Length > 0)
                        		{
		                        	// Generates a warm-up series from the first chart price so the
		                        	// bands can have values from the first plotted point.
		                        	Montecarlo.Montecarlo _mtc = new Montecarlo.Montecarlo();
		                        	_mtc.Genera(_priceBars.Data[0], _priceXXX, BB_PERIODS, 1, false, false);
		                            double[] _series = _mtc.GetMatrice().ToArray();

		                        	//	Oltre all'errore di calcolo,
		                        	//	possiamo calcolare BB solo su serie con almeno 20 elementi
		                            if (_series != null && _series.Length >= BB_PERIODS)
		                            {
		                          		// Reversing places the values generated first next to the
		                          		// chart's first price once they are prepended.
		                          		_series = Enumerable.Reverse(_series).ToArray();

		                          		// Example: 20 warm-up values and 300 prices give a
		                          		// 320-value input to the band calculation.
		                          		double[] _final = new double[_series.Length + _priceBars.Data.Length];
		                            	Array.Copy(_series, _final, _series.Length);
		                            	Array.Copy(_priceBars.Data, 0, _final, _series.Length, _priceBars.Data.Length);
		                          		_priceBars.Data = _final;
		                            }
                        		}
	                        }
                        }
		                            
		                // The result is read by the keys "Bollinger Top" and "Bollinger Bottom".
		                // If it is null, the task returns, and the continuation still publishes
		                // the prices without band values.
		                ConcurrentDictionary<string, TaSdkField> bollingerBandsResult = TechnicalAnalysis.BollingerBands(_priceBars, BB_PERIODS, 2.0, 1);

		                if (bollingerBandsResult == null)
		                	return;

		                if (bollingerBandsResult.ContainsKey("Bollinger Top"))
		                {
		                    TaSdkField top = null;
		                    if (bollingerBandsResult.TryGetValue("Bollinger Top", out top))
		                    {
		                        if (top != null)
		                        {
		                            List<double> resultTop = new List<double>(top.Data);
		
		                            if (resultTop != null)
		                            {
		                                // Keeps only the last m_tempData.Count values, which drops
		                                // the part produced over the warm-up series. Example: 320
		                                // values become the final 300.
		                                if (resultTop.Count > m_tempData.Count)
		                                {
		                                	resultTop.Reverse();
				                            resultTop = resultTop.Take(m_tempData.Count).ToList();
				                            resultTop.Reverse();
		                                }
		                                
		                                // When the lengths still differ, no top values are
		                                // assigned and each item keeps its default BollingerTop.
		                                if (resultTop.Count == m_tempData.Count)
		                                {
		                                    for (int ct=0; ct < resultTop.Count; ct++)
		                                    {
		                                        double tmpResult = resultTop[ct];
		
		                                        // NaN, zero and values equal to -987654321.0 are
		                                        // marked NaN in the local list and skipped, so the
		                                        // matching item's BollingerTop stays unset.
		                                        if (Double.IsNaN(tmpResult))
		                                        {
		                                            resultTop[ct] = Double.NaN;
		                                            continue;
		                                        }

		                                        if (Math.Abs(tmpResult) < Double.Epsilon)
		                                        {
		                                            resultTop[ct] = Double.NaN;
		                                            continue;
		                                        }

		                                        if (Math.Abs(tmpResult - (-987654321.0)) < Double.Epsilon)
		                                        {
		                                            resultTop[ct] = Double.NaN;
		                                            continue;
		                                        }

		                                        // Index ct maps back to the date key through
		                                        // m_tempkey, which shares the order of the band
		                                        // input.
		                                        DateTime pa = m_tempkey[ct];
		                                        GeneratorCurveItemData cv = m_tempData[pa];
		                                        if (cv != null)
		                                            cv.BollingerTop = resultTop[ct];
		                                    }
		                                }

		                                resultTop = null;
		                            }
		                        }
		                    }
		                }


		                if (bollingerBandsResult.ContainsKey("Bollinger Bottom"))
		                {
		                    TaSdkField bottom = null;
		                    if (bollingerBandsResult.TryGetValue("Bollinger Bottom", out bottom))
		                    {
		                        if (bottom != null)
		                        {
		                            List<double> resultBottom = new List<double>(bottom.Data);

		                            if (resultBottom != null)
		                            {
		                                if (resultBottom.Count > m_tempData.Count)
		                                {
		                                    resultBottom.Reverse();
				                        	resultBottom = resultBottom.Take(m_tempData.Count).ToList();
				                        	resultBottom.Reverse();
		                                }
		                                
		                                // Same trimming and mapping as for the top band, except
		                                // that infinities are excluded here instead of NaN.
		                                if (resultBottom.Count == m_tempData.Count)
		                                {
		                                    for (int ct = 0; ct < resultBottom.Count; ct++)
		                                    {
		                                        double tmpResult = resultBottom[ct];
		
		                                        if (Double.IsInfinity(tmpResult))
		                                        {
		                                            resultBottom[ct] = Double.NaN;
		                                            continue;
		                                        }

		                                        if (Math.Abs(tmpResult) < Double.Epsilon)
		                                        {
		                                            resultBottom[ct] = Double.NaN;
		                                            continue;
		                                        }

		                                        if (Math.Abs(tmpResult - (-987654321.0)) < Double.Epsilon)
		                                        {
		                                            resultBottom[ct] = Double.NaN;
		                                            continue;
		                                        }

		                                        DateTime pa = m_tempkey[ct];
		                                        GeneratorCurveItemData cv = m_tempData[pa];
		                                        if (cv != null)
		                                            cv.BollingerBottom = resultBottom[ct];
		                                    }
		                                }
		                                resultBottom = null;
		                            }
		                        }
		                    }
		                }
	                }
	            );

			// ContinueWith without options runs after the task ends in any state.
			// FromCurrentSynchronizationContext throws if Generate is called on a thread with no
			// SynchronizationContext, so call it from the UI thread.
			if (_t != null)
				_t.ContinueWith
	            (
					anteprima => 
					{
						// m_temp and m_tempData are locals captured by both delegates, so the
						// continuation sees the dictionaries the task reassigned.
						m_results = m_temp;
						m_displayData = m_tempData;

						FireOnGenerateComplete();
					},
					TaskScheduler.FromCurrentSynchronizationContext()
				);
		}


		/// <summary>
		/// Writes into a MemoryStream first and then hands the whole buffer to calneVo.LoadSave.
		/// Does nothing when bw is null.
		/// </summary>
		internal void SaveBinaryWriter(System.IO.BinaryWriter bw)
		{
			if (bw == null)
				return;

			using (MemoryStream _ms = new MemoryStream())
			{
				using (BinaryWriter _writer = new BinaryWriter(_ms))
				{
					_writer.Write(MAGIC_NUMBER);
					_writer.Write(BINARYWRITER_VERSION);

					// Each collection is written as a count followed by its entries; a null
					// collection is written as count 0, so the reader always finds a count.
					_writer.Write(m_segments != null ? m_segments.Count : 0);
					if (m_segments != null)
					{
						foreach (GeneratorCurveSegment _segment in m_segments)
							ChartHelper.WriteGeneratorCurveSegment(_writer, _segment);
					}

					_writer.Write(m_results != null ? m_results.Count : 0);
					if (m_results != null)
					{
						foreach (KeyValuePair<DateTime, double> _tmp in m_results)
						{
							// Only Ticks is written, so the DateTimeKind is lost. FromBinary on
							// the read side gives dates with DateTimeKind.Unspecified.
							_writer.Write(_tmp.Key.Ticks);
							_writer.Write(_tmp.Value);
						}
					}

					_writer.Write(m_displayData != null ? m_displayData.Count : 0);
					if (m_displayData != null)
					{
						foreach (KeyValuePair<DateTime, GeneratorCurveItemData> _tmp in m_displayData)
						{
							_writer.Write(_tmp.Key.Ticks);
							ChartHelper.WriteGeneratorCurveItemData(_writer, _tmp.Value);
						}
					}

					calneVo.LoadSave.Write(bw, _ms);
				}
			}
		}


		/// <summary>
		/// Returns null for a null reader or a wrong magic number. The reads must match
		/// SaveBinaryWriter's order exactly: magic, version, segments, results, display data.
		/// </summary>
		internal static GeneratorCurve ReadBinaryReader(System.IO.BinaryReader br)
		{
			if (br == null)
				return null;

			using (MemoryStream _ms = new MemoryStream())
			{
				// LoadSave.Read fills the buffer, and the stream is rewound so reading starts at
				// the magic number.
				calneVo.LoadSave.Read(br, _ms);
				_ms.Seek(0L, SeekOrigin.Begin);

				using (BinaryReader _reader = new BinaryReader(_ms))
				{
					if (_reader.ReadInt32() != MAGIC_NUMBER)
						return null;

					_reader.ReadInt32();

					GeneratorCurve _curve = new GeneratorCurve();

					if (_curve.m_segments == null)
						_curve.m_segments = new System.Collections.Generic.List<GeneratorCurveSegment>();

					// Segments that ChartHelper returns as null are dropped, but their bytes are
					// still consumed, so later sections stay aligned.
					int _segmentsCount = _reader.ReadInt32();
					for (int _ct = 0; _ct < _segmentsCount; _ct++)
					{
						GeneratorCurveSegment _segment = ChartHelper.ReadGeneratorCurveSegment(_reader);
						if (_segment != null)
							_curve.m_segments.Add(_segment);
					}

					if (_curve.m_results == null)
						_curve.m_results = new System.Collections.Generic.Dictionary<System.DateTime, double>();

					int _resultsCount = _reader.ReadInt32();
					for (int _ct = 0; _ct < _resultsCount; _ct++)
					{
						DateTime _key = DateTime.FromBinary(_reader.ReadInt64());
						double _value = _reader.ReadDouble();
						// Dictionary.Add throws on a repeated date, so a block with duplicate keys
						// fails to load.
						_curve.m_results.Add(_key, _value);
					}

					if (_curve.m_displayData == null)
						_curve.m_displayData = new System.Collections.Generic.Dictionary<System.DateTime, GeneratorCurveItemData>();

					int _displayCount = _reader.ReadInt32();
					for (int _ct = 0; _ct < _displayCount; _ct++)
					{
						DateTime _key = DateTime.FromBinary(_reader.ReadInt64());
						GeneratorCurveItemData _data = ChartHelper.ReadGeneratorCurveItemData(_reader);
						// Display items read as null are skipped, so DisplayData can end up with
						// fewer entries than the saved count.
						if (_data != null)
							_curve.m_displayData.Add(_key, _data);
					}

					_curve.ProtoAfterDeserialization();
					return _curve;
				}
			}
		}
		
	}
}
