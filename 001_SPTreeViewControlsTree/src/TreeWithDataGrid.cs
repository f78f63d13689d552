// The tree control with grid columns that the wizard's UDF, query and dashboard pages place in their XAML.
// A ListView with a GridView whose rows are the visible nodes of an ITreeModel: column 0 is the node's
// check box (Enabled, Selected), column 1 its expander and Catergory, further columns come from
// BuildColumn/AddColumn and bind to the node's own properties.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using SPTreeView.Controls.Tree;

namespace SPTreeView.Controls
{
    public class TreeWithDataGrid : UserControl
    {
        /// <summary>
        /// Column order matters: index 0 is the check box and index 1 the expander, both added by
        /// the constructor, and later columns follow in AddColumn order. setColumnsTitle and
        /// setColumnWidth address columns by this position.
        /// </summary>
        private readonly GridView m_gridView = new GridView();
        /// <summary>
        /// The visible rows as a flat list in display order. Rows of an expanded node's subtree sit
        /// directly after it with a greater Level, and Collapse depends on that order.
        /// </summary>
        private readonly ObservableCollection<TreeRow> m_rows = new ObservableCollection<TreeRow>();
        private ITreeModel m_model;

        public TreeWithDataGrid()
        {
            m_gridView.Columns.Add(BuildColumn(string.Empty, new string[] { "Enabled", "Selected" }, 30, new Thickness(5, 0, 5, 0), typeof(CheckBox)));
            m_gridView.Columns.Add(BuildExpanderColumn());
            ListView listView = new ListView();
            listView.View = m_gridView;
            listView.ItemsSource = m_rows;
            Content = listView;
        }

        /// <summary>
        /// Rebuilds the list from the top level only, so every row starts collapsed. A null model
        /// leaves the list empty.
        /// </summary>
        public void SetModel(ITreeModel model)
        {
            m_model = model;
            m_rows.Clear();
            if (model != null)
            {
                AddRows(null, 0, 0, false);
            }
        }

        public ITreeModel GetModel()
        {
            return m_model;
        }

        /// <summary>
        /// Titles are matched to columns by position. Extra titles are ignored and columns without
        /// a title keep their header; for example, three titles on two columns set only the first
        /// two.
        /// </summary>
        public void setColumnsTitle(List<string> titles)
        {
            for (int i = 0; i < titles.Count && i < m_gridView.Columns.Count; i++)
            {
                m_gridView.Columns[i].Header = titles[i];
            }
        }

        /// <summary>
        /// The index must name an existing column, or the collection's indexer throws.
        /// </summary>
        public void setColumnWidth(int index, double width)
        {
            m_gridView.Columns[index].Width = width;
        }

        public void AddColumn(GridViewColumn column)
        {
            m_gridView.Columns.Add(column);
        }

        /// <summary>
        /// Shows every node (true) or only the top level (false).
        /// </summary>
        public void expandAll(bool expand)
        {
            // Rows are rebuilt as new TreeRow objects, so expansion the user made by hand is lost
            // either way.
            m_rows.Clear();
            if (m_model != null)
            {
                AddRows(null, 0, 0, expand);
            }
        }

        /// <summary>
        /// A column whose cell is an element of cellType: a TextBlock shows bindingPaths[0]; a CheckBox
        /// takes IsEnabled from bindingPaths[0] and IsChecked from the last path.
        /// </summary>
        public GridViewColumn BuildColumn(string name, string[] bindingPaths, double width, Thickness margin, Type cellType)
        {
            FrameworkElementFactory factory = new FrameworkElementFactory(cellType);
            factory.SetValue(FrameworkElement.MarginProperty, margin);
            // CheckBox derives from ToggleButton, so the check-box column takes this branch.
            if (typeof(ToggleButton).IsAssignableFrom(cellType))
            {
                // With a single path only IsChecked is bound, and the box stays enabled.
                if (bindingPaths.Length > 1)
                {
                    factory.SetBinding(UIElement.IsEnabledProperty, new Binding("Node." + bindingPaths[0]));
                }
                // PropertyChanged pushes each tick to the node at once, without waiting for focus
                // to leave the box.
                factory.SetBinding(ToggleButton.IsCheckedProperty,
                    new Binding("Node." + bindingPaths[bindingPaths.Length - 1]) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            }
            else
            {
                // Binding paths are relative to the cell's TreeRow, which is why every path starts
                // with "Node.".
                factory.SetBinding(TextBlock.TextProperty, new Binding("Node." + bindingPaths[0]));
            }

            GridViewColumn column = new GridViewColumn();
            column.Header = name;
            column.Width = width;
            column.CellTemplate = new DataTemplate { VisualTree = factory };
            return column;
        }

        private GridViewColumn BuildExpanderColumn()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            // Indents by depth, for example a Level 2 row gets a left margin of 32.
            panel.SetBinding(FrameworkElement.MarginProperty, new Binding("Indent"));

            FrameworkElementFactory expander = new FrameworkElementFactory(typeof(ToggleButton));
            expander.SetValue(FrameworkElement.WidthProperty, 16.0);
            expander.SetBinding(UIElement.VisibilityProperty, new Binding("ExpanderVisibility"));
            expander.SetBinding(ContentControl.ContentProperty, new Binding("ExpanderGlyph"));
            // Two-way, so clicking the toggle sets TreeRow.IsExpanded, which inserts or removes
            // the rows below.
            expander.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsExpanded") { Mode = BindingMode.TwoWay });
            panel.AppendChild(expander);

            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetValue(FrameworkElement.MarginProperty, new Thickness(5, 0, 0, 0));
            text.SetBinding(TextBlock.TextProperty, new Binding("Node.Catergory"));
            panel.AppendChild(text);

            GridViewColumn column = new GridViewColumn();
            column.Width = 200;
            column.CellTemplate = new DataTemplate { VisualTree = panel };
            return column;
        }

