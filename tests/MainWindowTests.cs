/*
 * Runs a shown MainWindow through its own handlers and checks what a user would see. The areas
 * covered are restored settings, grid rows and colours, file selection, input alerts, cancel,
 * export, encodings, options, history clearing, the external editor, the clipboard, folder
 * browsing, the version dialog, exit and logging. Ui.Get and Ui.Call take private field and method
 * names as strings, so renaming such a member in MainWindow or a dialog breaks these tests only at
 * run time. Alerts are checked by comparing the text that Ui.Modal returns with the expected
 * message.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CsCgrep.Tests
{
	/// <summary>
	/// 利用者の仕事ごとのテスト。表示したメインウィンドウを、プログラム自身がつなぐとおりに動かします。
	/// </summary>
	public class MainWindowTests : IDisposable
	{
		private readonly Ui ui = new Ui();

		public void Dispose()
		{
			ui.Dispose();
		}

		/// <summary>
		/// Reads the named private field of the shown main window.
		/// </summary>
		private T Get<T>(string field)
		{
			return Ui.Get<T>(ui.Window, field);
		}

		/// <summary>
		/// One grid column as strings, row by row. Column 0 is the file name, 1 the folder, 2 the
		/// line number and 3 the contents; separator rows give empty strings.
		/// </summary>
		private string[] Column(int column)
		{
			DataGridView grid = Get<DataGridView>("dataGridView1");
			return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[column].Value.ToString()).ToArray();
		}

		[Fact]
		public void StartRestoresWhatTheLastRunSaved()
		{
			// Writes the settings file before the window is shown, so startup has something to
			// load.
			ApplicationSettings saved = new ApplicationSettings();
			saved.LastBrowseFolder = ui.Dir;
			saved.AddFolderHistory("/a");
			saved.AddFolderHistory(ui.Dir);
			saved.AddKeywordHistory("foo");
			saved.AddFileNameHistory("*.log");
			saved.AddFileNameHistory("*.txt");
			saved.WindowWidth = 700;
			saved.WindowHeight = 500;
			saved.WindowX = 30;
			saved.WindowY = 40;
			saved.SearchSubFolder = false;
			saved.CaseSensitive = true;
			saved.UseRegularExpressions = true;
			saved.LeadingLinesToPrint = 1;
			saved.TrailingLinesToPrint = 3;
			saved.BlankLinesBetweenBlocks = 2;
			saved.InputEncoding = "euc-jp";
			saved.OutputEncoding = "utf-8";
			saved.ExternalEditorPath = "/bin/editor";
			saved.SaveAppSettings();

			MainWindow w = ui.Show();

			Assert.Equal(ui.Dir, Get<ComboBox>("searchPlaceBox").Text);
			// Histories are newest first, and ui.Dir was added last.
			Assert.Equal(new object[] { ui.Dir, "/a" }, Get<ComboBox>("searchPlaceBox").Items.Cast<object>());
			Assert.Equal(new object[] { "foo" }, Get<ComboBox>("searchStringBox").Items.Cast<object>());
			// The file name box starts with the newest entry, *.txt, not the first one added.
			Assert.Equal("*.txt", Get<ComboBox>("fileNameBox").Text);
			Assert.Equal(new Size(700, 500), w.Size);
			Assert.Equal(new Point(30, 40), w.Location);
			Assert.False(Get<CheckBox>("subFolderCheckBox").Checked);
			Assert.True(Get<CheckBox>("caseSensitiveCheckBox").Checked);
			Assert.True(Get<CheckBox>("regExCheckBox").Checked);
			Assert.Equal(1, Get<NumericUpDown>("leadingLinesToPrintBox").Value);
			Assert.Equal(3, Get<NumericUpDown>("trailingLinesToPrintBox").Value);
			Assert.Equal(2, Get<NumericUpDown>("blankLineBetweenBlocksBox").Value);
			// An input encoding of euc-jp checks the EUC menu item and clears the Shift_JIS one.
			Assert.True(Get<MenuItem>("inputEucMenuItem").Checked);
			Assert.False(Get<MenuItem>("inputSjisMenuItem").Checked);
			Assert.True(Get<MenuItem>("outputUtf8MenuItem").Checked);
			Assert.Equal("/bin/editor", w.AppSettings.ExternalEditorPath);
		}

		[Fact]
		public void SearchShowsMatchesWithContextColouredAndCounted()
		{
			MainWindow w = ui.Show();
			ui.Write("a.txt", "one\nfoo\tbar\nthree\n");
			ui.Write("sub/b.txt", "FOO\n");
			ui.Write("c.log", "foo\n");
			Get<NumericUpDown>("leadingLinesToPrintBox").Value = 1;
			Get<NumericUpDown>("trailingLinesToPrintBox").Value = 0;

			ui.Search(ui.Dir, "foo", "*.txt");

			DataGridView grid = Get<DataGridView>("dataGridView1");
			Assert.Equal(new[] { "a.txt", "a.txt", "", "b.txt" }, Column(0));
			Assert.Equal(new[] { ui.Dir, ui.Dir, "", Path.Combine(ui.Dir, "sub") }, Column(1));
			Assert.Equal(new[] { "1", "2", "", "1" }, Column(2));
			Assert.Equal(new[] { "one", "foo\tbar", "", "FOO" }, Column(3));
			// The cell's Value keeps the tab, but its displayed text shows four spaces in its
			// place.
			Assert.Equal("foo    bar", grid[3, 1].FormattedValue);
			// Match rows show the file name in red and contents on a light yellow background;
			// context rows keep the default colours.
			Assert.Equal(Color.Red, grid[0, 1].Style.ForeColor);
			Assert.Equal(Color.LightGoldenrodYellow, grid[3, 3].Style.BackColor);
			Assert.Equal(Color.Empty, grid[3, 0].Style.ForeColor);
			// The count includes the separator row.
			Assert.Equal("4", Get<Label>("outputLineCount").Text);
			Assert.Equal("検索終了", Get<StatusBarPanel>("statusBarPanel1").Text);
			// Two .txt files were searched, so the progress bar's maximum is 2.
			Assert.Equal(2, Get<ProgressBar>("progressBar1").Maximum);
			Assert.True(Get<ToolBarButton>("searchButton").Enabled);
			Assert.False(Get<ToolBarButton>("cancelButton").Enabled);
		}

		[Fact]
		public void FileNamePatternsAndTheSubFolderOptionChooseTheFiles()
		{
			ui.Show();
			ui.Write("a.txt", "foo\n");
			ui.Write("b.log", "foo\n");
			ui.Write("c.cs", "foo\n");
			ui.Write("sub/d.txt", "foo\n");

			// Patterns are split at the semicolon and trimmed, and ? stands for one character.
			// Files come grouped by pattern: a.txt and sub/d.txt first, then b.log. Separator rows
			// are filtered out.
			ui.Search(ui.Dir, "foo", "*.txt ; b.l?g");
			Assert.Equal(new[] { "a.txt", "d.txt", "b.log" }, Column(0).Where(name => name != ""));

			Get<CheckBox>("subFolderCheckBox").Checked = false;
			ui.Search(ui.Dir, "foo", "*.txt");
			// Without subfolders only a.txt is left, and a single file gets no separator row.
			Assert.Equal(new[] { "a.txt" }, Column(0));
		}

		[Fact]
		public void EnterDuringASearchStartsNoSecondOneAndEditsDoNotChangeItsPattern()
		{
			MainWindow w = ui.Show();
			ui.Write("a.txt", "foo\n");
			ui.Write("b.txt", "foo\nbar\n");
			Get<NumericUpDown>("leadingLinesToPrintBox").Value = 0;
			Get<NumericUpDown>("trailingLinesToPrintBox").Value = 0;
			ui.Fill(ui.Dir, "foo", "*.txt");
			// Starts the search thread and keeps it for the Same check below.
			Ui.Call(w, "CallGrep");
			Thread search = Get<Thread>("searchThread");

			// Return in the search box while a search runs must not start a second search.
			Ui.Call(w, "searchStringBox_KeyDown", null, new KeyEventArgs(Keys.Return));
			// 最初の結果行が表に入ったところで、検索文字列を書き換えます。
			Get<System.Data.DataTable>("resultTable").RowChanged += (s, e) => Get<ComboBox>("searchStringBox").Text = "bar";
			ui.Wait();

			// No new thread replaced the running one.
			Assert.Same(search, Get<Thread>("searchThread"));
			// The edit to bar came after the first row arrived, yet b.txt still matches foo only,
			// so the pattern was fixed when the search started.
			Assert.Equal(new[] { "foo", "", "foo" }, Column(3));
		}

		[Theory]
		[InlineData("", "foo", "*.txt", false, "検索場所を入力してください。")]
		[InlineData("{dir}", "", "*.txt", false, "検索文字列を入力してください。")]
		[InlineData("{dir}", "foo", "", false, "検索対象ファイル名を入力してください。")]
		[InlineData("{dir}/none", "foo", "*.txt", false, "指定された検索場所は存在しません。")]
		[InlineData(" ", "foo", "*.txt", false, "指定された検索場所が無効です。")]
		[InlineData("{dir}", "(foo", "*.txt", true, "正規表現が不正です。")]
		public void InputChecksStopTheSearchWithAnAlert(string place, string text, string files, bool regex, string alert)
		{
			MainWindow w = ui.Show();
			ui.Fill(place.Replace("{dir}", ui.Dir), text, files);
			Get<CheckBox>("regExCheckBox").Checked = regex;

			// Each bad input shows its own alert. A blank-looking place gets a different message
			// from a folder that does not exist.
			Assert.Equal(alert, Ui.Modal(() => Ui.Call(w, "CallGrep")));
			// No search thread is created after an alert.
			Assert.Null(Get<Thread>("searchThread"));
		}

		[Fact]
		public void CancelStopsTheSearchAndDropsItsResults()
		{
			MainWindow w = ui.Show();
			ui.Write("a.txt", "foo\n");
			ui.Fill(ui.Dir, "foo", "*.txt");
			// 検索スレッドはこのスレッドへの Invoke で待つので、中止の時点ではまだ動いています。
			Ui.Call(w, "CallGrep");
			Thread search = Get<Thread>("searchThread");

			// Clicking the toolbar cancel button while the thread is still running.
			Ui.Call(w, "toolBar1_ButtonClick", null, new ToolBarButtonClickEventArgs(Get<ToolBarButton>("cancelButton")));

			// The thread has to end within five seconds.
			Assert.True(search.Join(5000));
			// Processes queued window messages so that the updates from the stopped search have
			// run before the checks.
			Application.DoEvents();
			Assert.Empty(w.SearchResults);
			Assert.Equal("検索を中断しました", Get<StatusBarPanel>("statusBarPanel1").Text);
			Assert.True(Get<ToolBarButton>("searchButton").Enabled);
			Assert.False(Get<ToolBarButton>("cancelButton").Enabled);
		}

		[Fact]
		public void ExportWritesTheShownResults()
		{
			MainWindow w = ui.Show();
			ui.Write("a.txt", "一\nfoo 二\n");
			Get<NumericUpDown>("trailingLinesToPrintBox").Value = 0;
			ui.Search(ui.Dir, "foo", "*.txt");
			string file = Path.Combine(ui.Dir, "out.txt");

			// Default export options: match rows start with "*** " and context rows with four
			// spaces, the fields are joined by three spaces, and the file is written as Shift_JIS.
			Ui.Call(new OutputDialog(w), "DoOutput", file);

			Assert.Equal(new[] { "    a.txt   1   一", "*** a.txt   2   foo 二" },
				File.ReadAllLines(file, Encoding.GetEncoding("shift_jis")));
		}

		[Fact]
		public void ExportChecksItsInputWithAnAlert()
		{
			MainWindow w = ui.Show();
			// With no results, no dialog opens; an alert is shown instead.
			Assert.Equal("検索結果がありません。", Ui.Modal(() => Ui.Call(w, "ShowOutputDialog")));

			// An empty result lets the dialog get past the no-results check so that its own input
			// checks run.
			w.SearchResults.Add(new SearchResult());
			OutputDialog dialog = new OutputDialog(w);
			// Clicks the output button and returns the alert it shows.
			Func<string> output = () => Ui.Modal(() => Ui.Call(dialog, "outputButton_Click", null, EventArgs.Empty));
			foreach (string box in new[] { "fileNameCheckBox", "placeCheckBox", "lineNumberCheckBox", "contentsCheckBox" })
				Ui.Get<CheckBox>(dialog, box).Checked = false;
			Assert.Equal("出力項目を選択してください。", output());

			Ui.Get<CheckBox>(dialog, "contentsCheckBox").Checked = true;
			Ui.Get<ComboBox>(dialog, "spaceNumBox").Text = "x";
			Assert.Equal("スペースの個数は数値で入力してください。", output());

			Ui.Get<RadioButton>(dialog, "spaceRadioButton").Checked = false;
			Ui.Get<RadioButton>(dialog, "tabRadioButton").Checked = true;
			Ui.Get<ComboBox>(dialog, "tabNumBox").Text = "x";
			Assert.Equal("タブの個数は数値で入力してください。", output());

			Ui.Get<RadioButton>(dialog, "tabRadioButton").Checked = false;
			Ui.Get<RadioButton>(dialog, "anyRadioButton").Checked = true;
			Ui.Get<TextBox>(dialog, "anyTextBox").Text = " ";
			// A single space counts as no text.
			Assert.Equal("任意文字列を入力したください。", output());

			// A directory path cannot be written as a file, so writing fails with an alert.
			Assert.Equal("ファイルの書き込み中にエラーが発生しました。", Ui.Modal(() => Ui.Call(dialog, "DoOutput", ui.Dir)));
		}

		[Fact]
		public void EncodingDialogSetsWhatTheSearchReadsAndTheExportWrites()
		{
			MainWindow w = ui.Show();
			ui.Write("e.txt", "日本語の行\n", "euc-jp");
			CharaCodeSettingDialog dialog = new CharaCodeSettingDialog(w);
			Ui.Get<RadioButton>(dialog, "inputEucButton").Checked = true;
			Ui.Get<RadioButton>(dialog, "outputUtf8Button").Checked = true;

			// OK on the encoding dialog updates the main menu and the settings used by both search
			// and export.
			Ui.Call(dialog, "okButton_Click", null, EventArgs.Empty);

			Assert.True(Get<MenuItem>("inputEucMenuItem").Checked);
			Assert.False(Get<MenuItem>("inputSjisMenuItem").Checked);
			Assert.True(Get<MenuItem>("outputUtf8MenuItem").Checked);
			ui.Search(ui.Dir, "日本語", "*.txt");
			Assert.Equal(new[] { "日本語の行" }, Column(3));
			string file = Path.Combine(ui.Dir, "out.txt");
			Ui.Call(new OutputDialog(w), "DoOutput", file);
			// The export encoding is now UTF-8, so the file is read back as UTF-8.
			Assert.Equal("*** e.txt   1   日本語の行", File.ReadAllLines(file, Encoding.UTF8)[0]);
		}

		[Fact]
		public void OptionsOkStoresTheEditorAndCancelDoesNot()
		{
			MainWindow w = ui.Show();
			SettingDialog dialog = new SettingDialog(w);
			Ui.Get<TextBox>(dialog, "editorPathBox").Text = "/bin/sh";
			Ui.Get<TextBox>(dialog, "editorArgsBox").Text = "%F";
			Ui.Call(dialog, "cancelButton_Click", null, EventArgs.Empty);
			// Cancel stores nothing, so the path is still the default empty string.
			Assert.Equal("", w.AppSettings.ExternalEditorPath);

			dialog = new SettingDialog(w);
			Ui.Get<TextBox>(dialog, "editorPathBox").Text = "/bin/sh";
			Ui.Get<TextBox>(dialog, "editorArgsBox").Text = "%F";
			Ui.Call(dialog, "okButton_Click", null, EventArgs.Empty);
			Assert.Equal("/bin/sh", w.AppSettings.ExternalEditorPath);
			Assert.Equal("%F", w.AppSettings.ExternalEditorArgs);
			// A new dialog shows the stored path, because its constructor reads AppSettings.
			Assert.Equal("/bin/sh", Ui.Get<TextBox>(new SettingDialog(w), "editorPathBox").Text);
		}

		[Theory]
		[InlineData("clearFolderHistoryButton_Click", "searchPlaceBox", "FolderHistories", "検索場所の履歴を消去しますか？")]
		[InlineData("clearKeywordHistoryButton_Click", "searchStringBox", "KeywordHistories", "検索文字列の履歴を消去しますか？")]
		[InlineData("clearFileNameHistoryButton_Click", "fileNameBox", "FileNameHistories", "ファイル名の履歴を消去しますか？")]
		public void ClearButtonEmptiesItsHistoryOnlyWhenAnsweredYes(string handler, string box, string list, string question)
		{
			MainWindow w = ui.Show();
			ui.Write("a.txt", "foo\n");
			// The search puts one entry into each of the three histories.
			ui.Search(ui.Dir, "foo", "*.txt");
			SettingDialog dialog = new SettingDialog(w);
			// The second argument to Ui.Modal answers the question box by setting its
			// DialogResult.
			Func<DialogResult, string> clear = answer =>
				Ui.Modal(() => Ui.Call(dialog, handler, null, EventArgs.Empty), form => form.DialogResult = answer);

			Assert.Equal(question, clear(DialogResult.No));
			Assert.Single(Get<ComboBox>(box).Items);
			Assert.Equal(question, clear(DialogResult.Yes));
			Assert.Empty(Get<ComboBox>(box).Items);

			// Closing saves the settings. In the reloaded file only the cleared list is empty, and
			// the other two still hold their entry.
			w.Close();
			ApplicationSettings loaded = new ApplicationSettings();
			loaded.LoadAppSettings();
			foreach (string name in new[] { "FolderHistories", "KeywordHistories", "FileNameHistories" })
				Assert.Equal(name == list ? 0 : 1, ((ArrayList)typeof(ApplicationSettings).GetProperty(name).GetValue(loaded)).Count);
		}

		[Fact]
		public void DoubleClickStartsTheEditorWithFileLineAndSearchString()
		{
			MainWindow w = ui.Show();
			ui.Write("a.txt", "one\nfoo\n");
			ui.Search(ui.Dir, "foo", "*.txt");
			// Run through /bin/sh, the script sees its own path as $0 and writes the arguments it
			// received to a file beside itself.
			string editor = ui.Write("editor.sh", "echo \"$@\" > \"$0.out\"\n", "us-ascii");
			w.AppSettings.ExternalEditorPath = "/bin/sh";
			w.AppSettings.ExternalEditorArgs = editor + " %F %L %W";

			Func<string> open = () => {
				File.Delete(editor + ".out");
				Ui.Call(w, "dataGridView1_CellDoubleClick", null, new DataGridViewCellEventArgs(3, 1));
				// Waits up to 200 × 50 ms, or 10 seconds, for the script to write a non-empty
				// output file.
				for (int i = 0; i < 200 && !(File.Exists(editor + ".out") && new FileInfo(editor + ".out").Length > 0); i++)
					Thread.Sleep(50);
				return File.ReadAllText(editor + ".out");
			};

			// %F becomes the full path, %L the line number 2 and %W the search string foo.
			Assert.Equal(Path.Combine(ui.Dir, "a.txt") + " 2 foo\n", open());
			// 検索文字列の履歴を消した後は、ボックスの文字列を渡します。
			w.ClearKeywordHistory();
			Get<ComboBox>("searchStringBox").Text = "bar";
			Assert.Equal(Path.Combine(ui.Dir, "a.txt") + " 2 bar\n", open());

			// Starting a program that does not exist shows an alert.
			w.AppSettings.ExternalEditorPath = Path.Combine(ui.Dir, "no-editor");
			Assert.Equal("外部エディタの起動に失敗しました。",
				Ui.Modal(() => Ui.Call(w, "dataGridView1_CellDoubleClick", null, new DataGridViewCellEventArgs(3, 1))));
		}

		[Fact]
		public void CopyPutsTheSelectedCellOnTheClipboard()
		{
			MainWindow w = ui.Show();
			ui.Write("a.txt", "foo\tbar\n");
			ui.Search(ui.Dir, "foo", "*.txt");
			// With no cell selected, copying shows an alert.
			Assert.Equal("コピーするセルを選択してください。",
				Ui.Modal(() => Ui.Call(w, "copyContextMenuItem_Click", null, EventArgs.Empty)));

			Get<DataGridView>("dataGridView1")[3, 0].Selected = true;
			Ui.Call(w, "copyContextMenuItem_Click", null, EventArgs.Empty);

			// The copied text keeps the tab as it is.
			Assert.Equal("foo\tbar", Clipboard.GetText());
		}

		[Fact]
		public void BrowseSetsTheChosenFolder()
		{
			MainWindow w = ui.Show();
			Directory.CreateDirectory(Path.Combine(ui.Dir, "sub"));
			// The path contains sub and .., so after browsing the test expects the box to hold the
			// plain folder.
			ui.Fill(Path.Combine(ui.Dir, "sub", ".."), "", "");

			Ui.Modal(() => Ui.Call(w, "folderBrowseButton_Click", null, EventArgs.Empty));

			Assert.Equal(ui.Dir, Get<ComboBox>("searchPlaceBox").Text);
		}

		[Fact]
		public void VersionDialogShowsNameAndVersionAndClosesOnOk()
		{
			MainWindow w = ui.Show();
			string shown = null;

			Ui.Modal(() => Ui.Call(w, "versionMenuItem_Click", null, EventArgs.Empty), form => {
				shown = form.Text + "|" + Ui.Get<Label>(form, "productNameLabel").Text + "|" + Ui.Get<Label>(form, "versionLabel").Text;
				Ui.Get<Button>(form, "okButton").PerformClick();
			});

			// The expected version is the assembly's informational version.
			string version = ((AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(
				typeof(MainWindow).Assembly, typeof(AssemblyInformationalVersionAttribute))).InformationalVersion;
			Assert.Equal("バージョン情報|CsCgrep|バージョン " + version, shown);
		}

		[Fact]
		public void ExitStopsTheSearchAndSavesTheSettings()
		{
			MainWindow w = ui.Show();
			ui.Write("a.txt", "foo\n");
			ui.Fill(ui.Dir, "foo", "*.txt");
			Get<CheckBox>("regExCheckBox").Checked = true;
			Get<NumericUpDown>("trailingLinesToPrintBox").Value = 7;
			Ui.Call(w, "CallGrep");
			Thread search = Get<Thread>("searchThread");

			// Exiting while a search runs must stop the thread and save the current form values.
			Ui.Call(w, "exitMenuItem_Click", null, EventArgs.Empty);

			Assert.True(search.Join(5000));
			ApplicationSettings loaded = new ApplicationSettings();
			Assert.True(loaded.LoadAppSettings());
			Assert.Equal(ui.Dir, loaded.LastBrowseFolder);
			Assert.Equal(new object[] { "foo" }, loaded.KeywordHistories.ToArray());
			Assert.True(loaded.UseRegularExpressions);
			Assert.Equal(7, loaded.TrailingLinesToPrint);
			// The saved width is the window's width at exit.
			Assert.Equal(w.Width, loaded.WindowWidth);
		}

		[Fact]
		public void LoggedErrorsGoBesideTheProgram()
		{
			File.Delete(Ui.LogFile);
			Log.GetInstance().Error("ログのテスト");
			// The log is read as Shift_JIS and must contain exactly one line.
			string line = File.ReadAllLines(Ui.LogFile, Encoding.GetEncoding("shift_jis")).Single();
			File.Delete(Ui.LogFile);
			// The message follows a prefix that ends in "] ".
			Assert.EndsWith("] ログのテスト", line);
		}
	}
}
