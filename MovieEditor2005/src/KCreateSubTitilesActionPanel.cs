/*
 * Lets the user pick one subtitle entry from KSubTitleContentPool and turns that choice into the
 * initial values for a new subtitle action. FillList fills the list from either the dialogue pool
 * or the name pool, depending on which radio button is checked. buttonOK_Click is reached from the
 * OK button or by double-clicking the list. It writes two KValues into ListValue and closes the
 * dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005
{
    /// <summary>
    /// 新建字幕动作：选择类型（对白 / 人名）和字幕库中的一条，ListValue 给出动作的初值。
    /// </summary>
    public class KCreateSubTitilesActionPanel : DevComponents.DotNetBar.Office2007Form
    {
        private RadioButton radioContent = new RadioButton();
        private RadioButton radioName = new RadioButton();
        private ListBox listContent = new ListBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        /// <summary>
        /// Filled only when OK succeeds, so callers should read it only after DialogResult.OK.
        /// </summary>
        private List<KValue> m_ListValue = new List<KValue>();

        public KCreateSubTitilesActionPanel()
        {
            InitializeComponent();
            FillList();
        }

        public List<KValue> ListValue
        {
            get { return m_ListValue; }
        }

        /// <summary>
        /// Pairs a pool ID with the text shown for it; the ListBox displays ToString, so only Text
        /// is visible.
        /// </summary>
        private class ContentItem
        {
            public int ID;
            public string Text;
            public override string ToString() { return Text; }
        }

        /// <summary>
        /// Also runs on every CheckedChanged of radioContent. Checking radioName unchecks
        /// radioContent and raises that event too, so this one handler covers switching in either
        /// direction.
        /// </summary>
        private void FillList()
        {
            listContent.Items.Clear();
            KSubTitleContentPool pool = KSubTitleContentPool.Instance;
            if (radioContent.Checked)
            {
                // The text and ID lists are read at the same index, so each entry gets the ID
                // stored at its own position.
                for (int i = 0; i < pool.listContent.Count; i++)
                    listContent.Items.Add(new ContentItem { ID = pool.listContentID[i], Text = pool.listContent[i] });
            }
            else
            {
                // Name entries show only the file name without folder or extension; for example, a
                // path ending in Foo.tga shows as Foo. The ID still comes from listNameContentID.
                for (int i = 0; i < pool.listNameContent.Count; i++)
                    listContent.Items.Add(new ContentItem { ID = pool.listNameContentID[i], Text = Path.GetFileNameWithoutExtension(pool.listNameContent[i]) });
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            ContentItem item = listContent.SelectedItem as ContentItem;
            // A double-click on empty space also lands here with nothing selected; the message
            // keeps the dialog open.
            if (item == null)
            {
                MessageBox.Show("请选择字幕内容");
                return;
            }
            m_ListValue.Clear();
            // Both branches record the subtitle type, but the second value differs: dialogue
            // stores the ID under ContentID and names store it under ImageID.
            if (radioContent.Checked)
            {
                m_ListValue.Add(new KValue(EnumPropertyType.EPT_Action_SubTitles_Type, (int)EnumSubTitlesType.ESTT_Content));
                m_ListValue.Add(new KValue(EnumPropertyType.EPT_Action_SubTitles_ContentID, item.ID));
            }
            else
            {
                m_ListValue.Add(new KValue(EnumPropertyType.EPT_Action_SubTitles_Type, (int)EnumSubTitlesType.ESTT_NPCName));
                m_ListValue.Add(new KValue(EnumPropertyType.EPT_Action_SubTitles_ImageID, item.ID));
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Text = "新建字幕";
            ClientSize = new Size(300, 330);
            StartPosition = FormStartPosition.CenterParent;
            radioContent.Text = "对白";
            radioContent.Checked = true;
            radioContent.SetBounds(10, 8, 80, 20);
            radioContent.CheckedChanged += delegate { FillList(); };
            radioName.Text = "人名";
            radioName.SetBounds(100, 8, 80, 20);
            listContent.SetBounds(10, 32, 280, 255);
            listContent.DoubleClick += buttonOK_Click;
            buttonOK.Text = "确定";
            buttonOK.SetBounds(130, 298, 75, 24);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(215, 298, 75, 24);
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { radioContent, radioName, listContent, buttonOK, buttonCancel });
        }
    }
}
