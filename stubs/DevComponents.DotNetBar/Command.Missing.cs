// Stands in for DevComponents DotNetBar's Command: a component that raises Executed when it runs (the backtest
// report window's MyCommand, 003, derives from it).
using System;
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
	public class Command : Component
	{
		public event EventHandler Executed;

		public virtual void Execute()
		{
			Executed?.Invoke(this, EventArgs.Empty);
		}
	}
}
