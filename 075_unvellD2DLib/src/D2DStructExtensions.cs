/*
 * Small accessors over WinForms and GDI+ values (a Point coordinate, a Timer's Enabled flag and
 * Stop, a PaintEventArgs' Graphics, a default Color, and conversion to D2DColor), each run inside
 * a loop that switches on an integer state until a return case is hit. Which member is read, or
 * whether the call is made, depends on comparing key XOR salt, minus a per-method constant, with a
 * pass counter. Many next states are read from the static arrays Win32.Ⴍ and
 * D2DWinFormExtensions.Ⴈ, and two methods write entries of those arrays, so their contents are
 * state shared across calls and steer the paths taken.
 */
using System.Drawing;
using System.Security;
using System.Windows.Forms;

namespace unvell.D2DLib
{
	public static class D2DStructExtensions
	{
		/// <summary>
		/// Yields point.X or point.Y from the selector in state 4, or 1 from the fallback cases.
		/// </summary>
		[SecuritySafeCritical]
		internal static int GetPointValue(ref Point point, char key, short salt)
		{
			int result = default;
			int counter = 0;
			int half, offset;
			int state = 1;
			byte[] bytes = unvell.D2DLib.WinForm.Win32.Ⴍ;
			char[] chars = unvell.D2DLib.WinForm.D2DWinFormExtensions.Ⴈ;
			while (true)
			{
				switch (state)
				{
					case 0:
					case 3:
					case 7:
						result = 1;
						state = 8;
						break;
					case 1:
					case 6:
						counter = 0;
						state = bytes[255] - 16;
						break;
					case 2:
						return result;
					case 4:
						// Minus binds tighter than XOR, so this is ((salt ^ key) - 111) ^ counter;
						// with counter 0, salt ^ key of 111 reads X and 112 reads Y, e.g. key 'a'
						// (97) with salt 14 gives 111 and with salt 17 gives 112.
						switch ((salt ^ key) - 111 ^ counter)
						{
							case 0:
								state = 5;
								break;
							case 1:
								state = 9;
								break;
							default:
								state = bytes[59] - 45;
								break;
						}
						break;
					case 5:
						result = point.X;
						state = chars[185] - 28578;
						break;
					case 8:
						counter++;
						half = 1224;
						offset = 54;
						// 1224 / 2 - 54 is 558, which is not above 612, so this test is always
						// false and state 8 always goes to the return in state 2.
						if (612 < half / 2 - offset)
						{
							state = 4;
						}
						else
						{
							state = 2;
						}
						break;
					case 9:
						// Once Y is stored, state 8 bumps the counter and the method returns Y.
						result = point.Y;
						state = 8;
						break;
					case 10:
						state = 4;
						break;
					default:
						state = 1;
						break;
				}
			}
		}

		/// <summary>
		/// Yields timer.Enabled when the selector matches and false when it does not.
		/// </summary>
		[SecuritySafeCritical]
		internal static bool IsTimerEnabled<TTimer>(TTimer timer, int key, short salt) where TTimer : Timer
		{
			bool result = default;
			int square = default;
			int counter = 0;
			int state = 4;
			byte[] bytes = unvell.D2DLib.WinForm.Win32.Ⴍ;
			while (true)
			{
				switch (state)
				{
					case 0:
					case 7:
						result = timer.Enabled;
						state = 8;
						break;
					case 1:
					case 5:
						if (square % 2 != 0)
						{
							state = 6;
						}
						else
						{
							state = 3;
						}
						break;
					case 3:
						return result;
					case 4:
						counter = 0;
						state = bytes[63] - 234;
						break;
					case 6:
						// Matches when (salt ^ key) - 100 equals the counter, which is 0 on the
						// first pass after state 4 resets it.
						switch ((salt ^ key) - 100 ^ counter)
						{
							case 0:
								state = 0;
								break;
							default:
								state = 9;
								break;
						}
						break;
					case 8:
						counter++;
						// State 10 turns this into salt*salt + salt, a product of two consecutive
						// integers, so it is always even and state 5 always leads to the return in
						// state 3.
						square = salt * salt;
						state = 10;
						break;
					case 9:
						result = false;
						state = 8;
						break;
					case 10:
						short value = salt;
						int previous = square;
						// Rewrites an entry of the shared char array from itself and a byte-array
						// entry on each pass, so later reads of Ⴈ[125] by any method see the new
						// value.
						unvell.D2DLib.WinForm.D2DWinFormExtensions.Ⴈ[125] = (char)(((uint)unvell.D2DLib.WinForm.D2DWinFormExtensions.Ⴈ[125] | (uint)unvell.D2DLib.WinForm.Win32.Ⴍ[57]) & 220u);
						square = value + previous;
						state = 5;
						break;
					case 11:
						state = 6;
						break;
					default:
						state = 4;
						break;
				}
			}
		}

		/// <summary>
		/// Calls timer.Stop once when (salt ^ key) - 94 equals the counter, which the default case
		/// sets to 0 before the first test.
		/// </summary>
		[SecuritySafeCritical]
		internal static void StopTimer<TTimer>(TTimer timer, short key, int salt) where TTimer : Timer
		{
			int counter = default, square = default;
			int state = 0;
			char[] chars = unvell.D2DLib.WinForm.D2DWinFormExtensions.Ⴈ;
			while (true)
			{
				switch (state)
				{
					case 1:
						switch ((salt ^ key) - 94 ^ counter)
						{
							case 0:
								state = 9;
								break;
							default:
								state = chars[89] - 49474;
								break;
						}
						break;
					case 2:
						if (square % 2 != 0)
						{
							state = 1;
						}
						else
						{
							state = 5;
						}
						break;
					case 3:
						counter++;
						state = 7;
						break;
					case 4:
						state = 2;
						break;
					case 5:
						return;
					case 6:
					case 9:
						timer.Stop();
						state = 3;
						break;
					case 7:
						square = key * key;
						// key*key + key is even for every key, so state 2 always goes on to the
						// return in state 5.
						square = key + square;
						state = 2;
						break;
					case 8:
						state = chars[160] - 4260;
						break;
					default:
						counter = 0;
						state = 1;
						break;
				}
			}
		}

