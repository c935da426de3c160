/*
 * A dialog that gathers the sources for one action-group export: the timeline actions of one
 * chosen object, filtered by type, and .mani files picked from disk, each with its own start frame
 * and local-space flag. Each source is a KMani held both in a list and in the Tag of a tree node,
 * so edits made through the selected node reach the list that export reads. An optional reference
 * actor adds its ID to the output. On export, the chosen path, the reference ID and both lists are
 * packed in a fixed order into a native buffer. That buffer is sent to the engine in one OnAction
 * call and then freed.
 */
using DevComponents.DotNetBar;
using MovieEditor2005.DataLayer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MovieEditor2005
{
    public class KActionGroupExportPanel : Office2007Form
    {
        #region
        /// <summary>
        /// Holds the entries for the chosen object's actions, in the same order as the nodes of
        /// advTree_ActionList. FillPlotActionList rebuilds it, and button_DeleteAction_Click
        /// shrinks it.
        /// </summary>
        private List<KMani> ActionList = new List<KMani>();

        /// <summary>
        /// Holds the entries for files added from disk, in step with advTree_ManiList. Unlike
        /// ActionList, changing the object does not clear it.
        /// </summary>
        private List<KMani> ManiList = new List<KMani>();
        #endregion
        #region 实例变量
        /// <summary>
        /// The object whose actions fill ActionList. It is null until one is picked, and null again
        /// after an empty pick.
        /// </summary>
        private KElement m_SelectElement;
        /// <summary>
        /// The reference actor. Its ID is written on export, or -1 when this is null.
        /// </summary>
        private KElement m_ConsultElement;

        #endregion

        public KActionGroupExportPanel()
        {
            // The designer sets both start-frame boxes to "0", and both lists start empty.
            InitializeComponent();
        }

        /// <summary>
        /// Lets the user pick the object whose actions are listed. EnableSelectedAll and InitList
        /// are called on the selector before it is shown modally with this form as owner.
        /// </summary>
        private void button_SelectObject_Click(object sender, EventArgs e)
        {
            KObjSelectPanel dlg = new KObjSelectPanel();
            dlg.EnableSelectedAll();
            dlg.InitList();
            // A dialog that closes with anything other than OK leaves the current object, its list
            // and any edits unchanged.
            DialogResult result = dlg.ShowDialog(this);
            if (result != DialogResult.OK)
            {
                return;
            }
            // uint.MaxValue from the selector means nothing was picked, which clears the current
            // object.
            if (dlg.SelectElementID != uint.MaxValue)
            {
                KElement pElement = PlotDataManager.Instance.PlotData.GetElement(dlg.SelectElementID);
                AttachElement(pElement);
            }
            else
            {
                AttachElement(null);
            }
        }


        /// <summary>
        /// 参照物
        /// </summary>
        private void button_Consult_Click(object sender, EventArgs e)
        {
            // The selector is limited to MOT_ACTOR before InitList builds its list, so the
            // reference can only be an actor.
            KObjSelectPanel dlg = new KObjSelectPanel();
            dlg.EnableSelected(EnumObjectType.MOT_ACTOR, true);
            dlg.InitList();
            DialogResult result = dlg.ShowDialog(this);
            if (result != DialogResult.OK)
            {
                return;
            }
            // uint.MaxValue means nothing was picked, which clears the reference actor; only
            // actors can be chosen here.
            if (dlg.SelectElementID != uint.MaxValue)
            {
                KElement pElement = PlotDataManager.Instance.PlotData.GetElement(dlg.SelectElementID);
                AttachConsultElement(pElement);
            }
            else
            {
                AttachConsultElement(null);
            }
        }
        /// <summary>
        /// Shows the object's MovieObject.Text, or "None" for null, and then refills the action
        /// tree from the new object.
        /// </summary>
        private void AttachElement(KElement CurElement)
        {
            if (CurElement == null)
            {
                label_ObjectText.Text = "None";
            }
            else
            {
                label_ObjectText.Text = CurElement.MovieObject.Text;
            }
            // Changing the object rebuilds the action list, which discards every edited start
            // frame and local-space flag and any deletions made so far.
            m_SelectElement = CurElement;
            FillPlotActionList();
        }
        /// <summary>
        /// Unlike AttachElement, this touches no list: the reference only adds one int to the
        /// export buffer.
        /// </summary>
        private void AttachConsultElement(KElement CurElement)
        {
            // The reference actor is stored before the label is updated; it only affects what is
            // written on export.
            m_ConsultElement = CurElement;
            if (CurElement == null)
            {
                label_Consult.Text = "None";
                return;
            }
            label_Consult.Text = CurElement.MovieObject.Text;
        }
        /// <summary>
        /// 填充剧情内action
        /// </summary>
        private void FillPlotActionList()
        {
            // The tree and ActionList are cleared together; with no object chosen both stay empty.
            advTree_ActionList.Nodes.Clear();
            ActionList.Clear();
            if (m_SelectElement == null)
            {
                return;
            }
            // Actions are visited in array order, so the tree and the exported action records keep
            // the object's own action order.
            KAction[] actions = m_SelectElement.Actions;
            foreach (KAction action in actions)
            {
                if (action.Type == EnumActionType.EAT_Bind)
                {
                    // A bind action whose source ID is not -1 is skipped; only binds with source
                    // -1 are listed.
                    int src = (int)action[EnumPropertyType.EPT_Action_Bind_SourceElementID];
                    if (src != -1)
                    {
                        continue;
                    }
                }

                // Track actions of these three kinds are never listed or exported.
                if (action.Type == EnumActionType.EAT_Track ||
                    action.Type == EnumActionType.EAT_TrackCLK ||
                    action.Type == EnumActionType.EAT_TrackBlur)
                {
                    continue;
                }
                // KMani's constructor already sets these defaults. They are set again here, so an
                // action entry has an empty ManiName and a non-null Action.
                KMani m = new KMani();
                m.Action = action;
                m.LocalSpace = false;
                m.ManiName = "";
                // Each entry starts at its action's own start frame and in world space; the user
                // can change both before export.
                m.StartFrame = action.StartFrame;
                DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                node.Name = action.Name;
                node.Text = action.Text;
                node.FullRowBackground = true;
                // The KMani in the node's Tag and the one in ActionList are the same object, so
                // edits made through the selected node show up in the exported list.
                node.Tag = m;
                advTree_ActionList.Nodes.Add(node);
                ActionList.Add(m);
            }
        }
        /// <summary>
        /// Copies the clicked entry's values into the edit controls. The change handlers below then
        /// write to whichever node is selected at the moment of each edit.
        /// </summary>
        private void advTree_ActionList_Click(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node node = advTree_ActionList.SelectedNode;
            if (node == null)
            {
                return;
            }
            // The as-cast returns null for a node whose Tag is not a KMani. The handler then
            // returns without changing the controls.
            KMani m = node.Tag as KMani;
            if (m == null)
            {
                return;
            }
            // Filling these controls raises their change handlers, which write the same values
            // back into this entry.
            textBox_StartFrame.Text = m.StartFrame.ToString();
            checkBox_LocalSpace.Checked = m.LocalSpace;
        }
        /// <summary>
        /// Writes the typed start frame into the selected action entry. With no node selected, the
        /// text is not stored in any entry.
        /// </summary>
        private void textBox_StartFrame_TextChanged(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node node = advTree_ActionList.SelectedNode;
            if (node == null)
            {
                return;
            }
            KMani m = node.Tag as KMani;
            if (m == null)
            {
                return;
            }
            // Text that does not parse as an int, such as an empty box or a partly typed sign, is
            // ignored, and the last valid frame is kept.
            try
            {
                int nFrame = int.Parse(textBox_StartFrame.Text);
                m.StartFrame = nFrame;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the checkbox state as the selected action entry's local-space flag. Nothing is
        /// stored when no node is selected.
        /// </summary>
        private void checkBox_LocalSpace_CheckedChanged(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node node = advTree_ActionList.SelectedNode;
            if (node == null)
            {
                return;
            }
            KMani m = node.Tag as KMani;
            if (m == null)
            {
                return;
            }
            m.LocalSpace = checkBox_LocalSpace.Checked;
        }

        /// <summary>
        /// Adds one file entry per path chosen in a multi-select open dialog. Each entry goes to
        /// both advTree_ManiList and ManiList.
        /// </summary>
        private void buttonItem_AddMani_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "noName (*.mani)|*.mani";
            openFileDialog1.Multiselect = true;
            openFileDialog1.FileName = "";
            // On cancel nothing is added.
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Choosing the same file twice adds a second entry, and both are exported.
            foreach (string strFileName in openFileDialog1.FileNames)
            {
                // A file entry keeps its full path as ManiName, starts at frame 0 and stays in
                // world space until edited. Its Action stays null.
                KMani m = new KMani();
                m.ManiName = strFileName;
                m.StartFrame = 0;
                m.Action = null;
                DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                node.Text = m.ManiName;
                // The node shows the full path, and the node's Name is the same path.
                node.Name = strFileName;
                node.FullRowBackground = true;
                node.Tag = m;
                advTree_ManiList.Nodes.Add(node);
                ManiList.Add(m);
            }
        }

        /// <summary>
        /// The file-list counterpart of advTree_ActionList_Click. It loads the clicked entry into
        /// the file tab's start-frame box and checkbox.
        /// </summary>
        private void advTree_ManiList_Click_1(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node node = advTree_ManiList.SelectedNode;
            if (node == null)
            {
                return;
            }
            KMani m = node.Tag as KMani;
            if (m == null)
            {
                return;
            }
            textBox_ManiStartFrame.Text = m.StartFrame.ToString();
            checkBox_ManiLocalSpace.Checked = m.LocalSpace;
        }

        /// <summary>
        /// Writes the file tab's start frame into the selected file entry, when one is selected.
        /// </summary>
        private void textBox_ManiStartFrame_TextChanged(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node node = advTree_ManiList.SelectedNode;
            if (node == null)
            {
                return;
            }
            KMani m = node.Tag as KMani;
            if (m == null)
            {
                return;
            }
            // As for actions, text that does not parse leaves the previous start frame unchanged.
            try
            {
                int nFrame = int.Parse(textBox_ManiStartFrame.Text);
                m.StartFrame = nFrame;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stores the file tab's checkbox as the selected file entry's local-space flag.
        /// </summary>
        private void checkBox_ManiLocalSpace_CheckedChanged(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node node = advTree_ManiList.SelectedNode;
            if (node == null)
            {
                return;
            }
            KMani m = node.Tag as KMani;
            if (m == null)
            {
                return;
            }
            m.LocalSpace = checkBox_ManiLocalSpace.Checked;
        }

        /// <summary>
        /// Deletes only the selected action from this export. The object's own actions are left
        /// alone.
        /// </summary>
        private void button_DeleteAction_Click(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node node = advTree_ActionList.SelectedNode;
            if (node == null)
            {
                return;
            }
            KMani m = node.Tag as KMani;
            if (m == null)
            {
                return;
            }
            // The node and the list entry are removed together so the tree and the exported list
            // stay the same length.
            advTree_ActionList.Nodes.Remove(node);
            ActionList.Remove(m);
        }

        /// <summary>
        /// Deletes the selected file entry from the export. The file on disk is left alone.
        /// </summary>
        private void buttonItem_DeleteMani_Click(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node node = advTree_ManiList.SelectedNode;
            if (node == null)
            {
                return;
            }
            KMani m = node.Tag as KMani;
            if (m == null)
            {
                return;
            }
            // The tree node and ManiList entry are removed as a pair to keep the two in step.
            advTree_ManiList.Nodes.Remove(node);
            ManiList.Remove(m);
        }

        /// <summary>
        /// Packs the current selections into a native buffer and hands it to the engine. Both the
        /// Apply button and the Export button are wired to this handler.
        /// </summary>
        private void button_Export_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "ActionGroup (*.mani)|*.mani";
            saveFileDialog1.InitialDirectory = EditorLayer.SourcesDir;
            saveFileDialog1.FileName = "";
            // The dialog's return value is not read; cancelling is detected through FileName.
            saveFileDialog1.ShowDialog();
            // FileName was cleared before the dialog, so it is still empty when the user cancels,
            // and nothing is exported.
            if (saveFileDialog1.FileName == "")
            {
                return;
            }

            int nConsultElement = -1;
            // Worked size: 532 bytes of fixed space, then per added file two 260-byte slots plus
            // two 4-byte ints, then per action three 4-byte ints. With 2 files and 3 actions that
            // is 532 + 1040 + 16 + 36 = 1624 bytes.
            int nBufferLength = 532 + ManiList.Count * 2 * 260 +
                ManiList.Count * 4 * 2 + ActionList.Count * 4 * 3;
            // The helper is created with the computed size. Each following CopyFrom appends the
            // next field to it.
            AtlDataHelper helper = new AtlDataHelper(nBufferLength);
            // The output path is the first field in the buffer.
            helper.CopyFrom(saveFileDialog1.FileName);

            if (m_ConsultElement != null)
            {
                // The actor's ID is cast to int so that -1 can mean no reference actor.
                nConsultElement = (int)m_ConsultElement.ID;
            }
            // The write order here (path, reference ID, file count, file records, action count,
            // action records) is the layout the engine reads; reordering or adding a field changes
            // the buffer format.
            helper.CopyFrom(nConsultElement);
            helper.CopyFrom(ManiList.Count);
            foreach (KMani m in ManiList)
            {
                // Each file record is its path, start frame and local-space flag as 0 or 1.
                helper.CopyFrom(m.ManiName);
                helper.CopyFrom(m.StartFrame);
                helper.CopyFrom(m.LocalSpace ? 1 : 0);
            }
            helper.CopyFrom(ActionList.Count);
            // Every ActionList entry comes from FillPlotActionList with Action set, so m.Action is
            // not null here.
            foreach (KMani m in ActionList)
            {
                // Each action record is its ID, start frame and local-space flag as 0 or 1, three
                // ints, matching the 4 * 3 per action in the size above.
                helper.CopyFrom((int)m.Action.ID);
                helper.CopyFrom(m.StartFrame);
                helper.CopyFrom(m.LocalSpace ? 1 : 0);
            }

            // The command carries an action-type code and the buffer. The length passed is
            // helper.Length as the helper reports it, not the computed nBufferLength.
            KMovieCommandArg arg = new KMovieCommandArg();
            arg.nActionType = 68;
            arg.nBufferLength = helper.Length;
            arg.pbyBuffer = helper.Ptr;
            // The argument is passed by ref to OnAction along with the engine's handler.
            InteractiveHelper<KMovieCommandArg> interactiveHelper = new InteractiveHelper<KMovieCommandArg>();
            // The engine receives only the buffer pointer and length, so the buffer must stay
            // allocated until this call returns.
            interactiveHelper.OnAction(ref arg, EngineLayer.atlEditor.OnAction);
            // The buffer is freed only after the engine call has finished.
            helper.FreeHGlobal();

        }
        #region  Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only when disposing from code, then lets the base form
            // clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.Button button_SelectObject;
        private LabelX label_ObjectText;
        private LabelX labelX5;
        /// <summary>
        /// Sits outside the split container, below it. Like button_Export, its Click runs
        /// button_Export_Click.
        /// </summary>
        private System.Windows.Forms.Button button_Apply;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Each node's Tag is the same KMani object held in ActionList.
        /// </summary>
        private DevComponents.AdvTree.AdvTree advTree_ActionList;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabItem2;
        /// <summary>
        /// Each node's Tag is the same KMani object held in ManiList.
        /// </summary>
        private DevComponents.AdvTree.AdvTree advTree_ManiList;
        private System.Windows.Forms.Button button_Export;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        /// <summary>
        /// Its CheckedChanged runs checkBox_LocalSpace_CheckedChanged, which also fires when a tree
        /// click sets Checked.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox_LocalSpace;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX label_Consult;
        private System.Windows.Forms.Button button_Consult;
        /// <summary>
        /// Its TextChanged runs textBox_StartFrame_TextChanged, which also fires when a tree click
        /// sets Text.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_StartFrame;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.LabelX labelX2;
        /// <summary>
        /// The file tab's start-frame box. Its edits go only to the selected file entry.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_ManiStartFrame;
        private System.Windows.Forms.CheckBox checkBox_ManiLocalSpace;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private DevComponents.DotNetBar.Bar bar1;
        /// <summary>
        /// Opens the multi-select .mani dialog in buttonItem_AddMani_Click.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem buttonItem_AddMani;
        private DevComponents.DotNetBar.Bar bar2;
        /// <summary>
        /// Removes the selected action entry; the file tab has its own delete button.
        /// </summary>
        private DevComponents.DotNetBar.ButtonItem button_DeleteAction;
        private DevComponents.DotNetBar.ButtonItem buttonItem_DeleteMani;
        private LabelX labelX4;
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KActionGroupExportPanel));
            this.button_SelectObject = new System.Windows.Forms.Button();
            this.label_ObjectText = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.button_Apply = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.label_Consult = new DevComponents.DotNetBar.LabelX();
            this.button_Consult = new System.Windows.Forms.Button();
            this.button_Export = new System.Windows.Forms.Button();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.textBox_ManiStartFrame = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_ManiLocalSpace = new System.Windows.Forms.CheckBox();
            this.advTree_ManiList = new DevComponents.AdvTree.AdvTree();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_AddMani = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_DeleteMani = new DevComponents.DotNetBar.ButtonItem();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.textBox_StartFrame = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.checkBox_LocalSpace = new System.Windows.Forms.CheckBox();
            this.advTree_ActionList = new DevComponents.AdvTree.AdvTree();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.button_DeleteAction = new DevComponents.DotNetBar.ButtonItem();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_ManiList)).BeginInit();
            this.advTree_ManiList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.tabControlPanel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_ActionList)).BeginInit();
            this.advTree_ActionList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            this.SuspendLayout();
            // 
            // button_SelectObject
            // 
            this.button_SelectObject.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_SelectObject.BackgroundImage")));
            this.button_SelectObject.FlatAppearance.BorderSize = 0;
            this.button_SelectObject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_SelectObject.ForeColor = System.Drawing.Color.Silver;
            this.button_SelectObject.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button_SelectObject.Location = new System.Drawing.Point(298, 18);
            this.button_SelectObject.Name = "button_SelectObject";
            this.button_SelectObject.Size = new System.Drawing.Size(24, 24);
            this.button_SelectObject.TabIndex = 49;
            this.button_SelectObject.UseVisualStyleBackColor = true;
            this.button_SelectObject.Click += new System.EventHandler(this.button_SelectObject_Click);
            // 
            // label_ObjectText
            // 
            this.label_ObjectText.ForeColor = System.Drawing.Color.Silver;
            this.label_ObjectText.Location = new System.Drawing.Point(75, 18);
            this.label_ObjectText.Name = "label_ObjectText";
            this.label_ObjectText.Size = new System.Drawing.Size(217, 23);
            this.label_ObjectText.TabIndex = 48;
            this.label_ObjectText.Text = "None";
            // 
            // labelX5
            // 
            this.labelX5.ForeColor = System.Drawing.Color.Silver;
            this.labelX5.Location = new System.Drawing.Point(25, 18);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(44, 23);
            this.labelX5.TabIndex = 47;
            this.labelX5.Text = "对象";
            // 
            // button_Apply
            // 
            this.button_Apply.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Apply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Apply.BackgroundImage")));
            this.button_Apply.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Apply.FlatAppearance.BorderSize = 0;
            this.button_Apply.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_Apply.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_Apply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Apply.ForeColor = System.Drawing.Color.Silver;
            this.button_Apply.Location = new System.Drawing.Point(12, 485);
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Size = new System.Drawing.Size(220, 22);
            this.button_Apply.TabIndex = 50;
            this.button_Apply.Text = "导出";
            this.button_Apply.UseVisualStyleBackColor = false;
            this.button_Apply.Click += new System.EventHandler(this.button_Export_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.labelX4);
            this.splitContainer1.Panel1.Controls.Add(this.labelX1);
            this.splitContainer1.Panel1.Controls.Add(this.label_Consult);
            this.splitContainer1.Panel1.Controls.Add(this.button_Consult);
            this.splitContainer1.Panel1.Controls.Add(this.button_Export);
            this.splitContainer1.Panel1.Controls.Add(this.labelX5);
            this.splitContainer1.Panel1.Controls.Add(this.label_ObjectText);
            this.splitContainer1.Panel1.Controls.Add(this.button_SelectObject);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(635, 412);
            this.splitContainer1.SplitterDistance = 91;
            this.splitContainer1.TabIndex = 51;
            // 
            // labelX1
            // 
            this.labelX1.ForeColor = System.Drawing.Color.Silver;
            this.labelX1.Location = new System.Drawing.Point(25, 51);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(44, 23);
            this.labelX1.TabIndex = 51;
            this.labelX1.Text = "参照物";
            // 
            // label_Consult
            // 
            this.label_Consult.ForeColor = System.Drawing.Color.Silver;
            this.label_Consult.Location = new System.Drawing.Point(75, 51);
            this.label_Consult.Name = "label_Consult";
            this.label_Consult.Size = new System.Drawing.Size(217, 23);
            this.label_Consult.TabIndex = 52;
            this.label_Consult.Text = "None";
            // 
            // button_Consult
            // 
            this.button_Consult.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Consult.BackgroundImage")));
            this.button_Consult.FlatAppearance.BorderSize = 0;
            this.button_Consult.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Consult.ForeColor = System.Drawing.Color.Silver;
            this.button_Consult.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button_Consult.Location = new System.Drawing.Point(298, 50);
            this.button_Consult.Name = "button_Consult";
            this.button_Consult.Size = new System.Drawing.Size(24, 24);
            this.button_Consult.TabIndex = 53;
            this.button_Consult.UseVisualStyleBackColor = true;
            this.button_Consult.Click += new System.EventHandler(this.button_Consult_Click);
            // 
            // button_Export
            // 
            this.button_Export.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Export.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button_Export.BackgroundImage")));
            this.button_Export.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Export.FlatAppearance.BorderSize = 0;
            this.button_Export.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_Export.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_Export.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Export.ForeColor = System.Drawing.Color.Silver;
            this.button_Export.Location = new System.Drawing.Point(394, 23);
            this.button_Export.Name = "button_Export";
            this.button_Export.Size = new System.Drawing.Size(110, 22);
            this.button_Export.TabIndex = 50;
            this.button_Export.Text = "导出";
            this.button_Export.UseVisualStyleBackColor = false;
            this.button_Export.Click += new System.EventHandler(this.button_Export_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.CloseButtonPosition = DevComponents.DotNetBar.eTabCloseButtonPosition.Right;
            this.tabControl1.ColorScheme.TabBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControl1.ColorScheme.TabBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.tabControl1.ColorScheme.TabBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.tabControl1.ColorScheme.TabItemBackground = System.Drawing.Color.FromArgb(71, 71, 71);
            this.tabControl1.ColorScheme.TabItemBackground2 = System.Drawing.Color.FromArgb(43, 43, 43);
            this.tabControl1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(216, 220, 226), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(180, 189, 199), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(212, 217, 223), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(235, 235, 235), 1F)});
            this.tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.FromArgb(27, 27, 27);
            this.tabControl1.ColorScheme.TabItemBorderDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.tabControl1.ColorScheme.TabItemBorderLight = System.Drawing.Color.FromArgb(70, 70, 70);
            this.tabControl1.ColorScheme.TabItemHotBackground = System.Drawing.Color.FromArgb(107, 107, 107);
            this.tabControl1.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.FromArgb(64, 64, 64);
            this.tabControl1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tabControl1.ColorScheme.TabItemHotBorder = System.Drawing.Color.FromArgb(27, 27, 27);
            this.tabControl1.ColorScheme.TabItemHotBorderDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.tabControl1.ColorScheme.TabItemHotBorderLight = System.Drawing.Color.FromArgb(70, 70, 70);
            this.tabControl1.ColorScheme.TabItemHotText = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.FromArgb(90, 90, 90);
            this.tabControl1.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(54, 54, 54);
            this.tabControl1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(247, 247, 247), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(247, 247, 247), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(247, 247, 247), 1F)});
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.FromArgb(27, 27, 27);
            this.tabControl1.ColorScheme.TabItemSelectedBorderDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.tabControl1.ColorScheme.TabItemSelectedBorderLight = System.Drawing.Color.FromArgb(70, 70, 70);
            this.tabControl1.ColorScheme.TabItemSelectedText = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabItemSeparator = System.Drawing.Color.FromArgb(83, 83, 83);
            this.tabControl1.ColorScheme.TabItemSeparatorShade = System.Drawing.Color.FromArgb(83, 83, 83);
            this.tabControl1.ColorScheme.TabItemText = System.Drawing.Color.White;
            this.tabControl1.ColorScheme.TabPanelBackground = System.Drawing.Color.FromArgb(83, 83, 83);
            this.tabControl1.ColorScheme.TabPanelBackground2 = System.Drawing.Color.FromArgb(83, 83, 83);
            this.tabControl1.ColorScheme.TabPanelBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ForeColor = System.Drawing.Color.Silver;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(635, 317);
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem2);
            this.tabControl1.Text = "tabControl1";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.textBox_ManiStartFrame);
            this.tabControlPanel2.Controls.Add(this.labelX2);
            this.tabControlPanel2.Controls.Add(this.checkBox_ManiLocalSpace);
            this.tabControlPanel2.Controls.Add(this.advTree_ManiList);
            this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new System.Drawing.Size(635, 292);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(83, 83, 83);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(83, 83, 83);
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(22, 22, 22);
            this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 2;
            this.tabControlPanel2.TabItem = this.tabItem2;
            // 
            // textBox_ManiStartFrame
            // 
            this.textBox_ManiStartFrame.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.textBox_ManiStartFrame.Border.Class = "TextBoxBorder";
            this.textBox_ManiStartFrame.ForeColor = System.Drawing.Color.Silver;
            this.textBox_ManiStartFrame.Location = new System.Drawing.Point(98, 224);
            this.textBox_ManiStartFrame.Name = "textBox_ManiStartFrame";
            this.textBox_ManiStartFrame.Size = new System.Drawing.Size(79, 21);
            this.textBox_ManiStartFrame.TabIndex = 8;
            this.textBox_ManiStartFrame.Text = "0";
            this.textBox_ManiStartFrame.TextChanged += new System.EventHandler(this.textBox_ManiStartFrame_TextChanged);
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.labelX2.Location = new System.Drawing.Point(12, 224);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(55, 23);
            this.labelX2.TabIndex = 7;
            this.labelX2.Text = "开始帧";
            // 
            // checkBox_ManiLocalSpace
            // 
            this.checkBox_ManiLocalSpace.AutoSize = true;
            this.checkBox_ManiLocalSpace.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.checkBox_ManiLocalSpace.Location = new System.Drawing.Point(198, 224);
            this.checkBox_ManiLocalSpace.Name = "checkBox_ManiLocalSpace";
            this.checkBox_ManiLocalSpace.Size = new System.Drawing.Size(72, 16);
            this.checkBox_ManiLocalSpace.TabIndex = 6;
            this.checkBox_ManiLocalSpace.Text = "相对坐标";
            this.checkBox_ManiLocalSpace.UseVisualStyleBackColor = false;
            this.checkBox_ManiLocalSpace.CheckedChanged += new System.EventHandler(this.checkBox_ManiLocalSpace_CheckedChanged);
            // 
            // advTree_ManiList
            // 
            this.advTree_ManiList.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree_ManiList.AllowDrop = true;
            this.advTree_ManiList.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_ManiList.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_ManiList.Controls.Add(this.bar1);
            this.advTree_ManiList.Dock = System.Windows.Forms.DockStyle.Top;
            this.advTree_ManiList.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.advTree_ManiList.Location = new System.Drawing.Point(1, 1);
            this.advTree_ManiList.Name = "advTree_ManiList";
            this.advTree_ManiList.NodesConnector = this.nodeConnector2;
            this.advTree_ManiList.NodeStyle = this.elementStyle2;
            this.advTree_ManiList.PathSeparator = ";";
            this.advTree_ManiList.Size = new System.Drawing.Size(633, 208);
            this.advTree_ManiList.Styles.Add(this.elementStyle2);
            this.advTree_ManiList.TabIndex = 0;
            this.advTree_ManiList.Text = "advTree2";
            this.advTree_ManiList.Click += new System.EventHandler(this.advTree_ManiList_Click_1);
            // 
            // bar1
            // 
            this.bar1.BackColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_AddMani,
            this.buttonItem_DeleteMani});
            this.bar1.Location = new System.Drawing.Point(0, 181);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(633, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItem_AddMani
            // 
            this.buttonItem_AddMani.ImagePaddingHorizontal = 8;
            this.buttonItem_AddMani.Name = "buttonItem_AddMani";
            this.buttonItem_AddMani.Text = "增加";
            this.buttonItem_AddMani.Click += new System.EventHandler(this.buttonItem_AddMani_Click);
            // 
            // buttonItem_DeleteMani
            // 
            this.buttonItem_DeleteMani.ImagePaddingHorizontal = 8;
            this.buttonItem_DeleteMani.Name = "buttonItem_DeleteMani";
            this.buttonItem_DeleteMani.Text = "删除";
            this.buttonItem_DeleteMani.Click += new System.EventHandler(this.buttonItem_DeleteMani_Click);
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabControlPanel2;
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "mani列表";
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.statusStrip1);
            this.tabControlPanel1.Controls.Add(this.textBox_StartFrame);
            this.tabControlPanel1.Controls.Add(this.labelX3);
            this.tabControlPanel1.Controls.Add(this.checkBox_LocalSpace);
            this.tabControlPanel1.Controls.Add(this.advTree_ActionList);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 25);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(635, 292);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(83, 83, 83);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(83, 83, 83);
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(22, 22, 22);
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(1, 269);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(633, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.Visible = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // textBox_StartFrame
            // 
            this.textBox_StartFrame.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.textBox_StartFrame.Border.Class = "TextBoxBorder";
            this.textBox_StartFrame.ForeColor = System.Drawing.Color.Silver;
            this.textBox_StartFrame.Location = new System.Drawing.Point(98, 224);
            this.textBox_StartFrame.Name = "textBox_StartFrame";
            this.textBox_StartFrame.Size = new System.Drawing.Size(79, 21);
            this.textBox_StartFrame.TabIndex = 5;
            this.textBox_StartFrame.Text = "0";
            this.textBox_StartFrame.TextChanged += new System.EventHandler(this.textBox_StartFrame_TextChanged);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.labelX3.Location = new System.Drawing.Point(12, 224);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(55, 23);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "开始帧";
            // 
            // checkBox_LocalSpace
            // 
            this.checkBox_LocalSpace.AutoSize = true;
            this.checkBox_LocalSpace.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.checkBox_LocalSpace.Location = new System.Drawing.Point(198, 224);
            this.checkBox_LocalSpace.Name = "checkBox_LocalSpace";
            this.checkBox_LocalSpace.Size = new System.Drawing.Size(72, 16);
            this.checkBox_LocalSpace.TabIndex = 1;
            this.checkBox_LocalSpace.Text = "相对坐标";
            this.checkBox_LocalSpace.UseVisualStyleBackColor = false;
            this.checkBox_LocalSpace.CheckedChanged += new System.EventHandler(this.checkBox_LocalSpace_CheckedChanged);
            // 
            // advTree_ActionList
            // 
            this.advTree_ActionList.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree_ActionList.AllowDrop = true;
            this.advTree_ActionList.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_ActionList.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_ActionList.Controls.Add(this.bar2);
            this.advTree_ActionList.Dock = System.Windows.Forms.DockStyle.Top;
            this.advTree_ActionList.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.advTree_ActionList.Location = new System.Drawing.Point(1, 1);
            this.advTree_ActionList.Name = "advTree_ActionList";
            this.advTree_ActionList.NodesConnector = this.nodeConnector1;
            this.advTree_ActionList.NodeStyle = this.elementStyle1;
            this.advTree_ActionList.PathSeparator = ";";
            this.advTree_ActionList.Size = new System.Drawing.Size(633, 208);
            this.advTree_ActionList.Styles.Add(this.elementStyle1);
            this.advTree_ActionList.TabIndex = 0;
            this.advTree_ActionList.Text = "advTree1";
            this.advTree_ActionList.Click += new System.EventHandler(this.advTree_ActionList_Click);
            // 
            // bar2
            // 
            this.bar2.BackColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.bar2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar2.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.button_DeleteAction});
            this.bar2.Location = new System.Drawing.Point(0, 181);
            this.bar2.Name = "bar2";
            this.bar2.Size = new System.Drawing.Size(633, 27);
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.bar2.TabIndex = 1;
            this.bar2.TabStop = false;
            this.bar2.Text = "bar2";
            // 
            // button_DeleteAction
            // 
            this.button_DeleteAction.ImagePaddingHorizontal = 8;
            this.button_DeleteAction.Name = "button_DeleteAction";
            this.button_DeleteAction.Text = "删除";
            this.button_DeleteAction.Click += new System.EventHandler(this.button_DeleteAction_Click);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "剧情内action";
            // 
            // labelX4
            // 
            this.labelX4.ForeColor = System.Drawing.Color.Silver;
            this.labelX4.Location = new System.Drawing.Point(348, 51);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(256, 23);
            this.labelX4.TabIndex = 54;
            this.labelX4.Text = "参照物目前只对摄像机动画有效";
            // 
            // KActionGroupExportPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(635, 412);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.button_Apply);
            this.DoubleBuffered = true;
            this.Name = "KActionGroupExportPanel";
            this.Text = "Action组导出";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_ManiList)).EndInit();
            this.advTree_ManiList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_ActionList)).EndInit();
            this.advTree_ActionList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region class

        /// <summary>
        /// One export entry: either a timeline action, where Action is set and ManiName is empty,
        /// or an added file, where ManiName holds the path and Action is null.
        /// </summary>
        public class KMani
        {
            /// <summary>
            /// Holds the full path for a file entry and is written into the buffer as the record's
            /// first field. For action entries it is empty and is not exported.
            /// </summary>
            private string m_strManiName;
            public string ManiName
            {
                get { return m_strManiName; }
                set { m_strManiName = value; }
            }
            /// <summary>
            /// Starts at the action's own start frame for action entries and at 0 for file entries.
            /// Any int the user types replaces it, including negative values.
            /// </summary>
            private int m_nStartFrame;
            public int StartFrame
            {
                get { return m_nStartFrame; }
                set { m_nStartFrame = value; }
            }
            /// <summary>
            /// Written to the buffer as 1 when true and 0 when false.
            /// </summary>
            private bool m_bLocalSpace;
            public bool LocalSpace
            {
                get { return m_bLocalSpace; }
                set { m_bLocalSpace = value; }
            }

            /// <summary>
            /// The listed action for an action entry, whose ID is cast to int on export. It is null
            /// for file entries.
            /// </summary>
            private KAction m_Action;
            public KAction Action
            {
                get { return m_Action; }
                set { m_Action = value; }
            }

            /// <summary>
            /// Defaults are an empty name, frame 0, world space and no action.
            /// </summary>
            public KMani()
            {
                m_strManiName = "";
                m_nStartFrame = 0;
                m_bLocalSpace = false;
                m_Action = null;
            }
        }
        #endregion
    }
}
