/*
 * Keeps a camera, its position track, its look-at track and an optional reference actor chosen,
 * either through picker dialogs or by selecting elements elsewhere in the editor, and exports the
 * two tracks to a .mani file. The form registers with PlotDataManager when it is built and
 * unregisters when it closes. In between, UpdateView receives selection events and routes cameras
 * to OnAttachCamera and actors to OnAttachConsult. All state is held as four element or action
 * IDs, and UpdateCtr rebuilds every label from those IDs after each change. Export runs only after
 * the apply button's checks pass.
 */
using System;
using System.Windows.Forms;

using MovieEditor2005;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005
{
    public partial class CameraTrackExportPanel2 : Form, IView
    {
        public CameraTrackExportPanel2()
        {
            InitializeComponent();
            PlotDataManager.Instance.AddView(this);
        }
        /// <summary>
        /// All four IDs start at uint.MaxValue, the same value OnAttachCamera writes back when it
        /// drops the track choices.
        /// </summary>
        uint m_CameraID = uint.MaxValue;
        uint m_CameraTrackID = uint.MaxValue;
        uint m_CameraTrackCLKID = uint.MaxValue;

        uint m_ConsultID = uint.MaxValue;
        /// <summary>
        /// Only ElementsSelected events are handled, and only the first selected element counts. A
        /// camera replaces the current camera, an actor replaces the reference object, and any
        /// other type is ignored.
        /// </summary>
        public void UpdateView(object pSender, PlotEventArg e)
        {
            try
            {
                // Events this form raised itself are skipped.
                if (pSender == this)
                    return;

                switch (e.EventId)
                {
                    case ViewEventId.ElementsSelected:
                        if (e.Param1 is ElementsSelectedParam)
                        {
                            ElementsSelectedParam param = e.Param1 as ElementsSelectedParam;
                            if (param.listSelectElements.Count > 0)
                            {

                                uint uElementID = param.listSelectElements[0];

                                KElement CurSelectElement = PlotDataManager.Instance.PlotData.GetElement(uElementID);

                                // A missing element or one without a MovieObject leaves the switch
                                // without changing any state.
                                if (CurSelectElement == null)
                                    break;

                                if (CurSelectElement.MovieObject == null)
                                    break;

                                if (CurSelectElement.MovieObject.Type == EnumObjectType.MOT_CAMERA)
                                {
                                    OnAttachCamera(CurSelectElement);
                                }
                                else if (CurSelectElement.MovieObject.Type == EnumObjectType.MOT_ACTOR)
                                {
                                    OnAttachConsult(CurSelectElement);
                                }
                            }
                        }
                        break;
                }// switch (e.EventId)
            }
            catch (System.Exception err)
            {
                string szErr = "CameraTrackExportPanel2::UpdateView :" + err.Message;
                MessageBox.Show(szErr);
            }
        }
        /// <summary>
        /// Reselecting the current camera returns early so the chosen tracks survive. A different
        /// camera clears both track IDs, because the tracks are looked up through the camera's own
        /// actions.
        /// </summary>
        public void OnAttachCamera(KElement Camera)
        {
            if (m_CameraID == Camera.ID)
                return;
            
            m_CameraID = Camera.ID;
            m_CameraTrackCLKID = uint.MaxValue;

            m_CameraTrackID = uint.MaxValue;
            UpdateCtr();
        }

        /// <summary>
        /// Changing the reference object leaves the camera and track choices untouched.
        /// </summary>
        private void OnAttachConsult(KElement Consult)
        {
            if (m_ConsultID == Consult.ID)
                return;

            m_ConsultID = Consult.ID;

            UpdateCtr();
        }
        /// <summary>
        /// Rebuilds all four labels from the stored IDs. Each label falls back to "None" when its
        /// lookup yields null. With no camera, neither track action is looked up, so both track
        /// labels also show "None".
        /// </summary>
        private void UpdateCtr()
        {
            KElement Camera = PlotDataManager.Instance.PlotData.GetElement(m_CameraID);

            if(Camera != null && Camera.MovieObject != null)
            {
                label_CameraText.Text = Camera.MovieObject.Text;
            }
            else
            {
                label_CameraText.Text = "None";
            }

            KAction cameraTrackAction = Camera != null ? Camera.GetAction(m_CameraTrackID) : null;
            KAction cameraTrackCLKAction = Camera != null ? Camera.GetAction(m_CameraTrackCLKID) : null;

            if(cameraTrackAction != null)
            {
                label_CameraTrackText.Text = cameraTrackAction.Text;
            }
            else
            {
                label_CameraTrackText.Text = "None";
            }
            
            if(cameraTrackCLKAction != null)
            {
                label_CameraLookatTrack_Text.Text = cameraTrackCLKAction.Text;
            }
            else
            {
                label_CameraLookatTrack_Text.Text = "None";
            }

            KElement Consult = PlotDataManager.Instance.PlotData.GetElement(m_ConsultID);
            if(Consult != null && Consult.MovieObject != null)
            {
                label_Consult.Text = Consult.MovieObject.Text;
            }
            else
            {
                label_Consult.Text = "None";
            }
        }

        /// <summary>
        /// Pairs with AddView in the constructor, so the data manager stops sending updates to this
        /// form once it closes.
        /// </summary>
        private void CameraTrackExportPanel2_FormClosing(object sender, FormClosingEventArgs e)
        {
            PlotDataManager.Instance.RemoveView(this);
        }

        /// <summary>
        /// Needs a camera first. The picker lists only that camera's EAT_Track actions, and the
        /// stored ID changes only when the picker returns OK.
        /// </summary>
        private void button_CameraTrack_Click(object sender, EventArgs e)
        {
            KElement Camera = PlotDataManager.Instance.PlotData.GetElement(m_CameraID);
            if (Camera == null)
                return;

            CameraTrackSelectPanel panel = new CameraTrackSelectPanel(Camera, EnumActionType.EAT_Track);
            panel.ShowDialog(this);

            if(panel.DialogResult == DialogResult.OK)
            {
                m_CameraTrackID = panel.SelectID;
                UpdateCtr();
            }
        }

        /// <summary>
        /// Same flow as the position-track button, but for the camera's EAT_TrackCLK actions, which
        /// go into the look-at track ID.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            KElement Camera = PlotDataManager.Instance.PlotData.GetElement(m_CameraID);
            if (Camera == null)
                return;

            CameraTrackSelectPanel panel = new CameraTrackSelectPanel(Camera, EnumActionType.EAT_TrackCLK);
            panel.ShowDialog(this);

            if (panel.DialogResult == DialogResult.OK)
            {
                m_CameraTrackCLKID = panel.SelectID;
                UpdateCtr();
            }
        }

        /// <summary>
        /// The picker is limited to camera objects, and the chosen element goes through
        /// OnAttachCamera, so a different camera resets both tracks.
        /// </summary>
        private void button_Camera_Click(object sender, EventArgs e)
        {
            KObjSelectPanel panel = new KObjSelectPanel();
            panel.EnableSelected(EnumObjectType.MOT_CAMERA, true);
            panel.InitList();

            panel.ShowDialog(this);
            if(panel.DialogResult == DialogResult.OK)
            {
                KElement Camera = PlotDataManager.Instance.PlotData.GetElement(panel.SelectElementID);
                OnAttachCamera(Camera);
            }
        }
        
        /// <summary>
        /// Checks run in a fixed order and the first failure shows a message and stops. The order
        /// is camera, position track, look-at track, matching start frames, then matching lengths.
        /// Both tracks must start on the same frame and have exactly equal lengths, for example
        /// start 10 and length 120.0 on both.
        /// </summary>
        private void button_Apply_Click(object sender, EventArgs e)
        {
            KElement Camera = PlotDataManager.Instance.PlotData.GetElement(m_CameraID);
            if(Camera == null)
            {
                MessageBox.Show("没选择相机");
                return;
            }

            KAction cameraTrackAction = Camera.GetAction(m_CameraTrackID);
            KAction cameraTrackCLKAction = Camera.GetAction(m_CameraTrackCLKID);

            if(cameraTrackAction == null)
            {
                MessageBox.Show("没选择摄像机轨迹");
                return;
            }

            if (cameraTrackCLKAction == null)
            {
                MessageBox.Show("没选择摄像机视点轨迹");

                return;
            }

            if((int)cameraTrackAction[EnumPropertyType.EPT_ActionStartFrame] != (int)cameraTrackCLKAction[EnumPropertyType.EPT_ActionStartFrame])
            {
                MessageBox.Show("起始帧不一致");

                return;                
            }
            

            if ((float)cameraTrackAction[EnumPropertyType.EPT_ActionLength] != (float)cameraTrackCLKAction[EnumPropertyType.EPT_ActionLength])
            {
                MessageBox.Show("帧长不一致");

                return;                
            }

            saveFileDialog1.Filter = "CameraTrack (*.mani)|*.mani";
            saveFileDialog1.InitialDirectory = EditorLayer.SourcesDir;
            // Clearing the name first means an empty name after the dialog signals a cancel rather
            // than a name left over from an earlier export.
            saveFileDialog1.FileName = "";
            saveFileDialog1.ShowDialog();
            if (saveFileDialog1.FileName == "")
                return;

            // Only the two track IDs and the reference ID are passed. The camera ID itself is not.
            CommandHelper.ExportCameraTrack(saveFileDialog1.FileName, (int)m_CameraTrackID, (int)m_CameraTrackCLKID, (int)m_ConsultID);
        }

        /// <summary>
        /// Works like the camera picker but lists actor objects, and it only replaces the reference
        /// object.
        /// </summary>
        private void button_Consult_Click(object sender, EventArgs e)
        {
            KObjSelectPanel panel = new KObjSelectPanel();
            panel.EnableSelected(EnumObjectType.MOT_ACTOR, true);
            panel.InitList();

            panel.ShowDialog(this);
            if (panel.DialogResult == DialogResult.OK)
            {
                KElement Consult = PlotDataManager.Instance.PlotData.GetElement(panel.SelectElementID);
                OnAttachConsult(Consult);
            }
        }
    }
}
