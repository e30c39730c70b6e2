using System.Security;

namespace jallaLix
{
	public partial class ctlIndicatorOutput
	{
		[SecuritySafeCritical]
		static ctlIndicatorOutput()
		{
			jallaLix.Resources.Indicators.ScriptedIndicator.RegisterResourceResolver();
		}
	}
}
