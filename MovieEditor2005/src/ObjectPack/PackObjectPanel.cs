/*
 * Dialog for packing objects under one parent: Init fills the left list with the movie objects of
 * the given element IDs, each item carrying its KObject in Tag. Selecting a parent moves the
 * chosen left item into the right list and returns whatever was there to the left, so the right
 * list holds at most one item. Packing reads IDs back from the Tags, requires exactly one parent,
 * and packs every remaining left item under it inside one history group before closing.
 */
#region 引用

using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;
using DevComponents.DotNetBar;

#endregion

namespace MovieEditor2005.ObjectPack
{
    public partial class PackObjectPanel : Form
    {
        public PackObjectPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call before showing the dialog; items are appended, so a second call lists the same
        /// elements twice.
        /// </summary>
        public void Init(List<uint> ListElements)
        {
            foreach (uint id in ListElements)
            {
                KElement element = PlotDataManager.Instance.PlotData.GetElement(id);
                KObject kobj = element.MovieObject;
                ListViewItem item = new ListViewItem();

                item.Name = kobj.Name;
                item.Text = kobj.Text;
                item.Tag = kobj;
                this.listViewEx_SubObject.Items.Add(item);
            }
        }

        private void button_SelectParent_Click(object sender, EventArgs e)
        {
            if (this.listViewEx_SubObject.SelectedItems.Count < 1)
            {
                return;
            }
            ListViewItem item = this.listViewEx_SubObject.SelectedItems[0];
            // Copy the current parent before Clear empties the collection, so it can be moved back
            // to the left list afterwards.
            List<ListViewItem> ListOriginal = new List<ListViewItem>();
            foreach (ListViewItem item2 in this.listViewEx_Object.Items)
            {
                ListOriginal.Add(item2);
            }
            this.listViewEx_Object.Items.Clear();
            // The item must leave the left list before it is added to the right one, since a
            // ListViewItem can belong to only one list.
            this.listViewEx_SubObject.Items.Remove(item);
            this.listViewEx_Object.Items.Add(item);
            foreach (ListViewItem item3 in ListOriginal)
            {
                this.listViewEx_SubObject.Items.Add(item3);
            }
        }

        private void button_Pack_Click(object sender, EventArgs e)
        {
            #region 检查合法性

            List<uint> ListSubID = new List<uint>();
            foreach (ListViewItem item in this.listViewEx_SubObject.Items)
            {
                KObject kobj = item.Tag as KObject;
                ListSubID.Add(kobj.ID);
            }

            List<uint> ListParentID = new List<uint>();
            foreach (ListViewItem item in this.listViewEx_Object.Items)
            {
                KObject kobj = item.Tag as KObject;
                ListParentID.Add(kobj.ID);
            }
            //只能选择一个父物体才能进行打包
            if (ListParentID.Count != 1)
            {
                MessageBox.Show("请选择一个父物体");
                return;
            }
            uint uiParentID = ListParentID[0];
            #endregion

            MovieEditor2005.History.KHistoryManager.Instance.BeginGroup("打包");
            foreach (uint uiSubID in ListSubID)
            {
                PlotDataManager.Instance.PackObject(this, uiParentID, uiSubID, true, true);
            }
            MovieEditor2005.History.KHistoryManager.Instance.EndGroup();
            this.Close();
        }
    }
}
