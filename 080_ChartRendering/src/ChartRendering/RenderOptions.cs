/*
 * Packs boolean render options into the bits of a 16-bit Flags field, with a getter and setter for
 * each bit. It also adds static wrappers that forward to single calls on combo boxes, colors and
 * open positions.
 */
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using unvell.D2DLib;
namespace ChartRendering;

internal sealed class RenderOptions
{
	internal sealed class PendingState
	{
		internal AnchorSide Target;

		internal bool IsPending;
	}

	/// <summary>
	/// The setters use bits 1, 2, 4, 8, 16 and 32, while bits 1 and 32 have no getter here.
	/// </summary>
	public ushort Flags;

	public void SetFlag1(bool value)
	{
		if (value)
		{
			Flags |= 1;
		}
		else
		{
			// Clearing ANDs with the bit's complement within 16 bits: 65534 is 0xFFFE, so only bit
			// 1 drops and the other bits stay.
			Flags &= 65534;
		}
	}

	public bool HasFlag2()
	{
		return (Flags & 2) != 0;
	}

	public void SetFlag2(bool value)
	{
		if (value)
		{
			Flags |= 2;
		}
		else
		{
			Flags &= 65533;
		}
	}

	public bool HasFlag4()
	{
		return (Flags & 4) != 0;
	}

	public void SetFlag4(bool value)
	{
		if (value)
		{
			Flags |= 4;
		}
		else
		{
			Flags &= 65531;
		}
	}

	public bool HasFlag8()
	{
		return (Flags & 8) != 0;
	}

	public void SetFlag8(bool value)
	{
		if (value)
		{
			Flags |= 8;
		}
		else
		{
			Flags &= 65527;
		}
	}

	public bool HasFlag16()
	{
		return (Flags & 0x10) != 0;
	}

	public void SetFlag16(bool value)
	{
		if (value)
		{
			Flags |= 16;
		}
		else
		{
			Flags &= 65519;
		}
	}

	public void SetFlag32(bool value)
	{
		if (value)
		{
			Flags |= 32;
		}
		else
		{
			Flags &= 65503;
		}
	}

	public void ClearFlags()
	{
		// Resets every option bit at once.
		Flags = 0;
	}

	internal static ComboBox.ObjectCollection GetItems<T0>(T0 item, short key1, short key2) where T0 : ComboBoxItem
	{
		// Because this uses as, an Items collection that is not a ComboBox.ObjectCollection yields
		// null.
		return item.Items as ComboBox.ObjectCollection;
	}

	internal static D2DColor CreateColor(int alpha, int red, int green, int blue, char key1, char key2)
	{
		return D2DColor.FromArgb(alpha, red, green, blue);
	}

	internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, char key1, short key2) where T0 : ComboBox
	{
		comboBox.DropDownStyle = style;
	}

	internal static double GetProfitLoss<T0, T1>(T1 position, T0 selection, double price, char key1, short key2) where T0 : SymbolSelection where T1 : OpenPosition
	{
		return position.GetProfitLoss(selection, price);
	}

	internal static Color CreateSystemColor(int red, int green, int blue, short key1, char key2)
	{
		return Color.FromArgb(red, green, blue);
	}
}
