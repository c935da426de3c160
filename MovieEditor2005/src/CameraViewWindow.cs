/*
 * Keeps an editor camera synchronized to an output window. The designer's timer fires every 10 ms,
 * and each tick looks up the element with CameraID and passes its MovieObject ID and
 * OutputWindowID to CommandHelper.SynchronizeCamera.
 */
using System;
using System.Windows.Forms;

using MovieEditor2005;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005
{
    public partial class CameraViewWindow : Form
    {
        #region properties
        public int OutputWindowID
        {
            get { return m_nOutputWindowId; }
            set { m_nOutputWindowId = value; }
        }
        public uint CameraID
        {
            get { return m_uCameraID; }
            set { m_uCameraID = value; }
        }

        public DevComponents.DotNetBar.PanelEx PanelView
        {
            get {return panelEx1;}
        }

        #endregion

        int m_nOutputWindowId = -1;
        uint m_uCameraID = uint.MaxValue;
        SceneForm m_SceneForm;
        
        public CameraViewWindow(SceneForm SceneFrm)
        {
            InitializeComponent();
            m_SceneForm = SceneFrm;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            KElement CurElement = PlotDataManager.Instance.PlotData.GetElement(m_uCameraID);
            // Ticks while CameraID names no element are skipped.
            if (CurElement == null)
            {
                return;
            }

            CommandHelper.SynchronizeCamera( CurElement.MovieObject.ID, m_nOutputWindowId);
        }
    }
}
