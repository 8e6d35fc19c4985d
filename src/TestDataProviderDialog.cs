/*
 * Shows a small always-on-top dialog that reads a length and a half or full width choice and
 * passes them to TestDataProvider, which then generates. Load checks half width and every
 * activation focuses the length box. Enter presses the generate button because it is the
 * AcceptButton.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// FormにTestDataProviderのMethodを追加
    /// </summary>
    public class TestDataProviderDialog : Form
    {
        private RadioButton rdbFull;
        private RadioButton rdbHalf;
        private TextBox txbLength;
        private System.Windows.Forms.Label label2;
        private Button btnGenerate;
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// リソースをクリーンアップしてください
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// rdbFull and rdbHalf share groupBox1, which makes them one exclusive choice.
        /// </summary>
        private void InitializeComponent()
        {
                this.rdbFull = new System.Windows.Forms.RadioButton();
                this.rdbHalf = new System.Windows.Forms.RadioButton();
                this.txbLength = new System.Windows.Forms.TextBox();
                this.label2 = new System.Windows.Forms.Label();
                this.btnGenerate = new System.Windows.Forms.Button();
                this.groupBox1 = new System.Windows.Forms.GroupBox();
                this.groupBox1.SuspendLayout();
                this.SuspendLayout();
                // 
                // rdbFull
                // 
                this.rdbFull.AutoSize = true;
                this.rdbFull.Location = new System.Drawing.Point(69, 19);
                this.rdbFull.Name = "rdbFull";
                this.rdbFull.Size = new System.Drawing.Size(47, 16);
                this.rdbFull.TabIndex = 2;
                this.rdbFull.TabStop = true;
                this.rdbFull.Text = "全角";
                this.rdbFull.UseVisualStyleBackColor = true;
                // 
                // rdbHalf
                // 
                this.rdbHalf.AutoSize = true;
                this.rdbHalf.Location = new System.Drawing.Point(16, 19);
                this.rdbHalf.Name = "rdbHalf";
                this.rdbHalf.Size = new System.Drawing.Size(47, 16);
                this.rdbHalf.TabIndex = 1;
                this.rdbHalf.TabStop = true;
                this.rdbHalf.Text = "半角";
                this.rdbHalf.UseVisualStyleBackColor = true;
                // 
                // txbLength
                // 
                this.txbLength.Location = new System.Drawing.Point(44, 12);
                this.txbLength.Name = "txbLength";
                this.txbLength.Size = new System.Drawing.Size(63, 19);
                this.txbLength.TabIndex = 0;
                // 
                // label2
                // 
                this.label2.AutoSize = true;
                this.label2.Location = new System.Drawing.Point(10, 14);
                this.label2.Name = "label2";
                this.label2.Size = new System.Drawing.Size(29, 12);
                this.label2.TabIndex = 3;
                this.label2.Text = "桁数";
                // 
                // btnGenerate
                // 
                this.btnGenerate.Location = new System.Drawing.Point(123, 10);
                this.btnGenerate.Name = "btnGenerate";
                this.btnGenerate.Size = new System.Drawing.Size(37, 23);
                this.btnGenerate.TabIndex = 3;
                this.btnGenerate.Text = "生成";
                this.btnGenerate.UseVisualStyleBackColor = true;
                this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
                // 
                // groupBox1
                // 
                this.groupBox1.Controls.Add(this.rdbFull);
                this.groupBox1.Controls.Add(this.rdbHalf);
                this.groupBox1.Location = new System.Drawing.Point(15, 40);
                this.groupBox1.Name = "groupBox1";
                this.groupBox1.Size = new System.Drawing.Size(127, 51);
                this.groupBox1.TabIndex = 2;
                this.groupBox1.TabStop = false;
                this.groupBox1.Text = "半角/全角";
                // 
                // TestDataProviderDialog
                // 
                this.AcceptButton = this.btnGenerate;
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(169, 102);
                this.Controls.Add(this.btnGenerate);
                this.Controls.Add(this.txbLength);
                this.Controls.Add(this.label2);
                this.Controls.Add(this.groupBox1);
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "TestDataProviderDialog";
                this.ShowIcon = false;
                this.ShowInTaskbar = false;
                this.Text = "Test Data Provider";
                this.TopMost = true;
                this.Activated += new System.EventHandler(this.TestDataProviderDialog_Activated);
                this.Load += new System.EventHandler(this.TestDataProviderDialog_Load);
                this.groupBox1.ResumeLayout(false);
                this.groupBox1.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        public TestDataProviderDialog()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txbLength.Text)) 
            {
                MessageBox.Show("桁数を入力してください");
                return;
            }

            int len = 0;
            // TryParse accepts any int, so zero and negative values reach TestDataProvider as they
            // are.
            if(!int.TryParse(txbLength.Text, out len))
            {
                MessageBox.Show("桁数には数値を入力してください");
                return;
            }

            // Half unless the user chose full, since Load checks half width first.
            TestDataProvider.Width width = rdbHalf.Checked ? TestDataProvider.Width.Half : TestDataProvider.Width.Full;

            var test = new TestDataProvider(len,width);
            test.Generate();

        }

        private void TestDataProviderDialog_Load(object sender, EventArgs e)
        {
            rdbHalf.Checked = true;
        }

        private void TestDataProviderDialog_Activated(object sender, EventArgs e)
        {
            txbLength.Focus();
        }
    }
}
