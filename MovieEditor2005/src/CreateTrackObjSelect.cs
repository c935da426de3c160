/*
 * Shows the movie objects of the plot's elements in a modal picker and returns the one the user
 * confirms through SelectObj. Confirming takes OK or a double-click. OnLoad reads bSelectTrack, so
 * the caller must set it before showing the dialog. Each list entry wraps its object so that the
 * list shows the object's Text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005
{
    /// <summary>
    /// 路径工具的物件选择：bSelectTrack 为true时列出路径，否则列出可以走路径的物件；
    /// 取消时SelectObj为null。
    /// </summary>
    public class CreateTrackObjSelect : DevComponents.DotNetBar.Office2007Form
    {
        private ListBox listObjects = new ListBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public bool bSelectTrack = true;
        private KObject m_SelectObj = null;

        public CreateTrackObjSelect()
        {
            InitializeComponent();
        }

        public KObject SelectObj
        {
            get { return m_SelectObj; }
        }

        private class ObjItem
        {
            public KObject Obj;
            public override string ToString() { return Obj.Text; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            listObjects.Items.Clear();
            foreach (KElement element in PlotDataManager.Instance.PlotData.Elements)
            {
                KObject obj = element.MovieObject;
                // Elements with no movie object, the director and track points are left out in
                // both modes.
                if (obj == null || obj.Type == EnumObjectType.MOT_DIRECTOR || obj.Type == EnumObjectType.MOT_TRACKPOINT)
                    continue;
                // Compares two booleans: when bSelectTrack is true only data tracks pass, and when
                // it is false every other remaining type passes.
                if ((obj.Type == EnumObjectType.MOT_DATATRACK) == bSelectTrack)
                    listObjects.Items.Add(new ObjItem { Obj = obj });
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            ObjItem item = listObjects.SelectedItem as ObjItem;
            // With nothing selected the dialog stays open, and a double-click goes through this
            // same handler.
            if (item == null)
                return;
            m_SelectObj = item.Obj;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Text = "选择物件";
            ClientSize = new Size(260, 330);
            StartPosition = FormStartPosition.CenterParent;
            listObjects.SetBounds(5, 5, 250, 285);
            listObjects.DoubleClick += buttonOK_Click;
            buttonOK.Text = "确定";
            buttonOK.SetBounds(95, 298, 75, 24);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(180, 298, 75, 24);
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { listObjects, buttonOK, buttonCancel });
        }
    }
}
