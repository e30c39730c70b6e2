/*
 * Generates a synthetic continuation of a price history as new bars for Monte Carlo runs.
 * CreateSimulationData measures average body, wick, volume and bar-to-bar change sizes from the
 * source. It rebuilds a smoothed cyclical curve of the closes with the private DFT and inverse DFT
 * helpers. It walks that curve back and forth with AdvanceStepByDirection, adding a sine wave,
 * random noise and a linear drift set by trendDirection. Displace predicts where that walk will
 * end, so the drift can be reduced by the move the curve already makes. The closes then get random
 * opens, wicks, volumes and weekday timestamps, and are appended to a BarSerie.
 */
using System;
using PrinoTec.EasyScript;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using SymbolManagerConnector;

namespace Montecarlo
{
    public static class HistoricalDataSimulation
    {
		
        /// <summary>
        /// Returns null unless source has at least 5 bars, numBarsToSimulate is at least 5, all
        /// seven arrays exist with equal lengths and each derived statistic is non-empty.
        /// trendDirection is a percentage move over the whole simulated span, volatilityOffset is a
        /// percentage added to the noise amplitude, and a tickID above zero turns on tick rounding.
        /// </summary>
        public static BarSerie CreateSimulationData(BarSerie source, int numBarsToSimulate, double trendDirection, double volatilityOffset, int secondsPeriodicity, int tickID = -1, Boolean copyBarsFromSource = true) {
			
			BarSerie resultData = null;
			
			if(source != null && source.Count >= 5 && numBarsToSimulate >= 5) {
				
				double[] f_dateTimeTicks = null; 
				double[] f_open = null;
				double[] f_high = null;
				double[] f_low = null;
				double[] f_close = null;
				double[] f_tickVolume = null;
				double[] f_volume = null;
				
				source.GetArrays(-1, ref f_dateTimeTicks, ref f_open, ref f_high, ref f_low, ref f_close, ref f_tickVolume, ref f_volume);
				
				if(f_dateTimeTicks != null && f_open != null && f_high != null && f_low != null && f_close != null && f_tickVolume != null && f_volume != null) {
					
					int numFBars = f_dateTimeTicks.Length;
					
					if(numFBars >= 5) {
						
						if(numFBars == f_open.Length && numFBars == f_high.Length && numFBars == f_low.Length && numFBars == f_close.Length && numFBars == f_tickVolume.Length && numFBars == f_volume.Length) {
							
							TaSdkField f_ltO = new TaSdkField(f_open);
							TaSdkField f_ltH = new TaSdkField(f_high);
							TaSdkField f_ltL = new TaSdkField(f_low);
							TaSdkField f_ltC = new TaSdkField(f_close);
							TaSdkField f_ltTV = new TaSdkField(f_tickVolume);
							TaSdkField f_ltV = new TaSdkField(f_volume);
							
							// Rounded to int because these averages later become exclusive upper
							// bounds for Random.Next.
							int avgTFV = (int)Math.Round(f_tickVolume.Average());
							int avgV = (int)Math.Round(f_volume.Average());
							double absVAvg = 0;
							
							// Mean candle body size, the absolute difference of open and close.
							TaSdkField rChange = TechnicalAnalysis.Abs(TechnicalAnalysis.Difference(f_ltO, f_ltC));
							
							if(rChange != null && rChange.Data != null && (rChange.DataLength >= 1)) {
								
								absVAvg = rChange.Data.Average();
								
								// avgChange becomes the mean upper wick: high minus the larger of
								// open and close.
								rChange = TechnicalAnalysis.Difference(f_ltH, TechnicalAnalysis.MaxOf(f_ltO, f_ltC, null, null, null, null, null, null));
								
								double avgChange = 0;
								double avgAbsChange = 0;
								double avgDirec = 0;
								
								TaSdkField avC = rChange;
								
								if(avC != null && avC.Data != null && (avC.DataLength >= 1)) {
									
									avgChange = avC.Data.Average();
									
									// avgAbsChange becomes the mean lower wick: the smaller of
									// open and close minus low.
									rChange = TechnicalAnalysis.Difference(TechnicalAnalysis.MinOf(f_ltO, f_ltC, null, null, null, null, null, null), f_ltL);
									
									if(rChange != null && rChange.Data != null && (rChange.DataLength >= 1)) {
										
										avgAbsChange = rChange.Data.Average();
										// Absolute one-bar rate of change of the close; its
										// average, skipping zero moves and values at or above
										// upperLimit, sets the noise amplitude avgDirec.
										rChange = TechnicalAnalysis.Abs(TechnicalAnalysis.PriceROC(f_ltC, 1));
										
										if(rChange != null && rChange.Data != null && (rChange.DataLength >= 2)) {
											
											TaSdkField upperLimit = MathNET.Mid(rChange, rChange.DataLength - 1, 1.0, 1);
											
											IEnumerable<double> he = rChange.Data.Where(i => i < upperLimit.Value && i > double.Epsilon);
									
											avgDirec = he.Average();
											
											// Widens the measured statistics before they shape
											// random bars: bodies and volumes are doubled, wicks
											// quadrupled.
											absVAvg = absVAvg * 2;
											avgChange = avgChange * 4;
											avgAbsChange = avgAbsChange * 4;
											avgTFV = avgTFV * 2;
											avgV = avgV * 2;
										
											Tuple<double[], double[]> fftFreqs = CalculateFFTStatic(f_close);
										
											// Scales every bin by 2/N. For bin zero this gives
											// twice the mean close, which the 0.5 factor below
											// brings back to the mean, while the frequencies in
											// between come out at roughly half their amplitude.
											double invc = 1.0 / f_close.Length * 2;
										
											for(int r = 0; r < fftFreqs.Item1.Length; r++) {
									
												fftFreqs.Item1[r] *= invc;
												fftFreqs.Item2[r] *= invc;
									
											}
										
											// The curve has 2*(N/2) points, so with an odd number
											// of closes it is one shorter than the history.
											double[] reverseFFT = CalculateReverseFFTStatic(fftFreqs.Item1, fftFreqs.Item2);
									
											if(reverseFFT != null && reverseFFT.Length >= 5) {
										
												for(int z = 0; z < reverseFFT.Length; z++) {
													reverseFFT[z] = reverseFFT[z] * 0.5;
												}
										
												int rp = reverseFFT.Length - 1;
												int lp = 0;
												// Tilts the curve so its last point lands on the
												// original first value. For length 5, first 10 and
												// last 15 the step is -1: the first becomes 9 and
												// the last 15-5=10.
												double fXdif = -((reverseFFT[rp] - reverseFFT[lp]) / reverseFFT.Length);
										
												double xFDif = fXdif;
										
												for(int z = 0; z < reverseFFT.Length; z++) {
											
													reverseFFT[z] += xFDif;
											
													xFDif += fXdif;
												}
										
												int trendOrigin = 0;
									
												bool UseMin = true;
										
												// A rising trend starts at the curve's lowest point
												// and a falling one at its highest. The walk goes
												// forward when that point lies in the first half and
												// backward otherwise; no trend starts at index 0
												// going forward.
												if(trendDirection > double.Epsilon) {
									
													double minTDif = Double.PositiveInfinity;
													int minTDifP = -1;
									
													for(int i = 0; i < reverseFFT.Length; i++) {
														double sV = reverseFFT[i];
											
														if(sV < minTDif) {
											
															minTDif = sV;
															minTDifP = i;
														}
													}
										
													if(minTDifP >= 0) {
									
														trendOrigin = minTDifP;
										
														if(minTDifP < (reverseFFT.Length * 0.5)) {
										
															UseMin = true;
														} else {
										
															UseMin = false;
														}
													}
									
												} else if(trendDirection < -double.Epsilon) {
									
													double maxTDif = Double.NegativeInfinity;
													int maxTDifP = -1;
									
													for(int i = 0; i < reverseFFT.Length; i++) {
														double sV = reverseFFT[i];
											
														if(sV > maxTDif) {
											
															maxTDif = sV;
															maxTDifP = i;
														}
													}
										
													if(maxTDifP >= 0) {
									
														trendOrigin = maxTDifP;
										
														if(maxTDifP < (reverseFFT.Length * 0.5)) {
										
															UseMin = true;
														} else {
										
															UseMin = false;
														}
													}
									
												} else {
									
													trendOrigin = 0;
													UseMin = true;
												}
										
												// Shifts the whole curve so its value at trendOrigin
												// equals the last historical close, so the
												// simulation starts from that level.
												double soffset = reverseFFT[trendOrigin] - f_close[f_close.Length - 1];
										
												for(int z = 0; z < reverseFFT.Length; z++) {
													reverseFFT[z] -= soffset;
												}
										
												int startPeriod = 0;
										
												if(Math.Abs(trendDirection) > double.Epsilon) {
											
													// Predicts the index the back-and-forth walk reaches
													// after numBarsToSimulate steps; an out-of-range
													// result falls back to 0.
													startPeriod = Displace(numBarsToSimulate, reverseFFT.Length, trendOrigin, UseMin);
											
													if(startPeriod < 0 || startPeriod >= reverseFFT.Length) {
														startPeriod = 0;
													}
												}
										
												double movement = 0;
									
												// Subtracts the percentage move the curve already
												// makes, so the linear drift supplies only the rest.
												// For example, trend 10, origin value 100 and end
												// value 104 leave 6. With no trend both indices are
												// 0 and the movement is 0.
												if(trendDirection > double.Epsilon) {
									
													movement = reverseFFT[startPeriod] * 100 / reverseFFT[trendOrigin] - 100;
									
													trendDirection -= movement;
									
												} else {
									
													movement = reverseFFT[trendOrigin] * 100 / reverseFFT[startPeriod] - 100;
											
													trendDirection += movement;
									
												}
									
												// For example, volatilityOffset 20 multiplies the
												// noise amplitude by 1.2.
												avgDirec = (avgDirec * (100 + volatilityOffset)) / 100;
									
												double noise = f_ltC.Value;
									
												double[] sData = new double[numBarsToSimulate];
									
												Random mytick = null;
									
												// Seeded from four bytes of a new GUID, so the path
												// is not tied to a fixed seed.
												mytick = new Random(BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 12));
									
												double n = noise;
									
												double phase = 2 * Math.PI * mytick.NextDouble();
									
												// Per-bar drift, accumulated in avgChange2. With
												// trend 6, start 100 and 60 bars it adds 0.1 per
												// bar, reaching 5.9 on the last bar.
												double avgChangeLP = (trendDirection / 100) * noise / numBarsToSimulate;
												double avgChange2 = 0;
									
												for(int count = 0; count < numBarsToSimulate; count++) {
									
													// Each bar advances the sine phase by a random 1/100
													// to 1/149 of a full cycle.
													int phaseOffset = 100 + mytick.Next(50);
									
													double phaseDif = (2 * Math.PI) / phaseOffset;
									
													double bValue = reverseFFT[trendOrigin];
									
													// The sine and uniform noise are percentages
													// (avgDirec) of the previous simulated close n, so
													// the noise scales with the price level.
													double noiseChange = Math.Sin(phase) * avgDirec * 0.01 * n;
										
													double volatilityChange2 = (mytick.NextDouble() - 0.5) * avgDirec * 0.01 * 0.3 * n;
									
													sData[count] = bValue + noiseChange + volatilityChange2 + avgChange2;
									
													// Values near or below zero are replaced: the first
													// bar falls back to f_ltC.Value, and later bars
													// subtract from the previous close, so previous 5
													// and computed -1 give 6.
													if(sData[count] < double.Epsilon) {
														if(count == 0) {
															sData[count] = f_ltC.Value;
														} else {
															sData[count] = sData[count - 1] - sData[count];
														}
													}
									
													n = sData[count];
													AdvanceStepByDirection(ref trendOrigin, ref UseMin, reverseFFT.Length);
									
													phase += phaseDif;
													avgChange2 += avgChangeLP;
												}
									
												DateTime sampleTime = new DateTime((long)f_dateTimeTicks[f_dateTimeTicks.Length - 1]);
									
												// Daily bars start at the next midnight, other
												// periodicities one second after the last source
												// bar.
												if(secondsPeriodicity == 86400) {
													sampleTime = sampleTime.Date.AddDays(1);
												} else {
													sampleTime = sampleTime.AddSeconds(1);
												}
									
												// Steps forward one second at a time until the start
												// time is off the weekend.
												while(sampleTime.DayOfWeek == DayOfWeek.Saturday || sampleTime.DayOfWeek == DayOfWeek.Sunday) {
													sampleTime = sampleTime.AddSeconds(1);
												}
									
												// With copyBarsFromSource the result is built from
												// source; otherwise it starts empty. Simulated bars
												// are appended in both cases.
												if(copyBarsFromSource) {
											
													resultData = new BarSerie(source, false);
							
												} else {
								
													resultData = new BarSerie();
								
												}
								
												for(int count = 0; count < numBarsToSimulate; count++) {
									
													double newClose = sData[count];
									
													double opV;
									
													// A rising close puts the open mostly below it
													// (range -1.4 to +0.6 bodies) and a falling close
													// mostly above it (-0.6 to +1.4), so candle colour
													// tends to follow direction.
													if(newClose > noise) {
														opV = newClose + ((mytick.NextDouble() - 0.7) * 2 * absVAvg);
													} else {
														opV = newClose + ((mytick.NextDouble() - 0.3) * 2 * absVAvg);
													}
									
													noise = newClose;
									
													double dice = mytick.NextDouble();
									
													double hV = Math.Max(opV, newClose);
													double lV = Math.Min(opV, newClose);
									
													// About a third of bars get only a lower wick, a
													// third only an upper wick and the rest both.
													if(dice <= .33) {
														lV -= (mytick.NextDouble() * avgAbsChange);
													} else if(dice >= .67) {
														hV += (mytick.NextDouble() * avgChange);
													} else {
														hV += (mytick.NextDouble() * avgChange);
														lV -= (mytick.NextDouble() * avgAbsChange);
													}
									
													// Volumes are uniform between 0 and the doubled
													// average minus one.
													long tickVolumeValue = mytick.Next(avgTFV);
													long volumeValue = mytick.Next(avgV);
													
													if(tickID > 0) {
									
														opV = Connection.RoundTick(tickID, opV);
														hV = Connection.RoundTick(tickID, hV);
														lV = Connection.RoundTick(tickID, lV);
														newClose = Connection.RoundTick(tickID, newClose);
													}
													
													Bar newBar = new Bar(sampleTime, opV, hV, lV, newClose, tickVolumeValue, volumeValue);
											
													resultData.Append(newBar);
													
													sampleTime = sampleTime.AddSeconds((secondsPeriodicity));
									
													// Only daily bars skip weekends as the series
													// advances; intraday timestamps run straight
													// through.
													if(secondsPeriodicity == 86400) {
														while(sampleTime.DayOfWeek == DayOfWeek.Saturday || sampleTime.DayOfWeek == DayOfWeek.Sunday) {
															sampleTime = sampleTime.AddDays(1);
														}
													}
									
												}
							
											}
							
										}
                                    
                                    }
                                }
                            }
                        }
                    }
                }
            }
			
