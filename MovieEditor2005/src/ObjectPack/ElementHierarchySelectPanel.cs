/*
 * Offers a "move to" dialog that lists the plot root and the group elements as candidate new
 * parents. Init must run before showing. It leaves out the groups whose IDs are in the moved list
 * and preselects the root. A double-click and the OK button both go through Accept, which copies
 * the selected item's ID into m_SelectID and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005.ObjectPack
{
    //----------------------------------------------------------
    // 类名称：ElementHierarchySelectPanel  "移动到"：选择新的父节点（Plot根或一个组）
    //         Plot根的编号不对应任何元素，被移动的元素就回到根下
    //----------------------------------------------------------
    public class ElementHierarchySelectPanel : Form
    {
        /// <summary>
        /// The root entry also carries uint.MaxValue, so this value alone cannot tell "moved to
        /// root" from "dialog dismissed"; callers must check DialogResult.
        /// </summary>
        public uint m_SelectID = uint.MaxValue;

        private ListBox m_ListBox = new ListBox();

        /// <summary>
        /// List entry pairing an ID with its caption; ToString supplies the text the ListBox shows.
        /// </summary>
        private class KItem
        {
            public uint ID;
            public string Text;

            public override string ToString()
            {
                return Text;
            }
        }

        public ElementHierarchySelectPanel()
        {
            this.Text = "移动到";
            this.ClientSize = new System.Drawing.Size(220, 260);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;

            Button buttonOK = new Button();
            buttonOK.Text = "确定";
            buttonOK.Dock = DockStyle.Bottom;
            buttonOK.Click += delegate { Accept(); };
            m_ListBox.Dock = DockStyle.Fill;
            m_ListBox.DoubleClick += delegate { Accept(); };
            this.Controls.Add(m_ListBox);
            this.Controls.Add(buttonOK);
            // Pressing Enter clicks buttonOK, so it takes the same Accept path as a click or a
            // double-click.
            this.AcceptButton = buttonOK;
        }

        /// <summary>
        /// 列出Plot根和所有组，被移动的元素本身除外
        /// </summary>
        public void Init(List<uint> movedIds)
        {
            m_ListBox.Items.Clear();
            KItem root = new KItem();
            root.ID = uint.MaxValue;
            root.Text = "Plot";
            m_ListBox.Items.Add(root);
            foreach (KElement ele in PlotDataManager.Instance.PlotData.Elements)
            {
                // Only groups are offered, and a group whose own ID is in movedIds is skipped.
                if (ele.MovieObject.Type == EnumObjectType.MOT_GROUP && !movedIds.Contains(ele.ID))
                {
                    KItem item = new KItem();
                    item.ID = ele.ID;
                    item.Text = ele.MovieObject.Text;
                    m_ListBox.Items.Add(item);
                }
            }
            // The root is always added first, so index 0 exists and the dialog opens with the root
            // selected.
            m_ListBox.SelectedIndex = 0;
        }

        private void Accept()
        {
            KItem item = m_ListBox.SelectedItem as KItem;
            // With nothing selected, the dialog stays open and m_SelectID is left unchanged.
            if (item == null)
            {
                return;
            }
            m_SelectID = item.ID;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
