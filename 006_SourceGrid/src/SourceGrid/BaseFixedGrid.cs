/*
 * Provides a virtual grid whose row count and row heights come from overridable grid members
 * instead of stored rows, plus header cells that cannot be resized. FixedRows asks the grid for
 * TotalRows and GetRowHeight on every call, so a subclass controls both by overriding them. The
 * constructor sets one fixed row, no fixed columns and row selection. Through a BaseFixedGrid
 * reference, SelectionMode is read-only because the new property hides the base setter.
 */
using System.ComponentModel;
using DevAge.ComponentModel;
using DevAge.Drawing;
using SourceGrid.Cells;
using SourceGrid.Cells.Editors;
using SourceGrid.Cells.Models;
using SourceGrid.Cells.Virtual;

namespace SourceGrid
{
    [ToolboxItem(false)]
    public class BaseFixedGrid : GridVirtual
    {
        protected override RowsBase CreateRowsObject()
        {
            return new FixedRows(this);
        }

        protected override ColumnsBase CreateColumnsObject()
        {
            return new FixedColumns(this);
        }

        public override ICellVirtual GetCell(int p_iRow, int p_iCol)
        { return null; }

        protected BaseFixedGrid()
        {
            FixedRows = 1;
            FixedColumns = 0;
            base.SelectionMode = GridSelectionMode.Row;
        }

        public override bool EnableSort { get; set; }

        /// <summary>
        /// Defaults to 1, the single fixed row set in the constructor, so a grid that does not
        /// override this shows only that row.
        /// </summary>
        public virtual int TotalRows
        {
            get
            {
                return 1;
            }
        }

        [DefaultValue(GridSelectionMode.Row)]
        [Browsable(false)]
        public new GridSelectionMode SelectionMode
        {
            get { return base.SelectionMode; }
        }

        public virtual object GetColumnHeaderValue(CellContext cellContext)
        {
            return null;
        }

        public virtual object GetCellValue(CellContext cellContext)
        {
            return null;
        }

        public virtual int GetRowHeight(int row)
        {
            return DefaultHeight;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FixedRows Rows { get { return (FixedRows)base.Rows; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FixedColumns Columns { get { return (FixedColumns)base.Columns; } }
    }

    public class FixedColumnHeader : Cells.Virtual.ColumnHeader
    {
        public FixedColumnHeader()
            : base()
        {
            Model.AddModel(FixedColumnHeaderModel.Instance);
            // Column headers of this kind neither sort automatically nor resize.
            AutomaticSortEnabled = false;
            ResizeEnabled = false;
        }
    }

    public class FixedRowHeader : Cells.Virtual.RowHeader
    {
        public FixedRowHeader()
            : base()
        {
            Model.AddModel(FixedRowHeaderModel.Instance);
            ResizeEnabled = false;
        }
    }

    public class FixedHeader : Cells.Virtual.Header
    {
        public FixedHeader()
            : base()
        {
            Model.AddModel(NullValueModel.Default);
        }
    }

    public class FixedRows : RowsSimpleBase
    {
        /// <summary>
        /// One mode for every row: GetAutoSizeMode ignores the row index and returns this field.
        /// </summary>
        private AutoSizeMode mAutoSizeMode = AutoSizeMode.EnableAutoSize | AutoSizeMode.EnableStretch;

        public FixedRows(BaseFixedGrid grid)
            : base(grid)
        {
        }

        public new BaseFixedGrid Grid
        {
            get { return (BaseFixedGrid)base.Grid; }
        }

        /// <summary>
        /// Read from the grid each time, so a change in TotalRows shows without rebuilding the
        /// collection.
        /// </summary>
        public override int Count
        {
            get { return Grid.TotalRows; }
        }

        public AutoSizeMode AutoSizeMode
        {
            get { return mAutoSizeMode; }
            set { mAutoSizeMode = value; }
        }

        public override AutoSizeMode GetAutoSizeMode(int row)
        {
            return mAutoSizeMode;
        }

        public override int GetHeight(int row)
        {
            return Grid.GetRowHeight(row);
        }
    }

    public class FixedColumns : ColumnInfoCollection
    {
        public FixedColumns(BaseFixedGrid grid)
            : base(grid)
        {
        }
    }


}
