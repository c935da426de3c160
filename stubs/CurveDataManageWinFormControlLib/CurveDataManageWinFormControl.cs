// Replaces CurveDataManageWinFormControlLib.CurveDataManageWinFormControl of the curve library (a
// WPF line manager hosted in WinForms) with a plain WinForms control: the tree of the curve
// editor's lines (selecting sets the current line, ticking shows a line's curves) and the
// add-key, play, stop and go-to-key buttons.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CurveDataEditControlLib;
using CurveDataEditControlLib.Elements;
using CurveDataEditWinFormControlLib;

namespace CurveDataManageWinFormControlLib
{
    public class CurveDataManageWinFormControl : UserControl
    {
        readonly TreeView m_Tree = new TreeView();
        readonly ToolStrip m_Tools = new ToolStrip();
        readonly ToolStripButton m_PrevKey;
        readonly ToolStripButton m_NextKey;
        readonly Timer m_Timer = new Timer();
        CurveDataEditor m_Editor;
        int m_nTreeVersion = -1;

        public CurveDataManageWinFormControl()
        {
            m_Tools.Items.Add("添加关键帧", null, (s, e) => Raise(OnAddKeyFrame));
            m_Tools.Items.Add("播放", null, (s, e) => Raise(OnBeginAnimation));
            m_Tools.Items.Add("停止", null, (s, e) => Raise(OnStopAnimation));
            m_PrevKey = new ToolStripButton("<|", null, (s, e) => { if (m_Editor != null) m_Editor.GotoKeyFrame(false); });
            m_NextKey = new ToolStripButton("|>", null, (s, e) => { if (m_Editor != null) m_Editor.GotoKeyFrame(true); });
            m_PrevKey.ToolTipText = "上一关键帧";
            m_NextKey.ToolTipText = "下一关键帧";
            m_Tools.Items.Add(m_PrevKey);
            m_Tools.Items.Add(m_NextKey);
            GotoKeyFrameButtonVisible = false;

            m_Tree.Dock = DockStyle.Fill;
            m_Tree.CheckBoxes = true;
            m_Tree.HideSelection = false;
            m_Tree.AfterSelect += (s, e) => { if (e.Action != TreeViewAction.Unknown && m_Editor != null) m_Editor.SetCurrentLine((Line)e.Node.Tag); };
            m_Tree.AfterCheck += (s, e) => { if (e.Action != TreeViewAction.Unknown) ((Line)e.Node.Tag).Checked = e.Node.Checked; };
            Controls.Add(m_Tree);
            Controls.Add(m_Tools);

            m_Timer.Interval = 100;
            m_Timer.Tick += (s, e) => { if (m_Editor != null && m_Editor.StructureVersion != m_nTreeVersion) RebuildTree(); };
        }

        public event EventHandler OnAddKeyFrame;
        public event EventHandler OnBeginAnimation;
        public event EventHandler OnStopAnimation;

        public bool GotoKeyFrameButtonVisible
        {
            get { return m_PrevKey.Available; }
            set { m_PrevKey.Available = value; m_NextKey.Available = value; }
        }

        /// <summary>Shows the lines of this curve editor.</summary>
        public void Init(CurveDataEditWinFormControl editor)
        {
            m_Editor = editor.Editor;
            m_Editor.AfterCurrentLineChanged += (s, e) => SelectCurrentLine();
            RebuildTree();
            m_Timer.Start();
        }

        /// <summary>
        /// Ticks or unticks the lines. Ticking makes the first of them current; unticking the
        /// current line (or a line above it) leaves no current line.
        /// </summary>
        public void SetTreeViewItemChecked(List<int> lineIds, bool check)
        {
            if (m_Editor == null)
                return;
            foreach (int id in lineIds)
            {
                Line line = m_Editor.GetLine(id);
                if (line == null)
                    continue;
                line.Checked = check;
                if (!check)
                    for (Line l = m_Editor.CurrentLine; l != null; l = l.Parent)
                        if (l == line)
                            m_Editor.SetCurrentLine((Line)null);
            }
            if (check && lineIds.Count > 0)
                m_Editor.SetCurrentLine(lineIds[0]);
            RebuildTree();
        }

        void RebuildTree()
        {
            m_nTreeVersion = m_Editor.StructureVersion;
            m_Tree.BeginUpdate();
            m_Tree.Nodes.Clear();
            foreach (Line line in m_Editor.RootLines)
                AddNode(m_Tree.Nodes, line);
            m_Tree.EndUpdate();
            SelectCurrentLine();
        }

        void AddNode(TreeNodeCollection nodes, Line line)
        {
            TreeNode node = nodes.Add(line.Name);
            node.Tag = line;
            node.Checked = line.Checked;
            foreach (Line sub in line.SubLines)
                AddNode(node.Nodes, sub);
            node.Expand();
        }

        void SelectCurrentLine()
        {
            m_Tree.SelectedNode = Find(m_Tree.Nodes, m_Editor.CurrentLine);
        }

        static TreeNode Find(TreeNodeCollection nodes, Line line)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == line)
                    return node;
                TreeNode found = Find(node.Nodes, line);
                if (found != null)
                    return found;
            }
            return null;
        }

        void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_Timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
