using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Concurrent;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace calneVo
{
	/// <summary>
	/// Класс для расчёта точного округления в финансах.
	/// </summary>
	public static partial class Extensions
	{

		/// <summary>
		/// Вернуть 10 в степени digits в decimal из кэша, с ограничением от -20 до +20.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static decimal Pow10Dec(int digits)
		{
			// The clamp keeps digits + 20 within 0..40 for any int input.
			if (digits < (-20)) digits = -20;
			else if (digits > (+20)) digits = +20;

			return aa[digits + 20];
		}

		/// <summary>
		/// Округлить значение до заданного количества десятичных знаков.
		/// </summary>
		/// <param name="d">Исходное значение double.</param>
		/// <param name="digits">Количество десятичных цифр для округления. Может быть также отрицательным для округления обратно в целое число.</param>
		public static double FastRoundTo(this double d, int digits = 0)
		{

			// Zero, -0 and subnormal values all return +0.
			if ((Math.Abs(d) < double.Epsilon)) return (default(double));

			var div = Pow10i(digits);

			// Math.Round without a mode rounds midpoints to even.
			return (Math.Round(d / div) * div);
		}

		/// <summary>
		/// Округлить значение до заданного количества десятичных знаков.
		/// </summary>
		/// <param name="d">Исходное значение decimal.</param>
		/// <param name="digits">Количество десятичных цифр для округления. Может быть также отрицательным для округления обратно в целое число.</param>
		public static decimal FastRoundTo(this decimal d, int digits = 0)
		{
			// Zero returns early, skipping the division.
			if ((d == default(decimal))) return (default(decimal));

			var div = Pow10Dec(digits);

			return Math.Round(d / div) * div;
		}

		/// <summary>
		/// Вернуть 10 в степени digits в decimal. Может быть кэшированным.
		/// </summary>
		/// <param name="digits">От -20 до +20.</param>
		public static decimal Pow10iDec(int digits)
		{
			if (digits < (-20)) digits = -20;
			else if (digits > (+20)) digits = +20;

			return aa[digits + 20];
		}

		/// <summary>
		/// Округлить до валидной цены с учётом минимально возможного движения цены для инструмента.
		/// </summary>
		/// <param name="d">Исходная цена для округления.</param>
		/// <param name="tick">Дискретность шага цены.</param>
		public static double RoundTick(this double d, double tick)
		{
			// For a tick rejected here, the price is returned unrounded, and the division below is
			// never reached.
			if (!IsValidPrice(tick)) return (d);

			var step = d / tick;

			// Half a tick goes to the even step count. For example, d = 100.125 with tick 0.25
			// gives 400.5 steps, which rounds to 400 and returns 100.0.
			step = Math.Round(step, MidpointRounding.ToEven);

			var value = tick * step;

			// Округляем до количества десятичных знаков после запятой:
			var digits = GetDecimalDigits(tick);

			// In double, tick * step can leave binary noise such as 0.30000000000000004. Rounding
			// to the digit count derived from tick removes it.
			return Math.Round(value, digits);
		}

		/// <summary>
		/// Округлить до валидной цены с учётом минимально возможного движения цены для инструмента.
		/// </summary>
		/// <param name="d">Исходная цена для округления.</param>
		/// <param name="tick">Дискретность шага цены.</param>
		public static decimal RoundTick(this decimal d, decimal tick)
		{
			if (!IsValidPrice(tick)) return (d);

			var step = d / tick;

			// Same midpoint rule as the double overload, so both types round identically.
			step = Math.Round(step, MidpointRounding.ToEven);

			var value = tick * step;

			// Округляем до количества десятичных знаков после запятой:
			var digits = GetDecimalDigits(tick);

			return Math.Round(value, digits);
		}

		/// <summary>
		/// Выбрать из ряда 1-2-5 ближайшее значение: при roundUp - первое не меньшее заданного (или наибольшее), иначе - последнее не большее заданного (или наименьшее).
		/// </summary>
		private static double NiceStep(double a, bool roundUp)
		{

			double c = 0;

			if (roundUp)
			{
				for (int d = 0; d < z.Length; ++d)
				{
					if (z[d] >= a)
					{
						c = z[d];
						break;
					}
				}

				// Zero serves as the "not found" mark, so the series must not contain zero. If no
				// element is at least a, the largest is used.
				if (c == 0) c = z[z.Length - 1];

				return (c);
			}

			for (int g = z.Length - 1; g >= 0; --g)
			{
				if (z[g] <= a)
				{
					c = z[g];
					break;
				}
			}

			// If no element is at most a, the smallest is used.
			if (c == 0) c = z[0];

			return (c);
		}

		/// <summary>
		/// Выбрать из ряда 1-2-5 ближайшее значение: при roundUp - первое не меньшее заданного (или наибольшее), иначе - последнее не большее заданного (или наименьшее).
		/// </summary>
		private static decimal NiceStep(decimal a, bool roundUp)
		{

			decimal c = 0;

			if (roundUp)
			{
				for (int d = 0; d < Ⴓ.Length; ++d)
				{
					if (Ⴓ[d] >= a)
					{
						c = Ⴓ[d];
						break;
					}
				}

				if (c == 0) c = Ⴓ[Ⴓ.Length - 1];

				return (c);
			}

			for (int g = Ⴓ.Length - 1; g >= 0; --g)
			{
				if (Ⴓ[g] <= a)
				{
					c = Ⴓ[g];
					break;
				}
			}

			if (c == 0) c = Ⴓ[0];

			return (c);
		}

		/// <summary>
		/// Вернуть ближайшее "красивое" число ряда 1-2-5 (0.1, 0.2, 0.5, 1, 2, 5, 10...) строго ниже или строго выше заданного (по умолчанию - ниже).
		/// </summary>
		/// <param name="x">Заданное число.</param>
		/// <param name="roundDown">Округлять вниз?</param>
		public static double NiceNumber(this double x, bool roundDown = true)
		{
			// NaN and infinities are returned unchanged, because the logarithm below has no
			// meaning for them.
			if (double.IsNaN(x) || double.IsInfinity(x)) return (x);

			// Zero and subnormal values return +0, so the logarithm never sees zero.
			if (Math.Abs(x) < double.Epsilon) return (0d);

			var value = x;
			// Переводим модуль числа в интервал 1...9,9999:
			var abs = Math.Abs(x);
			// Floor of log10 puts the modulus into 1..9.99 after division. For example, 0.037
			// gives powerOf10 = -2 and normalized = 3.7.
			var powerOf10 = (int)Math.Floor(Math.Log10(abs));
			var normalized = abs / Pow10i(powerOf10);

			double d, v;
			int index;

			if (value >= 0)
			{
				if (roundDown)
				{
					d = NiceStep(normalized, false);

					v = d * Pow10i(powerOf10);

					// If the series value equals the input exactly (x = 2 gives v = 2), it is not
					// strictly below. So the code steps to the previous series element instead.
					if (v < value) return (v);

					index = Array.IndexOf(z, d);

					if (index > 0)
					{
						d = z[index - 1];
					}
					else
					{
						// The first series element has no predecessor. The result wraps to the
						// last element one decade lower.
						--powerOf10;

						d = z[z.Length - 1];
					}

					return (d * Pow10i(powerOf10));
				}
				else
				{
					d = NiceStep(normalized, true);

					v = d * Pow10i(powerOf10);

					if (v > value) return (v);

					index = Array.IndexOf(z, d);

					if (index < z.Length - 1)
					{
						d = z[index + 1];
					}
					else
					{
						// Past the last series element, the result wraps to the first element one
						// decade higher.
						++powerOf10;

						d = z[0];
					}

					return (d * Pow10i(powerOf10));
				}
			}
			else
			{
				// For a negative input, "down" means a larger modulus. So the modulus is picked
				// upward and then negated, mirroring the positive branch.
				if (roundDown)
				{
					d = NiceStep(normalized, true);

					v = -(d * Pow10i(powerOf10));

					if (v < value) return (v);

					index = Array.IndexOf(z, d);

					if (index < z.Length - 1)
					{
						d = z[index + 1];
					}
					else
					{
						++powerOf10;

						d = z[0];
					}

					return (-(d * Pow10i(powerOf10)));
				}
				else
				{
					d = NiceStep(normalized, false);

					v = -(d * Pow10i(powerOf10));

					if (v > value) return (v);

					index = Array.IndexOf(z, d);

					if (index > 0)
					{
						d = z[index - 1];
					}
					else
					{
						--powerOf10;

						d = z[z.Length - 1];
					}

					return (-(d * Pow10i(powerOf10)));
				}
			}
		}

		/// <summary>
		/// Вернуть ближайшее "красивое" число ряда 1-2-5 (0.1, 0.2, 0.5, 1, 2, 5, 10...) строго ниже или строго выше заданного (по умолчанию - ниже).
		/// </summary>
		/// <param name="x">Заданное число.</param>
		/// <param name="roundDown">Округлять вниз?</param>
		public static decimal NiceNumber(this decimal x, bool roundDown = true)
		{
			// No nonzero decimal has a smaller modulus than this, so only zero takes this return.
			if (Math.Abs(x) < 0.0000000000000000000000000001m) return (0m);

			var value = x;
			// Переводим модуль числа в интервал 1...9,99999999:
			var abs = Math.Abs(x);
			// The exponent comes from a double logarithm of the decimal. Pow10iDec clamps it to
			// -20..+20.
			var powerOf10 = (int)Math.Floor(Math.Log10((double)abs));
			var normalized = abs / Pow10iDec(powerOf10);

			decimal d, v;
			int index;

			if (value >= 0)
			{
				if (roundDown)
				{
					d = NiceStep(normalized, false);

					v = d * Pow10iDec(powerOf10);

					if (v < value) return (v);

					index = Array.IndexOf(Ⴓ, d);

					if (index > 0)
					{
						d = Ⴓ[index - 1];
					}
					else
					{
						--powerOf10;

						d = Ⴓ[Ⴓ.Length - 1];
					}

					return (d * Pow10iDec(powerOf10));
				}
				else
				{
					d = NiceStep(normalized, true);

					v = d * Pow10iDec(powerOf10);

					if (v > value) return (v);

					index = Array.IndexOf(Ⴓ, d);

					if (index < Ⴓ.Length - 1)
					{
						d = Ⴓ[index + 1];
					}
					else
					{
						++powerOf10;

						d = Ⴓ[0];
					}

					return (d * Pow10iDec(powerOf10));
				}
			}
			else
			{
				if (roundDown)
				{
					d = NiceStep(normalized, true);

					v = -(d * Pow10iDec(powerOf10));

					if (v < value) return (v);

					index = Array.IndexOf(Ⴓ, d);

					if (index < Ⴓ.Length - 1)
					{
						d = Ⴓ[index + 1];
					}
					else
					{
						++powerOf10;

						d = Ⴓ[0];
					}

					return (-(d * Pow10iDec(powerOf10)));
				}
				else
				{
					d = NiceStep(normalized, false);

					v = -(d * Pow10iDec(powerOf10));

					if (v > value) return (v);

					index = Array.IndexOf(Ⴓ, d);

					if (index > 0)
					{
						d = Ⴓ[index - 1];
					}
					else
					{
						--powerOf10;

						d = Ⴓ[Ⴓ.Length - 1];
					}

					return (-(d * Pow10iDec(powerOf10)));
				}
			}
		}

	}

}
