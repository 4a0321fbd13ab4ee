using System.Windows.Forms;

namespace CsCgrep
{
	/// <summary>
	/// メッセージダイアログ表示ユーティリティクラス
	/// </summary>
	public class MessageUtil
	{
		public MessageUtil()
		{
		}

		/// <summary>
		/// 警告ダイアログを表示
		/// </summary>
		/// <param name="message">メッセージ</param>
		public static void ShowAlert(string message)
		{
			// All dialogs share the fixed caption "CsCgrep"; ShowAlert uses the exclamation icon
			// and only an OK button.
			MessageBox.Show(message, "CsCgrep", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// 情報ダイアログ表示
		/// </summary>
		/// <param name="message">メッセージ</param>
		public static void ShowInfo(string message)
		{
			MessageBox.Show(message, "CsCgrep", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// 質問ダイアログ表示
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <returns>押されたボタンのコード</returns>
		public static DialogResult ShowQuestion(string message)
		{
			// Callers must compare the result against DialogResult.Yes or DialogResult.No, since
			// only those two buttons are offered.
			return MessageBox.Show(message, "CsCgrep", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}	
	}
}
