// Stand-in for the SourceGrid library, written from the callers: the cells FormMain puts in its
// grid, and the models, views (which draw a cell's value and elements), controllers, editor and
// selection (with its change event) that it and 006_SourceGrid's classes name.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid.Cells.Controllers;
using SourceGrid.Cells.Editors;

namespace SourceGrid.Cells
{
    public interface ICellVirtual
    {
        Models.ModelContainer Model { get; }
        Views.ViewBase View { get; }
    }

    /// <summary>
    /// A cell of a Grid that holds its own value, and is its own value model. Its editor (none when
    /// null) takes the text typed into it.
    /// </summary>
    public class Cell : Virtual.CellVirtual, Models.IValueModel
    {
        private object _value;
        internal Grid Grid;
        internal readonly List<ControllerBase> Controllers = new List<ControllerBase>();

        public Cell(object value, Type valueType)
        {
            _value = value;
            Model.AddModel(this);
            if (valueType != null)
                Editor = new EditorBase(valueType);
        }

        /// <summary>
        /// Only a real change reaches the controllers.
        /// </summary>
        public object Value
        {
            get { return _value; }
            set
            {
                if (Equals(_value, value))
                    return;
                _value = value;
                if (Grid != null)
                    Grid.OnValueChanged(this);
            }
        }

        public EditorBase Editor { get; set; }

        object Models.IValueModel.GetValue(CellContext cellContext)
        {
            return Value;
        }

        void Models.IValueModel.SetValue(CellContext cellContext, object p_Value)
        {
            Value = p_Value;
        }

        public void AddController(ControllerBase controller)
        {
            Controllers.Add(controller);
        }
    }

    public class ColumnHeader : Cell
    {
        public ColumnHeader(object value)
            : base(value, null)
        {
        }

        /// <summary>
        /// Stored only: the stand-in grid does not sort.
        /// </summary>
        public bool AutomaticSortEnabled { get; set; }
    }
}

namespace SourceGrid.Cells.Virtual
{
    public class CellVirtual : ICellVirtual
    {
        public Models.ModelContainer Model { get; } = new Models.ModelContainer();
        public Views.ViewBase View { get; set; }
    }

    public class Header : CellVirtual
    {
        public bool ResizeEnabled { get; set; }
    }

    public class ColumnHeader : Header
    {
        public bool AutomaticSortEnabled { get; set; }
    }

    public class RowHeader : Header
    {
    }
}

namespace SourceGrid.Cells.Models
{
    public interface IValueModel
    {
        object GetValue(CellContext cellContext);
        void SetValue(CellContext cellContext, object p_Value);
    }

    public interface IImage
    {
        System.Drawing.Image GetImage(CellContext cellContext);
    }

    public class Image : IImage
    {
        public System.Drawing.Image ImageValue { get; set; }

        public System.Drawing.Image GetImage(CellContext cellContext)
        {
            return ImageValue;
        }
    }

    public class NullValueModel : IValueModel
    {
        public static readonly NullValueModel Default = new NullValueModel();

        public object GetValue(CellContext cellContext)
        {
            return null;
        }

        public void SetValue(CellContext cellContext, object p_Value)
        { }
    }

    public class ModelContainer
    {
        private readonly List<object> _models = new List<object>();

        public void AddModel(object model)
        {
            _models.Add(model);
        }

        public object FindModel(Type type)
        {
            return _models.Find(type.IsInstanceOfType);
        }

        public IValueModel ValueModel
        {
            get { return (IValueModel)FindModel(typeof(IValueModel)); }
        }
    }
}

namespace SourceGrid.Cells.Views
{
    public class ViewBase
    {
        public ViewBase()
        { }

        public ViewBase(ViewBase source)
        {
            ElementsDrawMode = source.ElementsDrawMode;
            ImageAlignment = source.ImageAlignment;
            ImageStretch = source.ImageStretch;
        }

        public virtual object Clone()
        {
            return new ViewBase(this);
        }

        public DevAge.Drawing.ElementsDrawMode ElementsDrawMode { get; set; }
        public ContentAlignment ImageAlignment { get; set; } = ContentAlignment.MiddleLeft;
        public bool ImageStretch { get; set; }

        protected virtual IEnumerable<DevAge.Drawing.VisualElements.IVisualElement> GetElements()
        {
            yield break;
        }

        protected virtual void PrepareView(CellContext context)
        { }

