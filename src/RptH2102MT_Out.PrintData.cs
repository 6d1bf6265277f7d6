/*
 * Fills the computed columns and heading labels of a section report. The store total row is
 * handled by SubプリントData_TENPO, which reads the printed text boxes and writes ratio texts.
 * Department detail rows, class totals and major class totals all go through Sub算出項目設定. Each
 * caller passes a getter and a setter, so the same rules work on report Fields or on text boxes
 * found by name through Fncテキスト. Share ratios divide by store sums taken from
 * ModH2102MT_Main.gdtbMain and cached by store number, and customer counts come from
 * ModH2102MT_Main.gdtbKyaku via a four-part key. sub検索条件設定処理 writes the condition line, the radio
 * button choices and the column headings from shared data in ModH2102MT_Main.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace H2102MT
{
	public partial class RptH2102MT_Out : GrapeCity.ActiveReports.SectionReport
	{
		/// <summary>
		/// プリントDataｻﾌﾞﾙｰﾁﾝ(ﾃﾞｰﾀｾｯﾄ)
		/// </summary>
		private void SubプリントData_TENPO()
		{
			// Set from the store customer row and reused for the customer unit price; it stays 0
			// when no row is found, and that blanks the price.
			decimal tmpKyaku;

			// Key order is store, department, class, item, and must match the primary key of
			// gdtbKyaku; Rows.Find returns null when no row matches.
			object[] wvntFind = new object[4];
			//店舗,部門,分類,商品
			wvntFind[0] = mintTenpo;
			// 9999 in department, class and item marks the store-wide total row of the customer
			// table; the same key serves every lookup below.
			wvntFind[1] = 9999;
			wvntFind[2] = 9999;
			wvntFind[3] = 9999;
			//来店客数検索
			DataRow wobjFindRow = ModH2102MT_Main.gdtbKyaku.Rows.Find(wvntFind);
			//来店客数
			if (wobjFindRow == null) {
				txtTENPO_KOSU_K_POINT.Text = "";
			} else {
				// The non-short-circuit | converts both operands even when the first is zero, so
				// each text box read here must hold text that Conversions.ToDecimal accepts.
				if (Conversions.ToDecimal(txtTENPO_KOSU_KOSU.Text) == 0 | Conversions.ToDecimal(wobjFindRow["D_KYAKU"]) == 0) {
					txtTENPO_KOSU_K_POINT.Text = "";
				} else {
					// Items per customer, truncated to one decimal by multiplying by 10, applying
					// Fix and dividing by 10: 125 items over 40 customers gives 31.25, then 31,
					// then 3.1.
					decimal c_point = (Conversions.ToDecimal(txtTENPO_KOSU_KOSU.Text) / Conversions.ToDecimal(wobjFindRow["D_KYAKU"])) * 10;
					c_point = Convert.ToInt32(Conversion.Fix(c_point));
					c_point = c_point / 10;
					txtTENPO_KOSU_K_POINT.Text = Strings.Format(c_point, "##,###,##0.0");
				}
			}
			//個数構成比
			txtTENPO_KOSU_KOUSEI.Text = "";
			//個数前年比
			if (Conversions.ToDecimal(txtTENPO_KOSU_KOSU.Text) == 0 | Conversions.ToDecimal(txtTENPO_Z_KOSU_KOSU.Text) == 0) {
				// Blank when either year's count is zero, so the division below never sees a zero
				// divisor.
				txtTENPO_KOSU_ZENNEN.Text = "";
			} else {
				// This year over last year as a percentage: 110 items against 100 gives "110.00%".
				txtTENPO_KOSU_ZENNEN.Text = Strings.Format((Conversions.ToDecimal(txtTENPO_KOSU_KOSU.Text) / Conversions.ToDecimal(txtTENPO_Z_KOSU_KOSU.Text)) * 100, "###0.00") + "%";
			}
			//来店客数検索
			wobjFindRow = ModH2102MT_Main.gdtbKyaku.Rows.Find(wvntFind);
			//客数
			if (wobjFindRow == null) {
				txtTENPO_KYAKU_KYAKU.Text = "";
				// Zero here blanks the customer unit price further down.
				tmpKyaku = 0;
			} else {
				txtTENPO_KYAKU_KYAKU.Text = Strings.Format(Conversions.ToDecimal(wobjFindRow["D_KYAKU"]), "####,###,##0");
				tmpKyaku = Conversions.ToDecimal(wobjFindRow["D_KYAKU"]);
			}
			//客数構成比
			txtTENPO_KYAKU_KOUSEI.Text = "";
			//来店客数検索
			wobjFindRow = ModH2102MT_Main.gdtbKyaku.Rows.Find(wvntFind);
			//客数前年比
			if (wobjFindRow == null) {
				txtTENPO_KYAKU_ZENNEN.Text = "";
			} else {
				// ZD_KYAKU is last year's customer count on the same row; either value being zero
				// blanks the ratio.
				if (Conversions.ToDecimal(wobjFindRow["D_KYAKU"]) == 0 | Conversions.ToDecimal(wobjFindRow["ZD_KYAKU"]) == 0) {
					txtTENPO_KYAKU_ZENNEN.Text = "";
				} else {
					txtTENPO_KYAKU_ZENNEN.Text = Strings.Format(((Conversions.ToDecimal(wobjFindRow["D_KYAKU"]) / Conversions.ToDecimal(wobjFindRow["ZD_KYAKU"])) * 100), "###0.00") + "%";
				}
			}
			//客単価
			if (Conversions.ToDecimal(txtTENPO_KINGAKU_KINGAKU.Text) == 0 | tmpKyaku == 0) {
				txtTENPO_KINGAKU_K_TANKA.Text = "";
			} else {
				// Customer unit price, with the fraction cut off by Fix: sales of 250000 over 40
				// customers gives 6250, shown as "6,250".
				txtTENPO_KINGAKU_K_TANKA.Text = Strings.Format(Conversion.Fix(Conversions.ToDecimal(txtTENPO_KINGAKU_KINGAKU.Text) / tmpKyaku), "####,###,##0");
			}
			//点数単価
			if (Conversions.ToDecimal(txtTENPO_KINGAKU_KINGAKU.Text) == 0 | Conversions.ToDecimal(txtTENPO_KOSU_KOSU.Text) == 0) {
				txtTENPO_KINGAKU_P_TANKA.Text = "";
			} else {
				// Item unit price, truncated the same way: 1000 over 3 items gives 333.
				txtTENPO_KINGAKU_P_TANKA.Text = Strings.Format(Conversion.Fix(Conversions.ToDecimal(txtTENPO_KINGAKU_KINGAKU.Text) / Conversions.ToDecimal(txtTENPO_KOSU_KOSU.Text)), "####,###,##0");
			}
			//金額構成比
			txtTENPO_KINGAKU_KOUSEI.Text = "";
			//金額前年比
			if (Conversions.ToDecimal(txtTENPO_KINGAKU_KINGAKU.Text) == 0 | Conversions.ToDecimal(txtTENPO_Z_KINGAKU_KINGAKU.Text) == 0) {
				txtTENPO_KINGAKU_ZENNEN.Text = "";
			} else {
				txtTENPO_KINGAKU_ZENNEN.Text = Strings.Format((Conversions.ToDecimal(txtTENPO_KINGAKU_KINGAKU.Text) / Conversions.ToDecimal(txtTENPO_Z_KINGAKU_KINGAKU.Text)) * 100, "###0.00") + "%";
			}
			//粗利率
			if (Conversions.ToDecimal(txtTENPO_ARARI_ARAKIN.Text) == 0 | Conversions.ToDecimal(txtTENPO_KINGAKU_KINGAKU.Text) == 0) {
				txtTENPO_ARARI_ARA.Text = "";
			} else {
				// Gross margin rate is gross profit over sales; only zero is blanked, so a
				// negative profit prints a negative percentage.
				txtTENPO_ARARI_ARA.Text = Strings.Format((Conversions.ToDecimal(txtTENPO_ARARI_ARAKIN.Text) / Conversions.ToDecimal(txtTENPO_KINGAKU_KINGAKU.Text)) * 100, "###0.00") + "%";
			}
			//構成比
			txtTENPO_ARARI_KOUSEI.Text = "";
			//粗利額　前年比
			if (Conversions.ToDecimal(txtTENPO_ARARI_ARAKIN.Text) == 0 | Conversions.ToDecimal(txtTENPO_Z_ARARI_ARAKIN.Text) == 0) {
				txtTENPO_ARARI_ZENNEN.Text = "";
			} else {
				txtTENPO_ARARI_ZENNEN.Text = Strings.Format((Conversions.ToDecimal(txtTENPO_ARARI_ARAKIN.Text) / Conversions.ToDecimal(txtTENPO_Z_ARARI_ARAKIN.Text)) * 100, "###0.00") + "%";
			}
			//売上予算比（売上）
			if (Conversions.ToDecimal(txtTENPO_KINGAKU_KINGAKU.Text) == 0 | Conversions.ToDecimal(txtTENPO_YOSAN_URKEI.Text) == 0) {
				txtTENPO_URIAGE_YOSAN.Text = "";
			} else {
				// Sales against the sales budget, as a percentage.
				txtTENPO_URIAGE_YOSAN.Text = Strings.Format((Conversions.ToDecimal(txtTENPO_KINGAKU_KINGAKU.Text) / Conversions.ToDecimal(txtTENPO_YOSAN_URKEI.Text)) * 100, "###0.00") + "%";
			}
			//粗利予算比（粗利額）
			if (Conversions.ToDecimal(txtTENPO_ARARI_ARAKIN.Text) == 0 | Conversions.ToDecimal(txtTENPO_YOSAN_SORI.Text) == 0) {
				txtTENPO_ARARI_YOSAN.Text = "";
			} else {
				txtTENPO_ARARI_YOSAN.Text = Strings.Format((Conversions.ToDecimal(txtTENPO_ARARI_ARAKIN.Text) / Conversions.ToDecimal(txtTENPO_YOSAN_SORI.Text)) * 100, "###0.00") + "%";
			}
		}
		/// <summary>
		/// プリントDataｻﾌﾞﾙｰﾁﾝ(部門明細)
		/// </summary>
		private void SubプリントData_BUMON()
		{
			// 金額は数値のまま渡し、フッターで合計する
			Fields["KOSU_KOSU"].Value = Conversions.ToDecimal(mRow_Main["KOSU"]);
			// The Z_ fields hold last year's figures and the YOSAN fields hold budgets; Sub算出項目設定
			// reads them back through the getter.
			Fields["Z_KOSU_KOSU"].Value = Conversions.ToDecimal(mRow_Main["Z_KOSU"]);
			Fields["KINGAKU_KINGAKU"].Value = Conversions.ToDecimal(mRow_Main["KINGAKU"]);
			Fields["KINGAKU_NEBIK"].Value = Conversions.ToDecimal(mRow_Main["NEBIK"]);
			Fields["Z_KINGAKU_KINGAKU"].Value = Conversions.ToDecimal(mRow_Main["Z_KINGAKU"]);
			Fields["ARARI_ARAKIN"].Value = Conversions.ToDecimal(mRow_Main["ARARI"]);
			Fields["Z_ARARI_ARAKIN"].Value = Conversions.ToDecimal(mRow_Main["Z_ARARI"]);
			Fields["YOSAN_URKEI"].Value = Conversions.ToDecimal(mRow_Main["YOSAN_URKEI"]);
			Fields["YOSAN_SORI"].Value = Conversions.ToDecimal(mRow_Main["YOSAN_SORI"]);
			// The store number also selects the share denominators cached in Sub算出項目設定.
			int wintTenpo = Conversions.ToInteger(mRow_Main["TENPO"]);
			//店舗,部門,分類,商品
			DataRow wobjFindRow = ModH2102MT_Main.gdtbKyaku.Rows.Find(new object[] { wintTenpo, Conversions.ToInteger(mRow_Main["BUMON"]), 9999, 9999 });
			// Customer row key is this store and department with 9999 for class and item. Inputs
			// stay decimal in Fields, while results are written as strings under different names,
			// so no input is overwritten before it is read.
			Sub算出項目設定(wintTenpo, wobjFindRow, strName => Conversions.ToDecimal(Fields[strName].Value), (strName, strText) => Fields[strName].Value = strText);
		}
		/// <summary>
		/// プリントDataｻﾌﾞﾙｰﾁﾝ(分類計)
		/// </summary>
		private void SubプリントData_BUNRI()
		{
			//店舗,部門,分類,商品
			DataRow wobjFindRow = ModH2102MT_Main.gdtbKyaku.Rows.Find(new object[] { mintTenpo, 9999, Conversions.ToInteger(txtBUNRI_CD.Text), 9999 });
			// The class code comes from txtBUNRI_CD, with 9999 for department and item. The prefix
			// maps a name like KOSU_KOSU to txtBUNRI_KOSU_KOSU, so every name used by Sub算出項目設定
			// needs such a text box.
			Sub算出項目設定(mintTenpo, wobjFindRow, strName => Conversions.ToDecimal(Fncテキスト("BUNRI_" + strName).Text), (strName, strText) => Fncテキスト("BUNRI_" + strName).Text = strText);
		}
		/// <summary>
		/// プリントDataｻﾌﾞﾙｰﾁﾝ(大分類計)。客数の表に大分類の行はなく、客数の項目は空白
		/// </summary>
		private void SubプリントData_DBNRI()
		{
			// A null customer row blanks the four customer columns, and the customer unit price is
			// blank too because the customer count stays 0.
			Sub算出項目設定(mintTenpo, null, strName => Conversions.ToDecimal(Fncテキスト("DBNRI_" + strName).Text), (strName, strText) => Fncテキスト("DBNRI_" + strName).Text = strText);
		}
		// 構成比の分母(店舗の個数・金額・粗利額)、店舗が変わった時だけ集計する
		private int mintKouseiTenpo = -1;
		/// <summary>
		/// Store totals for share ratios, valid only for store mintKouseiTenpo; its starting value
		/// of -1 forces the first call to compute them.
		/// </summary>
		private decimal mdecTenpoKosu, mdecTenpoKingaku, mdecTenpoArari;

		/// <summary>
		/// 明細・分類計・大分類計の算出項目(SubプリントData_TENPO の規則、構成比は店舗に対する割合)
		/// </summary>
		private void Sub算出項目設定(int intTenpo, DataRow objKyaku, Func<string, decimal> fncGet, Action<string, string> subSet)
		{
			// All inputs are read through the getter before any result is written through the
			// setter.
			decimal wdecKosu = fncGet("KOSU_KOSU");
			decimal wdecKingaku = fncGet("KINGAKU_KINGAKU");
			decimal wdecArari = fncGet("ARARI_ARAKIN");
			// Stays 0 without a customer row, which blanks the customer unit price.
			decimal wdecKyaku = 0;
			//構成比の分母(店舗)
			if (intTenpo != mintKouseiTenpo) {
				string wstrTenpo = "TENPO = " + intTenpo;
				// DataTable.Compute sums the column over every gdtbMain row whose TENPO matches,
				// across all departments and classes.
				mdecTenpoKosu = Conversions.ToDecimal(ModH2102MT_Main.gdtbMain.Compute("SUM(KOSU)", wstrTenpo));
				mdecTenpoKingaku = Conversions.ToDecimal(ModH2102MT_Main.gdtbMain.Compute("SUM(KINGAKU)", wstrTenpo));
				mdecTenpoArari = Conversions.ToDecimal(ModH2102MT_Main.gdtbMain.Compute("SUM(ARARI)", wstrTenpo));
				mintKouseiTenpo = intTenpo;
			}
			// The store's total customer row, used as the denominator of the customer share.
			DataRow wobjTenpoRow = ModH2102MT_Main.gdtbKyaku.Rows.Find(new object[] { intTenpo, 9999, 9999, 9999 });
			//客数
			if (objKyaku == null) {
				// Without a customer row, all four customer-based columns are cleared.
				subSet("KOSU_K_POINT", "");
				subSet("KYAKU_KYAKU", "");
				subSet("KYAKU_ZENNEN", "");
				subSet("KYAKU_KOUSEI", "");
			} else {
				wdecKyaku = Conversions.ToDecimal(objKyaku["D_KYAKU"]);
				if (wdecKosu == 0 | wdecKyaku == 0) {
					subSet("KOSU_K_POINT", "");
				} else {
					// 小数1桁で切り捨て
					subSet("KOSU_K_POINT", Strings.Format(Conversion.Fix(wdecKosu / wdecKyaku * 10) / 10, "##,###,##0.0"));
				}
				subSet("KYAKU_KYAKU", Strings.Format(wdecKyaku, "####,###,##0"));
				subSet("KYAKU_ZENNEN", Fnc比率(wdecKyaku, Conversions.ToDecimal(objKyaku["ZD_KYAKU"])));
				// A missing store row passes 0, which Fnc比率 turns into a blank share.
				subSet("KYAKU_KOUSEI", Fnc比率(wdecKyaku, wobjTenpoRow == null ? 0 : Conversions.ToDecimal(wobjTenpoRow["D_KYAKU"])));
			}
			subSet("KOSU_ZENNEN", Fnc比率(wdecKosu, fncGet("Z_KOSU_KOSU")));
			// Share of the store total: 30 items out of a store total of 120 gives "25.00%".
			subSet("KOSU_KOUSEI", Fnc比率(wdecKosu, mdecTenpoKosu));
			//客単価・点数単価(切り捨て)
			subSet("KINGAKU_K_TANKA", wdecKingaku == 0 | wdecKyaku == 0 ? "" : Strings.Format(Conversion.Fix(wdecKingaku / wdecKyaku), "####,###,##0"));
			// Same truncation as the store row: sales of 1000 over 3 items prints "333".
			subSet("KINGAKU_P_TANKA", wdecKingaku == 0 | wdecKosu == 0 ? "" : Strings.Format(Conversion.Fix(wdecKingaku / wdecKosu), "####,###,##0"));
			subSet("KINGAKU_ZENNEN", Fnc比率(wdecKingaku, fncGet("Z_KINGAKU_KINGAKU")));
			subSet("KINGAKU_KOUSEI", Fnc比率(wdecKingaku, mdecTenpoKingaku));
			//粗利率
			subSet("ARARI_ARA", Fnc比率(wdecArari, wdecKingaku));
			subSet("ARARI_ZENNEN", Fnc比率(wdecArari, fncGet("Z_ARARI_ARAKIN")));
			subSet("ARARI_KOUSEI", Fnc比率(wdecArari, mdecTenpoArari));
			//予算比
			subSet("URIAGE_YOSAN", Fnc比率(wdecKingaku, fncGet("YOSAN_URKEI")));
			subSet("ARARI_YOSAN", Fnc比率(wdecArari, fncGet("YOSAN_SORI")));
		}
		/// <summary>
		/// 比率(a / b x 100、どちらかが 0 の時は空白)
		/// </summary>
		private static string Fnc比率(decimal a, decimal b)
		{
			// Blank when either value is zero; nonzero negative values still pass through.
			if (a == 0 | b == 0) {
				return "";
			}
			// The pattern has no grouping separator: 3 over 8 gives "37.50%", and 12345.678 gives
			// "12345.68%".
			return Strings.Format(a / b * 100, "###0.00") + "%";
		}
		/// <summary>
		/// 名前(txt の後)のテキストボックス
		/// </summary>
		private TextBox Fncテキスト(string strName)
		{
			// Looks up a private instance field named "txt" plus the name on the runtime type. An
			// unknown name makes GetField return null, so the call throws; a field of another type
			// fails the cast.
			return (TextBox)GetType().GetField("txt" + strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
		}
		/// <summary>
		/// 抽出条件設定ｻﾌﾞﾙｰﾁﾝ()
		/// </summary>
		private void sub検索条件設定処理()
		{
			//作業用条件画面情報ﾃｰﾌﾞﾙ定義(呼出し時に情報ﾃｰﾌﾞﾙの項目の値にﾃﾞﾌｫﾙﾄおよび入力禁止設定値を設定する)
			DataTable wdtbtitle = new DataTable();
			//ソート後の作業用条件画面情報ﾃｰﾌﾞﾙ
			DataTable wdtbtitle2;
			// -1 means no position yet; Sub検索条件格納 replaces it with the smallest POSY.
			int wintBasePosY = 0;
			string wstrSortOrder = " POSY ";

			// Columns are added to the freshly created table.
			subdtbTilet_New_Set(ref wdtbtitle);
			wintBasePosY = -1;
			Sub検索条件格納(ref wdtbtitle, ref wintBasePosY);
			// Rows are imported into a clone in the view's ascending POSY order, and that order
			// becomes the order of conditions in the label.
			System.Data.DataView WdtbtitleSort = wdtbtitle.DefaultView;
			wdtbtitle2 = wdtbtitle.Clone();
			WdtbtitleSort.Sort = wstrSortOrder;
			foreach (System.Data.DataRowView rowView in WdtbtitleSort)
			{
				wdtbtitle2.ImportRow(rowView.Row);
			}
			wdtbtitle.Clear();
			wdtbtitle = wdtbtitle2;
			//抽出条件を設定
			Sub検索条件設定(wdtbtitle, wintBasePosY);
			wdtbtitle = null;

			//***********************ラジオボタン設定

			Frmプリント範囲.mFrmプリント範囲.チェックボックス項目[] wudtwChkButton = ModH2102MT_Main.gudtラジオボックス項目Data;
			// Entry 2 of the radio data drives lbl11 from gintRbn2_Type. The label shows the group
			// name, two spaces and the chosen option name; a type outside 1 to 8 leaves the label
			// visible with unchanged text.
			int wintCnt = 2;
			if (wudtwChkButton[wintCnt].mintFlag == 1) {
				lbl11.Visible = true;
				switch (ModH2102MT_Main.gintRbn2_Type) {
				case 1:
					lbl11.Text = wudtwChkButton[wintCnt].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt].mstrchkNm1;
					break;
				case 2:
					lbl11.Text = wudtwChkButton[wintCnt].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt].mstrchkNm2;
					break;
				case 3:
					lbl11.Text = wudtwChkButton[wintCnt].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt].mstrchkNm3;
					break;
				case 4:
					lbl11.Text = wudtwChkButton[wintCnt].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt].mstrchkNm4;
					break;
				case 5:
					lbl11.Text = wudtwChkButton[wintCnt].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt].mstrchkNm5;
					break;
				case 6:
					lbl11.Text = wudtwChkButton[wintCnt].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt].mstrchkNm6;
					break;
				case 7:
					lbl11.Text = wudtwChkButton[wintCnt].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt].mstrchkNm7;
					break;
				case 8:
					lbl11.Text = wudtwChkButton[wintCnt].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt].mstrchkNm8;
					break;

				}
			}
			// Entry 1 drives lbl12 from gintRbn1_Type, by the same rule.
			int wintCnt2 = 1;
			if (wudtwChkButton[wintCnt2].mintFlag == 1) {
				lbl12.Visible = true;
				switch (ModH2102MT_Main.gintRbn1_Type) {
				case 1:
					lbl12.Text = wudtwChkButton[wintCnt2].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt2].mstrchkNm1;
					break;
				case 2:
					lbl12.Text = wudtwChkButton[wintCnt2].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt2].mstrchkNm2;
					break;
				case 3:
					lbl12.Text = wudtwChkButton[wintCnt2].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt2].mstrchkNm3;
					break;
				case 4:
					lbl12.Text = wudtwChkButton[wintCnt2].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt2].mstrchkNm4;
					break;
				case 5:
					lbl12.Text = wudtwChkButton[wintCnt2].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt2].mstrchkNm5;
					break;
				case 6:
					lbl12.Text = wudtwChkButton[wintCnt2].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt2].mstrchkNm6;
					break;
				case 7:
					lbl12.Text = wudtwChkButton[wintCnt2].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt2].mstrchkNm7;
					break;
				case 8:
					lbl12.Text = wudtwChkButton[wintCnt2].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt2].mstrchkNm8;
					break;

				}
			}
			// Entry 3 drives lbl13 from gintRbn3_Type.
			int wintCnt3 = 3;
			if (wudtwChkButton[wintCnt3].mintFlag == 1) {
				lbl13.Visible = true;
				switch (ModH2102MT_Main.gintRbn3_Type) {
				case 1:
					lbl13.Text = wudtwChkButton[wintCnt3].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt3].mstrchkNm1;
					break;
				case 2:
					lbl13.Text = wudtwChkButton[wintCnt3].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt3].mstrchkNm2;
					break;
				case 3:
					lbl13.Text = wudtwChkButton[wintCnt3].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt3].mstrchkNm3;
					break;
				case 4:
					lbl13.Text = wudtwChkButton[wintCnt3].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt3].mstrchkNm4;
					break;
				case 5:
					lbl13.Text = wudtwChkButton[wintCnt3].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt3].mstrchkNm5;
					break;
				case 6:
					lbl13.Text = wudtwChkButton[wintCnt3].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt3].mstrchkNm6;
					break;
				case 7:
					lbl13.Text = wudtwChkButton[wintCnt3].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt3].mstrchkNm7;
					break;
				case 8:
					lbl13.Text = wudtwChkButton[wintCnt3].mstrGbxNm + Strings.Space(2) + wudtwChkButton[wintCnt3].mstrchkNm8;
					break;
				}
			}

			// Most headings come from entry 1 of the shared heading array.
			ModH2102MT_Main.帳票ヘッダー項目[] wutwHeaderItem = ModH2102MT_Main.gudt帳票ヘッダー項目Data;
			lblH1.Text = wutwHeaderItem[1].mstrHeaderNm1;
			lblH2.Text = wutwHeaderItem[1].mstrHeaderNm2;
			lblH3.Text = wutwHeaderItem[1].mstrHeaderNm3;
			lblH4.Text = wutwHeaderItem[1].mstrHeaderNm4;
			lblH5.Text = wutwHeaderItem[1].mstrHeaderNm5;
			lblH7.Text = wutwHeaderItem[1].mstrHeaderNm7;
			lblH8.Text = wutwHeaderItem[1].mstrHeaderNm8;
			// gintRbnFlag1 sets the code and name headings: 1 uses the first name of entries 2 and
			// 3, 2 means class, 3 means major class, and any other value keeps the existing text.
			if (ModH2102MT_Main.gintRbnFlag1 == 1) {
				lblH6.Text = ModH2102MT_Main.gudt帳票ヘッダー項目Data[2].mstrHeaderNm1;
				lblH16.Text = ModH2102MT_Main.gudt帳票ヘッダー項目Data[3].mstrHeaderNm1;
			} else if (ModH2102MT_Main.gintRbnFlag1 == 2) {
				lblH6.Text = "分類";
				lblH16.Text = "分類名称";
			} else if (ModH2102MT_Main.gintRbnFlag1 == 3) {
				lblH6.Text = "大分類";
				lblH16.Text = "大分類名称";
			}
			lblH9.Text = wutwHeaderItem[1].mstrHeaderNm9;
			lblH10.Text = wutwHeaderItem[1].mstrHeaderNm10;
			lblH11.Text = wutwHeaderItem[1].mstrHeaderNm11;
			lblH12.Text = wutwHeaderItem[1].mstrHeaderNm12;
			lblH13.Text = wutwHeaderItem[1].mstrHeaderNm13;
			lblH14.Text = wutwHeaderItem[1].mstrHeaderNm14;
			lblH15.Text = wutwHeaderItem[1].mstrHeaderNm15;
			lblH17.Text = wutwHeaderItem[1].mstrHeaderNm17;
			lblH18.Text = wutwHeaderItem[1].mstrHeaderNm18;
			lblH19.Text = wutwHeaderItem[1].mstrHeaderNm19;
			lblH20.Text = wutwHeaderItem[1].mstrHeaderNm20;
			lblH21.Text = wutwHeaderItem[1].mstrHeaderNm21;
			lblH22.Text = wutwHeaderItem[1].mstrHeaderNm22;
			lblH23.Text = wutwHeaderItem[1].mstrHeaderNm23;
			lblH24.Text = wutwHeaderItem[1].mstrHeaderNm24;
			lblH25.Text = wutwHeaderItem[1].mstrHeaderNm25;
			lblH26.Text = wutwHeaderItem[1].mstrHeaderNm26;

			// When gintRbnFlag3 is 2, three headings are replaced by names 27 to 29. Defaults
			// filled in for empty names are written into the shared gudt帳票ヘッダー項目Data array, so
			// later reads see them.
			if (ModH2102MT_Main.gintRbnFlag3 == 2) {
				if (string.IsNullOrEmpty(wutwHeaderItem[1].mstrHeaderNm27)) {
					wutwHeaderItem[1].mstrHeaderNm27 = "前年金額";
				}
				if (string.IsNullOrEmpty(wutwHeaderItem[1].mstrHeaderNm28)) {
					wutwHeaderItem[1].mstrHeaderNm28 = "売上金額";
				}
				if (string.IsNullOrEmpty(wutwHeaderItem[1].mstrHeaderNm29)) {
					wutwHeaderItem[1].mstrHeaderNm29 = "粗利額";
				}
				lblH5.Text = wutwHeaderItem[1].mstrHeaderNm27;
				lblH15.Text = wutwHeaderItem[1].mstrHeaderNm28;
				lblH26.Text = wutwHeaderItem[1].mstrHeaderNm29;
			}
		}

		/// <summary>
		/// 作業用条件画面情報ﾃｰﾌﾞﾙ設定ｻﾌﾞﾙｰﾁﾝ()
		/// </summary>
		/// <param name="dtbtitle"></param>
		private void subdtbTilet_New_Set(ref DataTable dtbtitle)
		{
			// Clear removes rows only; adding a column name the table already has throws, so this
			// expects a table without these columns.
			dtbtitle.Clear();
			dtbtitle.Columns.Add("NAME", typeof(string));
			dtbtitle.Columns.Add("POSY", typeof(int));
			dtbtitle.Columns.Add("FROM", typeof(string));
			dtbtitle.Columns.Add("To", typeof(string));
			dtbtitle.Columns.Add("TOFLAG", typeof(int));
			dtbtitle.Columns["NAME"].DefaultValue = "";
			dtbtitle.Columns["POSY"].DefaultValue = 0;
			dtbtitle.Columns["FROM"].DefaultValue = "";
			dtbtitle.Columns["To"].DefaultValue = "";
			dtbtitle.Columns["TOFLAG"].DefaultValue = 0;
		}

		/// <summary>
		/// 抽出条件格納ｻﾌﾞﾙｰﾁﾝ(条件画面の条件ごとに1行、基準位置は一番上の条件)
		/// </summary>
		private void Sub検索条件格納(ref DataTable dtbtitle, ref int intBasePosY)
		{
			// One row per condition on the shared condition form; here only the date range.
			Frmプリント範囲.Frm条件 wfrm = ModH2102MT_Main.gFrmプリント範囲;
			DataRow wobjRow = dtbtitle.NewRow();
			wobjRow["NAME"] = "日付";
			// The From box's Top position is the sort key for the condition order.
			wobjRow["POSY"] = wfrm.txt日付From.Top;
			wobjRow["FROM"] = wfrm.txt日付From.Text;
			wobjRow["To"] = wfrm.txt日付To.Text;
			wobjRow["TOFLAG"] = 1;
			dtbtitle.Rows.Add(wobjRow);
			// Keeps the smallest POSY, and the first row replaces the -1 start value.
			foreach (DataRow row in dtbtitle.Rows) {
				if (intBasePosY == -1 | Conversions.ToInteger(row["POSY"]) < intBasePosY) {
					intBasePosY = Conversions.ToInteger(row["POSY"]);
				}
			}
		}

		/// <summary>
		/// 抽出条件設定ｻﾌﾞﾙｰﾁﾝ(「名前 : From ～ To」を順に並べる)
		/// </summary>
		private void Sub検索条件設定(DataTable dtbtitle, int intBasePosY)
		{
			// Conditions are joined with two spaces between them.
			string wstrJyoken = "";
			foreach (DataRow row in dtbtitle.Rows) {
				if (wstrJyoken != "") {
					wstrJyoken = wstrJyoken + Strings.Space(2);
				}
				wstrJyoken = wstrJyoken + row["NAME"] + " : " + row["FROM"];
				// TOFLAG 1 adds the range end, so the date row reads "日付 : From ～ To" with the two
				// text box values.
				if (Conversions.ToInteger(row["TOFLAG"]) == 1) {
					wstrJyoken = wstrJyoken + " ～ " + row["To"];
				}
			}
			lbl検索条件.Text = wstrJyoken;
		}
	}
}