        /// <summary>
        /// Inserts the children of parent at index; with expand, their descendants follow each of them.
        /// Returns the index after the last inserted row.
        /// </summary>
        private int AddRows(object parent, int level, int index, bool expand)
        {
            // A null parent stands for the root, whose children are the top level. A childless
            // node adds nothing and returns index unchanged.
            if (parent != null && !m_model.HasChildren(parent))
            {
                return index;
            }
            foreach (object node in m_model.GetChildren(parent))
            {
                TreeRow row = new TreeRow(this, node, level, m_model.HasChildren(node));
                // The running index keeps siblings in order, and the returned index places the
                // next sibling after the whole subtree. With top-level A (children a1, a2) and B
                // expanded: A goes to 0, a1 to 1, a2 to 2, the recursion returns 3, and B goes to
                // 3.
                m_rows.Insert(index++, row);
                if (expand && row.HasChildren)
                {
                    // SetExpanded instead of IsExpanded, because the setter would call Expand and
                    // insert the children a second time.
                    row.SetExpanded(true);
                    index = AddRows(node, level + 1, index, true);
                }
            }
            return index;
        }

        private void Expand(TreeRow row)
        {
            // Inserts only the direct children, collapsed, directly after the row; deeper levels
            // stay hidden until expanded again.
            AddRows(row.Node, row.Level + 1, m_rows.IndexOf(row) + 1, false);
        }

        private void Collapse(TreeRow row)
        {
            int index = m_rows.IndexOf(row) + 1;
            // Removes every following row that is deeper than this one and stops at the next row
            // of equal or lesser depth. Because RemoveAt shifts the rest up, index stays fixed;
            // for Level-0 rows at 0 and 3 with Level-1 rows at 1 and 2, collapsing row 0 removes
            // two rows at index 1.
            while (index < m_rows.Count && m_rows[index].Level > row.Level)
            {
                m_rows.RemoveAt(index);
            }
        }

        /// <summary>
        /// One visible line of the tree: the model's node with its depth and expansion state.
        /// </summary>
        public class TreeRow : INotifyPropertyChanged
        {
            /// <summary>
            /// The owning tree, which Expand and Collapse act on when IsExpanded changes.
            /// </summary>
            private readonly TreeWithDataGrid m_tree;
            private bool m_isExpanded;

            public event PropertyChangedEventHandler PropertyChanged;

            internal TreeRow(TreeWithDataGrid tree, object node, int level, bool hasChildren)
            {
                m_tree = tree;
                Node = node;
                Level = level;
                HasChildren = hasChildren;
            }

            public object Node { get; private set; }
            public int Level { get; private set; }
            public bool HasChildren { get; private set; }
            public Thickness Indent { get { return new Thickness(Level * 16, 0, 0, 0); } }
            /// <summary>
            /// Hidden rather than Collapsed, so leaf rows keep the expander's space and their text
            /// lines up with their siblings.
            /// </summary>
            public Visibility ExpanderVisibility { get { return HasChildren ? Visibility.Visible : Visibility.Hidden; } }
            public string ExpanderGlyph { get { return m_isExpanded ? "-" : "+"; } }

            public bool IsExpanded
            {
                get { return m_isExpanded; }
                set
                {
                    // Without this guard, setting the same value again would insert the children
                    // twice or collapse an already collapsed row.
                    if (value == m_isExpanded) return;
                    SetExpanded(value);
                    if (value) m_tree.Expand(this); else m_tree.Collapse(this);
                }
            }

            internal void SetExpanded(bool value)
            {
                m_isExpanded = value;
                // ExpanderGlyph is derived from m_isExpanded, so both property names are raised.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsExpanded"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ExpanderGlyph"));
                }
            }
        }
    }
}
