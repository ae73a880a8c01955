// Stand-in for the SourceGrid library, written from the callers: the grid base class, which draws
// and selects for every grid (FormMain's Grid, 006_SourceGrid's BaseFixedGrid and the DataGrid its
// cells read), and the small types around it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid.Cells;
using SourceGrid.Cells.Controllers;
using SourceGrid.Selection;

namespace SourceGrid
{
    /// <summary>
    /// Draws every cell that GetCell gives, through its model and view, and selects the cell or
    /// row under the mouse buttons of its MouseSelection controller.
    /// </summary>
    public abstract class GridVirtual : Panel
    {
        /// <summary>
        /// Every column here is 50 pixels wide, unlike SourceGrid, where each column has its own
        /// width.
        /// </summary>
        private const int ColumnWidth = 50;
        private static readonly Cells.Views.ViewBase DefaultView = new Cells.Views.ViewBase();

        protected GridVirtual()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Rows = CreateRowsObject();
            Columns = CreateColumnsObject();
        }

        protected abstract RowsBase CreateRowsObject();
        protected abstract ColumnsBase CreateColumnsObject();
        public abstract ICellVirtual GetCell(int row, int col);
        public abstract bool EnableSort { get; set; }

        public RowsBase Rows { get; }
        public ColumnsBase Columns { get; }
        public int FixedRows { get; set; }
        public int FixedColumns { get; set; }
        public GridSelectionMode SelectionMode { get; set; }
        public SelectionBase Selection { get; } = new SelectionBase();
        public ControllerContainer Controller { get; } = new ControllerContainer();
        public int DefaultHeight { get { return 20; } }
        public bool AutoStretchColumnsToFitWidth { get; set; }
        public bool AutoStretchRowsToFitHeight { get; set; }
        public string ToolTipText { get; set; }

        // Left edge of each column and the right edge of the last; likewise for rows.
        private int[] ColumnEdges()
        {
            return Edges(Columns.Count, c => ColumnWidth, ClientSize.Width, AutoStretchColumnsToFitWidth);
        }

        private int[] RowEdges()
        {
            return Edges(Rows.Count, Rows.GetHeight, ClientSize.Height, AutoStretchRowsToFitHeight);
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

        internal Rectangle CellBounds(Position p)
        {
            int[] xs = ColumnEdges(), ys = RowEdges();
            return Rectangle.FromLTRB(xs[p.Column], ys[p.Row], xs[p.Column + 1], ys[p.Row + 1]);
        }

        /// <summary>
        /// Fixed rows and columns and header cells are drawn as headers; the selected cell, or its
        /// whole row in Row mode, in the selection colour.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var graphics = new DevAge.Drawing.GraphicsCache(e.Graphics);
            Position? active = Selection.Active;
            const TextFormatFlags text = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            for (int r = 0; r < Rows.Count; r++)
                for (int c = 0; c < Columns.Count; c++)
                {
                    Rectangle rect = CellBounds(new Position(r, c));
                    ICellVirtual cell = GetCell(r, c);
                    bool header = r < FixedRows || c < FixedColumns || cell is Cells.ColumnHeader || cell is Cells.Virtual.Header;
                    if (header)
                        e.Graphics.FillRectangle(SystemBrushes.Control, rect);
                    else if (active != null && active.Value.Row == r && (SelectionMode == GridSelectionMode.Row || active.Value.Column == c))
                        using (var brush = new SolidBrush(Focused ? Selection.FocusBackColor : Selection.BackColor))
                            e.Graphics.FillRectangle(brush, rect);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, rect.X - 1, rect.Y - 1, rect.Width, rect.Height);
                    if (cell != null)
                        (cell.View ?? DefaultView).Draw(new CellContext(this, new Position(r, c), cell), graphics, rect,
                            text | (header ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left));
                }
        }

        // The selection's colour depends on the focus.
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            var mouseSelection = (MouseSelection)Controller.FindController(typeof(MouseSelection));
            int row = IndexAt(RowEdges(), e.Y), col = IndexAt(ColumnEdges(), e.X);
            if (mouseSelection != null && (mouseSelection.MouseButtons & e.Button) != 0 && row >= FixedRows && col >= 0)
            {
                Selection.Select(new Position(row, col));
                Invalidate();
            }
        }
    }

    public enum GridSelectionMode
    {
        Cell,
        Row
    }

    public enum CellOptimizeMode
    {
        ForRows
    }

    [Flags]
    public enum AutoSizeMode
    {
        EnableAutoSize = 1,
        EnableStretch = 2
    }

    public struct Position
    {
        public Position(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; }
        public int Column { get; }
    }

    public struct CellContext
    {
        public readonly GridVirtual Grid;
        public readonly Position Position;
        public readonly ICellVirtual Cell;

        public CellContext(GridVirtual grid, Position position, ICellVirtual cell)
        {
            Grid = grid;
            Position = position;
            Cell = cell;
        }

        /// <summary>
        /// What the cell's value model gives for this position; null without one.
        /// </summary>
        public object Value
        {
            get
            {
                var model = Cell.Model.ValueModel;
                return model == null ? null : model.GetValue(this);
            }
        }
    }

    /// <summary>
    /// A Range here holds only its start position, so it stands for a single cell, unlike
    /// SourceGrid's Range, which spans from a Start to an End position.
    /// </summary>
    public struct Range
    {
        public Range(Position start)
        {
            Start = start;
        }

        public Position Start { get; }
    }

    public class RangeRegion : List<Range>
    {
    }

    public class RangeRegionChangedEventArgs : EventArgs
    {
        public RangeRegionChangedEventArgs(RangeRegion addedRange, RangeRegion removedRange)
        {
            AddedRange = addedRange;
            RemovedRange = removedRange;
        }

        public RangeRegion AddedRange { get; }
        public RangeRegion RemovedRange { get; }
    }

    /// <summary>
    /// The grid-wide controllers: only the MouseSelection that every grid starts with, which
    /// selects with the left button.
    /// </summary>
    public class ControllerContainer
    {
        private readonly List<ControllerBase> _controllers = new List<ControllerBase> { new MouseSelection { MouseButtons = MouseButtons.Left } };

        public ControllerBase FindController(Type type)
        {
            return _controllers.Find(type.IsInstanceOfType);
        }
    }

    public abstract class RowsBase
    {
        protected RowsBase(GridVirtual grid)
        {
            Grid = grid;
        }

        public GridVirtual Grid { get; }
        public abstract int Count { get; }
        public abstract int GetHeight(int row);

        public virtual AutoSizeMode GetAutoSizeMode(int row)
        {
            return AutoSizeMode.EnableStretch;
        }
    }

    public abstract class RowsSimpleBase : RowsBase
    {
        protected RowsSimpleBase(GridVirtual grid)
            : base(grid)
        {
        }
    }

    public abstract class ColumnsBase
    {
        protected ColumnsBase(GridVirtual grid)
        {
            Grid = grid;
        }

        public GridVirtual Grid { get; }
        public abstract int Count { get; }
    }

    public class ColumnInfoCollection : ColumnsBase
    {
        private int _count;

        public ColumnInfoCollection(GridVirtual grid)
            : base(grid)
        {
        }

        public override int Count
        {
            get { return _count; }
        }

        public void SetCount(int count)
        {
            _count = count;
            Grid.Invalidate();
        }
    }
}
