/*
 * Shows a dialog that lists an element's material subsets and, when a filter is given, the texture
 * parameters of the chosen subset. The caller builds it with the filter, calls InitData to fill
 * the subset list, shows it, and reads Material and Param after an OK result. Choosing a subset
 * fetches that subset's material through CommandHelper and refills the parameter list. The OK
 * button keeps the dialog open until a material, plus a parameter when filtering, is chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;
using MovieEditor2005.Property;

namespace MovieEditor2005
{
    /// <summary>
    /// 材质选择对话框：列出元素模型的材质子集；给了过滤条件时还要在所选子集中选一个贴图参数（Param）。
    /// </summary>
    public class MaterialListForm : DevComponents.DotNetBar.Office2007Form
    {
        private ListBox listSubset = new ListBox();
        private ListBox listParam = new ListBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        /// <summary>
        /// Only tested for null here: a non-null filter widens the form to 400 and shows the
        /// parameter list.
        /// </summary>
        private KMatFormFilter? m_Filter;
        private uint m_uObjectID;
        private KMaterial m_Material = null;

        public MaterialListForm(KMatFormFilter? filter)
        {
            m_Filter = filter;
            // InitializeComponent reads m_Filter for the width and the parameter list's
            // visibility, so the filter must be assigned first.
            InitializeComponent();
        }

        public KMaterial Material
        {
            get { return m_Material; }
        }

        /// <summary>
        /// 所选贴图参数的名字（没有过滤条件时为null）
        /// </summary>
        public string Param
        {
            get { return listParam.SelectedItem as string; }
        }

        public void InitData(KElement element)
        {
            m_uObjectID = element.MovieObject.ID;
            // 材质物件只有第一个子集
            int nCount = 1;
            // Non-material objects ask the engine for their subset count. For example, 3 gives
            // Subset0 to Subset2, and 0 leaves the list empty, so OK can only report the error.
            if (element.MovieObject.Type != EnumObjectType.MOT_MATERIAL)
                nCount = Convert.ToInt32(CommandHelper.GetObjectProperty(m_uObjectID, EnumPropertyType.EPT_MovieActor_SubsetNum, 0));
            listSubset.Items.Clear();
            for (int i = 0; i < nCount; i++)
                listSubset.Items.Add("Subset" + i);
        }

        private void listSubset_SelectedIndexChanged(object sender, EventArgs e)
        {
            listParam.Items.Clear();
            // The list index is passed as the subset index, so the items must stay in "Subset" + i
            // order.
            m_Material = listSubset.SelectedIndex < 0 ? null : CommandHelper.GetMaterailParam(m_uObjectID, (uint)listSubset.SelectedIndex);
            // Without a filter the parameter list stays empty, so Param is null.
            if (m_Material == null || m_Filter == null)
                return;
            foreach (string name in m_Material.Params.Keys)
            {
                if (m_Material[name].ParamType == EnumMtlInsParamType.MPT_Texture)
                    listParam.Items.Add(name);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With a filter, a material alone is not enough; a texture parameter must also be
            // selected.
            if (m_Material == null || (m_Filter != null && Param == null))
            {
                MessageBox.Show("请选择材质" + (m_Filter != null ? "和贴图参数" : ""));
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Text = "选择材质";
            ClientSize = new Size(m_Filter == null ? 200 : 400, 300);
            StartPosition = FormStartPosition.CenterParent;
            listSubset.SetBounds(5, 5, 190, 255);
            listSubset.SelectedIndexChanged += listSubset_SelectedIndexChanged;
            listParam.SetBounds(205, 5, 190, 255);
            listParam.Visible = m_Filter != null;
            buttonOK.Text = "确定";
            buttonOK.SetBounds(ClientSize.Width - 160, 268, 75, 24);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(ClientSize.Width - 80, 268, 75, 24);
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { listSubset, listParam, buttonOK, buttonCancel });
        }
    }
}
