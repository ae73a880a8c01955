/*
 * Draws a System.Drawing image into an area, or a grayed-out copy when disabled. With
 * KeepAspectRatio set, it shrinks one side of the area so the image keeps its width-to-height
 * ratio. The copy constructor and Clone give each copy its own image object.
 */
using System;
using System.Drawing;
using DevAge.Drawing.VisualElements;

namespace DevAge.Drawing.VisualElements
{
    /// <summary>
    /// Draws an Image.
    /// </summary>
    [Serializable]
    public class ImageEx : DevAge.Drawing.VisualElements.Image
    {
        public ImageEx()
        { }

        public ImageEx(System.Drawing.Image value)
        {
            Value = value;
        }

        public ImageEx(ImageEx other)
            : base(other)
        {
            // Cloning the image keeps the copy and the source from sharing one Image object, so
            // disposing one leaves the other drawable.
            if (other.Value != null)
                Value = (System.Drawing.Image)other.Value.Clone();
            else
                Value = null;
            Enabled = other.Enabled;
            KeepAspectRatio = other.KeepAspectRatio;
        }

        public bool KeepAspectRatio { get; set; }

        protected override void OnDraw(GraphicsCache graphics, RectangleF area)
        {
            if (Value == null)
                return;
            if (Enabled)
            {
                Rectangle nArea = Rectangle.Round(area);

                if (KeepAspectRatio)
                {
                    // For a 200x100 image in a 100x100 area, relacion is 2.0 and cRelacion is 1.0,
                    // so the height becomes floor(100 / 2) = 50; the area keeps its top-left
                    // corner.
                    var relacion = (double)Value.Width / (double)Value.Height;
                    var cRelacion = (double)nArea.Width / (double)nArea.Height;

                    if (relacion > cRelacion)
                        nArea.Height = (int)Math.Floor((double)nArea.Width / relacion);
                    else
                        nArea.Width = (int)Math.Floor(relacion * (double)nArea.Height);
                }

                graphics.Graphics.DrawImage(Value, nArea);
            }
            else
            {
                // The disabled copy is made on each draw and disposed by the using block. It fills
                // the whole unrounded area, without the aspect-ratio step.
                using (System.Drawing.Image img = Utilities.CreateDisabledImage(Value, Color.White))
                    graphics.Graphics.DrawImage(img, area);
            }
        }

        public override object Clone()
        {
            return new ImageEx(this);
        }
    }
}
