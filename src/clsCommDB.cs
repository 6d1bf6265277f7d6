/*
 * Wraps PostgreSQL access through Npgsql. Each query opens its own connection from the stored
 * connection string and returns the whole result as a DataTable, and the print number comes from a
 * database sequence.
 */
using System;
using System.Data;
using Npgsql;

namespace clsCommDB
{
    /// <summary>
    /// データベース（PostgreSQL）の読込みと印刷連番
    /// </summary>
    public class mclsCommDB
    {
        public int mintPrintSEQ_999;
        private readonly string mstrConnect;

        public mclsCommDB(string strConnect)
        {
            mstrConnect = strConnect;
        }

        /// <summary>
        /// SQL の結果を返す。値は @p0, @p1, ... の順に渡す
        /// </summary>
        public DataTable FncSQL実行(string strSQL, params object[] objValues)
        {
            using (NpgsqlConnection wcon = new NpgsqlConnection(mstrConnect))
            using (NpgsqlCommand wcmd = new NpgsqlCommand(strSQL, wcon))
            {
                for (int n = 0; n < objValues.Length; n++)
                {
                    // Values bind by position to the names p0, p1 and so on, so the SQL must refer
                    // to them as @p0, @p1 in argument order.
                    wcmd.Parameters.AddWithValue("p" + n, objValues[n]);
                }
                DataTable wdtb = new DataTable();
                new NpgsqlDataAdapter(wcmd).Fill(wdtb);
                return wdtb;
            }
        }

        /// <summary>
        /// 印刷連番（1-999 を繰り返す）を取る
        /// </summary>
        public void subPrintSEQ取得()
        {
            // Any wrap to 1 after 999 comes from how print_seq is defined; this code only converts
            // the result of nextval to int.
            mintPrintSEQ_999 = Convert.ToInt32(FncSQL実行("select nextval('print_seq')").Rows[0][0]);
        }
    }
}
