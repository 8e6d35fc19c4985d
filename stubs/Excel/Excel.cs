// Stand-in for Excel's object model, which only exists inside Excel. It has the members the
// add-in calls late-bound (Application, Workbook, Worksheets, Worksheet, Range, Interior, Borders),
// over a book of sheets read from .csv files, one sheet a file.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ExcelStandIn
{
    public class Application
    {
        /// <summary>Opens the .csv files of a folder as a book, one sheet a file in name order.</summary>
        public Application(string folder)
        {
            ActiveWorkbook = new Workbook(this, folder);
            ActiveSheet = Worksheets.First();
            Selection = ActiveSheet.Area(1, 1, 1, 1);
        }

        public Workbook ActiveWorkbook { get; }
        public Sheets Worksheets => ActiveWorkbook.Worksheets;
        public Worksheet ActiveSheet { get; set; }
        public Range Selection { get; set; }
        public bool DisplayAlerts { get; set; } = true;

        /// <summary>Range[address]: an address with or without book and sheet.</summary>
        public Indexer Range => new Indexer(GetRange);

        public Range GetRange(string address)
        {
            // "[Book]Sheet1!$A$1:$C$3": the book part is dropped, the sheet part picks the sheet.
            var parts = Regex.Replace(address, @"^'?\[[^\]]*\]", "").Split('!');
            var sheet = parts.Length > 1 ? Worksheets[parts[0].Trim('\'')] : ActiveSheet;
            return sheet.GetRange(parts[parts.Length - 1]);
        }

        /// <summary>
        /// A modal prompt. Type 8 gives the Range of the typed address, otherwise the text; Cancel
        /// gives false.
        /// </summary>
        public object InputBox(string Prompt, int Type = 2)
        {
            using (var form = new Form { Text = "Input", ClientSize = new Size(330, 100), FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterParent })
            {
                var box = new TextBox { Location = new Point(10, 35), Width = 310, Text = Type == 8 ? Selection.GetAddress() : "" };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(160, 65) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(245, 65) };
                form.Controls.AddRange(new Control[] { new Label { Text = Prompt, Location = new Point(10, 10), AutoSize = true }, box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK) return false;
                return Type == 8 ? (object)GetRange(box.Text) : box.Text;
            }
        }
    }

    /// <summary>Range[address], on the Application and on a Worksheet.</summary>
    public class Indexer
    {
        private readonly Func<string, Range> _get;

        public Indexer(Func<string, Range> get) => _get = get;

        public Range this[string address] => _get(address);
    }

    public class Workbook
    {
        public Workbook(Application app, string folder)
        {
            FullName = Path.GetFullPath(folder);
            Name = Path.GetFileName(FullName.TrimEnd(Path.DirectorySeparatorChar));
            Worksheets = new Sheets(Directory.GetFiles(FullName, "*.csv").OrderBy(x => x, StringComparer.Ordinal)
                .Select(x => new Worksheet(app, Path.GetFileNameWithoutExtension(x), File.ReadAllLines(x))));
        }

        public string Name { get; }
        public string FullName { get; }
        public Sheets Worksheets { get; }
    }

    public class Sheets : IEnumerable<Worksheet>
    {
        private readonly List<Worksheet> _sheets;

        public Sheets(IEnumerable<Worksheet> sheets) => _sheets = sheets.ToList();

        /// <summary>
        /// Sheet names are matched case-sensitively here, and a missing name throws
        /// InvalidOperationException; Excel matches sheet names regardless of case.
        /// </summary>
        public Worksheet this[string name] => _sheets.First(x => x.Name == name);

        public IEnumerator<Worksheet> GetEnumerator() => _sheets.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Cell
    {
        public object Value;
        public int ColorIndex = -4142;
        public bool Merged;
        /// <summary>Line styles of the left, top, right and bottom edges.</summary>
        public readonly int[] Edges = { -4142, -4142, -4142, -4142 };

        public string Text => Value == null ? "" : Convert.ToString(Value);
    }

    public class Worksheet : DynamicObject
    {
        // Written from several threads at once (the highlight fills cells in parallel).
        private readonly ConcurrentDictionary<(int, int), Cell> _cells = new ConcurrentDictionary<(int, int), Cell>();
        private readonly Application _app;

        public Worksheet(Application app, string name, string[] lines)
        {
            _app = app;
            Name = name;
            for (int r = 0; r < lines.Length; r++)
            {
                // Each line is split on every comma, with no handling of quoted fields, and values
                // stay strings; Excel, when it opens a .csv, honours quotes and turns numbers and
                // dates into typed values.
                var values = lines[r].Split(',');
                for (int c = 0; c < values.Length; c++)
                    if (values[c] != "") Cell(r + 1, c + 1).Value = values[c];
            }
        }

        public string Name { get; }
        public Application Application => _app;

        /// <summary>The bounding box of the non-empty cells.</summary>
        public Range UsedRange
        {
            get
            {
                // Only cells holding a value count here; Excel's UsedRange also takes in cells
                // that have only formatting.
                var used = _cells.Where(x => x.Value.Value != null).Select(x => x.Key).ToList();
                if (!used.Any()) return Area(1, 1, 1, 1);
                return Area(used.Min(x => x.Item1), used.Min(x => x.Item2), used.Max(x => x.Item1), used.Max(x => x.Item2));
            }
        }

        public void Activate() => _app.ActiveSheet = this;

        public Cell Cell(int row, int column) => _cells.GetOrAdd((row, column), _ => new Cell());

        public Cell Peek(int row, int column) => _cells.TryGetValue((row, column), out var cell) ? cell : null;

        public Range Area(int row1, int column1, int row2, int column2) => new Range(this, row1, column1, row2, column2);

        /// <summary>"A1", "$B$3", "$A$1:$C$5" on this sheet.</summary>
        public Range GetRange(string address)
        {
            // Only upper-case cell and area addresses are accepted here; Excel also takes
            // lower-case letters and whole rows or columns such as "A:A".
            var m = Regex.Match(address.Replace("$", ""), @"^([A-Z]+)(\d+)(?::([A-Z]+)(\d+))?$");
            if (!m.Success) throw new ArgumentException("Not an address: " + address);
            int r1 = int.Parse(m.Groups[2].Value), c1 = ColumnNumber(m.Groups[1].Value);
            int r2 = m.Groups[3].Success ? int.Parse(m.Groups[4].Value) : r1, c2 = m.Groups[3].Success ? ColumnNumber(m.Groups[3].Value) : c1;
            return Area(Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
        }

        // Range is both read with [ ] and called with ( ).
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = binder.Name == "Range" ? new Indexer(GetRange) : null;
            return result != null;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            result = binder.Name == "Range" ? GetRange((string)args[0]) : null;
            return result != null;
        }

        public static int ColumnNumber(string letters) => letters.Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1);

        public static string ColumnLetters(int column) => column == 0 ? "" : ColumnLetters((column - 1) / 26) + (char)('A' + (column - 1) % 26);
    }

    public class Range : DynamicObject, IEnumerable
    {
        public Range(Worksheet sheet, int row1, int column1, int row2, int column2)
        {
            Worksheet = sheet;
            Row = row1;
            Column = column1;
            LastRow = row2;
            LastColumn = column2;
        }

        public Worksheet Worksheet { get; }
        public int Row { get; }
        public int Column { get; }
        public int LastRow { get; }
        public int LastColumn { get; }
        public int Count => (LastRow - Row + 1) * (LastColumn - Column + 1);
        /// <summary>
        /// This is the first cell's value as a string, with no number format applied; Excel gives
        /// the displayed text, and null when the cells of the range show different text.
        /// </summary>
        public string Text => Worksheet.Cell(Row, Column).Text;
        public Interior Interior => new Interior(this);

        public object Value
        {
            // This reads the first cell even for a larger range; Excel returns a two-dimensional
            // array of all the values.
            get => Worksheet.Cell(Row, Column).Value;
            set { foreach (var cell in Cells()) cell.Value = value; }
        }

        /// <summary>true when every cell is merged, false when none is, DBNull when mixed.</summary>
        public object MergeCells
        {
            get
            {
                var merged = Cells().Select(x => x.Merged).Distinct().ToList();
                return merged.Count == 1 ? (object)merged[0] : DBNull.Value;
            }
            // This only flags each cell and keeps every value; Excel's merge keeps just the
            // upper-left value and forms one merged area.
            set { foreach (var cell in Cells()) cell.Merged = Convert.ToBoolean(value); }
        }

        public IEnumerable<Cell> Cells()
        {
            for (int r = Row; r <= LastRow; r++)
                for (int c = Column; c <= LastColumn; c++)
                    yield return Worksheet.Cell(r, c);
        }

        public void Select() => Worksheet.Application.Selection = this;

        /// <summary>Borders() is every edge of every cell; Borders(i) is one of Excel's XlBordersIndex.</summary>
        public Borders Borders(object Index = null) => new Borders(this, Index == null ? 0 : Convert.ToInt32(Index));

        public void BorderAround(object LineStyle)
        {
            for (int i = 7; i <= 10; i++) Borders(i).LineStyle = LineStyle;
        }

        /// <summary>"$A$1:$C$3", "$B$2" for one cell; external: "[Book]Sheet!$A$1:$C$3" or "'[Book]My Sheet'!$A$1".</summary>
        public string GetAddress(bool External = false)
        {
            var first = "$" + Worksheet.ColumnLetters(Column) + "$" + Row;
            var address = Count == 1 ? first : first + ":$" + Worksheet.ColumnLetters(LastColumn) + "$" + LastRow;
            var external = "[" + Worksheet.Application.ActiveWorkbook.Name + "]" + Worksheet.Name;
            // As in Excel, a book and sheet name with a space is put in apostrophes.
            if (external.Contains(" ")) external = "'" + external + "'";
            return External ? external + "!" + address : address;
        }

        // Address is both read and called.
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = binder.Name == "Address" ? GetAddress() : null;
            return result != null;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            result = binder.Name == "Address" ? GetAddress(args.Length > 0 && Convert.ToBoolean(args[0])) : null;
            return result != null;
        }

        /// <summary>One-cell ranges, row by row.</summary>
        public IEnumerator GetEnumerator()
        {
            for (int r = Row; r <= LastRow; r++)
                for (int c = Column; c <= LastColumn; c++)
                    yield return new Range(Worksheet, r, c, r, c);
        }
    }

    public class Interior
    {
        private readonly Range _range;

        public Interior(Range range) => _range = range;

        public int ColorIndex
        {
            // This reads the first cell only; Excel gives null when the cells of the range have
            // different fill colours.
            get => _range.Worksheet.Cell(_range.Row, _range.Column).ColorIndex;
            set { foreach (var cell in _range.Cells()) cell.ColorIndex = value; }
        }
    }

    public class Borders
    {
        private readonly Range _range;
        private readonly int _index;

        public Borders(Range range, int index)
        {
            _range = range;
            _index = index;
        }

        /// <summary>1 continuous, -4142 none; null when the edges differ.</summary>
        public object LineStyle
        {
            get
            {
                var styles = Edges().Select(x => x.Item1.Edges[x.Item2]).Distinct().ToList();
                return styles.Count == 1 ? (object)styles[0] : null;
            }
            set { foreach (var edge in Edges()) edge.Item1.Edges[edge.Item2] = Convert.ToInt32(value); }
        }

        // 7 left, 8 top, 9 bottom, 10 right edge of the range, 11 inside vertical, 12 inside
        // horizontal, 0 all; a cell's edges are 0 left, 1 top, 2 right, 3 bottom.
        private IEnumerable<Tuple<Cell, int>> Edges()
        {
            var r = _range;
            for (int row = r.Row; row <= r.LastRow; row++)
                for (int col = r.Column; col <= r.LastColumn; col++)
                {
                    var cell = r.Worksheet.Cell(row, col);
                    if (_index == 0 || _index == 7 && col == r.Column || _index == 11 && col > r.Column) yield return Tuple.Create(cell, 0);
                    if (_index == 0 || _index == 8 && row == r.Row || _index == 12 && row > r.Row) yield return Tuple.Create(cell, 1);
                    if (_index == 0 || _index == 10 && col == r.LastColumn || _index == 11 && col < r.LastColumn) yield return Tuple.Create(cell, 2);
                    if (_index == 0 || _index == 9 && row == r.LastRow || _index == 12 && row < r.LastRow) yield return Tuple.Create(cell, 3);
                }
        }
    }
}
