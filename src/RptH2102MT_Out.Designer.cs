using System.Data;
using System.Reflection;
using GrapeCity.ActiveReports.SectionReportModel;

namespace H2102MT
{
    public partial class RptH2102MT_Out
    {
#pragma warning disable 0169, 0649 // controls are set by name in Add
        private PageHeader PageHeader;
        private GroupHeader GrpHTENPO, GrpHDBNRI, GrpHBUNRI;
        private Detail Detail;
        private GroupFooter GrpFBUNRI, GrpFDBNRI, GrpFTENPO;
        private TextBox txtPGMID, txtVER, txtSEQ, txtTITLE, txtPage, txtTotalPage, txtTENPO_KEY;
        private Label Label5, Label6, lbl検索条件, lbl11, lbl12, lbl13, lblH_TENPO_CD, lblH_TENPO_NM, lblTENKI;
        private Label lblH1, lblH2, lblH3, lblH4, lblH5, lblH6, lblH7, lblH8, lblH9, lblH10, lblH11, lblH12, lblH13,
            lblH14, lblH15, lblH16, lblH17, lblH18, lblH19, lblH20, lblH21, lblH22, lblH23, lblH24, lblH25, lblH26;
        private TextBox txtBUMON_CD, txtBUMON_NM, txtKOSU_KOSU, txtKOSU_K_POINT, txtKOSU_ZENNEN, txtKOSU_KOUSEI, txtKYAKU_KYAKU,
            txtKYAKU_ZENNEN, txtKYAKU_KOUSEI, txtKINGAKU_KINGAKU, txtKINGAKU_K_TANKA, txtKINGAKU_P_TANKA, txtKINGAKU_ZENNEN,
            txtKINGAKU_NEBIK, txtKINGAKU_KOUSEI, txtARARI_ARAKIN, txtARARI_ARA, txtARARI_ZENNEN, txtARARI_KOUSEI,
            txtURIAGE_YOSAN, txtARARI_YOSAN, txtZ_KINGAKU_KINGAKU, txtZ_ARARI_ARAKIN, txtZ_KOSU_KOSU, txtYOSAN_URKEI, txtYOSAN_SORI;
        private TextBox txtBUNRI_CD, txtBUNRI_NM, txtBUNRI_KOSU_KOSU, txtBUNRI_KOSU_K_POINT, txtBUNRI_KOSU_ZENNEN,
            txtBUNRI_KOSU_KOUSEI, txtBUNRI_KYAKU_KYAKU, txtBUNRI_KYAKU_ZENNEN, txtBUNRI_KYAKU_KOUSEI, txtBUNRI_KINGAKU_KINGAKU,
            txtBUNRI_KINGAKU_K_TANKA, txtBUNRI_KINGAKU_P_TANKA, txtBUNRI_KINGAKU_ZENNEN, txtBUNRI_KINGAKU_NEBIK,
            txtBUNRI_KINGAKU_KOUSEI, txtBUNRI_ARARI_ARAKIN, txtBUNRI_ARARI_ARA, txtBUNRI_ARARI_ZENNEN, txtBUNRI_ARARI_KOUSEI,
            txtBUNRI_URIAGE_YOSAN, txtBUNRI_ARARI_YOSAN, txtBUNRI_Z_KINGAKU_KINGAKU, txtBUNRI_Z_ARARI_ARAKIN,
            txtBUNRI_Z_KOSU_KOSU, txtBUNRI_YOSAN_URKEI, txtBUNRI_YOSAN_SORI;
        private TextBox txtDBNRI_CD, txtDBNRI_NM, txtDBNRI_KOSU_KOSU, txtDBNRI_KOSU_K_POINT, txtDBNRI_KOSU_ZENNEN,
            txtDBNRI_KOSU_KOUSEI, txtDBNRI_KYAKU_KYAKU, txtDBNRI_KYAKU_ZENNEN, txtDBNRI_KYAKU_KOUSEI, txtDBNRI_KINGAKU_KINGAKU,
            txtDBNRI_KINGAKU_K_TANKA, txtDBNRI_KINGAKU_P_TANKA, txtDBNRI_KINGAKU_ZENNEN, txtDBNRI_KINGAKU_NEBIK,
            txtDBNRI_KINGAKU_KOUSEI, txtDBNRI_ARARI_ARAKIN, txtDBNRI_ARARI_ARA, txtDBNRI_ARARI_ZENNEN, txtDBNRI_ARARI_KOUSEI,
            txtDBNRI_URIAGE_YOSAN, txtDBNRI_ARARI_YOSAN, txtDBNRI_Z_KINGAKU_KINGAKU, txtDBNRI_Z_ARARI_ARAKIN,
            txtDBNRI_Z_KOSU_KOSU, txtDBNRI_YOSAN_URKEI, txtDBNRI_YOSAN_SORI;
        private TextBox txtTENPO_CD, txtTENPO_NM, txtTENPO_KOSU_KOSU, txtTENPO_KOSU_K_POINT, txtTENPO_KOSU_ZENNEN,
            txtTENPO_KOSU_KOUSEI, txtTENPO_KYAKU_KYAKU, txtTENPO_KYAKU_ZENNEN, txtTENPO_KYAKU_KOUSEI, txtTENPO_KINGAKU_KINGAKU,
            txtTENPO_KINGAKU_K_TANKA, txtTENPO_KINGAKU_P_TANKA, txtTENPO_KINGAKU_ZENNEN, txtTENPO_KINGAKU_NEBIK,
            txtTENPO_KINGAKU_KOUSEI, txtTENPO_ARARI_ARAKIN, txtTENPO_ARARI_ARA, txtTENPO_ARARI_ZENNEN, txtTENPO_ARARI_KOUSEI,
            txtTENPO_URIAGE_YOSAN, txtTENPO_ARARI_YOSAN, txtTENPO_Z_KINGAKU_KINGAKU, txtTENPO_Z_ARARI_ARAKIN,
            txtTENPO_Z_KOSU_KOSU, txtTENPO_YOSAN_URKEI, txtTENPO_YOSAN_SORI;
#pragma warning restore 0169, 0649

