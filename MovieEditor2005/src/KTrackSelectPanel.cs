/*
 * Lists the plot's data-track elements so the user can pick one by double-click; after the dialog
 * closes with OK, the chosen element ID is available through SelectElementID. A final "空" entry
 * carrying uint.MaxValue lets the user choose no track, which is also the value SelectElementID
 * holds when nothing is picked.
 */
using System;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;
using EditorControl;
using DevComponents.DotNetBar;

namespace MovieEditor2005
{
    public partial class KTrackSelectPanel : Office2007Form
    {
        /// <summary>
        /// uint.MaxValue stands for no track, both before any choice and after the "空" item is
        /// picked.
        /// </summary>
        uint m_uSelectElementID = uint.MaxValue;
        public uint SelectElementID
        {
            get { return m_uSelectElementID; }
        }
        public KTrackSelectPanel()
        {
            InitializeComponent();
            Init();
        }
        private void Init()
        {
            // Only elements with a non-null MovieObject of type MOT_DATATRACK are listed, and each
            // item's Tag holds the element ID.
            KElement[] _elements = PlotDataManager.Instance.PlotData.Elements;
            foreach (KElement element in _elements)
            {
                if (element.MovieObject != null
                    && element.MovieObject.Type == EnumObjectType.MOT_DATATRACK)
                {
                    ListViewItem item = new ListViewItem();
                    item.Name = element.MovieObject.Name;
                    item.Text = element.MovieObject.Text;
                    item.Tag = element.ID;
                    listViewEx1.Items.Add(item);
                }
            }
            //任意选择
            {
                ListViewItem item = new ListViewItem();
                item.Name = "空";
                item.Text = "空";
                item.Tag = uint.MaxValue;
                listViewEx1.Items.Add(item);
            }
        }

        private void listViewEx1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking when nothing is selected leaves the dialog open.
            if (listViewEx1.SelectedItems.Count < 1)
            {
                return;
            }
            ListViewItem item = listViewEx1.SelectedItems[0];
            if (item == null)
            {
                return;
            }
            m_uSelectElementID = (uint)item.Tag;
            // Setting OK before closing lets the caller tell a pick from a plain close; after a
            // plain close, SelectElementID keeps uint.MaxValue.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
