/*
 * Keeps a panel's camera list and camera controls in step with the plot data and the editor's live
 * camera. The tree lists camera elements. It is filled once from PlotDataManager's elements in the
 * constructor and then kept current through UpdateView notifications, which skip any notification
 * this form sent itself. Picking a camera, in the tree or through an outside selection, makes it
 * the active camera, synchronises it and pulls the editor's camera properties into the sliders
 * through RefreshParam. Each slider pushes its value to an editor property, guarded by a stored
 * last value, and each text box parses its text, range-checks it and drives its slider.
 */
using DevComponents.DotNetBar;
using MovieEditor2005.DataLayer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MovieEditor2005
{
    public partial class CameraForm : Form, MovieEditor2005.DataLayer.IView
    {
        /// <summary>
        /// ID of the camera element the form last made active; UInt32.MaxValue means none. Both
        /// selection paths compare against it so a camera that is already active is not set up
        /// again, and ClearData resets it.
        /// </summary>
        private UInt32 m_uCurSelElementId = UInt32.MaxValue;

        /// <summary>
        /// Last value each slider handler acted on. A handler returns early when its slider reports
        /// that same value, so a text box pushing back the value it just received does not resend
        /// the editor property or rewrite the text.
        /// </summary>
        private int m_nSliderSpeedOldValue = 20;

        private int m_nSliderFovOldValue = 55;
        /// <summary>
        /// Starts at 0, while the roll slider's designer value is 1.
        /// </summary>
        private int m_nSliderRollOldValue;
        /// <summary>
        /// The cast applies to 500.0f before the multiplication, so this is 500 * 4 = 2000.
        /// </summary>
        private int m_nSliderFocusOldValue = (int)500.0f * 4;
        /// <summary>
        /// Starts at 40000, a value the far slider's 200 to 2000 range never reports, so the first
        /// far value always passes the guard.
        /// </summary>
        private int m_nSliderFarOldValue = 40000;


        public CameraForm()
        {
            this.InitializeComponent();

            // Cameras that exist before the form is made; later ones come through ObjectAdded.
            foreach (MovieEditor2005.DataLayer.KElement element in PlotDataManager.Instance.PlotData.Elements)
                this.AddElementToAdvTree(element);

            // Registration comes after the initial fill; CameraForm_FormClosing undoes it with
            // RemoveView.
            MovieEditor2005.DataLayer.PlotDataManager.Instance.AddView(this);
        }
        #region IView 成员

        /// <summary>
        /// Entry point for plot notifications. Notifications sent by this form are ignored because
        /// the handlers that raise them, such as buttonItemAdd_Click and buttonItemDel_Click,
        /// change the tree themselves. Event IDs not listed here fall through the switch with no
        /// effect.
        /// </summary>
        public void UpdateView(object pSender, MovieEditor2005.DataLayer.PlotEventArg e)
        {
            if (pSender == (object)this)
            {
                return;
            }

            switch (e.EventId)
            {
                case MovieEditor2005.DataLayer.ViewEventId.ObjectAdded:
                    this.OnObjectAdded(e);
                    break;
                case MovieEditor2005.DataLayer.ViewEventId.ObjectRemoved:
                    this.OnObjectRemoved(e);
                    break;
                case MovieEditor2005.DataLayer.ViewEventId.ValueChanged:
                    this.OnValueChanged(e);
                    break;
                case MovieEditor2005.DataLayer.ViewEventId.ElementsSelected:
                    this.OnElementSelected(e);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Adds a tree node when the added object is a KElement; AddElementToAdvTree then keeps
        /// only cameras in the tree. Exceptions here and in the other handlers are shown in a
        /// message box instead of being thrown back to the notifier.
        /// </summary>
        private void OnObjectAdded(MovieEditor2005.DataLayer.PlotEventArg e)
        {
            try
            {
                if (((object)e.Param1 is MovieEditor2005.DataLayer.KElement))
                {
                    MovieEditor2005.DataLayer.KElement element = (e.Param1 as MovieEditor2005.DataLayer.KElement);
                    this.AddElementToAdvTree(element);
                }
            }
            catch (System.Exception ex)
            {
                string text = "CameraForm::OnObjectAdded :" + ex.Message;
                System.Windows.Forms.MessageBox.Show(text);
            }
        }
        /// <summary>
        /// Removes the element's node, found by the movie object's Name; if no node has that name
        /// nothing happens.
        /// </summary>
        private void OnObjectRemoved(MovieEditor2005.DataLayer.PlotEventArg e)
        {
            try
            {
                if (((object)e.Param1 is MovieEditor2005.DataLayer.KElement))
                {
                    MovieEditor2005.DataLayer.KElement element = (e.Param1 as MovieEditor2005.DataLayer.KElement);

                    this.RemoveElementFromAdvTree(element);
                }
            }
            catch (System.Exception ex)
            {
                string text = "CameraForm::OnObjectRemoved :" + ex.Message;
                System.Windows.Forms.MessageBox.Show(text);
            }
        }
        /// <summary>
        /// Only a text change on a camera object is shown here: the node is looked up by the
        /// object's Name, which stays the node key, and only its displayed Text is replaced.
        /// </summary>
        private void OnValueChanged(MovieEditor2005.DataLayer.PlotEventArg e)
        {
            try
            {
                if (((object)e.Param1 is MovieEditor2005.DataLayer.KObject) && ((object)e.Param2 is MovieEditor2005.DataLayer.ValueChangedParam))
                {
                    MovieEditor2005.DataLayer.KObject obj = (e.Param1 as MovieEditor2005.DataLayer.KObject);
                    MovieEditor2005.DataLayer.ValueChangedParam valueChangedParam = (e.Param2 as MovieEditor2005.DataLayer.ValueChangedParam);

                    if (obj.Type != EnumObjectType.MOT_CAMERA)
                    {
                        return;
                    }
                    switch (valueChangedParam.propertyType)
                    {
                    case EnumPropertyType.EPT_TEXT:
                        DevComponents.AdvTree.Node node = this.advTreeCamera.FindNodeByName(obj.Name);
                        node.Text = obj.Text;
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                string text = "CameraForm::OnValueChanged :" + ex.Message;
                System.Windows.Forms.MessageBox.Show(text);
            }
        }
        /// <summary>
        /// Follows a selection made elsewhere. Only the first selected ID counts, an empty list or
        /// an unknown ID does nothing, and a non-camera element leaves the form untouched.
        /// </summary>
        private void OnElementSelected(MovieEditor2005.DataLayer.PlotEventArg e)
        {
            try
            {
                if (((object)e.Param1 is MovieEditor2005.DataLayer.ElementsSelectedParam))
                {
                    MovieEditor2005.DataLayer.ElementsSelectedParam param = (e.Param1 as MovieEditor2005.DataLayer.ElementsSelectedParam);

                    if (param.listSelectElements.Count < 1)
                    {
                        return;
                    }

                    UInt32 iSelId = param.listSelectElements[0];

                    MovieEditor2005.DataLayer.KElement element = MovieEditor2005.DataLayer.PlotDataManager.Instance.PlotData.GetElement(iSelId);
                    if (element == null)
                    {
                        return;
                    }

                    // Skipped when this camera is already the current one, so reselecting it does
                    // not rerun SetActiveCamera and SynchronizeCamera.
                    if (this.m_uCurSelElementId == element.ID)
                    {
                        return;
                    }

                    switch (element.MovieObject.Type)
                    {
                    case EnumObjectType.MOT_CAMERA:
                        {
                            // The ID is stored before SelectedNode is set below. When
                            // advTree1_AfterNodeSelect runs for that selection, its own ID check
                            // returns early and does not send SelectedObj back out. The label is
                            // still updated there, because it is set before that check.
                            this.m_uCurSelElementId = element.ID;
                            CommandHelper.SetActiveCamera(element.MovieObject.ID);
                            CommandHelper.SynchronizeCamera(element.MovieObject.ID, -1);
                            RefreshParam();

                            DevComponents.AdvTree.Node selNode = this.advTreeCamera.FindNodeByName(element.MovieObject.Name);
                            if ((object)selNode != null)
                            {
                                this.advTreeCamera.SelectedNode = selNode;
                            }
                        }
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                string text = "CameraForm::OnElementSelected :" + ex.Message;
                System.Windows.Forms.MessageBox.Show(text);
            }
        }
        /// <summary>
        /// Builds a node keyed by the movie object's Name, showing its Text, with the element kept
        /// in Tag for the click handlers. Only cameras are added to the tree, but the node is
        /// returned for any element that has a movie object. A null element or a null movie object
        /// returns null.
        /// </summary>
        private DevComponents.AdvTree.Node AddElementToAdvTree(MovieEditor2005.DataLayer.KElement element)
        {
            if (element == null)
            {
                return null;
            }
            if (element.MovieObject != null)
            {
                DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                node.Name = element.MovieObject.Name;
                node.Text = element.MovieObject.Text;
                node.FullRowBackground = true;
                node.Tag = element;
                switch (element.MovieObject.Type)
                {
                case EnumObjectType.MOT_CAMERA:
                    this.advTreeCamera.Nodes.Add(node);
                    break;
                }
                return node;
            }
            return null;
        }
        private void RemoveElementFromAdvTree(MovieEditor2005.DataLayer.KElement element)
        {
            if (element == null)
            {
                return;
            }
            if (element.MovieObject != null)
            {
                // Lookup is by Name, the key that AddElementToAdvTree gives each node.
                DevComponents.AdvTree.Node node = this.advTreeCamera.FindNodeByName(element.MovieObject.Name);
                if ((object)node != null)
                {
                    node.Remove();
                }
            }
        }

        /// <summary>
        /// Pulls the editor's camera properties and two plot flags into the controls. Fov and roll
        /// arrive as floats and go through Helper.ToDegree. Adding 0.5 before the int cast then
        /// rounds to nearest for non-negative values, so 54.6 becomes 55.1 and then 55. Far is held
        /// a hundred times larger than the slider shows, so 40000 becomes 400.
        /// </summary>
        public void RefreshParam()
        {
            float camera_fov = (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraFov);
            float camera_roll = (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraRoll);

            int nFov = (int)(Helper.ToDegree(camera_fov) + 0.5f);
            int nRoll = (int)(Helper.ToDegree(camera_roll) + 0.5f);

            // Setting Checked raises the CheckedChanged handlers when the state changes, and they
            // store the same flags back through SetPlotProperty.
            this.checkBoxLockCameraWhenRunning.Checked = (bool)CommandHelper.GetPlotProperty(EnumPropertyType.EPT_Plot_LockCameraWhenPlaying);
            this.checkBox_UseCameraActiveAction.Checked = (bool)CommandHelper.GetPlotProperty(EnumPropertyType.EPT_Plot_UseCameraActiveAction);

            int nSpeed = (int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraSpeed);

            float fCFocus = (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraFocus);
            float fCFar = (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraFar);
            int nFocus = (int)fCFocus;
            int nFar = (int)(fCFar / 100);

            // Setting each Value runs that slider's ValueChanged handler whenever it differs from
            // the stored last value. The handler rewrites the text box and writes the value back
            // to the editor property; for far that is 400 * 100 = 40000.
            this.slider_Far.Value = nFar;
            this.sliderFocus.Value = nFocus;
            this.sliderSpeed.Value = nSpeed;
            this.slider_Fov.Value = nFov;
            this.sliderRoll.Value = nRoll;
        }
        private void checkBoxLockCameraWhenRunning_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                bool bChecked = this.checkBoxLockCameraWhenRunning.Checked;
                CommandHelper.SetPlotProperty(EnumPropertyType.EPT_Plot_LockCameraWhenPlaying, bChecked);
            }
            catch (System.Exception ex)
            {
                string text = "CameraForm::checkBoxLockCameraWhenRunning_CheckedChanged:" + ex.Message;
                System.Windows.Forms.MessageBox.Show(text);
            }
        }

        /// <summary>
        /// Restores fixed camera values, then RefreshParam moves the controls to match: fov 55
        /// degrees, roll 0, focus 1000 and far 40000, which the far slider shows as 400. Near is
        /// set too but has no control on this form.
        /// </summary>
        private void buttonXReset_Click(object sender, System.EventArgs e)
        {
            float fFov = Helper.ToRadian(55.0f);
            float fNear = 10.0f;
            float fFar = 40000.0f;
            float fRoll = 0.0f;

            float FocusValue = 1000f;

            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_CameraFov, fFov);
            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_CameraNear, fNear);
            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_CameraFar, fFar);
            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_CameraRoll, fRoll);

            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_CameraFocus, FocusValue);

            RefreshParam();
        }
        private void CameraForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            MovieEditor2005.DataLayer.PlotDataManager.Instance.RemoveView(this);
        }
        /// <summary>
        /// Handles a pick in the tree. The label shows the node text even when that camera is
        /// already current. Otherwise the camera is selected as an object, made the active camera,
        /// synchronised, and its parameters are loaded. Nodes whose Tag is not a KElement are
        /// ignored.
        /// </summary>
        private void advTree1_AfterNodeSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {
            if (e.Node == null)
            {
                return;
            }

            if (e.Node.Tag is MovieEditor2005.DataLayer.KElement)
            {
                this.labelXCamera.Text = e.Node.Text;

                MovieEditor2005.DataLayer.KElement element = (e.Node.Tag as MovieEditor2005.DataLayer.KElement);

                if (element == null)
                {
                    return;
                }
                if (element.MovieObject == null)
                {
                    return;
                }

                if (this.m_uCurSelElementId == element.ID)
                {
                    return;
                }
                this.m_uCurSelElementId = element.ID;

                CommandHelper.SelectedObj(element.MovieObject.ID, EnumSelectionOption.MSO_DEFAULT);

                CommandHelper.SetActiveCamera(element.MovieObject.ID);
                CommandHelper.SynchronizeCamera(element.MovieObject.ID, -1);

                RefreshParam();
            }
        }
        /// <summary>
        /// Deletes the selected camera. The ID is read before the node goes. The node is removed
        /// here directly because this form is passed to RemoveElement as sender, and UpdateView
        /// ignores notifications whose sender is this form.
        /// </summary>
        private void buttonItemDel_Click(object sender, System.EventArgs e)
        {
            DevComponents.AdvTree.Node node = this.advTreeCamera.SelectedNode;
            if (node == null)
            {
                return;
            }
            if ((node.Tag is MovieEditor2005.DataLayer.KElement))
            {
                MovieEditor2005.DataLayer.KElement element = (node.Tag as MovieEditor2005.DataLayer.KElement);

                if (element == null)
                {
                    return;
                }

                var id = element.ID;
                this.RemoveElementFromAdvTree(element);
                MovieEditor2005.DataLayer.PlotDataManager.Instance.RemoveElement(id, this);
            }
        }
        /// <summary>
        /// Creates a camera at the editor camera's current position, aimed at its current look-at
        /// point, with unit scale and no rotation. The same tranInfo and cameraTarget objects are
        /// used for both the current and the initial values.
        /// </summary>
        private void buttonItemAdd_Click(object sender, System.EventArgs e)
        {
            const string modleFileName = @"data\editor\MovieModel\Camera.Mesh";

            MovieEditor2005.DataLayer.EditorData editorData = new MovieEditor2005.DataLayer.EditorData();
            // The m_CameraPos and m_CameraLookAt fields are read from editorData only after this
            // array is assigned.
            editorData.CameraPosAnLookAtRoll = (float[])CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraPosLookAtRoll);

            MovieEditor2005.DataLayer.KTRSValue tranInfo = new MovieEditor2005.DataLayer.KTRSValue();

            tranInfo.TranX = editorData.m_CameraPosX;
            tranInfo.TranY = editorData.m_CameraPosY;
            tranInfo.TranZ = editorData.m_CameraPosZ;
            tranInfo.ScaleX = tranInfo.ScaleY = tranInfo.ScaleZ = 1.0f;
            tranInfo.RotationX = tranInfo.RotationY = tranInfo.RotationZ = 0.0f;

            MovieEditor2005.DataLayer.Positon3D cameraTarget = new MovieEditor2005.DataLayer.Positon3D();
            cameraTarget.X = editorData.m_CameraLookAtX;
            cameraTarget.Y = editorData.m_CameraLookAtY;
            cameraTarget.Z = editorData.m_CameraLookAtZ;

            List<MovieEditor2005.DataLayer.KValue> objectValues = new List<MovieEditor2005.DataLayer.KValue>();

            // The name uses the plot's CurElementID padded to three digits: 7 gives 摄像机_007, while
            // 1234 keeps all four digits.
            UInt32 uIndex = PlotDataManager.Instance.PlotData.CurElementID;
            string sIndex = uIndex.ToString("D3");
            string sCameraName = "摄像机_" + sIndex;

            // The camera object starts hidden, with EPT_Object_Visable set to false, and EPT_TEXT
            // carries the generated name.
            objectValues.AddRange(new MovieEditor2005.DataLayer.KValue[]{
                new MovieEditor2005.DataLayer.KValue(
                    EnumPropertyType.EPT_RESOURCE_NAME, modleFileName),
                new MovieEditor2005.DataLayer.KValue(
                    EnumPropertyType.EPT_Object_Trans, tranInfo),
                new MovieEditor2005.DataLayer.KValue(
                    EnumPropertyType.EPT_Object_InitTrans, tranInfo),
                new MovieEditor2005.DataLayer.KValue(
                    EnumPropertyType.EPT_Object_CameraTarget_Trans, cameraTarget),
                new MovieEditor2005.DataLayer.KValue(
                    EnumPropertyType.EPT_Object_CameraTarget_InitTrans, cameraTarget),
                new MovieEditor2005.DataLayer.KValue(
                    EnumPropertyType.EPT_Object_Visable, false),
                new MovieEditor2005.DataLayer.KValue(
                    EnumPropertyType.EPT_TEXT, sCameraName)
            });
            MovieEditor2005.DataLayer.ObjectParam objectParam = new MovieEditor2005.DataLayer.ObjectParam(
                EnumObjectType.MOT_CAMERA, modleFileName, objectValues);

            // Passing this as sender means the node is added here rather than through
            // OnObjectAdded. Nothing further happens if AddNewElement returns null.
            MovieEditor2005.DataLayer.KElement element = MovieEditor2005.DataLayer.PlotDataManager.Instance.AddNewElement(objectParam, this);
            if (element != null)
            {
                DevComponents.AdvTree.Node node = this.AddElementToAdvTree(element);

                MovieEditor2005.DataLayer.PlotDataManager.Instance.AddElementAniGroup(element.ID);

                // Selecting the new node goes through advTree1_AfterNodeSelect, which makes it the
                // active camera and loads its parameters.
                this.advTreeCamera.SelectedNode = node;
            }
        }
        /// <summary>
        /// Adds an EAT_CameraTrack action of length 90 to the element, named from the action prefix
        /// and the element ID. It then broadcasts ActionSelected with the new action to all views,
        /// with this form as sender.
        /// </summary>
        private void AddCameraKeyTrack(UInt32 elementId)
        {
            try
            {
                EnumActionType type = EnumActionType.EAT_CameraTrack;

                List<MovieEditor2005.DataLayer.KValue> actioValues = new List<MovieEditor2005.DataLayer.KValue>();
                float fLength = 90.0f;
                string sActionName = Helper.ActionTextAppendIndex(Helper.GetActionPrefix(type), elementId);

                actioValues.Add(new MovieEditor2005.DataLayer.KValue(
                    EnumPropertyType.EPT_ActionLength, fLength));
                actioValues.Add(new MovieEditor2005.DataLayer.KValue(
                    EnumPropertyType.EPT_TEXT, sActionName));

                MovieEditor2005.DataLayer.KAction action = MovieEditor2005.DataLayer.PlotDataManager.Instance.AddAction(
                    elementId, type, actioValues,
                    false, this, true);

                MovieEditor2005.DataLayer.PlotDataManager.Instance.UpdateAllView(this, MovieEditor2005.DataLayer.ViewEventId.ActionSelected, action, null);
            }
            catch (System.Exception ex)
            {
                string text = "CameraForm::AddActionToElement :" + ex.Message;
                System.Windows.Forms.MessageBox.Show(text);
            }		
        }

        public void ClearData()
        {
            // Only the tree, label and current camera ID are cleared; editor camera properties
            // and slider values remain.
            this.m_uCurSelElementId = UInt32.MaxValue;
            this.advTreeCamera.Nodes.Clear();
            this.labelXCamera.Text = string.Empty;
        }

        /// <summary>
        /// Speed goes to the editor as the raw int slider value, 1 to 250.
        /// </summary>
        private void slider1_ValueChanged(object sender, System.EventArgs e)
        {
            int nSpeed = this.sliderSpeed.Value;

            if (this.m_nSliderSpeedOldValue == nSpeed)
                return;

            this.m_nSliderSpeedOldValue = nSpeed;

            this.textBoxX_Speed.Text = nSpeed.ToString();

            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_CameraSpeed, nSpeed);
        }
        /// <summary>
        /// The slider works in whole degrees, 1 to 179; the editor property receives
        /// Helper.ToRadian of that value.
        /// </summary>
        private void slider_Fov_ValueChanged(object sender, System.EventArgs e)
        {
            int nFov = this.slider_Fov.Value;
            if (this.m_nSliderFovOldValue == nFov)
                return;

            this.m_nSliderFovOldValue = nFov;

            float fFov = (float)nFov;
            this.textBoxX_Fov.Text = nFov.ToString();

            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_CameraFov, Helper.ToRadian(fFov));
        }
        /// <summary>
        /// Roll follows the fov pattern, 0 to 360 degrees converted with Helper.ToRadian. The text
        /// box gets fRoll.ToString(), which prints a whole float like an integer, so
        /// textBoxX_Roll_TextChanged can parse it back.
        /// </summary>
        private void sliderRoll_ValueChanged(object sender, System.EventArgs e)
        {
            int nRoll = this.sliderRoll.Value;

            if (this.m_nSliderRollOldValue == nRoll)
                return;
            this.m_nSliderRollOldValue = nRoll;

            float fRoll = (float)nRoll;
            this.textBoxX_Roll.Text = fRoll.ToString();

            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_CameraRoll, Helper.ToRadian(fRoll));
        }

        private void checkBox_UseCameraActiveAction_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                bool bChecked = this.checkBox_UseCameraActiveAction.Checked;
                CommandHelper.SetPlotProperty(EnumPropertyType.EPT_Plot_UseCameraActiveAction, bChecked);
            }
            catch (System.Exception ex)
            {
                string text = "CameraForm::checkBox_UseCameraActiveAction_CheckedChanged:" + ex.Message;
                System.Windows.Forms.MessageBox.Show(text);
            }
        }
        /// <summary>
        /// The slider value times 100 is the editor far value. A slider at 250 sends 25000, and the
        /// 200 to 2000 range covers 20000 to 200000.
        /// </summary>
        private void slider_Far_ValueChanged(object sender, System.EventArgs e)
        {
            int nFar = this.slider_Far.Value;
            if (this.m_nSliderFarOldValue == nFar)
                return;

            this.m_nSliderFarOldValue = nFar;

            this.textBoxX_Far.Text = nFar.ToString();

            float fFar = nFar * 100.0f;

            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_CameraFar, fFar);
        }

        /// <summary>
        /// Focus is sent unscaled as a float, so a slider at 1000 sends 1000.
        /// </summary>
        private void sliderFocus_ValueChanged(object sender, System.EventArgs e)
        {
            int nFocus = this.sliderFocus.Value;
            if (this.m_nSliderFocusOldValue == nFocus)
                return;

            this.m_nSliderFocusOldValue = nFocus;

            float fFocus = (float)nFocus;

            this.textBoxX_Focus.Text = nFocus.ToString();

            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_CameraFocus, fFocus);
        }
        /// <summary>
        /// Keeps the text box and slider in step. A parseable value in the slider's 1 to 40000
        /// range moves the slider, and an out-of-range number is replaced by the slider's current
        /// value. Text that Int32.Parse rejects, such as an empty box, throws and is silently
        /// ignored, leaving the slider where it was.
        /// </summary>
        private void textBoxX_Focus_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                int nFocus = System.Int32.Parse(this.textBoxX_Focus.Text);
                if (nFocus >= 1 && nFocus <= 40000)
                {
                    this.sliderFocus.Value = nFocus;
                }
                else
                {
                    this.textBoxX_Focus.Text = this.sliderFocus.Value.ToString();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same pattern as the focus box, with the fov slider's 1 to 179 range.
        /// </summary>
        private void textBoxX_Fov_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                int nFov = System.Int32.Parse(this.textBoxX_Fov.Text);
                if (nFov >= 1 && nFov <= 179)
                {
                    this.slider_Fov.Value = nFov;
                }
                else
                {
                    this.textBoxX_Fov.Text = this.slider_Fov.Value.ToString();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same pattern for speed, with the slider's 1 to 250 range.
        /// </summary>
        private void textBoxX_Speed_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                int nSpeed = System.Int32.Parse(this.textBoxX_Speed.Text);
                if (nSpeed >= 1 && nSpeed <= 250)
                {
                    this.sliderSpeed.Value = nSpeed;
                }
                else
                {
                    this.textBoxX_Speed.Text = this.sliderSpeed.Value.ToString();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same pattern for roll, with the slider's 0 to 360 range.
        /// </summary>
        private void textBoxX_Roll_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                int nRoll = System.Int32.Parse(this.textBoxX_Roll.Text);

                if (nRoll >= 0 && nRoll <= 360)
                {
                    this.sliderRoll.Value = nRoll;
                }
                else
                {
                    this.textBoxX_Roll.Text = this.sliderRoll.Value.ToString();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Far accepts 0 to 2000 but only moves the slider from 200 up. Below 200 the text is left
        /// as typed, so entering 400 digit by digit is not overwritten at 4 or 40. Above 2000 the
        /// text reverts to the slider value.
        /// </summary>
        private void textBoxX_Far_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                int nFar = System.Int32.Parse(this.textBoxX_Far.Text);
                if (nFar >= 0 && nFar <= 2000)
                {
                    if (nFar < 200)
                        return;

                    this.slider_Far.Value = nFar;
                }
                else
                {
                    this.textBoxX_Far.Text = this.slider_Far.Value.ToString();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Stores the show-focus flag as an editor property; RefreshParam does not read it back
        /// into the check box.
        /// </summary>
        private void checkBox_ShowFocus_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                bool bChecked = this.checkBox_ShowFocus.Checked;
                CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_ShowFocus, bChecked);
            }
            catch (System.Exception ex)
            {
                string text = "CameraForm::checkBox_ShowFocus_CheckedChanged:" + ex.Message;
                System.Windows.Forms.MessageBox.Show(text);
            }
        }


        /// <summary>
        /// Broadcasts ShowCameraView with the selected element's ID to all views. This form's own
        /// UpdateView has no case for that event.
        /// </summary>
        private void buttonItem_ShowCameraView_Click(object sender, System.EventArgs e)
        {
            DevComponents.AdvTree.Node node = this.advTreeCamera.SelectedNode;
            if (node == null)
            {
                return;
            }
            if ((node.Tag is MovieEditor2005.DataLayer.KElement))
            {
                MovieEditor2005.DataLayer.KElement element = (node.Tag as MovieEditor2005.DataLayer.KElement);

                MovieEditor2005.DataLayer.PlotDataManager.Instance.UpdateAllView(
                    this, MovieEditor2005.DataLayer.ViewEventId.ShowCameraView, element.ID, null);
            }
        }
        /// <summary>
        /// Makes the editor camera's current position the selected element's starting position. It
        /// fetches the object's local transform, overwrites only its translation with the editor
        /// camera position and stores a clone as EPT_Object_InitTrans, so rotation and scale are
        /// kept. For cameras, the current target position also becomes the initial target.
        /// </summary>
        private void buttonXSetDefault_Click(object sender, System.EventArgs e)
        {
            DevComponents.AdvTree.Node node = this.advTreeCamera.SelectedNode;
            if (node == null)
            {
                return;
            }
            if ((node.Tag is MovieEditor2005.DataLayer.KElement))
            {
                MovieEditor2005.DataLayer.KElement element = (node.Tag as MovieEditor2005.DataLayer.KElement);

                float[] cameraPosLookAtRoll = (float[])CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraPosLookAtRoll);
                MovieEditor2005.DataLayer.EditorData editorData = new MovieEditor2005.DataLayer.EditorData();
                editorData.CameraPosAnLookAtRoll = cameraPosLookAtRoll;

                MovieEditor2005.DataLayer.KTRSValue tranInfo = CommandHelper.GetObjectProperty(element.MovieObject.ID, EnumPropertyType.EPT_Object_LocalTrans, 0) as MovieEditor2005.DataLayer.KTRSValue;

                tranInfo.TranX = editorData.CameraPos.x;
                tranInfo.TranY = editorData.CameraPos.y;
                tranInfo.TranZ = editorData.CameraPos.z;

                PlotDataManager.Instance.ChangeObjectValue(this, element.MovieObject.ID, EnumPropertyType.EPT_Object_InitTrans, tranInfo.Clone(), true);

                if (element.MovieObject.Type == EnumObjectType.MOT_CAMERA)
                {
                    Positon3D pos = (Positon3D)element.MovieObject[EnumPropertyType.EPT_Object_CameraTarget_Trans];

                    PlotDataManager.Instance.ChangeObjectValue(this,
                        element.MovieObject.ID, EnumPropertyType.EPT_Object_CameraTarget_InitTrans, pos, true);
                }
            }
        }
    }
}
