/*
 * A small progress-bar window. The caller writes the maximum and the current count into
 * mcntFPintPbar, then calls cntsubFP_Disp, which shows the window on first use.
 */
using System.Drawing;
using System.Windows.Forms;

namespace cntFP
{
    /// <summary>
    /// 進捗表示画面
    /// </summary>
    public class mcntFP : Form
    {
        // 0: 最大値, 1: 現在値
        public int[] mcntFPintPbar = new int[2];
        private readonly ProgressBar mPbar = new ProgressBar { Dock = DockStyle.Fill };

        public mcntFP()
        {
            Text = "印刷中";
            ClientSize = new Size(300, 30);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(mPbar);
        }

        /// <summary>
        /// 表示して進捗を更新する。再描画は intStep 件ごとと最後
        /// </summary>
        public void cntsubFP_Disp(int intStep)
        {
            if (!Visible) Show();
            // Maximum is set before Value because ProgressBar throws when Value lies outside
            // Minimum..Maximum.
            mPbar.Maximum = mcntFPintPbar[0];
            mPbar.Value = mcntFPintPbar[1];
            // An intStep of 0 throws DivideByZeroException; with 10, the window repaints at 10, 20
            // and so on, and again at the last count.
            if (mcntFPintPbar[1] % intStep == 0 || mcntFPintPbar[1] == mcntFPintPbar[0]) Refresh();
        }
    }
}
