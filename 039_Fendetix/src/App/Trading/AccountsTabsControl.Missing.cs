namespace App.Trading
{
	internal sealed partial class AccountsTabsControl
	{
		/// <summary>Named only as a string decoder's key (typeof argument); no members.</summary>
		internal sealed class SelectAccountContext
		{
		}
	}
}
