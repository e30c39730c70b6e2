// The state holder GammaScalping keeps, taken over from the root-namespace copy of FXOptionCall
// (src/FXOptionCall.cs, another version), since this copy of the class lacks it.
using System;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace galdaLio.Options.FX
{
	public abstract partial class FXOptionCall
	{
		/// <summary>
		/// This is a plain holder of fields with no logic. StatusChanged is a delegate field, not
		/// an event, so any holder can assign or invoke it directly.
		/// </summary>
		internal sealed class GammaScalpingState
		{
			internal double LowerBound;
			internal double UpperBound;
			internal double StepSize;
			internal bool IsActive;
			internal bool IsEnabled;
			internal GammaScalpingLevelsMultiplier LevelsMultiplier;
			internal Underlying Underlying;
			internal string Label;
			internal bool IsPaused;
			internal GammaScalpingStartStatus StartStatus;
			internal GammaScalpingCall Call;
			internal double Spacing;
			internal double Offset;
			internal EventHandler<string> StatusChanged;

			internal GammaScalpingState()
			{
			}
		}
	}
}
