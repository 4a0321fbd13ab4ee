/*
 * Holds the user's search options, output-format choices, encodings, window geometry and three
 * most-recent-first histories, and stores them as XML next to the executable. Every property
 * setter and every history method sets a shared dirty flag, and SaveAppSettings writes the file
 * only while that flag is set. XmlSerializer works through the public read/write properties, so
 * those properties decide what the file contains. LoadAppSettings reads into a separate instance
 * and copies its fields across. The field initializers supply the defaults that stay in place
 * whenever no file is loaded.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace CsCgrep
{
	/// <summary>
	/// CsCgrepの設定を扱うクラスです。
	/// </summary>
	public class ApplicationSettings
	{
		/// <summary>
		/// Cap for each history list: adding an eleventh distinct entry drops the oldest one, which
		/// sits at the end of the list.
		/// </summary>
		public const int FOLDER_HISTORY_MAX = 10;
		public const int KEYWORD_HISTORY_MAX = 10;
		public const int FILENAME_HISTORY_MAX = 10;

		/// <summary>
		/// Dirty flag shared by every setter and history method. It has no public property, so it
		/// is not serialized, and LoadAppSettings does not copy it. Nothing clears it, so once it
		/// is set, every later SaveAppSettings call writes the file again.
		/// </summary>
		private bool appSettingsChanged = false; // 設定が更新されたか

		// フォルダの履歴
		private ArrayList folderHistories = new ArrayList();
		// フォルダの参照時に表示する初期フォルダ
		private string lastBrowseFolder;

		// キーワードの履歴
		private ArrayList keywordHistories = new ArrayList();

		// ファイル名の履歴
		private ArrayList fileNameHistories = new ArrayList();

		// ウィンドウのサイズ
		private int windowWidth;
		private int windowHeight;
		// ウィンドウの画面上の表示位置
		private int windowX;
		private int windowY;
		// ウィンドウの状態
		private bool isMaximizedOnTerminate;

		// オプション
		private bool searchSubFolder = true; // 再帰的に検索
		private bool caseSensitive = false; // 大文字小文字の区別
		private bool useRegularExp = false; // 正規表現を使用する
		private int leadingLinesToPrint = 2;
		private int trailingLinesToPrint = 2;
		private int blankLinesBetweenBlocks = 1;

		// 外部表示オプション
		private bool fileNameChecked = true; // ファイル名を表示するか
		private bool placeChecked = false; // パスも表示するか
		private bool lineNumberChecked = true; // 行番号を表示するか
		private bool contentsChecked = true; // 行の内容を表示するか
		// 区切り文字
		private bool spaceRadioChecked = true;
		/// <summary>
		/// The separator counts are kept as strings and nothing here checks that they parse. The
		/// four radio flags are stored independently, and nothing here keeps exactly one of them
		/// set.
		/// </summary>
		private string spaceNum = "3";
		private bool tabRadioChecked = false;
		private string tabNum = "1";
		private bool commaRadioChecked = false;
		private bool anyRadioChecked = false;
		private string anyText = "";
		private bool markerChecked = true; // マーカーテキストの使用
		private string markerText = "***"; // マーカーテキスト

		// 文字コード設定
		private string inputEncoding = Constants.SHIFT_JIS;
		private string outputEncoding = Constants.SHIFT_JIS;

		// 外部エディタの設定
		private string externalEditorPath = "";
		private string externalEditorArgs = "";

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor, both to build the serializer
		/// and to create the instance that LoadAppSettings fills.
		/// </summary>
		public ApplicationSettings()
		{
		}

		#region プロパティ
		public string LastBrowseFolder
		{
			get { return lastBrowseFolder; }
			set
			{
				lastBrowseFolder = value;
				appSettingsChanged = true;
			}
		}

		/// <summary>
		/// The history getters return the live list, so items added or removed through it directly
		/// do not set the dirty flag. The Add and Clear methods below do set it, as does assigning
		/// a new list through the setter.
		/// </summary>
		public ArrayList FolderHistories
		{
			get { return folderHistories; }
			set
			{ 
				folderHistories = value; 
				appSettingsChanged = true;
			}
		}

		public ArrayList KeywordHistories
		{
			get { return keywordHistories; }
			set
			{ 
				keywordHistories = value; 
				appSettingsChanged = true;
			}
		}

		public ArrayList FileNameHistories
		{
			get { return fileNameHistories; }
			set
			{ 
				fileNameHistories = value; 
				appSettingsChanged = true;
			}
		}

		public int WindowWidth
		{
			get { return windowWidth; }
			set 
			{ 
				windowWidth = value; 
				appSettingsChanged = true;
			}
		}

		public int WindowHeight
		{
			get { return windowHeight; }
			set 
			{ 
				windowHeight = value; 
				appSettingsChanged = true;
			}
		}

		public int WindowX
		{
			get { return windowX; }
			set 
			{ 
				windowX = value;
				appSettingsChanged = true;
			}
		}

		public int WindowY
		{
			get { return windowY; }
			set 
			{ 
				windowY = value;
				appSettingsChanged = true;
			}
		}

		public bool IsMaximizedOnTerminate
		{
			get { return isMaximizedOnTerminate; }
			set 
			{ 
				isMaximizedOnTerminate = value; 
				appSettingsChanged = true;
			}
		}

		public bool SearchSubFolder
		{
			get { return searchSubFolder; }
			set 
			{ 
				searchSubFolder = value; 
				appSettingsChanged = true;
			}
		}

		public bool CaseSensitive
		{
			get { return caseSensitive; }
			set 
			{
				caseSensitive = value; 
				appSettingsChanged = true;
			}
		}

		public bool UseRegularExpressions
		{
			get { return useRegularExp; }
			set 
			{ 
				useRegularExp = value; 
				appSettingsChanged = true;
			}
		}

		public int LeadingLinesToPrint
		{
			get { return leadingLinesToPrint; }
			set 
			{ 
				leadingLinesToPrint = value; 
				appSettingsChanged = true;
			}
		}

		public int TrailingLinesToPrint
		{
			get { return trailingLinesToPrint; }
			set
			{ 
				trailingLinesToPrint = value; 
				appSettingsChanged = true;
			}
		}

		public int BlankLinesBetweenBlocks
		{
			get { return blankLinesBetweenBlocks; }
			set 
			{ 
				blankLinesBetweenBlocks = value; 
				appSettingsChanged = true;
			}
		}

		public bool FileNameChecked
		{
			get { return fileNameChecked; }
			set 
			{ 
				fileNameChecked = value; 
				appSettingsChanged = true;
			}
		}

		public bool PlaceChecked
		{
			get { return placeChecked; }
			set 
			{ 
				placeChecked = value; 
				appSettingsChanged = true;
			}
		}

		public bool LineNumberChecked
		{
			get { return lineNumberChecked; }
			set 
			{ 
				lineNumberChecked = value; 
				appSettingsChanged = true;
			}
		}

		public bool ContentsChecked
		{
			get { return contentsChecked; }
			set 
			{ 
				contentsChecked = value; 
				appSettingsChanged = true;
			}
		}

		public bool SpaceRadioChecked
		{
			get { return spaceRadioChecked; }
			set 
			{ 
				spaceRadioChecked = value; 
				appSettingsChanged = true;
			}
		}

		public bool TabRadioChecked
		{
			get { return tabRadioChecked; }
			set 
			{ 
				tabRadioChecked = value; 
				appSettingsChanged = true;
			}
		}

		public bool CommaRadioChecked
		{
			get { return commaRadioChecked; }
			set 
			{ 
				commaRadioChecked = value; 
				appSettingsChanged = true;
			}
		}

		public bool AnyRadioChecked
		{
			get { return anyRadioChecked; }
			set 
			{ 
				anyRadioChecked = value;
				appSettingsChanged = true;
			}
		}

		public string SpaceNum
		{
			get { return spaceNum; }
			set 
			{ 
				spaceNum = value; 
				appSettingsChanged = true;
			}
		}
		public string TabNum
		{
			get { return tabNum; }
			set 
			{ 
				tabNum = value; 
				appSettingsChanged = true;
			}
		}

		public string AnyText
		{
			get { return anyText; }
			set 
			{ 
				anyText = value; 
				appSettingsChanged = true;
			}
		}

		public bool MarkerChecked
		{
			get { return markerChecked; }
			set 
			{ 
				markerChecked = value; 
				appSettingsChanged = true;
			}
		}

		public string MarkerText
		{
			get { return markerText; }
			set 
			{ 
				markerText = value; 
				appSettingsChanged = true;
			}
		}

		public string InputEncoding
		{
			get { return inputEncoding; }
			set 
			{ 
				inputEncoding = value; 
				appSettingsChanged = true;
			}
		}

		public string OutputEncoding
		{
			get { return outputEncoding; }
			set 
			{ 
				outputEncoding = value; 
				appSettingsChanged = true;
			}
		}

		public string ExternalEditorPath
		{
			get { return externalEditorPath; }
			set 
			{ 
				externalEditorPath = value; 
				appSettingsChanged = true;
			}
		}
		public string ExternalEditorArgs
		{
			get { return externalEditorArgs; }
			set
			{ 
				externalEditorArgs = value; 
				appSettingsChanged = true;
			}
		}
		#endregion

		#region メソッド
		/// <summary>
		/// Moves the folder to the front of the history, with no duplicates and at most
		/// FOLDER_HISTORY_MAX entries. ArrayList compares items with Equals, so for strings the
		/// test is exact and case-sensitive, and two spellings that differ only in case are both
		/// kept. Example: adding an entry already at index 4 removes it there and reinserts it at
		/// 0, so the count does not change. Adding a new entry to a full list of 10 makes 11, and
		/// the last entry is removed.
		/// </summary>
		public void AddFolderHistory( string folder )
		{
			// 重複するアイテムがあったら削除
			if ( folderHistories.Contains( folder ) )
			{
				int index = folderHistories.IndexOf( folder );
				folderHistories.RemoveAt( index );
			}

			folderHistories.Insert( 0, folder );
			appSettingsChanged = true;
			if ( folderHistories.Count > FOLDER_HISTORY_MAX ) // 配列サイズ超過
			{
				folderHistories.RemoveAt( folderHistories.Count - 1 );
			}
		}

		public void ClearFolderHistory()
		{
			folderHistories.Clear();
			appSettingsChanged = true;
		}

		/// <summary>
		/// Same move-to-front, de-duplicate and trim rule as AddFolderHistory, capped at
		/// KEYWORD_HISTORY_MAX.
		/// </summary>
		public void AddKeywordHistory( string keyword )
		{
			// 重複するアイテムがあったら削除
			if ( keywordHistories.Contains( keyword ) )
			{
				int index = keywordHistories.IndexOf( keyword );
				keywordHistories.RemoveAt( index );
			}

			keywordHistories.Insert( 0, keyword );
			appSettingsChanged = true;
			if ( keywordHistories.Count > KEYWORD_HISTORY_MAX ) // 配列サイズ超過
			{
				keywordHistories.RemoveAt( keywordHistories.Count - 1 );
			}
		}

		public void ClearKeywordHistory()
		{
			keywordHistories.Clear();
			appSettingsChanged = true;
		}

		/// <summary>
		/// Same move-to-front, de-duplicate and trim rule as AddFolderHistory, capped at
		/// FILENAME_HISTORY_MAX.
		/// </summary>
		public void AddFileNameHistory( string fileName )
		{
			// 重複するアイテムがあったら削除
			if ( fileNameHistories.Contains( fileName ) )
			{
				int index = fileNameHistories.IndexOf( fileName );
				fileNameHistories.RemoveAt( index );
			}

			fileNameHistories.Insert( 0, fileName );
			appSettingsChanged = true;
			if ( fileNameHistories.Count > FILENAME_HISTORY_MAX ) // 配列サイズ超過
			{
				fileNameHistories.RemoveAt( fileNameHistories.Count - 1 );
			}
		}

		public void ClearFileNameHistory()
		{
			fileNameHistories.Clear();
			appSettingsChanged = true;
		}

		/// <summary>
		/// Serializes the whole object, overwriting cscgrepcfg.xml in the startup folder, but only
		/// when the dirty flag is set. Any exception shows an alert and is not rethrown. The return
		/// value is the flag itself: true means a write was attempted, not that it succeeded, and
		/// false means nothing was written.
		/// </summary>
		public bool SaveAppSettings()
		{
			if ( appSettingsChanged )
			{
				StreamWriter sw = null;
				try
				{
					XmlSerializer xs = new XmlSerializer( typeof( ApplicationSettings ) );
					sw = new StreamWriter( Application.StartupPath + @"\cscgrepcfg.xml", false );
					xs.Serialize( sw, this );
				}
				catch ( Exception )
				{
					MessageUtil.ShowAlert( "CsCgrepの設定情報の書き込みに失敗しました。" );
				}
				finally
				{
					// After a failed write Close tries the rest of the buffer again; that error
					// was reported above.
					try
					{
						// sw is still null when the StreamWriter constructor itself threw, and
						// then there is nothing to close.
						if ( sw != null )
							sw.Close();
					}
					catch ( IOException )
					{
					}
				}
			}
			return appSettingsChanged;
		}

		/// <summary>
		/// Reads cscgrepcfg.xml from the startup folder and copies its values over this instance.
		/// Returns true only when the file exists and deserializes. A missing file returns false
		/// with no alert and keeps the field defaults; a read or parse failure shows an alert and
		/// returns false.
		/// </summary>
		public bool LoadAppSettings()
		{
			XmlSerializer xs = null;
			FileStream fs = null;
			bool result = false;
			try
			{
				xs = new XmlSerializer( typeof( ApplicationSettings ) );

				FileInfo settingFile = new FileInfo( Application.StartupPath + @"\cscgrepcfg.xml" );
				if ( settingFile.Exists )
				{
					fs = settingFile.OpenRead();
					// The deserialized copy's setters mark that copy as changed, not this object,
					// so loading alone leaves this object's dirty flag as it was.
					ApplicationSettings rhs = (ApplicationSettings)xs.Deserialize( fs );

					// The fields are copied only after deserialization has succeeded, so either
					// every value is replaced or none is. A new setting needs a line here as well
					// as a public property; otherwise it is written to the file but never read
					// back.
					lastBrowseFolder = rhs.lastBrowseFolder;
					folderHistories = rhs.folderHistories;
					keywordHistories = rhs.keywordHistories;
					fileNameHistories = rhs.fileNameHistories;
					windowHeight = rhs.windowHeight;
					windowWidth = rhs.windowWidth;
					windowX = rhs.windowX;
					windowY = rhs.windowY;
					isMaximizedOnTerminate = rhs.isMaximizedOnTerminate;
					searchSubFolder = rhs.searchSubFolder;
					caseSensitive = rhs.caseSensitive;
					useRegularExp = rhs.useRegularExp;
					leadingLinesToPrint = rhs.leadingLinesToPrint;
					trailingLinesToPrint = rhs.trailingLinesToPrint;
					blankLinesBetweenBlocks = rhs.blankLinesBetweenBlocks;
					fileNameChecked = rhs.fileNameChecked;
					placeChecked = rhs.placeChecked;
					lineNumberChecked = rhs.lineNumberChecked;
					contentsChecked = rhs.contentsChecked;
					spaceRadioChecked = rhs.spaceRadioChecked;
					tabRadioChecked = rhs.tabRadioChecked;
					commaRadioChecked = rhs.commaRadioChecked;
					anyRadioChecked = rhs.anyRadioChecked;
					spaceNum = rhs.spaceNum;
					tabNum = rhs.tabNum;
					anyText = rhs.anyText;
					markerChecked = rhs.markerChecked;
					markerText = rhs.markerText;
					inputEncoding = rhs.inputEncoding;
					outputEncoding = rhs.outputEncoding;
					externalEditorPath = rhs.externalEditorPath;
					externalEditorArgs = rhs.externalEditorArgs;

					result = true;
				}
			}
			catch ( Exception )
			{
				MessageUtil.ShowAlert( "CsCgrepの設定情報の読み込みに失敗しました。" );
			}
			finally
			{
				if ( fs != null )
					fs.Close();
			}
			return result;
		}
		#endregion
	}
}
