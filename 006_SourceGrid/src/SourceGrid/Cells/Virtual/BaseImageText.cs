/*
 * Base for virtual cells whose displayed value comes from a subclass that also receives the cell's
 * image model and an image list. The constructor adds a new Image model and a private value model
 * that passes each read to the abstract GetValue with that same model, so the subclass can set the
 * image while producing the value. Writes are dropped by the empty SetValue.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SourceGrid.Cells.Virtual
{

    public abstract class BaseImageText : CellVirtual
    {
        public abstract object GetValue(CellContext cellContext, Models.Image imageModel, ImageList imageList);

        private class BaseModelImageText : Models.IValueModel
        {
            public BaseModelImageText(BaseImageText baseImageText, Models.Image imageModel, ImageList imageList)
            {
                _baseImageText = baseImageText;
                _imageModel = imageModel;
                _imageList = imageList;
            }

            private readonly BaseImageText _baseImageText;
            private readonly Models.Image _imageModel;
            private readonly ImageList _imageList;

            public object GetValue(CellContext cellContext)
            {
                return _baseImageText.GetValue(cellContext, _imageModel, _imageList);
            }

            public void SetValue(CellContext cellContext, object p_Value)
            { }
        }

        protected BaseImageText(ImageList imageList)
        {
            var m = new Models.Image();
            Model.AddModel(m);

            Model.AddModel(new BaseModelImageText(this, m, imageList));
        }
    }
}
