using System.Drawing;
using System.Windows.Forms;

namespace CsCgrep
{
	/// <summary>
	/// 独自DataGridTextBoxColumnクラス
	/// 行ごとに背景色を塗るため
	/// </summary>
	public class MyDataGridTextBoxColumn : DataGridTextBoxColumn
	{
		/// <summary>
		/// メインウィンドウ参照
		/// </summary>
		private MainWindow mainWindow;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="mainWindow">メインウィンドウ</param>
		public MyDataGridTextBoxColumn(MainWindow mainWindow) : base()
		{
			this.mainWindow = mainWindow;
		}

		// １行ごとに背景色、文字色を変更する
		protected override void Paint(
			Graphics g, 
			Rectangle bounds, 
			CurrencyManager source, 
			int rowNum, 
			Brush backBrush, 
			Brush foreBrush, 
			bool alignToRight) 
		{
            if (mainWindow.SearchResults != null) {
				// Assumes grid rows map one to one, by index, onto SearchResults; a shorter list
				// would throw here while painting.
				SearchResult searchResult = (SearchResult) mainWindow.SearchResults[rowNum]; 

				// Only match lines are recoloured; all other rows keep the brushes the grid passed
				// in.
				if (searchResult != null && searchResult.IsMatchLine) {
					// The system's shared brushes are used, so a cell paint makes no brush that
					// would need disposing.
					foreBrush = Brushes.Red;
					backBrush = Brushes.LightGoldenrodYellow;
				}
			}

			// 元の動作はそのまま
			base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
		}
	}
}
