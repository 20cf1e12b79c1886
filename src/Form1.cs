/*
 * The main window of a tabbed plain-text editor for HTML and ASP pages, with a folder tree, a
 * snippet library and buttons that insert markup. Each open document is a tab holding one
 * RichTextBox, and the field grtxt always points at the box of the selected tab, so every edit,
 * insert and colour command acts on it. A document's Tag holds its full path, or "newfile" until
 * it is first saved, and saveFile, BrowseWeb and the preview button all read that Tag. Snippet
 * libraries are loaded from .dat files into lvwTool when cboToolType changes, and are written back
 * on a combo click or on closing, but only if the load finished. Syntax colour comes from two
 * places: showColor recolours the whole text on demand, and rtKeyDown tracks the current construct
 * while the user types.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FlashASP
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.OpenFileDialog opendlg;
		private System.Windows.Forms.ToolBarButton tbbopen;
		private System.Windows.Forms.ToolBarButton tbbsave;
		private System.Windows.Forms.StatusBar stbar;
		private System.Windows.Forms.SaveFileDialog savedlg;
		/// <summary>
		/// The editor the commands act on; tab changes, newFile and closeFile keep it in step with
		/// the selected tab.
		/// </summary>
		private System.Windows.Forms.RichTextBox grtxt;
		private System.Windows.Forms.ImageList imglstTool;
		private System.Windows.Forms.ToolBarButton tbbnew;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imglstdir;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.ComboBox cboFilter;
		private System.Windows.Forms.TextBox txtdir;
		private System.Windows.Forms.TreeView tvwdir;
		private System.Windows.Forms.TabControl tabTool;
		private System.Windows.Forms.ListView lvwTool;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem muiHistoryDir;
		private System.Windows.Forms.ContextMenu cmuTool;
		private System.Windows.Forms.MenuItem pmuToolEdit;
		private System.Windows.Forms.MenuItem cmuToolAdd;
		private System.Windows.Forms.MenuItem cmuToolDel;
		private System.Windows.Forms.ComboBox cboToolType;
		private System.Windows.Forms.ToolBarButton tbbclose;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.ToolBar tbrTool;
		private System.Windows.Forms.MenuItem muUnDo;
		private System.Windows.Forms.MenuItem muReDo;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbbUnDo;
		private System.Windows.Forms.ToolBarButton tbbReDo;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton tbbToolView;
		private System.Windows.Forms.Panel plTool;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem muFind;
		private System.Windows.Forms.MenuItem muSwap;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ImageList imglstDirTool;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.ToolBarButton toolBarButton13;
		private System.Windows.Forms.ToolBarButton toolBarButton14;
		private System.Windows.Forms.ToolBar tbrDirTool;
		private System.Windows.Forms.ToolBarButton toolBarButton16;
		private System.Windows.Forms.Panel plHtml;
		private System.Windows.Forms.TabControl tabctl;
		private System.Windows.Forms.ImageList imglstHtml;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem muHtmlTool;
		private System.Windows.Forms.ToolBarButton toolBarButton22;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem muColorShow;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.ToolBarButton toolBarButton23;
		private System.Windows.Forms.TabControl tabHtml;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.ToolBar tbrHtmlTool;
		private System.Windows.Forms.ToolBarButton toolBarButton18;
		private System.Windows.Forms.ToolBarButton toolBarButton19;
		private System.Windows.Forms.ToolBarButton toolBarButton15;
		private System.Windows.Forms.ToolBarButton toolBarButton20;
		private System.Windows.Forms.ToolBarButton toolBarButton21;
		private System.Windows.Forms.TabPage tpHtmlVB;
		private System.Windows.Forms.LinkLabel llVBIf;
		private System.Windows.Forms.LinkLabel llVBSelect;
		private System.Windows.Forms.LinkLabel llVBFor;
		private System.Windows.Forms.LinkLabel llVBForEach;
		private System.Windows.Forms.LinkLabel llVBDo;
		private System.Windows.Forms.LinkLabel llVBDoUntil;
		private System.Windows.Forms.LinkLabel llVBScript;
		private System.Windows.Forms.MenuItem muFileNew;
		private System.Windows.Forms.Panel plHtmlTool;
		private System.Windows.Forms.Panel plHtmlFile;
		private System.Windows.Forms.ToolBarButton toolBarButton24;
		private System.Windows.Forms.ToolBarButton toolBarButton25;
		private System.Windows.Forms.ToolBarButton toolBarButton26;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ToolBarButton toolBarButton11;
		private System.Windows.Forms.ToolBarButton toolBarButton12;
		private System.Windows.Forms.ToolBarButton toolBarButton17;
		private System.Windows.Forms.ToolBarButton toolBarButton27;
		private System.Windows.Forms.ToolBarButton toolBarButton28;
		private System.Windows.Forms.ToolBarButton toolBarButton29;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.MenuItem muiReg;
		private System.Windows.Forms.TabPage tabPage1;
		/// <summary>
		/// The first editor, built by the designer; its KeyDown and SelectionChanged are wired in
		/// InitializeComponent instead of in newFile.
		/// </summary>
		private System.Windows.Forms.RichTextBox rtxt;
		/// <summary>
		/// Counter for new-tab captions: the first new tab is "新文件1", the next "新文件2", and it only
		/// grows.
		/// </summary>
		private int intopenfile=1;
		/// <summary>
		/// The construct being typed (tag, script, comment or none), kept by rtKeyDown and cleared
		/// whenever the active document changes.
		/// </summary>
		private THtmlFormatType nowT=THtmlFormatType.HFno;
		/// <summary>
		/// Set only after a library parses without error; saveTool checks it so a half-read library
		/// is not written back.
		/// </summary>
		private bool toolLoaded=false;

		public Form1()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The toolbar handlers switch on each button's position in its Buttons list, separators
		/// included, so reordering these AddRange arrays changes which command a button runs.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.tbrTool = new System.Windows.Forms.ToolBar();
			this.tbbnew = new System.Windows.Forms.ToolBarButton();
			this.tbbopen = new System.Windows.Forms.ToolBarButton();
			this.tbbsave = new System.Windows.Forms.ToolBarButton();
			this.tbbclose = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbbToolView = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbbUnDo = new System.Windows.Forms.ToolBarButton();
			this.tbbReDo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton24 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton25 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton26 = new System.Windows.Forms.ToolBarButton();
			this.imglstTool = new System.Windows.Forms.ImageList(this.components);
			this.stbar = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.opendlg = new System.Windows.Forms.OpenFileDialog();
			this.plTool = new System.Windows.Forms.Panel();
			this.tabTool = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.tbrDirTool = new System.Windows.Forms.ToolBar();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton23 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton22 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton13 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton14 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton16 = new System.Windows.Forms.ToolBarButton();
			this.imglstDirTool = new System.Windows.Forms.ImageList(this.components);
			this.cboFilter = new System.Windows.Forms.ComboBox();
			this.txtdir = new System.Windows.Forms.TextBox();
			this.tvwdir = new System.Windows.Forms.TreeView();
			this.imglstdir = new System.Windows.Forms.ImageList(this.components);
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.cboToolType = new System.Windows.Forms.ComboBox();
			this.lvwTool = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.cmuTool = new System.Windows.Forms.ContextMenu();
			this.cmuToolAdd = new System.Windows.Forms.MenuItem();
			this.pmuToolEdit = new System.Windows.Forms.MenuItem();
			this.cmuToolDel = new System.Windows.Forms.MenuItem();
			this.savedlg = new System.Windows.Forms.SaveFileDialog();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.muFileNew = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.muiHistoryDir = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.muUnDo = new System.Windows.Forms.MenuItem();
			this.muReDo = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.muFind = new System.Windows.Forms.MenuItem();
			this.muSwap = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.muHtmlTool = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.muColorShow = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.muiReg = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.plHtml = new System.Windows.Forms.Panel();
			this.plHtmlFile = new System.Windows.Forms.Panel();
			this.tabctl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.rtxt = new System.Windows.Forms.RichTextBox();
			this.plHtmlTool = new System.Windows.Forms.Panel();
			this.tabHtml = new System.Windows.Forms.TabControl();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.tbrHtmlTool = new System.Windows.Forms.ToolBar();
			this.toolBarButton18 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton19 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton15 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton20 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton21 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton12 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton17 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton27 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton28 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton29 = new System.Windows.Forms.ToolBarButton();
			this.imglstHtml = new System.Windows.Forms.ImageList(this.components);
			this.tpHtmlVB = new System.Windows.Forms.TabPage();
			this.llVBScript = new System.Windows.Forms.LinkLabel();
			this.llVBDoUntil = new System.Windows.Forms.LinkLabel();
			this.llVBDo = new System.Windows.Forms.LinkLabel();
			this.llVBForEach = new System.Windows.Forms.LinkLabel();
			this.llVBFor = new System.Windows.Forms.LinkLabel();
			this.llVBSelect = new System.Windows.Forms.LinkLabel();
			this.llVBIf = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.plTool.SuspendLayout();
			this.tabTool.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.plHtml.SuspendLayout();
			this.plHtmlFile.SuspendLayout();
			this.tabctl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.plHtmlTool.SuspendLayout();
			this.tabHtml.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tpHtmlVB.SuspendLayout();
			this.SuspendLayout();

			this.tbrTool.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbrTool.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbbnew,
																						this.tbbopen,
																						this.tbbsave,
																						this.tbbclose,
																						this.toolBarButton6,
																						this.tbbToolView,
																						this.toolBarButton1,
																						this.toolBarButton2,
																						this.toolBarButton3,
																						this.toolBarButton4,
																						this.toolBarButton5,
																						this.tbbUnDo,
																						this.tbbReDo,
																						this.toolBarButton24,
																						this.toolBarButton25,
																						this.toolBarButton26});
			this.tbrTool.DropDownArrows = true;
			this.tbrTool.ImageList = this.imglstTool;
			this.tbrTool.Location = new System.Drawing.Point(0, 0);
			this.tbrTool.Name = "tbrTool";
			this.tbrTool.ShowToolTips = true;
			this.tbrTool.Size = new System.Drawing.Size(560, 41);
			this.tbrTool.TabIndex = 0;
			this.tbrTool.Wrappable = false;
			this.tbrTool.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbrTool_ButtonClick);
			this.tbbnew.ImageIndex = 0;
			this.tbbnew.Text = "新建";
			this.tbbopen.ImageIndex = 1;
			this.tbbopen.Text = "打开";
			this.tbbsave.ImageIndex = 2;
			this.tbbsave.Text = "保存";
			this.tbbclose.ImageIndex = 3;
			this.tbbclose.Text = "关闭";
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.tbbToolView.ImageIndex = 4;
			this.tbbToolView.Pushed = true;
			this.tbbToolView.Text = "目录";
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButton2.ImageIndex = 5;
			this.toolBarButton2.Text = "剪贴";
			this.toolBarButton3.ImageIndex = 6;
			this.toolBarButton3.Text = "复制";
			this.toolBarButton4.ImageIndex = 7;
			this.toolBarButton4.Text = "粘贴";
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.tbbUnDo.ImageIndex = 8;
			this.tbbUnDo.Text = "撤消";
			this.tbbReDo.ImageIndex = 9;
			this.tbbReDo.Text = "重复";
			this.toolBarButton24.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButton25.ImageIndex = 10;
			this.toolBarButton25.Text = "预览";
			this.toolBarButton26.ImageIndex = 11;
			this.toolBarButton26.Text = "浏览";
			this.imglstTool.ImageSize = new System.Drawing.Size(16, 16);
			this.imglstTool.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstTool.ImageStream")));
			this.imglstTool.TransparentColor = System.Drawing.Color.Transparent;

			this.stbar.Location = new System.Drawing.Point(0, 319);
			this.stbar.Name = "stbar";
			this.stbar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																					 this.statusBarPanel1,
																					 this.statusBarPanel2});
			this.stbar.ShowPanels = true;
			this.stbar.Size = new System.Drawing.Size(560, 22);
			this.stbar.TabIndex = 1;
			this.stbar.Text = "行:";
			this.statusBarPanel1.Text = "行:";
			this.statusBarPanel2.Text = "状态";

			this.plTool.Controls.Add(this.tabTool);
			this.plTool.Dock = System.Windows.Forms.DockStyle.Left;
			this.plTool.Location = new System.Drawing.Point(0, 41);
			this.plTool.Name = "plTool";
			this.plTool.Size = new System.Drawing.Size(188, 278);
			this.plTool.TabIndex = 4;

			this.tabTool.Controls.Add(this.tabPage2);
			this.tabTool.Controls.Add(this.tabPage3);
			this.tabTool.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabTool.Location = new System.Drawing.Point(0, 0);
			this.tabTool.Name = "tabTool";
			this.tabTool.SelectedIndex = 0;
			this.tabTool.Size = new System.Drawing.Size(188, 278);
			this.tabTool.TabIndex = 0;

			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Controls.Add(this.label1);
			this.tabPage2.Controls.Add(this.textBox1);
			this.tabPage2.Controls.Add(this.tbrDirTool);
			this.tabPage2.Controls.Add(this.cboFilter);
			this.tabPage2.Controls.Add(this.txtdir);
			this.tabPage2.Controls.Add(this.tvwdir);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(180, 253);
			this.tabPage2.TabIndex = 0;
			this.tabPage2.Text = "目录";

			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 37);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 17);
			this.label2.TabIndex = 12;
			this.label2.Text = "网址:";

			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(2, 67);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 17);
			this.label1.TabIndex = 11;
			this.label1.Text = "目录:";

			this.textBox1.Location = new System.Drawing.Point(40, 32);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(136, 21);
			this.textBox1.TabIndex = 10;
			this.textBox1.Text = "http://";

			this.tbrDirTool.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbrDirTool.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						   this.toolBarButton7,
																						   this.toolBarButton8,
																						   this.toolBarButton9,
																						   this.toolBarButton23,
																						   this.toolBarButton22,
																						   this.toolBarButton10,
																						   this.toolBarButton13,
																						   this.toolBarButton14,
																						   this.toolBarButton11,
																						   this.toolBarButton16});
			this.tbrDirTool.DropDownArrows = true;
			this.tbrDirTool.ImageList = this.imglstDirTool;
			this.tbrDirTool.Location = new System.Drawing.Point(0, 0);
			this.tbrDirTool.Name = "tbrDirTool";
			this.tbrDirTool.ShowToolTips = true;
			this.tbrDirTool.Size = new System.Drawing.Size(180, 28);
			this.tbrDirTool.TabIndex = 9;
			this.tbrDirTool.Wrappable = false;
			this.tbrDirTool.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbrDirTool_ButtonClick);
			this.toolBarButton7.ImageIndex = 0;
			this.toolBarButton7.ToolTipText = "上级目录";
			this.toolBarButton8.ImageIndex = 1;
			this.toolBarButton8.ToolTipText = "向前";
			this.toolBarButton8.Visible = false;
			this.toolBarButton9.ImageIndex = 2;
			this.toolBarButton9.ToolTipText = "向后";
			this.toolBarButton9.Visible = false;
			this.toolBarButton23.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButton22.ImageIndex = 3;
			this.toolBarButton22.ToolTipText = "刷新";
			this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButton13.ImageIndex = 4;
			this.toolBarButton13.ToolTipText = "新建目录";
			this.toolBarButton13.Visible = false;
			this.toolBarButton14.ImageIndex = 5;
			this.toolBarButton14.ToolTipText = "删除";
			this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButton16.ImageIndex = 6;
			this.toolBarButton16.Pushed = true;
			this.toolBarButton16.ToolTipText = "自动打开目录";
			this.imglstDirTool.ImageSize = new System.Drawing.Size(16, 16);
			this.imglstDirTool.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstDirTool.ImageStream")));
			this.imglstDirTool.TransparentColor = System.Drawing.Color.Transparent;

			this.cboFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFilter.Items.AddRange(new object[] {
														   "网页文件",
														   "所有文件"});
			this.cboFilter.Location = new System.Drawing.Point(4, 229);
			this.cboFilter.Name = "cboFilter";
			this.cboFilter.Size = new System.Drawing.Size(172, 20);
			this.cboFilter.TabIndex = 8;
			this.cboFilter.SelectedIndexChanged += new System.EventHandler(this.cboFilter_SelectedIndexChanged);

			this.txtdir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtdir.Location = new System.Drawing.Point(40, 64);
			this.txtdir.Name = "txtdir";
			this.txtdir.Size = new System.Drawing.Size(136, 21);
			this.txtdir.TabIndex = 7;
			this.txtdir.Text = "";
			this.txtdir.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtdir_KeyPress);

			this.tvwdir.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tvwdir.ImageList = this.imglstdir;
			this.tvwdir.Location = new System.Drawing.Point(4, 88);
			this.tvwdir.Name = "tvwdir";
			this.tvwdir.Size = new System.Drawing.Size(172, 133);
			this.tvwdir.TabIndex = 6;
			this.tvwdir.DoubleClick += new System.EventHandler(this.tvwdir_DoubleClick);
			this.tvwdir.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvwdir_AfterLabelEdit);
			this.imglstdir.ImageSize = new System.Drawing.Size(16, 16);
			this.imglstdir.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstdir.ImageStream")));
			this.imglstdir.TransparentColor = System.Drawing.Color.Transparent;

			this.tabPage3.Controls.Add(this.cboToolType);
			this.tabPage3.Controls.Add(this.lvwTool);
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(180, 252);
			this.tabPage3.TabIndex = 1;
			this.tabPage3.Text = "剪辑库";

			this.cboToolType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cboToolType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboToolType.Location = new System.Drawing.Point(8, 8);
			this.cboToolType.Name = "cboToolType";
			this.cboToolType.Size = new System.Drawing.Size(164, 21);
			this.cboToolType.TabIndex = 1;
			this.cboToolType.Click += new System.EventHandler(this.cboToolType_Click);
			this.cboToolType.SelectedIndexChanged += new System.EventHandler(this.cboToolType_SelectedIndexChanged);

			this.lvwTool.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvwTool.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.columnHeader1});
			this.lvwTool.ContextMenu = this.cmuTool;
			this.lvwTool.FullRowSelect = true;
			this.lvwTool.LabelWrap = false;
			this.lvwTool.Location = new System.Drawing.Point(8, 34);
			this.lvwTool.MultiSelect = false;
			this.lvwTool.Name = "lvwTool";
			this.lvwTool.Size = new System.Drawing.Size(164, 210);
			this.lvwTool.Sorting = System.Windows.Forms.SortOrder.Descending;
			this.lvwTool.TabIndex = 0;
			this.lvwTool.View = System.Windows.Forms.View.Details;
			this.lvwTool.DoubleClick += new System.EventHandler(this.lvwTool_DoubleClick);
			this.columnHeader1.Text = "标题";
			this.columnHeader1.Width = 160;

			this.cmuTool.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.cmuToolAdd,
																					this.pmuToolEdit,
																					this.cmuToolDel});
			this.cmuToolAdd.Index = 0;
			this.cmuToolAdd.Text = "新增";
			this.cmuToolAdd.Click += new System.EventHandler(this.cmuToolAdd_Click);
			this.pmuToolEdit.Index = 1;
			this.pmuToolEdit.Text = "编辑";
			this.pmuToolEdit.Click += new System.EventHandler(this.pmuToolEdit_Click);
			this.cmuToolDel.Index = 2;
			this.cmuToolDel.Text = "删除";
			this.cmuToolDel.Click += new System.EventHandler(this.cmuToolDel_Click);

			this.savedlg.FileName = "doc1";
			this.savedlg.Filter = "ASP.Net 文件|*.aspx|ASP 文件|*.asp|所有文件|*.*";

			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItem1,
																					 this.menuItem3,
																					 this.menuItem6,
																					 this.menuItem2});
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.muFileNew,
																					  this.menuItem8,
																					  this.menuItem4,
																					  this.menuItem9,
																					  this.menuItem10,
																					  this.menuItem11,
																					  this.menuItem12,
																					  this.muiHistoryDir,
																					  this.menuItem13,
																					  this.menuItem14});
			this.menuItem1.Text = "文件";
			this.muFileNew.Index = 0;
			this.muFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.muFileNew.Text = "新建";
			this.muFileNew.Click += new System.EventHandler(this.muFileNew_Click);
			this.menuItem8.Index = 1;
			this.menuItem8.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuItem8.Text = "打开";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			this.menuItem4.Index = 2;
			this.menuItem4.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.menuItem4.Text = "保存";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			this.menuItem9.Index = 3;
			this.menuItem9.Text = "另存为...";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			this.menuItem10.Index = 4;
			this.menuItem10.Text = "关闭";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			this.menuItem11.Index = 5;
			this.menuItem11.Text = "全部关闭";
			this.menuItem11.Visible = false;
			this.menuItem12.Index = 6;
			this.menuItem12.Text = "-";
			this.muiHistoryDir.Index = 7;
			this.muiHistoryDir.Text = "最近的目录";
			this.menuItem13.Index = 8;
			this.menuItem13.Text = "-";
			this.menuItem14.Index = 9;
			this.menuItem14.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.menuItem14.Text = "退出";
			this.menuItem14.Click += new System.EventHandler(this.menuItem14_Click);
			this.menuItem3.Index = 1;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.muUnDo,
																					  this.muReDo,
																					  this.menuItem5,
																					  this.muFind,
																					  this.muSwap});
			this.menuItem3.Text = "编辑";
			this.muUnDo.Index = 0;
			this.muUnDo.Text = "撤消";
			this.muUnDo.Click += new System.EventHandler(this.muUnDo_Click);
			this.muReDo.Index = 1;
			this.muReDo.Text = "重复";
			this.muReDo.Click += new System.EventHandler(this.muReDo_Click);
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			this.muFind.Index = 3;
			this.muFind.Text = "查找";
			this.muFind.Visible = false;
			this.muFind.Click += new System.EventHandler(this.muFind_Click);
			this.muSwap.Index = 4;
			this.muSwap.Text = "替换";
			this.muSwap.Visible = false;
			this.menuItem6.Index = 2;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.muHtmlTool,
																					  this.menuItem7,
																					  this.muColorShow});
			this.menuItem6.Text = "视图";
			this.muHtmlTool.Checked = true;
			this.muHtmlTool.Index = 0;
			this.muHtmlTool.Text = "网页工具栏";
			this.muHtmlTool.Click += new System.EventHandler(this.muHtmlTool_Click);
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "-";
			this.muColorShow.Index = 2;
			this.muColorShow.Text = "分色显示";
			this.muColorShow.Click += new System.EventHandler(this.muColorShow_Click);
			this.menuItem2.Index = 3;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.muiReg,
																					  this.mnuAbout});
			this.menuItem2.Text = "帮助";
			this.muiReg.Index = 0;
			this.muiReg.Text = "注册";
			this.muiReg.Click += new System.EventHandler(this.muiReg_Click);
			this.mnuAbout.Index = 1;
			this.mnuAbout.Text = "关于";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);

			this.splitter1.Location = new System.Drawing.Point(188, 41);
			this.splitter1.MinExtra = 30;
			this.splitter1.MinSize = 30;
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(5, 278);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;

			this.plHtml.Controls.Add(this.plHtmlFile);
			this.plHtml.Controls.Add(this.plHtmlTool);
			this.plHtml.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plHtml.Location = new System.Drawing.Point(193, 41);
			this.plHtml.Name = "plHtml";
			this.plHtml.Size = new System.Drawing.Size(367, 278);
			this.plHtml.TabIndex = 8;

			this.plHtmlFile.Controls.Add(this.tabctl);
			this.plHtmlFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plHtmlFile.Location = new System.Drawing.Point(0, 56);
			this.plHtmlFile.Name = "plHtmlFile";
			this.plHtmlFile.Size = new System.Drawing.Size(367, 222);
			this.plHtmlFile.TabIndex = 13;

			this.tabctl.Controls.Add(this.tabPage1);
			this.tabctl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabctl.Location = new System.Drawing.Point(0, 0);
			this.tabctl.Name = "tabctl";
			this.tabctl.SelectedIndex = 0;
			this.tabctl.Size = new System.Drawing.Size(367, 222);
			this.tabctl.TabIndex = 9;
			this.tabctl.SelectedIndexChanged += new System.EventHandler(this.tabctl_SelectedIndexChanged);

			this.tabPage1.Controls.Add(this.rtxt);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(359, 197);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "新文件";

			this.rtxt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtxt.Location = new System.Drawing.Point(0, 0);
			this.rtxt.Name = "rtxt";
			this.rtxt.Size = new System.Drawing.Size(359, 197);
			this.rtxt.TabIndex = 0;
			this.rtxt.Tag = "newfile";
			this.rtxt.Text = "";
			this.rtxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtxt_KeyDown);
			this.rtxt.SelectionChanged += new System.EventHandler(this.rtxt_SelectionChanged);

			this.plHtmlTool.Controls.Add(this.tabHtml);
			this.plHtmlTool.Dock = System.Windows.Forms.DockStyle.Top;
			this.plHtmlTool.Location = new System.Drawing.Point(0, 0);
			this.plHtmlTool.Name = "plHtmlTool";
			this.plHtmlTool.Size = new System.Drawing.Size(367, 56);
			this.plHtmlTool.TabIndex = 12;

			this.tabHtml.Controls.Add(this.tabPage4);
			this.tabHtml.Controls.Add(this.tpHtmlVB);
			this.tabHtml.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabHtml.Location = new System.Drawing.Point(0, 0);
			this.tabHtml.Name = "tabHtml";
			this.tabHtml.SelectedIndex = 0;
			this.tabHtml.Size = new System.Drawing.Size(367, 56);
			this.tabHtml.TabIndex = 11;

			this.tabPage4.Controls.Add(this.tbrHtmlTool);
			this.tabPage4.Location = new System.Drawing.Point(4, 21);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(359, 31);
			this.tabPage4.TabIndex = 0;
			this.tabPage4.Text = "网页";

			this.tbrHtmlTool.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbrHtmlTool.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						   this.toolBarButton18,
																						   this.toolBarButton19,
																						   this.toolBarButton15,
																						   this.toolBarButton20,
																						   this.toolBarButton21,
																						   this.toolBarButton12,
																						   this.toolBarButton17,
																						   this.toolBarButton27,
																						   this.toolBarButton28,
																						   this.toolBarButton29});
			this.tbrHtmlTool.DropDownArrows = true;
			this.tbrHtmlTool.ImageList = this.imglstHtml;
			this.tbrHtmlTool.Location = new System.Drawing.Point(0, 0);
			this.tbrHtmlTool.Name = "tbrHtmlTool";
			this.tbrHtmlTool.ShowToolTips = true;
			this.tbrHtmlTool.Size = new System.Drawing.Size(359, 28);
			this.tbrHtmlTool.TabIndex = 9;
			this.tbrHtmlTool.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbrHtmlTool_ButtonClick_1);
			this.toolBarButton18.ImageIndex = 0;
			this.toolBarButton18.ToolTipText = "粗体";
			this.toolBarButton19.ImageIndex = 1;
			this.toolBarButton19.ToolTipText = "斜体";
			this.toolBarButton15.ImageIndex = 2;
			this.toolBarButton15.ToolTipText = "下划线";
			this.toolBarButton20.ImageIndex = 3;
			this.toolBarButton20.ToolTipText = "字体样式";
			this.toolBarButton21.ImageIndex = 4;
			this.toolBarButton21.ToolTipText = "颜色";
			this.toolBarButton21.Visible = false;
			this.toolBarButton12.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButton17.ImageIndex = 5;
			this.toolBarButton17.ToolTipText = "空格";
			this.toolBarButton27.ImageIndex = 6;
			this.toolBarButton27.ToolTipText = "换行";
			this.toolBarButton28.ImageIndex = 7;
			this.toolBarButton28.ToolTipText = "段落";
			this.imglstHtml.ImageSize = new System.Drawing.Size(16, 16);
			this.imglstHtml.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstHtml.ImageStream")));
			this.imglstHtml.TransparentColor = System.Drawing.Color.Transparent;

			this.tpHtmlVB.Controls.Add(this.llVBScript);
			this.tpHtmlVB.Controls.Add(this.llVBDoUntil);
			this.tpHtmlVB.Controls.Add(this.llVBDo);
			this.tpHtmlVB.Controls.Add(this.llVBForEach);
			this.tpHtmlVB.Controls.Add(this.llVBFor);
			this.tpHtmlVB.Controls.Add(this.llVBSelect);
			this.tpHtmlVB.Controls.Add(this.llVBIf);
			this.tpHtmlVB.Location = new System.Drawing.Point(4, 21);
			this.tpHtmlVB.Name = "tpHtmlVB";
			this.tpHtmlVB.Size = new System.Drawing.Size(359, 31);
			this.tpHtmlVB.TabIndex = 1;
			this.tpHtmlVB.Text = "ASP";

			this.llVBScript.AutoSize = true;
			this.llVBScript.Location = new System.Drawing.Point(8, 8);
			this.llVBScript.Name = "llVBScript";
			this.llVBScript.Size = new System.Drawing.Size(35, 17);
			this.llVBScript.TabIndex = 7;
			this.llVBScript.TabStop = true;
			this.llVBScript.Tag = "loop\" width=\"\" height=\"\">";
			this.llVBScript.Text = "<% %>";
			this.llVBScript.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llVBScript_LinkClicked);

			this.llVBDoUntil.AutoSize = true;
			this.llVBDoUntil.Location = new System.Drawing.Point(275, 8);
			this.llVBDoUntil.Name = "llVBDoUntil";
			this.llVBDoUntil.Size = new System.Drawing.Size(54, 17);
			this.llVBDoUntil.TabIndex = 6;
			this.llVBDoUntil.TabStop = true;
			this.llVBDoUntil.Text = "Do Until";
			this.llVBDoUntil.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llVBDoUntil_LinkClicked);

			this.llVBDo.AutoSize = true;
			this.llVBDo.Location = new System.Drawing.Point(219, 8);
			this.llVBDo.Name = "llVBDo";
			this.llVBDo.Size = new System.Drawing.Size(48, 17);
			this.llVBDo.TabIndex = 5;
			this.llVBDo.TabStop = true;
			this.llVBDo.Text = "Do Loop";
			this.llVBDo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llVBDo_LinkClicked);

			this.llVBForEach.AutoSize = true;
			this.llVBForEach.Location = new System.Drawing.Point(157, 8);
			this.llVBForEach.Name = "llVBForEach";
			this.llVBForEach.Size = new System.Drawing.Size(54, 17);
			this.llVBForEach.TabIndex = 3;
			this.llVBForEach.TabStop = true;
			this.llVBForEach.Text = "For Each";
			this.llVBForEach.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llVBForEach_LinkClicked);

			this.llVBFor.AutoSize = true;
			this.llVBFor.Location = new System.Drawing.Point(126, 8);
			this.llVBFor.Name = "llVBFor";
			this.llVBFor.Size = new System.Drawing.Size(23, 17);
			this.llVBFor.TabIndex = 2;
			this.llVBFor.TabStop = true;
			this.llVBFor.Text = "For";
			this.llVBFor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llVBFor_LinkClicked);

			this.llVBSelect.AutoSize = true;
			this.llVBSelect.Location = new System.Drawing.Point(76, 8);
			this.llVBSelect.Name = "llVBSelect";
			this.llVBSelect.Size = new System.Drawing.Size(42, 17);
			this.llVBSelect.TabIndex = 1;
			this.llVBSelect.TabStop = true;
			this.llVBSelect.Text = "Select";
			this.llVBSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llVBSelect_LinkClicked);

			this.llVBIf.AutoSize = true;
			this.llVBIf.Location = new System.Drawing.Point(51, 8);
			this.llVBIf.Name = "llVBIf";
			this.llVBIf.Size = new System.Drawing.Size(17, 17);
			this.llVBIf.TabIndex = 0;
			this.llVBIf.TabStop = true;
			this.llVBIf.Text = "If";
			this.llVBIf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llVBIf_LinkClicked);

			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(560, 341);
			this.Controls.Add(this.plHtml);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.plTool);
			this.Controls.Add(this.stbar);
			this.Controls.Add(this.tbrTool);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Flash ASP";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.plTool.ResumeLayout(false);
			this.tabTool.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.plHtml.ResumeLayout(false);
			this.plHtmlFile.ResumeLayout(false);
			this.tabctl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.plHtmlTool.ResumeLayout(false);
			this.tabHtml.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tpHtmlVB.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for the clipboard and the common file
		/// dialogs used here.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void tbrTool_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Positions 4, 6, 10 and 13 are separators and fall through the switch with no
				// action.
				switch(tbrTool.Buttons.IndexOf(e.Button))
				{
					case 0:
						newFile();
						break;
					case 1:
						if(opendlg.ShowDialog()==DialogResult.OK)
							openFile(opendlg.FileName);
						break;
					case 2:
						saveFile();
						break;
					case 3:
						closeFile();
						break;
					case 5:
						// Pushed is flipped by hand here, and the tool panel's visibility follows
						// the new state.
						tbbToolView.Pushed=!tbbToolView.Pushed;
						if(tbbToolView.Pushed)
							plTool.Visible=true;
						else
							plTool.Visible=false;
						break;
					case 7:
						grtxt.Cut();
						break;
					case 8:
						grtxt.Copy();
						break;
					case 9:
						grtxt.Paste();
						break;
					case 11:
						grtxt.Undo();
						break;
					case 12:
						grtxt.Redo();
						break;
					case 14:
						// Starts the document's path with its associated program; for a
						// never-saved tab the Tag is "newfile" and the error goes to the message
						// box below.
						System.Diagnostics.Process.Start(grtxt.Tag.ToString());
						break;
					case 15:
						BrowseWeb();
						break;
				}
			}
			catch(Exception excep)
			{
				MessageBox.Show(excep.Message);
			}
		}

		private void BrowseWeb()
		{
			try
			{
				string url=textBox1.Text.Trim();
				string dir=txtdir.Text.Trim();
				string file=grtxt.Tag.ToString();
				// An empty folder or URL box makes Substring throw here, and the empty catch then
				// ends the method without a message.
				if(dir.Substring(dir.Length-1,1)=="\\")
					dir=dir.Substring(0,dir.Length-1);
				if(url.Substring(url.Length-1,1)=="/")
					url=url.Substring(0,url.Length-1);
				// Drops the folder prefix by length alone, so the file is expected to lie under
				// the folder typed in txtdir.
				file=file.Substring(dir.Length);
				file=file.Replace("\\","/");
				file=url+file;
				System.Diagnostics.Process.Start(file);
			}
			catch{}
		}

		private void closeFile()
		{
			bool save=false;
			if(grtxt.Modified)
			{
				// Yes saves first, No discards, and Cancel leaves the tab open.
				switch(MessageBox.Show("此文件已修改但还没有保存,您要保存此文件吗?","是否保存",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question))
				{
					case DialogResult.Yes:
						save=true;
						break;
					case DialogResult.No:
						save=false;
						break;
					case DialogResult.Cancel:
						return;
				}
				// A save that is cancelled or fails also keeps the tab open.
				if(save && !saveFile())
					return;
			}
			// With only one tab left the page is not removed; closing just refocuses it and keeps
			// its text.
			if(tabctl.TabCount>1)
			{
				int cur=tabctl.SelectedIndex;
				// A neighbour is selected before removal so the selection never lands on the page
				// being removed: the next tab for the first page, otherwise the one before.
				if(cur==0)
				{
					tabctl.SelectedIndex=1;
					tabctl.TabPages.Remove(tabctl.TabPages[cur]);
				}
				else
				{
					tabctl.SelectedIndex=cur-1;
					tabctl.TabPages.Remove(tabctl.TabPages[cur]);
				}
			}
			grtxt=tabctl.SelectedTab.Controls[0] as RichTextBox;
			grtxt.Focus();
		}

		private void llVBDoUntil_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// In each snippet "|^" marks where addTextToTextBox leaves the caret; the marker
			// itself is not inserted.
			addTextToTextBox("Do Until |^\n\nLoop");
		}

		private void llVBDo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			addTextToTextBox("Do |^\n\nLoop");
		}

		private void llVBForEach_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			addTextToTextBox("For Each obj in |^\n\nNext");
		}

		private void llVBFor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			addTextToTextBox("For i=|^ To  \n\nNext i");
		}

		private void llVBSelect_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			addTextToTextBox("Select Case |^\n\tCase \n\n\tCase  \n\n\tCase Else\n\nEnd Select");
		}

		private void llVBIf_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			addTextToTextBox("If |^ Then\nElse\nEnd If");
		}

		private void llVBScript_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			addTextToTextBox("<% \n|^\n %>");
		}

		private void openFile(string s)
		{
			// The file gets a fresh tab; if loading fails, closeFile removes that empty tab again.
			newFile();
			try
			{
				grtxt.LoadFile(s,System.Windows.Forms.RichTextBoxStreamType.PlainText);
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				closeFile();
				return;
			}
			grtxt.Tag=s;
			grtxt.Modified=false;
			// The caption is the file name after the last backslash, e.g. "C:\web\a.asp" gives
			// "a.asp".
			tabctl.SelectedTab.Text=s.Substring(s.LastIndexOf("\\")+1);
			// toolBarButton16 is the auto-open-directory toggle, which starts pushed.
			// tbrDirTool_ButtonClick flips its state.
			if(toolBarButton16.Pushed)
			{
				// For a file path, Parent is the folder that holds the file.
				System.IO.DirectoryInfo di=new System.IO.DirectoryInfo(s);
				txtdir.Text=di.Parent.FullName;
				findDirFiles();
			}
			nowT=THtmlFormatType.HFno;
		}

		/// <summary>
		/// Builds the same tab as newFile(), but without hooking rtKeyDown and without resetting
		/// nowT.
		/// </summary>
		private void newFile(object sender, System.EventArgs e)
		{
			TabPage tp=new TabPage();
			RichTextBox rt=new RichTextBox();
			tp.Parent=tabctl;
			tp.Text="新文件"+this.intopenfile.ToString();
			rt.WordWrap=false;
			rt.AcceptsTab=true;
			rt.ScrollBars=System.Windows.Forms.RichTextBoxScrollBars.Both;
			rt.Parent=tp;
			rt.Dock=DockStyle.Fill;
			rt.Tag="newfile";
			rt.DetectUrls=false;
			rt.SelectionChanged+=new System.EventHandler(this.showCurLine);
			intopenfile++;
			tabctl.SelectedTab=tp;
			grtxt=rt;
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			grtxt=rtxt;
			// Setting the index fires cboFilter_SelectedIndexChanged; findDirFiles returns at once
			// while the folder box is still empty.
			cboFilter.SelectedIndex=0;
			initTool();
			CheckReg();
		}
		private void CheckReg()
		{
			// When IsReg reports false, the registration dialog opens modally before the form is
			// used.
			SoftReg reg=SoftReg.Instance("2.01","BrilaRen","Fsp");
			if(!reg.IsReg())
			{
			frmReg fmreg=new frmReg();
			fmreg.ShowDialog();
			}
			
		}

		private void initTool()
		{
			// Snippet libraries are the .dat files in FlashLib under the startup folder. Setting
			// index 0 fires SelectedIndexChanged, which loads the first library; with none, the
			// list stays empty.
			getDirFiles(cboToolType,Application.StartupPath+"\\FlashLib","*.dat");
			if(cboToolType.Items.Count>0)
				cboToolType.SelectedIndex=0;
		}

		private void tabctl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			nowT=THtmlFormatType.HFno;
			// No selected tab leaves grtxt null, which addTextToTextBox checks before inserting.
			if(tabctl.SelectedIndex<0)
			{grtxt=null;
			}
			else
			{
				// Each document page holds its editor as its only control, so Controls[0] is that
				// RichTextBox.
				grtxt= tabctl.SelectedTab.Controls[0] as RichTextBox;
				grtxt.Focus();
			}
		}

		private void tvwdir_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			
		}

		private void tvwdir_DoubleClick(object sender, System.EventArgs e)
		{
			// Only nodes with image 1 are files (folders use image 0), so double-clicking a folder
			// opens nothing.
			if(tvwdir.SelectedNode!=null && tvwdir.SelectedNode.ImageIndex==1)
				openFile(tvwdir.SelectedNode.Tag.ToString());

		}

		private void cboFilter_Click(object sender, System.EventArgs e)
		{
		}

		private void cboFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			findDirFiles();
		}
		/// <summary>
		/// Adds a folder to the recent-folders menu unless an entry with the same text, ignoring
		/// case, is already there.
		/// </summary>
		private void addHistoryDir(string menuname)
		{
			bool b=false;
			foreach(MenuItem m in muiHistoryDir.MenuItems)
			{
				if(m.Text.ToLower()==menuname.ToLower())
				{
					b=true;
					break;
				}			
			}
			if(!b)
			{
				MenuItem m=new MenuItem(menuname);
				m.Click+=new System.EventHandler(this.onClickHistoryDir);
				muiHistoryDir.MenuItems.Add(m);
			}
		}

		private void onClickHistoryDir(object sender,System.EventArgs e)
		{
			txtdir.Text=(sender as MenuItem).Text;
			findDirFiles();
		}

		private void button1_Click_1(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Parses a library made of entries that each begin with "#^" plus one more character, then
		/// a title line and the body. Example: "#^=Tag\r\n&lt;b&gt;&lt;/b&gt;\r\n" gives the title
		/// "Tag" and the body "&lt;b&gt;&lt;/b&gt;\r\n".
		/// </summary>
		private void loadScriptFile()
		{
			lvwTool.Items.Clear();
			toolLoaded=false;
			try
			{
				string fileName,title,text;
				int intstart=0;
				int intend=0;
				fileName=cboToolType.Text;
				fileName=Application.StartupPath+"\\FlashLib\\"+fileName;
			
				System.IO.StreamReader sr=new System.IO.StreamReader(fileName);
				string s=sr.ReadToEnd();
				sr.Close();
				// The loop ends when an entry runs to the end of the text, because intstart then
				// takes the value s.Length.
				for(;intstart!=s.Length;intstart=intend)
				{
					intstart=s.IndexOf("#^",intend);				
					intend=s.IndexOf("#^",intstart+2);
					if(intend==-1)
						intend=s.Length;
					// Skips the three marker characters ("#^" and the one after it) at the start
					// of each entry.
					text=s.Substring(intstart+3,intend-intstart-3);
					getTitleAndText(text,out title,out text);
					ListViewItem lit=new ListViewItem(title);
					lit.Tag=text;
					lvwTool.Items.Add(lit);
				}
				toolLoaded=true;
			}
			catch(Exception e)
			{
				MessageBox.Show("装入剪辑库时发生以下错误:\n"+e.Message,"初始化错误",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// The title is everything before the first "\n" except the character just before it (the
		/// "\r" of a "\r\n"). Example: "Title\r\nbody" gives i=6, title "Title", body "body".
		/// </summary>
		private void getTitleAndText(string s,out string ti,out string te)
		{
			int i;
			i=s.IndexOf("\n");
			ti=s.Substring(0,i-1);
			te=s.Substring(i+1,s.Length-i-1);
		}
		private void lvwTool_DoubleClick(object sender, System.EventArgs e)
		{
			// The entry's body text sits in the item's Tag and is inserted like any other snippet.
			addTextToTextBox(lvwTool.SelectedItems[0].Tag.ToString());
		}
		private void saveSet()
		{
			saveTool();
		}
		/// <summary>
		/// Writes entries in the format loadScriptFile reads, "#^=" then title, "\r\n", then body,
		/// ending each body with "\r\n" when it lacks a final "\n", so a later load splits them the
		/// same way.
		/// </summary>
		private void saveTool()
		{
			string content="";
			string filename="";
			// A library that did not load whole is not written over.
			if(!toolLoaded)
				return;
			foreach(ListViewItem item in lvwTool.Items)
			{
				content=content+"#^="+item.Text+"\r\n"+item.Tag.ToString();
				if(content.Substring(content.Length-1)!="\n")
					content+="\r\n";
			}
			// The target file is whatever library the combo names at this moment.
			filename=cboToolType.Text;
			filename=Application.StartupPath+"\\FlashLib\\"+filename;			
			System.IO.StreamWriter sw=new System.IO.StreamWriter(filename);
			sw.Write(content);
			sw.Close();

		}
	

		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only the first modified tab found triggers the question. Yes lets the form close and
			// No cancels it.
			for(int i=0;i<this.tabctl.TabCount;i++)
			{
				if((tabctl.TabPages[i].Controls[0] as RichTextBox).Modified)
				{
					if(MessageBox.Show("您尚有文件没有保存,是否退出?","提示",MessageBoxButtons.YesNo
						,MessageBoxIcon.Warning)==DialogResult.Yes)
						break;
					else
						e.Cancel=true;					
					break;
				}			
			}
			// The snippet library is saved whether or not the close was cancelled.
			saveSet();
		}

		private void pmuToolEdit_Click(object sender, System.EventArgs e)
		{
			if(lvwTool.SelectedItems.Count>0)
			{
				frmEditData fm = new frmEditData();
				fm.returnTitle=lvwTool.SelectedItems[0].Text;
				fm.returnText=lvwTool.SelectedItems[0].Tag.ToString();
				if(fm.ShowDialog()==DialogResult.OK)
				{
					lvwTool.SelectedItems[0].Text=fm.returnTitle;
					lvwTool.SelectedItems[0].Tag=fm.returnText;
				}
			}

		}

		private void cmuToolAdd_Click(object sender, System.EventArgs e)
		{
			frmEditData fm = new frmEditData();
			fm.returnTitle="新标题";
			if(fm.ShowDialog()==DialogResult.OK)
			{
				// New entries go only into the list; they reach disk at the next saveTool.
				ListViewItem lit=lvwTool.Items.Add(fm.returnTitle);
				lit.Tag=fm.returnText;
			}

		}

		private void cmuToolDel_Click(object sender, System.EventArgs e)
		{
			if(lvwTool.SelectedItems.Count>0)
				lvwTool.Items.Remove(lvwTool.SelectedItems[0]);

		}

		private void cboToolType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			loadScriptFile();
		}

		private void cboToolType_Click(object sender, System.EventArgs e)
		{
			// A click comes before the user picks a new library, so the list still holds the old
			// library's entries under the old name and is saved first.
			saveTool();
		}

		private void muToolText_Click(object sender, System.EventArgs e)
		{

		}
		private void muUnDo_Click(object sender, System.EventArgs e) 
		{
			grtxt.Undo();

		}

		private void muReDo_Click(object sender, System.EventArgs e)
		{
			grtxt.Redo();
		}
		/// <summary>
		/// HFno means plain text, HFhl an HTML tag, HFvs a "&lt;% %&gt;" script block and HFmo a
		/// "&lt;!-- --&gt;" comment.
		/// </summary>
		private enum THtmlFormatType{HFno,HFhl,HFvs,HFsq,HFmo}
		private void showColor()
		{

			// i is where the current construct starts, j is where it closes, and k saves the caret
			// so it can be put back.
			int i=0, j=0, k;
			int n;
			string strText;
			THtmlFormatType HFType=THtmlFormatType.HFno;
			k=grtxt.SelectionStart;
			strText=grtxt.Text;
			n=strText.Length;
			// Everything is set to black first, then each finished construct is recoloured; the
			// box is hidden while the selection jumps from span to span.
			grtxt.Visible =false;					
			grtxt.SelectionStart =0;
			grtxt.SelectionLength =grtxt.Text.Length;
			grtxt.SelectionColor=Color.Black;
			for(int m=0;m<n;m++)
			{
				switch(strText.Substring(m,1))
				{
					case "<":
						// The character after '<' chooses the kind: '%' for script, "!--" for
						// comment, anything else for a tag. A later '<' starts the span again.
						switch(m+1<n ? strText.Substring(m+1,1) : "")
						{
							case "%":
								i=m;
								HFType=THtmlFormatType.HFvs;
								break;
							default:
								if(m+4<=n && strText.Substring(m+1,3)=="!--")
								{
									i=m;
									HFType=THtmlFormatType.HFmo;
								}
								else
								{
									i=m;
									HFType=THtmlFormatType.HFhl;
								}
								break;
						}
						break;
					case ">":
						switch(HFType)
						{
							case THtmlFormatType.HFhl:
								j=m;
								break;
							// A script block closes only at "%>", and a comment only at "-->".
							case THtmlFormatType.HFvs:
								if(strText.Substring(m-1,1)=="%")
									j=m;
								break;
							case THtmlFormatType.HFmo:					
								if(strText.Substring(m-2,2)=="--")
									j=m;
								break;
						}
						break;
				}				
				// Example: in "a<b>c", '<' at 1 sets i=1, '>' at 3 sets j=3, and characters 1 to 3
				// turn blue before i, j and the kind reset.
				if(j>i)
				{
					grtxt.SelectionStart=i;
					grtxt.SelectionLength=j-i+1;
					switch(HFType)
					{						
						case THtmlFormatType.HFhl:
							grtxt.SelectionColor=Color.Blue;
							break;
						case THtmlFormatType.HFvs:
							grtxt.SelectionColor=Color.Maroon;
							break;
						case THtmlFormatType.HFmo:
							grtxt.SelectionColor=Color.Green;
							break;
						case THtmlFormatType.HFno:
							grtxt.SelectionColor=Color.Black;
							break;
					}
					i=j=0;
					HFType=THtmlFormatType.HFno;
				}
			}	
			grtxt.Focus();
			// Puts the caret back where it was, with nothing selected.
			grtxt.Select(k,0);
			grtxt.Visible=true;		
		

		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			saveFile();		
		}

		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			if(opendlg.ShowDialog()==DialogResult.OK)
				openFile(opendlg.FileName);
		}

		/// <summary>
		/// The "newfile" mark makes saveFile ask for a name. A cancelled or failed save puts the
		/// old path back.
		/// </summary>
		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			object path=grtxt.Tag;
			grtxt.Tag="newfile";
			if(!saveFile())
				grtxt.Tag=path;
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			closeFile();
		}

		private void menuItem14_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void txtdir_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the folder box lists that folder.
			if(e.KeyChar=='\r')
				findDirFiles();
		}

		private void muFind_Click(object sender, System.EventArgs e)
		{
		}

		private void tbrDirTool_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{  
			try
			{
				// Position 0 goes up one folder, 4 refreshes, 7 deletes, and 9 toggles the
				// auto-open folder button; 3, 5 and 8 are separators.
				switch(tbrDirTool.Buttons.IndexOf(e.Button))
				{
					case 0:
						getUpDir(txtdir.Text);
						break;
					case 4:
						findDirFiles();
						break;
					case 6:

						break;
					case 7:
						// A folder node (image 0) is deleted with everything in it; any other node
						// is deleted as a file. With no node selected, the resulting exception is
						// shown in the message box.
						if(tvwdir.SelectedNode.ImageIndex==0)
						{
							System.IO.DirectoryInfo di=new System.IO.DirectoryInfo(tvwdir.SelectedNode.Tag.ToString());
							di.Delete(true);
							tvwdir.SelectedNode.Remove();
						}
						else
						{
							System.IO.FileInfo f=new System.IO.FileInfo(tvwdir.SelectedNode.Tag.ToString());
							f.Delete();
							tvwdir.SelectedNode.Remove();
						}
						break;
					case 9:
						e.Button.Pushed=!e.Button.Pushed;
						break;

				}
			}
			catch(Exception excep)
			{
				MessageBox.Show(excep.Message);
			}
		}
		private void getUpDir(string dir)
		{
			try
			{
				System.IO.DirectoryInfo di=new System.IO.DirectoryInfo(dir);
				// At a drive root Parent is null, and the resulting exception is shown as a
				// message.
				di=di.Parent;
				txtdir.Text=di.FullName;
				findDirFiles();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		private void muHtmlTool_Click(object sender, System.EventArgs e)
		{
			muHtmlTool.Checked=!muHtmlTool.Checked;
			plHtmlTool.Visible=muHtmlTool.Checked;
		}
		/// <summary>
		/// Maps button positions to tag snippets; a position with no case passes "", which inserts
		/// nothing.
		/// </summary>
		private void tbrHtmlTool_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			string ts="";
			switch(tbrHtmlTool.Buttons.IndexOf(e.Button))
			{
				case 0:
					break;
				case 2:
					ts="<b>|^</b>";
					break;
				case 3:
					ts="<i>|^</i>" ;
					break;
				case 4:
					ts="<u>|^</u>" ;
					break;
				case 5:
					ts="<font size=\"|^\" color=\"\">" ;
					break;

			}
			addTextToTextBox(ts);
		}
		/// <summary>
		/// Replaces the selection with the text minus its first "|^" and puts the caret where the
		/// marker was, or after the text when there is no marker. Example: "&lt;b&gt;|^&lt;/b&gt;"
		/// at caret 10 inserts "&lt;b&gt;&lt;/b&gt;" and leaves the caret at 13.
		/// </summary>
		private void addTextToTextBox(string str)
		{
			if(grtxt==null)
				return;
			string ts="";
			int i=grtxt.SelectionStart;
			int j=str.IndexOf("|^",0);
			if(j<0)
			{
				grtxt.SelectedText=str;
				grtxt.SelectionStart=i+str.Length;
			}
			else
			{
				ts=str.Substring(0,j)+str.Substring(j+2);
				grtxt.SelectedText=ts;
				grtxt.SelectionStart=i+j;
			}
			grtxt.Focus();
		}

		private void muColorShow_Click(object sender, System.EventArgs e)
		{
			showColor();
		}

		private void newFile()
		{
			TabPage tp=new TabPage();
			RichTextBox rt=new RichTextBox();
			tp.Parent=tabctl;
			tp.Text="新文件"+this.intopenfile.ToString();
			rt.WordWrap=false;
			rt.AcceptsTab=true;
			rt.ScrollBars=System.Windows.Forms.RichTextBoxScrollBars.Both;
			rt.Parent=tp;
			rt.Dock=DockStyle.Fill;
			rt.Tag="newfile";
			rt.DetectUrls=false;
			rt.SelectionChanged+=new System.EventHandler(this.showCurLine);
			// Only tabs made by this method get the typing-colour handler; the first tab gets it
			// through rtxt_KeyDown.
			rt.KeyDown+=new KeyEventHandler(this.rtKeyDown);
			intopenfile++;
			tabctl.SelectedTab=tp;
			grtxt=rt;
			nowT=THtmlFormatType.HFno;
		}

		private void muiReg_Click(object sender, System.EventArgs e)
		{
			frmReg fmReg=new frmReg();
			fmReg.ShowDialog();
		}


		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			frmabout fmabout=new frmabout();
			fmabout.ShowDialog();
		}

		private void tvwdir_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{

		}

		private void tbrHtmlTool_ButtonClick_1(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Position 4 is the hidden colour button and 5 a separator, so both insert nothing.
			switch(tbrHtmlTool.Buttons.IndexOf(e.Button))
			{
				case 0:
					this.addTextToTextBox("<b>|^</b>");
					break;
				case 1:
					this.addTextToTextBox("<i>|^</i>");
					break;
				case 2:
					this.addTextToTextBox("<u>|^</u>");
					break;
				case 3:
					this.addTextToTextBox("<font size=\"\" color=\"\">|^</font>");
					break;
				case 4:
					break;
				case 6:
					this.addTextToTextBox("&nbsp;");
					break;
				case 7:
					this.addTextToTextBox("<br>");
					break;
				case 8:
					this.addTextToTextBox("<p>");
					break;
			}
		}

		private void rtxt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			rtKeyDown(sender,e);
		}
		/// <summary>
		/// This tracks whether typing is inside a tag, script block or comment and sets the
		/// insertion colour to match. KeyDown fires before the character is inserted, so the
		/// character before the caret is the one typed before. A caret at the start makes Substring
		/// throw, and the catch ignores it.
		/// </summary>
		private void rtKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
			try
			{
				switch(e.KeyCode)
				{
					// Shift with the comma key is taken as '<' and starts tag colour, but only
					// when no construct is open.
					case Keys.Oemcomma:
						if((e.Shift)&&(nowT==THtmlFormatType.HFno))
						{
							nowT=THtmlFormatType.HFhl;
							grtxt.SelectionColor=System.Drawing.Color.Blue;
						}
						break;
					case Keys.D5:
						// Shift+5 is taken as '%' after '<': the "<" and the character at the
						// caret are turned maroon, and the caret moves back to just after the "<".
						if((e.Shift)&&(grtxt.Text.Substring(grtxt.SelectionStart-1,1)=="<"))
						{
							nowT=THtmlFormatType.HFvs;
							grtxt.SelectionStart-=1;
							grtxt.SelectionLength=2;
							grtxt.SelectionColor=System.Drawing.Color.Maroon;
							grtxt.Select(grtxt.SelectionStart+1,0);
						}
						break;
					case Keys.D1://注释
						// Shift+1 is taken as '!' after '<' and starts comment colour in the same
						// way.
						if((e.Shift)&&(grtxt.Text.Substring(grtxt.SelectionStart-1,1)=="<"))
						{
							nowT=THtmlFormatType.HFmo;
							grtxt.SelectionStart-=1;
							grtxt.SelectionLength=2;
							grtxt.SelectionColor=System.Drawing.Color.Green;
							grtxt.Select(grtxt.SelectionStart+1,0);
						}
						break;
					case Keys.OemPeriod:
						if(e.Shift)
						{
							// Shift with the period key is taken as '>'; the colour at the caret
							// shows which construct is open, and script and comment close only
							// after '%' and '-'. The '>' itself keeps the current colour.
							switch(grtxt.SelectionColor.Name)
							{
								case "Blue":
									nowT=THtmlFormatType.HFno;
									break;
								case "Maroon":
									if(grtxt.Text.Substring(grtxt.SelectionStart-1,1)=="%")
										nowT=THtmlFormatType.HFno;  
									break;
								case "Green":
									if(grtxt.Text.Substring(grtxt.SelectionStart-1,1)=="-")
										nowT=THtmlFormatType.HFno;  
									break;
							}
						}
						break;
					default:
						// Once nowT is back to HFno, the next key resets the insertion colour to
						// black.
						if(nowT==THtmlFormatType.HFno)
							grtxt.SelectionColor=Color.Black;
						break;
				}
			}
			catch{}		
		}

		private void muFileNew_Click(object sender, System.EventArgs e)
		{
			newFile();
		}

		private bool saveFile()
		{
			try
			{
				// Saves the selected tab's box, read from the tab itself instead of grtxt; returns
				// true on success, false on a cancel or an error.
				RichTextBox rt=tabctl.SelectedTab.Controls[0] as RichTextBox;
				if(rt.Tag.ToString()=="newfile")
				{
					// A never-saved document asks for a name; after saving, the Tag and caption
					// take the chosen path.
					if(this.savedlg.ShowDialog()==DialogResult.Cancel)
						return false;
					string filename="";
					rt.SaveFile(savedlg.FileName,System.Windows.Forms.RichTextBoxStreamType.PlainText);
					filename=savedlg.FileName;
					rt.Tag=filename;
					tabctl.SelectedTab.Text=filename.Substring(filename.LastIndexOf("\\")+1);
					rt.Modified =false;
					return true;
				}
				else
				{
					rt.SaveFile(rt.Tag.ToString(),System.Windows.Forms.RichTextBoxStreamType.PlainText);
					rt.Modified =false;
					return true;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				return false;
			}
		}
		private void findDirFiles()
		{
			if(txtdir.Text=="") return;
			string filter="";
			this.Cursor=Cursors.WaitCursor;
			// Index 1 ("所有文件") and any other index list every file, by passing an empty filter.
			switch(cboFilter.SelectedIndex)
			{
				case 0:
					// The extension must be a whole entry of this list. For example, ".asp" is
					// found, and ".as", ".txt" and no extension are not.
					filter=".htm;.html;.asp;.aspx";
					break;
				case 1:
					filter="";
					break;
				default:
					filter="";
					break;
			}
			getDirFiles(tvwdir,txtdir.Text,filter);
			this.Cursor=Cursors.Default;	
			// The folder joins the recent list even if listing it showed an error.
			addHistoryDir(txtdir.Text);
		}
		/// <summary>
		/// Fills a TreeView or a ComboBox from a folder, choosing by the control's type name. For
		/// the tree the filter is a list of extensions split by ";"; for the combo it is a wildcard
		/// pattern passed to GetFiles.
		/// </summary>
		private void getDirFiles(Control ctl,string path,string filter) 
		{
			try
			{
				System.IO.DirectoryInfo startDir=new System.IO.DirectoryInfo(path);

				switch(ctl.GetType().Name.ToLower())
				{
					case "treeview":
						((TreeView)ctl).Nodes.Clear();
						// Folders come first, each filled with all its subfolders, then the files
						// at the top level.
						foreach(System.IO.DirectoryInfo dir in startDir.GetDirectories())
						{
							TreeNode node=new TreeNode(dir.Name,0,0);
							node.Tag=dir.FullName;
							((TreeView)ctl).Nodes.Add(node);
							getSubDirs(node,filter);
						}
						string ext="";
						foreach(System.IO.FileInfo	f1 in startDir.GetFiles())
						{                  
							if(filter=="")
							{

								TreeNode node1=new TreeNode(f1.Name,1,1);
								node1.Tag=f1.FullName;
								((TreeView)ctl).Nodes.Add(node1);
							}
							else
							{ ext=f1.Extension.ToLower();
								// Wrapping both sides in ";" makes only whole entries match, e.g.
								// ";.asp;" is found, but ".as" gives ";.as;", which is not.
								if((";"+filter+";").IndexOf(";"+ext+";")!=-1)
								{

									TreeNode node1=new TreeNode(f1.Name,1,1);
									node1.Tag=f1.FullName;
									((TreeView)ctl).Nodes.Add(node1);

								}
							}
						}
						break;

					case "combobox":
						((ComboBox)ctl).Items.Clear();
						foreach(System.IO.FileInfo file in startDir.GetFiles(filter))
							((ComboBox)ctl).Items.Add(file.Name);
						break;

				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		private void getSubDirs(TreeNode parent,string filter)
		{
			try
			{
				// Only a node with no children yet is filled, so calling this again on a filled
				// node does nothing.
				if(parent.Nodes.Count==0)
				{
					System.IO.DirectoryInfo dir=new System.IO.DirectoryInfo(parent.Tag.ToString());
					foreach(System.IO.DirectoryInfo subDir in dir.GetDirectories())
					{
						TreeNode node=new TreeNode(subDir.Name,0,0);
						node.Tag=subDir.FullName;
						parent.Nodes.Add(node);
						getSubDirs(node,filter);
					}
					getSubFiles(parent,filter);
				}
			}
			catch(Exception e)
			{
				// An unreadable folder stops filling only its own branch; the message goes to the
				// console and the rest of the tree is built.
				Console.WriteLine(e.Message);
			}
		}
		private void getSubFiles(TreeNode thisnode,string filter)
		{
			try
			{
				string ext="";
				System.IO.DirectoryInfo dir=new System.IO.DirectoryInfo(thisnode.Tag.ToString());
				foreach(System.IO.FileInfo subFile in dir.GetFiles())
				{                  
					if(filter=="")
					{

						TreeNode node=new TreeNode(subFile.Name,1,1);
						node.Tag=subFile.FullName;
						thisnode.Nodes.Add(node);
					}
					else
					{ext=subFile.Extension.ToLower();
						if((";"+filter+";").IndexOf(";"+ext+";")!=-1)
						{

							TreeNode node=new TreeNode(subFile.Name,1,1);
							node.Tag=subFile.FullName;
							thisnode.Nodes.Add(node);

						}
					}
				}
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}
		private void rtxt_SelectionChanged(object sender, System.EventArgs e)
		{
			showCurLine(sender,e);
		}
		private void showCurLine(object sender,EventArgs e)
		{
			// GetLineFromCharIndex counts from zero, so one is added for the line shown in the
			// status bar.
			int curline=grtxt.GetLineFromCharIndex(grtxt.SelectionStart)+1;
			
			this.statusBarPanel1.Text="行:"+curline.ToString();
		}


	}
}
