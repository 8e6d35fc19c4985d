/*
 * Adds or removes borders on the cells currently selected in Excel, driven by a small dialog or by
 * keys. A click or key press is mapped to a border position, and the line style comes from the
 * add/remove radio pair: continuous when adding, none when removing. Change then applies that
 * style to the selection through late-bound calls on the Excel application object. Shortcut is
 * static and takes the mode as a parameter, so it does not depend on a dialog instance.
 */
using System;
using System.Windows.Forms;
using ExcelDna.Integration;

namespace ExcelPlus
{
    public class BorderDialog : Form
    {
        private Button BtnBottom;
        private Button BtnLeft;
        private Button BtnRight;
        private RadioButton ChkAdd;
        private Button BtnAll;
        private Button BtnAround;
        private Button BtnTop;
        private Button BtnVertical;
        private Button BtnHorizontal;
        private RadioButton ChkDel;
        private System.ComponentModel.IContainer components = null;

        public BorderDialog() => InitializeComponent();

        /// <summary>
        /// Values 5 to 12 are handed to Excel's Borders call. xlAround and xlAll are only used by
        /// the switch in Change and are never passed to Borders.
        /// </summary>
        private enum XlBordersIndex
        {
            xlDiagonalDown = 5,
            xlDiagonalUp = 6,
            xlEdgeBottom = 9,
            xlEdgeLeft = 7,
            xlEdgeRight = 10,
            xlEdgeTop = 8,
            xlInsideHorizontal = 12,
            xlInsideVertical = 11,
            xlAround = 0,
            xlAll = 1
        }

        private enum XlLineStyle
        {
            xlContinuous = 1,
            xlDash = -4115,
            xlDashDot = 4,
            xlDashDotDot = 5,
            xlDot = -4118,
            xlDouble = -4119,
            xlLineStyleNone = -4142,
            xlSlantDashDot = 13
        }

