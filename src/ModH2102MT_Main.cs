/*
 * Runs the sales-list program. At start it reads H2102MT.ini, creates the database helper, fills
 * the radio-group and heading tables and builds the condition form, then hands the form to the
 * message loop. Pressing print copies the three chosen options into shared fields, takes the next
 * print number, loads current-period and previous-year figures into gdtbMain and gdtbKyaku, and
 * runs and prints RptH2102MT_Out while a progress form exists. The name helpers read master tables
 * through a cache that each print empties. All state lives in static fields shared with the form,
 * the report and the helper classes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using static Frmプリント範囲.mFrmプリント範囲;

namespace H2102MT
{
    public static class ModH2102MT_Main
    {
        /// <summary>
        /// 帳票の見出し
        /// </summary>
        public struct 帳票ヘッダー項目
        {
            public string mstrHeaderNm1, mstrHeaderNm2, mstrHeaderNm3, mstrHeaderNm4, mstrHeaderNm5, mstrHeaderNm7,
                mstrHeaderNm8, mstrHeaderNm9, mstrHeaderNm10, mstrHeaderNm11, mstrHeaderNm12, mstrHeaderNm13, mstrHeaderNm14,
                mstrHeaderNm15, mstrHeaderNm17, mstrHeaderNm18, mstrHeaderNm19, mstrHeaderNm20, mstrHeaderNm21,
                mstrHeaderNm22, mstrHeaderNm23, mstrHeaderNm24, mstrHeaderNm25, mstrHeaderNm26, mstrHeaderNm27,
                mstrHeaderNm28, mstrHeaderNm29;
        }

        public const string gstrPGMID = "H2102MT";
        public const string gstrVER = "1.0.0";
        public const string gHeaderTitle = "売上高一覧表";

        public static int gintIni会社;
        public static int gintIniTotalPage;
        /// <summary>
        /// These are 1-based button numbers read from the form at each print, or 0 for a slot with
        /// no buttons; the Flag fields receive the same values.
        /// </summary>
        public static int gintRbn1_Type, gintRbn2_Type, gintRbn3_Type;
        public static int gintRbnFlag1, gintRbnFlag2, gintRbnFlag3;
        public static clsCommDB.mclsCommDB gobjCommDB;
        public static cntFP.mcntFP gcntFP;
        public static clsEIGYO.mclsEIGYO gobjEigyo;
        public static Frmプリント範囲.Frm条件 gFrmプリント範囲;
        public static DataTable gdtbMain;
        public static DataTable gdtbKyaku;
        public static チェックボックス項目[] gudtラジオボックス項目Data;
        public static 帳票ヘッダー項目[] gudt帳票ヘッダー項目Data;

        [STAThread]
        public static void Main()
        {
            sub初期処理();
            Application.Run(gFrmプリント範囲);
        }

        /// <summary>
        /// 設定の読込み、条件画面の項目、条件画面
        /// </summary>
        public static void sub初期処理()
        {
            var wdicIni = new Dictionary<string, string>();
            // Each line is split at its first '='. Lines without one, or starting with it, are
            // skipped, and a repeated key keeps its last value; for example 'TotalPage = 1' gives
            // key TotalPage and value 1.
            foreach (string wstrLine in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "H2102MT.ini")))
            {
                int wintPos = wstrLine.IndexOf('=');
                if (wintPos > 0) wdicIni[wstrLine.Substring(0, wintPos).Trim()] = wstrLine.Substring(wintPos + 1).Trim();
            }
            // A missing 会社, TotalPage or DB key throws KeyNotFoundException, and a non-integer
            // value throws FormatException, before any form exists.
            gintIni会社 = int.Parse(wdicIni["会社"]);
            gintIniTotalPage = int.Parse(wdicIni["TotalPage"]);
            // The DB value is passed unchanged as the Npgsql connection string.
            gobjCommDB = new clsCommDB.mclsCommDB(wdicIni["DB"]);
            gobjEigyo = new clsEIGYO.mclsEIGYO();

            gudtラジオボックス項目Data = new チェックボックス項目[4];
            gudtラジオボックス項目Data[1] = new チェックボックス項目 { mintFlag = 1, mstrGbxNm = "出力区分", mstrchkNm1 = "明細", mstrchkNm2 = "分類計", mstrchkNm3 = "大分類計" };
            gudtラジオボックス項目Data[2] = new チェックボックス項目 { mintFlag = 1, mstrGbxNm = "期間区分", mstrchkNm1 = "日次", mstrchkNm2 = "週", mstrchkNm3 = "月次", mstrchkNm4 = "4半期", mstrchkNm5 = "年次", mstrchkNm6 = "期間" };
            gudtラジオボックス項目Data[3] = new チェックボックス項目 { mintFlag = 1, mstrGbxNm = "比較", mstrchkNm1 = "予算", mstrchkNm2 = "前年" };

            gudt帳票ヘッダー項目Data = new 帳票ヘッダー項目[4];
            gudt帳票ヘッダー項目Data[1] = new 帳票ヘッダー項目
            {
                mstrHeaderNm1 = "個数", mstrHeaderNm2 = "客数", mstrHeaderNm3 = "売上", mstrHeaderNm4 = "粗利", mstrHeaderNm5 = "予算比",
                mstrHeaderNm7 = "個数", mstrHeaderNm8 = "1客点数", mstrHeaderNm9 = "前年比", mstrHeaderNm10 = "構成比",
                mstrHeaderNm11 = "客数", mstrHeaderNm12 = "前年比", mstrHeaderNm13 = "構成比", mstrHeaderNm14 = "金額",
                mstrHeaderNm17 = "客単価", mstrHeaderNm18 = "点単価", mstrHeaderNm19 = "前年比", mstrHeaderNm20 = "値引",
                mstrHeaderNm21 = "構成比", mstrHeaderNm22 = "粗利額", mstrHeaderNm23 = "粗利率", mstrHeaderNm24 = "前年比",
                mstrHeaderNm25 = "構成比", mstrHeaderNm15 = "売上", mstrHeaderNm26 = "粗利"
            };
            gudt帳票ヘッダー項目Data[2].mstrHeaderNm1 = "部門";
            gudt帳票ヘッダー項目Data[3].mstrHeaderNm1 = "部門名称";

            // This is built last because the constructor reads gudtラジオボックス項目Data set above.
            gFrmプリント範囲 = new Frmプリント範囲.Frm条件();
        }

        /// <summary>
        /// 印刷（条件画面の印刷ボタン）
        /// </summary>
        public static void subプリント処理()
        {
            gintRbn1_Type = gFrmプリント範囲.Fnc選択番号(1);
            gintRbn2_Type = gFrmプリント範囲.Fnc選択番号(2);
            gintRbn3_Type = gFrmプリント範囲.Fnc選択番号(3);
            gintRbnFlag1 = gintRbn1_Type;
            gintRbnFlag2 = gintRbn2_Type;
            gintRbnFlag3 = gintRbn3_Type;
            // The text must match yyyy/MM/dd exactly, as in 2026/12/01; anything else throws
            // FormatException from this click handler before any database work.
            DateTime wdtmFrom = DateTime.ParseExact(gFrmプリント範囲.txt日付From.Text, "yyyy/MM/dd", CultureInfo.InvariantCulture);
            DateTime wdtmTo = DateTime.ParseExact(gFrmプリント範囲.txt日付To.Text, "yyyy/MM/dd", CultureInfo.InvariantCulture);

            gobjCommDB.subPrintSEQ取得();
            // The previous-year range is each date moved back one year, so 2026/12/01–2026/12/07
            // becomes 2025/12/01–2025/12/07; AddYears turns Feb 29 into Feb 28.
            subデータ作成(wdtmFrom, wdtmTo, wdtmFrom.AddYears(-1), wdtmTo.AddYears(-1));

            // The progress form is created before the report and closed only after Print returns,
            // so it exists for the whole run.
            gcntFP = new cntFP.mcntFP();
            // The report's constructor reads gdtbMain.Rows.Count, so it must come after subデータ作成.
            RptH2102MT_Out wrpt = new RptH2102MT_Out();
            wrpt.Run();
            wrpt.Document.Print(false, false);
            gcntFP.Close();
        }

        /// <summary>
        /// 売上（gdtbMain）と客数（gdtbKyaku）の作成。前年は1年前の同じ日付、店舗 99999 は全店の合計
        /// </summary>
        private static void subデータ作成(DateTime dtmFrom, DateTime dtmTo, DateTime dtmZFrom, DateTime dtmZTo)
        {
            // Names are read again from the masters on each print.
            mdic名称.Clear();
            // One scan covers both ranges: each sum picks its rows with a case on ymd, so a day
            // inside both ranges counts in both. The second grouping set drops the store, giving
            // all-store rows whose null tenpo becomes 99999, and ordering by tenpo puts them after
            // stores with lower codes.
            gdtbMain = gobjCommDB.FncSQL実行(
                "select coalesce(u.tenpo, 99999) as tenpo, b.dbnri, m.bunri, u.bumon, m.noprint," +
                " sum(case when u.ymd between @p0 and @p1 then u.kosu else 0 end) as kosu," +
                " sum(case when u.ymd between @p2 and @p3 then u.kosu else 0 end) as z_kosu," +
                " sum(case when u.ymd between @p0 and @p1 then u.kingaku else 0 end) as kingaku," +
                " sum(case when u.ymd between @p0 and @p1 then u.nebik else 0 end) as nebik," +
                " sum(case when u.ymd between @p2 and @p3 then u.kingaku else 0 end) as z_kingaku," +
                " sum(case when u.ymd between @p0 and @p1 then u.arari else 0 end) as arari," +
                " sum(case when u.ymd between @p2 and @p3 then u.arari else 0 end) as z_arari," +
                " sum(case when u.ymd between @p0 and @p1 then u.yosan_urkei else 0 end) as yosan_urkei," +
                " sum(case when u.ymd between @p0 and @p1 then u.yosan_sori else 0 end) as yosan_sori" +
                " from uriage u join bumon_mst m on m.bumon = u.bumon join bunri_mst b on b.bunri = m.bunri" +
                " where u.ymd between @p0 and @p1 or u.ymd between @p2 and @p3" +
                " group by grouping sets ((u.tenpo, b.dbnri, m.bunri, u.bumon, m.noprint), (b.dbnri, m.bunri, u.bumon, m.noprint))" +
                " order by 1, 2, 3, 4", dtmFrom, dtmTo, dtmZFrom, dtmZTo);
            // Customer counts use the same two-range scheme, keyed by store, department, category
            // and item, and no order by is given.
            gdtbKyaku = gobjCommDB.FncSQL実行(
                "select coalesce(k.tenpo, 99999) as tenpo, k.bumon, k.bunri, k.shohin," +
                " sum(case when k.ymd between @p0 and @p1 then k.kyaku else 0 end) as d_kyaku," +
                " sum(case when k.ymd between @p2 and @p3 then k.kyaku else 0 end) as zd_kyaku" +
                " from kyaku k where k.ymd between @p0 and @p1 or k.ymd between @p2 and @p3" +
                " group by grouping sets ((k.tenpo, k.bumon, k.bunri, k.shohin), (k.bumon, k.bunri, k.shohin))",
                dtmFrom, dtmTo, dtmZFrom, dtmZTo);
            // DataColumnCollection matches names case-insensitively, so TENPO finds PostgreSQL's
            // lowercase tenpo. Setting the key throws if two rows share all four values, and it
            // lets rows be looked up with Rows.Find.
            gdtbKyaku.PrimaryKey = new[] { gdtbKyaku.Columns["TENPO"], gdtbKyaku.Columns["BUMON"], gdtbKyaku.Columns["BUNRI"], gdtbKyaku.Columns["SHOHIN"] };
        }

        public static string gFnc店舗名称取得(int intCode)
        {
            return Fnc名称取得("select tenpo_nm from tenpo_mst where tenpo = @p0", intCode);
        }

        public static string gFnc部門名称取得(int intCode)
        {
            return Fnc名称取得("select bumon_nm from bumon_mst where bumon = @p0", intCode);
        }

        public static string gFnc分類名称取得(int intCode)
        {
            return Fnc名称取得("select bunri_nm from bunri_mst where bunri = @p0", intCode);
        }

        public static string gFnc大分類名称取得(int intCode)
        {
            return Fnc名称取得("select dbnri_nm from dbnri_mst where dbnri = @p0", intCode);
        }

        // 印刷中に読んだ名称（印刷ごとに空にする）
        private static readonly Dictionary<string, string> mdic名称 = new Dictionary<string, string>();

        // マスタにない時は空白
        private static string Fnc名称取得(string strSQL, int intCode)
        {
            // The SQL text is part of the key, so code 1 in the store master and code 1 in the
            // department master are cached separately.
            string wstrKey = strSQL + intCode;
            if (!mdic名称.TryGetValue(wstrKey, out string wstr名称))
            {
                DataTable wdtb = gobjCommDB.FncSQL実行(strSQL, intCode);
                // A missing row gives an empty string, which is cached too, so a missing code is
                // queried once per print; a DBNull value also becomes an empty string.
                wstr名称 = wdtb.Rows.Count == 0 ? "" : wdtb.Rows[0][0].ToString();
                mdic名称[wstrKey] = wstr名称;
            }
            return wstr名称;
        }
    }
}
