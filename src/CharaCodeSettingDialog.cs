/*
 * Dialog for choosing the input and output encodings. The constructor checks the radio buttons
 * that match the main window's current AppSettings. OK passes the chosen pair to the main window's
 * menu handlers and then closes; Cancel closes with no change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CsCgrep
{
	/// <summary>
	/// 文字コード設定を行うダイアログクラス
	/// </summary>
	public class CharaCodeSettingDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Main window that supplies the current settings and receives the choice. It must not be
		/// null, because the constructor reads from it straight away.
		/// </summary>
		private MainWindow parent;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton inputSjisButton;
		private System.Windows.Forms.RadioButton inputUtf8Button;
		private System.Windows.Forms.RadioButton inputEucButton;
		private System.Windows.Forms.RadioButton outputSjisButton;
		private System.Windows.Forms.RadioButton outputUtf8Button;
		private System.Windows.Forms.RadioButton outputEucButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		public CharaCodeSettingDialog( MainWindow parent )
		{
			InitializeComponent();

			this.parent = parent;

			// 現在の入力エンコードを反映
			switch( parent.AppSettings.InputEncoding )
			{
				// Values are compared with the Constants names. Any other stored value, including
				// null, selects Shift JIS.
				case Constants.SHIFT_JIS:
					inputSjisButton.Checked = true;
					break;
				case Constants.UTF8:
					inputUtf8Button.Checked = true;
					break;
				case Constants.EUC:
					inputEucButton.Checked = true;
					break;
				default:
					inputSjisButton.Checked = true;
					break;
			}
			// 現在の出力エンコードを反映
			switch( parent.AppSettings.OutputEncoding )
			{
				case Constants.SHIFT_JIS:
					outputSjisButton.Checked = true;
					break;
				case Constants.UTF8:
					outputUtf8Button.Checked = true;
					break;
				case Constants.EUC:
					outputEucButton.Checked = true;
					break;
				default:
					outputSjisButton.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Closing without calling any handler leaves the settings untouched.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The constructor checks one button in each group of three, so the final else in each
		/// group stands for EUC. Input is applied before output, and then the dialog closes.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// 入力文字コード
			if ( inputSjisButton.Checked )
			{
				parent.inputSjisMenuItem_Click( this, new EventArgs() );
			}
			else if ( inputUtf8Button.Checked )
			{
				parent.inputUtf8MenuItem_Click( this, new EventArgs() );
			}
			else
			{
				parent.inputEucMenuItem_Click( this, new EventArgs() );
			}

			// 出力文字コード
			if ( outputSjisButton.Checked )
			{
				parent.outputSjisMenuItem_Click( this, new EventArgs() );
			}
			else if ( outputUtf8Button.Checked )
			{
				parent.outputUtf8MenuItem_Click( this, new EventArgs() );
			}
			else
			{
				parent.outputEucMenuItem_Click( this, new EventArgs() );
			}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CharaCodeSettingDialog));
			this.inputSjisButton = new System.Windows.Forms.RadioButton();
			this.inputUtf8Button = new System.Windows.Forms.RadioButton();
			this.inputEucButton = new System.Windows.Forms.RadioButton();
			this.outputSjisButton = new System.Windows.Forms.RadioButton();
			this.outputUtf8Button = new System.Windows.Forms.RadioButton();
			this.outputEucButton = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// inputSjisButton
			// 
			this.inputSjisButton.AutoSize = true;
			this.inputSjisButton.Location = new System.Drawing.Point(17, 18);
			this.inputSjisButton.Name = "inputSjisButton";
			this.inputSjisButton.Size = new System.Drawing.Size(110, 16);
			this.inputSjisButton.TabIndex = 2;
			this.inputSjisButton.TabStop = true;
			this.inputSjisButton.Text = "日本語(シフトJIS)";
			this.inputSjisButton.UseVisualStyleBackColor = true;
			// 
			// inputUtf8Button
			// 
			this.inputUtf8Button.AutoSize = true;
			this.inputUtf8Button.Location = new System.Drawing.Point(142, 18);
			this.inputUtf8Button.Name = "inputUtf8Button";
			this.inputUtf8Button.Size = new System.Drawing.Size(110, 16);
			this.inputUtf8Button.TabIndex = 3;
			this.inputUtf8Button.TabStop = true;
			this.inputUtf8Button.Text = "Unicode (UTF-8)";
			this.inputUtf8Button.UseVisualStyleBackColor = true;
			// 
			// inputEucButton
			// 
			this.inputEucButton.AutoSize = true;
			this.inputEucButton.Location = new System.Drawing.Point(271, 18);
			this.inputEucButton.Name = "inputEucButton";
			this.inputEucButton.Size = new System.Drawing.Size(90, 16);
			this.inputEucButton.TabIndex = 4;
			this.inputEucButton.TabStop = true;
			this.inputEucButton.Text = "日本語(EUC)";
			this.inputEucButton.UseVisualStyleBackColor = true;
			// 
			// outputSjisButton
			// 
			this.outputSjisButton.AutoSize = true;
			this.outputSjisButton.Location = new System.Drawing.Point(17, 18);
			this.outputSjisButton.Name = "outputSjisButton";
			this.outputSjisButton.Size = new System.Drawing.Size(110, 16);
			this.outputSjisButton.TabIndex = 5;
			this.outputSjisButton.TabStop = true;
			this.outputSjisButton.Text = "日本語(シフトJIS)";
			this.outputSjisButton.UseVisualStyleBackColor = true;
			// 
			// outputUtf8Button
			// 
			this.outputUtf8Button.AutoSize = true;
			this.outputUtf8Button.Location = new System.Drawing.Point(142, 18);
			this.outputUtf8Button.Name = "outputUtf8Button";
			this.outputUtf8Button.Size = new System.Drawing.Size(110, 16);
			this.outputUtf8Button.TabIndex = 6;
			this.outputUtf8Button.TabStop = true;
			this.outputUtf8Button.Text = "Unicode (UTF-8)";
			this.outputUtf8Button.UseVisualStyleBackColor = true;
			// 
			// outputEucButton
			// 
			this.outputEucButton.AutoSize = true;
			this.outputEucButton.Location = new System.Drawing.Point(271, 18);
			this.outputEucButton.Name = "outputEucButton";
			this.outputEucButton.Size = new System.Drawing.Size(90, 16);
			this.outputEucButton.TabIndex = 7;
			this.outputEucButton.TabStop = true;
			this.outputEucButton.Text = "日本語(EUC)";
			this.outputEucButton.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.inputSjisButton);
			this.groupBox1.Controls.Add(this.inputUtf8Button);
			this.groupBox1.Controls.Add(this.inputEucButton);
			this.groupBox1.Location = new System.Drawing.Point(22, 23);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(373, 47);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "入力";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.outputSjisButton);
			this.groupBox2.Controls.Add(this.outputUtf8Button);
			this.groupBox2.Controls.Add(this.outputEucButton);
			this.groupBox2.Location = new System.Drawing.Point(22, 90);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(373, 45);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "出力";
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(116, 162);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 10;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(210, 162);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 11;
			this.cancelButton.Text = "キャンセル";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// CharaCodeSettingDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(416, 198);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "CharaCodeSettingDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "文字コードの設定";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
