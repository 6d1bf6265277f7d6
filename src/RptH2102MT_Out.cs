/*
 * Builds a sales list report by reading rows of a shared main table one at a time and laying them
 * out under store, major-category and classification groups. DataInitialize runs first: it sets
 * which sections print from the layout type, overlaps each budget box with its prior-year box,
 * registers the data fields, resets counters and fills header values. FetchData then copies each
 * row into those fields until the row index passes the detail maximum, updating a shared progress
 * display. The section Format handlers add bookmarks chosen by a mode flag, shade detail rows
 * alternately using counter i, which every group footer resets, and call per-level print routines.
 */
using System;
using System.Drawing.Printing;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.SectionReportModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace H2102MT
{
    /// <summary>
    /// 売上高一覧表
    /// </summary>
    public partial class RptH2102MT_Out : SectionReport
    {
        /// <summary>
        /// Runs once before any FetchData call, so the field list and section visibility set here
        /// are in place for every row.
        /// </summary>
        private void RptH2102MT_Out_DataInitialize(System.Object sender, System.EventArgs e)
        {

            // 日付ラベルの移動
            if ((ModH2102MT_Main.gintIniTotalPage == 1))
            {
                // 日付
                Label6.Left = 9.66F;

                // ページ数
                txtTotalPage.SummaryRunning = SummaryRunning.All;

                // ラベル
                txtPage.Visible = false;
                Label5.Visible = false;
            }

            // 印刷条件を印刷する
            sub検索条件設定処理();

            //初期化
            GrpFDBNRI.Visible = true;
            GrpFTENPO.Visible = true;

            // Layout type: 1 prints detail rows and classification footers, 2 keeps classification
            // footers but hides detail rows, and 3 hides both so only major-category and store
            // footers remain. Any other value behaves like 1.
            switch (ModH2102MT_Main.gintRbn1_Type)
            {
                case 1:
                    Detail.Visible = true;
                    GrpFBUNRI.Visible = true;
                    break;
                case 2:
                    Detail.Visible = false;
                    GrpFBUNRI.Visible = true;
                    break;
                case 3:
                    Detail.Visible = false;
                    GrpFBUNRI.Visible = false;
                    break;
                default:
                    Detail.Visible = true;
                    GrpFBUNRI.Visible = true;
                    break;

            }

            // Each call pairs a budget box with its prior-year box at one level: detail,
            // classification, major category and store.
            TypeInitialize(txtURIAGE_YOSAN, txtZ_KINGAKU_KINGAKU);
            TypeInitialize(txtARARI_YOSAN, txtZ_ARARI_ARAKIN);

            TypeInitialize(txtBUNRI_URIAGE_YOSAN, txtBUNRI_Z_KINGAKU_KINGAKU);
            TypeInitialize(txtBUNRI_ARARI_YOSAN, txtBUNRI_Z_ARARI_ARAKIN);

            TypeInitialize(txtDBNRI_URIAGE_YOSAN, txtDBNRI_Z_KINGAKU_KINGAKU);
            TypeInitialize(txtDBNRI_ARARI_YOSAN, txtDBNRI_Z_ARARI_ARAKIN);

            TypeInitialize(txtTENPO_URIAGE_YOSAN, txtTENPO_Z_KINGAKU_KINGAKU);
            TypeInitialize(txtTENPO_ARARI_YOSAN, txtTENPO_Z_ARARI_ARAKIN);

            // データソースにフィールドを割り当てる
            Fields.Add("PGMID");
            Fields.Add("VER");
            Fields.Add("SEQ");
            Fields.Add("DATE");
            Fields.Add("TITLE");
            Fields.Add("H_TENPO_CD");
            Fields.Add("H_TENPO_NM");
            Fields.Add("BUNRI_KEY");
            Fields.Add("DBNRI_KEY");
            Fields.Add("TENPO_KEY");
            Fields.Add("KOSU_KOSU");
            Fields.Add("KOSU_K_POINT");
            Fields.Add("KOSU_ZENNEN");
            Fields.Add("KOSU_KOUSEI");
            Fields.Add("Z_KOSU_KOSU");
            Fields.Add("KYAKU_KYAKU");
            Fields.Add("KYAKU_ZENNEN");
            Fields.Add("KYAKU_KOUSEI");
            Fields.Add("KINGAKU_KINGAKU");
            Fields.Add("KINGAKU_K_TANKA");
            Fields.Add("KINGAKU_P_TANKA");
            Fields.Add("KINGAKU_ZENNEN");
            Fields.Add("KINGAKU_NEBIK");
            Fields.Add("KINGAKU_KOUSEI");
            Fields.Add("Z_KINGAKU_KINGAKU");
            Fields.Add("ARARI_ARAKIN");
            Fields.Add("ARARI_ARA");
            Fields.Add("ARARI_ZENNEN");
            Fields.Add("ARARI_KOUSEI");
            Fields.Add("Z_ARARI_ARAKIN");
            Fields.Add("URIAGE_YOSAN");
            Fields.Add("ARARI_YOSAN");
            Fields.Add("YOSAN_URKEI");
            Fields.Add("YOSAN_SORI");
            Fields.Add("BUMON_CD");
            Fields.Add("BUMON_NM");
            Fields.Add("BUNRI_CD");
            Fields.Add("BUNRI_NM");
            Fields.Add("DBNRI_CD");
            Fields.Add("DBNRI_NM");
            Fields.Add("TENPO_CD");
            Fields.Add("TENPO_NM");

            //-----------------
            i = 0;
            mintPage = 0;
            mintGyo = 0;
            mbln1LinePrint = true;

            //-----------------
            Fields["PGMID"].Value = ModH2102MT_Main.gstrPGMID;
            Fields["VER"].Value = ModH2102MT_Main.gstrVER;
            // "#######0" prints the number with no padding, and zero still prints as "0", e.g. 42
            // gives "42".
            Fields["SEQ"].Value = Strings.Format(ModH2102MT_Main.gobjCommDB.mintPrintSEQ_999, "#######0");
            Fields["DATE"].Value = Strings.Format(DateAndTime.Now, "印字日時 : yyyy年MM月dd日 HH:mm:ss");

            // The title suffix names the period kind; a value outside 1 to 6 leaves TITLE unset.
            switch (ModH2102MT_Main.gintRbnFlag2)
            {
                case 1:
                    Fields["TITLE"].Value = ModH2102MT_Main.gHeaderTitle + "（日次）";
                    break;
                case 2:
                    Fields["TITLE"].Value = ModH2102MT_Main.gHeaderTitle + "（週）";
                    break;
                case 3:
                    Fields["TITLE"].Value = ModH2102MT_Main.gHeaderTitle + "（月次）";
                    break;
                case 4:
                    Fields["TITLE"].Value = ModH2102MT_Main.gHeaderTitle + "（4半期）";
                    break;
                case 5:
                    Fields["TITLE"].Value = ModH2102MT_Main.gHeaderTitle + "（年次）";
                    break;
                case 6:
                    Fields["TITLE"].Value = ModH2102MT_Main.gHeaderTitle + "（期間）";
                    break;
            }

            // Progress slot 0 holds the total row count, and FetchData writes the running position
            // into slot 1.
            ModH2102MT_Main.gcntFP.mcntFPintPbar[0] = mintDitailMax;
        }

        /// <summary>
        /// Places the prior-year box on top of the budget box so that they share one position. Flag
        /// 1 shows only the budget box and flag 2 only the prior-year box. Any other value leaves
        /// both as designed, which can overlap them.
        /// </summary>
        private void TypeInitialize(GrapeCity.ActiveReports.SectionReportModel.TextBox yosan, GrapeCity.ActiveReports.SectionReportModel.TextBox zennen) {


            // 位置合わせ
            zennen.Location = yosan.Location;

            // ==表示制御 ==============================================
            if ((ModH2102MT_Main.gintRbnFlag3 == 1))
            {
                // 予算のみ
                yosan.Visible = true;
                zennen.Visible = false;
            }
            else if ((ModH2102MT_Main.gintRbnFlag3 == 2))
            {
                // 前年のみ
                yosan.Visible = false;
                zennen.Visible = true;
            }
        }


        /// <summary>
        /// Supplies one table row per call. With a maximum of 3, rows 0, 1 and 2 are fetched, and
        /// the fourth call, at index 3, reports EOF.
        /// </summary>
        private void RptH2102MT_Out_FetchData(object sender, GrapeCity.ActiveReports.SectionReport.FetchEventArgs eArgs) {
            if (mintI > mintDitailMax - 1)
            {
                eArgs.EOF = true;
                return;
            }
            mRow_Main = ModH2102MT_Main.gdtbMain.Rows[mintI];
            // Repeats the layout-type choice for each row and also forces the major-category
            // footer on. There is no default, so other values keep whatever visibility the
            // previous row left.
            switch (ModH2102MT_Main.gintRbn1_Type)
            {
                case 1:
                    Detail.Visible = true;
                    GrpFBUNRI.Visible = true;
                    GrpFDBNRI.Visible = true;
                    break;
                case 2:
                    Detail.Visible = false;
                    GrpFBUNRI.Visible = true;
                    GrpFDBNRI.Visible = true;
                    break;
                case 3:
                    Detail.Visible = false;
                    GrpFBUNRI.Visible = false;
                    GrpFDBNRI.Visible = true;
                    break;
            }

            // A row flagged NOPRINT hides the detail section. For types 1 to 3, the switch above
            // turns it back on for the next row.
            if ((Conversions.ToBoolean(mRow_Main["NOPRINT"]) == true))
            {
                Detail.Visible = false;
            }

            //******************************************
            // データ設定
            //******************************************
            //-----------------
            Fields["BUNRI_KEY"].Value = Strings.Format(mRow_Main["BUNRI"], "###0");
            Fields["DBNRI_KEY"].Value = Strings.Format(mRow_Main["DBNRI"], "###0");
            Fields["TENPO_KEY"].Value = Strings.Format(mRow_Main["TENPO"], "####0");

            lblH_TENPO_CD.Visible = true;
            txtTENPO_CD.Visible = true;
            // Store 99999 marks a store-total row: the code label and box are hidden, and a fixed
            // total name replaces the looked-up store name.
            if ((Conversions.ToInteger(mRow_Main["TENPO"]) == 99999))
            {
                lblH_TENPO_CD.Visible = false;
                txtTENPO_CD.Visible = false;

                Fields["H_TENPO_CD"].Value = "99999";
                Fields["H_TENPO_NM"].Value = "店舗合計";
                Fields["TENPO_CD"].Value = "99999";
                Fields["TENPO_NM"].Value = "店舗合計";
            }
            else
            {
                //-----------------
                Fields["H_TENPO_CD"].Value = Strings.Format(mRow_Main["TENPO"], "####0");
                Fields["H_TENPO_NM"].Value = ModH2102MT_Main.gFnc店舗名称取得(Conversions.ToInteger(mRow_Main["TENPO"]));
                Fields["TENPO_CD"].Value = Strings.Format(mRow_Main["TENPO"], "####0");
                Fields["TENPO_NM"].Value = ModH2102MT_Main.gFnc店舗名称取得(Conversions.ToInteger(mRow_Main["TENPO"]));
            }

            //-----------------
            Fields["BUMON_CD"].Value = Strings.Format(mRow_Main["BUMON"], "###0");
            Fields["BUMON_NM"].Value = ModH2102MT_Main.gFnc部門名称取得(Conversions.ToInteger(mRow_Main["BUMON"]));

            //-----------------
            Fields["BUNRI_CD"].Value = Strings.Format(mRow_Main["BUNRI"], "###0");
            Fields["BUNRI_NM"].Value = ModH2102MT_Main.gFnc分類名称取得(Conversions.ToInteger(mRow_Main["BUNRI"]));

            //-----------------
            Fields["DBNRI_CD"].Value = Strings.Format(mRow_Main["DBNRI"], "###0");
            Fields["DBNRI_NM"].Value = ModH2102MT_Main.gFnc大分類名称取得(Conversions.ToInteger(mRow_Main["DBNRI"]));

            //売上高一覧の項目設定
            SubプリントData_BUMON();

            // Advances only after all fields are filled, so the progress value equals the number
            // of rows already supplied.
            mintI = mintI + 1;

            ModH2102MT_Main.gcntFP.mcntFPintPbar[1] = mintI;
            ModH2102MT_Main.gcntFP.cntsubFP_Disp(6);

            // False tells the report that a record was supplied for this call.
            eArgs.EOF = false;

        }

        /// <summary>
        /// Runs for each printed detail row. The backslash in the bookmark text nests the
        /// department entry under the store entry in the bookmark tree.
        /// </summary>
        private void Detail_Format(System.Object sender, System.EventArgs e)
        {
            // ブックマーク
            if ((ModH2102MT_Main.gintRbnFlag1 == 1))
            {
                Detail.AddBookmark("(店舗：" + txtTENPO_KEY.Text + ")" + lblH_TENPO_NM.Text + "\\" + "(部門：" + txtBUMON_CD.Text + ")" + txtBUMON_NM.Text);
            }

            // 集計毎の明細色変え
            if ((i % 2 == 0))
                Detail.BackColor = System.Drawing.Color.Gainsboro;
            else
                Detail.BackColor = System.Drawing.Color.White;

            // Even counts shade the row grey and odd counts white. Because footers reset i to 0,
            // the first row after each footer is grey.
            i = i + 1;
        }

        /// <summary>
        /// Bookmarks at classification level only when bookmark mode is 2.
        /// </summary>
        private void GrpFBUNRI_Format(Object sender, EventArgs e)
        {
            // ブックマーク
            if ((ModH2102MT_Main.gintRbnFlag1 == 2))
            {
				GrpFBUNRI.AddBookmark("(店舗：" + lblH_TENPO_CD.Text + ")" + lblH_TENPO_NM.Text + "\\" + "(ｸﾞﾙｰﾌﾟ：" + txtBUNRI_CD.Text + ")" + txtBUNRI_NM.Text);
            }

            // An empty store code box sets mintTenpo to the store-total code 99999; otherwise the
            // code is parsed from the header label, and ToInteger throws on non-numeric text.
            if(string.IsNullOrEmpty(txtTENPO_CD.Text))
            {
                mintTenpo = 99999;
            }
            else {
                mintTenpo = Conversions.ToInteger(lblH_TENPO_CD.Text);
            } 
            
            // Re-resolves the classification name from the code in the footer box rather than from
            // the field value.
            txtBUNRI_NM.Text = ModH2102MT_Main.gFnc分類名称取得(Conversions.ToInteger(txtBUNRI_CD.Text));

            //売上高一覧の項目設定
            SubプリントData_BUNRI();

            // Restarts the detail shading so that the next group begins with a grey row.
            i = 0;

        }
        /// <summary>
        /// Same steps as the classification footer, at major-category level, with bookmarks when
        /// the mode is 3.
        /// </summary>
        private void GrpFDBNRI_Format(Object sender, EventArgs e)
        {

            // ブックマーク
            if ((ModH2102MT_Main.gintRbnFlag1 == 3))
            {
                GrpFDBNRI.AddBookmark("(店舗：" + lblH_TENPO_CD.Text + ")" + lblH_TENPO_NM.Text + "\\" + "(大分類：" + txtDBNRI_CD.Text + ")" + txtDBNRI_NM.Text);
            }

            if(string.IsNullOrEmpty(txtTENPO_CD.Text)) 
            {
                mintTenpo = 99999;
            } 
            else
            {
                mintTenpo = Conversions.ToInteger(lblH_TENPO_CD.Text);

            }

            txtDBNRI_NM.Text = ModH2102MT_Main.gFnc大分類名称取得(Conversions.ToInteger(txtDBNRI_CD.Text));

            //売上高一覧の項目設定
            SubプリントData_DBNRI();

            i = 0;

        }

        /// <summary>
        /// Store footer: sets mintTenpo the same way, then prints the store-level totals; it adds
        /// no bookmark.
        /// </summary>
        private void GrpFTENPO_Format(object sender, EventArgs e)
        {

            if(string.IsNullOrEmpty(txtTENPO_CD.Text))
            {
                mintTenpo = 99999;
            }
            else
            {
                mintTenpo = Conversions.ToInteger(lblH_TENPO_CD.Text);
            }

            //売上高一覧の項目設定
            SubプリントData_TENPO();

            i = 0;


        }
        
        /// <summary>
        /// Shows a weather line only in daily mode (flag 1); in other modes the label keeps its
        /// designed state.
        /// </summary>
        private void GrpHTENPO_Format(Object sender, EventArgs e) {
            //------------------------
            //=== グループ（店別） ===
            //------------------------
            // 天気
            if ((ModH2102MT_Main.gintRbnFlag2 == 1))
            {
                lblTENKI.Visible = true;
                lblTENKI.Text = "";
                
                // A blank store code skips the lookup and leaves the label empty.
                if (Strings.Trim(lblH_TENPO_CD.Text) != "")
                {

                    // Fills in the company, the store and the date on the shared object before the
                    // lookup reads them.
                    clsEIGYO.mclsEIGYO mobjEigyo = ModH2102MT_Main.gobjEigyo;

                    mobjEigyo.mintKAISYA = ModH2102MT_Main.gintIni会社;
                    mobjEigyo.mintTENPO = Conversions.ToInteger(lblH_TENPO_CD.Text);
                    // Takes the From date with its slashes removed, so text in yyyy/MM/dd form
                    // becomes an integer in yyyyMMdd form.
                    mobjEigyo.mintYMD = Conversions.ToInteger(Strings.Replace(ModH2102MT_Main.gFrmプリント範囲.txt日付From.Text, "/", "", 1, -1, CompareMethod.Binary));

                    // The label text is set only when the lookup returns true; otherwise it stays
                    // empty.
                    if (mobjEigyo.Fnc日付_３天気名称())
                    {
                        lblTENKI.Text = "天候 : " + mobjEigyo.mstrTENKINM1;
                    }
                    // Clears only this local reference; the shared object in the main module
                    // remains.
                    mobjEigyo = null;

                }
            }
        }

    }
}
