// Stand-in for the SourceGrid library, written from the callers: the grid base class and the
// small types around it. Only Grid (Grid.cs) is used by the program; DataGrid and the rows and
// columns bases are there for 006_SourceGrid's classes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevAge.ComponentModel;
using SourceGrid.Cells;
using SourceGrid.Selection;

namespace SourceGrid
{
    public abstract class GridVirtual : Panel
    {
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

        public object Value
        {
            get
            {
                var cell = Cell as Cells.Cell;
                return cell == null ? null : cell.Value;
            }
        }
    }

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

    public class ControllerContainer
    {
        /// <summary>
        /// The stand-in grids have no grid-wide controllers, so nothing is ever found.
        /// </summary>
        public object FindController(Type type)
        {
            return null;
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
        public abstract AutoSizeMode GetAutoSizeMode(int row);
        public abstract int GetHeight(int row);
    }

    public abstract class RowsSimpleBase : RowsBase
    {
        protected RowsSimpleBase(GridVirtual grid)
            : base(grid)
        {
        }
    }

    public class ColumnsBase
    {
    }

    public class ColumnInfoCollection : ColumnsBase
    {
        public ColumnInfoCollection(GridVirtual grid)
        {
        }
    }

    /// <summary>
    /// A grid over a bound list; the rows after the fixed ones show its items in order.
    /// </summary>
    public abstract class DataGrid : GridVirtual
    {
        public new DataGridColumns Columns { get { return (DataGridColumns)base.Columns; } }
        public new DataGridRows Rows { get { return (DataGridRows)base.Rows; } }
        public IBoundList DataSource { get; set; }
    }

    public abstract class DataGridColumns : ColumnsBase
    {
        public abstract DataGridColumn this[int index] { get; }
    }

    public class DataGridColumn
    {
        public DataGridColumn(PropertyDescriptor propertyColumn)
        {
            PropertyColumn = propertyColumn;
        }

        public PropertyDescriptor PropertyColumn { get; }
    }

    public abstract class DataGridRows : RowsBase
    {
        protected DataGridRows(DataGrid grid)
            : base(grid)
        {
        }

        public int IndexToDataSourceIndex(int gridRow)
        {
            return gridRow - Grid.FixedRows;
        }
    }
}
