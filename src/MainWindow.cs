/*
 * Runs a grep-style text search over files and shows the hits in a grid, using the folder, search
 * string and semicolon-separated file-name patterns the user enters. CallGrep validates the input,
 * records it in the history, unbinds the grid, creates a fresh DataTable and starts a worker
 * thread on ExecuteGrep. ExecuteGrep lists the files with FileRetriever and configures one Cgrep.
 * It greps each file, appending every SearchResult to searchResults and to resultTable, then binds
 * and styles the grid. Every control access from the worker goes through Invoke. Options,
 * histories and window bounds come from ApplicationSettings on Load and are saved back on Closing.
 */
namespace CsCgrep
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;
	using System.Data;
	using System.Threading;
	using System.Diagnostics;

	public class MainWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Index of the fourth column, the line contents, which AutoSizeColumnWidth fits to its
		/// text while the other three get fixed widths.
		/// </summary>
		public const int CONTENTS_COLUMN_INDEX = 3;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem fileMenu;
		private System.Windows.Forms.MenuItem exitMenuItem;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton searchButton;
		private System.Windows.Forms.ToolBarButton separator1;
		private System.Windows.Forms.ToolBarButton cancelButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox subFolderCheckBox;
		private System.Windows.Forms.CheckBox caseSensitiveCheckBox;
		private System.Windows.Forms.CheckBox regExCheckBox;
		private System.Windows.Forms.Button folderBrowseButton;
		private System.Windows.Forms.ComboBox searchPlaceBox;
		private System.Windows.Forms.ComboBox searchStringBox;
		private System.Windows.Forms.ComboBox fileNameBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.MenuItem helpMenu;
		private System.Windows.Forms.MenuItem versionMenuItem;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.NumericUpDown trailingLinesToPrintBox;
		private System.Windows.Forms.NumericUpDown leadingLinesToPrintBox;
		private System.Windows.Forms.NumericUpDown blankLineBetweenBlocksBox;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem copyContextMenuItem;
		/// <summary>
		/// CallGrep replaces this table before each search. AddSearchResult fills it on the UI
		/// thread, and it is bound to the grid only after every file has been searched.
		/// </summary>
		private System.Data.DataTable resultTable;
		/// <summary>
		/// Created in the constructor and filled by LoadAppSettings in the Load handler. Encoding
		/// menu clicks and SaveInputHistory change it during the session, and CloseWindow writes
		/// the control values back before saving.
		/// </summary>
		private ApplicationSettings applicationSettings;
		private System.Windows.Forms.DataGridViewTextBoxColumn fileName;
		private System.Windows.Forms.DataGridViewTextBoxColumn place;
		private System.Windows.Forms.DataGridViewTextBoxColumn lineNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn contents;
		private System.Windows.Forms.MenuItem resultOutputMenuItem;
		private System.Windows.Forms.ToolBarButton separator2;
		private System.Windows.Forms.ToolBarButton outputButton;
		private System.Windows.Forms.MenuItem encodingMenuItem;
		private System.Windows.Forms.MenuItem inputEncodingMenuItem;
		private System.Windows.Forms.MenuItem inputSjisMenuItem;
		private System.Windows.Forms.MenuItem outputEncodingMenuItem;
		private System.Windows.Forms.MenuItem inputUtf8MenuItem;
		private System.Windows.Forms.MenuItem inputEucMenuItem;
		private System.Windows.Forms.MenuItem outputSjisMenuItem;
		private System.Windows.Forms.MenuItem outputUtf8MenuItem;
		private System.Windows.Forms.MenuItem outputEucMenuItem;
		private System.Windows.Forms.MenuItem toolMenu;
		private System.Windows.Forms.MenuItem settingMenuItem;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label outputLineCount;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		/// <summary>
		/// Worker for the current search; null until the first search starts and set back to null
		/// after an abort.
		/// </summary>
		private System.Threading.Thread searchThread;

		private System.Windows.Forms.ToolBarButton separator3;
		private System.Windows.Forms.ToolBarButton characterButton;
		/// <summary>
		/// Results of the last search in the same order as the grid rows; ChangeMatchingLines
		/// relies on entry i being row i. It is cleared at the start of each search and on cancel.
		/// </summary>
		private ArrayList searchResults;


		//****************************************************************************
		public ArrayList SearchResults
		{
			// Hands out the live list the worker fills, not a snapshot.
			get{ return searchResults; }
		}

		//****************************************************************************
		public ApplicationSettings AppSettings
		{
			get{ return applicationSettings; }
		}

		/// <summary>
		/// searchResults must exist before any handler can run; the settings object is created here
		/// but only loaded later, in the Load handler, when Application.Run shows the form.
		/// </summary>
		public MainWindow()
		{
			searchResults = new ArrayList();
			InitializeComponent();
			InitializeDataGrid();
			applicationSettings = new ApplicationSettings();
		}

		//****************************************************************************
		protected override void Dispose(bool disposing)
		{
			// components owns the container-bound items such as the main menu, image list and
			// context menu, so they are released only on an explicit dispose.
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		//****************************************************************************
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.fileMenu = new System.Windows.Forms.MenuItem();
			this.resultOutputMenuItem = new System.Windows.Forms.MenuItem();
			this.encodingMenuItem = new System.Windows.Forms.MenuItem();
			this.inputEncodingMenuItem = new System.Windows.Forms.MenuItem();
			this.inputSjisMenuItem = new System.Windows.Forms.MenuItem();
			this.inputUtf8MenuItem = new System.Windows.Forms.MenuItem();
			this.inputEucMenuItem = new System.Windows.Forms.MenuItem();
			this.outputEncodingMenuItem = new System.Windows.Forms.MenuItem();
			this.outputSjisMenuItem = new System.Windows.Forms.MenuItem();
			this.outputUtf8MenuItem = new System.Windows.Forms.MenuItem();
			this.outputEucMenuItem = new System.Windows.Forms.MenuItem();
			this.exitMenuItem = new System.Windows.Forms.MenuItem();
			this.toolMenu = new System.Windows.Forms.MenuItem();
			this.settingMenuItem = new System.Windows.Forms.MenuItem();
			this.helpMenu = new System.Windows.Forms.MenuItem();
			this.versionMenuItem = new System.Windows.Forms.MenuItem();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.searchButton = new System.Windows.Forms.ToolBarButton();
			this.separator1 = new System.Windows.Forms.ToolBarButton();
			this.cancelButton = new System.Windows.Forms.ToolBarButton();
			this.separator2 = new System.Windows.Forms.ToolBarButton();
			this.outputButton = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.searchPlaceBox = new System.Windows.Forms.ComboBox();
			this.searchStringBox = new System.Windows.Forms.ComboBox();
			this.fileNameBox = new System.Windows.Forms.ComboBox();
			this.subFolderCheckBox = new System.Windows.Forms.CheckBox();
			this.caseSensitiveCheckBox = new System.Windows.Forms.CheckBox();
			this.regExCheckBox = new System.Windows.Forms.CheckBox();
			this.folderBrowseButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.trailingLinesToPrintBox = new System.Windows.Forms.NumericUpDown();
			this.leadingLinesToPrintBox = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.blankLineBetweenBlocksBox = new System.Windows.Forms.NumericUpDown();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.fileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.place = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lineNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contents = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.outputLineCount = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.separator3 = new System.Windows.Forms.ToolBarButton();
			this.characterButton = new System.Windows.Forms.ToolBarButton();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)this.trailingLinesToPrintBox).BeginInit();
			((ISupportInitialize)this.leadingLinesToPrintBox).BeginInit();
			this.groupBox2.SuspendLayout();
			((ISupportInitialize)this.blankLineBetweenBlocksBox).BeginInit();
			((ISupportInitialize)this.statusBarPanel1).BeginInit();
			((ISupportInitialize)this.statusBarPanel2).BeginInit();
			((ISupportInitialize)this.dataGridView1).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.fileMenu, this.toolMenu, this.helpMenu});
			// 
			// fileMenu
			// 
			this.fileMenu.Index = 0;
			this.fileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.resultOutputMenuItem, this.encodingMenuItem, this.exitMenuItem});
			this.fileMenu.Text = "ファイル(&F)";
			// 
			// resultOutputMenuItem
			// 
			this.resultOutputMenuItem.Index = 0;
			this.resultOutputMenuItem.Text = "検索結果をファイルに出力(&O)...";
			this.resultOutputMenuItem.Click += new System.EventHandler(this.resultOutputMenuItem_Click);
			// 
			// encodingMenuItem
			// 
			this.encodingMenuItem.Index = 1;
			this.encodingMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.inputEncodingMenuItem, this.outputEncodingMenuItem});
			this.encodingMenuItem.Text = "文字コード(&C)";
			// 
			// inputEncodingMenuItem
			// 
			this.inputEncodingMenuItem.Index = 0;
			this.inputEncodingMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.inputSjisMenuItem, this.inputUtf8MenuItem, this.inputEucMenuItem});
			this.inputEncodingMenuItem.Text = "入力";
			// 
			// inputSjisMenuItem
			// 
			this.inputSjisMenuItem.Checked = true;
			this.inputSjisMenuItem.Index = 0;
			this.inputSjisMenuItem.RadioCheck = true;
			this.inputSjisMenuItem.Text = "日本語 (シフト JIS)";
			this.inputSjisMenuItem.Click += new System.EventHandler(this.inputSjisMenuItem_Click);
			// 
			// inputUtf8MenuItem
			// 
			this.inputUtf8MenuItem.Index = 1;
			this.inputUtf8MenuItem.RadioCheck = true;
			this.inputUtf8MenuItem.Text = "Unicode (UTF-8)";
			this.inputUtf8MenuItem.Click += new System.EventHandler(this.inputUtf8MenuItem_Click);
			// 
			// inputEucMenuItem
			// 
			this.inputEucMenuItem.Index = 2;
			this.inputEucMenuItem.RadioCheck = true;
			this.inputEucMenuItem.Text = "日本語 (EUC)";
			this.inputEucMenuItem.Click += new System.EventHandler(this.inputEucMenuItem_Click);
			// 
			// outputEncodingMenuItem
			// 
			this.outputEncodingMenuItem.Index = 1;
			this.outputEncodingMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.outputSjisMenuItem, this.outputUtf8MenuItem, this.outputEucMenuItem});
			this.outputEncodingMenuItem.Text = "出力";
			// 
			// outputSjisMenuItem
			// 
			this.outputSjisMenuItem.Checked = true;
			this.outputSjisMenuItem.Index = 0;
			this.outputSjisMenuItem.RadioCheck = true;
			this.outputSjisMenuItem.Text = "日本語 (シフト JIS)";
			this.outputSjisMenuItem.Click += new System.EventHandler(this.outputSjisMenuItem_Click);
			// 
			// outputUtf8MenuItem
			// 
			this.outputUtf8MenuItem.Index = 1;
			this.outputUtf8MenuItem.RadioCheck = true;
			this.outputUtf8MenuItem.Text = "Unicode (UTF-8)";
			this.outputUtf8MenuItem.Click += new System.EventHandler(this.outputUtf8MenuItem_Click);
			// 
			// outputEucMenuItem
			// 
			this.outputEucMenuItem.Index = 2;
			this.outputEucMenuItem.RadioCheck = true;
			this.outputEucMenuItem.Text = "日本語 (EUC)";
			this.outputEucMenuItem.Click += new System.EventHandler(this.outputEucMenuItem_Click);
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Index = 2;
			this.exitMenuItem.Text = "終了(&X)";
			this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			// 
			// toolMenu
			// 
			this.toolMenu.Index = 1;
			this.toolMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.settingMenuItem});
			this.toolMenu.Text = "ツール(&T)";
			// 
			// settingMenuItem
			// 
			this.settingMenuItem.Index = 0;
			this.settingMenuItem.Text = "オプション(&O)...";
			this.settingMenuItem.Click += new System.EventHandler(this.settingMenuItem_Click);
			// 
			// helpMenu
			// 
			this.helpMenu.Index = 2;
			this.helpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.versionMenuItem});
			this.helpMenu.Text = "ヘルプ(&H)";
			// 
			// versionMenuItem
			// 
			this.versionMenuItem.Index = 0;
			this.versionMenuItem.Text = "バージョン情報(&A)...";
			this.versionMenuItem.Click += new System.EventHandler(this.versionMenuItem_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
			this.searchButton,
			this.separator1,
			this.cancelButton,
			this.separator2,
			this.outputButton,
			this.separator3,
			this.characterButton});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(852, 41);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// searchButton
			// 
			this.searchButton.ImageIndex = 0;
			this.searchButton.Name = "searchButton";
			this.searchButton.Text = "検索実行";
			this.searchButton.ToolTipText = "検索実行";
			// 
			// separator1
			// 
			this.separator1.Name = "separator1";
			this.separator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// cancelButton
			// 
			this.cancelButton.Enabled = false;
			this.cancelButton.ImageIndex = 2;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Text = "検索中止";
			this.cancelButton.ToolTipText = "検索を中止";
			// 
			// separator2
			// 
			this.separator2.Name = "separator2";
			this.separator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// outputButton
			// 
			this.outputButton.ImageIndex = 3;
			this.outputButton.Name = "outputButton";
			this.outputButton.Text = "ファイル出力";
			this.outputButton.ToolTipText = "検索結果をファイルに出力";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.White;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "new.bmp");
			this.imageList1.Images.SetKeyName(4, "character.bmp");
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 54);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "検索場所";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 86);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 13;
			this.label2.Text = "検索文字列";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 118);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 14;
			this.label3.Text = "ファイル名";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// searchPlaceBox
			// 
			this.searchPlaceBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.searchPlaceBox.Location = new System.Drawing.Point(88, 52);
			this.searchPlaceBox.Name = "searchPlaceBox";
			this.searchPlaceBox.Size = new System.Drawing.Size(688, 20);
			this.searchPlaceBox.TabIndex = 1;
			this.searchPlaceBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.searchPlaceBox_KeyPress);
			// 
			// searchStringBox
			// 
			this.searchStringBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.searchStringBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.searchStringBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.searchStringBox.Location = new System.Drawing.Point(88, 84);
			this.searchStringBox.Name = "searchStringBox";
			this.searchStringBox.Size = new System.Drawing.Size(688, 20);
			this.searchStringBox.TabIndex = 3;
			this.searchStringBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchStringBox_KeyDown);
			// 
			// fileNameBox
			// 
			this.fileNameBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.fileNameBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
			this.fileNameBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.fileNameBox.Location = new System.Drawing.Point(88, 116);
			this.fileNameBox.Name = "fileNameBox";
			this.fileNameBox.Size = new System.Drawing.Size(688, 20);
			this.fileNameBox.TabIndex = 4;
			this.fileNameBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fileNameBox_KeyDown);
			// 
			// subFolderCheckBox
			// 
			this.subFolderCheckBox.Checked = true;
			this.subFolderCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.subFolderCheckBox.Location = new System.Drawing.Point(25, 191);
			this.subFolderCheckBox.Name = "subFolderCheckBox";
			this.subFolderCheckBox.Size = new System.Drawing.Size(136, 24);
			this.subFolderCheckBox.TabIndex = 5;
			this.subFolderCheckBox.Text = "サブフォルダーを含める";
			// 
			// caseSensitiveCheckBox
			// 
			this.caseSensitiveCheckBox.Location = new System.Drawing.Point(154, 22);
			this.caseSensitiveCheckBox.Name = "caseSensitiveCheckBox";
			this.caseSensitiveCheckBox.Size = new System.Drawing.Size(156, 24);
			this.caseSensitiveCheckBox.TabIndex = 6;
			this.caseSensitiveCheckBox.Text = "大文字小文字を区別する";
			this.caseSensitiveCheckBox.CheckedChanged += new System.EventHandler(this.caseSensitiveCheckBox_CheckedChanged);
			// 
			// regExCheckBox
			// 
			this.regExCheckBox.Location = new System.Drawing.Point(316, 22);
			this.regExCheckBox.Name = "regExCheckBox";
			this.regExCheckBox.Size = new System.Drawing.Size(104, 24);
			this.regExCheckBox.TabIndex = 7;
			this.regExCheckBox.Text = "正規表現";
			// 
			// folderBrowseButton
			// 
			this.folderBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.folderBrowseButton.Location = new System.Drawing.Point(788, 51);
			this.folderBrowseButton.Name = "folderBrowseButton";
			this.folderBrowseButton.Size = new System.Drawing.Size(52, 23);
			this.folderBrowseButton.TabIndex = 2;
			this.folderBrowseButton.Text = "参照...";
			this.folderBrowseButton.Click += new System.EventHandler(this.folderBrowseButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.trailingLinesToPrintBox);
			this.groupBox1.Controls.Add(this.leadingLinesToPrintBox);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Location = new System.Drawing.Point(25, 235);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(212, 53);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "マッチした行の前後の表示行数";
			// 
			// trailingLinesToPrintBox
			// 
			this.trailingLinesToPrintBox.Location = new System.Drawing.Point(140, 25);
			this.trailingLinesToPrintBox.Name = "trailingLinesToPrintBox";
			this.trailingLinesToPrintBox.Size = new System.Drawing.Size(40, 19);
			this.trailingLinesToPrintBox.TabIndex = 1;
			this.trailingLinesToPrintBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.trailingLinesToPrintBox.Value = new System.Decimal(new int[] {
			5,
			0,
			0,
			0});
			// 
			// leadingLinesToPrintBox
			// 
			this.leadingLinesToPrintBox.Location = new System.Drawing.Point(30, 25);
			this.leadingLinesToPrintBox.Name = "leadingLinesToPrintBox";
			this.leadingLinesToPrintBox.Size = new System.Drawing.Size(40, 19);
			this.leadingLinesToPrintBox.TabIndex = 0;
			this.leadingLinesToPrintBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.leadingLinesToPrintBox.Value = new System.Decimal(new int[] {
			5,
			0,
			0,
			0});
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(186, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(20, 20);
			this.label8.TabIndex = 5;
			this.label8.Text = "行";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(116, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(20, 20);
			this.label7.TabIndex = 4;
			this.label7.Text = "後";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(76, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(24, 20);
			this.label6.TabIndex = 3;
			this.label6.Text = "行";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 26);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(20, 16);
			this.label5.TabIndex = 2;
			this.label5.Text = "前";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(245, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(164, 23);
			this.label4.TabIndex = 0;
			this.label4.Text = "マッチした行ブロックの区切り行数";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(457, 88);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(20, 23);
			this.label9.TabIndex = 2;
			this.label9.Text = "行";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.blankLineBetweenBlocksBox);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.caseSensitiveCheckBox);
			this.groupBox2.Controls.Add(this.regExCheckBox);
			this.groupBox2.Location = new System.Drawing.Point(11, 169);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(492, 133);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "検索オプション";
			// 
			// blankLineBetweenBlocksBox
			// 
			this.blankLineBetweenBlocksBox.Location = new System.Drawing.Point(412, 90);
			this.blankLineBetweenBlocksBox.Name = "blankLineBetweenBlocksBox";
			this.blankLineBetweenBlocksBox.Size = new System.Drawing.Size(40, 19);
			this.blankLineBetweenBlocksBox.TabIndex = 1;
			this.blankLineBetweenBlocksBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.blankLineBetweenBlocksBox.Value = new System.Decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 642);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
			this.statusBarPanel1,
			this.statusBarPanel2});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(852, 22);
			this.statusBar.TabIndex = 19;
			this.statusBar.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(this.statusBar_DrawItem);
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.Name = "statusBarPanel1";
			this.statusBarPanel1.Width = 735;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.statusBarPanel2.Name = "statusBarPanel2";
			this.statusBarPanel2.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(580, 192);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(100, 23);
			this.progressBar1.TabIndex = 11;
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.fileName,
			this.place,
			this.lineNumber,
			this.contents});
			this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
			this.dataGridView1.Location = new System.Drawing.Point(10, 334);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.RowTemplate.Height = 21;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridView1.Size = new System.Drawing.Size(830, 302);
			this.dataGridView1.TabIndex = 20;
			this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
			this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
			// 
			// fileName
			// 
			this.fileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.fileName.DataPropertyName = "ファイル名";
			this.fileName.HeaderText = "ファイル名";
			this.fileName.Name = "fileName";
			this.fileName.ReadOnly = true;
			this.fileName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.fileName.Width = 150;
			// 
			// place
			// 
			this.place.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.place.DataPropertyName = "場所";
			this.place.HeaderText = "場所";
			this.place.Name = "place";
			this.place.ReadOnly = true;
			this.place.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.place.Width = 200;
			// 
			// lineNumber
			// 
			this.lineNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.lineNumber.DataPropertyName = "行番号";
			this.lineNumber.HeaderText = "行番号";
			this.lineNumber.Name = "lineNumber";
			this.lineNumber.ReadOnly = true;
			this.lineNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.lineNumber.Width = 75;
			// 
			// contents
			// 
			this.contents.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.contents.DataPropertyName = "内容";
			this.contents.HeaderText = "内容";
			this.contents.Name = "contents";
			this.contents.ReadOnly = true;
			this.contents.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.contents.Width = 400;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.copyContextMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(115, 26);
			// 
			// copyContextMenuItem
			// 
			this.copyContextMenuItem.Name = "copyContextMenuItem";
			this.copyContextMenuItem.Size = new System.Drawing.Size(114, 22);
			this.copyContextMenuItem.Text = "コピー(&C)";
			this.copyContextMenuItem.Click += new System.EventHandler(this.copyContextMenuItem_Click);
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label10.Location = new System.Drawing.Point(12, 316);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(57, 12);
			this.label10.TabIndex = 21;
			this.label10.Text = "検索結果";
			// 
			// label11
			// 
			this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label11.Location = new System.Drawing.Point(672, 316);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(57, 12);
			this.label11.TabIndex = 22;
			this.label11.Text = "出力行数";
			// 
			// outputLineCount
			// 
			this.outputLineCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.outputLineCount.AutoSize = true;
			this.outputLineCount.Location = new System.Drawing.Point(735, 316);
			this.outputLineCount.MinimumSize = new System.Drawing.Size(78, 0);
			this.outputLineCount.Name = "outputLineCount";
			this.outputLineCount.Size = new System.Drawing.Size(78, 12);
			this.outputLineCount.TabIndex = 23;
			this.outputLineCount.Text = "0";
			this.outputLineCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label13
			// 
			this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label13.Location = new System.Drawing.Point(819, 316);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(18, 12);
			this.label13.TabIndex = 24;
			this.label13.Text = "行";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(101, 141);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(397, 12);
			this.label12.TabIndex = 25;
			this.label12.Text = "※ファイル名にはワイルドカード(*, ?)使用可　複数ある場合はセミコロン( ; )で区切る";
			// 
			// separator3
			// 
			this.separator3.Name = "separator3";
			this.separator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// characterButton
			// 
			this.characterButton.ImageIndex = 4;
			this.characterButton.Name = "characterButton";
			this.characterButton.Text = "文字コード";
			// 
			// MainWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(852, 664);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.folderBrowseButton);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.fileNameBox);
			this.Controls.Add(this.outputLineCount);
			this.Controls.Add(this.subFolderCheckBox);
			this.Controls.Add(this.searchStringBox);
			this.Controls.Add(this.searchPlaceBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.groupBox2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "MainWindow";
			this.Text = "CsCgrep";
			this.Activated += new System.EventHandler(this.MainWindow_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainWindow_Closing);
			this.Load += new System.EventHandler(this.MainWindow_Load);
			this.Shown += new System.EventHandler(this.MainWindow_Shown);
			this.groupBox1.ResumeLayout(false);
			((ISupportInitialize)this.trailingLinesToPrintBox).EndInit();
			((ISupportInitialize)this.leadingLinesToPrintBox).EndInit();
			this.groupBox2.ResumeLayout(false);
			((ISupportInitialize)this.blankLineBetweenBlocksBox).EndInit();
			((ISupportInitialize)this.statusBarPanel1).EndInit();
			((ISupportInitialize)this.statusBarPanel2).EndInit();
			((ISupportInitialize)this.dataGridView1).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		//****************************************************************************
		[STAThread]
		private static void Main() 
		{
			// Visual style and text rendering defaults must be set before the first window is
			// created; Run then blocks until the main window closes.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainWindow());
		}

		//****************************************************************************
		private void MainWindow_Load(Object sender, System.EventArgs e)
		{
			// When loading fails, nothing below runs and the designer defaults stay: Shift JIS
			// checked, 5 lines before and after each match, 1 separator line, subfolders on.
			if(applicationSettings.LoadAppSettings())
			{
				if(applicationSettings.LastBrowseFolder != null)
					searchPlaceBox.Text = applicationSettings.LastBrowseFolder;

				foreach(String s in applicationSettings.FolderHistories)
					searchPlaceBox.Items.Add(s);
				foreach(String s in applicationSettings.KeywordHistories)
					searchStringBox.Items.Add(s);
				foreach(String s in applicationSettings.FileNameHistories)
					fileNameBox.Items.Add(s);

				// Only the file-name box is prefilled, with the first history entry; the keyword
				// box starts empty.
				if(applicationSettings.FileNameHistories.Count > 0)
					fileNameBox.Text = applicationSettings.FileNameHistories[0].ToString();

				// A stored width or height of zero or less keeps the designer size.
				int width = applicationSettings.WindowWidth;
				if(width > 0)
					this.Width = width;

				int height = applicationSettings.WindowHeight;
				if(height > 0)
					this.Height = height;

				int x = applicationSettings.WindowX;
				int y = applicationSettings.WindowY;
				// The position is restored only when both coordinates are positive, so a window
				// saved at x = 0, or at a negative x left of the primary screen, opens at the
				// default place.
				if(x > 0 && y > 0)
					Location = new Point(x, y);

				subFolderCheckBox.Checked       = applicationSettings.SearchSubFolder;
				caseSensitiveCheckBox.Checked   = applicationSettings.CaseSensitive;
				regExCheckBox.Checked           = applicationSettings.UseRegularExpressions;
				// Each stored count must lie within its box's range, 0 to 100 by the NumericUpDown
				// default because no range is set here, or setting Value throws.
				leadingLinesToPrintBox.Value    = applicationSettings.LeadingLinesToPrint;
				trailingLinesToPrintBox.Value   = applicationSettings.TrailingLinesToPrint;
				blankLineBetweenBlocksBox.Value = applicationSettings.BlankLinesBetweenBlocks;

				// Maximizing comes after the size and position are applied, so restoring the
				// window later returns to the saved normal bounds.
				if(applicationSettings.IsMaximizedOnTerminate)
					WindowState = FormWindowState.Maximized;

				// Keeps exactly one input item checked; an unrecognized stored value shows the
				// Shift JIS check, the designer default.
				switch(applicationSettings.InputEncoding)
				{
					case Constants.SHIFT_JIS:
						inputSjisMenuItem.Checked = true;
						inputUtf8MenuItem.Checked = false;
						inputEucMenuItem.Checked  = false;
						break;
					case Constants.UTF8:
						inputSjisMenuItem.Checked = false;
						inputUtf8MenuItem.Checked = true;
						inputEucMenuItem.Checked  = false;
						break;
					case Constants.EUC:
						inputSjisMenuItem.Checked = false;
						inputUtf8MenuItem.Checked = false;
						inputEucMenuItem.Checked  = true;
						break;
					default:
						inputSjisMenuItem.Checked = true;
						inputUtf8MenuItem.Checked = false;
						inputEucMenuItem.Checked  = false;
						break;
				}
				// The same one-of-three rule applies to the output encoding menu.
				switch(applicationSettings.OutputEncoding)
				{
					case Constants.SHIFT_JIS:
						outputSjisMenuItem.Checked = true;
						outputUtf8MenuItem.Checked = false;
						outputEucMenuItem.Checked  = false;
						break;
					case Constants.UTF8:
						outputSjisMenuItem.Checked = false;
						outputUtf8MenuItem.Checked = true;
						outputEucMenuItem.Checked  = false;
						break;
					case Constants.EUC:
						outputSjisMenuItem.Checked = false;
						outputUtf8MenuItem.Checked = false;
						outputEucMenuItem.Checked  = true;
						break;
					default:
						outputSjisMenuItem.Checked = true;
						outputUtf8MenuItem.Checked = false;
						outputEucMenuItem.Checked  = false;
						break;
				}
			}	
		}

		//****************************************************************************
		private void MainWindow_Shown(Object sender, System.EventArgs e)
		{
			// Clears the selection the combo boxes keep after their text is set, so the restored
			// text is not left highlighted.
			searchPlaceBox.SelectionLength = 0;
			fileNameBox.SelectionLength = 0;
		}

		//****************************************************************************
		private void MainWindow_Activated(Object sender, System.EventArgs e)
		{
			// The same clearing runs each time the window is activated again.
			searchPlaceBox.SelectionLength = 0;
			fileNameBox.SelectionLength = 0;
		}

		//****************************************************************************
		private void MainWindow_Closing(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The worker is stopped before CloseWindow reads the controls and saves the settings.
			StopSearchThread();
			CloseWindow();
		}

		//****************************************************************************
		private void StopSearchThread()
		{
			// Aborts only a thread that exists and still runs; searchThread becomes null only
			// after Abort returns.
			if(searchThread != null && searchThread.IsAlive)
			{
				try
				{
					searchThread.Abort();
					searchThread = null;
				}
				catch(ThreadAbortException exception)
				{
					Log log = Log.GetInstance();
					log.Error("ThreadAbortException occured in MainWindow.StopSearchThread()");
					log.Error(exception.Message);
					log.Error(exception.StackTrace);
				}
			}
		}

		//****************************************************************************
		private void CloseWindow()
		{
			// Bounds are stored only in the normal state. When the window is maximized or
			// minimized, the earlier stored values stay, so the next start restores the last
			// normal bounds.
			if(WindowState == FormWindowState.Normal)
			{
				// save window size that is not maximized.
				applicationSettings.WindowHeight = this.Height;
				applicationSettings.WindowWidth  = this.Width;
				applicationSettings.WindowX = Location.X;
				applicationSettings.WindowY = Location.Y;
			}

			if(WindowState == FormWindowState.Maximized)
				applicationSettings.IsMaximizedOnTerminate = true;
			else
				applicationSettings.IsMaximizedOnTerminate = false;

			// Saved at every close, whether or not a search ran; the folder is stored as typed,
			// even when it is not a valid path.
			applicationSettings.LastBrowseFolder            = searchPlaceBox.Text;
			applicationSettings.SearchSubFolder             = subFolderCheckBox.Checked;
			applicationSettings.CaseSensitive               = caseSensitiveCheckBox.Checked;
			applicationSettings.UseRegularExpressions       = regExCheckBox.Checked;
			applicationSettings.LeadingLinesToPrint         = (int)leadingLinesToPrintBox.Value;
			applicationSettings.TrailingLinesToPrint        = (int)trailingLinesToPrintBox.Value;
			applicationSettings.BlankLinesBetweenBlocks     = (int)blankLineBetweenBlocksBox.Value;

			// save application settings
			applicationSettings.SaveAppSettings();
		}

		//****************************************************************************
		// grep
		//****************************************************************************
		private void Grep()
		{
			// A new thread is started for each search. Threads are foreground by default, and the
			// Closing handler aborts this one.
			ThreadStart threadStart = new ThreadStart(ExecuteGrep);
			searchThread = new Thread(threadStart);
			searchThread.Start();
		}

		//****************************************************************************
		private delegate void SetOutputLineCountDelegate(int count);
		/// <summary>
		/// Runs on the worker thread. Each Invoke blocks the worker until the UI thread has run the
		/// delegate, so the grid, progress bar and labels change in the order written here.
		/// </summary>
		private void ExecuteGrep()
		{
			// Resets the line-count label before any result arrives.
			this.Invoke(new SetOutputLineCountDelegate(SetOutputLineCount), 0);

			// Runs on the worker so the directory walk does not freeze the window; GetSearchFiles
			// reads the boxes through Invoke itself.
			ArrayList files = GetSearchFiles();

			// The range is 0 to the file count, and each file adds 1 before it is searched. For 3
			// files the bar shows 1, 2 and 3 as each file starts.
			this.Invoke(new SetMinimumAndMaximumOfProgressBarDelegate(SetMinimumAndMaximumOfProgressBar), new object[] {0, files.Count});
			this.Invoke(new SetCurrentValueOfProgressBarDelegate(SetCurrentValueOfProgressBar), 0);
			// Grid layout stays suspended while rows are added and is resumed by StartResultUpdate
			// at the end.
			this.Invoke(new StopResultUpdateDelegate(StopResultUpdate));

			Cgrep cgrep = new Cgrep();
			// Runs on the UI thread because it reads check boxes and up-down boxes; the settings
			// are fixed for the whole run.
			this.Invoke(new SetSearchParameterDelegate(SetSearchParameter), cgrep);

			// Emptied on the worker thread before any result of this run is appended.
			searchResults.Clear();

			// Forces a full collection after the previous results were dropped, before file
			// reading starts.
			GC.Collect();

			// The search string is read once, so editing the box during a search does not change
			// the pattern for the files not yet searched.
			string search = this.Invoke(new GetSearchStringDelegate(GetSearchStringText)) as string;

			foreach(String file in files)
			{
				// SetStatusBarText marshals to the UI thread itself, so it can be called directly
				// here.
				SetStatusBarText("検索中...  " + file);
				this.Invoke(new IncrementProgressBarDelegate(IncrementProgressBar), 1);

				// Returns the rows for one file; they may include rows that are not matches, told
				// apart later by IsMatchLine.
				ArrayList list = cgrep.Grep(file, search);

				searchResults.AddRange(list);

				foreach(SearchResult res in list)
				{
					// One Invoke per row; each row also pumps the message queue in
					// AddSearchResult.
					this.Invoke(new AddSearchResultDelegate(AddSearchResult), res);
				}
			}

			SetStatusBarText("検索終了");

			// Binding happens only now. BindDataTable binds null for an empty table, so a search
			// with no hits leaves the grid empty.
			this.Invoke(new BindDataTableDelegate(BindDataTable), resultTable);

			// Column sizing and coloring need bound rows, so they are skipped without results, and
			// the count label keeps the 0 set at the start.
			if(searchResults.Count > 0)
			{
				this.Invoke(new AutoSizeColumnWidthDelegate(AutoSizeColumnWidth));
				// Must follow the binding, since it styles grid cells by row index.
				this.Invoke(new ChangeMatchingLinesDelegate(ChangeMatchingLines));
				this.Invoke(new ClearCellSelectionDelegate(ClearCellSelection));
				this.Invoke(new SetNotSortableDelegate(SetNotSortable));
				this.Invoke(new SetOutputLineCountDelegate(SetOutputLineCount), searchResults.Count);
			}
			// Layout is resumed and the buttons are reset whether or not anything was found.
			this.Invoke(new StartResultUpdateDelegate(StartResultUpdate));
			this.Invoke(new SetButtonStateDelegate(SetButtonStateOnFinish));

			this.Invoke(new SetCurrentValueOfProgressBarDelegate(SetCurrentValueOfProgressBar), 0);
		}

		//****************************************************************************
		// 検索文字列取得
		//****************************************************************************
		private delegate string GetSearchStringDelegate();
		/// <summary>
		/// These getters exist so the worker can read control text through Invoke on the UI thread.
		/// </summary>
		private String GetSearchStringText()
		{
			return searchStringBox.Text;
		}

		//****************************************************************************
		// 検索場所取得
		//****************************************************************************
		private delegate string GetSearchPlaceDelegate();
		private String GetSearchPlaceText()
		{
			return searchPlaceBox.Text;
		}

		//****************************************************************************
		// 検索ファイル名取得
		//****************************************************************************
		private delegate string GetSearchFileNameDelegate();
		private String GetSearchFileName()
		{
			return fileNameBox.Text;
		}

		//****************************************************************************
		// サブフォルダー検索有無取得
		//****************************************************************************
		private delegate bool IsSearchSubFolderDelegate();
		private bool IsSearchSubFolder()
		{
			return subFolderCheckBox.Checked;
		}

		//****************************************************************************
		// 検索対象ファイルリストの取得
		//****************************************************************************
		// 半角セミコロン(;)で複数入力可能とする
		//*************************************************************************
		private ArrayList GetSearchFiles()
		{
			// For example "*.cs; *.txt" splits into "*.cs" and " *.txt"; each pattern is trimmed
			// before use.
			String[] fileNames = ((String)this.Invoke(new GetSearchFileNameDelegate(GetSearchFileName))).Split(';');
			ArrayList fileList = new ArrayList();
			// The retriever appends matching paths to fileList through the ref argument, one call
			// per pattern.
			FileRetriever retriever = new FileRetriever(this);
			String searchPlace = (String)this.Invoke(new GetSearchPlaceDelegate(GetSearchPlaceText));
			bool isSearchSubFolder = (bool)this.Invoke(new IsSearchSubFolderDelegate(IsSearchSubFolder));

			foreach(String fileName in fileNames)
			{
				// A file matching two patterns, e.g. "*.cs;a*", is added once per pattern here and
				// listed once by the Distinct below.
				if(isSearchSubFolder)
					retriever.GetAllFilesRecursive(searchPlace, fileName.Trim(), ref fileList);
				else
					retriever.GetAllFilesInDirectory(searchPlace, fileName.Trim(), ref fileList);
			}
			// Distinct compares the paths as strings, which is case-sensitive, so the same file
			// spelled in two cases stays twice.
			return new ArrayList(fileList.ToArray().Distinct().ToArray());
		}

		//****************************************************************************
		// 検索条件をオブジェクトに渡します
		//****************************************************************************
		private delegate void SetSearchParameterDelegate(Cgrep cgrep);
		private void SetSearchParameter(Cgrep cgrep)
		{
			// Inverted: a checked case-sensitive box gives IgnoreCase false.
			cgrep.IgnoreCase            = (caseSensitiveCheckBox.Checked == false);
			cgrep.LeadingLinesToPrint   = (int)leadingLinesToPrintBox.Value;    
			cgrep.TrailingLinesToPrint  = (int)trailingLinesToPrintBox.Value;   
			cgrep.BlankLinesBetweenBlocks = (int)blankLineBetweenBlocksBox.Value; 
			cgrep.IsRegularExpression   = (regExCheckBox.Checked == true);
			// The encoding comes from the settings, which the input encoding menu handlers keep in
			// step with the menu.
			cgrep.FileEncoding          = applicationSettings.InputEncoding;
		}

		//****************************************************************************
		// ステータスバーのテキスト表示セット
		//****************************************************************************
		private delegate void SetStatusBarTextDelegate(String s);
		public void SetStatusBarText(String s)
		{
			// Invoke runs the update on the UI thread and blocks the caller until it is done;
			// called from the UI thread, it runs at once.
			this.Invoke(new SetStatusBarTextDelegate(DoSetStatusBarText), s);
		}

		//***************************************************************************
		private void DoSetStatusBarText(String s)
		{
			statusBarPanel1.Text = s;
		}

		//***************************************************************************
		// set progress status
		//***************************************************************************
		private delegate void SetMinimumAndMaximumOfProgressBarDelegate(int min, int max);
		private void SetMinimumAndMaximumOfProgressBar(int min, int max)
		{
			progressBar1.Minimum = min;
			progressBar1.Maximum = max;
		}
		// set current value
		//***************************************************************************
		private delegate void SetCurrentValueOfProgressBarDelegate(int v);
		private void SetCurrentValueOfProgressBar(int value)
		{
			// Called with 0 at the start and end of a search and on cancel.
			progressBar1.Value = value;
		}

		//***************************************************************************
		// arg : value
		//***************************************************************************
		private delegate void IncrementProgressBarDelegate(int v);
		private void IncrementProgressBar(int value)
		{
			// Increment stops at Maximum, so extra calls cannot push the bar past the file count.
			progressBar1.Increment(value);
		}

		//***************************************************************************
		// add search results to DataTable
		//***************************************************************************
		private delegate void AddSearchResultDelegate(SearchResult r);
		private void AddSearchResult(SearchResult r)
		{
			// A RowNumber of 0 shows an empty line-number cell; any other value is shown as
			// digits.
			String lineNumberString = "";
			if(r.RowNumber != 0)
				lineNumberString = r.RowNumber.ToString();

			// Rows are added in the same order as searchResults, which the row-index coloring
			// depends on.
			resultTable.Rows.Add(new object[] {
				r.FileName,
				r.Place,
				lineNumberString,
				r.Contents
			});

			// for statusbar
			Application.DoEvents();
		}

		//***************************************************************************
		private delegate void StopResultUpdateDelegate();
		private void StopResultUpdate()
		{
			// Paired with StartResultUpdate, which both the end of a search and the cancel path
			// call.
			dataGridView1.SuspendLayout();
		}

		//***************************************************************************
		//***************************************************************************
		private delegate void StartResultUpdateDelegate();
		private void StartResultUpdate()
		{
			dataGridView1.ResumeLayout();
		}

		//***************************************************************************
		// ボタン状態の変更
		//***************************************************************************
		//***************************************************************************
		private void SetButtonStateOnStart()
		{
			// Called directly on the UI thread by CallGrep; the finish state is set through a
			// delegate from the worker, or directly on cancel.
			searchButton.Enabled = false;
			cancelButton.Enabled = true;
			outputButton.Enabled = false;
		}
		
		//***************************************************************************
		private delegate void SetButtonStateDelegate();
		private void SetButtonStateOnFinish()
		{
			searchButton.Enabled = true;
			cancelButton.Enabled = false;
			outputButton.Enabled = true;
		}

		//***************************************************************************
		// Grepの呼び出し
		//***************************************************************************
		//***************************************************************************
		private void CallGrep()
		{
			// The search button is disabled while a search runs, so Enter in a box starts no
			// second search either.
			if(searchButton.Enabled && InputDataIsValid())
			{
				// Buttons are switched first. The history is saved, and the old table is unbound
				// before resultTable is replaced, so the grid never shows a table that is being
				// refilled.
				SetButtonStateOnStart();
				SaveInputHistory();

				BindDataTable(null);

				resultTable = CreateDataTable();
				Grep();
			}
		}

		//***************************************************************************
		private void toolBar1_ButtonClick(Object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Toolbar buttons are told apart by reference, not by index.
			if(e.Button == searchButton)
			{
				CallGrep();
			}
			else if(e.Button == cancelButton)
			{
				// The rows already added to resultTable are never bound, because binding happens
				// only at the end of a search and the grid was unbound at its start.
				StopSearchThread();
				// The aborted search may have suspended the grid's layout without resuming it.
				StartResultUpdate();
				searchResults.Clear();
				SetStatusBarText("検索を中断しました");
				SetButtonStateOnFinish();
				SetCurrentValueOfProgressBar(0);
			}
			else if(e.Button == outputButton)
			{
				ShowOutputDialog();
			}
			else if(e.Button == characterButton)
			{
				// Modal; the dialog receives this window.
				CharaCodeSettingDialog dialog = new CharaCodeSettingDialog(this);
				dialog.ShowDialog();
			}
		}

		//***************************************************************************
		// DataTableをDataGridにセットします
		//***************************************************************************
		//***************************************************************************
		private delegate void BindDataTableDelegate(DataTable dt);
		private void BindDataTable(DataTable dt)
		{
			// An empty table is treated like null, so the grid is cleared instead of showing only
			// headers.
			if(dt != null && dt.Rows.Count > 0)
			{
				dataGridView1.DataSource = dt;
			}
			else
			{
				dataGridView1.DataSource = null;
			}
		}

		//***************************************************************************
		// 入力データが検索実行可能かのチェック
		//***************************************************************************
		//***************************************************************************
		private bool InputDataIsValid()
		{
			// Checks run in order and only the first failure is reported; for example, an empty
			// place is reported even when the search string is empty too. Only empty text fails,
			// so whitespace still passes.
			if(searchPlaceBox.Text.Length == 0)
			{
				MessageUtil.ShowAlert("検索場所を入力してください。");
				return false;
			}
			if(searchStringBox.Text.Length == 0)
			{
				MessageUtil.ShowAlert("検索文字列を入力してください。");
				return false;
			}
			if(fileNameBox.Text.Length == 0)
			{
				MessageUtil.ShowAlert("検索対象ファイル名を入力してください。");
				return false;
			}
			try
			{
				// DirectoryInfo throws ArgumentException for paths with invalid characters,
				// NotSupportedException for a misplaced colon and PathTooLongException for a path
				// that is too long; these are reported as an invalid place instead of failing the
				// search.
				DirectoryInfo d = new DirectoryInfo(searchPlaceBox.Text);
				if(d.Exists == false)
				{
					MessageUtil.ShowAlert("指定された検索場所は存在しません。");
					return false;
				}
			}
			catch(Exception exception) when (exception is ArgumentException || exception is NotSupportedException || exception is PathTooLongException)
			{
				Log.GetInstance().Error(exception.Message);
				MessageUtil.ShowAlert("指定された検索場所が無効です。");
				return false;
			}

			if(regExCheckBox.Checked)
			{
				try
				{
					// The regex is built only to see whether the pattern parses, without the case
					// option; the object is dropped.
					new Regex(searchStringBox.Text);
				}
				catch(Exception)
				{
					MessageUtil.ShowAlert("正規表現が不正です。");
					return false;
				}
			}
			return true;
		}

		//***************************************************************************
		// 入力データを履歴に保存します
		//***************************************************************************
		//***************************************************************************
		private void SaveInputHistory()
		{
			// search place
			if(searchPlaceBox.Items.Contains(searchPlaceBox.Text) == false)
			{
				// The history is moved to the front in both branches; the settings object receives
				// every entry, and the box list is capped at the same maximum only when a new item
				// is added.
				applicationSettings.AddFolderHistory(searchPlaceBox.Text);
				searchPlaceBox.Items.Insert(0, searchPlaceBox.Text);
				// A new entry goes to the front; with the maximum reached, the insert makes one
				// too many and the last, oldest item is removed.
				if(searchPlaceBox.Items.Count > ApplicationSettings.FOLDER_HISTORY_MAX)
				{
					searchPlaceBox.Items.RemoveAt(searchPlaceBox.Items.Count - 1);
				}
			}
			else
			{
				applicationSettings.AddFolderHistory(searchPlaceBox.Text);

				// Moving an existing entry, for example items [A, B, C] with text B: B is removed
				// from index 1 and inserted at 0, giving [B, A, C]. The text is kept in temp and
				// written back, so the box still shows it after its item was removed.
				String temp = searchPlaceBox.Text;
				int index = searchPlaceBox.Items.IndexOf(searchPlaceBox.Text);
				searchPlaceBox.Items.RemoveAt(index);
				searchPlaceBox.Items.Insert(0, temp);
				searchPlaceBox.Text = temp;
			}

			// search string
			if(searchStringBox.Items.Contains(searchStringBox.Text) == false)
			{
				applicationSettings.AddKeywordHistory(searchStringBox.Text);
				searchStringBox.Items.Insert(0, searchStringBox.Text);
				// The keyword list follows the same front-insert and cap rule.
				if(searchStringBox.Items.Count > ApplicationSettings.KEYWORD_HISTORY_MAX)
				{
					searchStringBox.Items.RemoveAt(searchStringBox.Items.Count - 1);
				}
			}
			else
			{
				applicationSettings.AddKeywordHistory(searchStringBox.Text);

				String temp = searchStringBox.Text;
				int index = searchStringBox.Items.IndexOf(searchStringBox.Text);
				searchStringBox.Items.RemoveAt(index);
				searchStringBox.Items.Insert(0, temp);
				searchStringBox.Text = temp;
			}

			// filename
			if(fileNameBox.Items.Contains(fileNameBox.Text) == false)
			{
				applicationSettings.AddFileNameHistory(fileNameBox.Text);
				fileNameBox.Items.Insert(0, fileNameBox.Text);
				// The file-name list follows the same front-insert and cap rule.
				if(fileNameBox.Items.Count > ApplicationSettings.FILENAME_HISTORY_MAX)
				{
					fileNameBox.Items.RemoveAt(fileNameBox.Items.Count - 1);
				}
			}
			else
			{
				applicationSettings.AddFileNameHistory(fileNameBox.Text);

				String temp = fileNameBox.Text;
				int index = fileNameBox.Items.IndexOf(fileNameBox.Text);
				fileNameBox.Items.RemoveAt(index);
				fileNameBox.Items.Insert(0, temp);
				fileNameBox.Text = temp;
			}
		}

		//*********************************************************
		//*********************************************************
		public void ClearFolderHistory()
		{
			// Clears both the drop-down list and the stored history, so the next save no longer
			// contains the entries.
			searchPlaceBox.Items.Clear();
			applicationSettings.ClearFolderHistory();
		}

		//*********************************************************
		//*********************************************************
		public void ClearKeywordHistory()
		{
			searchStringBox.Items.Clear();
			applicationSettings.ClearKeywordHistory();
		}

		//*********************************************************
		//*********************************************************
		public void ClearFileNameHistory()
		{
			fileNameBox.Items.Clear();
			applicationSettings.ClearFileNameHistory();
		}

		//*********************************************************
		// 検索結果表示用データグリッドのセット
		//*********************************************************
		//*********************************************************
		private void InitializeDataGrid()
		{
		}
		//*********************************************************
		private DataTable CreateDataTable()
		{
			// The column names equal the DataPropertyName of the four designer columns, so binding
			// fills those columns.
			return new DataTable("DataTable1")
			{
            	Columns = { "ファイル名", "場所", "行番号", "内容" }
            };
		}

		//*********************************************************
		// カラムの幅の自動セット
		//*********************************************************
		private delegate void AutoSizeColumnWidthDelegate();
		private void AutoSizeColumnWidth()
		{

			// The first three columns get the designer widths back after binding; only the
			// contents column is fitted to its text.
			dataGridView1.Columns[0].Width = 150;
			dataGridView1.Columns[1].Width = 200;
			dataGridView1.Columns[2].Width = 75;

			dataGridView1.AutoResizeColumn(CONTENTS_COLUMN_INDEX);
		}

		//*********************************************************
		private delegate void SetNotSortableDelegate();
		private void SetNotSortable()
		{
			// Sorting stays off after binding, because a sorted grid would no longer match
			// searchResults row by row.
			dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridView1.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
			dataGridView1.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
		}

		//*********************************************************
		// マッチした行の色を変更します
		//*********************************************************
		//*********************************************************
		private delegate void ChangeMatchingLinesDelegate();
		private void ChangeMatchingLines()
		{
			// Grid row index equals the searchResults index. For example, if entry 2 is a match
			// line, all four cells of row 2 turn red on light goldenrod yellow.
			for(int index = 0; index < searchResults.Count; index++)
			{
				if(((SearchResult)searchResults[index]).IsMatchLine)
				{
					for(int i = 0; i < 4; i++)
					{
						dataGridView1[i, index].Style.ForeColor = Color.Red;
						dataGridView1[i, index].Style.BackColor = Color.LightGoldenrodYellow;
					}
				}
			}
		}

		//*********************************************************
		private delegate void ClearCellSelectionDelegate();
		private void ClearCellSelection()
		{
			// Removes the cell selection the grid makes when it is bound.
			dataGridView1.ClearSelection();
		}

		//*********************************************************
		private void SetOutputLineCount(int count)
		{
			// Set through Invoke by the worker: 0 at the start and the total result count at the
			// end.
			outputLineCount.Text = count.ToString();
		}

		//*********************************************************
		// カラムの幅の自動セット
		//*********************************************************
		//*********************************************************
		private void DoAutoSizeColumnWidth(DataGrid grid, int column)
		{
			// Works on a DataGrid, not a DataGridView. It needs a DataTable source and a table
			// style named after that table. The width is the widest cell or header text plus 12; a
			// widest text of 188.4 pixels gives (int)188.4 + 12 = 200.
			Graphics   g;
			StringFormat   sf;
			DataTable   dt;
			DataGridColumnStyle   ds;

			sf = new StringFormat(StringFormat.GenericTypographic);
			g = Graphics.FromHwnd(grid.Handle);

			//set size when width is variable.
			dt = (DataTable)grid.DataSource;
			int rowCount = dt.Rows.Count;
			float maxWidth;
			maxWidth = 0;

			for(int i=0; i < rowCount; i++)
			{
				string s;
				s = grid[i, column].ToString();
				maxWidth = Math.Max(g.MeasureString(s, grid.Font, grid.Width, sf).Width, maxWidth);
			}
			ds = grid.TableStyles[dt.TableName].GridColumnStyles[column];

			//if value of header was long then value of column.
			maxWidth = Math.Max(g.MeasureString(ds.HeaderText, grid.Font,
				grid.Width, sf).Width, maxWidth);
			g.Dispose();

			ds.Width = (int)maxWidth + 12;
		}

		//*********************************************************
		private void folderBrowseButton_Click(object sender, System.EventArgs e) {
			// The dialog starts at the current place when that folder exists. Invalid path text is
			// ignored, so the dialog opens at its default place.
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "検索対象のフォルダーを選択してください。";

			try {
				DirectoryInfo info = new DirectoryInfo(searchPlaceBox.Text);
				if(info.Exists==true) {
					dialog.SelectedPath = info.FullName;
				}
			}
			catch(Exception exception) when (exception is ArgumentException || exception is NotSupportedException || exception is PathTooLongException) {
			}

			// The box changes only when the user confirms with OK.
			if(FolderBrowserLauncher.ShowFolderBrowser(dialog, this) == DialogResult.OK) {
				searchPlaceBox.Text = dialog.SelectedPath;
			}
		}

		//*********************************************************
		private void exitMenuItem_Click(Object sender, System.EventArgs e)
		{
			Close();
		}

		//*********************************************************
		private void versionMenuItem_Click(Object sender, System.EventArgs e)
		{
			VersionDialog dialog = new VersionDialog();
			dialog.ShowDialog();
		}

		//*********************************************************
		private void statusBar_DrawItem(Object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
		{
			// The owner-drawn panel is not painted. The progress bar, a child of the form, is
			// moved over it, offset by the status bar position. A status bar at (0, 642) and a
			// panel at x = 740 put the bar at (740, 642).
			if(sbdevent.Panel == statusBarPanel2)
			{
				StatusBar sb = (StatusBar)sender;
				Rectangle r = sbdevent.Bounds;
				progressBar1.SetBounds(sb.Location.X + r.X, sb.Location.Y + r.Y, r.Width, r.Height);
			}
		}

		//*********************************************************
		private void searchPlaceBox_KeyPress(Object sender, KeyPressEventArgs e) {
			// The place box reacts to the Enter character in KeyPress, the other boxes to the
			// Return key in KeyDown. Handled stops the box from processing the key further.
			if(e.KeyChar == '\r') {
				CallGrep();
				e.Handled = true;
			}
		}

		//*********************************************************
		private void searchStringBox_KeyDown(Object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Return) {
				CallGrep();
				e.Handled = true;
			}
		}

		//*********************************************************
		private void fileNameBox_KeyDown(Object sender, KeyEventArgs e) {
			if(e.KeyCode == Keys.Return) {
				CallGrep();
				e.Handled = true;
			}
		}

		//*********************************************************
		private void copyContextMenuItem_Click(Object sender, System.EventArgs e)
		{
			if(dataGridView1.SelectedCells.Count == 0)
			{
				MessageUtil.ShowAlert("コピーするセルを選択してください。");
				return;
			}
			// MultiSelect is off, so at most one cell is selected. The second argument keeps the
			// data on the clipboard after the program exits.
			Clipboard.SetDataObject(dataGridView1.SelectedCells[0].Value, true);
		}

		//*********************************************************
		private void resultOutputMenuItem_Click(Object sender, System.EventArgs e)
		{
			ShowOutputDialog();
		}

		//*********************************************************
		private void ShowOutputDialog()
		{
			// The dialog opens only when there are results; it receives this window, whose
			// SearchResults and AppSettings are public.
			if(searchResults.Count == 0)
			{
				MessageUtil.ShowAlert("検索結果がありません。");
				return;
			}

			OutputDialog dialog = new OutputDialog(this);
			dialog.ShowDialog();
		}

		//*********************************************************
		public void inputSjisMenuItem_Click(Object sender, System.EventArgs e)
		{
			// The menu items do not exclude each other, so each handler sets all three checks
			// itself; RadioCheck only changes the mark to a dot.
			inputSjisMenuItem.Checked = true;
			inputUtf8MenuItem.Checked = false;
			inputEucMenuItem.Checked  = false;

			// Takes effect at the next search through SetSearchParameter; a running search keeps
			// the encoding it started with.
			applicationSettings.InputEncoding = Constants.SHIFT_JIS;
		}

		//*********************************************************
		public void inputUtf8MenuItem_Click(Object sender, System.EventArgs e)
		{
			inputSjisMenuItem.Checked = false;
			inputUtf8MenuItem.Checked = true;
			inputEucMenuItem.Checked  = false;

			applicationSettings.InputEncoding = Constants.UTF8;
		}

		//*********************************************************
		public void inputEucMenuItem_Click(Object sender, System.EventArgs e)
		{
			inputSjisMenuItem.Checked = false;
			inputUtf8MenuItem.Checked = false;
			inputEucMenuItem.Checked  = true;

			applicationSettings.InputEncoding = Constants.EUC;
		}

		//*********************************************************
		public void outputSjisMenuItem_Click(Object sender, System.EventArgs e)
		{
			outputSjisMenuItem.Checked = true;
			outputUtf8MenuItem.Checked = false;
			outputEucMenuItem.Checked  = false;

			// The output encoding is only stored in the settings; this window does not read it
			// otherwise.
			applicationSettings.OutputEncoding = Constants.SHIFT_JIS;
		}

		//*********************************************************
		public void outputUtf8MenuItem_Click(Object sender, System.EventArgs e)
		{
			outputSjisMenuItem.Checked = false;
			outputUtf8MenuItem.Checked = true;
			outputEucMenuItem.Checked  = false;

			applicationSettings.OutputEncoding = Constants.UTF8;
		}

		//*********************************************************
		public void outputEucMenuItem_Click(Object sender, System.EventArgs e)
		{
			outputSjisMenuItem.Checked = false;
			outputUtf8MenuItem.Checked = false;
			outputEucMenuItem.Checked  = true;

			applicationSettings.OutputEncoding = Constants.EUC;
		}

		//*********************************************************
		private void settingMenuItem_Click(Object sender, System.EventArgs e)
		{
			SettingDialog dialog = new SettingDialog(this);
			dialog.ShowDialog();
		}

		//*********************************************************
		private void dataGridView1_CellDoubleClick(Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// A double click on the header row has RowIndex -1 and is ignored.
			if(e.RowIndex < 0)
				return;

			// 列は、
			// 0 → ファイル名
			// 1 → 場所
			// 2 → 行番号
			// 3 → 内容

			String fullPath   = dataGridView1[1,e.RowIndex].Value.ToString();
			String fileName   = dataGridView1[0,e.RowIndex].Value.ToString();
			String lineNumber = dataGridView1[2,e.RowIndex].Value.ToString();

			// A row whose place cell is empty opens nothing.
			if(fullPath != "")
			{
				// For example place "C:\src" and file "a.cs" give "C:\src\a.cs"; Path.Combine uses
				// the platform's own folder separator.
				String path = Path.Combine(fullPath, fileName);

				String progFile;
				// An empty or blank editor path falls back to notepad.
				if(applicationSettings.ExternalEditorPath.Trim() == "") {
					progFile = "notepad";
				} else {
					progFile = applicationSettings.ExternalEditorPath;
				}
				
				// 外部エディタの起動引数
				String arguments;
				if(applicationSettings.ExternalEditorArgs.Trim() == "") {
					// The default argument puts the file path in quotes, so paths with spaces stay
					// one argument.
					arguments = "\"%F\"";
				} else {
					arguments = applicationSettings.ExternalEditorArgs;
				}

				arguments =  arguments.Replace("%F", path);
				arguments =  arguments.Replace("%L", lineNumber);
				// %W takes the top history entry, which SaveInputHistory sets to the last searched
				// string, not the current box text; the box text stands in once the history is
				// cleared.
				arguments =  arguments.Replace("%W", searchStringBox.Items.Count > 0 ? searchStringBox.Items[0].ToString() : searchStringBox.Text);

				try
				{
					// The program is started and not waited on; any exception from starting it
					// only shows an alert.
					Process process = new Process();
					process.StartInfo.FileName  = progFile;
					process.StartInfo.Arguments = arguments;
					process.Start();
				}
				catch(Exception)
				{
					MessageUtil.ShowAlert("外部エディタの起動に失敗しました。");
				}
			}
		}

		//*********************************************************
		private void dataGridView1_CellFormatting(Object sender, DataGridViewCellFormattingEventArgs e)
		{
			// "内容"列のタブはスペースに変換します。
			if(dataGridView1.Columns[e.ColumnIndex].Name == "contents" || dataGridView1.Columns[e.ColumnIndex].Name == "内容") {
				// Tabs are replaced only for display; the table and searchResults keep them, and a
				// copy takes the cell's underlying value with its tabs.
				if(e.Value != null) {
					e.Value = e.Value.ToString().Replace("\t", "    ");
				}
			}
		}

		//*********************************************************
		private void caseSensitiveCheckBox_CheckedChanged(Object sender, System.EventArgs e)
		{

		}
	}
}
