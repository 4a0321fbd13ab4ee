using System.Windows.Forms;

namespace CsCgrep
{
	/// <summary>
	/// フォルダ選択ダイアログを表示するクラス
	/// </summary>
	public class FolderBrowserLauncher
	{
		/// <summary>
		/// 指定したウィンドウを親としてフォルダ選択ダイアログを表示します。
		/// </summary>
		/// <param name="dialog">フォルダ選択ダイアログ</param>
		/// <param name="owner">親ウィンドウ</param>
		/// <returns>押されたボタンのコード</returns>
		public static DialogResult ShowFolderBrowser( FolderBrowserDialog dialog, IWin32Window owner )
		{
			return dialog.ShowDialog( owner );
		}
	}
}
