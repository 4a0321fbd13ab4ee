namespace CsCgrep
{
	/// <summary>
	/// 検索結果クラス
	/// 1件の検索した結果をこのクラスにセットし出力する
	/// </summary>
	public class SearchResult
	{
		/// <summary>
		/// A row number of 0 marks a blank separator row; the export writes an empty line for it.
		/// </summary>
		private int rowNumber;
		private bool isMatchLine;
		/// <summary>
		/// String fields start as empty strings, so readers get "" rather than null until a setter
		/// runs.
		/// </summary>
		private string fileName = "";
		private string place = "";
		private string contents = "";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SearchResult()
		{
		}

		/// <summary>
		/// ファイル名プロパティ
		/// </summary>
		public string FileName
		{
			get{return fileName;}
			set{fileName = value;}
		}

		/// <summary>
		/// 場所プロパティ
		/// </summary>
		public string Place
		{
			get{return place;}
			set{place = value;}
		}

		/// <summary>
		/// 行番号プロパティ
		/// </summary>
		public int RowNumber
		{
			get{return rowNumber;}
			set{rowNumber = value;}
		}

		/// <summary>
		/// 内容プロパティ
		/// </summary>
		public string Contents
		{
			get{return contents;}
			set{contents = value;}
		}

		/// <summary>
		/// マッチ行かどうかのプロパティ。
		/// 出力時に色を変えるために使われる。
		/// </summary>
		public bool IsMatchLine
		{
			get{return isMatchLine;}
			set{isMatchLine = value;}
		}

		/// <summary>
		/// 出力プロパティ
		/// </summary>
		public override string ToString()
		{
			// The grid and any string conversion show only Contents, not file name, place or row
			// number.
			return this.Contents;
		}
	}
}
