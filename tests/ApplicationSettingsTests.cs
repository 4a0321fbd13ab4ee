/*
 * Tests ApplicationSettings on its own: the three history lists, the save and load round trip
 * through Ui.SettingsFile, and loading a broken file. xUnit builds a new instance for each test
 * and calls Dispose after it, so each test gets a fresh Ui.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

namespace CsCgrep.Tests
{
	/// <summary>
	/// 設定の規則：履歴の順序と上限、保存と読み込み。
	/// </summary>
	public class ApplicationSettingsTests : IDisposable
	{
		private readonly Ui ui = new Ui();

		public void Dispose()
		{
			ui.Dispose();
		}

		[Theory]
		[InlineData("AddFolderHistory", "FolderHistories")]
		[InlineData("AddKeywordHistory", "KeywordHistories")]
		[InlineData("AddFileNameHistory", "FileNameHistories")]
		public void HistoryKeepsTheNewestTenWithoutRepeats(string add, string list)
		{
			ApplicationSettings settings = new ApplicationSettings();
			// Twelve entries push the two oldest out of the ten kept. Adding e5 again then moves
			// it to the front instead of adding a duplicate, giving e5, e12 down to e6, then e4
			// and e3.
			for (int i = 1; i <= 12; i++)
				Ui.Call(settings, add, "e" + i);
			Ui.Call(settings, add, "e5");

			Assert.Equal(new object[] { "e5", "e12", "e11", "e10", "e9", "e8", "e7", "e6", "e4", "e3" },
				((ArrayList)typeof(ApplicationSettings).GetProperty(list).GetValue(settings)).ToArray());
		}

		[Fact]
		public void SavedSettingsLoadBackAndLoadingAloneWritesNothing()
		{
			ApplicationSettings empty = new ApplicationSettings();
			// With no file yet, load and save both report false and the save writes no file, so
			// untouched settings are not written.
			Assert.False(empty.LoadAppSettings());
			Assert.False(empty.SaveAppSettings());
			Assert.False(File.Exists(Ui.SettingsFile));

			ApplicationSettings saved = new ApplicationSettings();
			saved.AddKeywordHistory("検索");
			saved.PlaceChecked = true;
			saved.AnyRadioChecked = true;
			saved.AnyText = " | ";
			saved.MarkerText = "★";
			saved.OutputEncoding = "euc-jp";
			saved.ExternalEditorArgs = "-n%L %F";
			Assert.True(saved.SaveAppSettings());

			ApplicationSettings loaded = new ApplicationSettings();
			Assert.True(loaded.LoadAppSettings());
			Assert.Equal(new object[] { "検索" }, loaded.KeywordHistories.ToArray());
			Assert.True(loaded.PlaceChecked);
			Assert.True(loaded.AnyRadioChecked);
			Assert.Equal(" | ", loaded.AnyText);
			Assert.Equal("★", loaded.MarkerText);
			Assert.Equal("euc-jp", loaded.OutputEncoding);
			Assert.Equal("-n%L %F", loaded.ExternalEditorArgs);
			// SpaceNum was never set, so its default of 3 comes back.
			Assert.Equal("3", loaded.SpaceNum);
			// Loading leaves nothing to write, so saving right after returns false.
			Assert.False(loaded.SaveAppSettings());
		}

		[Fact]
		public void AnUnreadableFileIsReportedAndKeepsTheDefaults()
		{
			// Truncated XML that cannot be parsed.
			File.WriteAllText(Ui.SettingsFile, "<ApplicationSettings><LeadingLinesToPrint>x");
			ApplicationSettings settings = new ApplicationSettings();
			bool loaded = true;

			Assert.Equal("CsCgrepの設定情報の読み込みに失敗しました。", Ui.Modal(() => loaded = settings.LoadAppSettings()));
			Assert.False(loaded);
			// 2 is the default leading-line count, left unchanged because the load failed.
			Assert.Equal(2, settings.LeadingLinesToPrint);
		}
	}
}
