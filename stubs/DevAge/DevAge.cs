// Stand-in for the DevAge library, written from the callers: only what 006_SourceGrid's classes and
// the SourceGrid stand-in's views name. The program's grid, whose cells have no visual elements,
// reaches only GraphicsCache.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevAge.ComponentModel
{
    public interface IBoundList
    {
        int Count { get; }
        object GetItemValue(int index, PropertyDescriptor property);
        PropertyDescriptorCollection GetItemProperties();
    }

    public class BoundList<T> : IBoundList
    {
        private readonly IList<T> _list;

        public BoundList(IList<T> list)
        {
            _list = list;
        }

        public virtual object this[int index]
        {
            get { return _list[index]; }
        }

        public virtual int Count
        {
            get { return _list.Count; }
        }

        /// <summary>
        /// Sorting throws NotSupportedException in this stub, unlike DevAge's BoundList, which
        /// sorts its list by the given sort descriptions.
        /// </summary>
        public virtual void ApplySort(ListSortDescriptionCollection sorts)
        {
            throw new NotSupportedException();
        }

        public object GetItemValue(int index, PropertyDescriptor property)
        {
            return property.GetValue(this[index]);
        }

        public PropertyDescriptorCollection GetItemProperties()
        {
            return TypeDescriptor.GetProperties(typeof(T));
        }
    }
}

namespace DevAge.ComponentModel.Validator
{
    public class ValidatorTypeConverter
    {
        private readonly Type _type;

        public ValidatorTypeConverter(Type type)
        {
            _type = type;
        }

        public object ObjectToValue(object value)
        {
            if (value == null || _type.IsInstanceOfType(value))
                return value;
            return TypeDescriptor.GetConverter(_type).ConvertFrom(value);
        }
    }
}

namespace DevAge.Drawing
{
    public enum ElementsDrawMode
    {
        Covering,
        Align
    }

    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }
    }

    public class AnchorArea
    {
        public AnchorArea(ContentAlignment alignment, bool stretch)
        {
            Alignment = alignment;
            Stretch = stretch;
        }

        public ContentAlignment Alignment { get; }
        public bool Stretch { get; }
    }

    public class RectangleBorder
    {
        public static readonly RectangleBorder NoBorder = new RectangleBorder();
    }

    public static class Utilities
    {
        public static System.Drawing.Image CreateDisabledImage(System.Drawing.Image image, Color background)
        {
            var bitmap = new Bitmap(image.Width, image.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
                ControlPaint.DrawImageDisabled(graphics, image, 0, 0, background);
            return bitmap;
        }
    }
}

namespace DevAge.Drawing.VisualElements
{
    public interface IVisualElement : ICloneable
    {
        AnchorArea AnchorArea { get; set; }
        void Draw(GraphicsCache graphics, RectangleF area);
    }

    public interface IImage : IVisualElement
    {
        System.Drawing.Image Value { get; set; }
    }

    public abstract class Image : IImage
    {
        public Image()
        { }

        public Image(Image other)
        {
            AnchorArea = other.AnchorArea;
        }

        public System.Drawing.Image Value { get; set; }
        public bool Enabled { get; set; } = true;
        public AnchorArea AnchorArea { get; set; }

        protected abstract void OnDraw(GraphicsCache graphics, RectangleF area);

        public void Draw(GraphicsCache graphics, RectangleF area)
        {
            OnDraw(graphics, area);
        }

        public abstract object Clone();
    }
}
