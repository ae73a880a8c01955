using System.Windows.Forms;
using SourceGrid.Cells.Models;
using SourceGrid.Cells.Virtual;

namespace SourceGrid
{
    public class ImageText : CellVirtual
    {
        public ImageText(ImageList il)
        {
            SourceGrid.Cells.Models.Image im;
            // The image model is kept so GetValue can set its image for each cell it reads.
            Model.AddModel((im = new SourceGrid.Cells.Models.Image()));
            Model.AddModel(new ModeloImageText(il, im));
        }
    }

    public class ModeloImageText : IValueModel
    {
        private readonly ImageList _imageList;
        private readonly SourceGrid.Cells.Models.Image _im;

        public ModeloImageText(ImageList imageList, SourceGrid.Cells.Models.Image im)
        {
            _imageList = imageList;
            _im = im;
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
            // Since the image model is shared by every cell of this kind, the image is set on each
            // read, just before the cell is drawn; an empty cell clears it.
            _im.ImageValue = null;
            if (value == null || System.DBNull.Value == value)
                return null;
            var val = value.ToString();
            // The value text is the image key in the list; an unknown key gives no image.
            _im.ImageValue = _imageList.Images[val];
            return val;
        }

        public void SetValue(CellContext cellContext, object p_Value)
        { }
    }
}
