/*
 * Shows a DataGrid column's decimal values as text in a given format. It returns null for rows
 * past the data and for null or DBNull values, and ignores writes.
 */
using SourceGrid;
using SourceGrid.Cells.Models;
using SourceGrid.Cells.Virtual;

namespace Utiles.SourceGrid
{
    public class DecimalCadena : CellVirtual
    {
        public DecimalCadena(string formato)
        {
            Model.AddModel(new ModeloDecimalCadena(formato));
        }
    }

    public class ModeloDecimalCadena : IValueModel
    {
        private readonly string formato;

        public ModeloDecimalCadena(string nformato)
        {
            formato = nformato;
        }

        public object GetValue(CellContext cellContext)
        {
            DataGrid dataGrid = (DataGrid)cellContext.Grid;
            int index = dataGrid.Rows.IndexToDataSourceIndex(cellContext.Position.Row);

            //se estaba colando en una columna de fixed, por eso lo del count que sale negativo
            if (index >= dataGrid.DataSource.Count)
                return null;

            var desc = dataGrid.Columns[cellContext.Position.Column].PropertyColumn;
            var value = dataGrid.DataSource.GetItemValue(index, desc);
            if (value == null || System.DBNull.Value == value)
                return null;
            // Unboxing needs a boxed decimal exactly. Formatting uses the current culture, so with
            // format "N2" the value 1234.5 gives "1,234.50" under en-US.
            return ((decimal)value).ToString(formato);
        }

        public void SetValue(CellContext cellContext, object p_Value)
        { }
    }
}
