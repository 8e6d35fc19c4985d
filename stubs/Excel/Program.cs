// Stand-in for Excel's window: it loads the add-in, offers the menus and shortcuts that the
// ExcelCommand attributes of ExcelPlus.Caller name, and shows the active sheet in a grid.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ExcelDna.Integration;

namespace ExcelStandIn
{
    public static class Program
    {
        /// <summary>args[0]: a folder of .csv files, one sheet a file; without it, the sample book.</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            var app = new Application(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "book"));
            ExcelDnaUtil.Application = app;
            System.Windows.Forms.Application.Run(new MainWindow(app));
        }
    }

    public class MainWindow : Form, IMessageFilter
    {
        // Excel's default palette for the colour indexes in use.
        private static readonly Dictionary<int, Color> Palette = new Dictionary<int, Color>
        {
            { 1, Color.Black }, { 2, Color.White }, { 3, Color.Red }, { 4, Color.Lime },
            { 5, Color.Blue }, { 6, Color.Yellow }, { 7, Color.Magenta }, { 8, Color.Cyan }
        };

        private readonly Application _app;
        private readonly Dictionary<Keys, MethodInfo> _shortcuts = new Dictionary<Keys, MethodInfo>();
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, AllowUserToResizeRows = false, RowHeadersWidth = 50 };
        private readonly ToolStripComboBox _sheets = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Alignment = ToolStripItemAlignment.Right };
        private Worksheet _shown;
        private Range _selection;
        private bool _following;

        public MainWindow(Application app)
        {
            _app = app;
            Text = app.ActiveWorkbook.Name + " - Excel stand-in";
            Size = new Size(900, 600);

            var menu = new MenuStrip();
            foreach (var method in typeof(ExcelPlus.Caller).GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                var command = method.GetCustomAttribute<ExcelCommandAttribute>();
                if (command == null) continue;
                // "^B" is Ctrl+B.
                var keys = string.IsNullOrEmpty(command.ShortCut) ? Keys.None : Keys.Control | (Keys)char.ToUpper(command.ShortCut[1]);
                // Only the character after the first is read, and Ctrl is always added. A ShortCut
                // written in Excel's key syntax with Shift or Alt signs, such as "^+B" or "%B",
                // therefore becomes Ctrl with its second character here, whereas Excel reads the
                // whole string.
                if (keys != Keys.None) _shortcuts[keys] = method;
                if (command.MenuName == null) continue;
                var top = menu.Items.Cast<ToolStripMenuItem>().FirstOrDefault(x => x.Text == command.MenuName);
                if (top == null) menu.Items.Add(top = new ToolStripMenuItem(command.MenuName));
                top.DropDownItems.Add(new ToolStripMenuItem(command.MenuText, null, (s, e) => Run(method)) { ShortcutKeyDisplayString = keys == Keys.None ? null : "Ctrl+" + command.ShortCut[1] });
            }
            _sheets.Items.AddRange(app.Worksheets.Select(x => x.Name).ToArray());
            _sheets.SelectedIndexChanged += (s, e) => _app.Worksheets[(string)_sheets.SelectedItem].Activate();
            menu.Items.Add(_sheets);

            _grid.CellValueNeeded += (s, e) => e.Value = _shown.Peek(e.RowIndex + 1, e.ColumnIndex + 1)?.Text;
            _grid.CellValuePushed += (s, e) => _shown.Cell(e.RowIndex + 1, e.ColumnIndex + 1).Value = e.Value;
            _grid.CellPainting += PaintCell;
            _grid.SelectionChanged += (s, e) => SelectFromGrid();
            Controls.Add(_grid);
            Controls.Add(menu);
            MainMenuStrip = menu;

            // The grid follows what the add-in does to the book.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) => Follow();
            timer.Start();
            Follow();
            System.Windows.Forms.Application.AddMessageFilter(this);
        }

        /// <summary>
        /// The shortcuts are taken before the grid sees the keys (it would copy on Ctrl+C), while
        /// no other window of the program has the focus.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            var keys = (Keys)(int)m.WParam | ModifierKeys;
            var form = Control.FromHandle(m.HWnd)?.FindForm();
            if (m.Msg != 0x100 || form != null && form != this || !_shortcuts.TryGetValue(keys, out var method)) return false;
            Run(method);
            return true;
        }

        /// <summary>Runs a command; an exception is shown, as Excel's add-in host does.</summary>
        private void Run(MethodInfo method)
        {
            try
            {
                method.Invoke(null, null);
            }
            catch (TargetInvocationException ex)
            {
                MessageBox.Show(ex.InnerException.Message, method.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Follow()
        {
            if (_shown != _app.ActiveSheet)
            {
                _shown = _app.ActiveSheet;
                _sheets.SelectedItem = _shown.Name;
                var used = _shown.UsedRange;
                _grid.RowCount = 0;
                _grid.ColumnCount = Math.Max(used.LastColumn + 5, 12);
                foreach (DataGridViewColumn column in _grid.Columns)
                {
                    column.HeaderText = Worksheet.ColumnLetters(column.Index + 1);
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                _grid.RowCount = Math.Max(used.LastRow + 20, 40);
                foreach (DataGridViewRow row in _grid.Rows) row.HeaderCell.Value = (row.Index + 1).ToString();
                _selection = null;
            }
            var selection = _app.Selection;
            if (selection != _selection && selection.Worksheet == _shown)
            {
                _selection = selection;
                _following = true;
                _grid.ClearSelection();
                foreach (var cell in selection)
                {
                    var r = (Range)cell;
                    if (r.Row <= _grid.RowCount && r.Column <= _grid.ColumnCount) _grid[r.Column - 1, r.Row - 1].Selected = true;
                }
                _following = false;
            }
            _grid.Invalidate();
        }

        private void SelectFromGrid()
        {
            var cells = _grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            if (!cells.Any() || _shown == null || _following) return;
            _selection = _shown.Area(cells.Min(x => x.RowIndex) + 1, cells.Min(x => x.ColumnIndex) + 1, cells.Max(x => x.RowIndex) + 1, cells.Max(x => x.ColumnIndex) + 1);
            _app.Selection = _selection;
        }

        /// <summary>The cell's fill from its ColorIndex, and its borders on its edges.</summary>
        private void PaintCell(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var cell = _shown.Peek(e.RowIndex + 1, e.ColumnIndex + 1);
            if (cell == null) return;
            // Only colour indexes 1 to 8 are mapped, so any other index keeps the grid's default
            // back colour. Excel's palette has 56 indexes and would show a colour for each of
            // them.
            if (Palette.TryGetValue(cell.ColorIndex, out var color)) e.CellStyle.BackColor = color;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            var b = e.CellBounds;
            using (var pen = new Pen(Color.Black, 2))
            {
                if (cell.Edges[0] != -4142) e.Graphics.DrawLine(pen, b.Left, b.Top, b.Left, b.Bottom - 1);
                if (cell.Edges[1] != -4142) e.Graphics.DrawLine(pen, b.Left, b.Top, b.Right - 1, b.Top);
                if (cell.Edges[2] != -4142) e.Graphics.DrawLine(pen, b.Right - 1, b.Top, b.Right - 1, b.Bottom - 1);
                if (cell.Edges[3] != -4142) e.Graphics.DrawLine(pen, b.Left, b.Bottom - 1, b.Right - 1, b.Bottom - 1);
            }
            e.Handled = true;
        }
    }
}
