/*
 * Adds to the disclaimer form a nested holder that groups references to labels and text boxes,
 * with no logic of its own.
 */
using System.Windows.Forms;

namespace OrderEntry
{
	internal sealed partial class DisclaimerForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// There is no constructor or method here, so every field stays null until the code that
		/// creates an instance assigns it, and callers must set a field before reading through it.
		/// </summary>
		internal sealed class DisclaimerControls
		{
			internal Label TitleLabel;

			internal Label SubtitleLabel;

			internal Label BodyLabel;

			internal Label NoticeLabel;

			internal Label ContactLabel;

			internal Label StatusLabel;

			internal DevComponents.DotNetBar.Controls.TextBoxX NameBox;

			internal DevComponents.DotNetBar.Controls.TextBoxX SurnameBox;

			internal DevComponents.DotNetBar.Controls.TextBoxX CompanyBox;

			internal DevComponents.DotNetBar.Controls.TextBoxX AddressBox;

			internal DevComponents.DotNetBar.Controls.TextBoxX CityBox;

			internal DevComponents.DotNetBar.Controls.TextBoxX RegionBox;

			internal DevComponents.DotNetBar.Controls.TextBoxX PostalCodeBox;

			internal DevComponents.DotNetBar.Controls.TextBoxX PhoneBox;

			internal Label PhoneLabel;

			internal DevComponents.DotNetBar.Controls.TextBoxX EmailBox;
		}
	}
}
