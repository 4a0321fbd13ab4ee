/*
 * Tests that OutputDialog writes the main window's search results to a file as its settings
 * choose: which columns, a marker for matching rows, the separator and how many times it repeats,
 * and the output encoding. Each case fills a new MainWindow with a context row, a matching row and
 * a blank SearchResult. It then sets the dialog's private controls through Ui.Get and runs the
 * non-public DoOutput by reflection. Last, it reads the file back in the same encoding and joins
 * the lines with "|".
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CsCgrep.Tests
{
	/// <summary>
	/// 出力の規則：項目、マーカーとその桁埋め、区切り文字、区切り行、出力の文字コード。
	/// </summary>
	public class OutputDialogTests : IDisposable
	{
		private readonly Ui ui = new Ui();

		public void Dispose()
		{
			ui.Dispose();
		}

		/// <summary>
		/// Each row comes from a.txt under /d, and match decides whether the marker goes in front
		/// of it.
		/// </summary>
		private static SearchResult Row(int line, string contents, bool match)
		{
			SearchResult row = new SearchResult();
			row.FileName = "a.txt";
			row.Place = "/d";
			row.RowNumber = line;
			row.Contents = contents;
			row.IsMatchLine = match;
			return row;
		}

		/// <summary>
		/// Letters f, p, l and c pick file name, place, line number and contents. In the first case
		/// the marker "*** " starts the matching row, and the context row gets four spaces instead.
		/// Each expected string ends in "|", so the file must have a third, empty line after the
		/// two rows.
		/// </summary>
		[Theory]
		[InlineData("fplc", "***", "space", "2", "shift_jis", "    a.txt  /d  2  ctx|*** a.txt  /d  3  foo 一|")]
		[InlineData("lc", "★", "tab", "2", "euc-jp", "   2\t\tctx|★ 3\t\tfoo 一|")]
		[InlineData("fp", "", "comma", "", "utf-8", "a.txt,/d|a.txt,/d|")]
		[InlineData("fl", "", "any", " | ", "shift_jis", "a.txt | 2|a.txt | 3|")]
		public void ExportWritesColumnsMarkerAndSeparator(string columns, string marker, string separator, string value,
			string encoding, string expected)
		{
			using (MainWindow w = new MainWindow())
			{
				w.AppSettings.OutputEncoding = encoding;
				w.SearchResults.Add(Row(2, "ctx", false));
				w.SearchResults.Add(Row(3, "foo 一", true));
				w.SearchResults.Add(new SearchResult());
				OutputDialog dialog = new OutputDialog(w);
				Ui.Get<CheckBox>(dialog, "fileNameCheckBox").Checked = columns.Contains("f");
				Ui.Get<CheckBox>(dialog, "placeCheckBox").Checked = columns.Contains("p");
				Ui.Get<CheckBox>(dialog, "lineNumberCheckBox").Checked = columns.Contains("l");
				Ui.Get<CheckBox>(dialog, "contentsCheckBox").Checked = columns.Contains("c");
				Ui.Get<CheckBox>(dialog, "markerCheckBox").Checked = marker != "";
				Ui.Get<TextBox>(dialog, "markerTextBox").Text = marker;
				foreach (string kind in new[] { "space", "tab", "comma", "any" })
					Ui.Get<RadioButton>(dialog, kind + "RadioButton").Checked = kind == separator;
				// Each count box gets the case's value only for its own separator and "1"
				// otherwise, so a stale count can't change the output. In the comma case the value
				// is empty.
				Ui.Get<ComboBox>(dialog, "spaceNumBox").Text = separator == "space" ? value : "1";
				Ui.Get<ComboBox>(dialog, "tabNumBox").Text = separator == "tab" ? value : "1";
				Ui.Get<TextBox>(dialog, "anyTextBox").Text = value;
				string file = Path.Combine(ui.Dir, "out.txt");

				Ui.Call(dialog, "DoOutput", file);

				// Reading the file in the chosen encoding means 一 and ★ only compare equal if
				// DoOutput wrote that same encoding.
				Assert.Equal(expected, string.Join("|", File.ReadAllLines(file, Encoding.GetEncoding(encoding))));
			}
		}
	}
}
