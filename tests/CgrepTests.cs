/*
 * Tests Cgrep on its own, on files written by Ui.Write, and reads the results through Rows. One
 * Cgrep can be given several files in turn, and it remembers across calls that an earlier block
 * exists, as the second test shows.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;

namespace CsCgrep.Tests
{
	/// <summary>
	/// 検索の規則：前後の行、ブロックの結合と区切り行、検索方法、文字コード。
	/// </summary>
	public class CgrepTests : IDisposable
	{
		private readonly Ui ui = new Ui();

		public void Dispose()
		{
			ui.Dispose();
		}

		/// <summary>行番号の並び。マッチ行は *、区切り行は - で表します。</summary>
		private static string Rows(ArrayList results)
		{
			return string.Join(" ", results.Cast<SearchResult>().Select(r =>
				r.RowNumber == 0 ? "-" : r.RowNumber + (r.IsMatchLine ? "*" : "")));
		}

		[Fact]
		public void ContextLinesMergeNearbyMatchesAndSeparateTheRest()
		{
			string file = ui.Write("a.txt", "1\nx\n3\nx\n5\n6\n7\n8\nx\n10\n11\n");
			Cgrep cgrep = new Cgrep();
			cgrep.LeadingLinesToPrint = 1;
			cgrep.TrailingLinesToPrint = 1;
			cgrep.BlankLinesBetweenBlocks = 2;

			Assert.Equal("1 2* 3 4* 5 - - 8 9* 10", Rows(cgrep.Grep(file, "x")));
		}

		[Fact]
		public void ALaterFileStartsWithSeparatorRowsAndItsOwnContext()
		{
			string a = ui.Write("a.txt", "1\nx\n");
			string b = ui.Write("b.txt", "x\n2\n");
			Cgrep cgrep = new Cgrep();
			cgrep.LeadingLinesToPrint = 1;
			cgrep.TrailingLinesToPrint = 0;

			Assert.Equal("1 2*", Rows(cgrep.Grep(a, "x")));
			Assert.Equal("- 1*", Rows(cgrep.Grep(b, "x")));
		}

		[Theory]
		[InlineData("FOO", false, true, "1* 2*")]
		[InlineData("foo", false, false, "2*")]
		[InlineData("f.o", false, true, "3*")]
		[InlineData("^f.o$", true, true, "1* 2* 3*")]
		[InlineData("^F", true, false, "1*")]
		public void PlainAndRegularExpressionSearchWithAndWithoutCase(string pattern, bool regex, bool ignoreCase, string rows)
		{
			string file = ui.Write("a.txt", "Foo\nfoo\nf.o\nbar\n");
			Cgrep cgrep = new Cgrep();
			cgrep.LeadingLinesToPrint = 0;
			cgrep.TrailingLinesToPrint = 0;
			cgrep.BlankLinesBetweenBlocks = 0;
			cgrep.IsRegularExpression = regex;
			cgrep.IgnoreCase = ignoreCase;

			Assert.Equal(rows, Rows(cgrep.Grep(file, pattern)));
		}

		[Theory]
		[InlineData("shift_jis")]
		[InlineData("euc-jp")]
		[InlineData("utf-8")]
		public void ReadsFilesInTheChosenEncoding(string encoding)
		{
			string file = ui.Write("a.txt", "一行目\n検索テスト\n", encoding);
			Cgrep cgrep = new Cgrep();
			cgrep.TrailingLinesToPrint = 0;
			cgrep.FileEncoding = encoding;

			ArrayList results = cgrep.Grep(file, "テスト");

			Assert.Equal(new[] { "一行目", "検索テスト" }, results.Cast<SearchResult>().Select(r => r.Contents));
		}
	}
}
