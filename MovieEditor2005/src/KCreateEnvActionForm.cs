/*
 * Lists the environment effects of one type and reports the one the user double-clicks. The
 * constructor stores the type before InitCtl queries the manager with it, and each list item
 * carries its effect in Tag. A double-click copies that effect into SelectEnvEffect and sets
 * DialogResult to OK.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace MovieEditor2005
{
    public partial class KCreateEnvActionForm : Office2007Form
    {
        public KCreateEnvActionForm(MovieEditor2005.Environment.EnumENVEFF_TYPE EnvType)
        {
            InitializeComponent();
            m_EnType = EnvType;
            InitCtl();
        }
        void InitCtl()
        {
            var arry = MovieEditor2005.Environment.KEnvironmentManager.Instance.GetEnvEffect(m_EnType);
            foreach (var item in arry)
            {
                ListViewItem i = new ListViewItem();

                var sName = MovieEditor2005.Environment.KEnvEffect.GetAnnotate(item.Type);


                // The label joins the effect's annotation with its index, so annotation "Rain" and
                // index 2 give "Rain2".
                i.Text = sName + (item.Index).ToString();
                i.Name = i.Text;
                i.Tag = item;
                this.listViewEx_EnvList.Items.Add(i);
            }
        }
        private void listViewEx_EnvList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void listViewEx_EnvList_DoubleClick(object sender, EventArgs e)
        {

            // An empty selection or a Tag that isn't a KEnvEffect leaves SelectEnvEffect and
            // DialogResult unchanged.
            if (listViewEx_EnvList.SelectedItems.Count < 1)
            {
                return;
            }
            var ENV = this.listViewEx_EnvList.SelectedItems[0].Tag as MovieEditor2005.Environment.KEnvEffect;
            if (ENV == null)
            {
                return;
            }
            m_SelectEnvEffect = ENV;
            this.DialogResult = DialogResult.OK;
           
        }
    }
}
