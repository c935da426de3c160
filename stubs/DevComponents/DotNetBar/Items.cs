// Replacement for the DevComponents DotNetBar library: bar and menu items, shown through ToolStrip items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public interface ICommandSource
    {
        Command Command { get; set; }
        object CommandParameter { get; set; }
    }

    /// <summary>One command shared by many items; Executed gets the clicked item as sender.</summary>
    public class Command : Component
    {
        public event EventHandler Executed;

        public void Execute(ICommandSource source)
        {
            if (Executed != null)
                Executed(source, EventArgs.Empty);
        }
    }

    public class PopupOpenEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// The library's manager also owns and lays out bars and their items; here it only declares the
    /// PopupOpen delegate type.
    /// </summary>
    public class DotNetBarManager : Component
    {
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);
    }

    public class CheckBoxChangeEventArgs : EventArgs
    {
    }

    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);

    /// <summary>Item list of a bar, a menu item or a container; the owner rebuilds its view on change.</summary>
    public class SubItemsCollection : CollectionBase
    {
        internal event EventHandler Changed;

        public BaseItem this[int index] { get { return (BaseItem)List[index]; } }

        public BaseItem this[string name]
        {
            get
            {
                foreach (BaseItem item in List)
                    if (item.Name == name)
                        return item;
                return null;
            }
        }

        public int Add(BaseItem item) { return List.Add(item); }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
                InnerList.Add(item);
            OnChanged();
        }

        public void Insert(int index, BaseItem item) { List.Insert(index, item); }
        public void Remove(BaseItem item) { List.Remove(item); }
        public bool Contains(BaseItem item) { return List.Contains(item); }
        public int IndexOf(BaseItem item) { return List.IndexOf(item); }

        protected override void OnInsertComplete(int index, object value) { OnChanged(); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
        protected override void OnClearComplete() { OnChanged(); }

        void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Base of all items. An item is shown through the ToolStrip items it creates (one per bar or
    /// menu it is in); property changes are handed on to them.
    /// </summary>
    public class BaseItem : Component, ICommandSource
    {
        string m_Text = "";
        bool m_Enabled = true;
        bool m_Visible = true;
        string m_Tooltip = "";
        protected readonly List<ToolStripItem> m_Views = new List<ToolStripItem>();

        public BaseItem()
        {
            SubItems = new SubItemsCollection();
        }

        public event EventHandler Click;

        public string Name { get; set; }
        public SubItemsCollection SubItems { get; private set; }
        public Command Command { get; set; }
        public object CommandParameter { get; set; }
        public bool BeginGroup { get; set; }
        public bool GlobalItem { get; set; }
        public bool Stretch { get; set; }
        public Size Size { get; set; }
        public int Width { get; set; }
        public AccessibleRole AccessibleRole { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }

        public virtual string Text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; UpdateViews(); }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; UpdateViews(); }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; UpdateViews(); }
        }

        public string Tooltip
        {
            get { return m_Tooltip; }
            set { m_Tooltip = value ?? ""; UpdateViews(); }
        }

        /// <summary>A click on a view: Click, then the shared Command with this item as sender.</summary>
        public void RaiseClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
            if (Command != null)
                Command.Execute(this);
        }

        /// <summary>Adds the ToolStrip items that show this item to a bar (inMenu false) or a drop-down.</summary>
        internal virtual void AddViews(ToolStripItemCollection target, bool inMenu, ImageList images)
        {
            ToolStripItem view = CreateView(inMenu, images);
            if (view == null)
                return;
            if (BeginGroup && target.Count > 0)
                target.Add(new ToolStripSeparator());
            // Mono's ToolStripControlHost disposes its control from the finalizer thread, which
            // crashes; hosts are disposed with their strip instead.
            if (view is ToolStripControlHost)
                GC.SuppressFinalize(view);
            view.Tag = this;
            m_Views.Add(view);
            UpdateView(view);
            target.Add(view);
        }

        protected virtual ToolStripItem CreateView(bool inMenu, ImageList images)
        {
            ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            view.Click += delegate { RaiseClick(); };
            return view;
        }

        protected virtual void UpdateViews()
        {
            foreach (ToolStripItem view in m_Views)
                UpdateView(view);
        }

        /// <summary>Hides the views while a containing group is hidden.</summary>
        internal void HideViews(bool hidden)
        {
            foreach (ToolStripItem view in m_Views)
                view.Visible = m_Visible && !hidden;
        }

        protected virtual void UpdateView(ToolStripItem view)
        {
            if (!(view is ToolStripControlHost))
                view.Text = m_Text;
            view.Enabled = m_Enabled;
            view.Visible = m_Visible;
            view.AutoToolTip = false;
            view.ToolTipText = m_Tooltip;
        }

        /// <summary>A hosted control is as wide as its MinimumSize in a Mono ToolStrip.</summary>
        protected static void SetMinimumWidth(Control control, int width)
        {
            control.MinimumSize = new Size(width, 0);
            control.Width = width;
        }

        /// <summary>Takes the views out of a strip that is rebuilt or dropped (hosted controls stay alive for the next view).</summary>
        internal static void ReleaseViews(ToolStripItemCollection views)
        {
            foreach (ToolStripItem view in views)
            {
                BaseItem item = view.Tag as BaseItem;
                if (item != null)
                    item.m_Views.Remove(view);
                ToolStripDropDownItem drop = view as ToolStripDropDownItem;
                if (drop != null)
                    ReleaseViews(drop.DropDownItems);
            }
            views.Clear();
        }

        internal static void BuildViews(SubItemsCollection items, ToolStripItemCollection target, bool inMenu, ImageList images)
        {
            foreach (BaseItem item in items)
                item.AddViews(target, inMenu, images);
        }
    }

    public class ImageItem : BaseItem
    {
    }

    /// <summary>An item whose SubItems open as a drop-down or a context menu.</summary>
    public class PopupItem : ImageItem
    {
        ContextMenuStrip m_Popup;

        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;
        public event EventHandler PopupClose;

        /// <summary>The drop-down shown now, or null.</summary>
        public Control PopupControl { get; protected set; }

        /// <summary>Raises PopupOpen, then shows the SubItems as a context menu at the screen point.</summary>
        public void PopupMenu(Point screenPoint)
        {
            if (!RaisePopupOpen())
                return;
            if (m_Popup != null)
            {
                ReleaseViews(m_Popup.Items);
                m_Popup.Dispose();
            }
            m_Popup = new ContextMenuStrip();
            BuildViews(SubItems, m_Popup.Items, true, null);
            m_Popup.Closed += delegate { PopupControl = null; RaisePopupClose(); };
            PopupControl = m_Popup;
            m_Popup.Show(screenPoint);
        }

        public void Focus()
        {
            foreach (ToolStripItem view in m_Views)
                view.Select();
        }

        internal bool RaisePopupOpen()
        {
            PopupOpenEventArgs e = new PopupOpenEventArgs();
            if (PopupOpen != null)
                PopupOpen(this, e);
            return !e.Cancel;
        }

        internal void RaisePopupClose()
        {
            if (PopupClose != null)
                PopupClose(this, EventArgs.Empty);
        }
    }

    public class ButtonItem : PopupItem
    {
        bool m_Checked;
        Image m_Image;
        int m_ImageIndex = -1;
        ImageList m_Images;

        public bool AutoExpandOnClick { get; set; }
        public eButtonColor ColorTable { get; set; }
        /// <summary>
        /// Stored only, like the image padding and PulseSpeed. Nothing here sizes the image by it,
        /// whereas the library draws the item's image at this fixed size.
        /// </summary>
        public Size ImageFixedSize { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public int PulseSpeed { get; set; }

        /// <summary>Set by code only; a click does not toggle it.</summary>
        public bool Checked
        {
            get { return m_Checked; }
            set { m_Checked = value; UpdateViews(); }
        }

        public Image Image
        {
            get { return m_Image; }
            set { m_Image = value; UpdateViews(); }
        }

        public int ImageIndex
        {
            get { return m_ImageIndex; }
            set { m_ImageIndex = value; UpdateViews(); }
        }

        protected override ToolStripItem CreateView(bool inMenu, ImageList images)
        {
            m_Images = images;
            ToolStripItem view;
            if (SubItems.Count == 0)
                return base.CreateView(inMenu, images);
            ToolStripDropDownItem drop;
            if (inMenu)
                drop = new ToolStripMenuItem();
            else
            {
                ToolStripSplitButton split = new ToolStripSplitButton();
                split.ButtonClick += delegate { RaiseClick(); };
                drop = split;
            }
            view = drop;
            drop.DropDownOpening += delegate
            {
                RaisePopupOpen();
                ReleaseViews(drop.DropDownItems);
                BuildViews(SubItems, drop.DropDownItems, true, images);
                PopupControl = drop.DropDown;
            };
            drop.DropDownClosed += delegate { PopupControl = null; RaisePopupClose(); };
            // An item with sub-items needs one entry for the drop-down arrow to appear.
            drop.DropDownItems.Add(new ToolStripSeparator());
            return view;
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            ToolStripMenuItem menuItem = view as ToolStripMenuItem;
            if (menuItem != null)
                menuItem.Checked = m_Checked;
            ToolStripButton button = view as ToolStripButton;
            if (button != null)
                button.Checked = m_Checked;
            Image image = m_Image;
            if (image == null && m_Images != null && m_ImageIndex >= 0 && m_ImageIndex < m_Images.Images.Count)
                image = m_Images.Images[m_ImageIndex];
            view.Image = image;
        }
    }

    public class LabelItem : BaseItem
    {
        Color m_ForeColor = SystemColors.ControlText;

        public Color SingleLineColor { get; set; }

        public Color ForeColor
        {
            get { return m_ForeColor; }
            set { m_ForeColor = value; UpdateViews(); }
        }

        protected override ToolStripItem CreateView(bool inMenu, ImageList images)
        {
            return new ToolStripLabel();
        }

        protected override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            view.ForeColor = m_ForeColor;
        }
    }

    /// <summary>A check box item; CheckedChanged is raised after the state changed.</summary>
    public class CheckBoxItem : BaseItem
    {
        readonly CheckBox m_CheckBox = new CheckBox();

        public CheckBoxItem()
        {
            m_CheckBox.AutoSize = true;
            m_CheckBox.CheckedChanged += delegate
            {
                if (CheckedChanged != null)
                    CheckedChanged(this, new CheckBoxChangeEventArgs());
            };
            m_CheckBox.Click += delegate { RaiseClick(); };
        }

        public event CheckBoxChangeEventHandler CheckedChanged;

        /// <summary>
        /// Stored only: the item is always shown as a check box, while the library's RadioButton
        /// style shows it as a radio button.
        /// </summary>
        public eCheckBoxStyle CheckBoxStyle { get; set; }

        public bool Checked
        {
            get { return m_CheckBox.Checked; }
            set { m_CheckBox.Checked = value; }
        }

        public CheckState CheckState
        {
            get { return m_CheckBox.CheckState; }
            set { m_CheckBox.CheckState = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; m_CheckBox.Text = base.Text; }
        }

        protected override ToolStripItem CreateView(bool inMenu, ImageList images)
        {
            return new ToolStripControlHost(m_CheckBox);
        }
    }

    /// <summary>A text box item; InputTextChanged follows every change of TextBox.Text.</summary>
    public class TextBoxItem : ImageItem
    {
        public delegate void TextChangedEventHandler(object sender);

        readonly ToolStripTextBox m_Host = new ToolStripTextBox();
        readonly TextBox m_TextBox;

        public TextBoxItem()
        {
            m_TextBox = m_Host.TextBox;
            TextBoxWidth = 70;
            m_TextBox.TextChanged += delegate
            {
                if (InputTextChanged != null)
                    InputTextChanged(this);
            };
            m_TextBox.LostFocus += delegate
            {
                if (LostFocus != null)
                    LostFocus(this, EventArgs.Empty);
            };
        }

        public event TextChangedEventHandler InputTextChanged;
        public event EventHandler LostFocus;

        public TextBox TextBox { get { return m_TextBox; } }
        public string Caption { get; set; }
        public Color WatermarkColor { get; set; }

        public string ControlText
        {
            get { return m_TextBox.Text; }
            set { m_TextBox.Text = value; }
        }

        public int TextBoxWidth
        {
            get { return m_Host.Width; }
            set { SetMinimumWidth(m_TextBox, value); }
        }

        protected override ToolStripItem CreateView(bool inMenu, ImageList images)
        {
            return m_Host;
        }
    }

    public class ComboBoxItem : ImageItem
    {
        readonly ToolStripComboBox m_Host = new ToolStripComboBox();
        readonly ComboBox m_ComboBox;

        public ComboBoxItem()
        {
            m_ComboBox = m_Host.ComboBox;
            SetMinimumWidth(m_ComboBox, 100);
            m_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            m_ComboBox.SelectedIndexChanged += delegate
            {
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
            };
        }

        public event EventHandler SelectedIndexChanged;

        public ComboBox.ObjectCollection Items { get { return m_ComboBox.Items; } }

        public object SelectedItem
        {
            get { return m_ComboBox.SelectedItem; }
            set { m_ComboBox.SelectedItem = value; }
        }

        public int SelectedIndex
        {
            get { return m_ComboBox.SelectedIndex; }
            set { m_ComboBox.SelectedIndex = value; }
        }

        public int DropDownHeight
        {
            get { return m_ComboBox.DropDownHeight; }
            set { m_ComboBox.DropDownHeight = value; }
        }

        public int ItemHeight
        {
            get { return m_ComboBox.ItemHeight; }
            set { m_ComboBox.ItemHeight = value; }
        }

        protected override ToolStripItem CreateView(bool inMenu, ImageList images)
        {
            return m_Host;
        }
    }

    /// <summary>A slider item; Value is kept inside [Minimum, Maximum].</summary>
    public class SliderItem : BaseItem
    {
        readonly TrackBar m_TrackBar = new TrackBar();

        public SliderItem()
        {
            m_TrackBar.AutoSize = false;
            m_TrackBar.Height = 22;
            m_TrackBar.TickStyle = TickStyle.None;
            m_TrackBar.ValueChanged += delegate
            {
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            };
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// LabelWidth and TextColor are stored only. The view shows the track bar alone, with no
        /// label for Text, whereas the library draws Text in a label of this width beside the
        /// slider.
        /// </summary>
        public int LabelWidth { get; set; }
        public Color TextColor { get; set; }

        public int Minimum
        {
            get { return m_TrackBar.Minimum; }
            set { m_TrackBar.Minimum = value; }
        }

        public int Maximum
        {
            get { return m_TrackBar.Maximum; }
            set { m_TrackBar.Maximum = value; }
        }

        public int Value
        {
            get { return m_TrackBar.Value; }
            set { m_TrackBar.Value = Math.Max(m_TrackBar.Minimum, Math.Min(m_TrackBar.Maximum, value)); }
        }

        public int Step
        {
            get { return m_TrackBar.SmallChange; }
            set { m_TrackBar.SmallChange = value; }
        }

        protected override ToolStripItem CreateView(bool inMenu, ImageList images)
        {
            SetMinimumWidth(m_TrackBar, Width > 0 ? Width : 100);
            return new ToolStripControlHost(m_TrackBar);
        }
    }

    /// <summary>Shows any control inside a bar or a drop-down.</summary>
    public class ControlContainerItem : ImageItem
    {
        public Control Control { get; set; }
        public bool AllowItemResize { get; set; }

        protected override ToolStripItem CreateView(bool inMenu, ImageList images)
        {
            if (Control == null)
                return null;
            SetMinimumWidth(Control, Control.Width);
            return new ToolStripControlHost(Control);
        }
    }

    /// <summary>A group of items shown in line; hiding the group hides all of them.</summary>
    public class ItemContainer : ImageItem
    {
        /// <summary>
        /// MinimumSize and both alignments are stored only. The sub-items are added straight into
        /// the parent strip, not laid out by the container as the library does.
        /// </summary>
        public Size MinimumSize { get; set; }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }

        internal override void AddViews(ToolStripItemCollection target, bool inMenu, ImageList images)
        {
            BuildViews(SubItems, target, inMenu, images);
            ShowChildren();
        }

        protected override void UpdateViews()
        {
            ShowChildren();
        }

        void ShowChildren()
        {
            foreach (BaseItem item in SubItems)
                item.HideViews(!Visible);
        }
    }

    public class DockContainerItem : ImageItem
    {
        /// <summary>
        /// Creates no view, so the item shows nothing in a bar. In the library, this item shows its
        /// docked control in a tab.
        /// </summary>
        protected override ToolStripItem CreateView(bool inMenu, ImageList images)
        {
            return null;
        }
    }
}
