/*
 * Adds the futures chosen in a selection form to the owning panel's strategy, skipping any
 * selection that matches an existing security's realtime symbol. For each new selection it creates
 * an underlying future, assigns the main underlying, sets the expiry from the selection, starts
 * realtime and adds the future to the strategy. The first future added becomes the gamma-scalping
 * trade underlying when gamma scalping exists. SelectFuturesForm and Owner must be set before
 * AddSelectedFutures runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security;
using galdaLio;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.GammaScalping.Properties;
using IxroLio.UI;
using IxroLio.UI.Forms.Securities;

namespace GammaScalpingControls;

internal sealed partial class GammaScalpingPanel : AbstractPartControl
{
private sealed class FuturesSelectionContext
{
	public frmSelectFutures SelectFuturesForm;

	public GammaScalpingPanel Owner;

	/// <summary>
	/// Event handler that does nothing unless GetSelectedFutures returns a
	/// List&lt;SymbolSelection&gt;.
	/// </summary>
	internal void AddSelectedFutures(object sender, EventArgs e)
	{
		// Records whether any future was added, so TradeUnderlying is set only once and
		// PopulateUnderlyings runs only after an addition.
		bool flag = false;
		object selectedFutures = SelectFuturesForm.GetSelectedFutures();
		if (selectedFutures is List<SymbolSelection>)
		{
			Resources.GetRealtimeSource(AssemblyResolver.GetMainUnderlying(AssemblyResolver.GetStrategy(Owner, 'ˍ', 713), 224, 212), 868, 881);
			List<SymbolSelection>.Enumerator enumerator = (selectedFutures as List<SymbolSelection>).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					SymbolSelection current = enumerator.Current;
					// Set when the selection duplicates an existing security, so the selection is
					// skipped.
					bool flag2 = false;
					if (AssemblyResolver.GetStrategy(Owner, 'Ő', 340).Securities != null)
					{
						List<Security>.Enumerator enumerator2 = AssemblyResolver.GetStrategy(Owner, '˪', 750).Securities.GetEnumerator();
						try
						{
							while (enumerator2.MoveNext())
							{
								Security current2 = enumerator2.Current;
								// A non-null security with a symbol selection and a realtime
								// source counts as a duplicate when CompareRealtimeSymbols returns
								// 0, and the first match ends the scan.
								if (current2 != null
									&& !Resources.ReadSecurityFlag(current2, 192, 222)
									&& !Resources.AreEqual<SymbolSelection, SymbolSelection>(Resources.GetSymbolSelection(current2, 'Ž', 'ĵ'), null, 'Ļ', 292)
									&& Resources.GetRealtimeSource(current2, 742, 755) != null
									&& Resources.GetRealtimeSource(current2, 562, 551).CompareRealtimeSymbols(Resources.GetSymbolSelection(current2, 'ɹ', 'ȱ'), current) == 0)
								{
									flag2 = true;
									break;
								}
							}
						}
						finally
						{
							((IDisposable)enumerator2).Dispose();
						}
					}
					if (flag2)
					{
						continue;
					}
					Underlying underlying = AssemblyResolver.CreateUnderlyingFuture(current, '\u032F', 884);
					// A selection that does not yield an UnderlyingFuture is skipped without
					// notice.
					if (underlying is UnderlyingFuture)
					{
						AssignUnderlying(underlying as UnderlyingFuture, AssemblyResolver.GetMainUnderlying(AssemblyResolver.GetStrategy(Owner, 'z', 126), 214, 226), 'Ø', 241);
						(underlying as UnderlyingFuture).ExpiryDate = current.EffectiveExpiry;
						(underlying as UnderlyingFuture).StartRealTime(true);
						Owner.Strategy.AddSecurity(underlying as UnderlyingFuture);
						// If three new futures are selected, TradeUnderlying is set to the first
						// one only.
						if (!flag)
						{
							flag = true;
							if (Owner.Strategy.GammaScalping != null)
							{
								Owner.Strategy.GammaScalping.TradeUnderlying = underlying as UnderlyingFuture;
							}
						}
					}
				}
			}
			finally
			{
				((IDisposable)enumerator).Dispose();
			}
		}
		// If every selection was a duplicate, the underlyings are not repopulated.
		if (flag)
		{
			Owner.PopulateUnderlyings();
		}
	}

	[SecuritySafeCritical]
	static FuturesSelectionContext()
	{
		EnsureResourceResolver();
	}
}

internal sealed partial class AssemblyResolver
{
	/// <summary>
	/// Matches the signature of an AppDomain.AssemblyResolve handler and forwards to an overload
	/// that takes extra arguments.
	/// </summary>
	internal static Assembly ResolveAssembly(object sender, ResolveEventArgs e)
	{
		return (Assembly)ResolveAssembly('S', e, 212, "366316ec-3365-4d06-a6d1-df5b66b35740", null, 25095);
	}
}
}
