// Stand-in for the SourceGrid library, written from the callers (FormMain's gValoresTabla): a
// grid of cells drawn by hand, one selected row, and values typed into a cell in place.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid.Cells;

namespace SourceGrid
{
    public class Grid : GridVirtual
    {
        private const int ColumnWidth = 50;

        private readonly TextBox _editor = new TextBox { Visible = false };
        private Cell _editedCell;
        private int _columnsCount;

        public Grid()
        {
            Controls.Add(_editor);
            _editor.KeyDown += (sender, e) =>
            {
                // Enter keeps the text and Escape drops it; either way leaving the box ends the edit.
                if (e.KeyCode == Keys.Escape)
                    _editedCell = null;
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                    Focus();
            };
            _editor.Leave += (sender, e) => EndEdit();
        }

        public new GridRows Rows { get { return (GridRows)base.Rows; } }
        public override bool EnableSort { get; set; }
        public CellOptimizeMode OptimizeMode { get; set; }

        public int ColumnsCount
        {
            get { return _columnsCount; }
            set
            {
                _columnsCount = value;
                foreach (GridRow row in Rows.List)
                    Array.Resize(ref row.Items, value);
                Invalidate();
            }
        }

        public int RowsCount
        {
            get { return Rows.Count; }
            set
            {
                while (Rows.Count < value)
                    Rows.Insert(Rows.Count);
                if (Rows.Count > value)
                    Rows.List.RemoveRange(value, Rows.Count - value);
                Invalidate();
            }
        }

        public Cell this[int row, int col]
        {
            get { return Rows[row].Items[col]; }
            set
            {
                if (value != null)
                    value.Grid = this;
                Rows[row].Items[col] = value;
                Invalidate();
            }
        }

        public override ICellVirtual GetCell(int row, int col)
        {
            return this[row, col];
        }

        protected override RowsBase CreateRowsObject()
        {
            return new GridRows(this);
        }

        protected override ColumnsBase CreateColumnsObject()
        {
            return new ColumnInfoCollection(this);
        }

        /// <summary>
        /// Tells the cell's controllers at once, as SourceGrid does; deferring it would let them see
        /// values the program set while it ignores changes.
        /// </summary>
        internal void OnValueChanged(Cell cell)
        {
            for (int r = 0; r < RowsCount; r++)
                for (int c = 0; c < ColumnsCount; c++)
                    if (this[r, c] == cell)
                        foreach (Cells.Controllers.ControllerBase controller in cell.Controllers)
                            controller.OnValueChanged(new CellContext(this, new Position(r, c), cell), EventArgs.Empty);
            Invalidate();
        }

        // Left edge of each column and the right edge of the last; likewise for rows.
        private int[] ColumnEdges()
        {
            return Edges(ColumnsCount, c => ColumnWidth, ClientSize.Width, AutoStretchColumnsToFitWidth);
        }

        private int[] RowEdges()
        {
            return Edges(RowsCount, Rows.GetHeight, ClientSize.Height, AutoStretchRowsToFitHeight);
        }

        private static int[] Edges(int count, Func<int, int> size, int room, bool stretch)
        {
            var edges = new int[count + 1];
            for (int i = 0; i < count; i++)
                edges[i + 1] = edges[i] + size(i);
            // Stretching shares the spare room out evenly.
            int spare = stretch ? Math.Max(0, room - edges[count]) : 0;
            for (int i = 1; i <= count; i++)
                edges[i] += spare * i / count;
            return edges;
        }

        private static int IndexAt(int[] edges, int v)
        {
            for (int i = 0; i < edges.Length - 1; i++)
                if (v >= edges[i] && v < edges[i + 1])
                    return i;
            return -1;
        }

        private static Rectangle CellBounds(int[] xs, int[] ys, Position p)
        {
            return Rectangle.FromLTRB(xs[p.Column], ys[p.Row], xs[p.Column + 1], ys[p.Row + 1]);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int[] xs = ColumnEdges(), ys = RowEdges();
            Position? active = Selection.Active;
            for (int r = 0; r < RowsCount; r++)
                for (int c = 0; c < ColumnsCount; c++)
                {
                    Rectangle rect = CellBounds(xs, ys, new Position(r, c));
                    Cell cell = this[r, c];
                    bool header = r < FixedRows || c < FixedColumns || cell is Cells.ColumnHeader;
                    if (header)
                        e.Graphics.FillRectangle(SystemBrushes.Control, rect);
                    else if (active != null && active.Value.Row == r && (SelectionMode == GridSelectionMode.Row || active.Value.Column == c))
                        using (var brush = new SolidBrush(Focused ? Selection.FocusBackColor : Selection.BackColor))
                            e.Graphics.FillRectangle(brush, rect);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, rect.X - 1, rect.Y - 1, rect.Width, rect.Height);
                    if (cell != null)
                        TextRenderer.DrawText(e.Graphics, Convert.ToString(cell.Value), Font, rect, ForeColor,
                            TextFormatFlags.VerticalCenter | (header ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left));
                }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int row = IndexAt(RowEdges(), e.Y), col = IndexAt(ColumnEdges(), e.X);
            if (row >= FixedRows && col >= 0)
            {
                Selection.Active = new Position(row, col);
                Invalidate();
            }
        }

        // A double click, F2 or typing starts editing the clicked cell; typing replaces its text.
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            BeginEdit(null);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F2)
                BeginEdit(null);
        }

        // Typed characters are the grid's own, not the form's mnemonics.
        protected override bool IsInputChar(char charCode)
        {
            return !char.IsControl(charCode) || base.IsInputChar(charCode);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!char.IsControl(e.KeyChar))
                BeginEdit(e.KeyChar.ToString());
        }

        private void BeginEdit(string text)
        {
            if (Selection.Active == null)
                return;
            Position p = Selection.Active.Value;
            Cell cell = this[p.Row, p.Column];
            if (cell == null || cell.Editor == null)
                return;
            _editedCell = cell;
            _editor.Bounds = CellBounds(ColumnEdges(), RowEdges(), p);
            _editor.Text = text ?? Convert.ToString(cell.Value);
            _editor.Visible = true;
            _editor.Focus();
            _editor.Select(text == null ? 0 : _editor.Text.Length, text == null ? _editor.Text.Length : 0);
        }

        /// <summary>
        /// Text the editor refuses (empty or not a number for an int cell) leaves the value as it was.
        /// </summary>
        private void EndEdit()
        {
            object value;
            if (_editedCell != null && _editedCell.Editor.TryParse(_editor.Text, out value))
                _editedCell.Value = value;
            _editedCell = null;
            _editor.Visible = false;
        }
    }

    public class GridRows : RowsBase
    {
        internal readonly List<GridRow> List = new List<GridRow>();

        public GridRows(Grid grid)
            : base(grid)
        {
        }

        public GridRow this[int index]
        {
            get { return List[index]; }
        }

        public void Insert(int index)
        {
            List.Insert(index, new GridRow(((Grid)Grid).ColumnsCount, Grid.DefaultHeight));
            Grid.Invalidate();
        }

        public override int Count
        {
            get { return List.Count; }
        }

        public override AutoSizeMode GetAutoSizeMode(int row)
        {
            return AutoSizeMode.EnableStretch;
        }

        public override int GetHeight(int row)
        {
            return List[row].Height;
        }
    }

    public class GridRow
    {
        internal Cell[] Items;

        internal GridRow(int columns, int height)
        {
            Items = new Cell[columns];
            Height = height;
        }

        public int Height { get; set; }
        public object Tag { get; set; }
    }
}