        private void BtnClick(object sender, EventArgs e)
        {
            // Adding draws a continuous line. Removing sets the line style to none.
            var ls = ChkAdd.Checked ? XlLineStyle.xlContinuous : XlLineStyle.xlLineStyleNone;

            // Dispatches on the control's Name, so each case must match the Name set in
            // InitializeComponent. A name that matches no case does nothing.
            switch (((Button)sender).Name)
            {
                case "BtnTop":
                    Change(XlBordersIndex.xlEdgeTop, ls);
                    break;
                case "BtnLeft":
                    Change(XlBordersIndex.xlEdgeLeft, ls);
                    break;
                case "BtnRight":
                    Change(XlBordersIndex.xlEdgeRight, ls);
                    break;
                case "BtnBottom":
                    Change(XlBordersIndex.xlEdgeBottom, ls);
                    break;
                case "BtnVertical":
                    Change(XlBordersIndex.xlInsideVertical, ls);
                    break;
                case "BtnHorizontal":
                    Change(XlBordersIndex.xlInsideHorizontal, ls);
                    break;
                case "BtnAround":
                    Change(XlBordersIndex.xlAround, ls);
                    break;
                case "BtnAll":
                    Change(XlBordersIndex.xlAll, ls);
                    break;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Space swaps the two radio buttons, which flips the mode between adding and removing.
            // Returning true marks the key as handled.
            if (keyData == Keys.Space)
            {
                var isAdd = ChkAdd.Checked;
                ChkDel.Checked = isAdd;
                ChkAdd.Checked = !isAdd;
                return true;
            }

            // Every other key goes to the shortcut table with the current mode. Keys the table
            // does not map return false.
            return Shortcut(keyData, ChkAdd.Checked);
        }

        /// <summary>
        /// Whichever radio button changes state loses its tab stop.
        /// </summary>
        private void Chk_CheckedChanged(object sender, EventArgs e) => ((RadioButton)sender).TabStop = false;

        [ExcelFunction(IsHidden = true)]
        public static bool Shortcut(Keys keyData, bool isAdd)
        {
            var ls = isAdd ? XlLineStyle.xlContinuous : XlLineStyle.xlLineStyleNone;

            // Keys with modifiers, such as Shift+A, do not equal the plain key value, so they fall
            // to default and return false.
            switch (keyData)
            {
                case Keys.Up:
                    Change(XlBordersIndex.xlEdgeTop, ls);
                    break;
                case Keys.Left:
                    Change(XlBordersIndex.xlEdgeLeft, ls);
                    break;
                case Keys.Right:
                    Change(XlBordersIndex.xlEdgeRight, ls);
                    break;
                case Keys.Down:
                    Change(XlBordersIndex.xlEdgeBottom, ls);
                    break;
                case Keys.V:
                    Change(XlBordersIndex.xlInsideVertical, ls);
                    break;
                case Keys.H:
                    Change(XlBordersIndex.xlInsideHorizontal, ls);
                    break;
                case Keys.S:
                    Change(XlBordersIndex.xlAround, ls);
                    break;
                case Keys.A:
                    Change(XlBordersIndex.xlAll, ls);
                    break;
                default:
                    return false;
            }

            return true;
        }

        private static void Change(XlBordersIndex direction, XlLineStyle ls)
        {
            // The Selection is late bound through dynamic, so a misspelled member only fails at
            // run time.
            var selection = ((dynamic)ExcelDnaUtil.Application).Selection;

            switch (direction)
            {
                case XlBordersIndex.xlAll:
                    // Calling Borders with no index sets the style on the whole collection in one
                    // assignment.
                    selection.Borders().LineStyle = ls;
                    break;
                case XlBordersIndex.xlAround:
                    // Removing the outline clears the four edges one by one. Adding draws it with
                    // BorderAround.
                    if (ls == XlLineStyle.xlLineStyleNone)
                    {
                        selection.Borders(XlBordersIndex.xlEdgeTop).LineStyle = ls;
                        selection.Borders(XlBordersIndex.xlEdgeLeft).LineStyle = ls;
                        selection.Borders(XlBordersIndex.xlEdgeRight).LineStyle = ls;
                        selection.Borders(XlBordersIndex.xlEdgeBottom).LineStyle = ls;
                    }
                    else
                    {
                        selection.BorderAround(LineStyle: ls);
                    }
                    break;
                default:
                    selection.Borders(direction).LineStyle = ls;
                    break;
            }
        }

        /// <summary>
        /// Disposes the designer container only when disposing is called explicitly, then disposes
        /// the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ChkAdd starts checked, so the dialog opens in add mode. TopMost keeps the dialog in
        /// front of other windows.
        /// </summary>
        private void InitializeComponent()
        {
            this.BtnTop = new System.Windows.Forms.Button();
            this.BtnBottom = new System.Windows.Forms.Button();
            this.BtnLeft = new System.Windows.Forms.Button();
            this.BtnRight = new System.Windows.Forms.Button();
            this.ChkAdd = new System.Windows.Forms.RadioButton();
            this.BtnAll = new System.Windows.Forms.Button();
            this.BtnAround = new System.Windows.Forms.Button();
            this.BtnVertical = new System.Windows.Forms.Button();
            this.BtnHorizontal = new System.Windows.Forms.Button();
            this.ChkDel = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // BtnTop
            // 
            this.BtnTop.Location = new System.Drawing.Point(60, 69);
            this.BtnTop.Name = "BtnTop";
            this.BtnTop.Size = new System.Drawing.Size(38, 34);
            this.BtnTop.TabIndex = 1;
            this.BtnTop.Text = "↑";
            this.BtnTop.UseVisualStyleBackColor = true;
            this.BtnTop.Click += new System.EventHandler(this.BtnClick);
            // 
            // BtnBottom
            // 
            this.BtnBottom.Location = new System.Drawing.Point(148, 69);
            this.BtnBottom.Name = "BtnBottom";
            this.BtnBottom.Size = new System.Drawing.Size(38, 34);
            this.BtnBottom.TabIndex = 3;
            this.BtnBottom.Text = "↓";
            this.BtnBottom.UseVisualStyleBackColor = true;
            this.BtnBottom.Click += new System.EventHandler(this.BtnClick);
            // 
            // BtnLeft
            // 
            this.BtnLeft.Location = new System.Drawing.Point(12, 69);
            this.BtnLeft.Name = "BtnLeft";
            this.BtnLeft.Size = new System.Drawing.Size(38, 34);
            this.BtnLeft.TabIndex = 0;
            this.BtnLeft.Text = "←";
            this.BtnLeft.UseVisualStyleBackColor = true;
            this.BtnLeft.Click += new System.EventHandler(this.BtnClick);
            // 
            // BtnRight
            // 
            this.BtnRight.Location = new System.Drawing.Point(104, 69);
            this.BtnRight.Name = "BtnRight";
            this.BtnRight.Size = new System.Drawing.Size(38, 34);
            this.BtnRight.TabIndex = 2;
            this.BtnRight.Text = "→";
            this.BtnRight.UseVisualStyleBackColor = true;
            this.BtnRight.Click += new System.EventHandler(this.BtnClick);
            // 
            // ChkAdd
            // 
            this.ChkAdd.AutoSize = true;
            this.ChkAdd.Checked = true;
            this.ChkAdd.Location = new System.Drawing.Point(25, 21);
            this.ChkAdd.Name = "ChkAdd";
            this.ChkAdd.Size = new System.Drawing.Size(51, 16);
            this.ChkAdd.TabIndex = 11;
            this.ChkAdd.TabStop = true;
            this.ChkAdd.Text = "つける";
            this.ChkAdd.UseVisualStyleBackColor = true;
            this.ChkAdd.CheckedChanged += new System.EventHandler(this.Chk_CheckedChanged);
            // 
            // BtnAll
            // 
            this.BtnAll.Location = new System.Drawing.Point(148, 118);
            this.BtnAll.Name = "BtnAll";
            this.BtnAll.Size = new System.Drawing.Size(38, 34);
            this.BtnAll.TabIndex = 7;
            this.BtnAll.Text = "ALL";
            this.BtnAll.UseVisualStyleBackColor = true;
            this.BtnAll.Click += new System.EventHandler(this.BtnClick);
            // 
            // BtnAround
            // 
            this.BtnAround.Location = new System.Drawing.Point(104, 118);
            this.BtnAround.Name = "BtnAround";
            this.BtnAround.Size = new System.Drawing.Size(38, 34);
            this.BtnAround.TabIndex = 6;
            this.BtnAround.Text = "□";
            this.BtnAround.UseVisualStyleBackColor = true;
            this.BtnAround.Click += new System.EventHandler(this.BtnClick);
            // 
            // BtnVertical
            // 
            this.BtnVertical.Location = new System.Drawing.Point(12, 118);
            this.BtnVertical.Name = "BtnVertical";
            this.BtnVertical.Size = new System.Drawing.Size(38, 34);
            this.BtnVertical.TabIndex = 4;
            this.BtnVertical.Text = "縦";
            this.BtnVertical.UseVisualStyleBackColor = true;
            this.BtnVertical.Click += new System.EventHandler(this.BtnClick);
            // 
            // BtnHorizontal
            // 
            this.BtnHorizontal.Location = new System.Drawing.Point(60, 118);
            this.BtnHorizontal.Name = "BtnHorizontal";
            this.BtnHorizontal.Size = new System.Drawing.Size(38, 34);
            this.BtnHorizontal.TabIndex = 5;
            this.BtnHorizontal.Text = "横";
            this.BtnHorizontal.UseVisualStyleBackColor = true;
            this.BtnHorizontal.Click += new System.EventHandler(this.BtnClick);
            // 
            // ChkDel
            // 
            this.ChkDel.AutoSize = true;
            this.ChkDel.Location = new System.Drawing.Point(123, 21);
            this.ChkDel.Name = "ChkDel";
            this.ChkDel.Size = new System.Drawing.Size(45, 16);
            this.ChkDel.TabIndex = 12;
            this.ChkDel.Text = "消す";
            this.ChkDel.UseVisualStyleBackColor = true;
            this.ChkDel.CheckedChanged += new System.EventHandler(this.Chk_CheckedChanged);
            // 
            // BorderDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(197, 161);
            this.Controls.Add(this.BtnHorizontal);
            this.Controls.Add(this.BtnVertical);
            this.Controls.Add(this.BtnAround);
            this.Controls.Add(this.BtnAll);
            this.Controls.Add(this.ChkDel);
            this.Controls.Add(this.ChkAdd);
            this.Controls.Add(this.BtnRight);
            this.Controls.Add(this.BtnLeft);
            this.Controls.Add(this.BtnBottom);
            this.Controls.Add(this.BtnTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BorderDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ExcelBorder";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
