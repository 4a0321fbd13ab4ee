/*
 * Shows a dialog where the user picks which fields to write, an optional marker for matching lines
 * and a field separator, then writes the parent window's SearchResults to a chosen text file. The
 * constructor loads the previous choices from parent.AppSettings. The output button checks the
 * input, asks for a file name and calls DoOutput. Only after a successful write does it copy the
 * choices back to AppSettings and close the form. InitializeComponent must run before any control
 * is touched, and parent must be set before RestoreDialogSettings reads it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace CsCgrep
{
	/// <summary>
	/// ファイルへ出力ダイアログクラス
	/// </summary>
	public class OutputDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// 親ウィンドウ(メインウィンドウ)
		/// </summary>
		private MainWindow parent;

		/// <summary>
		/// コンポーネントツリー
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 出力情報：ファイル名
		/// </summary>
		private System.Windows.Forms.CheckBox fileNameCheckBox;

		/// <summary>
		/// 出力情報：場所
		/// </summary>
		private System.Windows.Forms.CheckBox placeCheckBox;

		/// <summary>
		/// 出力情報：行番号
		/// </summary>
		private System.Windows.Forms.CheckBox lineNumberCheckBox;

		/// <summary>
		/// 出力情報：内容
		/// </summary>
		private System.Windows.Forms.CheckBox contentsCheckBox;

		/// <summary>
		/// 出力情報：グループボックス
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;

		/// <summary>
		/// タブラジオボタン
		/// </summary>
		private System.Windows.Forms.RadioButton tabRadioButton;

		/// <summary>
		/// スペースラジオボタン
		/// </summary>
		private System.Windows.Forms.RadioButton spaceRadioButton;

		/// <summary>
		/// カンマラジオボタン
		/// </summary>
		private System.Windows.Forms.RadioButton commaRadioButton;

		/// <summary>
		/// 任意文字列ラジオボタン
		/// </summary>
		private System.Windows.Forms.RadioButton anyRadioButton;

		/// <summary>
		/// 区切り文字：グループボックス
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox2;

		/// <summary>
		/// 任意文字列テキストボックス
		/// </summary>
		private System.Windows.Forms.TextBox anyTextBox;

		/// <summary>
		/// タブ個数コンボボックス
		/// </summary>
		private System.Windows.Forms.ComboBox tabNumBox;

		/// <summary>
		/// ラベル
		/// </summary>
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// ラベル
		/// </summary>
		private System.Windows.Forms.Label label1;
		
		/// <summary>
		/// スペース個数コンボボックス
		/// </summary>
		private System.Windows.Forms.ComboBox spaceNumBox;

		/// <summary>
		/// 出力ボタン
		/// </summary>
		private System.Windows.Forms.Button outputButton;
		
		/// <summary>
		/// キャンセルボタン
		/// </summary>
		private System.Windows.Forms.Button cancelButton;

		/// <summary>
		/// マーカー出力チェックボックス
		/// </summary>
		private System.Windows.Forms.CheckBox markerCheckBox;

		/// <summary>
		/// マーカー入力テキストボックス
		/// </summary>
		private System.Windows.Forms.TextBox markerTextBox;

		/// <summary>
		/// ラベル
		/// </summary>
		private System.Windows.Forms.Label label3;

		/// <summary>
		/// ラベル
		/// </summary>
		private System.Windows.Forms.Label label4;

		// --- 自動生成フィールドここまで---

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="parent">親ウィンドウ(メインウィンドウ)</param>
		public OutputDialog(MainWindow parent)
		{
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();

			// This must come before RestoreDialogSettings, which reads parent.AppSettings and
			// would throw a NullReferenceException while parent is still null.
			this.parent = parent;

			// 設定を復元
			RestoreDialogSettings();
		}

		/// <summary>
		/// 設定を復元する処理
		/// 前回終了時に保存した設定値を画面に復元する
		/// </summary>
		private void RestoreDialogSettings() 
		{
			fileNameCheckBox.Checked = parent.AppSettings.FileNameChecked;
			placeCheckBox.Checked = parent.AppSettings.PlaceChecked;
			lineNumberCheckBox.Checked = parent.AppSettings.LineNumberChecked;
			contentsCheckBox.Checked = parent.AppSettings.ContentsChecked;
			markerCheckBox.Checked = parent.AppSettings.MarkerChecked;

			// The four radio buttons share groupBox2, so setting one to true unchecks the others.
			// If several stored values are true, the last one wins; if all are false, none stays
			// checked and DoOutput writes no separator.
			spaceRadioButton.Checked = parent.AppSettings.SpaceRadioChecked;
			tabRadioButton.Checked = parent.AppSettings.TabRadioChecked;
			commaRadioButton.Checked = parent.AppSettings.CommaRadioChecked;
			anyRadioButton.Checked = parent.AppSettings.AnyRadioChecked;

			markerTextBox.Text = parent.AppSettings.MarkerText;
			// Assigning Text keeps any stored string, even one outside the 1–4 list items; it is
			// checked later with int.Parse.
			spaceNumBox.Text = parent.AppSettings.SpaceNum;
			tabNumBox.Text = parent.AppSettings.TabNum;
			anyTextBox.Text = parent.AppSettings.AnyText;
		}

		/// <summary>
		/// 設定を保存する処理
		/// 実行終了時に設定値を保存する
		/// </summary>
		private void SaveDialogSettings() 
		{
			// This mirrors RestoreDialogSettings field for field, so a setting added to one method
			// must also be added to the other.
			parent.AppSettings.FileNameChecked = fileNameCheckBox.Checked;
			parent.AppSettings.PlaceChecked = placeCheckBox.Checked;
			parent.AppSettings.LineNumberChecked = lineNumberCheckBox.Checked;
			parent.AppSettings.ContentsChecked = contentsCheckBox.Checked;
			parent.AppSettings.MarkerChecked = markerCheckBox.Checked;

			parent.AppSettings.SpaceRadioChecked = spaceRadioButton.Checked;
			parent.AppSettings.TabRadioChecked = tabRadioButton.Checked;
			parent.AppSettings.CommaRadioChecked = commaRadioButton.Checked;
			parent.AppSettings.AnyRadioChecked = anyRadioButton.Checked;

			parent.AppSettings.MarkerText = markerTextBox.Text;
			parent.AppSettings.SpaceNum = spaceNumBox.Text;
			parent.AppSettings.TabNum = tabNumBox.Text;
			parent.AppSettings.AnyText = anyTextBox.Text;
		}

		/// <summary>
		/// 出力ボタンが押された場合の処理
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">イベントパラメータ</param>
		private void outputButton_Click(object sender, System.EventArgs e)
		{
			// 検索対象チェック
			if (!fileNameCheckBox.Checked 
				&& !placeCheckBox.Checked
				&& !lineNumberCheckBox.Checked
				&& !contentsCheckBox.Checked) {
				// The marker alone is not enough; at least one of the four data fields must be
				// chosen.
				MessageUtil.ShowAlert("出力項目を選択してください。");
				return;
			}

			// 区切り文字がスペースの場合
			if (spaceRadioButton.Checked) {
				// 右の個数が数値の場合
				try {
					// A number too large for int throws OverflowException and gets the same alert.
					int.Parse(spaceNumBox.Text);
				} catch (Exception fe) when (fe is FormatException || fe is OverflowException) {
					MessageUtil.ShowAlert("スペースの個数は数値で入力してください。");
					return;
				}
			}

			// 区切り文字がタブの場合
			if (tabRadioButton.Checked) {
				// 右の個数が数値の場合
				try {
					int.Parse(tabNumBox.Text);
				} catch (Exception fe) when (fe is FormatException || fe is OverflowException) {
					MessageUtil.ShowAlert("タブの個数は数値で入力してください。");
					return;
				}
			}

			// 区切り文字が任意文字列の場合
			if (anyRadioButton.Checked && anyTextBox.Text.Trim() == "") {
				// Because of Trim, whitespace-only text such as "  " is rejected. Accepted text is
				// used untrimmed, so " | " writes its spaces too.
				MessageUtil.ShowAlert("任意文字列を入力したください。");
				return;
			}

			// 保存ダイアログを表示し出力ファイル名を取得する
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Title = "名前を付けて保存";
			saveFileDialog.InitialDirectory = @"C:\";
			saveFileDialog.FileName = "";
			saveFileDialog.Filter = "テキスト ファイル|*.txt;*.log|すべてのファイル|*.*";
			// FilterIndex is one-based, so 1 selects the text-file filter.
			saveFileDialog.FilterIndex = 1;

			// 名前を付けて保存ボタンが押されたの場合
			if(saveFileDialog.ShowDialog() == DialogResult.OK) {
				// ファイルへ出力
				bool written = this.DoOutput(saveFileDialog.FileName);
				// Settings are saved only after a successful save dialog and write, so Cancel or a
				// failed write leaves the stored settings unchanged.
				saveFileDialog.Dispose();
				// DoOutput has already shown its own alert, so this returns quietly and leaves the
				// dialog open for another try.
				if (!written) {
					return;
				}

				MessageUtil.ShowInfo("検索結果をファイルへ出力しました。");

				// 入力状態を保存
				SaveDialogSettings();

				this.Close();
			}
			// キャンセルボタンが押された場合は何もしない
			else {
				saveFileDialog.Dispose();
			}
		}

		/// <summary>
		/// ファイルへ出力する処理
		/// </summary>
		/// <param name="fileName">出力ファイル名</param>
		/// <returns>書き込めた場合は true</returns>
		private bool DoOutput(String fileName)
		{
			// マーカー用文字列を作成
			StringBuilder sb = new StringBuilder();
			// The pad is the marker's byte count plus one, to match the marker and trailing space
			// written on matching lines. For a marker of one-byte characters such as "=>", that
			// gives 3 spaces, the width of "=> ".
			if (markerCheckBox.Checked) {
				// マーカー文字列のバイト数を取得
				int numByte = Encoding.GetEncoding(Constants.SHIFT_JIS).GetByteCount(markerTextBox.Text);
				// マーカー文字列と同じ長さの半角スペースをセットしておく
				for (int i = 0; i < numByte + 1; i++) {
					sb.Append(" ");
				}
			}

			// セパレータ作成
			StringBuilder separatorSb = new StringBuilder();
			if (spaceRadioButton.Checked) {
				// This is already validated, so int.Parse cannot throw here. "3" gives three
				// spaces; a negative value such as "-2" ends the loop at once and gives an empty
				// separator.
				for (int i = 0; i < int.Parse(spaceNumBox.Text); i++) {
					separatorSb.Append(" ");
				}
			} else if (tabRadioButton.Checked) {
				for (int i = 0; i < int.Parse(tabNumBox.Text); i++) {
					separatorSb.Append("\t");
				}
			} else if (commaRadioButton.Checked) {
				// Comma and any-text separators ignore the two count boxes.
				separatorSb.Append(",");
			} else if (anyRadioButton.Checked) {
				separatorSb.Append(anyTextBox.Text);
			}


			// 出力ファイルストリーム
			StreamWriter fos = null;

			try {
				// Passing false overwrites an existing file. If the constructor throws, fos stays
				// null, and the finally block skips Close.
				fos = new StreamWriter(fileName, false, Encoding.GetEncoding(parent.AppSettings.OutputEncoding));
				// データグリッドの内容を取得する
				foreach (SearchResult r in parent.SearchResults) {
					// 行番号が0の行はブランク
					if (r.RowNumber == 0) {
						// Rows with row number 0 become empty lines with no marker and no fields.
						fos.WriteLine();
						continue;
					}

					// The marker column depends only on markerCheckBox and is written before the
					// data fields.
					if (markerCheckBox.Checked) {
						// マッチ行の場合はマーカーを行頭に書く
						if (r.IsMatchLine) {
							fos.Write(markerTextBox.Text + " ");
						}
							// 非マッチ行の場合はスペースを書く
						else {
							fos.Write(sb.ToString());
						}
					}

					// ファイル名出力
					if (fileNameCheckBox.Checked) {
						// Each chosen field writes the separator when a later chosen field follows
						// it, or ends the line otherwise, so every record gets exactly one line
						// end. For example, with only file name and contents chosen: "a.c", then
						// the separator, then the contents, then a newline.
						fos.Write(r.FileName);

						// 場所か行番号か内容のどれかを出力する場合
						if (placeCheckBox.Checked || lineNumberCheckBox.Checked || contentsCheckBox.Checked) {
							fos.Write(separatorSb.ToString());
						}
						// 行末に改行
						else {
							fos.WriteLine();
						}
					}
					// 場所出力
					if (placeCheckBox.Checked) {
						fos.Write(r.Place);

						// 行番号か内容のどちらかを出力する場合
						if (lineNumberCheckBox.Checked || contentsCheckBox.Checked) {
							fos.Write(separatorSb.ToString());
						} 
						// 行末に改行
						else {
							fos.WriteLine();
						}
					}
					// 行番号出力
					if (lineNumberCheckBox.Checked) {
						// Zero rows were already handled above, so only a negative row number
						// reaches the else branch, which writes nothing.
						if (r.RowNumber > 0) {
							fos.Write(r.RowNumber.ToString());
						} else {
							fos.Write("");
						}

						// 内容を出力する場合
						if (contentsCheckBox.Checked) {
							fos.Write(separatorSb.ToString());
						} 
						// 行末に改行
						else {
							fos.WriteLine();
						}
					}
					// 内容出力
					if (contentsCheckBox.Checked) {
						// Contents is always the last field, so it ends the line itself and needs
						// no separator check.
						fos.WriteLine(r.Contents);
					}
				}
				// Closing here raises a write error held in the buffer, such as a full disk, inside
				// the try; the Close in finally then does nothing.
				fos.Close();
			} catch (Exception ioe) when (ioe is IOException || ioe is UnauthorizedAccessException) {
				// The error is reported and false is returned, so the caller shows no success
				// message.
				MessageUtil.ShowAlert("ファイルの書き込み中にエラーが発生しました。");
				// The finally block still runs after this return, so the writer gets closed.
				return false;
			} finally {
				if (fos != null) {
					// After a failed write Close tries the rest of the buffer again; that error
					// was reported above.
					try {
						// After a successful close earlier in the method, this second Close does
						// nothing.
						fos.Close();
					} catch (IOException) {
					}
				}
			}
			// This is reached only when no IOException or UnauthorizedAccessException was caught.
			return true;
		}

		/// <summary>
		/// キャンセルボタンが押された場合の処理
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">イベントパラメータ</param>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			// Closing here skips SaveDialogSettings, so the stored choices stay as they were.
			this.Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is true, this is an explicit Dispose call, so the designer's
			// components container is released along with the form.
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputDialog));
			this.fileNameCheckBox = new System.Windows.Forms.CheckBox();
			this.placeCheckBox = new System.Windows.Forms.CheckBox();
			this.lineNumberCheckBox = new System.Windows.Forms.CheckBox();
			this.contentsCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.markerTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.markerCheckBox = new System.Windows.Forms.CheckBox();
			this.tabRadioButton = new System.Windows.Forms.RadioButton();
			this.spaceRadioButton = new System.Windows.Forms.RadioButton();
			this.commaRadioButton = new System.Windows.Forms.RadioButton();
			this.anyRadioButton = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.anyTextBox = new System.Windows.Forms.TextBox();
			this.tabNumBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.spaceNumBox = new System.Windows.Forms.ComboBox();
			this.outputButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// fileNameCheckBox
			// 
			this.fileNameCheckBox.AutoSize = true;
			this.fileNameCheckBox.Checked = true;
			this.fileNameCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.fileNameCheckBox.Location = new System.Drawing.Point(16, 22);
			this.fileNameCheckBox.Name = "fileNameCheckBox";
			this.fileNameCheckBox.Size = new System.Drawing.Size(70, 16);
			this.fileNameCheckBox.TabIndex = 0;
			this.fileNameCheckBox.Text = "ファイル名";
			this.fileNameCheckBox.UseVisualStyleBackColor = true;
			// 
			// placeCheckBox
			// 
			this.placeCheckBox.AutoSize = true;
			this.placeCheckBox.Location = new System.Drawing.Point(103, 22);
			this.placeCheckBox.Name = "placeCheckBox";
			this.placeCheckBox.Size = new System.Drawing.Size(48, 16);
			this.placeCheckBox.TabIndex = 1;
			this.placeCheckBox.Text = "場所";
			this.placeCheckBox.UseVisualStyleBackColor = true;
			// 
			// lineNumberCheckBox
			// 
			this.lineNumberCheckBox.AutoSize = true;
			this.lineNumberCheckBox.Checked = true;
			this.lineNumberCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.lineNumberCheckBox.Location = new System.Drawing.Point(185, 22);
			this.lineNumberCheckBox.Name = "lineNumberCheckBox";
			this.lineNumberCheckBox.Size = new System.Drawing.Size(60, 16);
			this.lineNumberCheckBox.TabIndex = 2;
			this.lineNumberCheckBox.Text = "行番号";
			this.lineNumberCheckBox.UseVisualStyleBackColor = true;
			// 
			// contentsCheckBox
			// 
			this.contentsCheckBox.AutoSize = true;
			this.contentsCheckBox.Checked = true;
			this.contentsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.contentsCheckBox.Location = new System.Drawing.Point(274, 22);
			this.contentsCheckBox.Name = "contentsCheckBox";
			this.contentsCheckBox.Size = new System.Drawing.Size(48, 16);
			this.contentsCheckBox.TabIndex = 3;
			this.contentsCheckBox.Text = "内容";
			this.contentsCheckBox.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.markerTextBox);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.markerCheckBox);
			this.groupBox1.Controls.Add(this.contentsCheckBox);
			this.groupBox1.Controls.Add(this.lineNumberCheckBox);
			this.groupBox1.Controls.Add(this.placeCheckBox);
			this.groupBox1.Controls.Add(this.fileNameCheckBox);
			this.groupBox1.Location = new System.Drawing.Point(22, 22);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(338, 111);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "出力項目";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(204, 84);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(108, 12);
			this.label4.TabIndex = 7;
			this.label4.Text = "(行頭に表示されます)";
			// 
			// markerTextBox
			// 
			this.markerTextBox.Location = new System.Drawing.Point(121, 81);
			this.markerTextBox.MaxLength = 20;
			this.markerTextBox.Name = "markerTextBox";
			this.markerTextBox.Size = new System.Drawing.Size(77, 19);
			this.markerTextBox.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(32, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(79, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "マーカー文字列";
			// 
			// markerCheckBox
			// 
			this.markerCheckBox.AutoSize = true;
			this.markerCheckBox.Checked = true;
			this.markerCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.markerCheckBox.Location = new System.Drawing.Point(16, 55);
			this.markerCheckBox.Name = "markerCheckBox";
			this.markerCheckBox.Size = new System.Drawing.Size(127, 16);
			this.markerCheckBox.TabIndex = 4;
			this.markerCheckBox.Text = "マッチした行のマーカー";
			this.markerCheckBox.UseVisualStyleBackColor = true;
			// 
			// tabRadioButton
			// 
			this.tabRadioButton.AutoSize = true;
			this.tabRadioButton.Location = new System.Drawing.Point(13, 49);
			this.tabRadioButton.Name = "tabRadioButton";
			this.tabRadioButton.Size = new System.Drawing.Size(40, 16);
			this.tabRadioButton.TabIndex = 5;
			this.tabRadioButton.Text = "タブ";
			this.tabRadioButton.UseVisualStyleBackColor = true;
			// 
			// spaceRadioButton
			// 
			this.spaceRadioButton.AutoSize = true;
			this.spaceRadioButton.Checked = true;
			this.spaceRadioButton.Location = new System.Drawing.Point(13, 19);
			this.spaceRadioButton.Name = "spaceRadioButton";
			this.spaceRadioButton.Size = new System.Drawing.Size(61, 16);
			this.spaceRadioButton.TabIndex = 6;
			this.spaceRadioButton.TabStop = true;
			this.spaceRadioButton.Text = "スペース";
			this.spaceRadioButton.UseVisualStyleBackColor = true;
			// 
			// commaRadioButton
			// 
			this.commaRadioButton.AutoSize = true;
			this.commaRadioButton.Location = new System.Drawing.Point(13, 81);
			this.commaRadioButton.Name = "commaRadioButton";
			this.commaRadioButton.Size = new System.Drawing.Size(50, 16);
			this.commaRadioButton.TabIndex = 7;
			this.commaRadioButton.Text = "カンマ";
			this.commaRadioButton.UseVisualStyleBackColor = true;
			// 
			// anyRadioButton
			// 
			this.anyRadioButton.AutoSize = true;
			this.anyRadioButton.Location = new System.Drawing.Point(13, 115);
			this.anyRadioButton.Name = "anyRadioButton";
			this.anyRadioButton.Size = new System.Drawing.Size(83, 16);
			this.anyRadioButton.TabIndex = 8;
			this.anyRadioButton.Text = "任意文字列";
			this.anyRadioButton.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.anyTextBox);
			this.groupBox2.Controls.Add(this.tabNumBox);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.spaceNumBox);
			this.groupBox2.Controls.Add(this.anyRadioButton);
			this.groupBox2.Controls.Add(this.commaRadioButton);
			this.groupBox2.Controls.Add(this.spaceRadioButton);
			this.groupBox2.Controls.Add(this.tabRadioButton);
			this.groupBox2.Location = new System.Drawing.Point(22, 153);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(338, 146);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "区切り文字";
			// 
			// anyTextBox
			// 
			this.anyTextBox.Location = new System.Drawing.Point(100, 112);
			this.anyTextBox.Name = "anyTextBox";
			this.anyTextBox.Size = new System.Drawing.Size(98, 19);
			this.anyTextBox.TabIndex = 12;
			// 
			// tabNumBox
			// 
			this.tabNumBox.FormattingEnabled = true;
			this.tabNumBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
			this.tabNumBox.Location = new System.Drawing.Point(100, 45);
			this.tabNumBox.Name = "tabNumBox";
			this.tabNumBox.Size = new System.Drawing.Size(48, 20);
			this.tabNumBox.TabIndex = 11;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(152, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(17, 12);
			this.label2.TabIndex = 10;
			this.label2.Text = "個";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(152, 49);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 12);
			this.label1.TabIndex = 10;
			this.label1.Text = "個";
			// 
			// spaceNumBox
			// 
			this.spaceNumBox.FormattingEnabled = true;
			this.spaceNumBox.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
			this.spaceNumBox.Location = new System.Drawing.Point(100, 19);
			this.spaceNumBox.Name = "spaceNumBox";
			this.spaceNumBox.Size = new System.Drawing.Size(48, 20);
			this.spaceNumBox.TabIndex = 9;
			// 
			// outputButton
			// 
			this.outputButton.Location = new System.Drawing.Point(63, 311);
			this.outputButton.Name = "outputButton";
			this.outputButton.Size = new System.Drawing.Size(168, 23);
			this.outputButton.TabIndex = 13;
			this.outputButton.Text = "検索結果をファイルに出力...";
			this.outputButton.UseVisualStyleBackColor = true;
			this.outputButton.Click += new System.EventHandler(this.outputButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(249, 311);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 14;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// OutputDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(387, 346);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.outputButton);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "OutputDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ファイルに出力";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
