/*
 * Builds the print-condition form: two date boxes that start at today and up to three radio-button
 * groups laid out from ModH2102MT_Main.gudtラジオボックス項目Data, so that table must be filled before the
 * form is constructed. The print button hands control to ModH2102MT_Main.subプリント処理, which reads
 * the dates from the public text boxes and each group's choice through Fnc選択番号.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using H2102MT;

namespace Frmプリント範囲
{
    public static class mFrmプリント範囲
    {
        /// <summary>
        /// ラジオボタンのまとまり（mintFlag 1 で表示）
        /// </summary>
        public struct チェックボックス項目
        {
            /// <summary>
            /// Only 1 makes the form draw the group; any other value, including the default 0,
            /// leaves the group out.
            /// </summary>
            public int mintFlag;
            public string mstrGbxNm;
            public string mstrchkNm1, mstrchkNm2, mstrchkNm3, mstrchkNm4, mstrchkNm5, mstrchkNm6, mstrchkNm7, mstrchkNm8;
        }
    }

    /// <summary>
    /// 印刷条件の入力画面
    /// </summary>
    public class Frm条件 : Form
    {
        public TextBox txt日付From = new TextBox { Left = 60, Top = 12, Width = 90 };
        public TextBox txt日付To = new TextBox { Left = 180, Top = 12, Width = 90 };
        // まとまりごとのラジオボタン（1-3）
        public List<RadioButton>[] mrbn選択 = new List<RadioButton>[4];

        public Frm条件()
        {
            Text = ModH2102MT_Main.gstrPGMID + " " + ModH2102MT_Main.gHeaderTitle;
            txt日付From.Text = DateTime.Today.ToString("yyyy/MM/dd");
            txt日付To.Text = txt日付From.Text;
            Controls.Add(new Label { Text = "日付", Left = 12, Top = 15, Width = 45 });
            Controls.Add(txt日付From);
            Controls.Add(new Label { Text = "～", Left = 155, Top = 15, Width = 20 });
            Controls.Add(txt日付To);
            int wintTop = 45;
            for (int n = 1; n <= 3; n++)
            {
                // Slots run 1 to 3, and index 0 of both arrays is never used.
                mFrmプリント範囲.チェックボックス項目 wudt = ModH2102MT_Main.gudtラジオボックス項目Data[n];
                // The list is made even for a skipped slot, so Fnc選択番号 finds it empty rather than
                // null.
                mrbn選択[n] = new List<RadioButton>();
                if (wudt.mintFlag != 1) continue;
                GroupBox wgbx = new GroupBox { Text = wudt.mstrGbxNm, Left = 12, Top = wintTop, Width = 470, Height = 50 };
                foreach (string wstrNm in new[] { wudt.mstrchkNm1, wudt.mstrchkNm2, wudt.mstrchkNm3, wudt.mstrchkNm4, wudt.mstrchkNm5, wudt.mstrchkNm6, wudt.mstrchkNm7, wudt.mstrchkNm8 })
                {
                    if (string.IsNullOrEmpty(wstrNm)) continue;
                    // Buttons sit 75 apart in the order of the non-empty names, and the first one
                    // starts checked; sharing one GroupBox makes them exclusive.
                    RadioButton wrbn = new RadioButton { Text = wstrNm, Left = 10 + 75 * mrbn選択[n].Count, Top = 20, Width = 72, Checked = mrbn選択[n].Count == 0 };
                    mrbn選択[n].Add(wrbn);
                    wgbx.Controls.Add(wrbn);
                }
                Controls.Add(wgbx);
                wintTop += 60;
            }
            Button wbtn = new Button { Text = "印刷", Left = 12, Top = wintTop };
            wbtn.Click += (sender, e) => ModH2102MT_Main.subプリント処理();
            Controls.Add(wbtn);
            ClientSize = new Size(494, wintTop + 40);
        }

        /// <summary>
        /// まとまり intNo で選ばれたボタンの番号（1 から）
        /// </summary>
        public int Fnc選択番号(int intNo)
        {
            // FindIndex gives -1 when nothing is checked, so a slot with no buttons returns 0;
            // checking 月次, the third button of slot 2, returns 3.
            return mrbn選択[intNo].FindIndex(r => r.Checked) + 1;
        }
    }
}
