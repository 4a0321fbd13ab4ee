using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CsCgrep
{
	/// <summary>
	/// ログを吐くクラスです。
	/// </summary>
	public class Log
	{
		private const string ERROR_LOG_FILE_NAME = "cscgrep_error.log";
		private static Log log = new Log();

		private Log()
		{
		}

		public static Log GetInstance()
		{
			return log;
		}

		/// <summary>
		/// Opens the file, appends one line and closes it on each call. Any failure is swallowed,
		/// so logging never throws to the caller.
		/// </summary>
		public void Error( string s )
		{
			StreamWriter sw = null;
			try
			{
				sw = new StreamWriter( Application.StartupPath + @"\" + ERROR_LOG_FILE_NAME, true, Encoding.GetEncoding(Constants.SHIFT_JIS) );
				DateTime dateTime = DateTime.Now;
				sw.WriteLine( "[" + dateTime + "] " + s );
				// A write error such as a full disk is raised by Close, so it is closed inside the
				// try; the Close in finally then does nothing.
				sw.Close();
			}
			catch ( Exception )
			{
			}
			finally
			{
				if ( sw != null )
				{
					sw.Close();
				}
			}
		}
	}
}
