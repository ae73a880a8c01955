// Stand-in for the SourceGrid library, written from the callers: the cells FormMain puts in its
// grid, and the models, views, controllers, editor and selection types that it and
// 006_SourceGrid's classes name.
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
    }

    /// <summary>
    /// A cell of a Grid that holds its own value. Its editor (none when null) takes the text typed
    /// into it.
    /// </summary>
    public class Cell : Virtual.CellVirtual
    {
        private object _value;
        internal Grid Grid;
        internal readonly List<ControllerBase> Controllers = new List<ControllerBase>();

        public Cell(object value, Type valueType)
        {
            _value = value;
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
        }

        public virtual object Clone()
        {
            return new ViewBase(this);
        }

        public DevAge.Drawing.ElementsDrawMode ElementsDrawMode { get; set; }
        public ContentAlignment ImageAlignment { get; } = ContentAlignment.MiddleLeft;
        public bool ImageStretch { get; }

        protected virtual IEnumerable<DevAge.Drawing.VisualElements.IVisualElement> GetElements()
        {
            yield break;
        }

        protected virtual void PrepareView(CellContext context)
        { }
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
    /// </summary>
    public class SelectionBase
    {
        internal Position? Active;

        public bool EnableMultiSelection { get; set; }
        public Color BackColor { get; } = Color.FromArgb(50, SystemColors.Highlight);
        public Color FocusBackColor { get; set; } = Color.FromArgb(75, SystemColors.Highlight);
        public DevAge.Drawing.RectangleBorder Border { get; set; }

        public RangeRegion GetSelectionRegion()
        {
            var region = new RangeRegion();
            if (Active != null)
                region.Add(new Range(Active.Value));
            return region;
        }
    }
}
