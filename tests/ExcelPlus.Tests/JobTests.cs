// One test a job, started where Excel starts it (a Caller method) on the Excel stand-in.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ExcelPlus.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Code page 932 is the Shift_JIS form that Windows uses. The CSV files written by the jobs
        /// are read back with it, so names such as 一.txt and 名前 compare equal to the literals.
        /// </summary>
        private static readonly Encoding Sjis = Encoding.GetEncoding(932);

        // The bytes themselves, so a byte order mark can't switch the encoding.
        private static string[] ReadSjis(string path) =>
            Sjis.GetString(File.ReadAllBytes(path)).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Cells come back row by row. For example, A1:B2 gives A1, B1, A2, B2, which is why the
        /// Grep test expects "X", "bar", "baz", "Xd" from the rows "foo,bar" and "baz,food".
        /// </summary>
        private static string[] Texts(ExcelStandIn.Application app, string address) =>
            app.GetRange(address).Cells().Select(x => x.Text).ToArray();

        [Fact]
        public void Highlight_FillsTheTargetCellsFoundInTheSearchRange()
        {
            var app = Ui.Book("Sheet1", "x,x\ny,\nz,z\nx,");
            app.GetRange("A1:A4").Select();
            Caller.CallHighlightDialog();
            var dialog = Ui.Open<HighlightDialog>();
            // The dialog is expected to take the selection at the time it opens as its target,
            // written as an absolute address.
            Assert.Equal("$A$1:$A$4", Ui.Get<TextBox>(dialog, "TxbTargetAddress").Text);
            Ui.Get<TextBox>(dialog, "TxbSearchAddress").Text = "B1:B4";
            Ui.Click(dialog, "BtnHighlight");
            // Column B holds x, empty, z, empty. So A1 (x), A3 (z) and A4 (x) get fill 6, and A2
            // (y) keeps -4142. B1 stays unfilled because only the target range is coloured.
            Assert.Equal(new[] { 6, -4142, 6, 6 }, app.GetRange("A1:A4").Cells().Select(x => x.ColorIndex));
            Assert.Equal(-4142, app.GetRange("B1").Interior.ColorIndex);

            // One cell selected: no target, and Run asks for the empty fields.
            app.GetRange("A1").Select();
            Caller.CallHighlightDialog();
            // The assertion expects exactly one message box, with this text, and nothing else.
            Assert.Equal(new[] { "未入力項目があります。" }, Ui.Modal(() => Ui.Click(Ui.Open<HighlightDialog>(), "BtnHighlight")));
        }

        [Fact]
        public void Borders_ButtonsAndKeysAddAndRemoveTheEdgesTheyName()
        {
            var app = Ui.Book("Sheet1", "a,b,c\nd,e,f\ng,h,i");
            var range = app.GetRange("A1:B2");
            range.Select();
            Caller.CallBorderDialog();
            var dialog = Ui.Open<BorderDialog>();

            Ui.Click(dialog, "BtnTop");
            Assert.True(Ui.Key(dialog, Keys.Left));
            // BtnTop and the Left key are expected to set Borders(8) and Borders(7) to 1.
            // Borders(9) is named by neither and stays at -4142.
            Assert.Equal(1, range.Borders(8).LineStyle);
            Assert.Equal(1, range.Borders(7).LineStyle);
            Assert.Equal(-4142, range.Borders(9).LineStyle);
            // Q is not one of the dialog's keys, so Ui.Key is expected to report false for it.
            Assert.False(Ui.Key(dialog, Keys.Q));

            // Space switches the dialog to ChkDel. After that, the same button and key remove the
            // edges they added before.
            Assert.True(Ui.Key(dialog, Keys.Space));
            Assert.True(Ui.Get<RadioButton>(dialog, "ChkDel").Checked);
            Ui.Click(dialog, "BtnTop");
            Ui.Key(dialog, Keys.Left);
            Assert.Equal(-4142, range.Borders(8).LineStyle);
            Assert.Equal(-4142, range.Borders(7).LineStyle);
            dialog.Close();
        }

        [Fact]
        public void Grep_ListsTheMatchesReplacesThemAllAndSelectsARow()
        {
            var app = Ui.Book("Sheet1", "foo,bar\nbaz,food");
            app.GetRange("A1:B2").Select();
            Caller.CallGrepDialog();
            var dialog = Ui.Open<GrepDialog>();
            var list = Ui.Get<ListView>(dialog, "LsvSearched");
            Ui.Get<TextBox>(dialog, "TxbSearch").Text = "fo+";
            Ui.Click(dialog, "BtnSearch");
            // "fo+" matches "foo" in A1 and "food" in B2. The second column of the list holds the
            // address without dollar signs.
            Assert.Equal(new[] { "A1", "B2" }, list.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text));

            list.Items[1].Selected = true;
            // Double-clicking the second row is expected to move Excel's selection to that cell.
            Ui.Raise(dialog, "LsvSearched_DoubleClick", list, EventArgs.Empty);
            Assert.Equal("$B$2", app.Selection.GetAddress());

            // The double-click left only B2 selected, so the whole range is selected again before
            // the replace.
            app.GetRange("A1:B2").Select();
            Ui.Get<TextBox>(dialog, "TxbReplace").Text = "X";
            Ui.Click(dialog, "BtnReplaceAll");
            // Only the matched part is replaced, so "food" becomes "Xd" and the cells with no
            // match keep their text.
            Assert.Equal(new[] { "X", "bar", "baz", "Xd" }, Texts(app, "A1:B2"));

            // An unclosed group cannot be parsed as a regular expression, so Search reports the
            // failure instead of listing anything.
            Ui.Get<TextBox>(dialog, "TxbSearch").Text = "(";
            Assert.Equal(new[] { "正規表現の解析に失敗しました。" }, Ui.Modal(() => Ui.Click(dialog, "BtnSearch")));
            dialog.Close();
        }

        [Fact]
        public void Duplicates_TreeHoldsEachRepeatedTextWithItsCells()
        {
            var app = Ui.Book("Sheet1", "a,b\nc,a\nb,d");
            app.GetRange("A1:B3").Select();
            Caller.CallDistinct();
            var dialog = Ui.Open<DistinctDialog>();
            var tree = Ui.Get<TreeView>(dialog, "TrvDistinct");
            // c and d occur once and are left out. Within a node the cells go column by column, so
            // b lists A3 before B1.
            Assert.Equal(new[] { "a:A1,B2", "b:A3,B1" }, tree.Nodes.Cast<TreeNode>().Select(x => x.Text + ":" + string.Join(",", x.Nodes.Cast<TreeNode>().Select(y => y.Text))));

            Ui.Click(dialog, "BtnClipBoard");
            // Each repeated text is followed by a newline, the last one included.
            Assert.Equal("a" + Environment.NewLine + "b" + Environment.NewLine, Clipboard.GetText());

            tree.SelectedNode = tree.Nodes[0].Nodes[1];
            Ui.Raise(dialog, "TrvDistinct_NodeMouseDoubleClick", tree, null);
            // The second child of the "a" node is B2, and the double-click selects it.
            Assert.Equal("$B$2", app.Selection.GetAddress());

            app.GetRange("A1:B1").Select();
            // In A1:B1, a and b occur once each, so no dialog opens and only this message is
            // shown.
            Assert.Equal(new[] { "重複データが存在しませんでした。" }, Ui.Modal(Caller.CallDistinct));
        }

        [Fact]
        public void SqlExtraction_TableNamesAndCompletionAsFarAsMonoAllows()
        {
            // CallExtraDialog opens a WPF window, which Mono lacks; these are the parts it joins.
            var app = Ui.Book("Sheet1", "id,name\n1,a\n2,b");
            app.GetRange("A1:B3").Select();
            using (var converter = new ExcelToSql(app, app.Selection))
            {
                // The table name is the sheet name, a dollar sign and the address without its
                // dollar signs, all in square brackets.
                Assert.Equal("[Sheet1$A1:B3]", converter.TableName);
            }
            // The same name is read from the SQL text after FROM, across the line breaks and tabs.
            Assert.Equal("[Sheet1$A1:B3]", new ExcelToSql("book", "SELECT\r\n\t*\r\nFROM\r\n\t[Sheet1$A1:B3]\r\n").TableName);
            // Open closes what it opened, so it can run again; Mono's OleDb fails after ADO opens.
            using (var converter = new ExcelToSql(app, app.Selection))
            {
                Assert.Throws<NotImplementedException>(() => converter.GetFields());
                Assert.False(converter.RS.IsOpen);
                // Asserting the same exception twice checks that the first failure left nothing
                // open. Connection.Open throws InvalidOperationException when called on a
                // connection that is already open.
                Assert.Throws<NotImplementedException>(() => converter.GetFields());
            }
            app = Ui.Book("My Sheet", "id\n1");
            app.GetRange("A1:A2").Select();
            // A sheet name with a space is kept as it is inside the brackets.
            Assert.Equal("[My Sheet$A1:A2]", new ExcelToSql(app, app.Selection).TableName);
            Assert.Equal("FROM句が見つかりませんでした", Assert.Throws<ArgumentException>(() => new ExcelToSql("book", "SELECT 1")).Message);

            // ITEMS is static, so this list is shared by every ItemsSource and stays set after
            // this test.
            ItemsSource.ITEMS = new ObservableCollection<string> { "[id]", "[name]", "[Sheet1$A1:B3]" };
            // "NA" finds "[name]", so the match ignores case. The other two items do not hold "na"
            // at all.
            Assert.Equal(new[] { "[name]" }, new ItemsSource().GetItems("NA"));
            // An empty filter gives back all three items.
            Assert.Equal(3, new ItemsSource().GetItems("").Count());
        }

        [Fact]
        public void RandomData_RunFillsTheColumnsBelowTheHeaderAndLoadGivesBackTheSettings()
        {
            var app = Ui.Book("Sheet1", "id,code,name\n1,,\n2,,\n3,,");
            Caller.CallRandomDataDialog();
            var dialog = Ui.Open<RandomDataDialog>();
            // Run with no address is expected to stop at this message.
            Assert.Equal(new[] { "セルのアドレスを入力してください。" }, Ui.Modal(() => Ui.Click(dialog, "BtnRun")));
            // Cancelling Load is expected to leave the dialog as it was, since the test goes on
            // with it unchanged.
            Ui.Modal(() => Ui.Get<ToolStripMenuItem>(dialog, "MenuLoad").PerformClick(), "Cancel");

            // The header is checked before the lookup, so the column names are read from row 1.
            Ui.Get<CheckBox>(dialog, "ChkHeader").Checked = true;
            // "A1:C4" is passed to Ui.Modal as the reply for the address lookup.
            Ui.Modal(() => Ui.Click(dialog, "BtnAddressLookup"), "A1:C4");
            var list = Ui.Get<ListBox>(dialog, "LstColumns");
            Assert.Equal(new[] { "id", "code", "name" }, list.Items.Cast<RandomDataDialog.ListItem>().Select(x => x.Name));
            list.SelectedIndex = 1;
            Ui.Get<RadioButton>(dialog, "RdbHalfString").Checked = true;
            Ui.Get<TextBox>(dialog, "TxbMaxDigits").Text = "5";
            Ui.Get<TextBox>(dialog, "TxbMinDigits").Text = "5";
            // Half-width characters take one Shift_JIS byte each, so ChkSJIS leaves the length at
            // 5 characters.
            Ui.Get<CheckBox>(dialog, "ChkSJIS").Checked = true;
            Ui.Click(dialog, "BtnRun");
            var column = Texts(app, "B1:B4");
            // With the header on, row 1 keeps its text and only rows 2 to 4 are filled.
            Assert.Equal("code", column[0]);
            Assert.All(column.Skip(1), x => Assert.Matches("^[A-Za-z0-9]{5}$", x));

            var file = Path.Combine(Ui.Folder(), "settings.xml");
            Ui.Modal(() => Ui.Get<ToolStripMenuItem>(dialog, "MenuSave").PerformClick(), file);
            Caller.CallRandomDataDialog();
            var loaded = Ui.Open<RandomDataDialog>();
            Ui.Modal(() => Ui.Get<ToolStripMenuItem>(loaded, "MenuLoad").PerformClick(), file);
            // The column is selected again so that the check boxes, radio buttons and text boxes
            // show the loaded settings of "code".
            Ui.Get<ListBox>(loaded, "LstColumns").SelectedIndex = 1;
            Assert.Equal(new[] { "id", "code", "name" }, Ui.Get<ListBox>(loaded, "LstColumns").Items.Cast<RandomDataDialog.ListItem>().Select(x => x.Name));
            Assert.True(Ui.Get<CheckBox>(loaded, "ChkSJIS").Checked);
            Assert.Equal("$A$1:$C$4", Ui.Get<TextBox>(loaded, "TxbAddress").Text);
            Assert.True(Ui.Get<CheckBox>(loaded, "ChkHeader").Checked);
            Assert.True(Ui.Get<RadioButton>(loaded, "RdbHalfString").Checked);
            Assert.Equal("5", Ui.Get<TextBox>(loaded, "TxbMaxDigits").Text);
            Assert.Equal("5", Ui.Get<TextBox>(loaded, "TxbMinDigits").Text);

            // After a new range the first column is shown, and its settings are kept for it.
            Ui.Modal(() => Ui.Click(loaded, "BtnAddressLookup"), "A1:B4");
            Ui.Get<RadioButton>(loaded, "RdbFullString").Checked = true;
            Ui.Get<ListBox>(loaded, "LstColumns").SelectedIndex = 1;
            Ui.Get<ListBox>(loaded, "LstColumns").SelectedIndex = 0;
            // RdbFullString was set while column 0 was selected. Moving to column 1 and back must
            // show it again.
            Assert.True(Ui.Get<RadioButton>(loaded, "RdbFullString").Checked);
        }

        [Fact]
        public void RandomData_CtrlCAndCtrlVCopyAColumnsSettingsUnlessATextBoxHasFocus()
        {
            var app = Ui.Book("Sheet1", "id,code,name\n1,,\n2,,\n3,,");
            Caller.CallRandomDataDialog();
            var dialog = Ui.Open<RandomDataDialog>();
            Ui.Get<CheckBox>(dialog, "ChkHeader").Checked = true;
            Ui.Modal(() => Ui.Click(dialog, "BtnAddressLookup"), "A1:C4");
            var list = Ui.Get<ListBox>(dialog, "LstColumns");
            list.SelectedIndex = 1;
            Ui.Get<RadioButton>(dialog, "RdbHalfString").Checked = true;
            Ui.Get<TextBox>(dialog, "TxbMaxDigits").Text = "5";
            Ui.Get<TextBox>(dialog, "TxbMinDigits").Text = "5";
            // Column 2 gets only MinDigits, so after the paste its radio button and MaxDigits can
            // come only from column 1.
            list.SelectedIndex = 2;
            Ui.Get<TextBox>(dialog, "TxbMinDigits").Text = "5";
            list.SelectedIndex = 1;

            dialog.ActiveControl = list;
            // With the list focused, Ctrl+C copies the selected column's settings, and Ctrl+V
            // below pastes them onto column 2.
            Assert.True(Ui.Key(dialog, Keys.Control | Keys.C));
            list.SelectedIndex = 2;
            Assert.True(Ui.Key(dialog, Keys.Control | Keys.V));
            Assert.True(Ui.Get<RadioButton>(dialog, "RdbHalfString").Checked);
            Assert.Equal("5", Ui.Get<TextBox>(dialog, "TxbMaxDigits").Text);
            Ui.Click(dialog, "BtnRun");
            // After the paste, column C is expected to be filled with the same 5-character
            // half-width texts as column B.
            Assert.All(Texts(app, "C2:C4"), x => Assert.Matches("^[A-Za-z0-9]{5}$", x));

            dialog.ActiveControl = Ui.Get<TextBox>(dialog, "TxbMaxDigits");
            // When a TextBox has the focus, the dialog is expected not to take Ctrl+C.
            Assert.False(Ui.Key(dialog, Keys.Control | Keys.C));
        }

        [Fact]
        public void SheetJump_ShowsTheChosenSheetAndRefusesAnUnknownName()
        {
            var app = Ui.Book("Sheet1", "a", "Sheet2", "b");
            Caller.CallSheetSheekerDialog();
            var dialog = Ui.Open<SeekDialog>();
            Ui.Get<ComboBox>(dialog, "CmbSheet").Text = "Sheet9";
            // The name typed in the combo box is checked against the book's sheets, and Sheet9 is
            // not among them.
            Assert.Equal(new[] { "シートが見つかりませんでした" }, Ui.Modal(() => Ui.Click(dialog, "BtnShow")));

            // With the combo box emptied, the sheet is expected to come from the list's selection.
            Ui.Get<ComboBox>(dialog, "CmbSheet").Text = "";
            Ui.Get<ListBox>(dialog, "LstSheet").SelectedIndex = 1;
            Ui.Click(dialog, "BtnShow");
            Assert.Equal("Sheet2", app.ActiveSheet.Name);
            // Showing a sheet is expected to close the dialog.
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void FileAttributes_ShowsThePickedFilesAndWritesThemInCp932()
        {
            Ui.Book("Sheet1", "a");
            var folder = Ui.Folder();
            var first = Path.Combine(folder, "一.txt");
            var second = Path.Combine(folder, "二.txt");
            File.WriteAllText(first, "abc");
            // "abc" and "de" have no characters outside ASCII, so the files are 3 and 2 bytes long
            // whatever encoding WriteAllText uses.
            File.WriteAllText(second, "de");
            Caller.CallFileAttributeDialog();
            var dialog = Ui.Open<FileAttributeDialog>();
            // The reply names both files, each quoted and separated by a space.
            Ui.Modal(() => Ui.Click(dialog, "BtnFiles"), "\"" + first + "\" \"" + second + "\"");
            Assert.Equal("一.txt", Ui.Get<TextBox>(dialog, "TxbName").Text);
            Ui.Click(dialog, "BtnNext");
            Assert.Equal("二.txt", Ui.Get<TextBox>(dialog, "TxbName").Text);
            Assert.Equal("2", Ui.Get<TextBox>(dialog, "TxbSize").Text);
            // After BtnNext the second file is shown: its size of 2 bytes and its place as 2 of 2.
            Assert.Equal("2/2", Ui.Get<Label>(dialog, "LblCount").Text);

            // Appending a file already in the list is expected to be refused with this message.
            Assert.Equal(new[] { "一.txtは既に登録されています" }, Ui.Modal(() => Ui.Click(dialog, "BtnAppend"), "\"" + first + "\""));

            var output = Path.Combine(folder, "out.csv");
            Assert.Equal(new[] { "完了しました" }, Ui.Modal(() => Ui.Click(dialog, "BtnOutput"), output));
            var lines = ReadSjis(output);
            Assert.Equal("Path,Name,Createdon,LastModified,Size", lines[0]);
            Assert.StartsWith(first + ",一.txt,", lines[1]);
            Assert.EndsWith(",2", lines[2]);
            // One header line and one line for each file make 3. ReadSjis drops empty entries, so
            // a trailing newline adds no line.
            Assert.Equal(3, lines.Length);
        }

        [Fact]
        public void CsvConvert_WritesEachRowWithTheTypedDelimiterInCp932()
        {
            Ui.Book("Sheet1", "名前,b,c\nd,e,f");
            var folder = Ui.Folder();
            // The replies are the range, the delimiter and the output path. The two characters
            // "\t" typed as the delimiter are expected to come out as a tab.
            Assert.Equal(new[] { "完了しました。" }, Ui.Modal(Caller.CallCsvConvert, "A1:C2", "\\t", Path.Combine(folder, "tab.csv")));
            Assert.Equal(new[] { "名前\tb\tc", "d\te\tf" }, ReadSjis(Path.Combine(folder, "tab.csv")));

            // A delimiter of several characters is taken off whole after the last cell.
            Ui.Modal(Caller.CallCsvConvert, "A1:C2", " | ", Path.Combine(folder, "bar.csv"));
            Assert.Equal(new[] { "名前 | b | c", "d | e | f" }, ReadSjis(Path.Combine(folder, "bar.csv")));

            // Cancelling the delimiter ends the command.
            Assert.Empty(Ui.Modal(Caller.CallCsvConvert, "A1:C2", "Cancel", Path.Combine(folder, "cancel.csv")));
            // No file is expected to exist after the delimiter prompt is cancelled.
            Assert.False(File.Exists(Path.Combine(folder, "cancel.csv")));

            // One cell is not a range: asked again, then cancelled.
            Assert.Equal(new[] { "範囲選択してください。" }, Ui.Modal(Caller.CallCsvConvert, "A1", "OK", "Cancel"));
        }

        [Fact]
        public void TestData_FillsTheSelectionWithCyclingDigits()
        {
            var app = Ui.Book("Sheet1", "a,b\nc,d");
            app.GetRange("A1:B2").Select();
            Caller.CallTestDataProviderDialog();
            var dialog = Ui.Open<TestDataProviderDialog>();
            // Generate with no length is expected to stop at this message.
            Assert.Equal(new[] { "桁数を入力してください" }, Ui.Modal(() => Ui.Click(dialog, "btnGenerate")));

            Ui.Get<TextBox>(dialog, "txbLength").Text = "4";
            Ui.Click(dialog, "btnGenerate");
            // The digits run on from cell to cell in row order and wrap after 9. A1 gets 0123, B1
            // 4567, A2 8901 and B2 2345.
            Assert.Equal(new[] { "0123", "4567", "8901", "2345" }, Texts(app, "A1:B2"));
            dialog.Close();
        }

        [Fact]
        public void MergeCells_TogglesTheSelection()
        {
            var app = Ui.Book("Sheet1", "a,b\nc,d");
            app.GetRange("A1:B2").Select();
            Caller.MergeCells();
            Assert.Equal(true, app.Selection.MergeCells);
            Caller.MergeCells();
            Assert.Equal(false, app.Selection.MergeCells);
            // Merging is expected to turn DisplayAlerts back on once it is done.
            Assert.True(app.DisplayAlerts);

            // A partly merged selection is merged, and the alerts come back on.
            app.GetRange("A1:B1").MergeCells = true;
            Caller.MergeCells();
            // A1:B1 is merged but A2:B2 is not, so the selection counts as not merged and the
            // toggle merges it.
            Assert.Equal(true, app.Selection.MergeCells);
            Assert.True(app.DisplayAlerts);
        }

        [Fact]
        public void DisColor_ClearsTheFill()
        {
            var app = Ui.Book("Sheet1", "a,b");
            app.GetRange("A1:B1").Interior.ColorIndex = 6;
            app.GetRange("A1:B1").Select();
            Caller.DisColor();
            // Fill 6 on both cells is expected to be cleared to -4142.
            Assert.Equal(new[] { -4142, -4142 }, app.GetRange("A1:B1").Cells().Select(x => x.ColorIndex));
        }

        [Fact]
        public void SpoilAndPasteColor_CopyTheFillToAnotherRange()
        {
            var app = Ui.Book("Sheet1", "a,b\nc,d");
            app.GetRange("A1").Interior.ColorIndex = 3;
            app.GetRange("A1").Select();
            // SpoilColor runs with A1 selected and PasteColor with B1:B2 selected. This order
            // carries colour 3 from A1 to both cells.
            Caller.SpoilColor();
            app.GetRange("B1:B2").Select();
            Caller.PasteColor();
            Assert.Equal(new[] { 3, 3 }, app.GetRange("B1:B2").Cells().Select(x => x.ColorIndex));
        }

        [Fact]
        public void GetAllSheetName_PutsTheNamesOnTheClipboard()
        {
            Ui.Book("Sheet1", "a", "Sheet2", "b");
            Caller.GetAllSheetName();
            // The names are joined with \r\n, with no newline after the last one.
            Assert.Equal("Sheet1\r\nSheet2", Clipboard.GetText());
        }
    }
}
