// The rules the jobs rest on: addresses, the selection check, Grep's replace paths, the
// duplicates' order and the random data.
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ExcelPlus.Tests
{
    public class RuleTests
    {
        [Fact]
        public void AddressManager_SplitsARangeAndACell()
        {
            var range = new AddressManager("$B$3:$D$7");
            // The dollar signs are dropped. HeaderAddress is the first row across all the columns,
            // here B3:D3.
            Assert.Equal(new[] { "B", "3", "D", "7", "B3", "D7", "B3:D3" }, new[] { range.FirstColumn, range.FirstRow, range.LastColumn, range.LastRow, range.FirstCell, range.LastCell, range.HeaderAddress });
            Assert.False(range.isCell);
            Assert.Equal("B5:D5", range.TargetRow(5));
            // TargetRow keeps the column span with the row given, and TargetColumn keeps the row
            // span with the column given.
            Assert.Equal("C3:C7", range.TargetColumn("C"));

            var cell = new AddressManager("$C$5");
            Assert.True(cell.isCell);
            // For a single cell the first cell, the last cell and the header are all that cell.
            Assert.Equal(new[] { "C5", "C5", "C5" }, new[] { cell.FirstCell, cell.LastCell, cell.HeaderAddress });
            Assert.Throws<InvalidOperationException>(() => new AddressManager("Sheet"));
        }

        [Fact]
        public void AddressManager_NextRowCarriesPastZ()
        {
            // The argument is column letters, carried like digits: Z gives AA and ZZ gives AAA.
            // Anything with a digit, such as "A1", throws.
            Assert.Equal(new[] { "B", "AA", "BA", "AAA" }, new[] { "A", "Z", "AZ", "ZZ" }.Select(AddressManager.NextRow));
            Assert.Throws<ArgumentException>(() => AddressManager.NextRow("A1"));
        }

        [Fact]
        public void AddressManager_EnumeratesTheRowsAndTheColumnsOfTheRange()
        {
            Ui.Book("Sheet1", "a");
            // The range Y2:AA3 spans Z, so the columns cross from one letter to two: Y, Z, AA.
            var manager = new AddressManager("Y2:AA3");
            Assert.Equal(new[] { "$Y$2:$AA$2", "$Y$3:$AA$3" }, manager.GetRowEnumerable().Select(x => (string)x.Address));
            Assert.Equal(new[] { "$Y$2:$Y$3", "$Z$2:$Z$3", "$AA$2:$AA$3" }, manager.GetColumnEnumerable().Select(x => (string)x.Address));
        }

        [Fact]
        public void IsSelect_TakesSeveralCellsThatAreNotOneMergedBlock()
        {
            var app = Ui.Book("Sheet1", "a,b\nc,d");
            Assert.False(Util.isSelect(null));
            Assert.False(Util.isSelect(app.GetRange("A1")));
            Assert.True(Util.isSelect(app.GetRange("A1:B2")));
            app.GetRange("A1:B1").MergeCells = true;
            // A1:B2 is more than the merged A1:B1, so it still counts as a selection, while A1:B1
            // alone is now one merged block.
            Assert.True(Util.isSelect(app.GetRange("A1:B2")));
            Assert.False(Util.isSelect(app.GetRange("A1:B1")));
        }

        [Fact]
        public void Grep_ReplaceStepsThroughTheMatchesOneCellAtATime()
        {
            var app = Ui.Book("Sheet1", "ab,x\naab,ab");
            app.GetRange("A1:B2").Select();
            // Matches are taken in row order, so A1 ("ab") is replaced first. The list that comes
            // back holds the matches still left: A2 and B2.
            Assert.Equal(new[] { "A2", "B2" }, new Grep().Replace("a+b", "Z").Select(x => x.Address.Replace("$", "")));
            Assert.Equal("Z", app.GetRange("A1").Text);
            // A replaced text that still matches stays at the head of the list.
            Assert.Equal(new[] { "A2", "B2" }, new Grep().Replace("b", "bb").Select(x => x.Address.Replace("$", "")));
            Assert.Equal("aabb", app.GetRange("A2").Text);
            // Once the last match is replaced, null.
            Assert.Null(new Grep().Replace("^ab$", "Z"));
            Assert.Equal(new[] { "Z", "x", "aabb", "Z" }, app.GetRange("A1:B2").Cells().Select(x => x.Text));
        }

        [Fact]
        public void Grep_ReplacesTheSelectedRowsAndAsksFirstWhenConfirmIsOn()
        {
            var app = Ui.Book("Sheet1", "a1,a2\na3,b");
            app.GetRange("A1:B2").Select();
            Caller.CallGrepDialog();
            var dialog = Ui.Open<GrepDialog>();
            var list = Ui.Get<ListView>(dialog, "LsvSearched");
            Ui.Get<TextBox>(dialog, "TxbSearch").Text = "a";
            Ui.Get<TextBox>(dialog, "TxbReplace").Text = "c";
            Ui.Click(dialog, "BtnSearch");
            list.Items[1].Selected = true;
            app.GetRange("A1:B2").Select();
            Ui.Click(dialog, "BtnReplace");
            // "a" matches A1, B1 and A2. The selected second row is B1, so only "a2" becomes "c2".
            Assert.Equal(new[] { "a1", "c2", "a3", "b" }, app.GetRange("A1:B2").Cells().Select(x => x.Text));
            // The replaced cell is taken out of the list.
            Assert.Equal(new[] { "A1", "A2" }, list.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text));

            // Confirm: "No" leaves a cell as it is, "Yes" replaces it.
            Ui.Get<CheckBox>(dialog, "ChkBeforeReplace").Checked = true;
            app.GetRange("A1:B2").Select();
            // Both remaining matches are asked about. The "No" keeps A1 as "a1" and the "Yes"
            // turns A2 into "c3".
            Assert.Equal(2, Ui.Modal(() => Ui.Click(dialog, "BtnReplaceAll"), "No", "Yes").Count);
            Assert.Equal(new[] { "a1", "c2", "c3", "b" }, app.GetRange("A1:B2").Cells().Select(x => x.Text));

            // A cell declined in Replace is passed over by the next Replace.
            Ui.Get<TextBox>(dialog, "TxbSearch").Text = "c";
            Ui.Get<TextBox>(dialog, "TxbReplace").Text = "d";
            // The matches are B1 "c2" and A2 "c3". B1 is declined here and skipped by the next
            // Replace, which changes A2.
            Ui.Modal(() => Ui.Click(dialog, "BtnReplace"), "No");
            Ui.Modal(() => Ui.Click(dialog, "BtnReplace"), "Yes");
            Assert.Equal(new[] { "a1", "c2", "d3", "b" }, app.GetRange("A1:B2").Cells().Select(x => x.Text));
            dialog.Close();
        }

        [Fact]
        public void Duplicates_ListColumnsInExcelsOrder()
        {
            // Splitting gives "", "y", 24 empty fields and "y", so the second y lands in the 27th
            // column, AA. Sorted as plain strings, "AA1" would come before "B1".
            var app = Ui.Book("Sheet1", ",y" + new string(',', 25) + "y");
            app.GetRange("B1:AA1").Select();
            Caller.CallDistinct();
            var node = Ui.Get<TreeView>(Ui.Open<DistinctDialog>(), "TrvDistinct").Nodes[0];
            Assert.Equal(new[] { "B1", "AA1" }, node.Nodes.Cast<TreeNode>().Select(x => x.Text));
        }

        /// <summary>
        /// The same instance is used for every call, so a sequence counts up across them.
        /// Convert.ToString turns int and DateTime results into text.
        /// </summary>
        private static string[] Generate(RandomData data, int count = 50) =>
            Enumerable.Range(0, count).Select(x => Convert.ToString(data.GenerateRandomData())).ToArray();

        [Fact]
        public void RandomData_LengthsStayBetweenTheDigitsForEachType()
        {
            var number = Generate(new RandomData { MinDigits = 2, MaxDigits = 4 });
            Assert.All(number, x => Assert.Matches("^[1-9][0-9]{1,3}$", x));
            Assert.Contains(number, x => x.Length == 2);
            // Next(2, 5) draws 2, 3 or 4, so the chance that 50 draws miss a length of 2 is
            // (2/3)^50, about 2e-9.
            Assert.Contains(number, x => x.Length == 4);
            // MinDigits 9 is above MaxDigits 3, so Math.Min gives 3 and Next(3, 4) always returns
            // 3.
            Assert.All(Generate(new RandomData { MinDigits = 9, MaxDigits = 3, TargetDataType = RandomData.DataType.Half }), x => Assert.Matches("^[A-Za-z0-9]{3}$", x));
            Assert.All(Generate(new RandomData { MinDigits = 3, MaxDigits = 3, TargetDataType = RandomData.DataType.Full }), x => Assert.Matches("^[ぁ-ん]{3}$", x));
            // MinDigits defaults to 0, so Next(0, 1) gives a length of 0 and an empty string.
            Assert.All(Generate(new RandomData { MaxDigits = 0, TargetDataType = RandomData.DataType.String }), x => Assert.Equal("", x));
        }

        [Fact]
        public void RandomData_WithSjisTheDigitsCountShiftJisBytes()
        {
            var sjis = Encoding.GetEncoding(932);
            // 5 bytes make 5 / 2 = 2 characters, each two bytes, so 4 bytes; the odd byte is
            // dropped.
            Assert.All(Generate(new RandomData { MinDigits = 5, MaxDigits = 5, isSJIS = true, TargetDataType = RandomData.DataType.Full }), x => Assert.Equal(4, sjis.GetByteCount(x)));
            var strings = Generate(new RandomData { MinDigits = 7, MaxDigits = 7, isSJIS = true, TargetDataType = RandomData.DataType.String });
            Assert.All(strings, x => Assert.Equal(7, sjis.GetByteCount(x)));
            // Some strings hold two-byte characters, so they have fewer than 7 characters while
            // still being 7 bytes.
            Assert.Contains(strings, x => x.Length < 7);
            // Without isSJIS the length counts characters, whichever width they are.
            Assert.All(Generate(new RandomData { MinDigits = 7, MaxDigits = 7, TargetDataType = RandomData.DataType.String }), x => Assert.Equal(7, x.Length));
        }

        [Fact]
        public void RandomData_SequenceFixedValueAndDate()
        {
            // TargetDataType defaults to Number, its first member, and the sequence ignores
            // MaxDigits.
            Assert.Equal(new[] { "1", "2", "3" }, Generate(new RandomData { MaxDigits = 5, isSequence = true }, 3));
            // isFixed is checked before the type, so even a Date column gives the fixed text.
            Assert.All(Generate(new RandomData { MaxDigits = 5, isFixed = true, Fixed = "固定", TargetDataType = RandomData.DataType.Date }), x => Assert.Equal("固定", x));
            Assert.All(Generate(new RandomData { TargetDataType = RandomData.DataType.Date, DateFormat = "yyyy/MM/dd HH:mm:ss" }), x =>
            {
                var date = DateTime.ParseExact(x, "yyyy/MM/dd HH:mm:ss", null);
                // NextDouble is below 1 and the seconds are floored, so the latest value is one
                // second before 2100-01-01.
                Assert.InRange(date, new DateTime(1900, 1, 1), new DateTime(2099, 12, 31, 23, 59, 59));
            });
            // With no DateFormat the DateTime itself is returned, not a string.
            Assert.IsType<DateTime>(new RandomData { TargetDataType = RandomData.DataType.Date }.GenerateRandomData());
        }
    }
}
