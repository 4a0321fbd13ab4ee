/*
 * Shared test fixture that each test class creates and disposes. The constructor deletes the
 * settings file next to the application and makes a temporary folder with a unique name, and
 * Dispose closes any window from Show and removes both again. Get and Call use reflection to reach
 * private designer fields and methods. Search fills the three boxes, calls CallGrep and pumps
 * messages until the search thread ends. Modal answers dialogs that open during a blocking call.
 * Tests run one at a time because they all share one settings file path.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CsCgrep.Tests
{
	/// <summary>
	/// テスト共通の手順：表示したメインウィンドウ、デザイナのフィールド、モーダルダイアログへの応答。
	/// テストごとに設定ファイルを消し、データ用の一時フォルダを作ります。
	/// </summary>
	public class Ui : IDisposable
	{
		public static readonly string SettingsFile = Path.Combine(Application.StartupPath, "cscgrepcfg.xml");
		public static readonly string LogFile = Path.Combine(Application.StartupPath, "cscgrep_error.log");
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "cscgrep-" + Guid.NewGuid().ToString("N"));
		public MainWindow Window;

		public Ui()
		{
			File.Delete(SettingsFile);
			Directory.CreateDirectory(Dir);
		}

		public MainWindow Show()
		{
			Window = new MainWindow();
			Window.Show();
			// Runs the window's queued messages before a test reads or changes its controls.
			Application.DoEvents();
			return Window;
		}

		public static T Get<T>(object o, string field)
		{
			// GetField returns null for an unknown or public field name, so a wrong name ends in a
			// NullReferenceException here.
			return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		public static object Call(object o, string method, params object[] args)
		{
			// Any exception the called method throws comes back wrapped in a
			// TargetInvocationException.
			return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
		}

		/// <summary>Dir の下にファイルを書き、その絶対パスを返します。</summary>
		public string Write(string relative, string text, string encoding = "utf-8")
		{
			string path = Path.Combine(Dir, relative);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text, Encoding.GetEncoding(encoding));
			return path;
		}

		public void Fill(string place, string text, string files)
		{
			Get<ComboBox>(Window, "searchPlaceBox").Text = place;
			Get<ComboBox>(Window, "searchStringBox").Text = text;
			Get<ComboBox>(Window, "fileNameBox").Text = files;
		}

		/// <summary>検索を実行し、検索スレッドが終わるまでメッセージを処理します。</summary>
		public void Search(string place, string text, string files)
		{
			Fill(place, text, files);
			Call(Window, "CallGrep");
			Wait();
		}

		/// <summary>検索スレッドが終わるまでメッセージを処理します。</summary>
		public void Wait()
		{
			DateTime limit = DateTime.Now.AddSeconds(30);
			Thread thread;
			// The loop stops when no search thread exists, when it has finished, or after 30
			// seconds, and a timeout passes without an error.
			while ((thread = Get<Thread>(Window, "searchThread")) != null && thread.IsAlive && DateTime.Now < limit)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
			// Handles messages the search thread posted just before it ended.
			Application.DoEvents();
		}

		/// <summary>
		/// trigger の中で開いたモーダルダイアログに answer で応答し、その本文を返します。
		/// 開かなければ null を返します。
		/// </summary>
		public static string Modal(Action trigger, Action<Form> answer = null)
		{
			string text = null;
			// A Windows Forms timer ticks on the UI thread, so it keeps firing inside the message
			// loop of a dialog that blocks trigger.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += (s, e) => {
				foreach (Form form in Application.OpenForms)
				{
					if (!form.Modal)
						continue;
					// The timer stops first, so only the first modal form found gets an answer.
					timer.Stop();
					// Mono のメッセージボックスは本文を msgbox_text に持ちます。
					FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					text = message != null ? (string)message.GetValue(form) : form.Text;
					if (answer != null)
						answer(form);
					else
						form.DialogResult = DialogResult.OK;
					return;
				}
			};
			timer.Start();
			try
			{
				trigger();
			}
			finally
			{
				// Runs even if trigger throws. If no modal form ever opened, text stays null.
				timer.Stop();
				timer.Dispose();
			}
			return text;
		}

		public void Dispose()
		{
			if (Window != null && !Window.IsDisposed)
			{
				Window.Close();
				Window.Dispose();
			}
			File.Delete(SettingsFile);
			// Deletes the folder recursively, and this throws if a file inside is still open.
			Directory.Delete(Dir, true);
		}
	}
}
