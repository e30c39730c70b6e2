/*
 * Handles variable lookup and assignment for scripts, rewrites alert placeholder tokens in message
 * text, advances a strategy's position state for one bar, and exposes four events. Lookups go
 * through FindFirstVar, with predefined variables as a fallback. Failures write a message to
 * Result instead of throwing. Event handlers live in shared delegate fields that are updated
 * atomically; StepPosition raises the message handler stored there.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using DataFeed;

namespace PrinoTec.EasyScript
{
	public partial class Script
	{
		/// <summary>
		/// Retries FindFirstVar ten times with a 1 ms pause before checking predefined variables.
		/// The result is never null: an unknown name sets Result and yields an empty Variable.
		/// </summary>
		private Variable ResolveVariable(string identifier)
		{
			Variable var;
			for (int i = 0; i < 10; i++)
			{
				if ((var = FindFirstVar(identifier)) != null)
					return var;
				Thread.Sleep(1);
			}
			if ((var = GetPredefinedVariable(identifier)) != null)
				return var;
			this.Result = $"Variable undefined \"{identifier}\"";
			return new Variable(); // VirtualVariable
		}

		/// <summary>
		/// Returns 0 on success, or -1 with Result set.
		/// </summary>
		private int AssignVariable(string name, Variable sourceVariable)
		{
			if (sourceVariable == null)
			{
				this.Result = $"Invalid RVALUE";
				return -1;
			}
			if (string.IsNullOrEmpty(name))
			{
				this.Result = $"Invalid LVALUE";
				return -1;
			}
			var var = sourceVariable;
			var size = TechnicalAnalysis.GetSize(this.Fields);
			var lvalue = FindFirstVar(name);
			if (lvalue != null)
			{
				if (lvalue.Field != null)
				{
					// Elements are copied only when the target Field holds at least size entries;
					// otherwise only Value is copied. Past the end of the source Field, its Value
					// fills in: with size 5 and a 3-element source, indices 3 and 4 receive
					// var.Value.
					if (MathHelpers.size<double>(lvalue.Field) >= size)
					{
						for (int i = 0; i < size; i++)
						{
							if (MathHelpers.size<double>(var.Field) > i)
								lvalue.Field[i] = var.Field[i];
							else lvalue.Field[i] = var.Value;
						}
					}
				}
				lvalue.Value = var.Value;
			}
			else
			{
				// The count is checked before adding, so a new name is still accepted while Count
				// is at most 500.
				if (this.Variables2.Count > 500)
				{
					Result = $"Exceeding maximum count of user defined variables (500)";
					return -1;
				}
				else
				{
					// The caller's object itself is renamed and stored, so later changes to it
					// show through the stored variable.
					var.Name = name;
					this.Variables2.AddOrUpdate(name, var, (k, v) => var);
				}
			}
			return 0;
		}

		static string BuildMessage(string script, string appendString)
		{
			// Order matters: the longer FIRST_* token is removed before FIRST is replaced,
			// otherwise "PrinoTec.ALERT_MT_PD_FIRST_*" would become "-1_*".
			var header = new StringBuilder(script, script.Length * 2 + 8);
			header.Replace("PrinoTec.ALERT_MT_PD_FIRST_*", "");
			header.Replace("PrinoTec.ALERT_MT_PD_FIRST", "-1");
			header.Replace("PrinoTec.ALERT_MT_PD_LAST", "0");
			// Only a non-empty appendString triggers this step, passing appendString, then the
			// rewritten text, then CRLF, to MathHelpers.Assign.
			if (!string.IsNullOrEmpty(appendString))
				MathHelpers.Assign(header, appendString + header.ToString() + "\r\n");
			return header.ToString();
		}

		private static string FormatMessage(string script)
		{
			return BuildMessage(script, string.Empty);
		}

		/// <summary>
		/// Signal identifiers and an empty identifier give back a blank, unnamed Variable.
		/// Otherwise the lookup key is the identifier, or BuildMessage(lvalue, identifier) when an
		/// lvalue is given. A match is returned as a clone; a miss returns an empty Variable
		/// carrying that key as its name.
		/// </summary>
		private Variable LookupVariable2(string lvalue, string identifier)
		{
			var var = new Variable();

			if (string.IsNullOrEmpty(identifier))
				return var;
			if (identifier.Equals(SIGNAL_OPEN_LONG, StringComparison.OrdinalIgnoreCase))
			{
				return var;
			}

			if (identifier.Equals(SIGNAL_EXIT_LONG, StringComparison.OrdinalIgnoreCase))
			{
				return var;
			}

			if (identifier.Equals(SIGNAL_OPEN_SHORT, StringComparison.OrdinalIgnoreCase))
			{
				return var;
			}

			if (identifier.Equals(SIGNAL_EXIT_SHORT, StringComparison.OrdinalIgnoreCase))
			{
				return var;
			}

			if (identifier.Equals(SIGNAL_STRATEGY, StringComparison.OrdinalIgnoreCase))
			{
				return var;
			}

			var script = identifier;

			if (!string.IsNullOrEmpty(lvalue))
			{
				script = BuildMessage(lvalue, identifier);
			}

			var found = FindFirstVar(script);
			if (found != null)
			{
				return found.Clone();
			}
			var.Name = script;
			return var;
		}

		/// <summary>
		/// A trade step is applied only for a non-null trade. The open position is recalculated on
		/// every call, and the status text goes to the message handler only when a script is given.
		/// </summary>
		static void StepPosition(StrategyStatus status, Trade trade, DataFeed.BarSerieInterface base_bars,
			Func<double, double, double> SlippageHandler, int base_i, Script script)
		{
			if (trade != null)
			{
				status.CalculateStep(trade, base_bars, SlippageHandler,
					status.PointValue, status.LotSize, base_i);
			}

			status.CalculateOpenPosition(base_bars, status.PointValue, status.LotSize, base_i);

			if (script != null)
			{
				script.conditionState.ScriptMessageHandler?.Invoke(script, new ScriptMessageEventArgs(status.ToString()));
			}
		}

		/// <summary>
		/// Compare-exchange loop: if another thread replaced the handler between the read and the
		/// swap, the combine is redone against the newer value, so concurrent subscriptions are not
		/// lost.
		/// </summary>
		private static void CombineHandler<T>(ref T handler, T value) where T : class
		{
			T current = handler;
			T previous;
			do
			{
				previous = current;
				var combined = (T)(object)Delegate.Combine(previous as Delegate, value as Delegate);
				current = Interlocked.CompareExchange(ref handler, combined, previous);
			}
			while (!ReferenceEquals(current, previous));
		}

		private static void RemoveHandler<T>(ref T handler, T value) where T : class
		{
			T current = handler;
			T previous;
			do
			{
				previous = current;
				var remaining = (T)(object)Delegate.Remove(previous as Delegate, value as Delegate);
				current = Interlocked.CompareExchange(ref handler, remaining, previous);
			}
			while (!ReferenceEquals(current, previous));
		}

		/// <summary>
		/// Three of these events keep their handlers in conditionState; OnBacktestComplete uses the
		/// backtestCompleted field.
		/// </summary>
		public event EventHandler<BacktestProgressEventArgs> OnBacktestProgress
		{
			add { CombineHandler(ref conditionState.ProgressHandler, value); }
			remove { RemoveHandler(ref conditionState.ProgressHandler, value); }
		}

		public event EventHandler<BacktestCompletedEventArgs> OnBacktestComplete
		{
			add { CombineHandler(ref backtestCompleted, value); }
			remove { RemoveHandler(ref backtestCompleted, value); }
		}

		public event EventHandler<ScriptMessageEventArgs> OnMessage
		{
			add { CombineHandler(ref conditionState.ScriptMessageHandler, value); }
			remove { RemoveHandler(ref conditionState.ScriptMessageHandler, value); }
		}

		public event EventHandler<BacktestErrorArgs> OnBacktestError
		{
			add { CombineHandler(ref conditionState.ErrorHandler, value); }
			remove { RemoveHandler(ref conditionState.ErrorHandler, value); }
		}
	}
}
