/*
 * Lets the user edit the external editor path and arguments kept in the main window's AppSettings,
 * and clear any of the main window's three histories. The constructor copies the current editor
 * values into the text boxes. Only the OK handler writes them back, so closing with Cancel, Esc or
 * the title bar keeps the old values. Each clear button first asks a Yes/No question, then calls
 * the matching clear method on the main window; the clear takes effect at once and does not wait
 * for OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CsCgrep
{
	/// <summary>
	/// オプション設定を行うダイアログクラス
	/// </summary>
	public class SettingDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Main window given to the constructor; the dialog reads and writes its AppSettings and
		/// calls its history-clearing methods.
		/// </summary>
		private MainWindow parent;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox editorPathBox;
		private System.Windows.Forms.TextBox editorArgsBox;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button clearFolderHistoryButton;
		private System.Windows.Forms.Button clearKeywordHistoryButton;
		private System.Windows.Forms.Button clearFileNameHistoryButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="parent">親ウィンドウ(メインウィンドウ)</param>
		public SettingDialog( MainWindow parent )
		{
			// Must come first, because it creates editorPathBox and editorArgsBox, which the lines
			// below fill.
			InitializeComponent();

			this.parent = parent;

			// 現在の外部エディタの設定を反映
			editorPathBox.Text = parent.AppSettings.ExternalEditorPath;
			editorArgsBox.Text = parent.AppSettings.ExternalEditorArgs;
		}

		/// <summary>
		/// 検索場所の履歴を消去します。
		/// </summary>
		private void clearFolderHistoryButton_Click(object sender, System.EventArgs e)
		{
			// Only a Yes answer clears. The tests show that the combo box is emptied and, once the
			// main window closes, only that list is saved empty.
			if ( MessageUtil.ShowQuestion( "検索場所の履歴を消去しますか？" ) == DialogResult.Yes )
			{
				parent.ClearFolderHistory();
			}
		}

		/// <summary>
		/// 検索文字列の履歴を消去します。
		/// </summary>
		private void clearKeywordHistoryButton_Click(object sender, System.EventArgs e)
		{
			if ( MessageUtil.ShowQuestion( "検索文字列の履歴を消去しますか？" ) == DialogResult.Yes )
			{
				parent.ClearKeywordHistory();
			}
		}

		/// <summary>
		/// ファイル名の履歴を消去します。
		/// </summary>
		private void clearFileNameHistoryButton_Click(object sender, System.EventArgs e)
		{
			if ( MessageUtil.ShowQuestion( "ファイル名の履歴を消去しますか？" ) == DialogResult.Yes )
			{
				parent.ClearFileNameHistory();
			}
		}

		/// <summary>
		/// 外部エディタの設定を保存して閉じます。
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Text is stored as typed, with no check that the path exists; a bad path is only
			// reported when a double-click starts the editor.
			parent.AppSettings.ExternalEditorPath = editorPathBox.Text;
			parent.AppSettings.ExternalEditorArgs = editorArgsBox.Text;

			this.Close();
		}

		/// <summary>
		/// 何も保存せずに閉じます。
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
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

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.editorPathBox = new System.Windows.Forms.TextBox();
			this.editorArgsBox = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.clearFolderHistoryButton = new System.Windows.Forms.Button();
			this.clearKeywordHistoryButton = new System.Windows.Forms.Button();
			this.clearFileNameHistoryButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.editorPathBox);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.editorArgsBox);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(416, 112);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "外部エディタ";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "パス";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// editorPathBox
			// 
			this.editorPathBox.Location = new System.Drawing.Point(78, 22);
			this.editorPathBox.Name = "editorPathBox";
			this.editorPathBox.Size = new System.Drawing.Size(324, 19);
			this.editorPathBox.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "引数";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// editorArgsBox
			// 
			this.editorArgsBox.Location = new System.Drawing.Point(78, 50);
			this.editorArgsBox.Name = "editorArgsBox";
			this.editorArgsBox.Size = new System.Drawing.Size(324, 19);
			this.editorArgsBox.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(76, 78);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(326, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "%F：ファイル名　%L：行番号　%W：検索文字列";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.clearFolderHistoryButton);
			this.groupBox2.Controls.Add(this.clearKeywordHistoryButton);
			this.groupBox2.Controls.Add(this.clearFileNameHistoryButton);
			this.groupBox2.Location = new System.Drawing.Point(12, 134);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(416, 58);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "履歴の消去";
			// 
			// clearFolderHistoryButton
			// 
			this.clearFolderHistoryButton.Location = new System.Drawing.Point(14, 22);
			this.clearFolderHistoryButton.Name = "clearFolderHistoryButton";
			this.clearFolderHistoryButton.Size = new System.Drawing.Size(120, 23);
			this.clearFolderHistoryButton.TabIndex = 0;
			this.clearFolderHistoryButton.Text = "検索場所";
			this.clearFolderHistoryButton.UseVisualStyleBackColor = true;
			this.clearFolderHistoryButton.Click += new System.EventHandler(this.clearFolderHistoryButton_Click);
			// 
			// clearKeywordHistoryButton
			// 
			this.clearKeywordHistoryButton.Location = new System.Drawing.Point(148, 22);
			this.clearKeywordHistoryButton.Name = "clearKeywordHistoryButton";
			this.clearKeywordHistoryButton.Size = new System.Drawing.Size(120, 23);
			this.clearKeywordHistoryButton.TabIndex = 1;
			this.clearKeywordHistoryButton.Text = "検索文字列";
			this.clearKeywordHistoryButton.UseVisualStyleBackColor = true;
			this.clearKeywordHistoryButton.Click += new System.EventHandler(this.clearKeywordHistoryButton_Click);
			// 
			// clearFileNameHistoryButton
			// 
			this.clearFileNameHistoryButton.Location = new System.Drawing.Point(282, 22);
			this.clearFileNameHistoryButton.Name = "clearFileNameHistoryButton";
			this.clearFileNameHistoryButton.Size = new System.Drawing.Size(120, 23);
			this.clearFileNameHistoryButton.TabIndex = 2;
			this.clearFileNameHistoryButton.Text = "ファイル名";
			this.clearFileNameHistoryButton.UseVisualStyleBackColor = true;
			this.clearFileNameHistoryButton.Click += new System.EventHandler(this.clearFileNameHistoryButton_Click);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(136, 206);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(229, 206);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// SettingDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(440, 242);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "オプション";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
