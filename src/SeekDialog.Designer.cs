namespace ExcelPlus
{
    partial class SeekDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CmbSheet = new System.Windows.Forms.ComboBox();
            this.BtnShow = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.LstSheet = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // CmbSheet
            // 
            this.CmbSheet.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.CmbSheet.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.CmbSheet.FormattingEnabled = true;
            this.CmbSheet.Location = new System.Drawing.Point(12, 114);
            this.CmbSheet.Name = "CmbSheet";
            this.CmbSheet.Size = new System.Drawing.Size(253, 20);
            this.CmbSheet.TabIndex = 1;
            // 
            // BtnShow
            // 
            this.BtnShow.Location = new System.Drawing.Point(12, 140);
            this.BtnShow.Name = "BtnShow";
            this.BtnShow.Size = new System.Drawing.Size(119, 26);
            this.BtnShow.TabIndex = 2;
            this.BtnShow.Text = "表示";
            this.BtnShow.UseVisualStyleBackColor = true;
            this.BtnShow.Click += new System.EventHandler(this.BtnShow_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Location = new System.Drawing.Point(146, 140);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(119, 26);
            this.BtnCancel.TabIndex = 3;
            this.BtnCancel.Text = "キャンセル";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // LstSheet
            // 
            this.LstSheet.FormattingEnabled = true;
            this.LstSheet.ItemHeight = 12;
            this.LstSheet.Location = new System.Drawing.Point(12, 12);
            this.LstSheet.Name = "LstSheet";
            this.LstSheet.Size = new System.Drawing.Size(253, 88);
            this.LstSheet.TabIndex = 4;
            // 
            // SeekDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(277, 178);
            this.Controls.Add(this.LstSheet);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnShow);
            this.Controls.Add(this.CmbSheet);
            this.Name = "SeekDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "シート選択";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SeekDialog_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox CmbSheet;
        private System.Windows.Forms.Button BtnShow;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.ListBox LstSheet;
    }
}
