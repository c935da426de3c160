/*
 * Modal picker that lists the subtitle strings held in KSubTitleContentPool.Instance for one
 * ME_SUBTITLE_TYPE and reports the entry the user double-clicks. The constructor stores the type,
 * builds the controls, then fills the list, and each item carries its pool ID in Tag. A
 * double-click copies that ID and the shown text into the public fields and closes the form with
 * DialogResult.Yes, so a caller reads m_SelectID and m_SelectString after the dialog returns.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace MovieEditor2005
{
    public partial class KSelectSubTitleContent : Form
    {
        private ME_SUBTITLE_TYPE type = ME_SUBTITLE_TYPE.ME_ST_Content;
        public string m_SelectString = "";
        /// <summary>
        /// Stays -1 when the form is closed without double-clicking an item.
        /// </summary>
        public int m_SelectID = -1;

        public KSelectSubTitleContent(ME_SUBTITLE_TYPE type)
        {
            // type is set first because Init switches on it, and Init runs after
            // InitializeComponent because listView_Content does not exist until then.
            this.type = type;
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            listView_Content.Items.Clear();

            switch (type)
            {
                case ME_SUBTITLE_TYPE.ME_ST_Content:
                    // Index i of listContent pairs with index i of listContentID, so the ID list
                    // must be at least as long as the text list.
                    for (int i = 0; i < KSubTitleContentPool.Instance.listContent.Count; i++)
                    {
                        ListViewItem item = new ListViewItem();
                        item.Text = KSubTitleContentPool.Instance.listContent[i].ToString();
                        item.Tag = KSubTitleContentPool.Instance.listContentID[i];
                        listView_Content.Items.Add(item);
                    }
                    break;
                case ME_SUBTITLE_TYPE.ME_ST_NPCName:
                    for (int i = 0; i < KSubTitleContentPool.Instance.listNameContent.Count; i++)
                    {
                        ListViewItem item = new ListViewItem();
                        // Only the file name without its extension is shown, so "a\b.txt" appears
                        // as "b". Entries whose shown name is empty are skipped.
                        item.Text = Path.GetFileNameWithoutExtension(KSubTitleContentPool.Instance.listNameContent[i].ToString());
                        item.Tag = KSubTitleContentPool.Instance.listNameContentID[i];
                        if (item.Text != "")
                        {
                            listView_Content.Items.Add(item);
                        }
                    }
                    break;
            }
        }

        private void listView_Content_DoubleClick(object sender, EventArgs e)
        {
            if (listView_Content.SelectedItems.Count > 0)
            {
                m_SelectID = (int)listView_Content.SelectedItems[0].Tag;
                m_SelectString = listView_Content.SelectedItems[0].Text;
                this.DialogResult = System.Windows.Forms.DialogResult.Yes;
                this.Close();
            }
        }

    }
}
