/*
 * Releases a pie geometry's native handle and supplies internal helpers for absolute value,
 * maximum, ARGB packing and colour choice, each written as a switch-driven state loop. Every
 * helper first resets a pass counter. It then compares its key arguments, combined with that
 * counter, against a fixed constant to choose either the real result or a fallback. Many next
 * states are computed from entries of the shared arrays D2DLayer.StateTable and
 * D2DDevice.StateBytes, so the loops depend on those tables' contents. SelectColor hands its
 * branch choice to NextColorState and can also rewrite one entry of D2DLayer.StateTable.
 */
using System;
using System.Drawing;

namespace unvell.D2DLib
{
	/// <summary>
	/// Geometry object for drawing pies
	/// </summary>
	public class D2DPieGeometry : D2DGeometry
	{
		/// <summary>
		/// Release allocated resources
		/// </summary>
		public override void Dispose()
		{
			// Passes the native handle from GetHandle to the native destroy call; this method
			// releases nothing else.
			NativeMethods.Geometry.Destroy(GetHandle());
		}

		/// <summary>
		/// Starts in state 6, which falls to the default branch, resets pass and goes to the test
		/// in state 0. When (key ^ salt) - 82, XORed with pass, is zero, state 5 stores
		/// Math.Abs(value). For example, key ^ salt = 82 on the first pass selects state 5.
		/// Otherwise the next state is read from entry 574 of the character table.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static float Abs(float value, char key, int salt)
		{
			float result = default(float);
			char[] chars = D2DLayer.StateTable;
			byte[] bytes = D2DDevice.StateBytes;
			int pass = 0;
			int state = 6;

			while (true)
			{
				switch (state)
				{
					case 0:
						// pass is 0 at the first test and grows at state 1, so a key pair that
						// matched on pass 0 gives 1 on pass 1 and no longer matches.
						state = (((key ^ salt) - 82) ^ pass) == 0 ? 5 : chars[574] - 49044;
						break;

					case 1:
					case 3:
						pass++;
						state = bytes[96] - 64;
						break;

					case 4:
					case 8:
						// States 4 and 8 return the input unchanged rather than its absolute
						// value.
						result = value;
						state = 1;
						break;

					case 5:
					case 9:
						result = Math.Abs(value);
						state = 1;
						break;

					case 7:
						return result;

					case 10:
						state = 0;
						break;

					case 11:
						state = chars[225] - 53965;
						break;

					default:
						pass = 0;
						state = 0;
						break;
				}
			}
		}

		/// <summary>
		/// Returns Math.Max(a, b) only when (key ^ salt) - 83 is zero on the first pass. Otherwise
		/// state 3 stores a, state 11 increments pass and state 2 returns a. Example: a = 1, b = 5
		/// with key ^ salt = 82 gives -1 at the test, so 1 is returned, not 5.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static float Max(float a, float b, short key, char salt)
		{
			float result = default(float);
			byte[] bytes = D2DDevice.StateBytes;
			int pass = 0;
			int state = 6;

			while (true)
			{
				switch (state)
				{
					case 0:
					case 7:
						state = 5;
						break;

					case 2:
						return result;

					case 3:
						result = a;
						state = 11;
						break;

					case 5:
						state = (((key ^ salt) - 83) ^ pass) == 0 ? 9 : 3;
						break;

					case 6:
					case 8:
						pass = 0;
						state = 5;
						break;

					case 9:
						result = Math.Max(a, b);
						// After a real maximum, the exit state is the difference of StateBytes
						// entries 86 and 148 rather than a fixed number.
						state = bytes[86] - bytes[148];
						break;

					case 10:
						state = 2;
						break;

					case 11:
						pass++;
						state = 2;
						break;

					default:
						state = bytes[55] / 2;
						break;
				}
			}
		}

		/// <summary>
		/// The color is passed by reference but is only read here. When (key ^ salt) - 1 is zero on
		/// the first pass, state 8 stores color.ToArgb(); otherwise state 9 stores 1 as the
		/// fallback. Both paths take their next states from the shared tables before reaching a
		/// return state (3, 6 or 7).
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static int ToArgb(ref Color color, int key, char salt)
		{
			int result = default(int);
			byte[] bytes = D2DDevice.StateBytes;
			char[] chars = D2DLayer.StateTable;
			int pass = 0;
			int state = 2;

			while (true)
			{
				switch (state)
				{
					case 0:
						state = (((key ^ salt) - 1) ^ pass) == 0 ? 8 : 9;
						break;

					case 1:
					case 10:
						state = bytes[71] - 23;
						break;

					case 2:
						pass = 0;
						state = 0;
						break;

					case 3:
					case 6:
					case 7:
						return result;

					case 4:
						state = chars[515] - 27124;
						break;

					case 8:
						result = color.ToArgb();
						state = 11;
						break;

					case 9:
						result = 1;
						state = bytes[63] - 59;
						break;

					case 11:
						pass++;
						state = chars[119] - 33888;
						break;

					default:
						state = bytes[234];
						break;
				}
			}
		}

