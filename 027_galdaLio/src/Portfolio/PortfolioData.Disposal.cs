/*
 * Tears down a portfolio instance and manages its attached extensions. Dispose(bool) returns at
 * once if state.IsDisposed is already set. Otherwise it unsubscribes from strategy overwrite
 * events. When disposing is true it also removes the instance from the shared list, waits for
 * LastRunTicks to reach zero, and disposes timers, watchers, extensions and strategies. The
 * remaining collections are then cleared on either path. InitializeExtensions creates one instance
 * for each registered extension type not yet present. AddExtension and RemoveExtension edit that
 * list and do nothing once disposal has nulled it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using renlaVel;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Resources;
using galdaLio.Strategies;
using DevComponents.DotNetBar.SuperGrid;

namespace galdaLio.Portfolio;

public partial class PortfolioData : IDisposable
{
	#region Deafults/Constructors

	protected virtual void Dispose(bool disposing)
	{
		if (state.IsDisposed)
		{
			return;
		}

		// The unsubscribe runs on both paths, so the static event stops referencing this instance.
		StrategiesManagement.OnStrategyOverwrite -= OnStrategyOverwrite;

		if (disposing)
		{
			instances.Remove(this);

			var start = Environment.TickCount;
			// Polls every 10 ms until LastRunTicks reads zero or less. Once TickCount shows more
			// than 30000 ms elapsed, it logs a warning and continues disposal anyway.
			while (Interlocked.Read(ref LastRunTicks) > 0)
			{
				if (Environment.TickCount - start > 30000)
				{
					zalneBex.Logger.Iceberg.Warn(galdaLio.Underlyings.UnderlyingForward.DecodeString(1195226645, 5, 15L));
					break;
				}

				Thread.Sleep(10);
			}

			if (refreshTimer != null)
			{
				refreshTimer.Dispose();
				refreshTimer = null;
			}
			if (state.Heartbeat != null)
			{
				state.Heartbeat.Dispose();
				state.Heartbeat = null;
			}
			if (state.FileWatchers != null)
			{
				foreach (var fsw in state.FileWatchers)
				{
					// ReSharper disable once UsePatternMatching
					var fswValue = fsw.Value;
					fswValue?.Dispose();
				}

				state.FileWatchers.Clear();
				state.FileWatchers = null;
			}
			if (state.Portfolios != null)
			{
				foreach (var extension in state.Portfolios)
				{
					extension?.Dispose();
				}

				state.Portfolios.Clear();
				state.Portfolios = null;
			}
			if (Strategies != null)
			{
				foreach (var strategy in Strategies)
				{
					// A strategy whose file close returns true is skipped, so this loop neither
					// stops nor disposes it.
					if (StrategiesManagement.CloseStrategyFile(strategy.Key))
					{
						continue;
					}

					if (strategy.Value != null)
					{
						// Real-time processing is stopped before the strategy is disposed.
						strategy.Value.StopRealTime();
						strategy.Value.Dispose();
					}
				}

				Strategies.Clear();
				Strategies = null;
			}
			if (StringGetters != null)
			{
				StringGetters.Clear();
				StringGetters = null;
			}
			if (ObjectGetters != null)
			{
				ObjectGetters.Clear();
				ObjectGetters = null;
			}
		}

		// From here on, cleanup runs whether or not disposing is true.
		if (StrategyNames != null)
		{
			StrategyNames.Clear();
			StrategyNames = null;
		}
		if (HedgeStrategyNames != null)
		{
			HedgeStrategyNames.Clear();
			HedgeStrategyNames = null;
		}
		if (HedgeWeights != null)
		{
			HedgeWeights.Clear();
			HedgeWeights = null;
		}
		if (Scheduler != null)
		{
			Scheduler.Dispose();
			Scheduler = null;
		}
		if (PortfolioLayout != null)
		{
			PortfolioLayout = null;
		}
		ChartsViewSettings = null;
		if (HistoryData != null)
		{
			HistoryData.Clear();
			HistoryData = null;
		}
		if (state.ContextRefCounts != null)
		{
			state.ContextRefCounts.Clear();
			state.ContextRefCounts = null;
		}
		if (state.Payloads != null)
		{
			state.Payloads.Clear();
			state.Payloads = null;
		}
		if (expiryDates != null)
		{
			expiryDates.Clear();
			expiryDates = null;
		}
		if (SuspendedStrategies != null)
		{
			// SuspendedStrategies is emptied, but the reference is kept rather than set to null.
			SuspendedStrategies.Clear();
		}
		state.SyncState.Value = null;
		state.IsDisposed = true;

		StrategiesManagement.RaiseGarbageCollectionRequest();
	}

	public void Dispose()
	{
		Dispose(true);
	}

	private void InitializeExtensions()
	{
		if (state.Portfolios == null)
		{
			state.Portfolios = new List<PortfolioExtension>();
		}

		var args = new object[] { this };
		foreach (var xtns in PortfolioExtension.RegisteredExtensions)
		{
			// Null entries in the registry are skipped.
			if (xtns == null) continue;

			bool found = false;
			foreach (PortfolioExtension pxtn in state.Portfolios)
			{
				// Matching uses the exact runtime type, so an instance of a subclass does not
				// count as present.
				if (pxtn != null && pxtn.GetType() == xtns)
				{
					found = true;
					break;
				}
			}

			if (found) continue;
			try
			{
				// The constructor receives this portfolio as its only argument. Failures are
				// logged per type, so one failing extension does not stop the others.
				var ext = Activator.CreateInstance(xtns, args) as PortfolioExtension;
				if (ext == null)
				{
					zalneBex.Logger.Iceberg.Error("Extension not found - " + xtns);
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
			}
		}
	}
	
	public void AddExtension(PortfolioExtension ext)
	{
		if (state.Portfolios == null)
		{
			return;
		}

		if (ext == null) return;
		// Contains keeps the same instance from being added twice.
		if (state.Portfolios.Contains(ext)) return;

		state.Portfolios.Add(ext);
	}

	public void RemoveExtension(PortfolioExtension ext)
	{
		if (state.Portfolios == null)
		{
			return;
		}

		if (ext != null)
		{
			state.Portfolios.Remove(ext);
		}
	}

	#endregion
}
