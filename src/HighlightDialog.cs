/*
 * Highlights cells in a target Excel range whose displayed text equals a value taken from a second
 * range or from the lines of a text file. When the form loads, any preset addresses from the two
 * public properties are copied into the text boxes. The lookup buttons fill those boxes from an
 * Excel range picker or a file dialog. Run checks the input, chooses which search to run, colors
 * the matching target cells, and closes the dialog once anything has matched.
 */
using ExcelDna.Integration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ExcelPlus
{
    public class HighlightDialog : Form
    {
        private TextBox TxbTargetAddress;
        private Label label1;
        private TextBox TxbSearchAddress;
        private Label label2;
        private Button BtnHighlight;
        private Button BtnTargetLookup;
        private Button BtnSearchLookup;
        private TextBox TxbFile;
        private Label label3;
        private Button BtnLookupFile;

        public string TargetAddress { get; set; }
        public string SearchAddress { get; set; }

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public HighlightDialog()
        {
            InitializeComponent();
        }

        private void BtnHighlight_Click(object sender, EventArgs e)
        {
            // A target address is required, plus either a search address or a file; when both of
            // those two are empty, nothing runs.
            if (String.IsNullOrEmpty(TxbTargetAddress.Text) || (String.IsNullOrEmpty(TxbSearchAddress.Text) && String.IsNullOrEmpty(TxbFile.Text)))
            {
                MessageBox.Show("未入力項目があります。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // When both a search address and a file are filled in, only the search address is used
            // and the file is ignored.
            var result = ((!String.IsNullOrEmpty(TxbSearchAddress.Text)) ? Search(TxbTargetAddress.Text, TxbSearchAddress.Text) : Search(TxbTargetAddress.Text, new FileInfo(TxbFile.Text)));

            if (result)
            {
                // Closing through Dispose returns no result to the caller; the colored cells in
                // the workbook are the only output.
                Dispose();
            }
            else
            {
                MessageBox.Show("一致する値が見つかりませんでした。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void HighlightDialog_Load(object sender, EventArgs e)
        {
            // The caller must set the properties before the form loads; empty properties leave the
            // boxes unchanged.
            if (!String.IsNullOrEmpty(TargetAddress))
                TxbTargetAddress.Text = TargetAddress;

            if (!String.IsNullOrEmpty(SearchAddress))
                TxbSearchAddress.Text = SearchAddress;
        }

        private void BtnAddressLookup_Click(object sender, EventArgs e)
        {
            dynamic excel = ExcelDnaUtil.Application;

            // Type 8 makes Excel's InputBox return a cell reference as a Range object.
            dynamic range = excel.InputBox(Prompt: "セルを選択してください。", Type: 8);

            if (Util.InputRangeEval(range))
            {
                // Both lookup buttons share this handler, so the case labels must match the
                // designer's control names exactly, or the pick is silently dropped.
                switch ((sender as Button).Name)
                {
                    case "BtnTargetLookup":
                        // External addresses include the workbook and sheet names, so the range
                        // still resolves when a different sheet is active.
                        TxbTargetAddress.Text = range.Address(External: true);
                        break;

                    case "BtnSearchLookup":
                        TxbSearchAddress.Text = range.Address(External: true);
                        break;
                };
            }

            Focus();
        }

        private void BtnLookupFile_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog();

            ofd.Filter = "テキスト ファイル(*.txt)|*.txt";

            Util.OpenFileDialogOK(ofd, (OpenFileDialog selected) =>
            {
                TxbFile.Text = selected.FileName;
            });
        }

        /// <summary>
        /// Matches on the cell's Text, which is its displayed text, not its underlying value. For
        /// example, search cells "A" and "B" and targets showing "A" at B1 and B3 give B1 and B3.
        /// </summary>
        private static bool Search(string targetAddress, string searchAddress)
        {
            dynamic excel = ExcelDnaUtil.Application;

            var targets = new IERange<dynamic>(excel.Range[targetAddress])
                .AsParallel()
                .Select(x => new { Text = x.Text, Address = x.Address });

            var result = new IERange<dynamic>(excel.Range[searchAddress])
                .Distinct()
                .AsParallel()
                .Join(targets, search => search.Text, target => target.Text, (search, target) => target.Address);

            // The query is lazy, so ForAll runs the join to color the cells and Any runs it a
            // second time to report whether anything matched.
            result.ForAll(address => excel.Range[address].Interior.ColorIndex = 6);

            return result.Any();
        }

        private static bool Search(string targetAddress, FileInfo searchFile)
        {
            dynamic excel = ExcelDnaUtil.Application;

            var targets = new IERange<dynamic>(excel.Range[targetAddress])
                .AsParallel()
                .Select(x => new { Text = x.Text, Address = x.Address });

            var txtList = new List<string>();

            // Reads the file with code page 932; each line is one search value and is compared
            // exactly, spaces included.
            using (var sr = new StreamReader(searchFile.FullName, Encoding.GetEncoding(932)))
            {
                while (sr.Peek() > 0)
                    txtList.Add(sr.ReadLine());
            }

            // Duplicate lines are removed so a repeated value does not yield the same target
            // address twice.
            var result = txtList.Distinct()
                .AsParallel()
                .Join(targets, search => search, target => target.Text, (search, target) => target.Address);

            result.ForAll(address => excel.Range[address].Interior.ColorIndex = 6);

            return result.Any();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.TxbTargetAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TxbSearchAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BtnHighlight = new System.Windows.Forms.Button();
            this.BtnTargetLookup = new System.Windows.Forms.Button();
            this.BtnSearchLookup = new System.Windows.Forms.Button();
            this.TxbFile = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.BtnLookupFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TxbTargetAddress
            // 
            this.TxbTargetAddress.Location = new System.Drawing.Point(12, 43);
            this.TxbTargetAddress.Name = "TxbTargetAddress";
            this.TxbTargetAddress.Size = new System.Drawing.Size(278, 19);
            this.TxbTargetAddress.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "Target Address";
            // 
            // TxbSearchAddress
            // 
            this.TxbSearchAddress.Location = new System.Drawing.Point(12, 100);
            this.TxbSearchAddress.Name = "TxbSearchAddress";
            this.TxbSearchAddress.Size = new System.Drawing.Size(278, 19);
            this.TxbSearchAddress.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "Search Address";
            // 
            // BtnHighlight
            // 
            this.BtnHighlight.Location = new System.Drawing.Point(309, 205);
            this.BtnHighlight.Name = "BtnHighlight";
            this.BtnHighlight.Size = new System.Drawing.Size(75, 23);
            this.BtnHighlight.TabIndex = 4;
            this.BtnHighlight.Text = "Run";
            this.BtnHighlight.UseVisualStyleBackColor = true;
            this.BtnHighlight.Click += new System.EventHandler(this.BtnHighlight_Click);
            // 
            // BtnTargetLookup
            // 
            this.BtnTargetLookup.Location = new System.Drawing.Point(309, 43);
            this.BtnTargetLookup.Name = "BtnTargetLookup";
            this.BtnTargetLookup.Size = new System.Drawing.Size(75, 23);
            this.BtnTargetLookup.TabIndex = 5;
            this.BtnTargetLookup.Text = "Lookup";
            this.BtnTargetLookup.UseVisualStyleBackColor = true;
            this.BtnTargetLookup.Click += new System.EventHandler(this.BtnAddressLookup_Click);
            // 
            // BtnSearchLookup
            // 
            this.BtnSearchLookup.Location = new System.Drawing.Point(309, 100);
            this.BtnSearchLookup.Name = "BtnSearchLookup";
            this.BtnSearchLookup.Size = new System.Drawing.Size(75, 23);
            this.BtnSearchLookup.TabIndex = 6;
            this.BtnSearchLookup.Text = "Lookup";
            this.BtnSearchLookup.UseVisualStyleBackColor = true;
            this.BtnSearchLookup.Click += new System.EventHandler(this.BtnAddressLookup_Click);
            // 
            // TxbFile
            // 
            this.TxbFile.Location = new System.Drawing.Point(12, 155);
            this.TxbFile.Name = "TxbFile";
            this.TxbFile.Size = new System.Drawing.Size(278, 19);
            this.TxbFile.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 131);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "File";
            // 
            // BtnLookupFile
            // 
            this.BtnLookupFile.Location = new System.Drawing.Point(309, 153);
            this.BtnLookupFile.Name = "BtnLookupFile";
            this.BtnLookupFile.Size = new System.Drawing.Size(75, 23);
            this.BtnLookupFile.TabIndex = 9;
            this.BtnLookupFile.Text = "Lookup";
            this.BtnLookupFile.UseVisualStyleBackColor = true;
            this.BtnLookupFile.Click += new System.EventHandler(this.BtnLookupFile_Click);
            // 
            // HighlightDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 240);
            this.Controls.Add(this.BtnLookupFile);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TxbFile);
            this.Controls.Add(this.BtnSearchLookup);
            this.Controls.Add(this.BtnTargetLookup);
            this.Controls.Add(this.BtnHighlight);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TxbSearchAddress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TxbTargetAddress);
            this.Name = "HighlightDialog";
            this.ShowIcon = false;
            this.Text = "HighlightDialog";
            this.Load += new System.EventHandler(this.HighlightDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows フォーム デザイナで生成されたコード
    }
}
