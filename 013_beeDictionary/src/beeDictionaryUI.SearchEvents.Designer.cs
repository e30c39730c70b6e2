using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace beeDictionary
{
	public partial class beeDictionaryUI : System.Windows.Forms.UserControl
	{

		public virtual void GestisciRichiestaDiRicerca()
		{
			beeSnippetRequestedEventArg.SetVisible<BaseItem>(ႨႨႼ(), true, 504, 426);
			Category.SetImage<InputButtonSettings, Image>(My.Resources.Resources.customSetting<TextBoxItem>(ႨႨႼ(), 187, 'Î'), MyPropertygridFormAdvanced.GetImages<ImageList>(ႨႰႨ(), 'E', 114)[0], 97, 126);
			ObjTextInsertionRequestedEventArg.SetVisible<InputButtonSettings>(My.Resources.Resources.customSetting<TextBoxItem>(ႨႨႼ(), 321, 'Ĵ'), true, 'Ț', 'ȋ');
			Category.SetImage<InputButtonSettings, Image>(My.Resources.Resources.customSetting<TextBoxItem>(ႨႨႼ(), 615, 'ȑ'), MyPropertygridFormAdvanced.GetImages<ImageList>(ႨႰႨ(), 'ϛ', 1004)[1], 146, 141);
			ႨႨႼ().ButtonCustom2.Visible = true;
			ႨႨႣ().Show();
			ႨႨႷ().ShowSubItems = true;
			ႨႨႷ().Visible = true;
			ႨႨႷ().Expanded = true;
			ႨႨႼ().Focus();
		}

		private void OnSelectResultsRequested(object sender, System.EventArgs e)
		{
			beeSnippetRequestedEventArg.SetVisible<BaseItem>(ႨႨႼ(), false, 884, 806);
			My.MyComputer.HideBar<Bar>(ႨႨႣ(), 194, 247);
			Category.DoEvents(161, 203);
			beeSnippetRequestedEventArg.SetVisible<ContextMenuBar>(ႨႨႣ(), false, 304, 'Ů');
			My.Resources.Resources.setSuspendLayout<System.Windows.Forms.Control>(this, 579, 624);
			ႨႥႷ().Focus();
			if (ႨႥႷ().Items.Count > 0)
			{
				ႨႥႷ().Items[0].Selected = true;
			}
		}

		private void OnSearchRequested(object sender, System.EventArgs e)
		{
			string searchText = My.Resources.Resources.getTextBoxItem<TextBoxItem>(ႨႨႼ(), 988, 976);
			Lingua language = lastSearchCategory.language;
			ListViewEx primaryList = ႨႥႷ();
			ListViewEx secondaryList = ႨႥႥ();
			_mySearchEngine.Search(searchText, language, ref primaryList, ref secondaryList);
			ႨႥႠ(secondaryList);
			ႨႥႳ(primaryList);
		}

		private void OnSearchButtonClick(object sender, System.EventArgs e)
		{
			string searchText = My.Resources.Resources.getTextBoxItem<TextBoxItem>(ႨႨႼ(), 758, 762);
			Lingua language = lastSearchCategory.language;
			ListViewEx primaryList = ႨႥႷ();
			ListViewEx secondaryList = ႨႥႥ();
			_mySearchEngine.Search(searchText, language, ref primaryList, ref secondaryList);
			ႨႥႠ(secondaryList);
			ႨႥႳ(primaryList);
		}

		private void OnContextBarCloseClick(object sender, System.EventArgs e)
		{
			My.MyComputer.HideBar<Bar>(ႨႨႣ(), 308, 257);
		}

		private void OnContextBarItemClick(object sender, System.EventArgs e)
		{
			My.MyComputer.HideBar<Bar>(ႨႨႣ(), 462, 507);
		}

		private void OnNoActionClick(object sender, System.EventArgs e)
		{
		}

		private void OnContextBarCancelClick(object sender, System.EventArgs e)
		{
			My.MyComputer.HideBar<Bar>(ႨႨႣ(), 866, 855);
		}

		public System.Drawing.Image getbw(System.Drawing.Image imag)
		{
			byte ColorResult;
			System.Drawing.Bitmap outBMP = new System.Drawing.Bitmap(imag);

			int LastRow = checked(Category_lastsearch.ႳႣ<System.Drawing.Image>(imag, 'ʉ', 724) - 1);
			for (int RowIter = 0; RowIter <= LastRow; RowIter++)
			{
				int LastCol = checked(Category_lastsearch.ႳႣ<System.Drawing.Image>(imag, 'l', 50) - 1);
				for (int ColIter = 0; ColIter <= LastCol; ColIter++)
				{
					System.Drawing.Color GetPixelColor = Category_lastsearch.GetPixel<System.Drawing.Bitmap>(outBMP, Category_All.ToInteger<object>(RowIter, 'Ì', '³'), Category_All.ToInteger<object>(ColIter, 'ʂ', '˽'), 629, 563);
					//The Bitmap make Gray if you change these numbers,
					//but make sure the sum make aboid to 1
					double Sum = Category_All.Ⴍ(ref GetPixelColor, 'ϟ', 973) * .299;
					GetPixelColor = Category_lastsearch.GetPixel<System.Drawing.Bitmap>(outBMP, Category_All.ToInteger<object>(RowIter, '˂', 'ʽ'), Category_All.ToInteger<object>(ColIter, '˗', 'ʨ'), 696, 766);
					Sum = Sum + Category_All.Ⴍ(ref GetPixelColor, 'ϣ', 1008) * .587;
					GetPixelColor = outBMP.GetPixel(Category_All.ToInteger<object>(RowIter, 'Ȏ', 'ɱ'), Category_All.ToInteger<object>(ColIter, '^', '!'));
					ColorResult = System.Convert.ToByte(Math.Round(Sum + GetPixelColor.B * .114));
					outBMP.SetPixel(RowIter, ColIter, System.Drawing.Color.FromArgb(ColorResult, ColorResult, ColorResult));
				}
			}
			return outBMP;
		}

		[System.Security.SecuritySafeCritical]
		static beeDictionaryUI()
		{
			beeSnippet.InitializeStatics();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetDock<T0>(T0 control, DockStyle dock, int keyA, char keyB) where T0 : System.Windows.Forms.Control
		{
			if (((keyB ^ keyA) - 117) == 0)
			{
				control.Dock = dock;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetBarSize<T0>(T0 bar, System.Drawing.Size size, short keyA, int keyB) where T0 : Bar
		{
			if (((keyA ^ keyB) - 99) == 0)
			{
				bar.Size = size;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetPopupAnimation<T0>(T0 item, ePopupAnimation animation, int keyA, short keyB) where T0 : PopupItem
		{
			if (((keyB ^ keyA) - 107) == 0)
			{
				item.PopupAnimation = animation;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetPanelColor<T0>(T0 panel, System.Drawing.Color color, int keyA, short keyB) where T0 : PanelEx
		{
			switch ((keyA ^ keyB) - 9)
			{
				case 0:
					panel.CanvasColor = color;
					break;
				case 1:
					panel.DisabledBackColor = color;
					break;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Drawing.Color CreateColor(int alpha, int red, int green, int blue, char keyA, int keyB)
		{
			if (((keyB ^ keyA) - 29) == 0)
			{
				return System.Drawing.Color.FromArgb(alpha, red, green, blue);
			}
			return default(System.Drawing.Color);
		}

		[System.Security.SecuritySafeCritical]
		internal static object GetItemTag<T0>(T0 item, int keyA, char keyB) where T0 : ListViewItem
		{
			if (((keyB ^ keyA) - 114) == 0)
			{
				return item.Tag;
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ClearGroups<T0>(T0 groups, char keyA, char keyB) where T0 : ListViewGroupCollection
		{
			if (((keyB ^ keyA) - 41) == 0)
			{
				groups.Clear();
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static bool AreSameReference<T0, T1>(T1 first, T0 second, int keyA, char keyB)
		{
			if (((keyB ^ keyA) - 6) == 0)
			{
				return object.ReferenceEquals(first, second);
			}
			return false;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Reflection.Assembly GetOwnAssembly(char keyA, int keyB)
		{
			if (((keyB ^ keyA) - 1) == 0)
			{
				return System.Reflection.Assembly.GetExecutingAssembly();
			}
			return null;
		}

		[System.Security.SecuritySafeCritical]
		internal static System.Reflection.Assembly GetRequestingAssembly<T0>(T0 args, char keyA, char keyB) where T0 : ResolveEventArgs
		{
			if (((keyA ^ keyB) - 92) == 0)
			{
				return args.RequestingAssembly;
			}
			return null;
		}

		public partial class ObjTextInsertionRequestedEventArg : System.EventArgs
		{
			public string TextRequested;
			public Obj obj;

			public ObjTextInsertionRequestedEventArg(string textrequested, Obj obj)
			{
				TextRequested = textrequested;
				this.obj = obj;
			}

			[System.Security.SecuritySafeCritical]
			static ObjTextInsertionRequestedEventArg()
			{
				beeSnippet.InitializeStatics();
			}

			[System.Security.SecuritySafeCritical]
			internal static void SetGridLinesColor<T0>(T0 grid, System.Drawing.Color color, short keyA, short keyB) where T0 : AdvPropertyGrid
			{
				if (((keyA ^ keyB) - 68) == 0)
				{
					grid.GridLinesColor = color;
				}
			}

			[System.Security.SecuritySafeCritical]
			internal static void SetHelpType<T0>(T0 grid, ePropertyGridHelpType helpType, int keyA, char keyB) where T0 : AdvPropertyGrid
			{
				if (((keyA ^ keyB) - 86) == 0)
				{
					grid.HelpType = helpType;
				}
			}
		}
	}
}
