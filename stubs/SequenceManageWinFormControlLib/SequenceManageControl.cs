// Stands in for SequenceManageWinFormControlLib.SequenceManageControl (outside library): the WinForms pane with a
// title (HeaderName) over the WPF sequence list (SequenceManageControlLib.Controls.SequenceManageListControl) bound
// to a timeline. WPF is touched only from Bind (through SequenceManageHost), so the pane itself is created where
// WPF cannot run; the events keep their handlers in plain Delegate fields for the same reason.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AnimationTimeShaftControlLib.Events;

namespace SequenceManageWinFormControlLib
{
    public class SequenceManageControl : UserControl
    {
        private Label headerLabel;
        private object currentHost;

        private Delegate onAddNode;
        private Delegate onAddKeyFrame;
        private Delegate onEditorKeyUp;

        public SequenceManageControl()
        {
            headerLabel = new Label();
            headerLabel.Dock = DockStyle.Top;
            // 与时间轴标尺同高, 下面的行与时间轴的行对齐
            headerLabel.Height = 24;
            headerLabel.TextAlign = ContentAlignment.MiddleLeft;
            headerLabel.ForeColor = Color.White;
            this.Controls.Add(headerLabel);
        }

        /// <summary>
        /// 序列组的添加节点按钮
        /// </summary>
        public event EventHandler<SequenceGroupElementEventArgs> OnAddNode
        {
            add { onAddNode = Delegate.Combine(onAddNode, value); }
            remove { onAddNode = Delegate.Remove(onAddNode, value); }
        }

        /// <summary>
        /// 添加关键帧按钮; CurrentElement 为序列组或玩家组
        /// </summary>
        public event EventHandler<BaseElementEventArgs> OnAddKeyFrame
        {
            add { onAddKeyFrame = Delegate.Combine(onAddKeyFrame, value); }
            remove { onAddKeyFrame = Delegate.Remove(onAddKeyFrame, value); }
        }

        public event EventHandler<System.Windows.Input.KeyEventArgs> OnEditorKeyUp
        {
            add { onEditorKeyUp = Delegate.Combine(onEditorKeyUp, value); }
            remove { onEditorKeyUp = Delegate.Remove(onEditorKeyUp, value); }
        }

        /// <summary>
        /// 面板标题
        /// </summary>
        [DefaultValue("")]
        public string HeaderName
        {
            get { return headerLabel.Text; }
            set { headerLabel.Text = value; }
        }

        /// <summary>
        /// 建立序列列表并绑定到时间轴
        /// </summary>
        public void Bind(AnimationTimeShaftWinFormControl.AnimationTimeShaftControl animationTimeShaftControl)
        {
            if (currentHost == null)
                currentHost = new SequenceManageHost(this);
            ((SequenceManageHost)currentHost).Bind(animationTimeShaftControl);
        }

        internal void InvokeOnAddNode(SequenceGroupElementEventArgs e)
        {
            EventHandler<SequenceGroupElementEventArgs> handler = onAddNode as EventHandler<SequenceGroupElementEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        internal void InvokeOnAddKeyFrame(BaseElementEventArgs e)
        {
            EventHandler<BaseElementEventArgs> handler = onAddKeyFrame as EventHandler<BaseElementEventArgs>;
            if (handler != null)
                handler(this, e);
        }

        internal void InvokeOnEditorKeyUp(System.Windows.Input.KeyEventArgs e)
        {
            EventHandler<System.Windows.Input.KeyEventArgs> handler = onEditorKeyUp as EventHandler<System.Windows.Input.KeyEventArgs>;
            if (handler != null)
                handler(this, e);
        }
    }
}
