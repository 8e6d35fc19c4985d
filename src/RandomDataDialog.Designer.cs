namespace ExcelPlus
{
    partial class RandomDataDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RandomDataDialog));
            this.LstColumns = new System.Windows.Forms.ListBox();
            this.BtnAddressLookup = new System.Windows.Forms.Button();
            this.TxbAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ChkHeader = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TxbMinDigits = new System.Windows.Forms.TextBox();
            this.ChkSequence = new System.Windows.Forms.CheckBox();
            this.ChkSJIS = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TxbDateFormat = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.RdbString = new System.Windows.Forms.RadioButton();
            this.RdbDate = new System.Windows.Forms.RadioButton();
            this.RdbFullString = new System.Windows.Forms.RadioButton();
            this.RdbHalfString = new System.Windows.Forms.RadioButton();
            this.RdbNumber = new System.Windows.Forms.RadioButton();
            this.TxbMaxDigits = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BtnRun = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.TxbFixed = new System.Windows.Forms.TextBox();
            this.ChkFixed = new System.Windows.Forms.CheckBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.MenuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LstColumns
            // 
            this.LstColumns.FormattingEnabled = true;
            this.LstColumns.ItemHeight = 12;
            this.LstColumns.Location = new System.Drawing.Point(12, 97);
            this.LstColumns.Name = "LstColumns";
            this.LstColumns.Size = new System.Drawing.Size(244, 280);
            this.LstColumns.TabIndex = 0;
            this.LstColumns.SelectedIndexChanged += new System.EventHandler(this.LstColumns_SelectedIndexChanged);
            // 
            // BtnAddressLookup
            // 
            this.BtnAddressLookup.Location = new System.Drawing.Point(319, 49);
            this.BtnAddressLookup.Name = "BtnAddressLookup";
            this.BtnAddressLookup.Size = new System.Drawing.Size(74, 31);
            this.BtnAddressLookup.TabIndex = 1;
            this.BtnAddressLookup.Text = "参照";
            this.BtnAddressLookup.UseVisualStyleBackColor = true;
            this.BtnAddressLookup.Click += new System.EventHandler(this.BtnAddressLookup_Click);
            // 
            // TxbAddress
            // 
            this.TxbAddress.Location = new System.Drawing.Point(12, 55);
            this.TxbAddress.Name = "TxbAddress";
            this.TxbAddress.Size = new System.Drawing.Size(244, 19);
            this.TxbAddress.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "セル";
            // 
            // ChkHeader
            // 
            this.ChkHeader.AutoSize = true;
            this.ChkHeader.Location = new System.Drawing.Point(263, 55);
            this.ChkHeader.Name = "ChkHeader";
            this.ChkHeader.Size = new System.Drawing.Size(50, 16);
            this.ChkHeader.TabIndex = 4;
            this.ChkHeader.Text = "ヘッダ";
            this.ChkHeader.UseVisualStyleBackColor = true;
            this.ChkHeader.CheckedChanged += new System.EventHandler(this.ChkHeader_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.TxbMinDigits);
            this.groupBox1.Controls.Add(this.ChkSequence);
            this.groupBox1.Controls.Add(this.ChkSJIS);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.TxbMaxDigits);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(263, 97);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(354, 211);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "設定";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "最小";
            // 
            // TxbMinDigits
            // 
            this.TxbMinDigits.Location = new System.Drawing.Point(82, 47);
            this.TxbMinDigits.Name = "TxbMinDigits";
            this.TxbMinDigits.Size = new System.Drawing.Size(74, 19);
            this.TxbMinDigits.TabIndex = 5;
            this.TxbMinDigits.Text = "0";
            this.TxbMinDigits.Leave += new System.EventHandler(this.TxbDigits_Leave);
            // 
            // ChkSequence
            // 
            this.ChkSequence.AutoSize = true;
            this.ChkSequence.Location = new System.Drawing.Point(177, 49);
            this.ChkSequence.Name = "ChkSequence";
            this.ChkSequence.Size = new System.Drawing.Size(48, 16);
            this.ChkSequence.TabIndex = 4;
            this.ChkSequence.Text = "連番";
            this.ChkSequence.UseVisualStyleBackColor = true;
            // 
            // ChkSJIS
            // 
            this.ChkSJIS.AutoSize = true;
            this.ChkSJIS.Location = new System.Drawing.Point(177, 26);
            this.ChkSJIS.Name = "ChkSJIS";
            this.ChkSJIS.Size = new System.Drawing.Size(147, 16);
            this.ChkSJIS.TabIndex = 3;
            this.ChkSJIS.Text = "全角の場合は桁数-2する";
            this.ChkSJIS.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.TxbDateFormat);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.RdbString);
            this.groupBox3.Controls.Add(this.RdbDate);
            this.groupBox3.Controls.Add(this.RdbFullString);
            this.groupBox3.Controls.Add(this.RdbHalfString);
            this.groupBox3.Controls.Add(this.RdbNumber);
            this.groupBox3.Location = new System.Drawing.Point(23, 67);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(317, 132);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "データ型";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(152, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(145, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "ex) yyyy/MM/dd HH:mm:ss";
            // 
            // TxbDateFormat
            // 
            this.TxbDateFormat.Location = new System.Drawing.Point(154, 74);
            this.TxbDateFormat.Name = "TxbDateFormat";
            this.TxbDateFormat.Size = new System.Drawing.Size(157, 19);
            this.TxbDateFormat.TabIndex = 6;
            this.TxbDateFormat.Leave += new System.EventHandler(this.TxbDateFormat_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(152, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "日付書式";
            // 
            // RdbString
            // 
            this.RdbString.AutoSize = true;
            this.RdbString.Location = new System.Drawing.Point(33, 99);
            this.RdbString.Name = "RdbString";
            this.RdbString.Size = new System.Drawing.Size(59, 16);
            this.RdbString.TabIndex = 4;
            this.RdbString.TabStop = true;
            this.RdbString.Text = "文字列";
            this.RdbString.UseVisualStyleBackColor = true;
            // 
            // RdbDate
            // 
            this.RdbDate.AutoSize = true;
            this.RdbDate.Location = new System.Drawing.Point(154, 27);
            this.RdbDate.Name = "RdbDate";
            this.RdbDate.Size = new System.Drawing.Size(47, 16);
            this.RdbDate.TabIndex = 3;
            this.RdbDate.TabStop = true;
            this.RdbDate.Text = "日付";
            this.RdbDate.UseVisualStyleBackColor = true;
            // 
            // RdbFullString
            // 
            this.RdbFullString.AutoSize = true;
            this.RdbFullString.Location = new System.Drawing.Point(33, 75);
            this.RdbFullString.Name = "RdbFullString";
            this.RdbFullString.Size = new System.Drawing.Size(83, 16);
            this.RdbFullString.TabIndex = 2;
            this.RdbFullString.TabStop = true;
            this.RdbFullString.Text = "全角文字列";
            this.RdbFullString.UseVisualStyleBackColor = true;
            // 
            // RdbHalfString
            // 
            this.RdbHalfString.AutoSize = true;
            this.RdbHalfString.Location = new System.Drawing.Point(33, 51);
            this.RdbHalfString.Name = "RdbHalfString";
            this.RdbHalfString.Size = new System.Drawing.Size(83, 16);
            this.RdbHalfString.TabIndex = 1;
            this.RdbHalfString.TabStop = true;
            this.RdbHalfString.Text = "半角文字列";
            this.RdbHalfString.UseVisualStyleBackColor = true;
            // 
            // RdbNumber
            // 
            this.RdbNumber.AutoSize = true;
            this.RdbNumber.Location = new System.Drawing.Point(33, 27);
            this.RdbNumber.Name = "RdbNumber";
            this.RdbNumber.Size = new System.Drawing.Size(47, 16);
            this.RdbNumber.TabIndex = 0;
            this.RdbNumber.TabStop = true;
            this.RdbNumber.Text = "数値";
            this.RdbNumber.UseVisualStyleBackColor = true;
            // 
            // TxbMaxDigits
            // 
            this.TxbMaxDigits.Location = new System.Drawing.Point(82, 24);
            this.TxbMaxDigits.Name = "TxbMaxDigits";
            this.TxbMaxDigits.Size = new System.Drawing.Size(74, 19);
            this.TxbMaxDigits.TabIndex = 1;
            this.TxbMaxDigits.Text = "0";
            this.TxbMaxDigits.Leave += new System.EventHandler(this.TxbDigits_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "最大桁数";
            // 
            // BtnRun
            // 
            this.BtnRun.Location = new System.Drawing.Point(543, 49);
            this.BtnRun.Name = "BtnRun";
            this.BtnRun.Size = new System.Drawing.Size(74, 31);
            this.BtnRun.TabIndex = 6;
            this.BtnRun.Text = "実行";
            this.BtnRun.UseVisualStyleBackColor = true;
            this.BtnRun.Click += new System.EventHandler(this.BtnRun_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.TxbFixed);
            this.groupBox2.Controls.Add(this.ChkFixed);
            this.groupBox2.Location = new System.Drawing.Point(263, 319);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(353, 52);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // 
            // TxbFixed
            // 
            this.TxbFixed.Location = new System.Drawing.Point(6, 22);
            this.TxbFixed.Name = "TxbFixed";
            this.TxbFixed.Size = new System.Drawing.Size(333, 19);
            this.TxbFixed.TabIndex = 1;
            // 
            // ChkFixed
            // 
            this.ChkFixed.AutoSize = true;
            this.ChkFixed.Location = new System.Drawing.Point(6, 0);
            this.ChkFixed.Name = "ChkFixed";
            this.ChkFixed.Size = new System.Drawing.Size(112, 16);
            this.ChkFixed.TabIndex = 0;
            this.ChkFixed.Text = "固定値を使用する";
            this.ChkFixed.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(641, 25);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSave,
            this.MenuLoad});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(41, 22);
            this.toolStripDropDownButton1.Text = "File";
            // 
            // MenuSave
            // 
            this.MenuSave.Name = "MenuSave";
            this.MenuSave.Size = new System.Drawing.Size(105, 22);
            this.MenuSave.Text = "Save";
            this.MenuSave.Click += new System.EventHandler(this.MenuSave_Click);
            // 
            // MenuLoad
            // 
            this.MenuLoad.Name = "MenuLoad";
            this.MenuLoad.Size = new System.Drawing.Size(105, 22);
            this.MenuLoad.Text = "Load";
            this.MenuLoad.Click += new System.EventHandler(this.MenuLoad_Click);
            // 
            // RandomDataDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 398);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.BtnRun);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ChkHeader);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TxbAddress);
            this.Controls.Add(this.BtnAddressLookup);
            this.Controls.Add(this.LstColumns);
            this.Name = "RandomDataDialog";
            this.Text = "RandomDialog";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox LstColumns;
        private System.Windows.Forms.Button BtnAddressLookup;
        private System.Windows.Forms.TextBox TxbAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ChkHeader;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button BtnRun;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox TxbFixed;
        private System.Windows.Forms.CheckBox ChkFixed;
        private System.Windows.Forms.CheckBox ChkSJIS;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox TxbDateFormat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton RdbString;
        private System.Windows.Forms.RadioButton RdbDate;
        private System.Windows.Forms.RadioButton RdbFullString;
        private System.Windows.Forms.RadioButton RdbHalfString;
        private System.Windows.Forms.RadioButton RdbNumber;
        private System.Windows.Forms.TextBox TxbMaxDigits;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem MenuSave;
        private System.Windows.Forms.ToolStripMenuItem MenuLoad;
        private System.Windows.Forms.CheckBox ChkSequence;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TxbMinDigits;
    }
}
