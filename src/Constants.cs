namespace CsCgrep
{
	class Constants
	{
		public Constants()
		{
		}

		/// <summary>
		/// The saved encoding names. MainWindow and CharaCodeSettingDialog compare against these exact
		/// strings.
		/// </summary>
		public const string SHIFT_JIS = "shift_jis";
		public const string UTF8 = "utf-8";
		public const string EUC = "euc-jp";

		public const int BUFFER_SIZE = 5000000;
	}
}
