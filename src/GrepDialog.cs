/*
 * Runs a find-and-replace dialog over Excel cells. Each button or Ctrl shortcut builds a fresh
 * Grep from the checkbox states and lists the matched cells as text and address rows. Every Grep
 * shares one set of declined addresses, which only a search clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ExcelPlus
{
	public partial class GrepDialog : Form
	{
		public GrepDialog()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Cells declined during Replace; a new search starts with none.
		/// </summary>
		private readonly HashSet<string> _declinedAddresses = new HashSet<string>();

		/// <summary>
		/// Dispatches on the button's Name, so renaming a button in the designer silently drops its
		/// case.
		/// </summary>
		private void Btn_Click(object sender, EventArgs e)
		{
			switch (((Button)sender).Name)
			{
				case "BtnSearch":
					_declinedAddresses.Clear();
					SetSearchedList(GetExcelGrep().Search(this.TxbSearch.Text));
					break;

				case "BtnReplace":
					if (LsvSearched.SelectedItems.Count == 0)
					{
						// With no rows selected, the replace uses only the two text boxes, and the
						// cell list it returns refills the view.
						SetSearchedList(GetExcelGrep().Replace(this.TxbSearch.Text, this.TxbReplace.Text));
					}
					else
					{
						foreach (var a in LsvSearched.SelectedItems.Cast<ListViewItem>().Select(x => new { Index = x.Index, Text = x.SubItems[0].Text, Address = x.SubItems[1].Text }))
						{
							if (GetExcelGrep().Replace(this.TxbSearch.Text, a.Text, this.TxbReplace.Text, a.Address))
							{
								// A row leaves the list only when Replace returns true for that
								// cell.
								LsvSearched.Items.RemoveAt(a.Index);
							}
						}
					}
					break;

				case "BtnReplaceAll":
					LsvSearched.Items.Clear();
					if (!GetExcelGrep().ReplaceAll(this.TxbSearch.Text, this.TxbReplace.Text))
					{
						MessageBox.Show("検索条件に一致するテキストが見つかりませんでした");
					}
					break;
			}
		}
		private Grep GetExcelGrep()
		{
			return new Grep
			{
				isCaseIgnore = this.ChkIgnoreCase.Checked,
				isCheckBeforeReplace = this.ChkBeforeReplace.Checked,
				declinedAddresses = _declinedAddresses
			};
		}
		/// <summary>
		/// A null list leaves the view empty with no message. Addresses lose their dollar signs, so
		/// $B$3 shows as B3.
		/// </summary>
		private void SetSearchedList(List<Grep.CellProperty> cellList)
		{
			LsvSearched.Items.Clear();

			if (cellList != null)
			{
				if (cellList.Any())
				{
					foreach (var x in cellList.Select(x => new ListViewItem(new[] { x.Text, x.Address.Replace("$", "") })))
					{
						LsvSearched.Items.Add(x);
					}
				}
				else
				{
					MessageBox.Show("検索条件に一致するテキストが見つかりませんでした");
				}
			}
		}

		/// <summary>
		/// Returning true consumes Ctrl+A, Ctrl+S and Ctrl+R, so the focused text box never
		/// receives them.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Control | Keys.A:
					this.BtnReplaceAll.PerformClick();
					return true;

				case Keys.Control | Keys.S:
					this.BtnSearch.PerformClick();
					return true;

				case Keys.Control | Keys.R:
					this.BtnReplace.PerformClick();
					return true;
			}

			//親クラスのメソッドを呼ぶ
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void LsvSearched_DoubleClick(object sender, EventArgs e)
		{
			Util.Select(((ListView)sender).SelectedItems[0].SubItems[1].Text);
		}
	}
}
