/*
 * Routes calls to library and model members through static wrappers, each of which runs its real
 * call only when the XOR of its two key arguments, minus a fixed offset, equals the expected
 * value; otherwise it returns a fixed fallback such as null, 7, 10, true or the unchanged input.
 * The static constructors of both this class and the nested LayoutBlock struct call
 * RegisterResourceResolver, so the resource-resolve handler is attached before either type is
 * first used. A shared flag under a lock keeps that registration to one per application domain.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using ExcelReport;
using galdaLio.Analysis;

internal static class ResourceHelpers
{
	/// <summary>
	/// Has no instance fields; its static constructor exists only to trigger resolver registration.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 28, Pack = 1)]
	internal struct LayoutBlock
	{
		[SecuritySafeCritical]
		static LayoutBlock()
		{
			RegisterResourceResolver();
		}
	}

	/// <summary>
	/// Written only inside the lock, after which the unlocked check skips locking.
	/// </summary>
	private static bool resolverRegistered;

	[SecuritySafeCritical]
	static ResourceHelpers()
	{
		RegisterResourceResolver();
	}

	[SecuritySafeCritical]
	internal static void RegisterResourceResolver()
	{
		if (resolverRegistered)
		{
			return;
		}
		MemberInfo obj = typeof(ResourceHelpers);
		Monitor.Enter(obj);
		try
		{
			// Checked again under the lock because another thread may have registered between the
			// first check and Monitor.Enter, which would attach the handler twice.
			if (!resolverRegistered)
			{
				resolverRegistered = true;
				AppDomain.CurrentDomain.ResourceResolve += WorkbookExporter.AssemblyResolver.ResolveResource;
			}
		}
		finally
		{
			Monitor.Exit(obj);
		}
	}

	[SecuritySafeCritical]
	internal static double GetAnalysisPointValue<T>(T point, short keyA, char keyB) where T : AnalysisPointData
	{
		// Example: keyA 1 and keyB '3' (51) XOR to 50, giving case 0 and the underlying price; XOR
		// results outside 50 to 53 return the fixed default.
		switch ((keyB ^ keyA) - 50)
		{
		case 0:
			return point.UnderlyingPrice;
		case 1:
			return point.AnalysisDate;
		case 2:
			return point.Volatility;
		case 3:
			return point.RiskFreeRate;
		default:
			return 0.5122619902117992;
		}
	}

	[SecuritySafeCritical]
	internal static short GetColorIndex<T>(T color, char keyA, char keyB) where T : IndexedColors
	{
		if ((keyB ^ keyA) - 127 == 0)
		{
			return color.Index;
		}
		return 7;
	}

	[SecuritySafeCritical]
	internal static double ApplyMathFunction(double value, char keyA, char keyB)
	{
		// Keys XORing to 127 round half to even, so 2.5 becomes 2; 128 takes the ceiling and 129
		// the absolute value.
		switch ((keyB ^ keyA) - 127)
		{
		case 0:
			return System.Math.Round(value);
		case 1:
			return System.Math.Ceiling(value);
		case 2:
			return System.Math.Abs(value);
		default:
			return value;
		}
	}

	[SecuritySafeCritical]
	internal static byte[] ReadFileBytes<T>(T path, short keyA, char keyB) where T : class
	{
		if ((keyB ^ keyA) - 50 == 0)
		{
			// The path is cast with as, so it must be a string.
			return System.IO.File.ReadAllBytes(path as string);
		}
		return null;
	}

	[SecuritySafeCritical]
	internal static AppDomain GetCurrentAppDomain(char keyA, int keyB)
	{
		if ((keyB ^ keyA) - 34 == 0)
		{
			return AppDomain.CurrentDomain;
		}
		return null;
	}

	[SecuritySafeCritical]
	internal static InputParameterType GetInputParameter<T>(T input, int keyA, char keyB) where T : OptionEvaluatorInput
	{
		if ((keyA ^ keyB) - 52 == 0)
		{
			return input.InputParameter;
		}
		return default(InputParameterType);
	}

	[SecuritySafeCritical]
	internal static bool GetIsPercent<T>(T input, short keyA, char keyB) where T : OptionEvaluatorInput
	{
		if ((keyA ^ keyB) - 111 == 0)
		{
			return input.IsPercent;
		}
		return true;
	}

	[SecuritySafeCritical]
	internal static byte[] ToByteArray<T>(T stream, int keyA, short keyB) where T : MemoryStream
	{
		if ((keyA ^ keyB) - 89 == 0)
		{
			return stream.ToArray();
		}
		return null;
	}

	[SecuritySafeCritical]
	internal static double RoundToDigits(double value, int digits, short keyA, char keyB)
	{
		if ((keyB ^ keyA) - 49 == 0)
		{
			return System.Math.Round(value, digits);
		}
		return value;
	}

	[SecuritySafeCritical]
	internal static void SetTextRenderingCompatibility(bool useCompatibleTextRendering, short keyA, short keyB)
	{
		if ((keyB ^ keyA) - 89 == 0)
		{
			// WinForms requires this call before the first window is created.
			Application.SetCompatibleTextRenderingDefault(useCompatibleTextRendering);
		}
	}

	[SecuritySafeCritical]
	internal static string FormatString<T0, T1, T2>(T1 format, T2 arg0, T0 arg1, short keyA, short keyB) where T1 : class
	{
		if ((keyA ^ keyB) - 91 == 0)
		{
			// The format's {0} receives arg0 and {1} receives arg1, despite their generic
			// parameter order.
			return string.Format(format as string, arg0, arg1);
		}
		return null;
	}

	[SecuritySafeCritical]
	internal static string FormatMessage<T0, T1>(T0 format, T1 arg0, char keyA, int keyB) where T0 : class
	{
		if ((keyB ^ keyA) - 6 == 0)
		{
			return string.Format(format as string, arg0);
		}
		return null;
	}

	[SecuritySafeCritical]
	internal static long GetStreamLength<T>(T stream, char keyA, short keyB) where T : Stream
	{
		if ((keyA ^ keyB) - 126 == 0)
		{
			return stream.Length;
		}
		return 10L;
	}
}
