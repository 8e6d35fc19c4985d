namespace ExcelPlus
{
	partial class GrepDialog
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.TxbSearch = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.TxbReplace = new System.Windows.Forms.TextBox();
			this.BtnSearch = new System.Windows.Forms.Button();
			this.BtnReplace = new System.Windows.Forms.Button();
			this.BtnReplaceAll = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ChkBeforeReplace = new System.Windows.Forms.CheckBox();
			this.ChkIgnoreCase = new System.Windows.Forms.CheckBox();
			this.LsvSearched = new System.Windows.Forms.ListView();
			this.HText = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.HAddress = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "検索";
			// 
			// TxbSearch
			// 
			this.TxbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TxbSearch.Location = new System.Drawing.Point(18, 47);
			this.TxbSearch.Name = "TxbSearch";
			this.TxbSearch.Size = new System.Drawing.Size(256, 19);
			this.TxbSearch.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 79);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "置換";
			// 
			// TxbReplace
			// 
			this.TxbReplace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TxbReplace.Location = new System.Drawing.Point(18, 105);
			this.TxbReplace.Name = "TxbReplace";
			this.TxbReplace.Size = new System.Drawing.Size(256, 19);
			this.TxbReplace.TabIndex = 3;
			// 
			// BtnSearch
			// 
			this.BtnSearch.Location = new System.Drawing.Point(203, 152);
			this.BtnSearch.Name = "BtnSearch";
			this.BtnSearch.Size = new System.Drawing.Size(85, 27);
			this.BtnSearch.TabIndex = 4;
			this.BtnSearch.Text = "検索 (S)";
			this.BtnSearch.UseVisualStyleBackColor = true;
			this.BtnSearch.Click += new System.EventHandler(this.Btn_Click);
			// 
			// BtnReplace
			// 
			this.BtnReplace.Location = new System.Drawing.Point(203, 187);
			this.BtnReplace.Name = "BtnReplace";
			this.BtnReplace.Size = new System.Drawing.Size(85, 27);
			this.BtnReplace.TabIndex = 5;
			this.BtnReplace.Text = "置換 (R)";
			this.BtnReplace.UseVisualStyleBackColor = true;
			this.BtnReplace.Click += new System.EventHandler(this.Btn_Click);
			// 
			// BtnReplaceAll
			// 
			this.BtnReplaceAll.Location = new System.Drawing.Point(203, 220);
			this.BtnReplaceAll.Name = "BtnReplaceAll";
			this.BtnReplaceAll.Size = new System.Drawing.Size(95, 27);
			this.BtnReplaceAll.TabIndex = 6;
			this.BtnReplaceAll.Text = "すべて置換 (A)";
			this.BtnReplaceAll.UseVisualStyleBackColor = true;
			this.BtnReplaceAll.Click += new System.EventHandler(this.Btn_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ChkBeforeReplace);
			this.groupBox1.Controls.Add(this.ChkIgnoreCase);
			this.groupBox1.Location = new System.Drawing.Point(20, 152);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(166, 66);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "オプション";
			// 
			// ChkBeforeReplace
			// 
			this.ChkBeforeReplace.AutoSize = true;
			this.ChkBeforeReplace.Location = new System.Drawing.Point(6, 41);
			this.ChkBeforeReplace.Name = "ChkBeforeReplace";
			this.ChkBeforeReplace.Size = new System.Drawing.Size(112, 16);
			this.ChkBeforeReplace.TabIndex = 1;
			this.ChkBeforeReplace.Text = "置換前に確認する";
			this.ChkBeforeReplace.UseVisualStyleBackColor = true;
			// 
			// ChkIgnoreCase
			// 
			this.ChkIgnoreCase.AutoSize = true;
			this.ChkIgnoreCase.Location = new System.Drawing.Point(6, 18);
			this.ChkIgnoreCase.Name = "ChkIgnoreCase";
			this.ChkIgnoreCase.Size = new System.Drawing.Size(148, 16);
			this.ChkIgnoreCase.TabIndex = 0;
			this.ChkIgnoreCase.Text = "大文字小文字を無視する";
			this.ChkIgnoreCase.UseVisualStyleBackColor = true;
			// 
			// LsvSearched
			// 
			this.LsvSearched.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.HText,
            this.HAddress});
			this.LsvSearched.FullRowSelect = true;
			this.LsvSearched.GridLines = true;
			this.LsvSearched.Location = new System.Drawing.Point(322, 12);
			this.LsvSearched.Name = "LsvSearched";
			this.LsvSearched.Size = new System.Drawing.Size(210, 220);
			this.LsvSearched.TabIndex = 9;
			this.LsvSearched.UseCompatibleStateImageBehavior = false;
			this.LsvSearched.View = System.Windows.Forms.View.Details;
			this.LsvSearched.DoubleClick += new System.EventHandler(this.LsvSearched_DoubleClick);
			// 
			// HText
			// 
			this.HText.Text = "Text";
			this.HText.Width = 106;
			// 
			// HAddress
			// 
			this.HAddress.Text = "Address";
			this.HAddress.Width = 100;
			// 
			// GrepDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(544, 253);
			this.Controls.Add(this.LsvSearched);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.BtnReplaceAll);
			this.Controls.Add(this.BtnReplace);
			this.Controls.Add(this.BtnSearch);
			this.Controls.Add(this.TxbReplace);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.TxbSearch);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExcelGrepDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "検索";
			this.TopMost = true;
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox TxbSearch;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TxbReplace;
		private System.Windows.Forms.Button BtnSearch;
		private System.Windows.Forms.Button BtnReplace;
		private System.Windows.Forms.Button BtnReplaceAll;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox ChkIgnoreCase;
		private System.Windows.Forms.CheckBox ChkBeforeReplace;
		private System.Windows.Forms.ListView LsvSearched;
		private System.Windows.Forms.ColumnHeader HText;
		private System.Windows.Forms.ColumnHeader HAddress;
	}
}
