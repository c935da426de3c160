/*
 * A ButtonItem whose drop-down holds a one-column ListView of history entries plus a title label.
 * Callers fill the list through Add, Remove, RemoveAt and ClearListViewItems, and each of these
 * resizes the list to fit. Moving the mouse over the list colors the entries down to the hovered
 * one and records its index. Clicking raises ClickListView, hides the popup and resets the index.
 * Closing the popup clears all coloring and restores the title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;


namespace MovieEditor2005.UserItems
{
    class UserSplitButtonItem : ButtonItem
    {
        ControlContainerItem controlContainerItem1;
        ListView listView1;
        LabelItem labelItemTile;

        /// <summary>
        /// Zero-based index of the last hovered entry, reset to 0 on click and on popup close.
        /// </summary>
        private int m_CurIndex = 0;
        public int CurrentIndex
        {
            get
            {
                return m_CurIndex;
            }
        }

        /// <summary>
        /// The height 12 drives the list height in ReszieListView, and the width 145 matches the
        /// single column.
        /// </summary>
        private Size m_ItemSize = new Size(145, 12);
        /// <summary>
        /// Most rows shown before the list starts to scroll.
        /// </summary>
        private int m_DisplayCount = 10;
        /// <summary>
        /// Raised from the list's Click before m_CurIndex is reset, so a handler can still read the
        /// hovered index through CurrentIndex.
        /// </summary>
        public event System.EventHandler ClickListView;

        #region Init

        public UserSplitButtonItem()
        {
            this.Init();
        }

        private void Init()
        {
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.listView1 = new System.Windows.Forms.ListView();
            this.labelItemTile = new DevComponents.DotNetBar.LabelItem();

            // 
            // UserSplitButton1
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.Size = new System.Drawing.Size(49, 32);
            this.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.controlContainerItem1,
			this.labelItemTile});
            this.Text = "UserSplitButton1";

            // Resets coloring, index and title whenever the drop-down closes, whether by a click
            // or otherwise.
            this.PopupClose += new System.EventHandler(this.OnPopupClose);
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = false;
            // Hosts the ListView inside the drop-down menu.
            this.controlContainerItem1.Control = this.listView1;
            this.controlContainerItem1.GlobalItem = false;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // listView1
            // 
            
            this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Location = new System.Drawing.Point(3, 56);
            this.listView1.Name = "listView1";
            // Only the width lasts, because every change to the items recomputes the height.
            this.listView1.Size = new System.Drawing.Size(165, 97);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Columns.Add("历史操作", 145, HorizontalAlignment.Left);
            this.listView1.TileSize = m_ItemSize;
            this.listView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseMove);
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            this.listView1.MouseEnter += new System.EventHandler(this.listView1_MouseEnter);

            // 
            // labelItemTile
            // 
            this.labelItemTile.GlobalItem = false;
            this.labelItemTile.Name = "labelItemTile";
            this.labelItemTile.Text = "历史操作";
        }

        #endregion

        public void Add(String text)
        {
            this.listView1.Items.Add(text);
            ReszieListView();
        }

        public void Add(ListViewItem item)
        {
            this.listView1.Items.Add(item);
            ReszieListView();
        }

        /// <summary>
        /// RemoveAt throws for an index outside the list, before any resize happens.
        /// </summary>
        public void RemoveAt(int Index)
        {
            this.listView1.Items.RemoveAt(Index);
            ReszieListView();
        }

        public void Remove(ListViewItem item)
        {
            this.listView1.Items.Remove(item);
            ReszieListView();
        }

        public void ClearListViewItems()
        {
            // Clearing leaves a list of height 0.
            this.listView1.Items.Clear();
            ReszieListView();
        }

        /// <summary>
        /// Height is rows × 12 × 4 / 3, that is 16 pixels per row. For example, 5 items give 80
        /// pixels and no scroll bar. From 10 items on, the height stays at 10 × 16 + 1 = 161 and
        /// the list scrolls.
        /// </summary>
        private void ReszieListView()
        {
            if (listView1.Items.Count < this.m_DisplayCount)
            {
                this.listView1.Height = listView1.Items.Count * m_ItemSize.Height * 4 / 3;
                this.listView1.Scrollable = false;
            }
            else
            {
                this.listView1.Height = m_DisplayCount * m_ItemSize.Height * 4 / 3 + 1;
                this.listView1.Scrollable = true;
            }
        }
        #region SlideExpand

        private void listView1_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }
        
        private void listView1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // GetItemAt returns null over empty space below the rows, so nothing changes there.
            ListViewItem CureentItem = this.listView1.GetItemAt(e.X, e.Y);
            if (CureentItem == null)
                return;

            // On reaching a new row, only the rows between the old and new index are recolored,
            // which also covers jumps over several rows when the mouse moves fast.
            if (m_CurIndex != CureentItem.Index)
            {
                int prevIndex = m_CurIndex;
                m_CurIndex = CureentItem.Index;
                // The title shows the hovered index counted from 1 after the button text, so index
                // 2 gives the text followed by 3.
                labelItemTile.Text = this.Text + (m_CurIndex + 1).ToString() + "个操作";

                if (prevIndex < m_CurIndex)
                {
                    for (int i = prevIndex; i <= m_CurIndex; ++i)
                    {
                        this.listView1.Items[i].BackColor = Color.CornflowerBlue;
                    }
                }
                else
                {
                    // Moving up clears the rows from m_CurIndex + 1 to the old index, so the newly
                    // hovered row keeps its color.
                    for (int i = m_CurIndex + 1; i <= prevIndex; ++i)
                    {
                        this.listView1.Items[i].BackColor = System.Drawing.Color.Empty;
                    }
                }
            }
        }

        private void listView1_Click(object sender, System.EventArgs e)
        {
            if (ClickListView != null)
                this.ClickListView(sender, e);

            if (this.PopupControl != null)
            {
                this.PopupControl.Hide();
            }
            // Reset only after the event has been raised; see ClickListView.
            m_CurIndex = 0;
        }

        /// <summary>
        /// 重置状态
        /// </summary>
        private void OnPopupClose(object sender, System.EventArgs e)
        {
            foreach (ListViewItem item in this.listView1.Items)
                item.BackColor = System.Drawing.Color.Empty;
            m_CurIndex = 0;
            labelItemTile.Text = "历史操作";
        }
        #endregion

    }
}
