/*
 * Looks up the weather name of one business day. The caller sets the company, store and date
 * fields first, then calls Fnc日付_３天気名称, which reads through the shared database helper.
 */
using System.Data;
using H2102MT;

namespace clsEIGYO
{
    /// <summary>
    /// 営業日の情報
    /// </summary>
    public class mclsEIGYO
    {
        public int mintKAISYA;
        public int mintTENPO;
        public int mintYMD;
        public string mstrTENKINM1;

        /// <summary>
        /// 会社・店舗・日付（yyyyMMdd）の天気名称。営業日の表にない時は False
        /// </summary>
        public bool Fnc日付_３天気名称()
        {
            // mintYMD 20261201 becomes the string '20261201', which to_date reads as 2026-12-01.
            DataTable wdtb = ModH2102MT_Main.gobjCommDB.FncSQL実行(
                "select tenki_nm from eigyobi where kaisya = @p0 and tenpo = @p1 and ymd = to_date(@p2, 'YYYYMMDD')",
                mintKAISYA, mintTENPO, mintYMD.ToString());
            if (wdtb.Rows.Count == 0)
            {
                // mstrTENKINM1 keeps its earlier value here.
                return false;
            }
            mstrTENKINM1 = wdtb.Rows[0][0].ToString();
            return true;
        }
    }
}