        private int i;
        private int mintPage;
        private int mintGyo;
        private bool mbln1LinePrint;
        private int mintI;
        private int mintDitailMax;
        private int mintTenpo;
        private DataRow mRow_Main;

        public RptH2102MT_Out()
        {
            InitializeComponent();
            mintDitailMax = ModH2102MT_Main.gdtbMain.Rows.Count;
        }

        // コントロールを帯に置き、同じ名前のフィールドに入れる
        private void Add(Section band, string name, ARControl control, float left, float top = 0F)
        {
            control.Left = left;
            control.Top = top;
            band.Controls.Add(control);
            GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this, control);
        }

        private void InitializeComponent()
        {
            PageHeader = new PageHeader();
            GrpHTENPO = new GroupHeader { Name = "GrpHTENPO", DataField = "TENPO_KEY", NewPage = NewPage.Before };
            GrpHDBNRI = new GroupHeader { Name = "GrpHDBNRI", DataField = "DBNRI_KEY" };
            GrpHBUNRI = new GroupHeader { Name = "GrpHBUNRI", DataField = "BUNRI_KEY" };
            Detail = new Detail();
            GrpFBUNRI = new GroupFooter();
            GrpFDBNRI = new GroupFooter();
            GrpFTENPO = new GroupFooter();
            Sections.AddRange(new Section[] { PageHeader, GrpHTENPO, GrpHDBNRI, GrpHBUNRI, Detail, GrpFBUNRI, GrpFDBNRI, GrpFTENPO });

            Add(PageHeader, "txtPGMID", new TextBox { DataField = "PGMID" }, 0F);
            Add(PageHeader, "txtVER", new TextBox { DataField = "VER" }, 0.6F);
            Add(PageHeader, "txtSEQ", new TextBox { DataField = "SEQ" }, 1.2F);
            Add(PageHeader, "txtTITLE", new TextBox { DataField = "TITLE" }, 4F);
            Add(PageHeader, "Label6", new Label { DataField = "DATE" }, 8.5F);
            Add(PageHeader, "txtPage", new TextBox { SummaryType = SummaryType.PageCount, SummaryRunning = SummaryRunning.All }, 10.2F);
            Add(PageHeader, "Label5", new Label { Text = "/" }, 10.5F);
            Add(PageHeader, "txtTotalPage", new TextBox { SummaryType = SummaryType.PageCount }, 10.7F);
            Add(PageHeader, "lbl検索条件", new Label(), 0F, 0.2F);
            Add(PageHeader, "lbl11", new Label { Visible = false }, 4F, 0.2F);
            Add(PageHeader, "lbl12", new Label { Visible = false }, 6F, 0.2F);
            Add(PageHeader, "lbl13", new Label { Visible = false }, 8F, 0.2F);
            // 見出し: 1-5 は列のまとまり、6・16 はコードと名称、ほかは値の列の順
            int[] wintGroup = { 0, 4, 7, 13, 17 };
            int[] wintColumn = { 6, 16, 7, 8, 9, 10, 11, 12, 13, 14, 17, 18, 19, 20, 21, 22, 23, 24, 25, 15, 26 };
            for (int n = 0; n < wintGroup.Length; n++) Add(PageHeader, "lblH" + (n + 1), new Label(), 1.5F + wintGroup[n] * 0.5F, 0.4F);
            for (int n = 0; n < wintColumn.Length; n++) Add(PageHeader, "lblH" + wintColumn[n], new Label(), (n - 2) * 0.5F + 1.5F, 0.6F);

            Add(GrpHTENPO, "lblH_TENPO_CD", new Label { DataField = "H_TENPO_CD" }, 0F);
            Add(GrpHTENPO, "lblH_TENPO_NM", new Label { DataField = "H_TENPO_NM" }, 0.5F);
            Add(GrpHTENPO, "lblTENKI", new Label { Visible = false }, 3F);
            Add(GrpHTENPO, "txtTENPO_KEY", new TextBox { DataField = "TENPO_KEY", Visible = false }, 5F);

            // 明細・分類計・大分類計・店舗計の値の列（左から、後ろの 5 列は位置を TypeInitialize が決めるか、印字しない）
            string[] wstrColumn = { "KOSU_KOSU", "KOSU_K_POINT", "KOSU_ZENNEN", "KOSU_KOUSEI", "KYAKU_KYAKU", "KYAKU_ZENNEN",
                "KYAKU_KOUSEI", "KINGAKU_KINGAKU", "KINGAKU_K_TANKA", "KINGAKU_P_TANKA", "KINGAKU_ZENNEN", "KINGAKU_NEBIK",
                "KINGAKU_KOUSEI", "ARARI_ARAKIN", "ARARI_ARA", "ARARI_ZENNEN", "ARARI_KOUSEI", "URIAGE_YOSAN", "ARARI_YOSAN",
                "Z_KINGAKU_KINGAKU", "Z_ARARI_ARAKIN", "Z_KOSU_KOSU", "YOSAN_URKEI", "YOSAN_SORI" };
            string wstrSum = " KOSU_KOSU Z_KOSU_KOSU KINGAKU_KINGAKU KINGAKU_NEBIK Z_KINGAKU_KINGAKU ARARI_ARAKIN Z_ARARI_ARAKIN YOSAN_URKEI YOSAN_SORI ";
            var wBands = new[] { ((Section)Detail, "BUMON", (string)null), (GrpFBUNRI, "BUNRI", "GrpHBUNRI"), (GrpFDBNRI, "DBNRI", "GrpHDBNRI"), (GrpFTENPO, "TENPO", "GrpHTENPO") };
            foreach (var (band, code, group) in wBands)
            {
                Add(band, "txt" + code + "_CD", new TextBox { DataField = code + "_CD" }, 0F);
                Add(band, "txt" + code + "_NM", new TextBox { DataField = code + "_NM" }, 0.5F);
                for (int n = 0; n < wstrColumn.Length; n++)
                {
                    bool wblnSum = wstrSum.Contains(" " + wstrColumn[n] + " ");
                    Add(band, "txt" + (group == null ? "" : code + "_") + wstrColumn[n], new TextBox
                    {
                        DataField = group == null || wblnSum ? wstrColumn[n] : null,
                        OutputFormat = wblnSum ? "#,##0" : null,
                        SummaryType = group != null && wblnSum ? SummaryType.SubTotal : SummaryType.None,
                        SummaryGroup = group,
                        Visible = n < 21
                    }, 1.5F + n * 0.5F);
                }
            }

            DataInitialize += RptH2102MT_Out_DataInitialize;
            FetchData += RptH2102MT_Out_FetchData;
            GrpHTENPO.Format += GrpHTENPO_Format;
            Detail.Format += Detail_Format;
            GrpFBUNRI.Format += GrpFBUNRI_Format;
            GrpFDBNRI.Format += GrpFDBNRI_Format;
            GrpFTENPO.Format += GrpFTENPO_Format;
        }
    }
}
