/*
 * Registers Excel-DNA commands that Excel shows as menu items or runs from keyboard shortcuts, and
 * each one either opens a form or works on the current selection through the dynamic Excel
 * Application object. The static fields keep forms alive between calls, so most dialogs open once
 * and are only brought to the front afterwards. The duplicate check, SQL extraction and CSV export
 * keep asking for a range until a valid one is picked or the user cancels. SpoilColor and
 * PasteColor share one stored colour index, which gives a copy-and-paste of cell fill.
 */
using ExcelDna.Integration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ExcelPlus
{
    /// <summary>
    /// コンテキストメニュー呼び出し処理
    /// </summary>
    public class Caller
    {
        /// <summary>
        /// These fields keep dialogs alive across command calls. The border, grep, seek and
        /// test-data dialogs are reused until they are disposed, _hd is overwritten on every call,
        /// and _dd is disposed before a new one takes its place.
        /// </summary>
        private static BorderDialog _ebd = null;
        private static GrepDialog _egd = null;
        private static HighlightDialog _hd = null;
        private static SeekDialog _sd = null;
        private static DistinctDialog _dd = null;
        private static TestDataProviderDialog _tdpd = null;

        [ExcelCommand(MenuName = "Data Tools", MenuText = "Highlight")]
        public static void CallHighlightDialog()
        {
            dynamic app = ExcelDnaUtil.Application;

            // The selection may not be a usable range, and in that case the dialog gets an empty
            // address.
            var range = app.Selection;
            var address = string.Empty;
            if (Util.isSelect(range))
            {
                address = range.Address;
            }

            _hd = new HighlightDialog();
            _hd.TargetAddress = address;
            _hd.Show();
        }

        [ExcelCommand(MenuName = "Border", MenuText = "罫線", ShortCut = "^B")]
        public static void CallBorderDialog()
        {
            // A modeless form shown with Show is disposed when it is closed. A closed dialog is
            // therefore rebuilt, while an open one is only activated.
            if (_ebd == null || _ebd.IsDisposed)
            {
                _ebd = new BorderDialog();
                _ebd.Show();
            }
            else
            {
                _ebd.Activate();
            }
        }

        [ExcelCommand(MenuName = "Grep", MenuText = "検索/置換", ShortCut = "^F")]
        public static void CallGrepDialog()
        {
            if (_egd == null || _egd.IsDisposed)
            {
                _egd = new GrepDialog();
                _egd.Show();
            }
            else
            {
                _egd.Activate();
            }
        }

        [ExcelCommand(MenuName = "Data Tools", MenuText = "重複データチェック")]
        public static void CallDistinct()
        {
            // The previous result window is closed and dropped, so only one duplicate list is ever
            // open and it reflects the latest check.
            if (_dd != null)
            {
                if(!_dd.IsDisposed)
                {
                    _dd.Dispose();
                }

                _dd = null;
            }

            dynamic app = ExcelDnaUtil.Application;

            var range = app.Selection;

            // A null result from SelectDialog means cancel and ends the command. An invalid pick
            // shows an error and asks again.
            while (!Util.isSelect(range))
            {
                range = Util.SelectDialog();

                if (range == null)
                {
                    return;
                }

                if (!Util.isSelect(range))
                {
                    MessageBox.Show("範囲選択してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            // Empty cells are skipped, and "$" is stripped from each address, so "$B$3" becomes
            // "B3", the form the sort regex below expects.
            var list = new IERange<dynamic>(range)
                       .Where(x => !string.IsNullOrEmpty(x.Text))
                       .Select(x => new { Text = x.Text, Address = x.Address.Replace("$", "") });

            // Keeps only texts that occur more than once. With "a" in A1 and C2 and "b" only in
            // B1, just the key "a" remains.
            var duplicateRange = list.GroupBy(x => x.Text)
                             .Where(x => x.Count() > 1)
                             .Select(x => new { Text = x.Key });

            // Joining back to the cells gives one (text, address) pair per duplicated cell, which
            // for the example above is ("a","A1") and ("a","C2").
            var listAddress = list.Join(duplicateRange, x => x.Text, y => y.Text, (x, y) => Tuple.Create(x.Text as string, x.Address as string))
                    .ToList();

            if (!listAddress.Any())
            {
                System.Windows.Forms.MessageBox.Show("重複データが存在しませんでした。", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Orders the pairs by column and then by row. A10, B2 and AA1 sort as A10, B2, AA1: A
            // before B by ordinal order, and B before AA because it has fewer letters.
            listAddress.Sort((x, y) =>
            {
                var pattern = @"([A-Z]+)(\d+)";
                var regex = new Regex(pattern);

                var mX = regex.Match(x.Item2);
                var mY = regex.Match(y.Item2);

                if (mX.Groups[1].Value != mY.Groups[1].Value)
                {
                    // With different columns, fewer letters come first and then alphabetical order,
                    // as Excel orders columns, so column B sorts before column AA.
                    return mX.Groups[1].Length != mY.Groups[1].Length ? mX.Groups[1].Length.CompareTo(mY.Groups[1].Length) : string.CompareOrdinal(mX.Groups[1].Value, mY.Groups[1].Value);
                }
                else
                {
                    // Rows are compared as numbers, so A2 comes before A10, which a text
                    // comparison would reverse.
                    var xNum = int.Parse(mX.Groups[2].Value);
                    var yNum = int.Parse(mY.Groups[2].Value);

                    return xNum.CompareTo(yNum);
                }
            });

            _dd = new DistinctDialog();
            _dd.DuplicateList = listAddress;
            _dd.Show();
        }

        [ExcelCommand(MenuName = "Data Tools", MenuText = "データ抽出(SQL)")]
        public static void CallExtraDialog()
        {
            dynamic app = ExcelDnaUtil.Application;

            var range = app.Selection;

            while (!Util.isSelect(range))
            {
                range = Util.SelectDialog();

                if (range == null)
                {
                    return;
                }

                if (!Util.isSelect(range))
                {
                    MessageBox.Show("範囲選択してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            var sql = string.Empty;

            DataSet data = null;
            // The converter exposes the range as a table. SELECT * over its TableName loads every
            // row and supplies the field names. The converter is disposed before the Query window
            // opens, so that window works from the loaded DataSet and the SQL text.
            using (var converter = new ExcelToSql(app, range))
            {
                var sb = new StringBuilder();
                sb.AppendLine("SELECT")
                    .AppendLine("\t*")
                    .AppendLine("FROM")
                    .Append("\t").AppendLine(converter.TableName);

                sql = sb.ToString();

                // If loading fails, the message is shown and the command ends without opening the
                // query window.
                try
                {
                    data = converter.Open(sql);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }

                // The field names and the table name replace the contents of ItemsSource.ITEMS on
                // each run.
                var items = new System.Collections.ObjectModel.ObservableCollection<string>();
                foreach (var item in converter.GetFields(data))
                {
                    items.Add(item);
                }

                items.Add(converter.TableName);

                ItemsSource.ITEMS = items;
            }

            var query = new Query();
            query.SQL = sql;
            query.ExcelData = data;
            query.ExcelPath = app.ActiveWorkbook.FullName;

            // ShowDialog returns a nullable bool, and null is treated as false. The window reopens
            // each time it returns true.
            var result = false;
            do
            {
                if (query.IsActive == false)
                {
                    result = query.ShowDialog() ?? false;
                }
            }
            while (result);
        }

        [ExcelCommand(MenuName = "Data Tools", MenuText = "RandomData")]
        public static void CallRandomDataDialog()
        {
            var dialog = new RandomDataDialog();
            dialog.Show();
        }

        [ExcelCommand(MenuName = "Sheet", MenuText = "検索", ShortCut = "^S")]
        public static void CallSheetSheekerDialog()
        {
            if (_sd == null || _sd.IsDisposed)
            {
                _sd = new SeekDialog();
                _sd.Show();
            }
            else
            {
                _sd.Activate();
            }
        }

        [ExcelCommand(MenuName = "File", MenuText = "ファイル情報")]
        public static void CallFileAttributeDialog()
        {
            new FileAttributeDialog().Show();
        }

        [ExcelCommand(MenuName = "Data Tools", MenuText = "CSV Convert")]
        public static void CallCsvConvert()
        {
            dynamic excel = ExcelDnaUtil.Application;
            var range = default(dynamic);

            // Unlike the other commands, this one ignores the current selection and always asks
            // for a range.
            do
            {
                range = Util.SelectDialog();

                if (range == null)
                {
                    return;
                }

                if (!Util.isSelect(range))
                {
                    MessageBox.Show("複数のセルを選択してください。");
                }
            }
            while (!Util.isSelect(range));

            var split = excel.InputBox(Prompt: "区切り文字を入力してください") as string;
            // Cancel gives false, which is no string.
            if (split == null) return;
            // The two typed characters backslash and t become a real tab, so tab-separated output
            // can be chosen.
            if (split == "\\t")
            {
                split = "\t";
            }

            var sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.Filter = "CSVファイル(*.csv)|*.csv|テキストファイル(*.txt)|*.txt";


            // The lambda writes through x.OpenFile() with code page 932, and the range it uses is
            // the last one picked in the loop above.
            Util.OpenSaveDialogOK(sfd, (x) =>
            {
                var addressMngr = new AddressManager(range.Address);
                using (var sw = new System.IO.StreamWriter(x.OpenFile(), Encoding.GetEncoding(932)))
                {
                    // Each row of the selected address becomes one line. For A1:C1 holding 1, 2
                    // and 3 with delimiter ",", the line is "1,2,3,", trimmed to "1,2,3" below.
                    // Cell Text is the displayed value, so number formatting is kept.
                    foreach (var row in addressMngr.GetRowEnumerable().Select(y => y.Address))
                    {
                        var str = new StringBuilder();

                        foreach (var column in excel.Range[row])
                        {
                            str.Append(column.Text)
                                .Append(split);
                        }

                        // Removes the delimiter after the final cell, whatever its length.
                        str = str.Remove(str.Length - split.Length, split.Length);

                        sw.WriteLine(str.ToString());
                    }
                }

                System.Windows.Forms.MessageBox.Show("完了しました。");
            });
        }

        [ExcelCommand(MenuName = "Data Tools", MenuText = "Test Data Provider", ShortCut = "^T")]
        public static void CallTestDataProviderDialog()
        {
            if (_tdpd == null || _tdpd.IsDisposed)
            {
                _tdpd = new TestDataProviderDialog();
                _tdpd.Show();
            }
            else
            {
                _tdpd.Activate();
            }
        }

        /// <summary>
        /// SpoilColor fills this and PasteColor reads it. Its starting value is the one DisColor
        /// writes, so pasting before any copy does the same as DisColor.
        /// </summary>
        private static int _cacheColor = -4142;

        [ExcelCommand(ShortCut = "^M")]
        [ExcelFunction(IsHidden = true)]
        public static void MergeCells()
        {
            dynamic excel = ExcelDnaUtil.Application;
            // Alerts are off so Excel does not stop to ask for confirmation during the merge. The
            // finally block turns them back on even if the assignment throws.
            excel.DisplayAlerts = false;
            try
            {
                // Toggles the merge: a merged selection is unmerged, and anything else (a partly
                // merged one gives DBNull) is merged.
                excel.Selection.MergeCells = true.Equals(excel.Selection.MergeCells) ? false : true;
            }
            finally
            {
                excel.DisplayAlerts = true;
            }
        }

        [ExcelCommand(ShortCut = "^D")]
        [ExcelFunction(IsHidden = true)]
        public static void DisColor()
        {
            dynamic excel = ExcelDnaUtil.Application;
            // Writes the same index that _cacheColor starts with to the selection's fill.
            excel.Selection.Interior.ColorIndex = -4142;
        }

        [ExcelCommand(ShortCut = "^C")]
        [ExcelFunction(IsHidden = true)]
        public static void SpoilColor()
        {
            dynamic excel = ExcelDnaUtil.Application;
            // Only the palette index is stored, not an RGB colour, so PasteColor restores the
            // index.
            _cacheColor = excel.Selection.Interior.ColorIndex;
        }

        [ExcelCommand(ShortCut = "^P")]
        [ExcelFunction(IsHidden = true)]
        public static void PasteColor()
        {
            dynamic excel = ExcelDnaUtil.Application;
            excel.Selection.Interior.ColorIndex = _cacheColor;
        }


        [ExcelCommand(MenuName = "Sheet", MenuText = "シート名取得")]
        [ExcelFunction(IsHidden = true)]
        public static void GetAllSheetName()
        {
            dynamic excel = ExcelDnaUtil.Application;

            List<string> list = new List<string>();
            // Only the Worksheets collection is read. The names are joined with CRLF, one per
            // line, and the clipboard text is replaced.
            foreach (var sheet in excel.Worksheets)
            {
                list.Add(sheet.Name);
            }

            Clipboard.SetText(string.Join("\r\n", list));
        }
    }
}
