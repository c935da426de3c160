// Replacement for the DevComponents DotNetBar library: TabControl with a header strip, its panels and tab items.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Carries no data in this stub, unlike DotNetBar, whose arguments give the old and the new
    /// tab.
    /// </summary>
    public class TabStripTabChangedEventArgs : EventArgs
    {
    }

    public class TabStrip : Control
    {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
    }

    public class TabItem : BaseItem
    {
        Control m_AttachedControl;

        public TabItem() { }
        public TabItem(IContainer container) { container.Add(this); }

        internal TabControl Owner { get; set; }

        public Control AttachedControl
        {
            get { return m_AttachedControl; }
            set { m_AttachedControl = value; Refresh(); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Refresh(); }
        }

        public new bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; Refresh(); }
        }

        void Refresh()
        {
            if (Owner != null)
                Owner.RefreshTabs();
        }
    }

    public class TabsCollection : CollectionBase
    {
        readonly TabControl m_Owner;

        internal TabsCollection(TabControl owner) { m_Owner = owner; }

        public TabItem this[int index] { get { return (TabItem)List[index]; } }

        public int Add(TabItem tab) { return List.Add(tab); }
        public void Remove(TabItem tab) { List.Remove(tab); }
        public int IndexOf(TabItem tab) { return List.IndexOf(tab); }

        protected override void OnInsertComplete(int index, object value)
        {
            ((TabItem)value).Owner = m_Owner;
            m_Owner.RefreshTabs();
        }

        protected override void OnRemoveComplete(int index, object value) { m_Owner.RefreshTabs(); }
        protected override void OnClearComplete() { m_Owner.RefreshTabs(); }
    }

    public class TabControlPanel : PanelEx
    {
        public TabItem TabItem { get; set; }
    }

    /// <summary>
    /// One header button per visible TabItem; only the selected tab's AttachedControl is shown.
    /// SelectedTabChanged is raised when the selection changes after initialisation.
    /// </summary>
    public class TabControl : Control, ISupportInitialize
    {
        readonly ToolStrip m_Header = new ToolStrip();
        readonly TabsCollection m_Tabs;
        int m_SelectedIndex = -1;
        bool m_Initializing;

        public TabControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            m_Tabs = new TabsCollection(this);
            m_Header.Dock = DockStyle.Top;
            m_Header.GripStyle = ToolStripGripStyle.Hidden;
            Controls.Add(m_Header);
        }

        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;

        public TabsCollection Tabs { get { return m_Tabs; } }
        /// <summary>
        /// ColorScheme and the settings below are only stored in this stub: the header is a plain
        /// ToolStrip of buttons and tabs cannot be dragged into a new order. DotNetBar draws its
        /// tab strip from these settings and lets tabs be dragged when CanReorderTabs is set.
        /// </summary>
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        public bool CanReorderTabs { get; set; }
        public eTabCloseButtonPosition CloseButtonPosition { get; set; }
        public Font SelectedTabFont { get; set; }
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }

        public int SelectedTabIndex
        {
            get { return m_SelectedIndex; }
            set { Select(value, !m_Initializing); }
        }

        public TabItem SelectedTab
        {
            get { return m_SelectedIndex >= 0 && m_SelectedIndex < m_Tabs.Count ? m_Tabs[m_SelectedIndex] : null; }
            set { Select(m_Tabs.IndexOf(value), true); }
        }

        public void BeginInit() { m_Initializing = true; }

        public void EndInit()
        {
            m_Initializing = false;
            RefreshTabs();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The header docks before the panels that fill the rest.
            m_Header.SendToBack();
            RefreshTabs();
        }

        void Select(int index, bool raise)
        {
            TabItem oldTab = SelectedTab;
            m_SelectedIndex = index;
            RefreshTabs();
            TabItem newTab = SelectedTab;
            if (raise && newTab != oldTab && SelectedTabChanged != null)
                SelectedTabChanged(this, new TabStripTabChangedEventArgs());
        }

        internal void RefreshTabs()
        {
            if (m_Initializing)
                return;
            // A hidden selected tab gives way to the first visible one.
            if (m_SelectedIndex >= m_Tabs.Count || (m_SelectedIndex >= 0 && !m_Tabs[m_SelectedIndex].Visible) || m_SelectedIndex < 0)
            {
                m_SelectedIndex = -1;
                for (int i = 0; i < m_Tabs.Count; i++)
                    if (m_Tabs[i].Visible)
                    {
                        m_SelectedIndex = i;
                        break;
                    }
            }
            m_Header.Items.Clear();
            for (int i = 0; i < m_Tabs.Count; i++)
            {
                TabItem tab = m_Tabs[i];
                int index = i;
                ToolStripButton button = new ToolStripButton(tab.Text);
                button.Visible = tab.Visible;
                button.AutoToolTip = false;
                button.Checked = i == m_SelectedIndex;
                button.Click += delegate { SelectedTabIndex = index; };
                m_Header.Items.Add(button);
                if (tab.AttachedControl != null)
                    tab.AttachedControl.Visible = i == m_SelectedIndex;
            }
        }
    }
}
