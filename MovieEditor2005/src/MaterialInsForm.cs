/*
 * Shows one shared, non-modal window that lists the material parameters of one element subset and
 * edits one value at a time. ShowForm creates or reuses the window. InitData loads the parameters
 * through CommandHelper. Selecting a row copies its value text into the edit box. Apply parses
 * that text according to the parameter type, sends the parameter to the engine and refreshes the
 * row.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;
using MovieEditor2005.Property;

namespace MovieEditor2005
{
    /// <summary>
    /// 材质实例参数窗口（只有一个，非模态）：列出元素某个材质子集的参数，选中后可改值并送给引擎。
    /// 向量写成 "x,y,z"，颜色写成十六进制ARGB。
    /// </summary>
    public class MaterialInsForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// The single shared instance; ShowForm replaces it once the previous window has been
        /// closed and disposed.
        /// </summary>
        private static MaterialInsForm s_Form = null;

        private ListView listParams = new ListView();
        private TextBox textValue = new TextBox();
        private Button buttonApply = new Button();

        private uint m_uObjectID;
        private uint m_uSubsetID;
        private KMaterial m_Material;

        public static MaterialInsForm ShowForm(IWin32Window owner)
        {
            if (s_Form == null || s_Form.IsDisposed)
                s_Form = new MaterialInsForm();
            // Show is called only while the window is hidden; a visible window is just activated.
            if (!s_Form.Visible)
                s_Form.Show(owner);
            s_Form.Activate();
            return s_Form;
        }

        public MaterialInsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Until this has loaded a material, Apply returns at once and the list stays empty.
        /// </summary>
        public void InitData(KElement element, uint subsetId)
        {
            m_uObjectID = element.MovieObject.ID;
            m_uSubsetID = subsetId;
            m_Material = CommandHelper.GetMaterailParam(m_uObjectID, subsetId);
            Text = "材质参数 - " + element.MovieObject.Text + " Subset" + subsetId;
            listParams.Items.Clear();
            textValue.Text = string.Empty;
            // A null material leaves the list empty, but only after the previous element's rows
            // are cleared.
            if (m_Material == null)
                return;
            foreach (string name in m_Material.Params.Keys)
            {
                ListViewItem item = new ListViewItem(name);
                item.SubItems.Add(m_Material[name].ParamType.ToString());
                // Column order is name, type, value; the value column (index 2) is what selection
                // and Apply read and write.
                item.SubItems.Add(ValueToString(m_Material[name]));
                listParams.Items.Add(item);
            }
        }

        private static string ValueToString(MTL_PARAM param)
        {
            // Colors round-trip as eight hex digits. Opaque red has ToArgb 0xFFFF0000 and is shown
            // as FFFF0000. int.Parse with HexNumber turns that text back into the same negative
            // int for Color.FromArgb.
            if (param.ParamValue is Color)
                return ((Color)param.ParamValue).ToArgb().ToString("X8");
            if (param.ParamValue is float)
                return ((float)param.ParamValue).ToString(CultureInfo.InvariantCulture);
            return param.ParamValue == null ? string.Empty : param.ParamValue.ToString();
        }

        private void listParams_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listParams.SelectedItems.Count > 0)
                textValue.Text = listParams.SelectedItems[0].SubItems[2].Text;
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (m_Material == null || listParams.SelectedItems.Count == 0)
                return;
            ListViewItem item = listParams.SelectedItems[0];
            MTL_PARAM param = m_Material[item.Text];
            string str = textValue.Text.Trim();
            try
            {
                switch (param.ParamType)
                {
                    case EnumMtlInsParamType.MPT_Float:
                        param.ParamValue = float.Parse(str, CultureInfo.InvariantCulture);
                        break;
                    case EnumMtlInsParamType.MPT_Float2:
                    case EnumMtlInsParamType.MPT_Float3:
                    case EnumMtlInsParamType.MPT_Float4:
                        {
                            KVectorBase vec = (KVectorBase)param.ParamValue;
                            string[] parts = str.Split(',');
                            // Only min(ValueCount, parts) entries are written. For a Float3 and
                            // the text 1,2, the third component keeps its value, and any extra
                            // parts are ignored.
                            for (int i = 0; i < vec.ValueCount && i < parts.Length; i++)
                                vec.ValueArray[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
                        }
                        break;
                    case EnumMtlInsParamType.MPT_Color:
                        param.ParamValue = Color.FromArgb(int.Parse(str, NumberStyles.HexNumber));
                        break;
                    case EnumMtlInsParamType.MPT_Texture:
                        param.ParamValue = str;
                        break;
                }
            }
            catch (FormatException)
            {
                // A bad number shows this message and returns before anything is sent to the
                // engine.
                MessageBox.Show("数值格式不正确");
                return;
            }
            CommandHelper.SetMaterailParamValue(m_uObjectID, m_uSubsetID, param);
            // The row shows the value reformatted from the parsed parameter; for example, typing
            // 0.50 for a float displays 0.5.
            item.SubItems[2].Text = ValueToString(param);
        }

        private void InitializeComponent()
        {
            Text = "材质参数";
            ClientSize = new Size(360, 320);
            StartPosition = FormStartPosition.CenterParent;
            listParams.View = View.Details;
            listParams.FullRowSelect = true;
            listParams.MultiSelect = false;
            listParams.Columns.Add("参数", 110);
            listParams.Columns.Add("类型", 90);
            listParams.Columns.Add("值", 140);
            listParams.SetBounds(5, 5, 350, 275);
            listParams.SelectedIndexChanged += listParams_SelectedIndexChanged;
            textValue.SetBounds(5, 288, 265, 24);
            buttonApply.Text = "应用";
            buttonApply.SetBounds(280, 287, 75, 24);
            buttonApply.Click += buttonApply_Click;
            Controls.AddRange(new Control[] { listParams, textValue, buttonApply });
        }
    }
}