        /// <summary>
        /// Reads the value first (a value model may set the image that PrepareView then takes), and
        /// draws the elements, then the value's text. In Align mode an element that does not
        /// stretch keeps its size at its anchor's alignment, and the text goes right of it when it
        /// is on the left; in Covering mode each element covers the cell.
        /// </summary>
        internal void Draw(CellContext context, DevAge.Drawing.GraphicsCache graphics, Rectangle area, TextFormatFlags textFormat)
        {
            string text = Convert.ToString(context.Value);
            PrepareView(context);
            Rectangle textArea = area;
            foreach (DevAge.Drawing.VisualElements.IVisualElement element in GetElements())
            {
                Rectangle place = area;
                var image = element as DevAge.Drawing.VisualElements.IImage;
                DevAge.Drawing.AnchorArea anchor = element.AnchorArea;
                if (ElementsDrawMode == DevAge.Drawing.ElementsDrawMode.Align && anchor != null && !anchor.Stretch && image != null && image.Value != null)
                {
                    place = Place(area, image.Value.Size, anchor.Alignment);
                    if (place.Left == area.Left)
                        textArea = Rectangle.FromLTRB(place.Right, area.Top, area.Right, area.Bottom);
                }
                element.Draw(graphics, place);
            }
            TextRenderer.DrawText(graphics.Graphics, text, context.Grid.Font, textArea, context.Grid.ForeColor, textFormat);
        }

        private static Rectangle Place(Rectangle area, Size size, ContentAlignment alignment)
        {
            int w = Math.Min(size.Width, area.Width), h = Math.Min(size.Height, area.Height), a = (int)alignment;
            // ContentAlignment has a bit for each of left, center, right in the top, middle and bottom rows.
            int x = (a & 0x111) != 0 ? area.Left : (a & 0x222) != 0 ? area.Left + (area.Width - w) / 2 : area.Right - w;
            int y = a < 0x10 ? area.Top : a < 0x100 ? area.Top + (area.Height - h) / 2 : area.Bottom - h;
            return new Rectangle(x, y, w, h);
        }
    }

    public class Button : ViewBase
    {
        public static readonly Button Default = new Button();
    }
}

namespace SourceGrid.Cells.Controllers
{
    public class ControllerBase
    {
        /// <summary>
        /// Called by the grid, before the change returns, after a cell's value changed.
        /// </summary>
        public virtual void OnValueChanged(CellContext sender, EventArgs e)
        { }
    }

    public class MouseSelection : ControllerBase
    {
        public MouseButtons MouseButtons { get; set; }
    }
}

namespace SourceGrid.Cells.Editors
{
    public class EditorBase
    {
        private readonly Type _valueType;

        public EditorBase(Type valueType)
        {
            _valueType = valueType;
        }

        /// <summary>
        /// False for text that does not convert to the value type, empty text included.
        /// </summary>
        internal bool TryParse(string text, out object value)
        {
            try
            {
                value = Convert.ChangeType(text, _valueType);
                return true;
            }
            catch (Exception)
            {
                value = null;
                return false;
            }
        }
    }
}

namespace SourceGrid.Cells.Data
{
    // FormMain.5.cs imports this namespace and uses nothing from it.
    internal static class Placeholder
    {
    }
}

namespace SourceGrid.Selection
{
    /// <summary>
    /// One row (or cell) at a time is selected; EnableMultiSelection and Border are stored only.
    /// A move is told in two SelectionChanged events: the old range removed, then the new added.
    /// </summary>
    public class SelectionBase
    {
        internal Position? Active;

        public bool EnableMultiSelection { get; set; }
        public Color BackColor { get; } = Color.FromArgb(50, SystemColors.Highlight);
        public Color FocusBackColor { get; set; } = Color.FromArgb(75, SystemColors.Highlight);
        public DevAge.Drawing.RectangleBorder Border { get; set; }
        public event EventHandler<RangeRegionChangedEventArgs> SelectionChanged;

        internal void Select(Position position)
        {
            if (Equals(Active, position))
                return;
            if (Active != null)
            {
                RangeRegion removed = GetSelectionRegion();
                Active = null;
                SelectionChanged?.Invoke(this, new RangeRegionChangedEventArgs(null, removed));
            }
            Active = position;
            SelectionChanged?.Invoke(this, new RangeRegionChangedEventArgs(GetSelectionRegion(), null));
        }

        public RangeRegion GetSelectionRegion()
        {
            var region = new RangeRegion();
            if (Active != null)
                region.Add(new Range(Active.Value));
            return region;
        }
    }
}
