/*
 * xUnit tests that drive the program's real start-up and print routines. Each test re-initialises
 * the program, sets dates and radio choices on the condition form, captures what the report engine
 * writes to standard output, and checks lines picked by their leading cells.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace H2102MT.Tests
{
    // Runs the program's own initialisation and print routine against the sample database (db/).
    public class ReportTests
    {
        // Options are the 0-based radio buttons of slots 1 (出力区分), 2 (期間区分), 3 (比較).
        private static string[] Print(string from = "2026/12/01", string to = "2026/12/07", int level = 0, int period = 0, int compare = 0, Action adjust = null)
        {
            // Initialising again gives a fresh form, so tests do not share choices; adjust runs
            // afterwards so its overrides survive.
            ModH2102MT_Main.sub初期処理();
            adjust?.Invoke();
            var form = ModH2102MT_Main.gFrmプリント範囲;
            form.txt日付From.Text = from;
            form.txt日付To.Text = to;
            // Setting Checked on a radio button unchecks the others in its group box, so only the
            // chosen option stays selected.
            form.mrbn選択[1][level].Checked = true;
            form.mrbn選択[2][period].Checked = true;
            form.mrbn選択[3][compare].Checked = true;
            var writer = new StringWriter();
            var stdout = Console.Out;
            // Standard output is swapped for the capture and restored in finally, even when
            // printing throws.
            Console.SetOut(writer);
            try { ModH2102MT_Main.subプリント処理(); } finally { Console.SetOut(stdout); }
            return writer.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        }

        private static string[] Lines(string[] output, string start)
        {
            return output.Where(l => l.StartsWith(start)).ToArray();
        }

        private static string Header(string[] output)
        {
            // The page header comes out as one tab-joined line that starts with the program ID,
            // and [0] is the first page's header.
            return Lines(output, "H2102MT\t")[0];
        }

        [Fact]
        public void SalesList()
        {
            var output = Print();
            // The expected cells agree with each other: 9,000 / 24 customers = 375, 9,000 / 30
            // pieces = 300, 2,700 / 9,000 = 30.00%, and 30 / 24 = 1.25 appears as 1.2.
            Assert.Equal("101\t青果\t30\t1.2\t200.00%\t20.83%\t24\t200.00%\t26.67%\t9,000\t375\t300\t200.00%\t300\t31.58%\t2,700\t30.00%\t200.00%\t32.37%\t75.00%\t90.00%",
                Lines(output, "101\t")[0]);
            Assert.Equal("11\t生鮮\t48\t1.1\t200.00%\t28.57%\t42\t200.00%\t46.67%\t16,500\t392\t343\t200.00%\t300\t46.22%\t4,500\t27.27%\t200.00%\t42.13%\t73.33%\t88.24%",
                Lines(output, "11\t")[0]);
            Assert.Equal("1\t食品\t132\t\t200.00%\t78.57%\t\t\t\t24,900\t\t188\t200.00%\t420\t69.75%\t6,900\t27.71%\t200.00%\t64.61%\t67.48%\t85.19%",
                Lines(output, "1\t食品")[0]);
            Assert.Equal("1\t本店\t144\t1.6\t200.00%\t\t90\t200.00%\t\t28,500\t316\t197\t200.00%\t420\t\t8,340\t29.26%\t200.00%\t\t65.52%\t84.76%",
                Lines(output, "1\t本店\t144")[0]);
            Assert.StartsWith("店舗合計\t168\t1.8\t207.41%\t\t90\t", Lines(output, "店舗合計\t1")[0]);
            // There are three lines: department 101 in store 1, in store 2 and in the all-store
            // section.
            Assert.Equal(3, Lines(output, "101\t青果").Length);
            Assert.True(ModH2102MT_Main.gcntFP.IsDisposed);
        }

        [Fact]
        public void OutputLevel()
        {
            var byCategory = Print(level: 1);
            Assert.Empty(Lines(byCategory, "101\t"));
            Assert.Equal("12\t加工食品\t84", string.Join("\t", Lines(byCategory, "12\t")[0].Split('\t').Take(3)));
            Assert.Contains("\t分類\t分類名称\t", Header(byCategory));
            // Assert.Contains on a string array needs an equal element; here that is a bookmark
            // line, which the stub prints after all pages.
            Assert.Contains("(店舗：1)本店\\(ｸﾞﾙｰﾌﾟ：11)生鮮", byCategory);

            var byMajor = Print(level: 2);
            Assert.Empty(Lines(byMajor, "11\t"));
            Assert.Equal(3, Lines(byMajor, "1\t食品").Length);
            Assert.Contains("\t大分類\t大分類名称\t", Header(byMajor));
            Assert.Contains("(店舗：2)駅前店\\(大分類：1)食品", byMajor);
        }

        [Fact]
        public void PreviousYear()
        {
            var output = Print(compare: 1);
            // With 前年 the last two cells are previous-year sales and gross profit; 9,000 / 4,500
            // and 2,700 / 1,350 both give the 200.00% shown.
            Assert.EndsWith("\t32.37%\t4,500\t1,350", Lines(output, "101\t")[0]);
            Assert.EndsWith("\t200.00%\t\t14,250\t4,170", Lines(output, "1\t本店\t144")[0]);
            var header = Header(output);
            Assert.Contains("\t粗利\t前年金額\t部門\t", header);
            Assert.EndsWith("\t構成比\t売上金額\t粗利額", header);
        }

        [Fact]
        public void PeriodAndWeather()
        {
            var daily = Print();
            Assert.Contains("\t売上高一覧表（日次）\t", Header(daily));
            // These are exact-element checks. Store 1's header line carries the weather in daily
            // mode, store 2's ends in an empty cell, and the monthly header has no weather cell.
            Assert.Contains("1\t本店\t天候 : 晴", daily);
            Assert.Contains("2\t駅前店\t", daily);

            var monthly = Print(period: 2);
            Assert.Contains("\t売上高一覧表（月次）\t", Header(monthly));
            Assert.Contains("1\t本店", monthly);
        }

        [Fact]
        public void ReportHeader()
        {
            var first = Header(Print()).Split('\t');
            var second = Header(Print()).Split('\t');
            Assert.Equal(new[] { "H2102MT", "1.0.0" }, second.Take(2));
            // The print number advances by one and wraps after 999, so 998 is followed by 999 and
            // 999 by 1.
            Assert.Equal(int.Parse(first[2]) % 999 + 1, int.Parse(second[2]));
            Assert.StartsWith("印字日時 : " + DateTime.Now.ToString("yyyy年MM月dd日"), second[4]);
            // From index 5 the cells are the page number, '/', the total page count of three (one
            // page per store group), then the condition labels and the first group heading.
            Assert.Equal(new[] { "1", "/", "3", "日付 : 2026/12/01 ～ 2026/12/07", "期間区分  日次", "出力区分  明細", "比較  予算", "個数" },
                second.Skip(5).Take(8));
            Assert.EndsWith("\t部門\t部門名称\t個数\t1客点数\t前年比\t構成比\t客数\t前年比\t構成比\t金額\t客単価\t点単価\t前年比\t値引\t構成比\t粗利額\t粗利率\t前年比\t構成比\t売上\t粗利",
                string.Join("\t", second));
        }

        [Fact]
        public void TotalPageSettingShowsOnlyThePageNumber()
        {
            var output = Print(adjust: () => ModH2102MT_Main.gintIniTotalPage = 1);
            var headers = Lines(output, "H2102MT\t").Select(h => h.Split('\t')).ToArray();
            // With TotalPage 1 the '/' and total cells are gone from the line, so the date
            // condition moves up to index 6.
            Assert.Equal(new[] { "1", "2", "3" }, headers.Select(h => h[5]));
            Assert.All(headers, h => Assert.Equal("日付 : 2026/12/01 ～ 2026/12/07", h[6]));
        }

        [Fact]
        public void TruncatedFiguresAndCustomerRows()
        {
            var output = Print();
            var sweets = Lines(output, "121\t")[0].Split('\t');
            Assert.Equal(new[] { "1.6", "166", "100" }, new[] { sweets[3], sweets[10], sweets[11] });
            var fish = Lines(output, "102\t")[0].Split('\t');
            // Department 102 has no customer figures, so the customer count and the cells derived
            // from it stay blank while the point unit price still shows.
            Assert.Equal(new[] { "", "", "", "", "", "416" }, new[] { fish[3], fish[6], fish[7], fish[8], fish[10], fish[11] });
            // store 2 has no customer rows, so the customer figures stay blank in its lines and footer
            var line = Lines(output, "101\t")[1].Split('\t');
            Assert.Equal(new[] { "18", "", "", "", "300" }, new[] { line[2], line[3], line[6], line[10], line[11] });
            var footer = output.First(l => l.Contains("駅前店\t24\t")).Split('\t');
            footer = footer.Skip(Array.IndexOf(footer, "駅前店") + 1).ToArray();
            Assert.Equal(new[] { "24", "", "", "", "", "300" }, new[] { footer[0], footer[1], footer[4], footer[5], footer[8], footer[9] });
        }

        [Fact]
        public void HiddenDepartmentCountsInTotals()
        {
            var output = Print();
            Assert.Empty(Lines(output, "122\t"));
            Assert.DoesNotContain(output, l => l.Contains("酒類"));
            // 84 matches the category quantity in the by-category run, so the hidden department's
            // figures are counted even though its line is missing.
            Assert.StartsWith("12\t加工食品\t84\t", Lines(output, "12\t")[0]);
        }

        [Fact]
        public void ZeroSideLeavesRatiosBlank()
        {
            // store 2's department 211 has no previous year
            Assert.Equal("211\t日用雑貨\t6\t\t\t25.00%\t\t\t\t1,800\t\t300\t\t0\t25.00%\t720\t40.00%\t\t30.77%\t37.50%\t70.59%",
                Lines(Print(), "211\t")[1]);
            // 2027 has no sales: only the previous year (the sample's 2026) has figures
            var output = Print("2027/12/01", "2027/12/07");
            // All current-period sums are 0, so every ratio and per-unit cell is blank.
            Assert.Equal("101\t青果\t0\t\t\t\t0\t\t\t0\t\t\t\t0\t\t0\t\t\t\t\t", Lines(output, "101\t")[0]);
            Assert.Equal("1\t本店\t0\t\t\t\t0\t\t\t0\t\t\t\t0\t\t0\t\t\t\t\t", Lines(output, "1\t本店\t0")[0]);
        }
    }
}
