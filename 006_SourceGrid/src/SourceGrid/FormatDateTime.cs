/*
 * Shows a DataGrid column's DateTime values as text in a given format. The value model maps the
 * grid row to a data source index and reads the column's bound property. It returns null for rows
 * past the data and for null or DBNull values, and ignores writes.
 */
using SourceGrid.Cells.Models;
using SourceGrid.Cells.Virtual;

namespace SourceGrid
{
    public class FormatDateTime : CellVirtual
    {
        public FormatDateTime(string formato)
        {
            Model.AddModel(new ModeloFormatDateTime(formato));
        }
    }

    public class ModeloFormatDateTime : IValueModel
    {
        private readonly string _dateTimeFormat;

        public ModeloFormatDateTime(string dateTimeFormat)
        {
            _dateTimeFormat = dateTimeFormat;
        }

        public object GetValue(CellContext cellContext)
        {
            DataGrid dataGrid = (DataGrid)cellContext.Grid;
            var desc = dataGrid.Columns[cellContext.Position.Column].PropertyColumn;
            int index = dataGrid.Rows.IndexToDataSourceIndex(cellContext.Position.Row);

            //se estaba colando en una columna de fixed, por eso lo del count que sale negativo
            if (index >= dataGrid.DataSource.Count)
                return null;

            var value = dataGrid.DataSource.GetItemValue(index, desc);
            if (value == null || value == System.DBNull.Value)
                return null;
            // The value must be a boxed DateTime; ToLocalTime treats a value of Unspecified kind
            // as UTC.
            return ((System.DateTime)value).ToLocalTime().ToString(_dateTimeFormat);
        }

        public void SetValue(CellContext cellContext, object p_Value)
        { }
    }
}
