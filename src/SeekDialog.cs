/*
 * Dialog that lets the user pick a worksheet of the current Excel application from a list or by
 * typing its name, then activates that sheet. Load fills both controls with the same sheet names,
 * and the show button checks the chosen name against the combo box items before asking Excel to
 * activate it.
 */
using System;
using System.Windows.Forms;
using ExcelDna.Integration;

namespace ExcelPlus
{
    public partial class SeekDialog : Form
    {
        public SeekDialog()
        {
            InitializeComponent();
        }

        private void SeekDialog_Load(object sender, EventArgs e)
        {
            dynamic app = ExcelDnaUtil.Application;
            // コンボボックスとリストボックスに同じデータを表示
            foreach (dynamic sheet in app.Worksheets)
            {
                LstSheet.Items.Add(sheet.Name);
                CmbSheet.Items.Add(sheet.Name);
            }
        }

        private void BtnShow_Click(object sender, EventArgs e)
        {
            // 候補がリストから選択されていなくて入力も無かったら終了
            if (LstSheet.SelectedIndex == -1 && string.IsNullOrEmpty(CmbSheet.Text)) { return; }
            // 表示するシートを取得（コンボボックスに入力があればそちらを優先）
            string sheetname = string.IsNullOrEmpty(CmbSheet.Text) ? 
                LstSheet.Items[LstSheet.SelectedIndex] as string : CmbSheet.Text;
            // 入力がシート名と一致していなければ終了
            if (!CmbSheet.Items.Contains(sheetname))
            {
                // The name must exactly equal a loaded sheet name, so typed text that differs in
                // case or spacing ends up here.
                MessageBox.Show("シートが見つかりませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            dynamic app = ExcelDnaUtil.Application;
            // シートを選択してアクティブにする
            app.Worksheets[sheetname].Activate();

            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
