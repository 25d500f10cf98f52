using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using QuariTra.Data;

namespace QuariTra
{
    /// <summary>
    /// シナリオのテキストを表示するメイン ウィンドウです。
    /// </summary>
    public partial class QuariTra : Form
    {
        public QuariTra()
        {
            InitializeComponent();
            this.MinimumSize = new Size(Const.FORM_MIN_WIDTH, Const.FORM_MIN_HEIGHT);
        }

        /// <summary>
        /// Summary.wsmと同じフォルダのエリア、バトル、パッケージを読み込み、
        /// シナリオのテキストを表示します。
        /// </summary>
        /// <param name="fullpath">Summary.wsmの完全パス</param>
        public void OpenScenario(string fullpath)
        {
            StringBuilder build = new StringBuilder();
            SummaryData summary = new SummaryData(fullpath);
            build.Append(summary.ToString());
            foreach (StepIndexData step in summary.Steps)
            {
                build.Append(step.ToString());
            }
            foreach (FlagIndexData flag in summary.Flags)
            {
                build.Append(flag.ToString());
            }

            string folder = Path.GetDirectoryName(fullpath);
            foreach (string file in GetFiles(folder, "Area*.wid"))
            {
                build.Append(new WidArea(file).ToString());
            }
            foreach (string file in GetFiles(folder, "Battle*.wid"))
            {
                build.Append(new WidBattle(file).ToString());
            }
            foreach (string file in GetFiles(folder, "Package*.wid"))
            {
                build.Append(new WidPackage(file).ToString());
            }

            scenarioTextBox.Text = build.ToString();
        }

        /// <summary>
        /// フォルダ内のファイルをファイル名の順に返します。
        /// </summary>
        private static string[] GetFiles(string folder, string pattern)
        {
            string[] files = Directory.GetFiles(folder, pattern);
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                OpenScenario(openFileDialog.FileName);
            }
        }
    }
}
