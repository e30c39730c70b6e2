using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic.CompilerServices;


namespace beeImportExport
{
    public partial class Exporter : DevComponents.DotNetBar.Metro.MetroForm
    {
        internal virtual Nevron.UI.WinForm.Controls.NTreeList GetTreeList()
        {
            return TreeList;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetTreeList(Nevron.UI.WinForm.Controls.NTreeList e)
        {
            Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler handler = new Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler(ႠႰႣ);
            Nevron.UI.WinForm.Controls.NTreeList current = TreeList;

            if (current != null)
            {
                Importer.ႰႷ<Nevron.UI.WinForm.Controls.NItemsControl, Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler>(current, handler, 550, 539);
            }

            TreeList = e;
            current = TreeList;

            if (current != null)
            {
                current.ItemNotify += handler;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX GetButton1()
        {
            return ႳႥ.Ⴃ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetButton1(DevComponents.DotNetBar.ButtonX e)
        {
            System.EventHandler handler = new System.EventHandler(ႠႨႣ);
            DevComponents.DotNetBar.ButtonX current = ႳႥ.Ⴃ;

            if (current != null)
            {
                Importer.ႷႷ<System.Windows.Forms.Control, System.EventHandler>(current, handler, 522, 612);
            }

            ႳႥ.Ⴃ = e;
            current = ႳႥ.Ⴃ;

            if (current != null)
            {
                current.Click += handler;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX GetButton2()
        {
            DevComponents.DotNetBar.ButtonX x = ႳႥ.Ⴓ;

            My.Resources.Resources.i[184] = ((char)(((uint)My.Resources.Resources.i[184] | (uint)My.Resources.Resources.i[68]) & 76u));

            return x;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetButton2(DevComponents.DotNetBar.ButtonX e)
        {
            System.EventHandler handler = new System.EventHandler(ႠႨႷ);
            DevComponents.DotNetBar.ButtonX current = ႳႥ.Ⴓ;

            if (current != null)
            {
                Importer.ႷႷ<System.Windows.Forms.Control, System.EventHandler>(current, handler, 618, 516);
            }

            ႳႥ.Ⴓ = e;
            current = ႳႥ.Ⴓ;

            if (current != null)
            {
                current.Click += handler;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX GetButton3()
        {
            return Ⴈ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetButton3(DevComponents.DotNetBar.ButtonX e)
        {
            System.EventHandler handler = new System.EventHandler(ႠႨႰ);
            DevComponents.DotNetBar.ButtonX current = Ⴈ;

            if (current != null)
            {
                Importer.ႷႷ<System.Windows.Forms.Control, System.EventHandler>(current, handler, 718, 672);
            }

            Ⴈ = e;
            current = Ⴈ;

            if (current != null)
            {
                current.Click += handler;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX GetButton4()
        {
            return Ⴗ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetButton4(DevComponents.DotNetBar.ButtonX e)
        {
            Ⴗ = e;
        }

        internal virtual DevComponents.DotNetBar.ButtonX GetButton5()
        {
            return Ⴍ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetButton5(DevComponents.DotNetBar.ButtonX e)
        {
            Ⴍ = e;
        }

        internal virtual System.Windows.Forms.ImageList GetImageList()
        {
            return ႳႥ.Ⴀ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetImageList(System.Windows.Forms.ImageList e)
        {
            ႳႥ.Ⴀ = e;
        }

        internal virtual DevComponents.DotNetBar.Controls.CheckBoxX GetCheckBox()
        {
            DevComponents.DotNetBar.Controls.CheckBoxX x = Ⴐ;

            My.Resources.Resources.i[225] = ((char)((uint)My.Resources.Resources.i[225] - (uint)My.Resources.Resources.i[110] & 101u));

            return x;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetCheckBox(DevComponents.DotNetBar.Controls.CheckBoxX e)
        {
            Ⴐ = e;
        }

        internal virtual System.Windows.Forms.SaveFileDialog GetSaveFileDialog()
        {
            return SaveFileDialog;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetSaveFileDialog(System.Windows.Forms.SaveFileDialog e)
        {
            SaveFileDialog = e;
        }

        internal virtual DevComponents.DotNetBar.ButtonX GetButton6()
        {
            return ႳႥ.Ⴐ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetButton6(DevComponents.DotNetBar.ButtonX e)
        {
            System.EventHandler handler = new System.EventHandler(ႠႰႤ);
            DevComponents.DotNetBar.ButtonX current = ႳႥ.Ⴐ;

            if (current != null)
            {
                Importer.ႷႷ<System.Windows.Forms.Control, System.EventHandler>(current, handler, 451, 429);
            }

            ႳႥ.Ⴐ = e;
            current = ႳႥ.Ⴐ;

            if (current != null)
            {
                current.Click += handler;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX GetButton7()
        {
            return ႥႥ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetButton7(DevComponents.DotNetBar.ButtonX e)
        {
            System.EventHandler handler = new System.EventHandler(ႠႰႠ);
            DevComponents.DotNetBar.ButtonX current = ႥႥ;

            if (current != null)
            {
                Importer.ႷႷ<System.Windows.Forms.Control, System.EventHandler>(current, handler, 534, 632);
            }

            ႥႥ = e;
            current = ႥႥ;

            if (current != null)
            {
                current.Click += handler;
            }
        }

        internal virtual DevComponents.DotNetBar.ButtonX GetButton8()
        {
            return ႳႥ.Ⴅ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetButton8(DevComponents.DotNetBar.ButtonX e)
        {
            System.EventHandler handler = new System.EventHandler(ႠႰႭ);
            DevComponents.DotNetBar.ButtonX current = ႳႥ.Ⴅ;

            if (current != null)
            {
                Importer.ႷႷ<System.Windows.Forms.Control, System.EventHandler>(current, handler, 131, 237);
            }

            ႳႥ.Ⴅ = e;
            current = ႳႥ.Ⴅ;

            if (current != null)
            {
                current.Click += handler;
            }
        }

        internal virtual DevComponents.DotNetBar.PanelEx GetPanel()
        {
            return ႳႥ.Ⴗ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetPanel(DevComponents.DotNetBar.PanelEx e)
        {
            ႳႥ.Ⴗ = e;

            My.Resources.Resources.i[143] = ((char)((uint)My.Resources.Resources.i[143] - (uint)My.Resources.Resources.i[49] & 53u));
        }

        internal virtual beeUI.beeTableLayoutPanel GetTableLayoutPanel()
        {
            return TableLayoutPanel;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetTableLayoutPanel(beeUI.beeTableLayoutPanel e)
        {
            TableLayoutPanel = e;
        }

        internal virtual DevComponents.DotNetBar.Controls.TextBoxX GetTextBox1()
        {
            return ႳႥ.Ⴈ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetTextBox1(DevComponents.DotNetBar.Controls.TextBoxX e)
        {
            ႳႥ.Ⴈ = e;
        }

        internal virtual System.Windows.Forms.Label GetLabel()
        {
            System.Windows.Forms.Label x = ႳႥ.Ⴄ;

            MyPropertygridFormAdvanced.Ⴈ[16] = MyPropertygridFormAdvanced.Ⴈ[16] * MyPropertygridFormAdvanced.Ⴈ[191] & 62;

            return x;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetLabel(System.Windows.Forms.Label e)
        {
            ႳႥ.Ⴄ = e;
        }

        internal virtual DevComponents.DotNetBar.Controls.TextBoxX GetTextBox2()
        {
            return ႥႳ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetTextBox2(DevComponents.DotNetBar.Controls.TextBoxX e)
        {
            ႥႳ = e;
        }

        internal virtual DevComponents.DotNetBar.LabelX GetLabelX()
        {
            return ႥႰ;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        internal virtual void SetLabelX(DevComponents.DotNetBar.LabelX e)
        {
            ႥႰ = e;
        }

        public Exporter(string UserName, string My_FunctionFolder, string My_conditionFolder, string My_expertAdvisorFolder, string My_SignalsFolder, string My_IndicatorFolder, string RootFolderForSave, string ProposedFileName)
        {
            ႳႥ = new Exporter.ႭႳ();
            ႠႰ.ႼႰ.Ⴃ<System.Windows.Forms.Form, System.EventHandler>(this, new System.EventHandler(LoadScriptsOnce), 636, 'Ȅ');
            ExportValue1 = Importer.ႠႳ(1, 74295754, '\u0006');
            ႳႥ.Ⴜ = false;
            ExportFlag = false;
            ႠႤႤ();
            ႠႰ.ႼႰ.SetVisible<System.Windows.Forms.Control>(GetButton1(), false, 346, 'ŝ');

            if (My.MyApplication.IsNullOrEmpty<object>(UserName, '˻', 708))
            {
                UserName = Importer.ႠႳ(7, 74297239, '1');
            }

            ႠႰ.ႼႰ.SetVisible<System.Windows.Forms.Control>(GetLabelX(), false, 702, 'ʹ');
            string fileName = My.Resources.Icone.Concat<string, string>(RootFolderForSave, ProposedFileName, '̾', 828);
            ႠႰ.ႼႰ.ႨႤ<string, System.Windows.Forms.FileDialog>(GetSaveFileDialog(), fileName, 'ɂ', 637);
            ExportValue6 = RootFolderForSave;
            My.MyComputer.SetTextBoxText<string, System.Windows.Forms.TextBox>(GetTextBox2(), My.Resources.Icone.Concat<string, string>(Importer.ႠႳ(5, 74297219, 'º'), UserName, 'ʻ', 703), 'Ƙ', 446);
            My.MyComputer.SetTextBoxText<string, System.Windows.Forms.TextBox>(GetTextBox1(), string.Empty, 'û', 221);
            ExportValue2 = My_FunctionFolder;
            ႳႥ._AlertsPath = My_conditionFolder;
            ExportValue3 = My_expertAdvisorFolder;
            ExportValue4 = My_SignalsFolder;
            ExportValue5 = My_IndicatorFolder;
            ((Nevron.UI.WinForm.Controls.NTreeViewEx)GetTreeList()).LineVisibility = (Nevron.UI.WinForm.Controls.TreeViewAdornerVisibility)3;
            GetTreeList().ShowFixedColumnLine = true;
            GetTreeList().ShowRowHeader = false;
            beeUI.UIStyler.SetMetroStyle((Nevron.UI.WinForm.Controls.NTreeViewEx)GetTreeList());
            ((System.Collections.CollectionBase)((Nevron.UI.WinForm.Controls.NTreeViewEx)GetTreeList()).Nodes).Clear();
        }

        public Exporter(string UserName, string My_FunctionFolder, string My_conditionFolder, string My_expertAdvisorFolder, string My_SignalsFolder, string My_IndicatorFolder, string RootFolderForSave, string ProposedFileName, beeScripts.ScriptBase RootScriptBase, string RootScriptBase_FileName, System.Collections.Generic.List<string> Ufn_Dipendencies, beeUserFunctionManager.UserFunctionManager Ufn_Manager) : this(UserName, My_FunctionFolder, My_conditionFolder, My_expertAdvisorFolder, My_SignalsFolder, My_IndicatorFolder, RootFolderForSave, ProposedFileName)
        {
            ႳႥ._ExportThis = RootScriptBase;
            ExportItems = Ufn_Dipendencies;
            UserFunctionManager = Ufn_Manager;
            ExportValue7 = RootScriptBase_FileName;
            ႳႥ.Ⴜ = true;
        }

        private void LoadScriptsOnce(object sender, System.EventArgs args)
        {
            if (ႳႥ.Ⴜ)
            {
                if (!ExportFlag)
                {
                    My.MyApplication.Ⴈ(608, 'Ȩ');
                    ExportFlag = true;
                    LoadScripts_ExportThis();
                }
            }
            else if (!ExportFlag)
            {
                My.MyApplication.Ⴈ(550, 'ɮ');
                ExportFlag = true;
                LoadScripts();
            }
        }
    }

}
