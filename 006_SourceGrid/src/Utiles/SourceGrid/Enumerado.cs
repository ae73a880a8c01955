/*
 * Shows a DataGrid column's byte codes as the matching text from the options given to the cell. It
 * returns null for rows past the data and for null or DBNull values, and ignores writes.
 */
using SourceGrid;
using SourceGrid.Cells.Models;
using SourceGrid.Cells.Virtual;

namespace Utiles.SourceGrid
{
    public class Enumerado : CellVirtual
    {
        public Enumerado(ListaByteCadena opciones)
        {
            Model.AddModel(new ModeloListadoEnumerado(opciones));
        }
    }

    public class ModeloListadoEnumerado : IValueModel
    {
        private readonly ListaByteCadena lista;

        public ModeloListadoEnumerado(ListaByteCadena opciones)
        {
            lista = opciones;
        }

        public object GetValue(CellContext cellContext)
        {
            DataGrid dataGrid = (DataGrid)cellContext.Grid;
            var desc = dataGrid.Columns[cellContext.Position.Column].PropertyColumn;
            int index = dataGrid.Rows.IndexToDataSourceIndex(cellContext.Position.Row);

            if (index >= dataGrid.DataSource.Count)
                return null;

            var value = dataGrid.DataSource.GetItemValue(index, desc);
            if (value == null || System.DBNull.Value == value)
                return null;
            string cad;
            // The value must be a boxed byte to unbox. A code missing from the options returns a
            // fixed message instead of null.
            if (lista.TryGetValue((byte)value, out cad))
                return cad;
            return "No se encuentra en las opciones";
        }

        public void SetValue(CellContext cellContext, object p_Value)
        { }
    }
}
