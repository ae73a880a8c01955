/*
 * Displays one image per cell through a single ImageEx element owned by the view. Before each
 * draw, PrepareView sets the element's anchor from ImageAlignment and ImageStretch and loads its
 * image from the cell's IImage model. One view instance can therefore serve many cells by
 * refilling the same element.
 */
using System;
using System.Collections.Generic;
using DevAge.Drawing;
using DevAge.Drawing.VisualElements;
using SourceGrid.Cells.Models;
using SourceGrid.Cells.Virtual;

namespace SourceGrid.Cells.Views
{
    /// <summary>
    /// A View that display a bitmap for a cell. The bitmap position can be controlled, to specify an alignment use the ImageAlignment property.
    /// </summary>
    [Serializable]
    public class ImageCell : ViewBase
    {
        public ImageCell()
            : base()
        {
            ElementsDrawMode = ElementsDrawMode.Align;
        }

        public ImageCell(ImageCell p_Source)
            : base(p_Source)
        {
            // Cloning the element makes the copy's image and KeepAspectRatio independent of the
            // source view.
            mElementImage = (ImageEx)p_Source.ElementImage.Clone();
        }

        public override object Clone()
        {
            return new ImageCell(this);
        }

        private ImageEx mElementImage = new ImageEx();

        /// <summary>
        /// Image Element
        /// </summary>
        public DevAge.Drawing.VisualElements.IImage ElementImage { get { return mElementImage; } }

        /// <summary>
        /// Reaches the concrete ImageEx, because ElementImage exposes it only as IImage.
        /// </summary>
        public bool KeepAspectRatio
        {
            get
            {
                return mElementImage.KeepAspectRatio;
            }
            set
            {
                mElementImage.KeepAspectRatio = value;
            }
        }

        protected override IEnumerable<IVisualElement> GetElements()
        {
            if (ElementImage != null)
                yield return ElementImage;
        }

        protected override void PrepareView(CellContext context)
        {
            base.PrepareView(context);
            PrepareVisualElementImage(context);
        }

        protected virtual void PrepareVisualElementImage(CellContext context)
        {
            ElementImage.AnchorArea = new AnchorArea(ImageAlignment, ImageStretch);

            Models.IImage image = (Models.IImage)context.Cell.Model.FindModel(typeof(Models.IImage));
            // Clearing the image when the cell has no IImage model keeps the previous cell's image
            // from being drawn again.
            if (image != null)
                ElementImage.Value = image.GetImage(context);
            else
                ElementImage.Value = null;
        }
    }
}
