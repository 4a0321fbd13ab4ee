/*
 * Searches one text file line by line and returns its matching lines, plus lines around them, as a
 * flat list of SearchResult rows. Empty rows separate blocks that are not adjacent. Grep drives
 * the loop: a short buffer of preceding lines and a count of remaining trailing lines decide what
 * else is output. Every output row updates lastPrintedLineNum, so no line is emitted twice. The
 * options must be set through the properties before Grep is called, and firstOutput carries over
 * from one call to the next on the same instance.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace CsCgrep
{
	/// <summary>
	/// 検索を行うクラス。ファイルを開いて1行ずつ調べる。
	/// </summary>
	public class Cgrep
	{
		// 大文字小文字を区別しないか
		private bool ignoreCase = true;

		// マッチした行の前に表示する行数
		private int leadingLinesToPrint = 2;
		// マッチした行の後ろに表示する行数
		private int trailingLinesToPrint = 2;

		// 正規表現を使用するか
		private bool isRegularExpression;

		// 検索結果アイテムの間に挿入する空白行の数
		private int blankLinesBetweenBlocks = 1;

		// 最後に出力した行の行番号（1始まり）
		private int lastPrintedLineNum;

		// 最初の有効な行を出力する前か
		private bool firstOutput = true;

		// ファイルのエンコード
		private string fileEncoding = Constants.SHIFT_JIS;

		public Cgrep()
		{
		}

		/// <summary>
		/// 引数に指定したファイルの中から1行ずつ、引数に指定した検索文字列と
		/// マッチする行を探します。
		/// </summary>
		/// <param name="fileName">検索対象となるファイルを絶対パスで指定</param>
		/// <param name="pattern">検索文字列</param>
		public ArrayList Grep( string fileName, string pattern )
		{
			ArrayList result = new ArrayList();
			// Holds up to LeadingLinesToPrint of the lines before the current one. It is filled
			// after each line is handled, so at a match it never contains the matching line
			// itself.
			ArrayList leadingContext = new ArrayList();

			int lineNum = 0;
			int trailingContext = 0;    // マッチした行の後ろに残っている表示行数を記録
			// firstOutput is not reset here, so the first block of each later file always gets a
			// separator, because lastPrintedLineNum is still 0 there.
			lastPrintedLineNum = 0;     // ファイルの先頭から1行も出力してない

			StreamReader sr = null;
			string line = null;
			try
			{
				sr = new StreamReader( fileName, Encoding.GetEncoding( fileEncoding ) );
				while ( ( line = sr.ReadLine() ) != null )
				{
					lineNum++;

					// 検索文字列のマッチ
					if ( MatchesSearchPattern( pattern, line ) )
					{
						// With line 5 printed last and two buffered lines, a match at 9 starts its
						// block at 7 and gets blank rows first. A match at 8 starts at 6, right
						// after line 5, and continues the earlier block.
						if ( firstOutput )
						{
							firstOutput = false;
						}
						else if ( lastPrintedLineNum == 0 || ( ( lineNum - leadingContext.Count ) > lastPrintedLineNum + 1 ) )
						{
							// マッチした行＆前の行群の先頭が、
							// 直前に表示された行と離れている場合は
							// 空白行で区切る
							InsertBlankLines( ref result );
						}

						// マッチした行より前の行を先に出力する
						if ( trailingContext == 0 )
						{
							// While trailing lines are still running, the line just before this
							// match has already been output and the block is unbroken, so the
							// buffer is skipped.
							PrintLeadingContext( pattern, fileName, lineNum, leadingContext,
								ref result );
						}

						// マッチした行を出力する
						PrintMatchLine( fileName, lineNum, line, ref result );

						if ( trailingLinesToPrint > 0 )
						{
							// 検索文字列を含む行が出てきたら、また後ろの行数分だけ
							// 表示できるようにする
							trailingContext = trailingLinesToPrint;
						}
					}
					else if ( trailingContext > 0 )
					{
						// マッチした行ではないが後に続く行なので出力
						PrintLine( fileName, lineNum, line, ref result );
						trailingContext--;		// 連続して出すべき行数を減らす
					}

					// 出力の結果を受けて、この行を前の行群に含める
					PushIntoLeadingContext( line, ref leadingContext );
				}
			}
			catch ( ThreadAbortException e )
			{
				// ThreadAbortException is handled before the general handler, so an aborted search
				// is logged but shows no alert.
				Log log = Log.GetInstance();
				log.Error( "ThreadAbortException occured in Cgrep.Grep()" );
				log.Error( e.Message );
				if ( e.InnerException != null )
				{
					log.Error( e.InnerException.Message );
				}
				log.Error( e.StackTrace );
			}
			catch ( Exception e )
			{
				Log log = Log.GetInstance();
				log.Error( e.Message );
				if ( e.InnerException != null )
				{
					log.Error( e.InnerException.Message );
				}
				log.Error( e.StackTrace );

				MessageUtil.ShowAlert( "ファイルの読み込み中にエラーが発生しました。" );
			}
			finally
			{
				if ( sr != null )
					sr.Close();
			}

			return result;
		}

		// マッチしたか
		private bool MatchesSearchPattern( string pattern, string line )
		{
			// 正規表現を使用する
			if ( isRegularExpression )
			{
				// 大文字小文字の区別
				Regex r = null;
				// A new Regex is built for each line tested. An invalid pattern throws
				// ArgumentException here, which ends the file's search through Grep's general
				// handler with an alert.
				if ( IgnoreCase )
				{
					r = new Regex( pattern, RegexOptions.IgnoreCase );
				}
				else
				{
					r = new Regex( pattern );
				}

				return r.IsMatch( line );
			}
			else // 文字列検索
			{
				// 大文字小文字の区別
				if ( IgnoreCase )
				{
					// toUpperして比較
					if ( line.ToUpper().IndexOf( pattern.ToUpper() ) != -1 )
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					// Plain substring test. The ignore-case branch above uppercases both sides
					// first, so "abc" finds "xABCx". An empty pattern matches every line in either
					// branch, because IndexOf returns 0 for an empty string.
					if ( line.IndexOf( pattern ) != -1 )
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
		}

		// 検索結果アイテムの間に空白行を挿入する
		// blankLinesBetweenBlocksの数だけ空のSearchResultアイテムを挿入する
		private void InsertBlankLines( ref ArrayList result )
		{
			// Adds blankLinesBetweenBlocks rows with no file, line number or content set; zero or
			// a negative value adds none.
			for ( int i = 0; i < blankLinesBetweenBlocks; i++ )
			{
				SearchResult outputRow = new SearchResult();
				result.Add( outputRow );
			}
		}

		// 該当行を出力
		private void PrintLine( string fileName, int lineNum, string line, ref ArrayList result )
		{
			// Records a context row. FileName gets only the file's name and Place its directory,
			// both taken from the path passed to Grep.
			SearchResult outputRow = new SearchResult();

			FileInfo fileInfo = new FileInfo( fileName );
			outputRow.FileName = fileInfo.Name;
			outputRow.Place = fileInfo.DirectoryName;
			outputRow.RowNumber = lineNum;
			outputRow.Contents = line;
			result.Add( outputRow );

			// 出力した行を覚えておく
			lastPrintedLineNum = lineNum;
		}

		// マッチした行を出力
		private void PrintMatchLine( string fileName, int lineNum, string line, ref ArrayList result )
		{
			// Same row as PrintLine but with IsMatchLine set. Both methods update
			// lastPrintedLineNum, which the separator test and PrintLeadingContext depend on.
			SearchResult outputRow = new SearchResult();

			FileInfo fileInfo = new FileInfo( fileName );
			outputRow.FileName = fileInfo.Name;
			outputRow.Place = fileInfo.DirectoryName;
			outputRow.RowNumber = lineNum;
			outputRow.Contents = line;
			outputRow.IsMatchLine = true;
			result.Add( outputRow );

			// 出力した行を覚えておく
			lastPrintedLineNum = lineNum;
		}

		// 出力用にマッチ行の前を覚える。
		private void PushIntoLeadingContext( string line, ref ArrayList leadingContext )
		{
			// 前ラインはなし
			if ( LeadingLinesToPrint == 0 )
			{
				return;
			}

			if ( leadingContext.Count >= LeadingLinesToPrint )
			{
				// 今読んだ分をpushしようとしているので、
				// 一番古い行を捨てる
				leadingContext.RemoveAt( 0 );
			}

			leadingContext.Add( line );
		}

		// マッチした行より前の行を出力する
		private void PrintLeadingContext( string pattern, string fileName, int currentLineNum,
			ArrayList leadingContext, ref ArrayList result )
		{
			int contextLineNum = currentLineNum - leadingContext.Count;
			foreach ( string contextLine in leadingContext )
			{
				// まだ出力していない行だけを出力する（前の行がマッチしているかも知れないので判定する）
				if ( contextLineNum > lastPrintedLineNum )
				{
					if ( MatchesSearchPattern( pattern, contextLine ) )
					{
						PrintMatchLine( fileName, contextLineNum, contextLine, ref result );
					}
					else
					{
						PrintLine( fileName, contextLineNum, contextLine, ref result );
					}
				}
				contextLineNum++;
			}
		}

		#region プロパティ

		public bool IgnoreCase
		{
			get { return ignoreCase; }
			set { ignoreCase = value; }
		}

		public int LeadingLinesToPrint
		{
			get { return leadingLinesToPrint; }
			set { leadingLinesToPrint = value; }
		}

		public int TrailingLinesToPrint
		{
			get { return trailingLinesToPrint; }
			set { trailingLinesToPrint = value; }
		}

		public bool IsRegularExpression
		{
			get { return isRegularExpression; }
			set { isRegularExpression = value; }
		}

		public int BlankLinesBetweenBlocks
		{
			get { return blankLinesBetweenBlocks; }
			set { blankLinesBetweenBlocks = value; }
		}

		public string FileEncoding
		{
			get { return fileEncoding; }
			set { fileEncoding = value; }
		}
		#endregion
	}
}
