/*
 * Actor tool window. It hosts the player list and the NPC list as child forms on two tabs, with a
 * bottom label naming the current actor. Only the player list receives this tool in its
 * constructor. OnChangeSelectActor relabels the window from an actor's template model file.
 * OnAfterSaveActorFile, an event handler, refreshes and saves the DIY resource data and then
 * relabels the same actor so a newly saved file name appears.
 */
using System;
using System.Windows.Forms;

using KMovieEngineInteroperation;
using ResourcePack;

namespace MovieEditor2005.ActorEditor
{
    //----------------------------------------------------------
    // 类名称：KPlayerCheckTool  角色工具：角色列表、NPC列表，显示选中的角色
    //----------------------------------------------------------
    public class KPlayerCheckTool : Form
    {
        private TabControl          m_TabControl    = new TabControl();
        private Label               m_ActorLabel    = new Label();
        private KPlayerListForm     m_PlayerList    = null;
        private KPlayerNpcListForm  m_NpcList       = null;
        private KGMovieActorCLR     m_SelectActor   = null;

        public KPlayerCheckTool()
        {
            this.Text = "角色";
            this.ClientSize = new System.Drawing.Size(285, 520);

            // Only the player list gets a reference back to this tool; the NPC list is created
            // without one.
            m_PlayerList = new KPlayerListForm(this);
            m_NpcList = new KPlayerNpcListForm();
            AddPage("角色", m_PlayerList);
            AddPage("NPC", m_NpcList);

            m_TabControl.Dock = DockStyle.Fill;
            m_ActorLabel.Dock = DockStyle.Bottom;
            m_ActorLabel.Text = "未选择角色";
            this.Controls.Add(m_TabControl);
            // The label is added after the tab control. WinForms then docks it first, so the Fill
            // tab control takes only the space above it.
            this.Controls.Add(m_ActorLabel);
            // 关闭工具时列表窗口释放它们的角色
            this.FormClosing += delegate { m_PlayerList.Close(); };
        }

        private void AddPage(string strText, Form frm)
        {
            TabPage page = new TabPage(strText);
            // A child form must stop being top-level before it can be placed inside a tab page.
            // Show is still needed to make it visible there.
            frm.TopLevel = false;
            frm.Dock = DockStyle.Fill;
            page.Controls.Add(frm);
            frm.Show();
            m_TabControl.TabPages.Add(page);
        }

        /// <summary>
        /// 列表里选中（null 为取消选择或删除）的角色
        /// </summary>
        public void OnChangeSelectActor(KGMovieActorCLR actor)
        {
            m_SelectActor = actor;
            // A null actor skips the property lookup. A value that is not a string also becomes
            // null and is shown as "未保存".
            string strFile = (actor == null) ? null : ActorEditorCommandHelper.GetObjectProperty(actor, EnumPropertyType.EPT_Object_Actor_TemplateMDL, 0u) as string;
            if (actor == null)
            {
                m_ActorLabel.Text = "未选择角色";
            }
            else
            {
                // For example, an actor whose template file is "npc01.mdl" shows "当前角色：npc01.mdl",
                // and one without a file shows "当前角色：未保存".
                m_ActorLabel.Text = "当前角色：" + (strFile == null ? "未保存" : strFile);
            }
        }

        /// <summary>
        /// 新保存的角色文件加入资源列表（DIY资源），放置时才能按路径找到
        /// </summary>
        public void OnAfterSaveActorFile(object sender, EventArgs e)
        {
            // Rebuilds the DIY data from the working directory and the Source folder under the
            // start-up path, then writes it to ResourcePack.
            ResourceHelper.Instance.ReFreshDIYData(EditorLayer.WorkingDir, EditorLayer.StartupPath + "\\Source\\");
            ResourceHelper.Instance.SaveDIYData(EditorLayer.StartupPath + "\\ResourcePack");
            // Passing the stored actor again rereads its template property, which may only have
            // been set by the save.
            OnChangeSelectActor(m_SelectActor);
        }
    }
}
