namespace ExcelPlus
{
    partial class DistinctDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BtnClipBoard = new System.Windows.Forms.Button();
            this.TrvDistinct = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // BtnClipBoard
            // 
            this.BtnClipBoard.Location = new System.Drawing.Point(83, 220);
            this.BtnClipBoard.Name = "BtnClipBoard";
            this.BtnClipBoard.Size = new System.Drawing.Size(116, 30);
            this.BtnClipBoard.TabIndex = 11;
            this.BtnClipBoard.Text = "クリップボードにコピー";
            this.BtnClipBoard.UseVisualStyleBackColor = true;
            this.BtnClipBoard.Click += new System.EventHandler(this.BtnClipBoard_Click);
            // 
            // TrvDistinct
            // 
            this.TrvDistinct.Location = new System.Drawing.Point(12, 12);
            this.TrvDistinct.Name = "TrvDistinct";
            this.TrvDistinct.Size = new System.Drawing.Size(289, 198);
            this.TrvDistinct.TabIndex = 12;
            this.TrvDistinct.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TrvDistinct_NodeMouseDoubleClick);
            // 
            // DistinctDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(313, 262);
            this.Controls.Add(this.TrvDistinct);
            this.Controls.Add(this.BtnClipBoard);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DistinctDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "重複チェック";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DistinctDialog_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button BtnClipBoard;
        private System.Windows.Forms.TreeView TrvDistinct;
        private System.Collections.Generic.List<System.Tuple<string, string>> _duplicateList;
        public System.Collections.Generic.List<System.Tuple<string, string>> DuplicateList { get => _duplicateList; set => _duplicateList = value; }
    }
}
