/*
 * Keeps a static registry that pairs each ListView with a sorter. A column-header click is routed
 * through SortListView to that view's sorter, and a company change resets every registered sorter.
 * SimpleListViewSorter turns a header click into a single SortDescription on the column's bound
 * property, toggling direction when the same header is clicked again. Its SortIndicator remembers
 * the last column and direction. The adorner variant also draws a small triangle on that header
 * through SortAdorner, keeping at most one triangle on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using PackagerLogic;
using System.ComponentModel;
using SAPB1.Addon;

namespace SolutionPackagerWizard
{
    public class FormUtils
    {
        static FormUtils()
        {
            m_listViewSorters = new Dictionary<ListView, IListViewSorter>();
            // The static constructor runs this once, so every sorter registered later is also
            // reset on a company change.
            Global.CompanyChanged += new EventCompanyChanged(OnCompanyChanged);
        }
        static Dictionary<ListView, IListViewSorter> m_listViewSorters;
        /// <summary>
        /// Register other listview together with its sorter
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="sorter"></param>
        public static void RegisterListViewSorter(ListView listView, IListViewSorter sorter)
        {
            // Dictionary.Add throws ArgumentException if the same ListView is registered twice.
            m_listViewSorters.Add(listView, sorter);
        }
        /// <summary>
        /// Sort the listview data
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="e"></param>
        public static void SortListView(ListView listView, EventArgs e)
        {
            IListViewSorter sorter = null;
            // Clicks on list views that were never registered are ignored.
            if (m_listViewSorters.TryGetValue(listView, out sorter))
            {
                sorter.Sort(listView, e);
            }
        }

        public static void ClearListViewSort(ListView listView)
        {
            IListViewSorter sorter = null;
            if (m_listViewSorters.TryGetValue(listView, out sorter))
            {
                sorter.Init(listView);
            }
        }

        /// <summary>
        /// Returns every registered view to unsorted and removes its arrow.
        /// </summary>
        static private void OnCompanyChanged(object sender, string newCompany)
        {
            foreach (KeyValuePair<ListView, IListViewSorter> kvPair in m_listViewSorters)
            {
                ListView lv = kvPair.Key;
                IListViewSorter sorter = kvPair.Value;
                sorter.Init(lv);
            }
        }
    }

    /// <summary>
    /// A ListView's sorter: Init clears its sort, Sort orders it by the clicked column header.
    /// </summary>
    public interface IListViewSorter
    {
        void Init(ListView lv);
        void Sort(ListView lv, EventArgs e);
    }

    class SimpleListViewSorter : IListViewSorter
    {
        public SimpleListViewSorter()
            : this(true)
        { }

        private SortIndicator m_indicator = new SortIndicatorWithAdorner();

        public SimpleListViewSorter(bool hasAdorner)
        {
            // With hasAdorner false, only the last column and direction are tracked and no arrow
            // is drawn.
            m_indicator = hasAdorner ? new SortIndicatorWithAdorner() : new SortIndicator();
        }

        public virtual void Init(ListView lv)
        {
            //init listview sort
            m_indicator.Clear();
            // Emptying SortDescriptions returns the view to the underlying list's own order.
            lv.Items.SortDescriptions.Clear();
        }

        /// <summary>
        /// Sort list view 
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="e">the GridViewColumnHeaderClickedEventArgs from sender</param>
        public virtual void Sort(ListView lv, EventArgs e)
        {
            RoutedEventArgs ev = e as RoutedEventArgs;
            GridViewColumnHeader column = null;
            if (ev != null)
            {
                // Only clicks whose OriginalSource is a column header are handled; anything else
                // leaves the sort unchanged.
                column = ev.OriginalSource as GridViewColumnHeader;
            }

            if (column != null)
            {
                GridViewColumn gvc = column.Column;
                // Columns without a DisplayMemberBinding, such as template columns, have no
                // property path to sort on and are skipped.
                if (gvc == null || gvc.DisplayMemberBinding == null)
                    return;
                Binding b = gvc.DisplayMemberBinding as Binding;
                //if click on "CheckerBox Column", do nothing
                if (b != null && column.Role != GridViewColumnHeaderRole.Padding)
                {
                    // The binding path names the item property to sort by; for example, a column
                    // bound to Name sorts on Name.
                    string header = b.Path.Path;
                    ListSortDirection direction = ListSortDirection.Ascending;
                    // Clicking the same header again after an ascending sort gives descending, and
                    // any other click gives ascending. The indicator starts as Descending with no
                    // column, so repeated clicks on one header go Ascending, Descending,
                    // Ascending. Clicking a different header restarts at Ascending.
                    if (column == m_indicator.LastColumn && m_indicator.Direction == ListSortDirection.Ascending)
                    {
                        direction = ListSortDirection.Descending;
                    }
                    //do the sort
                    m_indicator.SetIndicator(column, direction);

                    SortDescriptionCollection sdc = lv.Items.SortDescriptions;
                    // Clearing before adding keeps the sort on one column at a time.
                    sdc.Clear();
                    sdc.Add(new SortDescription(header, direction));
                }
            }
        }
    }

    class SortIndicator
    {
        public GridViewColumnHeader LastColumn;
        public ListSortDirection Direction = ListSortDirection.Descending;

        public virtual void Clear()
        {
            LastColumn = null;
            Direction = ListSortDirection.Descending;
        }

        public virtual void SetIndicator(GridViewColumnHeader column, ListSortDirection direction)
        {
            LastColumn = column;
            Direction = direction;
        }
    }

    class SortIndicatorWithAdorner : SortIndicator
    {
        /// <summary>
        /// Holds the one arrow currently shown, or null when no column is marked.
        /// </summary>
        private SortAdorner m_sortAdorner = null;
        public override void Clear()
        {
            base.Clear();
            if (m_sortAdorner != null)
            {
                AdornerLayer.GetAdornerLayer(m_sortAdorner.AdornedElement).Remove(m_sortAdorner);
                m_sortAdorner = null;
            }
        }

        public override void SetIndicator(GridViewColumnHeader element, ListSortDirection direction)
        {
            base.SetIndicator(element, direction);
            if (m_sortAdorner != null)
            {
                // The previous arrow may sit on a different header, so it is removed from the
                // layer of its own adorned element.
                AdornerLayer.GetAdornerLayer(m_sortAdorner.AdornedElement).Remove(m_sortAdorner);
            }
            m_sortAdorner = new SortAdorner(element, direction);
            // This requires the header to sit under an adorner layer, since GetAdornerLayer
            // returns null when none is found.
            AdornerLayer.GetAdornerLayer(element).Add(m_sortAdorner);
        }
    }

    internal class SortAdorner : Adorner
    {
        /// <summary>
        /// Both triangles are 10 wide and 5 high; the descending one points down and the ascending
        /// one points up.
        /// </summary>
        private static readonly Geometry _DescGeometry = Geometry.Parse("M 0,0 L 10,0 L 5,5 Z");
        private static readonly Geometry _AscGeometry = Geometry.Parse("M 0,5 L 10,5 L 5,0 Z");

        public ListSortDirection Direction = ListSortDirection.Descending;

        public SortAdorner(UIElement element, ListSortDirection dir)
            : base(element)
        {
            Direction = dir;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            Size gridViewColumnHeaderSize = AdornedElement.RenderSize;
            //skip the padding part, we really do not like a padding row
            if (gridViewColumnHeaderSize.Width < 20)
            {
                return;
            }
            // Moves the origin so the triangle sits 15 px in from the right edge and is vertically
            // centred. For a 100 by 24 header, it is drawn from x 85 to 95 and from y 9.5 to 14.5.
            drawingContext.PushTransform(new TranslateTransform(AdornedElement.RenderSize.Width - 15, (AdornedElement.RenderSize.Height - 5) / 2));

            drawingContext.DrawGeometry(Brushes.Black, null, Direction == ListSortDirection.Ascending ? _AscGeometry : _DescGeometry);
            // Pop undoes the pushed transform so that later drawing in this context is not
            // shifted.
            drawingContext.Pop();
        }
    }
}
