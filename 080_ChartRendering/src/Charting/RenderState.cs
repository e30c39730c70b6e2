/*
 * Packs a chart object's boolean states into one 16-bit flags field with one bit each: enabled 1,
 * selected 2, locked 4, pinned 8, expanded 16 and highlighted 32.
 */
using System.Runtime.InteropServices;
using System.Security;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
	internal sealed class RenderState
	{
		public ushort flags;

		public bool IsEnabled
		{
			set
			{
				if (value)
				{
					this.flags |= 1;
				}
				else
				{
					// Clearing ANDs with the bit's complement within 16 bits, e.g. 65534 is
					// 0xFFFE, so only bit 1 drops and the other five flags keep their values.
					this.flags &= 65534;
				}
			}
		}

		public bool IsSelected
		{
			get
			{
				// Each getter masks out its own bit and compares with zero, so the other bits
				// never affect the result.
				return (this.flags & 2) != 0;
			}
			set
			{
				if (value)
				{
					this.flags |= 2;
				}
				else
				{
					this.flags &= 65533;
				}
			}
		}

		public bool IsLocked
		{
			get
			{
				return (this.flags & 4) != 0;
			}
			set
			{
				if (value)
				{
					this.flags |= 4;
				}
				else
				{
					this.flags &= 65531;
				}
			}
		}

		public bool IsPinned
		{
			get
			{
				return (this.flags & 8) != 0;
			}
			set
			{
				if (value)
				{
					this.flags |= 8;
				}
				else
				{
					this.flags &= 65527;
				}
			}
		}

		public bool IsExpanded
		{
			get
			{
				return (this.flags & 16) != 0;
			}
			set
			{
				if (value)
				{
					this.flags |= 16;
				}
				else
				{
					this.flags &= 65519;
				}
			}
		}

		// the drawing and object edit mode is the pinned flag (ChartMode.Pinned)
		public bool IsDrawingMode() => IsPinned;

		public bool IsEditingEnabled() => IsPinned;

		public void ResetFlags()
		{
			// Clears all six bits at once, including enabled and highlighted, which have setters
			// but no getters.
			this.flags = 0;
		}

		public bool IsHighlighted
		{
			set
			{
				if (value)
				{
					this.flags |= 32;
				}
				else
				{
					this.flags &= 65503;
				}
			}
		}

		[SecuritySafeCritical]
		internal static D2DColor GetInverseColor(ref D2DColor color, int key, short salt)
		{
			return color.Inverse();
		}

		internal sealed class RenderContext
		{
			internal ChartIndicator Renderer;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct PendingRender
		{
			internal bool IsDirty;

			internal StockChartControl Control;

			internal D2DRect Bounds;

			internal bool IsClipped;
		}
	}
}