		/// <summary>
		/// Returns args.Graphics on a matching selector and null when the selector in state 5 does
		/// not match.
		/// </summary>
		[SecuritySafeCritical]
		internal static Graphics GetGraphics<TArgs>(TArgs args, char key, int salt) where TArgs : PaintEventArgs
		{
			Graphics result = default;
			int counter = 0;
			int state = 1;
			byte[] bytes = unvell.D2DLib.WinForm.Win32.Ⴍ;
			char[] chars = unvell.D2DLib.WinForm.D2DWinFormExtensions.Ⴈ;
			while (true)
			{
				switch (state)
				{
					case 0:
					case 3:
						return result;
					case 1:
						counter = 0;
						state = 5;
						break;
					case 2:
						state = chars[246] - 14588;
						break;
					case 4:
					case 8:
						result = args.Graphics;
						state = 9;
						break;
					case 5:
						int mixed = key ^ salt;
						int bias = 72;
						// Addition binds tighter than &, so the shared byte becomes (old + salt) &
						// 209, changed each time state 5 runs and before the selector is tested.
						unvell.D2DLib.WinForm.Win32.Ⴍ[247] = (byte)(unvell.D2DLib.WinForm.Win32.Ⴍ[247] + salt & 209);
						switch (mixed - bias ^ counter)
						{
							case 0:
								state = bytes[113] - bytes[164];
								break;
							default:
								state = 11;
								break;
						}
						break;
					case 9:
						counter++;
						// A char squared can overflow int, but wrapping keeps parity, so key*key +
						// key is always even and this always returns in state 0.
						if ((key * key + key) % 2 == 0)
						{
							state = 0;
						}
						else
						{
							state = 10;
						}
						break;
					case 10:
						state = 5;
						break;
					case 11:
						result = null;
						state = 9;
						break;
					default:
						state = 1;
						break;
				}
			}
		}

		/// <summary>
		/// result is only ever default(Color) or Color.Black; the selector in state 5 compares (key
		/// ^ salt) - 51 with the counter.
		/// </summary>
		[SecuritySafeCritical]
		internal static Color GetDefaultColor(char key, char salt)
		{
			Color result = default;
			int counter = 0;
			Color empty;
			int state = 4;
			char[] chars = unvell.D2DLib.WinForm.D2DWinFormExtensions.Ⴈ;
			byte[] bytes = unvell.D2DLib.WinForm.Win32.Ⴍ;
			while (true)
			{
				switch (state)
				{
					case 0:
					case 2:
						counter++;
						if ((key * key + key) % 2 == 0)
						{
							// The parity test is the same always-even key*key + key, so the next
							// state always comes from byte entry 229.
							state = bytes[229];
						}
						else
						{
							state = 3;
						}
						break;
					case 1:
					case 9:
						return result;
					case 3:
					case 6:
					case 11:
						state = 5;
						break;
					case 5:
						switch ((key ^ salt) - 51 ^ counter)
						{
							case 0:
								state = bytes[102] / 4;
								break;
							default:
								state = bytes[49] - 170;
								break;
						}
						break;
					case 7:
						empty = default(Color);
						result = empty;
						state = 2;
						break;
					case 10:
						result = Color.Black;
						state = chars[118] - 45676;
						break;
					default:
						counter = 0;
						state = chars[234] - 1318;
						break;
				}
			}
		}

		/// <summary>
		/// result is only ever D2DColor.FromGDIColor(color) or default(D2DColor); the selector in
		/// state 3 compares (salt ^ key) - 56 with the counter.
		/// </summary>
		[SecuritySafeCritical]
		internal static D2DColor ToD2DColor(Color color, short key, char salt)
		{
			D2DColor result = default;
			int square = default;
			int counter = 0;
			D2DColor empty;
			int state = 7;
			char[] chars = unvell.D2DLib.WinForm.D2DWinFormExtensions.Ⴈ;
			byte[] bytes = unvell.D2DLib.WinForm.Win32.Ⴍ;
			while (true)
			{
				switch (state)
				{
					case 0:
						state = 3;
						break;
					case 1:
						square = salt + square;
						state = chars[59] - 13597;
						break;
					case 2:
						result = D2DColor.FromGDIColor(color);
						state = 6;
						break;
					case 3:
						switch ((salt ^ key) - 56 ^ counter)
						{
							case 0:
								state = chars[161] - 41322;
								break;
							default:
								state = bytes[80];
								break;
						}
						break;
					case 4:
					case 10:
						// After states 6 and 1, square holds salt*salt + salt, which is even even
						// when the int product wraps, so this branch returns in state 11.
						if (square % 2 != 0)
						{
							state = 3;
						}
						else
						{
							state = 11;
						}
						break;
					case 5:
						empty = default(D2DColor);
						result = empty;
						state = 6;
						break;
					case 6:
						counter++;
						square = salt * salt;
						state = 1;
						break;
					case 9:
						state = chars[59] - 13597;
						break;
					case 11:
						return result;
					default:
						counter = 0;
						state = chars[230] - 20377;
						break;
				}
			}
		}
	}
}
