namespace beeDictionary
{
    public partial class beeDictionaryUI : System.Windows.Forms.UserControl
    {

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(beeDictionaryUI));
            category_Ufn = new DevComponents.DotNetBar.ContextMenuBar();
            AppDictionary = new DevComponents.DotNetBar.ButtonItem();
            Boolean_SyncWord = new DevComponents.DotNetBar.TextBoxItem();
            Macro = new DevComponents.DotNetBar.ContextMenuBar();
            OpenBeeNote = new DevComponents.DotNetBar.ButtonItem();
            MacroLabelX = new DevComponents.DotNetBar.LabelItem();
            BreadCrumpLabelX2 = new DevComponents.DotNetBar.LabelItem();
            Breadcrump = new DevComponents.DotNetBar.LabelItem();
            Boolean_all = new DevComponents.DotNetBar.ButtonItem();
            Category_Manage = new DevComponents.DotNetBar.ControlContainerItem();
            Category = new DevComponents.DotNetBar.Controls.ListViewEx();
            ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            Catecory_Image = new System.Windows.Forms.ImageList(components);
            lastsearch = new DevComponents.DotNetBar.Controls.ListViewEx();
            ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            AppDictImage = new System.Windows.Forms.ImageList(components);
            PanelEx2 = new DevComponents.DotNetBar.PanelEx();
            PanelEx1 = new DevComponents.DotNetBar.PanelEx();
            SplitterLastUsedUI = new DevComponents.DotNetBar.ExpandableSplitter();
            ExpandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            DefinationlistView = new DevComponents.DotNetBar.PanelEx();
            WordSearchUI = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
            ((System.ComponentModel.ISupportInitialize)category_Ufn).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Macro).BeginInit();
            PanelEx1.SuspendLayout();
            PanelEx2.SuspendLayout();
            DefinationlistView.SuspendLayout();
            SuspendLayout();
            // 
            // Category_Ufn
            // 
            category_Ufn.AntiAlias = true;
            category_Ufn.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            category_Ufn.Font = new System.Drawing.Font("맑은 고딕", 9f);
            category_Ufn.IsMaximized = false;
            category_Ufn.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { AppDictionary });
            category_Ufn.Location = new System.Drawing.Point(3, 27);
            category_Ufn.Name = "Category_Ufn";
            category_Ufn.Size = new System.Drawing.Size(87, 25);
            category_Ufn.Stretch = true;
            category_Ufn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            category_Ufn.TabIndex = 3;
            category_Ufn.TabStop = false;
            category_Ufn.Text = "Category_Ufn";
            // 
            // AppDictionary
            // 
            AppDictionary.AutoExpandOnClick = true;
            AppDictionary.Name = "AppDictionary";
            AppDictionary.PopupAnimation = DevComponents.DotNetBar.ePopupAnimation.Slide;
            AppDictionary.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { Boolean_SyncWord });
            AppDictionary.Text = "비동조";
            // 
            // Boolean_SyncWord
            // 
            Boolean_SyncWord.Name = "Boolean_SyncWord";
            Boolean_SyncWord.TextBoxWidth = 200;
            Boolean_SyncWord.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // Macro
            // 
            Macro.AllowDrop = true;
            Macro.AntiAlias = true;
            Macro.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            Macro.Font = new System.Drawing.Font("맑은 고딕", 9f);
            Macro.IsMaximized = false;
            Macro.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { OpenBeeNote });
            Macro.Location = new System.Drawing.Point(555, 107);
            Macro.Name = "Macro";
            Macro.Size = new System.Drawing.Size(87, 25);
            Macro.Stretch = true;
            Macro.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            Macro.TabIndex = 3;
            Macro.TabStop = false;
            Macro.Text = "Macro";
            // 
            // OpenBeeNote
            // 
            OpenBeeNote.AutoExpandOnClick = true;
            OpenBeeNote.Name = "OpenBeeNote";
            OpenBeeNote.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { MacroLabelX, BreadCrumpLabelX2, Breadcrump, Boolean_all, Category_Manage });
            OpenBeeNote.Text = "고딕체";
            // 
            // MacroLabelX
            // 
            MacroLabelX.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
            MacroLabelX.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            MacroLabelX.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            MacroLabelX.Category = "Labels";
            MacroLabelX.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            MacroLabelX.Name = "MacroLabelX";
            MacroLabelX.PaddingBottom = 1;
            MacroLabelX.PaddingLeft = 10;
            MacroLabelX.PaddingTop = 1;
            MacroLabelX.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
            MacroLabelX.Text = "Macro";
            // 
            // BreadCrumpLabelX2
            // 
            BreadCrumpLabelX2.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
            BreadCrumpLabelX2.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            BreadCrumpLabelX2.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            BreadCrumpLabelX2.Category = "Labels";
            BreadCrumpLabelX2.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
            BreadCrumpLabelX2.Name = "BreadCrumpLabelX2";
            BreadCrumpLabelX2.PaddingBottom = 1;
            BreadCrumpLabelX2.PaddingLeft = 10;
            BreadCrumpLabelX2.PaddingTop = 1;
            BreadCrumpLabelX2.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
            BreadCrumpLabelX2.Text = "/";
            // 
            // Breadcrump
            // 
            Breadcrump.Name = "Breadcrump";
            Breadcrump.Text = "Breadcrump";
            // 
            // Boolean_all
            // 
            Boolean_all.Name = "Boolean_all";
            Boolean_all.Text = "카테고리";
            // 
            // Category_Manage
            // 
            Category_Manage.ContainerControlProcessDialogKey = true;
            Category_Manage.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            Category_Manage.Name = "Category_Manage";
            Category_Manage.Text = "Category_Manage";
            // 
            // Category
            // 
            // 
            // 
            // 
            Category.Border.Class = "ListViewBorder";
            Category.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            Category.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { ColumnHeader1 });
            Macro.SetContextMenuEx(Category, OpenBeeNote);
            Category.DisabledBackColor = System.Drawing.Color.Empty;
            Category.Dock = System.Windows.Forms.DockStyle.Left;
            Category.FullRowSelect = true;
            Category.HideSelection = false;
            Category.Location = new System.Drawing.Point(0, 0);
            Category.MultiSelect = false;
            Category.Name = "Category";
            Category.Size = new System.Drawing.Size(426, 322);
            Category.SmallImageList = Catecory_Image;
            Category.TabIndex = 0;
            Category.UseCompatibleStateImageBehavior = false;
            Category.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader1
            // 
            ColumnHeader1.Text = "Words";
            // 
            // Catecory_Image
            // 
            Catecory_Image.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("Catecory_Image.ImageStream");
            Catecory_Image.TransparentColor = System.Drawing.Color.Transparent;
            Catecory_Image.Images.SetKeyName(0, "commit.png");
            Catecory_Image.Images.SetKeyName(1, "ic_close_24px.svg.png");
            Catecory_Image.Images.SetKeyName(2, "Push_to_master_branch.jpg");
            Catecory_Image.Images.SetKeyName(3, "branch_-_push.png");
            Catecory_Image.Images.SetKeyName(4, "Block_Apply_Button.png");
            Catecory_Image.Images.SetKeyName(5, "button-info.gif");
            Catecory_Image.Images.SetKeyName(6, "human_search_medical_find_glass.png");
            Catecory_Image.Images.SetKeyName(7, "IMG_7897.png");
            Catecory_Image.Images.SetKeyName(8, "button-search2.gif");
            Catecory_Image.Images.SetKeyName(9, "Devtools_32x32x32.png");
            // 
            // lastsearch
            // 
            // 
            // 
            // 
            lastsearch.Border.Class = "ListViewBorder";
            lastsearch.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lastsearch.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { ColumnHeader2 });
            Macro.SetContextMenuEx(lastsearch, OpenBeeNote);
            lastsearch.DisabledBackColor = System.Drawing.Color.Empty;
            lastsearch.Dock = System.Windows.Forms.DockStyle.Fill;
            lastsearch.FullRowSelect = true;
            lastsearch.HideSelection = false;
            lastsearch.Location = new System.Drawing.Point(432, 0);
            lastsearch.MultiSelect = false;
            lastsearch.Name = "lastsearch";
            lastsearch.Size = new System.Drawing.Size(443, 322);
            lastsearch.SmallImageList = Catecory_Image;
            lastsearch.TabIndex = 2;
            lastsearch.UseCompatibleStateImageBehavior = false;
            lastsearch.View = System.Windows.Forms.View.Details;
            // 
            // ColumnHeader2
            // 
            ColumnHeader2.Text = "Words";
            // 
            // AppDictImage
            // 
            AppDictImage.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("AppDictImage.ImageStream");
            AppDictImage.TransparentColor = System.Drawing.Color.Transparent;
            AppDictImage.Images.SetKeyName(0, "satellite-man-search-find-image-44.jpg");
            AppDictImage.Images.SetKeyName(1, "search_by_image.png");
            // 
            // PanelEx1
            // 
            PanelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            PanelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            PanelEx1.Controls.Add(category_Ufn);
            PanelEx1.Controls.Add(Macro);
            PanelEx1.Controls.Add(PanelEx2);
            PanelEx1.Controls.Add(ExpandableSplitter1);
            PanelEx1.Controls.Add(DefinationlistView);
            PanelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            PanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            PanelEx1.Location = new System.Drawing.Point(0, 0);
            PanelEx1.Name = "PanelEx1";
            PanelEx1.Size = new System.Drawing.Size(875, 498);
            PanelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            PanelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            PanelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            PanelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            PanelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            PanelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            PanelEx1.Style.GradientAngle = 90;
            PanelEx1.TabIndex = 4;
            // 
            // PanelEx2
            // 
            PanelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            PanelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            PanelEx2.Controls.Add(lastsearch);
            PanelEx2.Controls.Add(SplitterLastUsedUI);
            PanelEx2.Controls.Add(Category);
            PanelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            PanelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            PanelEx2.Location = new System.Drawing.Point(0, 0);
            PanelEx2.Name = "PanelEx2";
            PanelEx2.Size = new System.Drawing.Size(875, 322);
            PanelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            PanelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            PanelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            PanelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            PanelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            PanelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            PanelEx2.Style.GradientAngle = 90;
            PanelEx2.TabIndex = 5;
            // 
            // SplitterLastUsedUI
            // 
            SplitterLastUsedUI.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            SplitterLastUsedUI.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            SplitterLastUsedUI.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            SplitterLastUsedUI.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            SplitterLastUsedUI.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            SplitterLastUsedUI.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            SplitterLastUsedUI.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            SplitterLastUsedUI.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            SplitterLastUsedUI.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            SplitterLastUsedUI.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            SplitterLastUsedUI.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            SplitterLastUsedUI.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            SplitterLastUsedUI.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            SplitterLastUsedUI.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            SplitterLastUsedUI.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            SplitterLastUsedUI.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            SplitterLastUsedUI.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            SplitterLastUsedUI.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            SplitterLastUsedUI.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            SplitterLastUsedUI.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            SplitterLastUsedUI.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            SplitterLastUsedUI.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            SplitterLastUsedUI.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            SplitterLastUsedUI.Location = new System.Drawing.Point(426, 0);
            SplitterLastUsedUI.Name = "SplitterLastUsedUI";
            SplitterLastUsedUI.Size = new System.Drawing.Size(6, 322);
            SplitterLastUsedUI.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            SplitterLastUsedUI.TabIndex = 1;
            SplitterLastUsedUI.TabStop = false;
            // 
            // ExpandableSplitter1
            // 
            ExpandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            ExpandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ExpandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            ExpandableSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            ExpandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            ExpandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ExpandableSplitter1.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            ExpandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            ExpandableSplitter1.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            ExpandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            ExpandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            ExpandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            ExpandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            ExpandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            ExpandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            ExpandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            ExpandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            ExpandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ExpandableSplitter1.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            ExpandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            ExpandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            ExpandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ExpandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            ExpandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            ExpandableSplitter1.Location = new System.Drawing.Point(0, 322);
            ExpandableSplitter1.Name = "ExpandableSplitter1";
            ExpandableSplitter1.Size = new System.Drawing.Size(875, 6);
            ExpandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            ExpandableSplitter1.TabIndex = 4;
            ExpandableSplitter1.TabStop = false;
            // 
            // DefinationlistView
            // 
            DefinationlistView.CanvasColor = System.Drawing.SystemColors.Control;
            DefinationlistView.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            DefinationlistView.Controls.Add(WordSearchUI);
            DefinationlistView.DisabledBackColor = System.Drawing.Color.Empty;
            DefinationlistView.Dock = System.Windows.Forms.DockStyle.Bottom;
            DefinationlistView.Location = new System.Drawing.Point(0, 328);
            DefinationlistView.Name = "DefinationlistView";
            DefinationlistView.Size = new System.Drawing.Size(875, 170);
            DefinationlistView.Style.Alignment = System.Drawing.StringAlignment.Center;
            DefinationlistView.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            DefinationlistView.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            DefinationlistView.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            DefinationlistView.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            DefinationlistView.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            DefinationlistView.Style.GradientAngle = 90;
            DefinationlistView.TabIndex = 0;
            // 
            // WordSearchUI
            // 
            // 
            // 
            // 
            WordSearchUI.BackgroundStyle.Class = "RichTextBoxBorder";
            WordSearchUI.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            WordSearchUI.Dock = System.Windows.Forms.DockStyle.Fill;
            WordSearchUI.Location = new System.Drawing.Point(0, 0);
            WordSearchUI.Name = "WordSearchUI";
            WordSearchUI.ReadOnly = true;
            WordSearchUI.Rtf = "{\\rtf1\\ansi\\ansicpg949\\deff0\\deftab720{\\fonttbl{\\f0\\fswiss MS Sans Serif;}{\\f1\\" + "froman\\fcharset2 Symbol;}}\r\n{\\*\\generator Msftedit 5.41.21.2508;}{{\\colortbl;\\red0\\g" + "reen0\\blue0;\\red43\\green145\\blue175;\\red163\\green21\\blue21;}{{\\stylesheet{\\ql \\li0\\ri" + "0\\sa160\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0 \\rtlch\\fcs1 \\af" + "0\\afs20\\alang1025 \\ltrch\\fcs0 \\fs24\\lang1033\\langfe1042\\cgrid\\langnp1033\\langfenp" + "1042 \\snext0 Normal;}{\\s1\\ql \\li2880\\ri0\\sa160\\widctlpar\\aspalpha\\aspnum\\faauto\\ad" + "justright\\rin0\\lin2880\\itap0\\outlinelevel0 \\rtlch\\fcs1 \\af0\\afs20\\alang1025 \\ltrch" + "\\fcs0 \\fs24\\lang1033\\langfe1042\\cgrid\\langnp1033\\langfenp1042 \\sbasedon0 \\snext0 h" + "eading 1;}{\\s4\\ql \\li2880\\ri0\\sa83\\widctlpar\\aspalpha\\aspnum\\faauto\\adjustright\\rin" + "0\\lin2880\\itap0\\outlinelevel3 \\rtlch\\fcs1 \\af0\\afs20\\alang1025 \\ltrch\\fcs0 \\fs24" + "\\lang1033\\langfe1042\\cgrid\\langnp1033\\langfenp1042 \\sbasedon0 \\snext0 heading 3;}{\\" + "*\\cs10 \\additive Default Paragraph Font;}}{\\*\\rsidtbl \\rsid12147250\\rsid13503091\\rsi" + "d14876752\\rsid15427290}{\\mmathPr\\mmathFont34\\mbrkBin0\\mbrkBinSub0\\msmallFrac0\\mdispDe" + "f1\\mlMargin0\\mrMargin0\\mintLim0\\mnaryLim1}{\\info{\\operator DEVPC\\creatim\\yr2010\\mo2\\" + "dy26\\hr17\\min41}{\\revtim\\yr2010\\mo3\\dy21\\hr14\\min57}{\\printim\\yr2010\\mo3\\dy24\\hr11\\min40}{\\bl" + "dcmt \\Example Corp 홍길동\\par 흠...이것도 찾으신 앎 이냐?}{\\version37}{\\nofpages1}{\\nofwords34}{" + "\\nofchars195}{\\*\\company Example Co., Ltd.}{\\nofcharsws196}{\\vern8266}}\\paperw14685\\paperh665" + "6 \\widowctrl\\ftnbj\\aenddoc\\hyphhotz360\\trackmoves1\\donotembedlingdata1 \\fet0\\sectd " + "\\linex0\\endnhere\\sectlinegrid333\\sectdefaultcl {\\*\\pnseclvl1\\pnucrm\\pnstart1\\pnindent72" + "0\\pnhang {\\pntxta (}{\\pntxtb )}}{\\*\\pnseclvl2\\pnucltr\\pnstart1\\pnindent720\\pnhang {\\pntx" + "ta .}}{\\*\\pnseclvl3\\pndec\\pnstart1\\pnindent720\\pnhang {\\pntxta .}}{\\*\\pnseclvl4\\pnlcltr" + "\\pnstart1\\pnindent720\\pnhang {\\pntxta )}}{\\*\\pnseclvl5\\pndec\\pnstart1\\pnindent720\\pnhang {" + "\\pntxtb (}{\\pntxta )}}{\\*\\pnseclvl6\\pnlcltr\\pnstart1\\pnindent720\\pnhang {\\pntxtb (}{\\pntx" + "ta )}}{\\*\\pnseclvl7\\pnlcrm\\pnstart1\\pnindent720\\pnhang {\\pntxtb (}{\\pntxta )}}{\\*\\pnseclvl8" + "\\pnlcltr\\pnstart1\\pnindent720\\pnhang {\\pntxtb (}{\\pntxta )}}{\\*\\pnseclvl9\\pnlcrm\\pnstart1" + "\\pnindent720\\pnhang {\\pntxtb (}{\\pntxta )}}\\fs24\\lang1042\\langfe1042\\noproof \\par {\\hig" + "hlight10\\lang1033\\par }}";
            WordSearchUI.ScrollBarAppearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;
            WordSearchUI.Size = new System.Drawing.Size(875, 170);
            WordSearchUI.TabIndex = 0;
            WordSearchUI.Text = "\n";
            // 
            // beeDictionaryUI
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(PanelEx1);
            Font = new System.Drawing.Font("맑은 고딕", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            Name = "beeDictionaryUI";
            Size = new System.Drawing.Size(875, 498);
            ((System.ComponentModel.ISupportInitialize)category_Ufn).EndInit();
            ((System.ComponentModel.ISupportInitialize)Macro).EndInit();
            PanelEx1.ResumeLayout(false);
            PanelEx2.ResumeLayout(false);
            DefinationlistView.ResumeLayout(false);
            ResumeLayout(false);
        }

    }
}
