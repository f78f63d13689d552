// Stand-in for the VB6 compatibility library (Microsoft.VisualBasic.Compatibility.VB6): control
// arrays, which give controls an index and raise one event for all of them (the sender is the
// control), and the base of DTW's own grid array.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.Compatibility.VB6
{
    public abstract class BaseControlArray<T> : Component, ISupportInitialize where T : Control
    {
        private readonly SortedDictionary<short, T> m_controls = new SortedDictionary<short, T>();

        protected BaseControlArray()
        {
        }

        protected BaseControlArray(IContainer Container)
        {
            Container.Add(this);
        }

        public event EventHandler Click;

        public T this[short Index]
        {
            get { return m_controls[Index]; }
        }

        public void SetIndex(T o, short Index)
        {
            m_controls[Index] = o;
            o.Click += (sender, e) => Click?.Invoke(sender, e);
            Hook(o);
        }

        public short GetIndex(T o)
        {
            foreach (KeyValuePair<short, T> pair in m_controls)
            {
                if (pair.Value == o)
                {
                    return pair.Key;
                }
            }
            return -1;
        }

        /// <summary>
        /// The highest index in use, -1 when there is none.
        /// </summary>
        public short UBound()
        {
            short last = -1;
            foreach (short index in m_controls.Keys)
            {
                last = index;
            }
            return last;
        }

        protected virtual void Hook(T o)
        {
        }

        /// <summary>
        /// Empty in this stub, unlike the library, where initialization is tracked and the
        /// controls' events are hooked once it ends; here SetIndex hooks each control's events as
        /// soon as it is added.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class ButtonArray : BaseControlArray<Button>
    {
        public ButtonArray(IContainer Container) : base(Container) { }
    }

    public class LabelArray : BaseControlArray<Label>
    {
        public LabelArray(IContainer Container) : base(Container) { }
    }

    public class PanelArray : BaseControlArray<Panel>
    {
        public PanelArray(IContainer Container) : base(Container) { }
    }

    public class PictureBoxArray : BaseControlArray<PictureBox>
    {
        public PictureBoxArray(IContainer Container) : base(Container) { }
    }

    public class TextBoxArray : BaseControlArray<TextBox>
    {
        public TextBoxArray(IContainer Container) : base(Container) { }
    }

    public class ComboBoxArray : BaseControlArray<ComboBox>
    {
        public ComboBoxArray(IContainer Container) : base(Container) { }

        public event EventHandler DropDown;

        public event EventHandler SelectedIndexChanged;

        protected override void Hook(ComboBox o)
        {
            o.DropDown += (sender, e) => DropDown?.Invoke(sender, e);
            o.SelectedIndexChanged += (sender, e) => SelectedIndexChanged?.Invoke(sender, e);
        }
    }

    /// <summary>
    /// Base of arrays of ActiveX controls: the derived class names the control type it extends.
    /// </summary>
    public abstract class BaseOcxArray : Component, ISupportInitialize
    {
        protected BaseOcxArray()
        {
        }

        protected BaseOcxArray(IContainer Container)
        {
            Container.Add(this);
        }

        protected abstract Type GetControlInstanceType();

        protected bool BaseCanExtend(object target)
        {
            return GetControlInstanceType().IsInstanceOfType(target);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