			return resultData;
		}
		
		/// <summary>
		/// Walks val steps from start, bouncing between 0 and listSize-1, and returns the final
		/// index. For example, listSize 10, start 7, forward, val 5 reaches 9 after 2 steps and
		/// comes back 3, returning 6.
		/// </summary>
		private static int Displace(int val, int listSize, int start, bool downUp) {
			
			int result = int.MinValue;
			
			if(downUp == true) {
				int offset = listSize - start - 1;
				
				if(val < offset) {
					result = start + val;
				} else {
					val -= offset;
					start = listSize - 1;
					return Displace(val, listSize, start, false);
				}
				
			} else {
				int offset = start;
				
				if(val < offset) {
					result = start - val;
				} else {
					val -= offset;
					start = 0;
					return Displace(val, listSize, start, true);
				}
			}
			
			
			return result;
		}
		
		/// <summary>
		/// Moves one index per call and reverses at the ends. Going up, reaching totalFrame-1 sets
		/// the position to totalFrame-2; going down past 0 sets it to 1.
		/// </summary>
		private static void AdvanceStepByDirection(ref int currentPos, ref bool goingUp, int totalFrame) {
			
			if(goingUp) {
				currentPos++;
				
				if(currentPos >= totalFrame - 1) {
					currentPos = totalFrame - 2;
					goingUp = false;
				}
				 
			} else {
				currentPos--;
				
				if(currentPos < 0) {
					currentPos = 1;
					goingUp = true;
				}
			}
			
		}
		
