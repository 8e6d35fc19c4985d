namespace ExcelPlus
{
    partial class FileAttributeDialog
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
            this.BtnFiles = new System.Windows.Forms.Button();
            this.TxbPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TxbName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TxbCreated = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TxbModified = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TxbSize = new System.Windows.Forms.TextBox();
            this.LblCount = new System.Windows.Forms.Label();
            this.BtnOutput = new System.Windows.Forms.Button();
            this.BtnPrev = new System.Windows.Forms.Button();
            this.BtnNext = new System.Windows.Forms.Button();
            this.BtnAppend = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // BtnFiles
            // 
            this.BtnFiles.Location = new System.Drawing.Point(22, 12);
            this.BtnFiles.Name = "BtnFiles";
            this.BtnFiles.Size = new System.Drawing.Size(133, 23);
            this.BtnFiles.TabIndex = 0;
            this.BtnFiles.Text = "Files Lookup";
            this.BtnFiles.UseVisualStyleBackColor = true;
            this.BtnFiles.Click += new System.EventHandler(this.BtnFiles_Click);
            // 
            // TxbPath
            // 
            this.TxbPath.Location = new System.Drawing.Point(102, 50);
            this.TxbPath.Name = "TxbPath";
            this.TxbPath.Size = new System.Drawing.Size(350, 19);
            this.TxbPath.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "Path";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "Name";
            // 
            // TxbName
            // 
            this.TxbName.Location = new System.Drawing.Point(102, 88);
            this.TxbName.Name = "TxbName";
            this.TxbName.Size = new System.Drawing.Size(350, 19);
            this.TxbName.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(22, 129);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "Created On";
            // 
            // TxbCreated
            // 
            this.TxbCreated.Location = new System.Drawing.Point(102, 126);
            this.TxbCreated.Name = "TxbCreated";
            this.TxbCreated.Size = new System.Drawing.Size(350, 19);
            this.TxbCreated.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 165);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "Last Modified";
            // 
            // TxbModified
            // 
            this.TxbModified.Location = new System.Drawing.Point(102, 162);
            this.TxbModified.Name = "TxbModified";
            this.TxbModified.Size = new System.Drawing.Size(350, 19);
            this.TxbModified.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 203);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "Size";
            // 
            // TxbSize
            // 
            this.TxbSize.Location = new System.Drawing.Point(102, 200);
            this.TxbSize.Name = "TxbSize";
            this.TxbSize.Size = new System.Drawing.Size(350, 19);
            this.TxbSize.TabIndex = 9;
            // 
            // LblCount
            // 
            this.LblCount.AutoSize = true;
            this.LblCount.Location = new System.Drawing.Point(452, 237);
            this.LblCount.Name = "LblCount";
            this.LblCount.Size = new System.Drawing.Size(0, 12);
            this.LblCount.TabIndex = 11;
            // 
            // BtnOutput
            // 
            this.BtnOutput.Location = new System.Drawing.Point(128, 237);
            this.BtnOutput.Name = "BtnOutput";
            this.BtnOutput.Size = new System.Drawing.Size(75, 23);
            this.BtnOutput.TabIndex = 13;
            this.BtnOutput.Text = "Output";
            this.BtnOutput.UseVisualStyleBackColor = true;
            this.BtnOutput.Click += new System.EventHandler(this.BtnOutput_Click);
            // 
            // BtnPrev
            // 
            this.BtnPrev.Enabled = false;
            this.BtnPrev.Location = new System.Drawing.Point(242, 237);
            this.BtnPrev.Name = "BtnPrev";
            this.BtnPrev.Size = new System.Drawing.Size(28, 23);
            this.BtnPrev.TabIndex = 15;
            this.BtnPrev.Text = "←";
            this.BtnPrev.UseVisualStyleBackColor = true;
            this.BtnPrev.Click += new System.EventHandler(this.BtnMove_Click);
            // 
            // BtnNext
            // 
            this.BtnNext.Enabled = false;
            this.BtnNext.Location = new System.Drawing.Point(290, 237);
            this.BtnNext.Name = "BtnNext";
            this.BtnNext.Size = new System.Drawing.Size(28, 23);
            this.BtnNext.TabIndex = 16;
            this.BtnNext.Text = "→";
            this.BtnNext.UseVisualStyleBackColor = true;
            this.BtnNext.Click += new System.EventHandler(this.BtnMove_Click);
            // 
            // BtnAppend
            // 
            this.BtnAppend.Location = new System.Drawing.Point(22, 237);
            this.BtnAppend.Name = "BtnAppend";
            this.BtnAppend.Size = new System.Drawing.Size(75, 23);
            this.BtnAppend.TabIndex = 12;
            this.BtnAppend.Text = "Append";
            this.BtnAppend.UseVisualStyleBackColor = true;
            this.BtnAppend.Click += new System.EventHandler(this.BtnFiles_Click);
            // 
            // FileAttributeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 285);
            this.Controls.Add(this.BtnNext);
            this.Controls.Add(this.BtnPrev);
            this.Controls.Add(this.BtnOutput);
            this.Controls.Add(this.BtnAppend);
            this.Controls.Add(this.LblCount);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.TxbSize);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.TxbModified);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TxbCreated);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TxbName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TxbPath);
            this.Controls.Add(this.BtnFiles);
            this.Name = "FileAttributeDialog";
            this.Text = "FileAttributeDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BtnFiles;
        private System.Windows.Forms.TextBox TxbPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TxbName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TxbCreated;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TxbModified;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TxbSize;
        private System.Windows.Forms.Label LblCount;
        private System.Windows.Forms.Button BtnOutput;
        private System.Windows.Forms.Button BtnPrev;
        private System.Windows.Forms.Button BtnNext;
        private System.Windows.Forms.Button BtnAppend;
    }
}