		/// <summary>
		/// Starts in state 37, which falls to the default branch and resets pass, then picks a
		/// colour state through NextColorState. Colour states that move to 8 increment pass and
		/// return through state 43. Example: key ^ index = 65 gives selector 2, which leads to
		/// state 3 and returns Gray. A value of 72 gives selector 9, which leads to state 14 and
		/// returns Red.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static Color SelectColor(char key, int index)
		{
			Color result = default(Color);
			char[] chars = D2DLayer.StateTable;
			byte[] bytes = D2DDevice.StateBytes;
			int pass = 0;
			int state = 37;

			while (true)
			{
				switch (state)
				{
					case 0:
						// On the first call pass is 0, so the selector is simply (key ^ index) -
						// 63.
						state = NextColorState(((key ^ index) - 63) ^ pass, chars, bytes);
						break;

					case 1: result = Color.Chocolate; state = 8; break;
					case 2: result = Color.Chartreuse; state = bytes[14] - 13; break;
					case 3: result = Color.Gray; state = 8; break;
					case 4: result = Color.Gold; state = 8; break;
					case 5: result = Color.LawnGreen; state = chars[137] - 2575; break;
					case 6: result = Color.DarkSeaGreen; state = bytes[234] * 4; break;
					case 7: result = Color.DarkGray; state = 8; break;

					case 8:
						pass++;
						state = 43;
						break;

					case 9: result = Color.SlateGray; state = chars[176] - 24592; break;
					case 10: result = Color.DarkGreen; state = 8; break;

					case 11:
					case 25:
						result = Color.Brown;
						state = bytes[153] - 65;
						break;

					case 12: result = Color.YellowGreen; state = 8; break;
					case 13: result = Color.MediumSpringGreen; state = 8; break;
					case 14: result = Color.Red; state = 8; break;

					case 15:
					case 49:
						result = Color.Green;
						state = chars[584] - 44686;
						break;

					case 16:
						{
							result = Color.MediumVioletRed;
							int next = chars[94] - 7837;
							// Besides choosing MediumVioletRed, this state ORs entry 65 into entry
							// 361 of the shared character table and masks the result with 223,
							// which clears bit 5. The table therefore changes for every later
							// caller.
							D2DLayer.StateTable[361] = (char)(((uint)D2DLayer.StateTable[361] | (uint)D2DLayer.StateTable[65]) & 223u);
							state = next;
							break;
						}

					case 17: result = Color.LightGoldenrodYellow; state = 8; break;

					case 18:
					case 48:
						result = Color.Orange;
						state = 8;
						break;

					case 19: result = Color.SeaGreen; state = chars[508] / 5; break;
					case 20: result = Color.Goldenrod; state = 8; break;
					case 21: result = Color.IndianRed; state = 8; break;
					case 22: result = Color.Black; state = bytes[135] - bytes[40]; break;
					case 23: result = Color.LightCoral; state = 8; break;
					case 24: result = Color.Coral; state = 8; break;

					case 26:
						state = 0;
						break;

					case 27: result = Color.AliceBlue; state = chars[523] - 1453; break;
					case 28: result = Color.LimeGreen; state = 8; break;
					case 29: result = Color.Transparent; state = bytes[239] - bytes[148]; break;
					case 30: result = Color.OliveDrab; state = 8; break;
					case 31: result = Color.DarkOrange; state = bytes[6] - 196; break;
					case 32: result = Color.Sienna; state = 8; break;
					case 33: result = Color.MintCream; state = 8; break;
					case 35: result = Color.BurlyWood; state = 8; break;
					case 36: result = Color.DarkGoldenrod; state = 8; break;
					case 38: result = Color.Ivory; state = 8; break;

					case 39:
						// State 39 yields the empty default Color instead of a named colour.
						result = default(Color);
						state = chars[102] - 56300;
						break;

					case 40: result = Color.Honeydew; state = 8; break;
					case 41: result = Color.Firebrick; state = bytes[227] - 68; break;
					case 42: result = Color.GhostWhite; state = chars[340] - 20785; break;

					case 43:
						return result;

					case 44: result = Color.Yellow; state = 8; break;
					case 45: result = Color.SandyBrown; state = bytes[163] - 191; break;
					case 46: result = Color.PaleGoldenrod; state = 8; break;
					case 47: result = Color.Olive; state = bytes[69] * 8; break;

					default:
						pass = 0;
						state = 0;
						break;
				}
			}
		}

		/// <summary>
		/// Maps a selector to the next SelectColor state without side effects. Fixed selectors go
		/// straight to colour states: 0 goes to 29 (Transparent) and 24 goes to 1 (Chocolate).
		/// Other selectors derive their state from table entries.
		/// </summary>
		private static int NextColorState(int selector, char[] chars, byte[] bytes)
		{
			switch (selector)
			{
				case 0: return 29;
				case 1: return 22;
				case 2: return 3;
				case 3: return chars[316] - 55995;
				case 4: return 42;
				case 5: return bytes[80];
				case 6: return 40;
				case 7: return 38;
				case 8: return bytes[132];
				case 9: return 14;
				case 10: return chars[420] - 22280;
				case 11: return chars[273] - 21843;
				case 12: return 24;
				case 13: return bytes[87] - 156;
				case 14: return 41;
				case 15: return bytes[186] + 6;
				case 16: return 4;
				case 17: return chars[517] - 14203;
				case 18: return 46;
				case 19: return 36;
				case 20: return bytes[209] - 197;
				case 21: return bytes[122] - 172;
				case 22: return chars[507] - 32458;
				case 23: return chars[80] - 47364;
				case 24: return 1;
				case 25: return 25;
				case 26: return bytes[58] - 25;
				case 27: return 32;
				case 28: return chars[403] - 33034;
				case 29: return chars[446] - 35934;
				case 30: return 15;
				case 31: return 19;
				case 32: return bytes[165] - bytes[239];
				case 33: return chars[181] - 12365;
				case 34: return chars[552] - 28442;
				case 35: return 10;
				case 36: return 47;
				case 37: return chars[420] - 22271;
				case 38: return chars[574] - 49050;
				case 39: return 27;
				// Negative selectors and any selector above 39 land here and take their state from
				// entry 372 of the character table.
				default: return chars[372] - 3114;
			}
		}
	}
}