		/// <summary>
		/// Direct O(N²) discrete Fourier transform over bins 0 to N/2 by default. The sine sums use
		/// a positive sign that the inverse below matches.
		/// </summary>
		private static Tuple<double[], double[]> CalculateFFTStatic(double[] input, int retType = 0)
        {
            double[] real = new double[input.Length / 2 + 1];
			
			double[] imag = new double[input.Length / 2 + 1];
			
			if (retType == 0)
				retType = input.Length / 2;
			
            for (int k = 0; k <= retType; k++)
            {
                double sumReal = 0;
                double sumImag = 0;
                for (int n = 0; n < input.Length; n++)
                {
                    sumReal += input[n] * Math.Cos(2 * Math.PI * k / input.Length * n);
                    sumImag += input[n] * Math.Sin(2 * Math.PI * k / input.Length * n);
                }
                real[k] = sumReal;
                imag[k] = sumImag;
            }
			
			
			return new Tuple<double[], double[]>(real, imag);
        }
		
		/// <summary>
		/// Rebuilds a signal as sums of cosines and sines weighted by real and imag; by default the
		/// output has 2*(bins-1) points, e.g. 51 bins give 100.
		/// </summary>
		private static double[] CalculateReverseFFTStatic(double[] real, double[] imag, int retType = 0)
        {
            if (real.Length != imag.Length)
                throw new ArgumentException("real and imag arrays must be of the same length.");

            double[] output;
			
			if(retType == 0)
				output = new double[(real.Length - 1) * 2];
			else
				output = new double[retType];
			
			int nF = imag.Length;
			int nO = output.Length / 2;
			
			// Caps the highest summed bin at half the output length; the loop below includes that
			// bin.
			if(nF > nO) {
				nF = nO;
			}

            for (int n = 0; n < output.Length; n++)
            {
                for (int k = 0; k <= nF; k++)
                {
                    output[n] += Math.Cos(2 * Math.PI * k / output.Length * n) * real[k];
                    output[n] += Math.Sin(2 * Math.PI * k / output.Length * n) * imag[k];
                }
            }

            return output;
        }
    }
}
