using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace unvell.D2DLib
{
	/// <summary>
	/// Colour with alpha, red, green and blue channels from 0 to 1.
	/// </summary>
	[Serializable]
	public struct D2DColor
	{
		public float a;
		public float r;
		public float g;
		public float b;

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DColor(float a, float r, float g, float b)
		{
			this.a = a;
			this.r = r;
			this.g = g;
			this.b = b;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DColor(float r, float g, float b)
			: this(1f, r, g, b)
		{
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public D2DColor(float alpha, D2DColor color)
			: this(alpha, color.r, color.g, color.b)
		{
		}

		public static D2DColor FromGDIColor(Color color)
		{
			return new D2DColor(color.A / 255f, color.R / 255f, color.G / 255f, color.B / 255f);
		}

		public static Color ToGDIColor(D2DColor color)
		{
			return color.ToGDIColor();
		}

		public Color ToGDIColor()
		{
			return Color.FromArgb(ToByte(a), ToByte(r), ToByte(g), ToByte(b));
		}

		public Color ToColor()
		{
			return ToGDIColor();
		}

		public static D2DColor FromArgb(int r, int g, int b)
		{
			return FromArgb(255, r, g, b);
		}

		public static D2DColor FromArgb(int a, int r, int g, int b)
		{
			return new D2DColor(a / 255f, r / 255f, g / 255f, b / 255f);
		}

		public static D2DColor RGB(int r, int g, int b)
		{
			return FromArgb(255, r, g, b);
		}

		public static D2DColor RGB(int a, int r, int g, int b)
		{
			return FromArgb(a, r, g, b);
		}

		/// <summary>
		/// Packed 0xAARRGGBB value, as Color.ToArgb gives it.
		/// </summary>
		public static D2DColor FromInt(int argb)
		{
			return FromGDIColor(Color.FromArgb(argb));
		}

		public static D2DColor FromARGB(int argb)
		{
			return FromInt(argb);
		}

		public int ToInt()
		{
			return ToGDIColor().ToArgb();
		}

		public int AsInt()
		{
			return ToInt();
		}

		/// <summary>
		/// Perceived brightness from 0 to 255 (ITU-R BT.601 weights).
		/// </summary>
		public int Luminance()
		{
			return (int)Math.Round(MathFunctions.Clamp(0.299f * r + 0.587f * g + 0.114f * b) * 255f);
		}

		public int Brightness()
		{
			return Luminance();
		}

		public int GetBrightness()
		{
			return Luminance();
		}

		/// <summary>
		/// HSL lightness from 0 to 255: the mean of the strongest and weakest channel.
		/// </summary>
		public int GetLightness()
		{
			float max = Math.Max(r, Math.Max(g, b));
			float min = Math.Min(r, Math.Min(g, b));
			return (int)Math.Round(MathFunctions.Clamp((max + min) / 2f) * 255f);
		}

		public D2DColor Inverse()
		{
			return new D2DColor(a, 1f - r, 1f - g, 1f - b);
		}

		/// <summary>
		/// Black on a light colour, white on a dark one.
		/// </summary>
		public D2DColor InverseBW()
		{
			return Luminance() > 127 ? Black : White;
		}

		public D2DColor Darker(float amount)
		{
			float f = 1f - MathFunctions.Clamp(amount);
			return new D2DColor(a, r * f, g * f, b * f);
		}

		public D2DColor Lighter(float amount)
		{
			float f = MathFunctions.Clamp(amount);
			return new D2DColor(a, r + (1f - r) * f, g + (1f - g) * f, b + (1f - b) * f);
		}

		public D2DColor Darken(float amount)
		{
			return Darker(amount);
		}

		public D2DColor Lighten(float amount)
		{
			return Lighter(amount);
		}

		/// <summary>
		/// True when the two colours differ once brought to 8 bits a channel.
		/// </summary>
		public bool ColorsAreVisibleDifferent(D2DColor other)
		{
			return ToInt() != other.ToInt();
		}

		public static D2DColor operator *(D2DColor color, float factor)
		{
			return new D2DColor(color.a * factor, color.r * factor, color.g * factor, color.b * factor);
		}

		public static D2DColor operator +(D2DColor c1, D2DColor c2)
		{
			return new D2DColor(c1.a + c2.a, c1.r + c2.r, c1.g + c2.g, c1.b + c2.b);
		}

		public static bool operator ==(D2DColor c1, D2DColor c2)
		{
			return c1.a == c2.a && c1.r == c2.r && c1.g == c2.g && c1.b == c2.b;
		}

		public static bool operator !=(D2DColor c1, D2DColor c2)
		{
			return !(c1 == c2);
		}

		public override bool Equals(object obj)
		{
			return obj is D2DColor && (D2DColor)obj == this;
		}

		public override int GetHashCode()
		{
			return a.GetHashCode() ^ r.GetHashCode() * 7 ^ g.GetHashCode() * 31 ^ b.GetHashCode() * 127;
		}

		public override string ToString()
		{
			return string.Format("D2DColor(a={0}, r={1}, g={2}, b={3})", a, r, g, b);
		}

		private static int ToByte(float v)
		{
			return MathFunctions.Clamp((int)Math.Round(v * 255f));
		}

		public static readonly D2DColor Transparent = FromGDIColor(Color.Transparent);
		public static readonly D2DColor Black = FromGDIColor(Color.Black);
		public static readonly D2DColor White = FromGDIColor(Color.White);
		public static readonly D2DColor Red = FromGDIColor(Color.Red);
		public static readonly D2DColor Green = FromGDIColor(Color.Green);
		public static readonly D2DColor Lime = FromGDIColor(Color.Lime);
		public static readonly D2DColor Yellow = FromGDIColor(Color.Yellow);
		public static readonly D2DColor Orange = FromGDIColor(Color.Orange);
		public static readonly D2DColor Magenta = FromGDIColor(Color.Magenta);
		public static readonly D2DColor Coral = FromGDIColor(Color.Coral);
		public static readonly D2DColor PaleGreen = FromGDIColor(Color.PaleGreen);
		public static readonly D2DColor Silver = FromGDIColor(Color.Silver);
		public static readonly D2DColor DarkGray = FromGDIColor(Color.DarkGray);
		public static readonly D2DColor DodgerBlue = FromGDIColor(Color.DodgerBlue);
		public static readonly D2DColor RoyalBlue = FromGDIColor(Color.RoyalBlue);
		public static readonly D2DColor LightCyan = FromGDIColor(Color.LightCyan);
		public static readonly D2DColor LightYellow = FromGDIColor(Color.LightYellow);
	}
}
