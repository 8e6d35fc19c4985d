/*
 * Runs a query text against the Excel file at ExcelPath and shows the first table of the result in
 * a data grid, with Ctrl+Space word completion in the query box. Loading puts SQL into the box and
 * shows ExcelData. Running the query from the menu or with Ctrl+D replaces ExcelData and rebuilds
 * the grid's columns. Adding or changing a table asks for an Excel range and fills the shared
 * ItemsSource.ITEMS list with its field and table names. Completion passes the word at the caret
 * to the itemsProvider resource and, when the popup list has entries, lets a pick replace that
 * word.
 */
using ExcelDna.Integration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace ExcelPlus
{
    /// <summary>
    /// Query.xaml の相互作用ロジック
    /// </summary>
    public partial class Query : Window
    {
        /// <summary>
        /// Read only in Window_Loaded, so it must be set before the window loads; a null or empty
        /// value leaves the query box as it is.
        /// </summary>
        public string SQL { get; set; }

        /// <summary>
        /// Only its first table is shown; Execute overwrites it with each new result.
        /// </summary>
        public DataSet ExcelData { get; set; }

        /// <summary>
        /// Passed with the query box text to ExcelToSql on every Execute.
        /// </summary>
        public string ExcelPath { get; set; }

        public Query()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.SQL))
                QueryBox.Text = this.SQL;

            SetData(this.ExcelData);
        }

        private void MenuExecute_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Execute();
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred when there is one; the grid keeps the
                // previous result because Execute fails before clearing it.
                string message = (ex.InnerException != null) ? ex.InnerException.Message : ex.Message;
                MessageBox.Show(message, "エラー", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void MenuTableAdd_Click(object sender, RoutedEventArgs e)
        {
            AddTable(false);
        }

        /// <summary>
        /// 追加 adds the picked range's fields and table name to the completion list; 変更 (change)
        /// replaces the list with them and puts the table's default query in the query box.
        /// </summary>
        private void AddTable(bool change)
        {
            dynamic app = ExcelDnaUtil.Application;
            var range = Util.SelectDialog();
            // A null range means nothing was picked, so the completion list and query box stay
            // unchanged.
            if (range == null){
                this.Activate();
                return;
            }

            using (ExcelToSql converter = new ExcelToSql(app, range))
            {
                if (change) ItemsSource.ITEMS.Clear();
                foreach (string field in converter.GetFields())
                {
                    // A name already in the list is qualified with the table name, so a second
                    // table T2 with field ID adds "T2.ID" when "ID" is present from an earlier
                    // table.
                    ItemsSource.ITEMS.Add(ItemsSource.ITEMS.Contains(field) ? converter.TableName + "." + field : field);
                }
                ItemsSource.ITEMS.Add(converter.TableName);
                // GetFields ran the default query for the table, the text CallExtraDialog builds.
                if (change) QueryBox.Text = converter.Query;
            }

            // Brings the window back to the front after the range selection in Excel.
            this.Activate();
        }

        private void MenuTableChange_Click(object sender, RoutedEventArgs e)
        {
            AddTable(true);
        }

        #region About listBoxTarget
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.Space)
            {
                TextBox textBox = sender as TextBox;
                
                // Update ItemsSource from ListBox
                ObjectDataProvider provider = FindResource("itemsProvider") as ObjectDataProvider;
                // The parameters are cleared first so the provider gets exactly one argument, the
                // current word, on each refresh.
                provider.MethodParameters.Clear();
                provider.MethodParameters.Add(GetCurrentWord(textBox));
                provider.Refresh();

                popup.PlacementTarget = textBox;
                // The popup is placed at the character rectangle of the caret.
                popup.PlacementRectangle = textBox.GetRectFromCharacterIndex(textBox.CaretIndex);

                // Focus moves to the list so that arrow keys, Return and Tab reach
                // listBoxTarget_KeyDown.
                if (listBoxTarget.Items.Count != 0)
                {
                    this.popup.IsOpen = true;
                    listBoxTarget.Focus();
                }

                // Handled even when the popup stays closed, so the space is never typed.
                e.Handled = true;
            }

            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.D)
            {
                try
                {
                    Execute();
                }
                catch (Exception ex)
                {
                    string message = (ex.InnerException != null) ? ex.InnerException.Message : ex.Message;
                    // Errors from Ctrl+D show a warning icon, unlike the error icon the menu uses.
                    MessageBox.Show(message, "エラー", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                finally
                {
                    // Set in finally so the D key is never typed, even when the query fails.
                    e.Handled = true;
                }
            }
        }

        private void listBoxTarget_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape and Back close the popup and return focus to the text box without changing
            // the text.
            if (e.Key == Key.Escape || e.Key == Key.Back)
            {
                TextBox control = this.popup.PlacementTarget as TextBox;
                this.popup.IsOpen = false;
                control.Focus();
                e.Handled = true;
            }
            else if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                // With no selection the key is left unhandled and goes on to default handling.
                if (listBoxTarget.SelectedItem == null) return;
                TextBox control = this.popup.PlacementTarget as TextBox;
                int index = control.CaretIndex;
                string currentword = GetCurrentWord(control);
                string selectedword = this.listBoxTarget.SelectedItem as string;
                // The caret has not moved while the list had focus, so the word found again is the
                // one the popup was opened for; it is removed and the pick is inserted at the same
                // start.
                string oldtext = control.Text.Remove(index - currentword.Length, currentword.Length);
                control.Text = oldtext.Insert(index - currentword.Length, selectedword);
                // The caret lands right after the inserted word; after "Na" replaced by "Name" at
                // index 10 it goes to 12.
                control.CaretIndex = (index - currentword.Length + selectedword.Length);
                this.popup.IsOpen = false;
                control.Focus();
                e.Handled = true;
            }
        }

        private static string GetCurrentWord(TextBox textBox)
        {
            // Empty text or a caret at the start gives an empty word.
            if (string.IsNullOrEmpty(textBox.Text) || (textBox.CaretIndex == 0)) return string.Empty;
            int start = textBox.CaretIndex - 1;
            // The search starts one left of the caret, so a separator just typed gives an empty
            // word; with no separator separatorIndex is -1 and the word starts at 0.
            int separatorIndex = textBox.Text.LastIndexOfAny(new char[] { ' ', '\r', '\n', '\t', ',', '.' }, start);
            int index = separatorIndex + 1;
            // For "SELECT Na" with the caret at 9, the search starts at 8, finds the space at 6,
            // and returns the text from 7 to 9, "Na".
            return textBox.Text.Substring(index, textBox.CaretIndex - index);
        }
        #endregion

        /// <summary>
        /// A null data set is skipped; each DataColumn becomes a text column bound by its column
        /// name.
        /// </summary>
        private void SetData(DataSet excelData)
        {
            if (excelData == null) return;

            // set columns
            var columns = excelData.Tables[0].Columns.Cast<DataColumn>().Select(x => new DataGridTextColumn
            {
                Header = x.ColumnName,
                Binding = new System.Windows.Data.Binding($"{x.ColumnName}")
            });
            foreach(var c in columns)
            {
                ExcelDataGrid.Columns.Add(c);
            }

            // set datacontext
            ExcelDataGrid.DataContext = excelData.Tables[0];
        }

        private void Execute()
        {
            try
            {
                // The converter is disposed after Open, and the returned DataSet is kept in
                // ExcelData.
                using (var converter = new ExcelToSql(this.ExcelPath, QueryBox.Text))
                {
                    ExcelData = converter.Open();
                }
            }
            catch (Exception)
            {
                throw;
            }

            // 前回の情報を削除
            this.ExcelDataGrid.Columns.Clear();
            this.ExcelDataGrid.DataContext = null;
            SetData(this.ExcelData);
        }
    }
}
