using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Compression;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using Nevron.UI.WinForm.Controls;
using beeUI;
using beeUserFunctionManager;

namespace beeImportExport
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class Exporter : MetroForm
    {
        private IContainer components;
        private NTreeList treeList;
        private ButtonX buttonX1;
        private ButtonX buttonX2;
        private ButtonX buttonX3;
        private CheckBoxX checkBoxX1;
        private SaveFileDialog saveFileDialog;
        private ButtonX buttonX4;
        private beeTableLayoutPanel tableLayoutPanel;
        private TextBoxX textBoxX1;
        private LabelX labelX1;
        private string exportValue1;
        private string exportValue2;
        private string exportValue3;
        private string exportValue4;
        private string exportValue5;
        private string exportValue6;
        private bool exportFlag;
        private List<string> exportItems;
        private UserFunctionManager userFunctionManager;
        private string exportValue7;
        private int exportCount;
        private ExportCompletedEventHandler exportCompletedHandler;
        private ExportContext exportContext;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components is object)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
