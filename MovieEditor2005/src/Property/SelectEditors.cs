/*
 * Provides the selection dialogs used by property editors. KListSelectForm is a base list dialog
 * whose items pair display text with a value; subclasses fill it in their constructors.
 * ObjSelectEditor and ActionEditor show themselves modally inside their constructors, so their
 * results are ready right after construction. SocketSelectPanel and BoneSelectPlane only fill the
 * list and copy the selection into a field on close, so the caller shows them. SocketSelectEdtior
 * wraps SocketSelectPanel, and FileSelectEditor wraps an OpenFileDialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;
using ResourcePack;

namespace MovieEditor2005.Property
{
    /// <summary>
    /// 列表选择对话框：双击或确定选中一项
    /// </summary>
    public class KListSelectForm : Form
    {
        protected ListBox m_List = new ListBox();

        public KListSelectForm(string title)
        {
            Text = title;
            Width = 300;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            m_List.Dock = DockStyle.Fill;
            // A double-click with nothing selected does nothing, but the OK button closes with OK
            // regardless, so SelectedValue can be null after OK.
            m_List.DoubleClick += (s, e) => { if (m_List.SelectedItem != null) { DialogResult = DialogResult.OK; Close(); } };
            Controls.Add(m_List);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        protected class Item
        {
            public string Text;
            public object Value;
            public override string ToString() { return Text; }
        }

        protected void AddItem(string text, object value)
        {
            m_List.Items.Add(new Item { Text = text, Value = value });
        }

        protected object SelectedValue
        {
            // The cast holds because AddItem is the only thing that adds items.
            get { return m_List.SelectedItem == null ? null : ((Item)m_List.SelectedItem).Value; }
        }
    }

    /// <summary>
    /// 选择指定类型的物件（构造时弹出）
    /// </summary>
    public class ObjSelectEditor : KListSelectForm
    {
        public bool bSelectSuccess = false;
        public uint SelectedElementID = uint.MaxValue;

        /// <summary>
        /// A single type is wrapped in a one-item list.
        /// </summary>
        public ObjSelectEditor(EnumObjectType type) : this(new List<EnumObjectType> { type }) { }

        public ObjSelectEditor(List<EnumObjectType> types) : base("选择物件")
        {
            foreach (KElement element in PlotDataManager.Instance.PlotData.Elements)
            {
                // Elements without a movie object are skipped.
                if (element.MovieObject != null && types.Contains(element.MovieObject.Type))
                    AddItem(element.MovieObject.Text, element.ID);
            }
            // Blocks until the dialog closes. On cancel or an empty selection, bSelectSuccess
            // stays false and SelectedElementID stays uint.MaxValue.
            if (ShowDialog() == DialogResult.OK && SelectedValue != null)
            {
                bSelectSuccess = true;
                SelectedElementID = (uint)SelectedValue;
            }
        }
    }

    /// <summary>
    /// 元素（按元素编号）所带模型的挂点
    /// </summary>
    public class SocketSelectPanel : KListSelectForm
    {
        public string SocketName = string.Empty;

        public SocketSelectPanel(uint elementId) : base("选择挂点")
        {
            KElement element = PlotDataManager.Instance.PlotData.GetElement(elementId);
            if (element != null && element.MovieObject != null)
            {
                // A result that is not a string array is treated as no sockets.
                string[] sockets = CommandHelper.GetObjectProperty(element.MovieObject.ID, EnumPropertyType.EPT_MovieActor_Sockets, 0) as string[];
                foreach (string socket in sockets ?? new string[0])
                    AddItem(SocketDisplayName.Instance[socket.ToLower()], socket);
            }
            // Runs on every close, so a cancel with a selection still sets SocketName; callers
            // must also check DialogResult.
            FormClosed += (s, e) => SocketName = SelectedValue as string ?? string.Empty;
        }
    }

    /// <summary>
    /// 绑定用的挂点选择（构造时弹出）
    /// </summary>
    public class SocketSelectEdtior
    {
        public bool SelectSuccess = false;
        public string SocketName = string.Empty;

        public SocketSelectEdtior(uint targetElementId, EnumBindType bindType)
        {
            SocketSelectPanel panel = new SocketSelectPanel(targetElementId);
            // An OK with no selection gives an empty name and counts as failure.
            if (panel.ShowDialog() == DialogResult.OK && panel.SocketName != string.Empty)
            {
                SelectSuccess = true;
                SocketName = panel.SocketName;
            }
        }
    }

    /// <summary>
    /// 元素（按元素编号）所带模型的骨骼
    /// </summary>
    public class BoneSelectPlane : KListSelectForm
    {
        public string SelectedBone = string.Empty;

        public BoneSelectPlane(uint elementId) : base("选择骨骼")
        {
            KElement element = PlotDataManager.Instance.PlotData.GetElement(elementId);
            if (element != null && element.MovieObject != null)
            {
                uint objId = element.MovieObject.ID;
                // The engine reports the bone count, and each index from 0 to count minus 1 is
                // passed as the third argument to fetch that bone's name.
                int nCount = Convert.ToInt32(CommandHelper.GetObjectProperty(objId, EnumPropertyType.EPT_MovieActor_BaseBoneNum, 0));
                for (uint i = 0; i < nCount; i++)
                {
                    string bone = CommandHelper.GetObjectProperty(objId, EnumPropertyType.EPT_MovieActor_BoneName, i) as string;
                    AddItem(EditorConfig.Instance.GetBoneReadableName(bone), bone);
                }
            }
            // As with sockets, this also runs on cancel.
            FormClosed += (s, e) => SelectedBone = SelectedValue as string ?? string.Empty;
        }
    }

    /// <summary>
    /// 选择文件；ShowDialog返回是否选中
    /// </summary>
    public class FileSelectEditor
    {
        private OpenFileDialog m_Dialog = new OpenFileDialog();

        public FileSelectEditor(string filter, string dir)
        {
            m_Dialog.Filter = filter;
            m_Dialog.InitialDirectory = dir;
            m_Dialog.Multiselect = false;
        }

        public string FileName
        {
            get { return m_Dialog.FileName; }
        }

        public new bool ShowDialog()
        {
            // True only when the user confirms and a file name is present.
            return m_Dialog.ShowDialog() == DialogResult.OK && m_Dialog.FileName != string.Empty;
        }
    }

    /// <summary>
    /// 为属性选资源（构造时弹出）：列出资源包中对应类型的资源
    /// </summary>
    public class ActionEditor : KListSelectForm
    {
        public KResourceInfo ResultResourceInfo = null;

        /// <summary>
        /// Walks the pack tree depth-first. A pack is listed when its type is wanted and its
        /// resource info resolves, and its children are visited either way.
        /// </summary>
        private void AddPack(KResourcePack pack, ResourceType[] types)
        {
            if (pack == null)
                return;
            if (types.Contains(pack.ResourceType))
            {
                KResourceInfo info = ResourceHelper.Instance.GetResource(pack.ResourceType, pack.ResourceID);
                if (info != null)
                    AddItem(info.ShellPath, info);
            }
            foreach (KResourcePack sub in pack.Nodes.Values)
                AddPack(sub, types);
        }

        public ActionEditor(KBaseClass baseClass, EnumPropertyType propertyType) : base("选择资源")
        {
            ResourceType[] types;
            // For example, AniResource lists only ANI packs; any property type not named here gets
            // the default list of five types.
            switch (propertyType)
            {
                case EnumPropertyType.EPT_Action_Animation_AniResource: types = new[] { ResourceType.ANI }; break;
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXResourceID:
                case EnumPropertyType.EPT_Action_ScreenSFX_SFXResourceName: types = new[] { ResourceType.SFX, ResourceType.PSS }; break;
                case EnumPropertyType.EPT_Material_ModelName: types = new[] { ResourceType.MODEL, ResourceType.MTL }; break;
                default: types = new[] { ResourceType.MODEL, ResourceType.MESH, ResourceType.ACTOR, ResourceType.SFX, ResourceType.POINTLIGHT }; break;
            }
            AddPack(ResourceHelper.Instance.RootResourcePack, types);
            // ResultResourceInfo stays null on cancel or when nothing is selected.
            if (ShowDialog() == DialogResult.OK)
                ResultResourceInfo = SelectedValue as KResourceInfo;
        }
    }
}
