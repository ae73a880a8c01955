/*
 * An image model that reads the cell's own value and converts it to an Image with a type
 * converter; a null value gives no image.
 */
using System.Drawing;
using DevAge.ComponentModel.Validator;
using SourceGrid;
using SourceGrid.Cells.Models;

namespace Utiles.SourceGrid.Cells.Models
{
    public class ValueImageEx : IImage
    {
        private ValidatorTypeConverter imageConverter = new ValidatorTypeConverter(typeof(System.Drawing.Image));
        public System.Drawing.Image GetImage(CellContext cellContext)
        {
            object value = cellContext.Cell.Model.ValueModel.GetValue(cellContext);
            if (value == null)
                return null;
            else
                return (System.Drawing.Image)imageConverter.ObjectToValue(value);
        }
    }
}
