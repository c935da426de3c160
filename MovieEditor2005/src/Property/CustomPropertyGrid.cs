/*
 * Provides a property panel that wraps a PropertyGrid with a title label and reacts to plot view
 * events. A selection event builds a new CustomClassEx over the selected element's object or the
 * selected action and shows it. A value change made elsewhere to the shown object rebuilds it, and
 * a removal event for it clears the panel. The editing itself is done by CustomClassEx, which
 * Attch links to the data object.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005.Property
{
    /// <summary>
    /// 属性面板：显示一个物件、动作或剧情参数的属性表（按属性模板），修改经PlotDataManager提交
    /// </summary>
    public class CustomPropertyGrid : UserControl, IView
    {
        private PropertyGrid m_Grid = new PropertyGrid();
        private Label m_Title = new Label();
        private CustomClassEx m_Class;

        public CustomPropertyGrid()
        {
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.ToolbarVisible = false;
            m_Title.Dock = DockStyle.Top;
            // The Fill-docked grid is added first so that it is laid out last and takes the space
            // left below the top-docked title.
            Controls.Add(m_Grid);
            Controls.Add(m_Title);
        }

        public PropertyGrid Grid
        {
            get { return m_Grid; }
        }

        public CustomClassEx SelectedClass
        {
            get { return m_Class; }
        }

        /// <summary>
        /// Each call creates a new CustomClassEx, so a reference obtained earlier from
        /// SelectedClass no longer matches the grid. Read-only mode disables the whole grid.
        /// </summary>
        public void AttchPropertyGrid(KBaseClass baseClass, string title, bool bReadOnly)
        {
            m_Class = new CustomClassEx();
            m_Class.Attch(baseClass);
            m_Title.Text = title;
            m_Grid.Enabled = !bReadOnly;
            m_Grid.SelectedObject = m_Class;
        }

        public void Clear()
        {
            m_Class = null;
            m_Title.Text = string.Empty;
            m_Grid.SelectedObject = null;
        }

        public void UpdateView(object sender, PlotEventArg e)
        {
            switch (e.EventId)
            {
                case ViewEventId.ElementsSelected:
                    List<uint> listSelect = ((ElementsSelectedParam)e.Param1).listSelectElements;
                    // Only the first selected element is shown; an empty selection or an unknown
                    // ID leaves the panel as it was.
                    KElement element = listSelect.Count > 0 ? PlotDataManager.Instance.PlotData.GetElement(listSelect[0]) : null;
                    if (element != null)
                        AttchPropertyGrid(element.MovieObject, element.MovieObject.Text, false);
                    return;
                case ViewEventId.ActionSelected:
                    KAction action = e.Param1 as KAction;
                    if (action != null)
                        AttchPropertyGrid(action, action.Text, false);
                    return;
            }
            // The remaining events only matter when an object is shown.
            if (m_Class == null || m_Class.BaseClass == null)
                return;
            switch (e.EventId)
            {
                case ViewEventId.ValueChanged:
                    // Skips rebuilding when the change came from this panel's own class.
                    // Rebuilding keeps the title and the read-only state, read back from
                    // m_Grid.Enabled.
                    if (sender != m_Class && e.Param1 == m_Class.BaseClass)
                        AttchPropertyGrid(m_Class.BaseClass, m_Title.Text, !m_Grid.Enabled);
                    break;
                case ViewEventId.ObjectRemoved:
                    // For ObjectRemoved, Param1 is cast to KElement and its object is compared by
                    // reference with the shown one.
                    if (((KElement)e.Param1).MovieObject == m_Class.BaseClass)
                        Clear();
                    break;
                case ViewEventId.ActionRemoved:
                    if (e.Param1 == m_Class.BaseClass)
                        Clear();
                    break;
            }
        }
    }
}
