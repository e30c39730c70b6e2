#pragma warning disable

using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic.MyServices;
using Nevron.UI.WinForm.Controls;

namespace beeImportExport.My
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "11.0.0.0")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
	internal sealed class MyComputer : global::Microsoft.VisualBasic.Devices.Computer
	{
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public MyComputer() {
		}

		[System.Security.SecuritySafeCritical]
		static MyComputer() {
			Importer.Ⴐ();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetHelpType<TGrid>(TGrid grid, ePropertyGridHelpType helpType, short key, char salt) where TGrid : AdvPropertyGrid {
			grid.HelpType = helpType;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetLocation<TControl>(TControl control, Point location, char key, char salt) where TControl : System.Windows.Forms.Control {
			control.Location = location;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetNameOrText<TControl, TValue>(TControl control, TValue value, char key, int salt) where TControl : System.Windows.Forms.Control where TValue : class {
			int selector = (salt ^ key) - 108;
			if (selector == 0)
			{
				control.Name = (string)(object)value;
			}
			else if (selector == 1)
			{
				control.Text = (string)(object)value;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static string GetResourceString<TName, TManager>(TManager resourceManager, TName name, char key, int salt) where TName : class where TManager : ResourceManager {
			return resourceManager.GetString((string)(object)name);
		}

		[System.Security.SecuritySafeCritical]
		internal static NTreeListColumnCollection GetColumns<TTreeList>(TTreeList treeList, int key, short salt) where TTreeList : NTreeList {
			return treeList.Columns;
		}

		[System.Security.SecuritySafeCritical]
		internal static NTreeNodeCollection GetNodes<TTreeView>(TTreeView treeView, int key, char salt) where TTreeView : NTreeViewEx {
			return treeView.Nodes as NTreeNodeCollection;
		}

		[System.Security.SecuritySafeCritical]
		internal static int AddSubItem<TCollection, TSubItem>(TCollection subItems, TSubItem subItem, char key, int salt) where TCollection : NTreeListNodeSubItemCollection where TSubItem : NTreeListNodeSubItem {
			return subItems.Add(subItem);
		}

		[System.Security.SecuritySafeCritical]
		internal static NTreeListColumn GetColumn<TSubItem>(TSubItem subItem, char key, char salt) where TSubItem : NTreeListNodeSubItem {
			return subItem.Column;
		}

		[System.Security.SecuritySafeCritical]
		internal static DirectoryInfo CreateDirectory<TPath>(TPath path, char key, short salt) where TPath : class {
			return Directory.CreateDirectory((string)(object)path);
		}

		[System.Security.SecuritySafeCritical]
		internal static string[] GetManifestResourceNames<TAssembly>(TAssembly assembly, short key, int salt) where TAssembly : Assembly {
			return assembly.GetManifestResourceNames();
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetImageTextSpacing<TButton>(TButton button, int spacing, char key, char salt) where TButton : ButtonX {
			button.ImageTextSpacing = spacing;
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetTextBoxText<TValue, TTextBox>(TTextBox textBox, TValue value, char key, int salt) where TValue : class where TTextBox : System.Windows.Forms.TextBox {
			textBox.Text = (string)(object)value;
		}

		[System.Security.SecuritySafeCritical]
		internal static void CreateDirectoryWithProxy<TFileSystem, TPath>(TFileSystem fileSystem, TPath path, short key, int salt) where TFileSystem : FileSystemProxy where TPath : class {
			fileSystem.CreateDirectory((string)(object)path);
		}
	}

}

#pragma warning restore
