/*
 * Collects the paths of files that match a wildcard pattern into a list owned by the caller,
 * either from one folder or from a whole tree. Each folder visited is shown in the main window's
 * status bar. A folder that cannot be read is logged and skipped, and the search goes on.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace CsCgrep
{
	/// <summary>
	/// ファイルを検索するクラスです。
	/// </summary>
	public class FileRetriever
	{
		private MainWindow mainWindow;

		public FileRetriever( MainWindow mainWindow )
		{
			this.mainWindow = mainWindow;
		}

		public void GetAllFilesInDirectory( string folder, string searchPattern, ref ArrayList files )
		{
			// ステータスバーに進捗状況を表示する
			mainWindow.SetStatusBarText( "検索中...  " + folder );

			// 指定フォルダの中にあるファイルを全て取得
			try
			{
				string[] filesInFolder = Directory.GetFiles( folder, searchPattern );

				// ファイル検索条件で抽出
				files.AddRange( filesInFolder );
			}
			catch ( Exception e )
			{
				Log log = Log.GetInstance();
				log.Error( e.Message );
			}
		}

		public void GetAllFilesRecursive( string folder, string searchPattern, ref ArrayList files )
		{
			// ステータスバーに進捗状況を表示する
			mainWindow.SetStatusBarText( "検索中...  " + folder );

			// このディレクトリに対して実行し、
			// サブディレクトリがあれば再帰呼び出しを行う
			try
			{
				string[] filesInFolder = Directory.GetFiles( folder, searchPattern );

				// ファイル検索条件で抽出
				files.AddRange( filesInFolder );
			}
			catch ( Exception e )
			{
				Log log = Log.GetInstance();
				log.Error( e.Message );
			}

			// フリーズ防止
			Application.DoEvents();

			// Subfolders are visited depth-first after this folder's own files, so a folder's
			// files come before those of its subfolders. A failure while listing subfolders skips
			// only this branch.
			try
			{
				string[] directoryList = Directory.GetDirectories( folder );
				foreach ( string subFolder in directoryList )
				{
					GetAllFilesRecursive( subFolder, searchPattern, ref files );
				}
			}
			catch ( Exception e )
			{
				Log log = Log.GetInstance();
				log.Error( e.Message );
			}
		}
	}
}
