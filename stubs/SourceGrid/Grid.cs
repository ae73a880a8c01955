// Stand-in for the SourceGrid library, written from the callers (FormMain's gValoresTabla and
// 006_SourceGrid's SelectionChanged): a grid of cells that hold their values (GridVirtual draws and
// selects), and values typed into a cell in place.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SourceGrid.Cells;

namespace SourceGrid
{
    public class Grid : GridVirtual
    {
        private readonly TextBox _editor = new TextBox { Visible = false };
        private Cell _editedCell;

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
            get { return Columns.Count; }
            set
            {
                foreach (GridRow row in Rows.List)
                    Array.Resize(ref row.Items, value);
                ((ColumnInfoCollection)Columns).SetCount(value);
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
            _editor.Bounds = CellBounds(p);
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
