/*
 * Provides a tool panel that creates and edits data tracks in the plot and binds a selected track
 * to a scene object as an action. The form registers with PlotDataManager as a view, and
 * UpdateView routes notices about added and removed objects, selections, editor state changes and
 * value changes to handlers that keep the track tree, the two name labels and the point editor
 * window in step. Two element IDs hold the shared state: the bind target and the selected track,
 * each set to uint.MaxValue when unset. Tree selection, scene picks and the select-from-list
 * dialog set these IDs, and the create, shape, point, export and bind handlers read them.
 * Selecting a track runs GetParams, ShowControls and OnShowTrackDummy in that order, so the shape
 * controls reflect the stored type before they are shown or hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.AdvTree;
using System.Xml.Linq;
using System.IO;
using MovieEditor2005.DataLayer;


namespace MovieEditor2005
{
    /// <summary>
    /// Holds no track data of its own. Every value it shows is read from PlotDataManager's plot,
    /// and every edit goes back through CommandHelper or PlotDataManager, so the controls act only
    /// as a view of the selected element.
    /// </summary>
    public class CreateTrack : Form
            ,DataLayer.IView
    {
        /// <summary>
        /// uint.MaxValue means no object has been chosen as the binding target. TrackBindToObj and
        /// the export button refuse to run while it holds that value.
        /// </summary>
        private uint  m_ObjectElementId = uint.MaxValue;
        /// <summary>
        /// uint.MaxValue means no track is selected. Most handlers test for it before looking the
        /// track up. FormClosing, ClearData, delete and an empty tree selection reset it.
        /// </summary>
        private uint  m_TrackElementId  = uint.MaxValue;
        /// <summary>
        /// True from pressing the pick button until the next scene selection or editor state change
        /// while the panel is active. Track edit mode stays disabled for that span.
        /// </summary>
        private bool  m_bPickObjMode    = false;
        /// <summary>
        /// Scene selections and edit-state changes are acted on only while this is set.
        /// </summary>
        private bool  m_bActived        = false; 
        /// <summary>
        /// Created on first use and owned by this form once shown. A null or disposed value means
        /// no editor window is open, and selection and value notices are forwarded only when it is
        /// neither.
        /// </summary>
        private TrackPointEditPanel m_TrackPointEditPanel = null;
        /// <summary>
        /// Type of the selected track as last read by GetParams; EDTT_BASE when none is selected.
        /// </summary>
        private EnumDataTrackType m_TrackType = EnumDataTrackType.EDTT_BASE;

        /// <summary>
        /// Order matters here: the controls must exist before the view is registered and before any
        /// checked state is set, and the tree is filled last from the plot as it stands.
        /// </summary>
        public CreateTrack()
        {
            // Creates every control and wires its event handlers, so the assignments that follow
            // can already run those handlers.
            InitializeComponent();

            // Registers for UpdateView notifications; FormClosing removes the registration.
            PlotDataManager.Instance.AddView(this); 

            // Follow starts unchecked with its axis buttons disabled and X preselected, so
            // nFollowType in TrackBindToObj stays 0 until the user toggles follow and picks
            // another axis.
            checkBoxXFollow.Checked = false;
            radioButton_X.Checked = true;
            radioButton_X.Enabled = false;
            radioButton_Y.Enabled = false;
            radioButton_Z.Enabled = false;

            // Setting these can raise their change handlers, which write the same values back into
            // the options.
            radioButton_SegMent.Checked=(KTrackEditorOption.Instance.NewInterpolationType == EnumInterpolationType.EIP_SegMent);
            // When the stored option is neither segment nor Bezier, both buttons end up unchecked.
            radioButton_Bezier.Checked = (KTrackEditorOption.Instance.NewInterpolationType == EnumInterpolationType.EIP_Bezier);

            // A change here raises checkBox_InsertHead_CheckedChanged, which also pushes the add
            // mode to the editor.
            checkBox_InsertHead.Checked = (KTrackEditorOption.Instance.TrackAddMode == enumAddTrackMode.EATM_HEAD);

            // Clearing the tree in FillTrackList also drops the placeholder node added in
            // InitializeComponent, whose Tag is not a uint. OnShowTrackDummy casts every node Tag
            // to uint.
            FillTrackList();
        }

        /// <summary>
        /// Gates selection handling and switches track edit mode along with it.
        /// </summary>
        public void SetActivated( Boolean bActived)
        {
            // The flag is stored before edit mode is switched, so any notice raised during the
            // switch already sees the new value.
            m_bActived = bActived;
            CommandHelper.EnableTrackEditMode( bActived );
        }

        #region IView 成员
        public void UpdateView(object pSender, PlotEventArg e)
        {
            // Notifications this panel caused are skipped. It passes itself as the sender when
            // adding elements and actions, removing elements and changing values. In those
            // handlers it updates its own tree and labels directly.
            if (pSender == this)
                return;
            // Events without a case here, including the two full-screen events, fall through and
            // are ignored.
            switch (e.EventId)
            {
                case DataLayer.ViewEventId.FullScreen:
                case DataLayer.ViewEventId.ExitFullScreen:
                    break;
                case DataLayer.ViewEventId.ObjectAdded:                    
                    OnObjectAdded(e);
                    break;
                case DataLayer.ViewEventId.ObjectRemoved:
                    OnObjectRemoved(e);
                     break;
                case DataLayer.ViewEventId.ElementsSelected:
                     OnElementSelected(e);
                     break;
                case DataLayer.ViewEventId.EditStateChanged:
                    OnEditStateChanged(e);
                    break;
                case DataLayer.ViewEventId.ValueChanged:
                    OnValueChange( e );
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Only data tracks appear in the list.
        /// </summary>
        private void OnObjectAdded(PlotEventArg e)
        {
            // Param1 must carry the added element; any other payload is ignored.
            if (e.Param1 is DataLayer.KElement)
            {
                DataLayer.KElement element = e.Param1 as DataLayer.KElement;
                if (element.MovieObject.Type == EnumObjectType.MOT_DATATRACK)
                {
                    AddTrackToTreeView(element);
                }
            }
        }

        /// <summary>
        /// Removes the tree node of a deleted data track, found by its object Name. Other element
        /// types and payloads leave the tree untouched.
        /// </summary>
        private void OnObjectRemoved(PlotEventArg e)
        {
            if (e.Param1 is DataLayer.KElement)
            {
                DataLayer.KElement element = e.Param1 as DataLayer.KElement;
                if (element.MovieObject.Type == EnumObjectType.MOT_DATATRACK)
                {
                    RemoveTrackFromTreeView(element);
                }
            }
        }

        /// <summary>
        /// The first selected element either becomes the bind target or, when it is a data track,
        /// becomes the selected tree node, which can in turn run advTree1_AfterNodeSelect and
        /// reload the shape controls.
        /// </summary>
        void OnElementSelected(PlotEventArg e)
        {
            if (!m_bActived)
            {
                return;
            }
            if (e.Param1 is DataLayer.ElementsSelectedParam)
            {
                DataLayer.ElementsSelectedParam param = e.Param1 as DataLayer.ElementsSelectedParam;
                if (param.listSelectElements.Count < 1)
                {
                    return;
                }

                // Only the first selected element counts. An empty selection or an unknown ID
                // leaves the current choices alone.
                uint nElementId = param.listSelectElements[0];
                // Looked up as an element ID, whereas OnValueChange maps an object ID to its
                // element.
                DataLayer.KElement element = DataLayer.PlotDataManager.Instance.PlotData.GetElement(nElementId);
                if (element == null)
                {
                    return;
                }
                EnumObjectType objType = element.MovieObject.Type;

                //选择了对象
                if (objType == EnumObjectType.MOT_CAMERA
                 || objType == EnumObjectType.MOT_NPC
                 || objType == EnumObjectType.MOT_GLOBAL
                   )
                {
                    // Cameras, NPCs and global objects become the bind target. Picking one also
                    // ends pick mode and turns track editing back on.
                    m_ObjectElementId = element.ID;
                    // The label shows the object's display Text, while tree lookups go by its
                    // Name.
                    this.labelX_ObjectName.Text = element.MovieObject.Text;

                    if (m_bPickObjMode)
                    {
                        CommandHelper.EnableTrackEditMode(true);
                        m_bPickObjMode = false;
                    }
                }
                else if( objType == EnumObjectType.MOT_DATATRACK )
                {
                    // The point editor receives the raw selection payload before the tree
                    // selection changes.
                    if (m_TrackPointEditPanel != null && !m_TrackPointEditPanel.IsDisposed)
                    {
                        m_TrackPointEditPanel.OnElementSelected(e.Param1);
                    }
                    // Tree nodes are named after the object's Name, so this finds the node added
                    // by AddTrackToTreeView.
                    DevComponents.AdvTree.Node node = advTree1.FindNodeByName( element.MovieObject.Name );
                    if( node != null )
                    {
                        advTree1.SelectedNode = node;
                    }
                }
            }
        }

        /// <summary>
        /// Any editor state change while the panel is active ends pick mode and turns track editing
        /// back on.
        /// </summary>
        void OnEditStateChanged(PlotEventArg e)
        {
            if (m_bActived)
            {
                if (m_bPickObjMode)
                {
                    CommandHelper.EnableTrackEditMode(true);
                    m_bPickObjMode = false;
                }
            }
        }

        /// <summary>
        /// Value changes made elsewhere reach the panel here. Changes to data tracks are forwarded
        /// to the point editor and can end place-object mode, and text changes rename the matching
        /// tree node.
        /// </summary>
        void OnValueChange( PlotEventArg e )
        {

            // Unlike the other events, the payload here is in Param2.
            if ( e.Param2 is DataLayer.ValueChangedParam  )
            {
                DataLayer.ValueChangedParam vcParam = e.Param2 as DataLayer.ValueChangedParam;
                // vcParam.id is an object ID, so the owning element is found through
                // GetElementByObjectId.
                DataLayer.KElement element = DataLayer.PlotDataManager.Instance.PlotData.GetElementByObjectId( vcParam.id );
                if( element == null )
                {
                    return;
                }
                switch (element.MovieObject.Type)
                {
                    case EnumObjectType.MOT_DATATRACK:
                        // Forwarded only while the point editor window is open.
                        if( m_TrackPointEditPanel != null && !m_TrackPointEditPanel.IsDisposed)
                        {
                            m_TrackPointEditPanel.OnValueChange( e.Param2 );
                        }

                        // When the selected track is a shaped one, any value change on it while
                        // the editor is placing an object returns the editor to select mode.
                        if (m_TrackType != EnumDataTrackType.EDTT_BASE
                            && m_TrackElementId == element.ID
                            && PlotDataManager.Instance.EditorState == EnumMovieEditorState.MES_PLACEOBJ)
                        {
                            PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_SELECT, true);
                        }
                        break;
                }

                // Runs for every element type. A rename reaches the tree only when a node has that
                // object's Name.
                switch (vcParam.propertyType)
                {
                    case EnumPropertyType.EPT_TEXT:
                        // For EPT_TEXT the new value is cast straight to string.
                        string text = (string)vcParam.newValue;

                        DevComponents.AdvTree.Node node = advTree1.FindNodeByName(element.MovieObject.Name);
                        if (node != null)
                        {
                            node.Text = text;
                        }

                        // Node tags hold the element ID set in AddTrackToTreeView. The label
                        // follows the rename only when the renamed track is the selected one.
                        if (node != null && m_TrackElementId == (uint)node.Tag)
                        {
                            labelX_TrackName.Text = text;
                        }
                        break;
                }

            }
        }

        #region 基本动作
        
        /// <summary>
        /// Creates an action on the bind target that follows the selected track. It shows a message
        /// and returns null when either ID is unset or creation throws. It returns null silently
        /// when the track element is gone.
        /// </summary>
        private DataLayer.KAction TrackBindToObj(EnumActionType ActionType, int nStartFrame, int nLength, string strName, EnumTrackUsage TrackUsage )
        {
            // The bind target is checked first, so when both IDs are unset only the object message
            // appears.
            if (m_ObjectElementId == uint.MaxValue)
            {
                string message = "没有选择obj";
                MessageBox.Show(message);
                return null;
            }

            if (m_TrackElementId == uint.MaxValue)
            {
                string message = "没有选择路径";
                MessageBox.Show(message);
                return null;
            }

                         
            try
            {
                // Fetched on each call, because the track may have been removed since it was
                // selected.
                DataLayer.KElement obj = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
                if (obj == null)
                {
                    return null;
                }              

                // An empty name defaults to the action-type prefix, an underscore and the track's
                // object name, e.g. prefix P with track Track_007 gives P_Track_007.
                if (strName == string.Empty)
                {
                    string prefix = Helper.GetActionPrefix(ActionType);
                    strName = prefix + "_" + obj.MovieObject.Name;                    
                }

                // The action stores the track object's own EPT_Object_ElementID value, not
                // m_TrackElementId.
                int nElementID = (int)obj.MovieObject[EnumPropertyType.EPT_Object_ElementID];
                // Follow axis code: 0 for X, 1 for Y, 2 for Z. It stays 0 unless Y or Z is
                // checked.
                int nFollowType = 0;
                // The three radio buttons share groupPanel_Build and so exclude each other, which
                // means at most one of these branches sets the code.
                if (radioButton_X.Checked == true)
                {
                    nFollowType = 0;
                }
                if (radioButton_Y.Checked == true)
                {
                    nFollowType = 1;
                }
                if (radioButton_Z.Checked == true)
                {
                    nFollowType = 2;
                }

                // The property list the data layer reads to build the action. Each KValue pairs a
                // property type with its value.
                List<DataLayer.KValue> listParam  = new List<DataLayer.KValue>();
                listParam.Add(new DataLayer.KValue(EnumPropertyType.EPT_ActionStartFrame, nStartFrame));
                // The length goes in as a float, while the start frame stays an int.
                listParam.Add(new DataLayer.KValue(EnumPropertyType.EPT_ActionLength, (float)nLength));
                // Follow mode and mirror are taken straight from the check boxes as booleans, even
                // while follow is off and the axis buttons stay disabled.
                listParam.Add(new DataLayer.KValue(EnumPropertyType.EPT_Action_FollowMode, this.checkBoxXFollow.Checked));
                listParam.Add(new DataLayer.KValue(EnumPropertyType.EPT_Action_FollowType, nFollowType));
                listParam.Add(new DataLayer.KValue(EnumPropertyType.EPT_Action_FollowFlip, this.checkBoxX_Mirror.Checked));

                listParam.Add(new DataLayer.KValue(EnumPropertyType.EPT_Action_Track_DataTrackID, nElementID));
                // The usage enum is stored as its int value.
                listParam.Add(new DataLayer.KValue(EnumPropertyType.EPT_Action_Track_Usage, (int)TrackUsage));
                listParam.Add(new DataLayer.KValue(EnumPropertyType.EPT_TEXT, strName));                

                // The action belongs to the bind target element, not to the track. The track is
                // referenced only through EPT_Action_Track_DataTrackID.
                DataLayer.KAction newAction = DataLayer.PlotDataManager.Instance.AddAction(
                    m_ObjectElementId
                    , ActionType
                    , listParam
                    , false
                    , this
                    , true);

                return newAction;
            }
            catch (System.Exception e)
            {
                // Any exception from reading properties or creating the action is reported with
                // its message, and control falls through to return null.
                string message = "CreateTrack::TrackBindToObj :" + e.Message;
                MessageBox.Show(message);
            }

            return null;
        }

        #endregion

        #region 界面事件
        /// <summary>
        /// Both IDs are reset and the panel unregisters, so a closed panel no longer receives
        /// notifications.
        /// </summary>
        private void CreateTrack_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With both IDs reset, any handler that runs after closing behaves as if nothing were
            // selected.
            m_ObjectElementId = uint.MaxValue;
            m_TrackElementId  = uint.MaxValue;
            PlotDataManager.Instance.RemoveView(this);          
        }   

        /// <summary>
        /// Any toggle, checking or unchecking, enables the axis buttons.
        /// </summary>
        private void checkBoxXFollow_CheckedChanged_1(object sender, EventArgs e)
        {
            this.radioButton_X.Enabled = true;
            this.radioButton_Y.Enabled = true;
            this.radioButton_Z.Enabled = true;
        }

        private void buttonX_SelectFromList_Click_1(object sender, EventArgs e)
        {
            // A modal picker whose SelectObj stays null when nothing was chosen.
            CreateTrackObjSelect form = new CreateTrackObjSelect();
            // false asks the dialog for a scene object rather than a track; only that case is
            // handled below.
            form.bSelectTrack = false;
            form.ShowDialog(this);
            if (form.SelectObj == null)
            {
                return;
            }

            if (form.bSelectTrack == false)
            {
                // SelectObj carries a movie object, so its ID is mapped back to the owning element
                // before it is stored as the bind target.
                DataLayer.KElement obj = PlotDataManager.Instance.PlotData.GetElementByObjectId(form.SelectObj.ID);
                m_ObjectElementId = obj.ID;
                this.labelX_ObjectName.Text = obj.MovieObject.Text;
            }
        }

        /// <summary>
        /// Writes the shared interpolation option whenever this button's checked state changes. The
        /// constructor reads the same option to restore the buttons.
        /// </summary>
        private void radioButton_SegMent_CheckedChanged(object sender, EventArgs e)
        {
            KTrackEditorOption.Instance.NewInterpolationType = EnumInterpolationType.EIP_SegMent;
        }

        private void radioButton_Bezier_CheckedChanged(object sender, EventArgs e)
        {
            KTrackEditorOption.Instance.NewInterpolationType = EnumInterpolationType.EIP_Bezier;
        }

        /// <summary>
        /// Only the bind target is checked here. The track is checked inside TrackBindToObj, after
        /// the dialogs have already been shown.
        /// </summary>
        private void buttonX_GenTrack_Click(object sender, EventArgs e)
        {
            if ( this.m_ObjectElementId == uint.MaxValue )
            {
                string message = "参数不正确";
                MessageBox.Show(message);
                return;
            }

            // A bind target that no longer resolves to an element ends the handler without a
            // message.
            DataLayer.KElement element = DataLayer.PlotDataManager.Instance.PlotData.GetElement( m_ObjectElementId );
            if( element == null )
            {
                return;
            }

            ExportActionForm exportForm = new ExportActionForm();
            // Shows the dialog's end-frame field and tells it whether the target is a camera.
            exportForm.VisableEndFrame = true;
            exportForm.IsObjectCamera = element.MovieObject.Type == EnumObjectType.MOT_CAMERA;
            // The dialog supplies the start frame, length, name and usage. OK either binds the
            // action in the scene or writes it to a file.
            if( exportForm.ShowDialog() == DialogResult.OK )
            {
                EnumActionType actionType = EnumActionType.EAT_Track;
                // Global objects need the action type chosen in a second dialog; every other
                // target gets EAT_Track.
                if (element.MovieObject.Type == EnumObjectType.MOT_GLOBAL)
                {
                    // Cancelling this second dialog creates nothing, even though the export dialog
                    // was accepted.
                    KCreateTrackGlobalObjectActionSelect form = new KCreateTrackGlobalObjectActionSelect();
                    if (form.ShowDialog(this) != DialogResult.OK)
                        return;
                    actionType = form.SelectActionType;
                }

                // The result of TrackBindToObj is not used here, because it reports its own
                // failures.
                if (exportForm.IsExporToScene)
                {
                    this.TrackBindToObj(actionType, exportForm.StartFrame, exportForm.ActionLength, exportForm.ActionName, exportForm.TrackUsage); 
                }
                else
                {                    
                    this.ExportToFile(actionType, exportForm.StartFrame, exportForm.ActionLength, exportForm.ActionName, exportForm.TrackUsage);
                }
            }
        }

        /// <summary>
        /// Writes the action to an .action file by creating it in the scene, serializing it, and
        /// removing it again.
        /// </summary>
        void ExportToFile(EnumActionType ActionType, int nStratFrame, int nLength, string strName, EnumTrackUsage TrackUsage)
        {
            // The filter and start folder are set on every call, because saveFileDialog1 is shared
            // with buttonExport_Click, which sets a different filter.
            saveFileDialog1.Filter = "MovieAction (*.action)|*.action";
            saveFileDialog1.InitialDirectory = EditorLayer.SourcesDir;
            // FileName is cleared first, so an empty name after the dialog also means nothing was
            // chosen.
            saveFileDialog1.FileName = "";
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
                return;

            if (saveFileDialog1.FileName == "")
                return;

            // History recording is switched off while the temporary action exists. It is then
            // restored to its earlier setting, whether or not creation succeeded.
            bool bHistoryEnable = History.KHistoryManager.Instance.Enable;
            History.KHistoryManager.Instance.Enable = false;            

            // When either ID is unset, TrackBindToObj shows its own message and returns null, and
            // the failure message below then appears as well.
            DataLayer.KAction newAction = this.TrackBindToObj(ActionType, nStratFrame, nLength, strName, TrackUsage);
            if (newAction != null)
            {                
                // The action is serialized while it still exists in the scene.
                XElement actionElement = XmlFile.XmlConverter.KActionToXml(newAction);
                XDocument xDoc = new XDocument(actionElement);
                // The declaration marks the file as XML 1.0, UTF-8 and standalone.
                xDoc.Declaration = new XDeclaration("1.0", "utf-8", "true");
                xDoc.Save(saveFileDialog1.FileName);

                // The action existed only to be serialized, so it is taken out of the scene once
                // saved.
                DataLayer.PlotDataManager.Instance.RemoveAction(newAction.ID, this);
            }
            else
            {
                MessageBox.Show("创建Action失败,无法保存!");
            }

            History.KHistoryManager.Instance.Enable = bHistoryEnable;
        }

        /// <summary>
        /// Acts on whatever track points are currently selected in the editor; no ID from this
        /// panel is passed.
        /// </summary>
        private void button_changeInterType_Click(object sender, EventArgs e)
        {
            CommandHelper.ChangeSelectedTrackPointInterType();
        }
        private void checkBoxX_Mode_EditTrack_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion


        private void EnableGroupPanelEdit(bool bEnable)
        {
        }

        /// <summary>
        /// Rebuilds the tree from every element in the plot. AddTrackToTreeView skips anything that
        /// is not a data track.
        /// </summary>
        private void FillTrackList()
        {
            // Clearing first means a rebuild never duplicates nodes.
            this.advTree1.Nodes.Clear();
            DataLayer.PlotDataLayer plotData = PlotDataManager.Instance.PlotData;            
            // Every element is passed on, and AddTrackToTreeView does the filtering.
            DataLayer.KElement[] elements = plotData.Elements;
            foreach( DataLayer.KElement element in elements)
            {
                AddTrackToTreeView( element );
            }
        }

        /// <summary>
        /// Node Name is the object Name, used for lookups; Text is the display text; Tag is the
        /// element ID as a uint.
        /// </summary>
        private void AddTrackToTreeView(DataLayer.KElement Element)
        {
            // MovieObject is checked for null before its type is read, so elements without one are
            // skipped.
            if (Element.MovieObject != null
                && Element.MovieObject.Type == EnumObjectType.MOT_DATATRACK
                )
            {               
                DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                node.FullRowBackground = true;

                node.Name = Element.MovieObject.Name;
                node.Text = Element.MovieObject.Text;
                // The ID is boxed as a uint, and both advTree1_AfterNodeSelect and
                // OnShowTrackDummy depend on that type.
                node.Tag = Element.ID;

                advTree1.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Removes the node whose Name equals the element's object Name. A null element, a null
        /// MovieObject or a missing node leaves the tree unchanged.
        /// </summary>
        private void RemoveTrackFromTreeView(DataLayer.KElement element)
        {
            if (element == null)
            {
                return;
            }

            if (element.MovieObject != null)
            {
                DevComponents.AdvTree.Node node = advTree1.FindNodeByName(element.MovieObject.Name);
                if (node != null)
                {
                    node.Remove();
                }
            }
        }

        /// <summary>
        /// A null node clears the selection, and so does a tag that names no element. The shape
        /// controls and point dummies are refreshed in every case.
        /// </summary>
        private void advTree1_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            if (e.Node == null)
            {
                m_TrackElementId = uint.MaxValue;
                labelX_TrackName.Text = "";
                return;
            }


            // A node whose Tag is not a uint keeps the current selection as it was, but the
            // controls below are still refreshed.
            if (e.Node.Tag is uint)
            {
                uint nElementId = (uint)e.Node.Tag;
                DataLayer.KElement element = PlotDataManager.Instance.PlotData.GetElement(nElementId);
                if (element != null)
                {
                    m_TrackElementId = element.ID;
                    labelX_TrackName.Text = element.MovieObject.Text;

                    // Visibility is shown inverted. Setting the box can raise its CheckedChanged
                    // handler, which writes that same visibility back to the object.
                    checkBox_Hide.Checked = !(bool)element.MovieObject[EnumPropertyType.EPT_Object_Visable];
                }
                else
                {
                    m_TrackElementId = uint.MaxValue;
                    labelX_TrackName.Text = "";
                }

            }

            // Runs whether or not the element was found. With the ID reset, GetParams sets the
            // type back to EDTT_BASE.
            OnSelectTrackChange();
        }

        private void CreateTrack_Shown(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Inserts a point directly through the command layer, using the track's object ID rather
        /// than its element ID.
        /// </summary>
        private void buttonX_InsertNode_Click(object sender, EventArgs e)
        {
            if (m_TrackElementId == uint.MaxValue)
            {
                string message = "没有选择路径";
                MessageBox.Show(message);
                return;
            }

            // A stale selection that names no element ends the handler silently.
            DataLayer.KElement element = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
            if (element == null)
            {
                return;
            }

            CommandHelper.InsertTrackPoint( element.MovieObject.ID );
           
        }

        /// <summary>
        /// Unlike insert, this puts a point mesh in hand to be placed, rather than adding it to the
        /// track at once.
        /// </summary>
        private void buttonX_AddNode_Click(object sender, EventArgs e)
        {
            if (m_TrackElementId == uint.MaxValue)
            {
                string message = "没有选择路径";
                MessageBox.Show(message);
                return;
            }

            DataLayer.KElement element = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
            if (element == null)
            {
                return;
            }

            // Path points are placed as this mesh, under the selected track's object ID.
            string meshPath = "data\\editor\\MovieModel\\PathPoint.Mesh";
            
            // The editor goes into place-object mode before the point is put in hand.
            PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_PLACEOBJ, true);

            // The point is created as a MOT_TRACKPOINT object owned by the track's object ID.
            CommandHelper.LoadObjInHand(meshPath, EnumInstanceType.EIT_Object, EnumObjectType.MOT_TRACKPOINT, element.MovieObject.ID, EnumResourceType.ERT_Error, -1);           
        }

        /// <summary>
        /// Opens or reuses a non-modal point editor owned by this form. When a track is selected,
        /// it also sends the editor a selection of that track.
        /// </summary>
        private void button_EditTrackPoint_Click(object sender, EventArgs e)
        {
            // The window is reused while open. A closed window is disposed, so a new one is made.
            if (m_TrackPointEditPanel == null || m_TrackPointEditPanel.IsDisposed)
            {
                m_TrackPointEditPanel = new TrackPointEditPanel();
            }

            m_TrackPointEditPanel.Show(this);
            if (m_TrackElementId != uint.MaxValue)
            {
                // Wraps the element ID in the same payload type that scene selections use, so the
                // editor handles it like a real selection.
                m_TrackPointEditPanel.OnElementSelected(new DataLayer.ElementsSelectedParam(new List<uint> { m_TrackElementId }));
            }
        }

        /// <summary>
        /// Select mode with track editing off lets the next scene click pick an object. The flag is
        /// set only after the state change, so any EditStateChanged notice raised during that call
        /// does not end pick mode at once.
        /// </summary>
        private void buttonPickObj_Click(object sender, EventArgs e)
        {
            PlotDataManager.Instance.ChangeMovieEditorState(null, EnumMovieEditorState.MES_SELECT, true);
            CommandHelper.EnableTrackEditMode( false );
            m_bPickObjMode = true;
        }

        /// <summary>
        /// Resets the selection state and the tree without touching scene data.
        /// </summary>
        public void ClearData()
        {
            // Pick mode is dropped here without turning track edit mode back on.
            m_ObjectElementId = uint.MaxValue;
            m_TrackElementId = uint.MaxValue;
            m_bPickObjMode = false;
            // The tree is emptied and not refilled here.
            advTree1.Nodes.Clear();
            labelX_TrackName.Text = "";
            labelX_ObjectName.Text = "";
        }

        /// <summary>
        /// Creates a new base data track, selects it, lists it, starts placing its first point and
        /// reloads the shape controls. The four shape buttons run this as their first step.
        /// </summary>
        private void buttonItemCreate_Click(object sender, EventArgs e)
        {
            try
            {
                // 首先先创建一条TrackElement.
                string strNumber = DataLayer.PlotDataManager.Instance.PlotData.CurElementID.ToString("D3");
                // The name comes from the current element counter padded to three digits: 7 gives
                // Track_007, 1234 gives Track_1234.
                string TrackName = "Track_" + strNumber;

                // The display text is the only initial property. The empty string passed below is
                // forwarded as it stands.
                List<DataLayer.KValue> listValue = new List<DataLayer.KValue>();
                listValue.Add(new DataLayer.KValue( EnumPropertyType.EPT_TEXT, TrackName ) );

                // 创建track                
                DataLayer.ObjectParam objParam = new DataLayer.ObjectParam(EnumObjectType.MOT_DATATRACK, string.Empty, listValue);
                // With this as sender, the ObjectAdded notice is skipped in UpdateView, so the
                // node is added here directly.
                DataLayer.KElement newTrack = DataLayer.PlotDataManager.Instance.AddNewElement(objParam, this);

                // The new track becomes the selection before AddNode runs, because that handler
                // reads m_TrackElementId.
                m_TrackElementId = newTrack.ID;
                this.labelX_TrackName.Text = newTrack.MovieObject.Text;
                AddTrackToTreeView( newTrack );

                // A new track starts with a path point in hand, ready to be placed.
                buttonX_AddNode_Click(sender, e);

                // Reloads the controls for the new track, which is still EDTT_BASE, and shows
                // point dummies only on that track.
                OnSelectTrackChange();
            }
            catch (System.Exception ex)
            {
                // The message names the handler. Steps that ran before the exception are not
                // undone.
                string message = "CreateTrack::button_CreateTrack_Click :" + ex.Message;
                MessageBox.Show(message);
            }

        }

        private void buttonItemDelete_Click(object sender, EventArgs e)
        {
            if (m_TrackElementId == uint.MaxValue)
            {
                string message = "请选择要删除的路径!!";
                MessageBox.Show(message);
                return;
            }

            // The selection is cleared before removal. The element is fetched first because its
            // tree node is found by the object's Name.
            uint nElementID = m_TrackElementId;
            m_TrackElementId = uint.MaxValue;
            this.labelX_TrackName.Text = "No Track";

            DataLayer.KElement element = PlotDataManager.Instance.PlotData.GetElement(nElementID);
            DataLayer.PlotDataManager.Instance.RemoveElement( nElementID, this );

            // Done here because the ObjectRemoved notice for this removal carries this as sender,
            // and UpdateView skips it.
            RemoveTrackFromTreeView(element);
        }

        #region Button样式变化
        private void buttonX_AddNode_MouseDown(object sender, MouseEventArgs e)
        {
            // Index 1 is the mouse-down image in imageList1.
            this.buttonX_AddNode.ImageIndex = 1;
        }

        private void buttonX_AddNode_MouseLeave(object sender, EventArgs e)
        {
            // Index 0 is the normal image, restored when the pointer leaves.
            this.buttonX_AddNode.ImageIndex = 0;
        }

        private void buttonX_AddNode_MouseMove(object sender, MouseEventArgs e)
        {
            // Index 2 is the hover image. It is applied on every mouse move, including while the
            // button is held, so it replaces the pressed image.
            this.buttonX_AddNode.ImageIndex = 2;
        }

        private void buttonX_InsertNode_MouseDown(object sender, MouseEventArgs e)
        {
            // Same image scheme as the add button: 1 is the pressed image.
            this.buttonX_InsertNode.ImageIndex = 1;
        }

        private void buttonX_InsertNode_MouseMove(object sender, MouseEventArgs e)
        {
            // 2 is the hover image, set on each move.
            this.buttonX_InsertNode.ImageIndex = 2;
        }

        private void buttonX_InsertNode_MouseLeave(object sender, EventArgs e)
        {
            // 0 is the normal image, restored on leave.
            this.buttonX_InsertNode.ImageIndex = 0;
        }
        #endregion
        
        /// <summary>
        /// A shape track is first created as a base track through the normal create path, and then
        /// its type is changed. The second OnSelectTrackChange reloads the parameters and shows the
        /// controls for the new type.
        /// </summary>
        private void buttonItem_Circle_Click(object sender, EventArgs e)
        {
            // After a successful create, m_TrackElementId names the new track, so the lookup below
            // finds it.
            buttonItemCreate_Click(sender, e);

            DataLayer.KElement track = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
            // The type is written through the command layer at index 0, the same call pattern the
            // shape sliders use.
            CommandHelper.SetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_TrackType, 0, EnumDataTrackType.EDTT_CIRCLE);

            OnSelectTrackChange();
        }

        private void buttonItem_Arc_Click(object sender, EventArgs e)
        {
            // Same steps as the circle button, with EDTT_ARC, which also shows the arc-length
            // field.
            buttonItemCreate_Click(sender, e);

            DataLayer.KElement track = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
            CommandHelper.SetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_TrackType, 0, EnumDataTrackType.EDTT_ARC);

            OnSelectTrackChange();
        }

        private void buttonItem_Phylon_Click(object sender, EventArgs e)
        {
            // Same steps as the circle button, with EDTT_PHLYON, which uses the circle layout.
            buttonItemCreate_Click(sender, e);

            DataLayer.KElement track = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
            CommandHelper.SetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_TrackType, 0, EnumDataTrackType.EDTT_PHLYON);

            OnSelectTrackChange();
        }

        private void buttonItem_Helix_Click(object sender, EventArgs e)
        {
            // Same steps as the circle button, with EDTT_HELIX, which shows every shape control
            // including the end-radius slider.
            buttonItemCreate_Click(sender, e);

            DataLayer.KElement track = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
            CommandHelper.SetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_TrackType, 0, EnumDataTrackType.EDTT_HELIX);

            OnSelectTrackChange();
        }

        /// <summary>
        /// The slider range is 0 to 20, per its Maximum.
        /// </summary>
        private void slider_PointNum_ValueChanged(object sender, EventArgs e)
        {
            // When no track is selected, moving the slider stores nothing.
            if (m_TrackElementId != uint.MaxValue)
            {
                DataLayer.KElement track = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
                // The slider's integer is stored directly as the control-point count.
                CommandHelper.SetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_ControlNum, 0, this.slider_PointNum.Value);
            }
        }

        private void slider_angleStart_ValueChanged(object sender, EventArgs e)
        {
            if (m_TrackElementId != uint.MaxValue)
            {
                DataLayer.KElement track = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
                // The slider holds degrees from -180 to 180, and the track stores radians, e.g. 90
                // becomes about 1.5708.
                CommandHelper.SetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_StartRadian, 0, (float)this.slider_angleStart.Value * 3.1415925f / 180f);
            }
        }

        private void doubleInput_Radius_ValueChanged(object sender, EventArgs e)
        {
            if (m_TrackElementId != uint.MaxValue)
            {
                DataLayer.KElement track = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId); 
                // The radius is stored as typed, narrowed from double to float.
                CommandHelper.SetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_Radius, 0, (float)this.doubleInput_Radius.Value);
            }
        }

        private void doubleInput_AngleLength_ValueChanged(object sender, EventArgs e)
        {
            if (m_TrackElementId != uint.MaxValue)
            {
                DataLayer.KElement track = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
                // Degrees typed in (0 to 10000) are stored as radians, e.g. 360 becomes about
                // 6.2832.
                CommandHelper.SetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_ArcLength, 0, (float)this.doubleInput_AngleLength.Value * 3.1415925f / 180f);
            }
        }

        private void checkBox_clockWise_CheckedChanged(object sender, EventArgs e)
        {
            if (m_TrackElementId != uint.MaxValue)
            {
                DataLayer.KElement track = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
                // The check state is stored as a bool.
                CommandHelper.SetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_IfColockWise, 0, this.checkBox_clockWise.Checked);
            }
        }

        private void slider_EndRadius_ValueChanged(object sender, EventArgs e)
        {
            if (m_TrackElementId != uint.MaxValue)
            {
                DataLayer.KElement track = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
                
                // The slider runs from -50 to 50 and maps to an end-radius ratio in two pieces.
                // The negative half covers 0 up to just under 1 (-50 gives 0, -25 gives 0.5, -1
                // gives 0.98). The rest covers 1 to 6 in steps of 0.1 (0 gives 1, 10 gives 2, 50
                // gives 6).
                float EndRadius;
                int nValue = this.slider_EndRadius.Value;
                if (nValue < 0)
                {
                    EndRadius = (float)(nValue + 50) / (float)50;
                }
                else
                {
                    EndRadius = ((float)nValue) / (float)10 + 1;
                }
                // Stored as a float ratio. GetParams applies the inverse mapping when a track is
                // loaded.
                CommandHelper.SetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_EndRadiusRadio, 0, EndRadius);
            }
        }

        private void button_ChangeToBaseTrack_Click(object sender, EventArgs e)
        {
            if (m_TrackElementId != uint.MaxValue)
            {
                DataLayer.KElement track = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
                // Turning a shape back into a base track reloads the controls, which hides the
                // shape fields.
                CommandHelper.SetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_TrackType, 0, EnumDataTrackType.EDTT_BASE);

                OnSelectTrackChange();
            }
        }



        #region Track编辑响应
        /// <summary>
        /// Order matters: GetParams sets m_TrackType, and ShowControls then reads it.
        /// </summary>
        private void OnSelectTrackChange()
        {
            GetParams();
            ShowControls(m_TrackType);

            OnShowTrackDummy();
        }

        private void OnShowTrackDummy()
        {
            // Point dummies are hidden on every listed track, then shown only on the selected one.
            // Every node Tag must be a uint element ID.
            foreach (DevComponents.AdvTree.Node node in advTree1.Nodes)
            {
                uint nElementId = (uint)node.Tag;
                DataLayer.KElement element = PlotDataManager.Instance.PlotData.GetElement(nElementId);

                // Each listed track is looked up by its element ID, and its dummy flag is set to
                // false through the command layer.
                CommandHelper.SetObjectProperty(element.MovieObject.ID, EnumPropertyType.EPT_Data_Track_ShowPointDummy, 0, false);
            }

            {
                // The selected track is turned on last, so it ends up visible even though the loop
                // turned it off.
                DataLayer.KElement element = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
                CommandHelper.SetObjectProperty(element.MovieObject.ID, EnumPropertyType.EPT_Data_Track_ShowPointDummy, 0, true);
            }
        }

        /// <summary>
        /// Loads the selected track's type and shape parameters into the controls. With no
        /// selection, only the type is reset to EDTT_BASE.
        /// </summary>
        private void GetParams()
        {
            if (m_TrackElementId != uint.MaxValue)
            {
                DataLayer.KElement track = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);

                // The type is read before the controls are filled. Each assignment below can raise
                // that control's change handler. Because m_TrackElementId is already set, the
                // handler writes the value back to the track through its own conversion.
                m_TrackType = (EnumDataTrackType)CommandHelper.GetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_TrackType, 0);

                this.slider_PointNum.Value = (int)CommandHelper.GetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_ControlNum, 0);
                // Stored radians are shown as whole degrees, with the fraction truncated, e.g. 1.0
                // rad gives 57.
                this.slider_angleStart.Value = (int)(((float)CommandHelper.GetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_StartRadian, 0))*180.0f/3.1415925f);
                this.doubleInput_Radius.Value = (float)CommandHelper.GetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_Radius, 0);
                // Radians are converted to degrees for display, e.g. 3.1416 rad shows about 180.
                this.doubleInput_AngleLength.Value = ((float)CommandHelper.GetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_ArcLength, 0))*180f/3.1415925f;
                this.checkBox_clockWise.Checked = (bool)CommandHelper.GetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_IfColockWise, 0);
               
                // A stored ratio at or below 1 is placed on the negative half of the slider, so
                // 0.5 gives -25 and 1 gives 0. A ratio above 1 has 1 taken off and is multiplied
                // by 10, so 2 gives 10. Assigning the slider can raise its ValueChanged handler,
                // which stores the ratio computed from the new position.
                float EndRadius= (float)CommandHelper.GetObjectProperty(track.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_EndRadiusRadio, 0);
                if(EndRadius <=1)
                {
                    // (EndRadius - 1) * 50 truncates toward zero, so a ratio of 0.99 gives -0.5
                    // and then 0 rather than -1.
                    this.slider_EndRadius.Value = (int)((EndRadius-1d) * 50d);
                }
                else
                {
                    // A ratio of 6 gives 50, the slider maximum, and 1.25 gives 2.5, truncated to
                    // 2.
                    this.slider_EndRadius.Value = (int)((EndRadius - 1) * 10);
                }
            }
            else
            {
                // The controls keep their last values. Only the type is reset, and that makes
                // ShowControls hide them.
                m_TrackType = EnumDataTrackType.EDTT_BASE;
            }
        }

        /// <summary>
        /// Base tracks hide all shape controls. Circle and polygon share one layout; arc adds arc
        /// length; helix adds arc length and the end-radius slider.
        /// </summary>
        private void ShowControls(EnumDataTrackType TrackType)
        {
            // An unknown type falls to default and leaves every visibility as it was.
            switch (TrackType)
            {
                case EnumDataTrackType.EDTT_BASE:
                    this.button_ChangeToBaseTrack.Visible = false;
                    this.slider_PointNum.Visible = false;
                    this.slider_angleStart.Visible = false;
                    this.doubleInput_Radius.Visible = false;
                    this.doubleInput_AngleLength.Visible = false;
                    this.label_Radius.Visible = false;
                    this.label_AngleLength.Visible = false;
                    this.checkBox_clockWise.Visible = false; 
                    this.slider_EndRadius.Visible = false;
                    break;
                case EnumDataTrackType.EDTT_CIRCLE:
                    this.button_ChangeToBaseTrack.Visible = true;
                    this.slider_PointNum.Visible = true;
                    this.slider_angleStart.Visible = true;
                    this.doubleInput_Radius.Visible = true;
                    this.doubleInput_AngleLength.Visible = false;
                    this.label_Radius.Visible = true;
                    this.label_AngleLength.Visible = false;
                    this.checkBox_clockWise.Visible = true; 
                    this.slider_EndRadius.Visible = false;
                    break;
                case EnumDataTrackType.EDTT_ARC:
                    this.button_ChangeToBaseTrack.Visible = true;
                    this.slider_PointNum.Visible = true;
                    this.slider_angleStart.Visible = true;
                    this.doubleInput_Radius.Visible = true;
                    this.doubleInput_AngleLength.Visible = true;
                    this.label_Radius.Visible = true;
                    this.label_AngleLength.Visible = true;
                    this.checkBox_clockWise.Visible = true; 
                    this.slider_EndRadius.Visible = false;
                    break;
                case EnumDataTrackType.EDTT_PHLYON:
                    this.button_ChangeToBaseTrack.Visible = true;
                    this.slider_PointNum.Visible = true;
                    this.slider_angleStart.Visible = true;
                    this.doubleInput_Radius.Visible = true;
                    this.doubleInput_AngleLength.Visible = false;
                    this.label_Radius.Visible = true;
                    this.label_AngleLength.Visible = false;
                    this.checkBox_clockWise.Visible = true;
                    this.slider_EndRadius.Visible = false;
                    break;
                case EnumDataTrackType.EDTT_HELIX:
                    this.button_ChangeToBaseTrack.Visible = true;
                    this.slider_PointNum.Visible = true;
                    this.slider_angleStart.Visible = true;
                    this.doubleInput_Radius.Visible = true;
                    this.doubleInput_AngleLength.Visible = true;
                    this.label_Radius.Visible = true;
                    this.label_AngleLength.Visible = true;
                    this.checkBox_clockWise.Visible = true;
                    this.slider_EndRadius.Visible = true;
                    break;
                default:
                    break;
            }
        }
        #endregion

        private void checkBox_InsertHead_CheckedChanged(object sender, EventArgs e)
        {
            bool bInsertHead = checkBox_InsertHead.Checked;
            // Checked means new points go at the head of the track; otherwise they go at the tail.
            enumAddTrackMode InsertHeadParam = (bInsertHead == true) ? enumAddTrackMode.EATM_HEAD : enumAddTrackMode.EATM_TAIL;

            // Pushed to the editor first and then saved in the shared options, which the
            // constructor reads back.
            CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_TrackAddMode, InsertHeadParam);
            KTrackEditorOption.Instance.TrackAddMode = InsertHeadParam;
        }

        private void checkBox_Hide_CheckedChanged(object sender, EventArgs e)
        {
            bool bHide = this.checkBox_Hide.Checked;
            DataLayer.KElement element = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId );
            if (element == null)
            {
                return;
            }

            // Sent with this as sender and with the check state inverted, so a checked box stores
            // false visibility.
            DataLayer.PlotDataManager.Instance.ChangeObjectValue(this,
                element.MovieObject.ID,
                EnumPropertyType.EPT_Object_Visable,
                !bHide, false );
            
        }
        #region 按钮样式事件
        private void button_ChangeToBaseTrack_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing shows image 1, the mouse-down image.
            this.button_ChangeToBaseTrack.ImageIndex = 1;
        }

        private void button_ChangeToBaseTrack_MouseLeave(object sender, EventArgs e)
        {
            // Leaving sets image 2, keyed in imageList1 as the mouse-move image.
            this.button_ChangeToBaseTrack.ImageIndex = 2;
        }

        private void button_ChangeToBaseTrack_MouseMove(object sender, MouseEventArgs e)
        {
            // Moving sets image 0, keyed in imageList1 as the normal image.
            this.button_ChangeToBaseTrack.ImageIndex = 0;
        }
        #endregion

        /// <summary>
        /// Saves the selected track as an element file through the data manager, then reports
        /// success using the track's display text.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (m_TrackElementId == uint.MaxValue)
            {
                string message = "没有选择路径";
                MessageBox.Show(message);
                return;
            }
            DataLayer.KElement element = PlotDataManager.Instance.PlotData.GetElement(m_TrackElementId);
            if (element == null)
            {
                return;
            }

            // The shared save dialog gets the .ed filter here, replacing the .action filter
            // ExportToFile sets.
            saveFileDialog1.Filter = "Element File (*.ed)|*.ed";
            saveFileDialog1.InitialDirectory = EditorLayer.SourcesDir;
            // The dialog result is not checked here. Clearing FileName beforehand makes an empty
            // name mean no file was chosen.
            saveFileDialog1.FileName = "";
            saveFileDialog1.ShowDialog();
            if (saveFileDialog1.FileName == "")
                return;
            string strFilePath = saveFileDialog1.FileName;
            // The element is exported by its element ID.
            DataLayer.PlotDataManager.Instance.ExportElementToXml(strFilePath, element.ID);

            string message2 = string.Format("路径{0} 导出 成功!", element.MovieObject.Text);
            MessageBox.Show(message2, "导出结束", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        /// <summary>
        /// No node is added here. The tree changes only if the import raises an ObjectAdded notice
        /// with a sender other than this panel.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            // Same .ed filter as export, with one file at a time.
            openDialog.Filter = "Element File (*.ed)|*.ed";
            openDialog.Multiselect = false;
            openDialog.InitialDirectory = EditorLayer.SourcesDir;
            // As with export, an empty FileName after the dialog means nothing was chosen.
            openDialog.FileName = "";
            openDialog.ShowDialog();
            if (openDialog.FileName == "")
                return;
            DataLayer.PlotDataManager.Instance.ImportElementFormXml(openDialog.FileName);

        }
        //更改显示字符
        private void advTree1_AfterCellEditComplete(object sender, CellEditEventArgs e)
        {
            // Tag holds the element ID as a uint, and the edited text is in the node's Text.
            uint nElementId = Convert.ToUInt32(e.Cell.Parent.Tag);
            // A tag that names no element ends the edit without storing the new text, although the
            // node keeps the edited text.
            DataLayer.KElement element = DataLayer.PlotDataManager.Instance.PlotData.GetElement(nElementId);
            if (element == null)
            {
                return;
            }

            // This is sent with this as sender, so UpdateView skips the ValueChanged echo and the
            // label is refreshed here instead.
            DataLayer.PlotDataManager.Instance.ChangeObjectValue(this, element.MovieObject.ID, EnumPropertyType.EPT_TEXT, e.Cell.Parent.Text, true);
            // Read back from the element after the change, so the label shows the text that was
            // stored.
            labelX_TrackName.Text = element.MovieObject.Text;

        }   

        /// <summary>
        /// The components container holds the two image lists, since both were created with it, and
        /// it is disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control, wires all event handlers and adds the placeholder
        /// node1. The ranges set here bound the shape handlers' conversions: start angle from -180
        /// to 180, segments up to 20, end radius from -50 to 50, and radius and arc length from 0
        /// to 10000. CellEdit on advTree1 enables in-place renames, which
        /// advTree1_AfterCellEditComplete handles. The bind group panel is created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateTrack));   
            this.radioButton_Z = new System.Windows.Forms.RadioButton();
            this.radioButton_Y = new System.Windows.Forms.RadioButton();
            this.radioButton_X = new System.Windows.Forms.RadioButton();
            this.checkBoxX_Mirror = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXFollow = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonX_GenTrack = new DevComponents.DotNetBar.ButtonX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_SelectFromList = new DevComponents.DotNetBar.ButtonX();
            this.labelX_ObjectName = new DevComponents.DotNetBar.LabelX();
            this.radioButton_PickObj = new System.Windows.Forms.RadioButton();
            this.radioButton_PickTrack = new System.Windows.Forms.RadioButton();
            this.labelX_TrackName = new DevComponents.DotNetBar.LabelX();
            this.button_changeInterType = new DevComponents.DotNetBar.ButtonX();
            this.radioButton_Bezier = new System.Windows.Forms.RadioButton();
            this.radioButton_SegMent = new System.Windows.Forms.RadioButton();
            this.checkBoxX_Mode_EditTrack = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel_Build = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonPickObj = new DevComponents.DotNetBar.ButtonX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel_Tracklist = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buttonImport = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonExport = new System.Windows.Forms.Button();
            this.checkBox_Hide = new System.Windows.Forms.CheckBox();
            this.checkBox_InsertHead = new System.Windows.Forms.CheckBox();
            this.buttonX_InsertNode = new System.Windows.Forms.Button();
            this.buttonX_AddNode = new System.Windows.Forms.Button();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.buttonItemCreate = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Circle = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Arc = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Phylon = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Helix = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDelete = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemEditPoint = new DevComponents.DotNetBar.ButtonItem();
            this.slider_e = new DevComponents.DotNetBar.Controls.Slider();
            this.slider_angleStart = new DevComponents.DotNetBar.Controls.Slider();
            this.doubleInput_Radius = new DevComponents.Editors.DoubleInput();
            this.label_Radius = new DevComponents.DotNetBar.LabelX();
            this.checkBox_clockWise = new System.Windows.Forms.CheckBox();
            this.label_AngleLength = new DevComponents.DotNetBar.LabelX();
            this.doubleInput_AngleLength = new DevComponents.Editors.DoubleInput();
            this.slider_PointNum = new DevComponents.DotNetBar.Controls.Slider();
            this.slider_EndRadius = new DevComponents.DotNetBar.Controls.Slider();
            this.button_ChangeToBaseTrack = new System.Windows.Forms.Button();
            this.groupPanel_Build.SuspendLayout();
            this.groupPanel_Tracklist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput_Radius)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput_AngleLength)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButton_Z
            // 
            this.radioButton_Z.AutoSize = true;
            this.radioButton_Z.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_Z.Enabled = false;
            this.radioButton_Z.Location = new System.Drawing.Point(154, 88);
            this.radioButton_Z.Name = "radioButton_Z";
            this.radioButton_Z.Size = new System.Drawing.Size(29, 16);
            this.radioButton_Z.TabIndex = 7;
            this.radioButton_Z.TabStop = true;
            this.radioButton_Z.Text = "Z";
            this.radioButton_Z.UseVisualStyleBackColor = false;
            // 
            // radioButton_Y
            // 
            this.radioButton_Y.AutoSize = true;
            this.radioButton_Y.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_Y.Enabled = false;
            this.radioButton_Y.Location = new System.Drawing.Point(115, 88);
            this.radioButton_Y.Name = "radioButton_Y";
            this.radioButton_Y.Size = new System.Drawing.Size(29, 16);
            this.radioButton_Y.TabIndex = 6;
            this.radioButton_Y.TabStop = true;
            this.radioButton_Y.Text = "Y";
            this.radioButton_Y.UseVisualStyleBackColor = false;
            // 
            // radioButton_X
            // 
            this.radioButton_X.AutoSize = true;
            this.radioButton_X.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_X.Enabled = false;
            this.radioButton_X.Location = new System.Drawing.Point(80, 88);
            this.radioButton_X.Name = "radioButton_X";
            this.radioButton_X.Size = new System.Drawing.Size(29, 16);
            this.radioButton_X.TabIndex = 5;
            this.radioButton_X.TabStop = true;
            this.radioButton_X.Text = "X";
            this.radioButton_X.UseVisualStyleBackColor = false;
            // 
            // checkBoxX_Mirror
            // 
            this.checkBoxX_Mirror.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Mirror.Location = new System.Drawing.Point(143, 60);
            this.checkBoxX_Mirror.Name = "checkBoxX_Mirror";
            this.checkBoxX_Mirror.Size = new System.Drawing.Size(64, 23);
            this.checkBoxX_Mirror.TabIndex = 4;
            this.checkBoxX_Mirror.Text = "镜像";
            this.checkBoxX_Mirror.TextColor = System.Drawing.Color.Silver;
            // 
            // checkBoxXFollow
            // 
            this.checkBoxXFollow.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxXFollow.Location = new System.Drawing.Point(80, 60);
            this.checkBoxXFollow.Name = "checkBoxXFollow";
            this.checkBoxXFollow.Size = new System.Drawing.Size(60, 23);
            this.checkBoxXFollow.TabIndex = 0;
            this.checkBoxXFollow.Text = "跟随";
            this.checkBoxXFollow.TextColor = System.Drawing.Color.Silver;
            this.checkBoxXFollow.CheckedChanged += new System.EventHandler(this.checkBoxXFollow_CheckedChanged_1);
            // 
            // buttonX_GenTrack
            // 
            this.buttonX_GenTrack.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_GenTrack.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_GenTrack.ForeColor = System.Drawing.Color.Black;
            this.buttonX_GenTrack.Location = new System.Drawing.Point(8, 114);
            this.buttonX_GenTrack.Name = "buttonX_GenTrack";
            this.buttonX_GenTrack.Size = new System.Drawing.Size(218, 23);
            this.buttonX_GenTrack.TabIndex = 8;
            this.buttonX_GenTrack.Text = "导出";
            this.buttonX_GenTrack.Click += new System.EventHandler(this.buttonX_GenTrack_Click);
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.Location = new System.Drawing.Point(4, 12);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(66, 19);
            this.labelX4.TabIndex = 5;
            this.labelX4.Text = "绑定对象：";
            // 
            // buttonX_SelectFromList
            // 
            this.buttonX_SelectFromList.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_SelectFromList.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_SelectFromList.ForeColor = System.Drawing.Color.Black;
            this.buttonX_SelectFromList.Location = new System.Drawing.Point(9, 34);
            this.buttonX_SelectFromList.Name = "buttonX_SelectFromList";
            this.buttonX_SelectFromList.Size = new System.Drawing.Size(217, 23);
            this.buttonX_SelectFromList.TabIndex = 4;
            this.buttonX_SelectFromList.Text = "从列表中选择";
            this.buttonX_SelectFromList.Click += new System.EventHandler(this.buttonX_SelectFromList_Click_1);
            // 
            // labelX_ObjectName
            // 
            this.labelX_ObjectName.BackColor = System.Drawing.Color.Transparent;
            this.labelX_ObjectName.Location = new System.Drawing.Point(80, 8);
            this.labelX_ObjectName.Name = "labelX_ObjectName";
            this.labelX_ObjectName.Size = new System.Drawing.Size(94, 23);
            this.labelX_ObjectName.TabIndex = 3;
            this.labelX_ObjectName.Text = "No Object";
            // 
            // radioButton_PickObj
            // 
            this.radioButton_PickObj.AutoSize = true;
            this.radioButton_PickObj.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_PickObj.Location = new System.Drawing.Point(118, 143);
            this.radioButton_PickObj.Name = "radioButton_PickObj";
            this.radioButton_PickObj.Size = new System.Drawing.Size(65, 16);
            this.radioButton_PickObj.TabIndex = 1;
            this.radioButton_PickObj.TabStop = true;
            this.radioButton_PickObj.Text = "拾取obj";
            this.radioButton_PickObj.UseVisualStyleBackColor = false;
            this.radioButton_PickObj.Visible = false;
            // 
            // radioButton_PickTrack
            // 
            this.radioButton_PickTrack.AutoSize = true;
            this.radioButton_PickTrack.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_PickTrack.Location = new System.Drawing.Point(22, 143);
            this.radioButton_PickTrack.Name = "radioButton_PickTrack";
            this.radioButton_PickTrack.Size = new System.Drawing.Size(71, 16);
            this.radioButton_PickTrack.TabIndex = 0;
            this.radioButton_PickTrack.TabStop = true;
            this.radioButton_PickTrack.Text = "拾取路径";
            this.radioButton_PickTrack.UseVisualStyleBackColor = false;
            this.radioButton_PickTrack.Visible = false;
            // 
            // labelX_TrackName
            // 
            this.labelX_TrackName.BackColor = System.Drawing.Color.Transparent;
            this.labelX_TrackName.Location = new System.Drawing.Point(80, 132);
            this.labelX_TrackName.Name = "labelX_TrackName";
            this.labelX_TrackName.Size = new System.Drawing.Size(127, 14);
            this.labelX_TrackName.TabIndex = 2;
            this.labelX_TrackName.Text = "No Track";
            // 
            // button_changeInterType
            // 
            this.button_changeInterType.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_changeInterType.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;

            this.button_changeInterType.ForeColor = System.Drawing.Color.Black;
            this.button_changeInterType.Image = ((System.Drawing.Image)(resources.GetObject("button_changeInterType.Image")));
            this.button_changeInterType.Location = new System.Drawing.Point(198, 148);
            this.button_changeInterType.Name = "button_changeInterType";
            this.button_changeInterType.Size = new System.Drawing.Size(20, 20);
            this.button_changeInterType.TabIndex = 16;
            this.button_changeInterType.Tooltip = "修改选中路径点的插值方式";
            this.button_changeInterType.Click += new System.EventHandler(this.button_changeInterType_Click);
            // 
            // radioButton_Bezier
            // 
            this.radioButton_Bezier.AutoSize = true;
            this.radioButton_Bezier.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_Bezier.Location = new System.Drawing.Point(131, 152);
            this.radioButton_Bezier.Name = "radioButton_Bezier";
            this.radioButton_Bezier.Size = new System.Drawing.Size(47, 16);
            this.radioButton_Bezier.TabIndex = 15;
            this.radioButton_Bezier.TabStop = true;
            this.radioButton_Bezier.Text = "曲线";
            this.radioButton_Bezier.UseVisualStyleBackColor = false;
            this.radioButton_Bezier.CheckedChanged += new System.EventHandler(this.radioButton_Bezier_CheckedChanged);
            // 
            // radioButton_SegMent
            // 
            this.radioButton_SegMent.AutoSize = true;
            this.radioButton_SegMent.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_SegMent.Location = new System.Drawing.Point(80, 152);
            this.radioButton_SegMent.Name = "radioButton_SegMent";
            this.radioButton_SegMent.Size = new System.Drawing.Size(47, 16);
            this.radioButton_SegMent.TabIndex = 14;
            this.radioButton_SegMent.TabStop = true;
            this.radioButton_SegMent.Text = "折线";
            this.radioButton_SegMent.UseVisualStyleBackColor = false;
            this.radioButton_SegMent.CheckedChanged += new System.EventHandler(this.radioButton_SegMent_CheckedChanged);
            // 
            // checkBoxX_Mode_EditTrack
            // 
            this.checkBoxX_Mode_EditTrack.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX_Mode_EditTrack.Location = new System.Drawing.Point(118, 165);
            this.checkBoxX_Mode_EditTrack.Name = "checkBoxX_Mode_EditTrack";
            this.checkBoxX_Mode_EditTrack.Size = new System.Drawing.Size(100, 23);
            this.checkBoxX_Mode_EditTrack.TabIndex = 1;
            this.checkBoxX_Mode_EditTrack.Text = "路径编辑模式";
            this.checkBoxX_Mode_EditTrack.TextColor = System.Drawing.Color.Silver;
            this.checkBoxX_Mode_EditTrack.Visible = false;
            this.checkBoxX_Mode_EditTrack.CheckedChanged += new System.EventHandler(this.checkBoxX_Mode_EditTrack_CheckedChanged);
            // 
            // groupPanel_Build
            // 
            this.groupPanel_Build.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel_Build.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel_Build.Style.BackColorGradientAngle = 90;
            this.groupPanel_Build.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_Build.Style.BorderBottomWidth = 1;
            this.groupPanel_Build.Style.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.groupPanel_Build.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_Build.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_Build.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_Build.Style.BorderTopWidth = 1;
            this.groupPanel_Build.Style.CornerDiameter = 4;
            this.groupPanel_Build.Style.TextColor = System.Drawing.Color.Silver;
            this.groupPanel_Build.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Far;
            this.groupPanel_Build.TabIndex = 10;
            this.groupPanel_Build.Text = "绑定";
            this.groupPanel_Build.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_Build.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_Build.Controls.Add(this.checkBoxX_Mode_EditTrack);
            this.groupPanel_Build.Controls.Add(this.buttonPickObj);
            this.groupPanel_Build.Controls.Add(this.labelX5);
            this.groupPanel_Build.Controls.Add(this.labelX2);
            this.groupPanel_Build.Controls.Add(this.radioButton_Z);
            this.groupPanel_Build.Controls.Add(this.labelX4);
            this.groupPanel_Build.Controls.Add(this.radioButton_Y);
            this.groupPanel_Build.Controls.Add(this.buttonX_GenTrack);
            this.groupPanel_Build.Controls.Add(this.buttonX_SelectFromList);
            this.groupPanel_Build.Controls.Add(this.radioButton_PickTrack);
            this.groupPanel_Build.Controls.Add(this.radioButton_X);
            this.groupPanel_Build.Controls.Add(this.checkBoxXFollow);
            this.groupPanel_Build.Controls.Add(this.labelX_ObjectName);
            this.groupPanel_Build.Controls.Add(this.radioButton_PickObj);
            this.groupPanel_Build.Controls.Add(this.checkBoxX_Mirror);
            this.groupPanel_Build.DrawTitleBox = false;
            this.groupPanel_Build.Location = new System.Drawing.Point(0, 32);
            this.groupPanel_Build.Name = "groupPanel_Build";
            this.groupPanel_Build.Size = new System.Drawing.Size(94, 51);
            this.groupPanel_Build.Visible = false;
            // 
            // buttonPickObj
            // 
            this.buttonPickObj.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonPickObj.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonPickObj.ForeColor = System.Drawing.Color.Black;
            this.buttonPickObj.Location = new System.Drawing.Point(187, 8);
            this.buttonPickObj.Name = "buttonPickObj";
            this.buttonPickObj.Size = new System.Drawing.Size(39, 23);
            this.buttonPickObj.TabIndex = 11;
            this.buttonPickObj.Text = "拾取";
            this.buttonPickObj.Click += new System.EventHandler(this.buttonPickObj_Click);
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.Location = new System.Drawing.Point(4, 88);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(66, 19);
            this.labelX5.TabIndex = 10;
            this.labelX5.Text = "绑定方式：";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.Location = new System.Drawing.Point(3, 64);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(66, 19);
            this.labelX2.TabIndex = 9;
            this.labelX2.Text = "绑定方式：";
            // 
            // groupPanel_Tracklist
            // 
            this.groupPanel_Tracklist.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel_Tracklist.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel_Tracklist.Style.BackColorGradientAngle = 90;
            this.groupPanel_Tracklist.Style.BorderBottomWidth = 1;
            this.groupPanel_Tracklist.Style.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel_Tracklist.Style.BorderLeftWidth = 1;
            this.groupPanel_Tracklist.Style.BorderRightWidth = 1;
            this.groupPanel_Tracklist.Style.BorderTopWidth = 1;
            this.groupPanel_Tracklist.Style.CornerDiameter = 4;
            this.groupPanel_Tracklist.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_Tracklist.Style.TextColor = System.Drawing.Color.Silver;
            this.groupPanel_Tracklist.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_Tracklist.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_Tracklist.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_Tracklist.Controls.Add(this.buttonImport);
            this.groupPanel_Tracklist.Controls.Add(this.buttonExport);
            this.groupPanel_Tracklist.Controls.Add(this.checkBox_Hide);
            this.groupPanel_Tracklist.Controls.Add(this.checkBox_InsertHead);
            this.groupPanel_Tracklist.Controls.Add(this.buttonX_InsertNode);
            this.groupPanel_Tracklist.Controls.Add(this.buttonX_AddNode);
            this.groupPanel_Tracklist.Controls.Add(this.advTree1);
            this.groupPanel_Tracklist.Controls.Add(this.button_changeInterType);
            this.groupPanel_Tracklist.Controls.Add(this.labelX1);
            this.groupPanel_Tracklist.Controls.Add(this.labelX3);
            this.groupPanel_Tracklist.Controls.Add(this.radioButton_Bezier);
            this.groupPanel_Tracklist.Controls.Add(this.labelX_TrackName);
            this.groupPanel_Tracklist.Controls.Add(this.radioButton_SegMent);
            this.groupPanel_Tracklist.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPanel_Tracklist.Location = new System.Drawing.Point(0, 29);
            this.groupPanel_Tracklist.Name = "groupPanel_Tracklist";
            this.groupPanel_Tracklist.Size = new System.Drawing.Size(266, 279);
            this.groupPanel_Tracklist.TabIndex = 16;

            // 
            // buttonImport
            // 
            this.buttonImport.AutoSize = true;
            this.buttonImport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonImport.FlatAppearance.BorderSize = 0;
            this.buttonImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonImport.ImageIndex = 0;
            this.buttonImport.ImageList = this.imageList1;
            this.buttonImport.Location = new System.Drawing.Point(131, 242);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(116, 28);
            this.buttonImport.TabIndex = 45;
            this.buttonImport.Text = "导入路径";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "button_110X22.png");
            this.imageList1.Images.SetKeyName(1, "buttonMouseDown_110X22.png");
            this.imageList1.Images.SetKeyName(2, "buttonMouseMove_110X22.png");
            // 
            // buttonExport
            // 
            this.buttonExport.AutoSize = true;
            this.buttonExport.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonExport.FlatAppearance.BorderSize = 0;
            this.buttonExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExport.ImageIndex = 0;
            this.buttonExport.ImageList = this.imageList1;
            this.buttonExport.Location = new System.Drawing.Point(12, 242);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(116, 28);
            this.buttonExport.TabIndex = 44;
            this.buttonExport.Text = "导出路径";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // checkBox_Hide
            // 
            this.checkBox_Hide.AutoSize = true;
            this.checkBox_Hide.Location = new System.Drawing.Point(143, 216);
            this.checkBox_Hide.Name = "checkBox_Hide";
            this.checkBox_Hide.Size = new System.Drawing.Size(48, 16);
            this.checkBox_Hide.TabIndex = 43;
            this.checkBox_Hide.Text = "隐藏";
            this.checkBox_Hide.UseVisualStyleBackColor = true;
            this.checkBox_Hide.CheckedChanged += new System.EventHandler(this.checkBox_Hide_CheckedChanged);
            // 
            // checkBox_InsertHead
            // 
            this.checkBox_InsertHead.AutoSize = true;
            this.checkBox_InsertHead.Location = new System.Drawing.Point(143, 183);
            this.checkBox_InsertHead.Name = "checkBox_InsertHead";
            this.checkBox_InsertHead.Size = new System.Drawing.Size(72, 16);
            this.checkBox_InsertHead.TabIndex = 42;
            this.checkBox_InsertHead.Text = "插在头部";
            this.checkBox_InsertHead.UseVisualStyleBackColor = true;
            this.checkBox_InsertHead.CheckedChanged += new System.EventHandler(this.checkBox_InsertHead_CheckedChanged);
            // 
            // buttonX_InsertNode
            // 
            this.buttonX_InsertNode.AutoSize = true;
            this.buttonX_InsertNode.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_InsertNode.FlatAppearance.BorderSize = 0;
            this.buttonX_InsertNode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_InsertNode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_InsertNode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonX_InsertNode.ImageIndex = 0;
            this.buttonX_InsertNode.ImageList = this.imageList1;
            this.buttonX_InsertNode.Location = new System.Drawing.Point(12, 208);
            this.buttonX_InsertNode.Name = "buttonX_InsertNode";
            this.buttonX_InsertNode.Size = new System.Drawing.Size(116, 28);
            this.buttonX_InsertNode.TabIndex = 24;
            this.buttonX_InsertNode.Text = "插入路径点";
            this.buttonX_InsertNode.UseVisualStyleBackColor = true;
            this.buttonX_InsertNode.MouseLeave += new System.EventHandler(this.buttonX_InsertNode_MouseLeave);
            this.buttonX_InsertNode.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonX_InsertNode_MouseMove);
            this.buttonX_InsertNode.Click += new System.EventHandler(this.buttonX_InsertNode_Click);
            this.buttonX_InsertNode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonX_InsertNode_MouseDown);
            // 
            // buttonX_AddNode
            // 
            this.buttonX_AddNode.AutoSize = true;
            this.buttonX_AddNode.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_AddNode.FlatAppearance.BorderSize = 0;
            this.buttonX_AddNode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_AddNode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.buttonX_AddNode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonX_AddNode.ImageIndex = 0;
            this.buttonX_AddNode.ImageList = this.imageList1;
            this.buttonX_AddNode.Location = new System.Drawing.Point(12, 174);
            this.buttonX_AddNode.Name = "buttonX_AddNode";
            this.buttonX_AddNode.Size = new System.Drawing.Size(116, 28);
            this.buttonX_AddNode.TabIndex = 23;
            this.buttonX_AddNode.Text = "添加路径点";
            this.buttonX_AddNode.UseVisualStyleBackColor = true;
            this.buttonX_AddNode.MouseLeave += new System.EventHandler(this.buttonX_AddNode_MouseLeave);
            this.buttonX_AddNode.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonX_AddNode_MouseMove);
            this.buttonX_AddNode.Click += new System.EventHandler(this.buttonX_AddNode_Click);
            this.buttonX_AddNode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonX_AddNode_MouseDown);
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree1.BackgroundStyle.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree1.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.advTree1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.TextColor = System.Drawing.Color.Silver;
            this.advTree1.CellEdit = true;
            this.advTree1.Dock = System.Windows.Forms.DockStyle.Top;
            this.advTree1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree1.Location = new System.Drawing.Point(0, 0);
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeSpacing = 0;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.NodeStyleSelected = this.elementStyle2;
            this.advTree1.PathSeparator = ";";
            this.advTree1.SelectionBox = false;
            this.advTree1.Size = new System.Drawing.Size(266, 120);
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.Styles.Add(this.elementStyle2);
            this.advTree1.TabIndex = 22;
            this.advTree1.Text = "advTree1";
            this.advTree1.AfterCellEditComplete += new DevComponents.AdvTree.CellEditEventHandler(this.advTree1_AfterCellEditComplete);
            this.advTree1.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree1_AfterNodeSelect);

            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            this.nodeConnector1.LineWidth = 0;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.PaddingBottom = 2;
            this.elementStyle1.PaddingTop = 2;
            this.elementStyle1.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 2;
            this.elementStyle2.PaddingTop = 2;
            this.elementStyle2.TextColor = System.Drawing.Color.White;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.Location = new System.Drawing.Point(4, 152);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(69, 21);
            this.labelX1.TabIndex = 21;
            this.labelX1.Text = "路径样式：";
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.Location = new System.Drawing.Point(4, 132);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(71, 14);
            this.labelX3.TabIndex = 3;
            this.labelX3.Text = "选中路径：";
            // 
            // bar1
            // 
            this.bar1.ColorScheme.BarBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarCaptionBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarCaptionBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar1.ColorScheme.BarCaptionInactiveBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarCaptionInactiveBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar1.ColorScheme.BarCaptionInactiveText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.bar1.ColorScheme.BarDockedBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarFloatingBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarPopupBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarPopupBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarStripeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.DockSiteBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.DockSiteBackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ExplorerBarBackground = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.ExplorerBarBackground2 = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.ItemBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.bar1.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.bar1.ColorScheme.ItemCheckedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemCheckedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar1.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.ItemHotBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.bar1.ColorScheme.ItemHotBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.bar1.ColorScheme.ItemHotBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemHotText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar1.ColorScheme.ItemPressedBackground = System.Drawing.Color.FromArgb(45, 45, 45);
            this.bar1.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.FromArgb(28, 28, 28);
            this.bar1.ColorScheme.ItemPressedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemPressedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar1.ColorScheme.ItemSeparator = System.Drawing.Color.FromArgb(52, 52, 52);
            this.bar1.ColorScheme.ItemText = System.Drawing.Color.FromArgb(220, 220, 220);
            this.bar1.ColorScheme.MenuBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.MenuBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.MenuBarBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.MenuBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.MenuSide = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.MenuSide2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar1.ColorScheme.PanelBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.PanelBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.PanelBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.PanelText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Images = this.imageList2;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemCreate,
            this.buttonItem_Circle,
            this.buttonItem_Arc,
            this.buttonItem_Phylon,
            this.buttonItem_Helix,
            this.buttonItemDelete,
            this.buttonItemEditPoint});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(266, 29);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.bar1.TabIndex = 18;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "ToolBar2_3_addTrack_24.png");
            this.imageList2.Images.SetKeyName(1, "ToolBar2_4_addNCircleTrack_24.png");
            this.imageList2.Images.SetKeyName(2, "ToolBar2_5_addArcTrack_24.png");
            this.imageList2.Images.SetKeyName(3, "ToolBar2_6_addNGonTrack_24.png");
            this.imageList2.Images.SetKeyName(4, "ToolBar2_7_addHelixTrack_24.png");
            this.imageList2.Images.SetKeyName(5, "ToolBar2_11_remove.png");
            // 
            // buttonItemCreate
            // 
            this.buttonItemCreate.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.buttonItemCreate.ImageIndex = 0;
            this.buttonItemCreate.ImagePaddingHorizontal = 8;
            this.buttonItemCreate.Name = "buttonItemCreate";
            this.buttonItemCreate.Text = "创建";
            this.buttonItemCreate.Tooltip = "创建路径";
            this.buttonItemCreate.Click += new System.EventHandler(this.buttonItemCreate_Click);
            // 
            // buttonItem_Circle
            // 
            this.buttonItem_Circle.ImageIndex = 1;
            this.buttonItem_Circle.ImagePaddingHorizontal = 8;
            this.buttonItem_Circle.Name = "buttonItem_Circle";
            this.buttonItem_Circle.Text = "Circle";
            this.buttonItem_Circle.Tooltip = "圆";
            this.buttonItem_Circle.Click += new System.EventHandler(this.buttonItem_Circle_Click);
            // 
            // buttonItem_Arc
            // 
            this.buttonItem_Arc.ImageIndex = 2;
            this.buttonItem_Arc.ImagePaddingHorizontal = 8;
            this.buttonItem_Arc.Name = "buttonItem_Arc";
            this.buttonItem_Arc.Text = "Arc";
            this.buttonItem_Arc.Tooltip = "圆弧";
            this.buttonItem_Arc.Click += new System.EventHandler(this.buttonItem_Arc_Click);
            // 
            // buttonItem_Phylon
            // 
            this.buttonItem_Phylon.ImageIndex = 3;
            this.buttonItem_Phylon.ImagePaddingHorizontal = 8;
            this.buttonItem_Phylon.Name = "buttonItem_Phylon";
            this.buttonItem_Phylon.Text = "Phylon";
            this.buttonItem_Phylon.Tooltip = "多边形";
            this.buttonItem_Phylon.Click += new System.EventHandler(this.buttonItem_Phylon_Click);
            // 
            // buttonItem_Helix
            // 
            this.buttonItem_Helix.ImageIndex = 4;
            this.buttonItem_Helix.ImagePaddingHorizontal = 8;
            this.buttonItem_Helix.Name = "buttonItem_Helix";
            this.buttonItem_Helix.Text = "Helix";
            this.buttonItem_Helix.Tooltip = "螺旋线";
            this.buttonItem_Helix.Click += new System.EventHandler(this.buttonItem_Helix_Click);
            // 
            // buttonItemDelete
            // 
            this.buttonItemDelete.ImageFixedSize = new System.Drawing.Size(20, 20);
            this.buttonItemDelete.ImageIndex = 5;
            this.buttonItemDelete.ImagePaddingHorizontal = 8;
            this.buttonItemDelete.Name = "buttonItemDelete";
            this.buttonItemDelete.Text = "删除";
            this.buttonItemDelete.Tooltip = "删除路径";
            this.buttonItemDelete.Click += new System.EventHandler(this.buttonItemDelete_Click);
            // 
            // buttonItemEditPoint
            // 
            this.buttonItemEditPoint.Name = "buttonItemEditPoint";
            this.buttonItemEditPoint.Text = "路径点";
            this.buttonItemEditPoint.Tooltip = "编辑路径点";
            this.buttonItemEditPoint.Click += new System.EventHandler(this.button_EditTrackPoint_Click);
            // 
            // slider_e
            // 
            this.slider_e.BackColor = System.Drawing.Color.Transparent;
            this.slider_e.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.slider_e.LabelWidth = 45;
            this.slider_e.Location = new System.Drawing.Point(8, 490);
            this.slider_e.Name = "slider_e";
            this.slider_e.Size = new System.Drawing.Size(238, 30);
            this.slider_e.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.slider_e.TabIndex = 37;
            this.slider_e.Text = "扁率";
            this.slider_e.TextColor = System.Drawing.Color.Silver;
            this.slider_e.Value = 0;
            this.slider_e.Visible = false;
            // 
            // slider_angleStart
            // 
            this.slider_angleStart.BackColor = System.Drawing.Color.Transparent;
            this.slider_angleStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.slider_angleStart.LabelWidth = 45;
            this.slider_angleStart.Location = new System.Drawing.Point(8, 333);
            this.slider_angleStart.Maximum = 180;
            this.slider_angleStart.Minimum = -180;
            this.slider_angleStart.Name = "slider_angleStart";
            this.slider_angleStart.Size = new System.Drawing.Size(239, 30);
            this.slider_angleStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.slider_angleStart.TabIndex = 38;
            this.slider_angleStart.Text = "起始角";
            this.slider_angleStart.TextColor = System.Drawing.Color.Silver;
            this.slider_angleStart.Value = 0;
            this.slider_angleStart.ValueChanged += new System.EventHandler(this.slider_angleStart_ValueChanged);
            // 
            // doubleInput_Radius
            // 
            this.doubleInput_Radius.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput_Radius.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput_Radius.CommandParameter = "ShadowMap_Softeness";
            this.doubleInput_Radius.DisplayFormat = "f2";
            this.doubleInput_Radius.Increment = 10D;
            this.doubleInput_Radius.Location = new System.Drawing.Point(61, 402);
            this.doubleInput_Radius.MaxValue = 10000D;
            this.doubleInput_Radius.MinValue = 0D;
            this.doubleInput_Radius.Name = "doubleInput_Radius";
            this.doubleInput_Radius.ShowUpDown = true;
            this.doubleInput_Radius.Size = new System.Drawing.Size(75, 21);
            this.doubleInput_Radius.TabIndex = 39;
            this.doubleInput_Radius.ValueChanged += new System.EventHandler(this.doubleInput_Radius_ValueChanged);
            // 
            // label_Radius
            // 
            this.label_Radius.BackColor = System.Drawing.Color.Transparent;
            this.label_Radius.Location = new System.Drawing.Point(12, 402);
            this.label_Radius.Name = "label_Radius";
            this.label_Radius.Size = new System.Drawing.Size(51, 21);
            this.label_Radius.TabIndex = 40;
            this.label_Radius.Text = "半径：";
            // 
            // checkBox_clockWise
            // 
            this.checkBox_clockWise.AutoSize = true;
            this.checkBox_clockWise.Location = new System.Drawing.Point(171, 407);
            this.checkBox_clockWise.Name = "checkBox_clockWise";
            this.checkBox_clockWise.Size = new System.Drawing.Size(60, 16);
            this.checkBox_clockWise.TabIndex = 41;
            this.checkBox_clockWise.Text = "顺时针";
            this.checkBox_clockWise.UseVisualStyleBackColor = true;
            this.checkBox_clockWise.CheckedChanged += new System.EventHandler(this.checkBox_clockWise_CheckedChanged);
            // 
            // label_AngleLength
            // 
            this.label_AngleLength.BackColor = System.Drawing.Color.Transparent;
            this.label_AngleLength.Location = new System.Drawing.Point(12, 429);
            this.label_AngleLength.Name = "label_AngleLength";
            this.label_AngleLength.Size = new System.Drawing.Size(51, 21);
            this.label_AngleLength.TabIndex = 43;
            this.label_AngleLength.Text = "弧长：";
            // 
            // doubleInput_AngleLength
            // 
            this.doubleInput_AngleLength.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInput_AngleLength.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInput_AngleLength.CommandParameter = "ShadowMap_Softeness";
            this.doubleInput_AngleLength.DisplayFormat = "f2";
            this.doubleInput_AngleLength.Increment = 10D;
            this.doubleInput_AngleLength.Location = new System.Drawing.Point(61, 429);
            this.doubleInput_AngleLength.MaxValue = 10000D;
            this.doubleInput_AngleLength.MinValue = 0D;
            this.doubleInput_AngleLength.Name = "doubleInput_AngleLength";
            this.doubleInput_AngleLength.ShowUpDown = true;
            this.doubleInput_AngleLength.Size = new System.Drawing.Size(75, 21);
            this.doubleInput_AngleLength.TabIndex = 42;
            this.doubleInput_AngleLength.ValueChanged += new System.EventHandler(this.doubleInput_AngleLength_ValueChanged);
            // 
            // slider_PointNum
            // 
            this.slider_PointNum.BackColor = System.Drawing.Color.Transparent;
            this.slider_PointNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.slider_PointNum.LabelWidth = 45;
            this.slider_PointNum.Location = new System.Drawing.Point(8, 366);
            this.slider_PointNum.Maximum = 20;
            this.slider_PointNum.Name = "slider_PointNum";
            this.slider_PointNum.Size = new System.Drawing.Size(239, 30);
            this.slider_PointNum.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.slider_PointNum.TabIndex = 44;
            this.slider_PointNum.Text = "分段";
            this.slider_PointNum.TextColor = System.Drawing.Color.Silver;
            this.slider_PointNum.Value = 0;
            this.slider_PointNum.ValueChanged += new System.EventHandler(this.slider_PointNum_ValueChanged);
            // 
            // slider_EndRadius
            // 
            this.slider_EndRadius.BackColor = System.Drawing.Color.Transparent;
            this.slider_EndRadius.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.slider_EndRadius.LabelWidth = 57;
            this.slider_EndRadius.Location = new System.Drawing.Point(8, 456);
            this.slider_EndRadius.Maximum = 50;
            this.slider_EndRadius.Minimum = -50;
            this.slider_EndRadius.Name = "slider_EndRadius";
            this.slider_EndRadius.Size = new System.Drawing.Size(238, 30);
            this.slider_EndRadius.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.slider_EndRadius.TabIndex = 45;
            this.slider_EndRadius.Text = "半径变化";
            this.slider_EndRadius.TextColor = System.Drawing.Color.Silver;
            this.slider_EndRadius.Value = 0;
            this.slider_EndRadius.ValueChanged += new System.EventHandler(this.slider_EndRadius_ValueChanged);
            // 
            // button_ChangeToBaseTrack
            // 
            this.button_ChangeToBaseTrack.AutoSize = true;
            this.button_ChangeToBaseTrack.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_ChangeToBaseTrack.FlatAppearance.BorderSize = 0;
            this.button_ChangeToBaseTrack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_ChangeToBaseTrack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_ChangeToBaseTrack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ChangeToBaseTrack.ImageIndex = 0;
            this.button_ChangeToBaseTrack.ImageList = this.imageList1;
            this.button_ChangeToBaseTrack.Location = new System.Drawing.Point(12, 307);
            this.button_ChangeToBaseTrack.Name = "button_ChangeToBaseTrack";
            this.button_ChangeToBaseTrack.Size = new System.Drawing.Size(116, 28);
            this.button_ChangeToBaseTrack.TabIndex = 28;
            this.button_ChangeToBaseTrack.Text = "转为普通路径";
            this.button_ChangeToBaseTrack.UseVisualStyleBackColor = true;
            this.button_ChangeToBaseTrack.MouseLeave += new System.EventHandler(this.button_ChangeToBaseTrack_MouseLeave);
            this.button_ChangeToBaseTrack.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button_ChangeToBaseTrack_MouseMove);
            this.button_ChangeToBaseTrack.Click += new System.EventHandler(this.button_ChangeToBaseTrack_Click);
            this.button_ChangeToBaseTrack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_ChangeToBaseTrack_MouseDown);
            // 
            // CreateTrack
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(266, 537);
            this.Controls.Add(this.slider_angleStart);
            this.Controls.Add(this.slider_PointNum);
            this.Controls.Add(this.button_ChangeToBaseTrack);
            this.Controls.Add(this.slider_EndRadius);
            this.Controls.Add(this.label_AngleLength);
            this.Controls.Add(this.doubleInput_AngleLength);
            this.Controls.Add(this.checkBox_clockWise);
            this.Controls.Add(this.label_Radius);
            this.Controls.Add(this.doubleInput_Radius);
            this.Controls.Add(this.slider_e);
            this.Controls.Add(this.groupPanel_Build);
            this.Controls.Add(this.groupPanel_Tracklist);
            this.Controls.Add(this.bar1);
            this.ForeColor = System.Drawing.Color.Silver;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateTrack";
            this.Text = "创建路径动画";
            this.Shown += new System.EventHandler(this.CreateTrack_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateTrack_FormClosing);
            this.groupPanel_Build.ResumeLayout(false);
            this.groupPanel_Build.PerformLayout();
            this.groupPanel_Tracklist.ResumeLayout(false);
            this.groupPanel_Tracklist.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput_Radius)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInput_AngleLength)).EndInit();

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 自动生成的字段
        /// <summary>
        /// Its state is stored as the action's follow-flip flag.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Mirror;
        /// <summary>
        /// Toggling it enables the axis buttons, and its state is stored as the action's follow
        /// mode.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXFollow;
        private DevComponents.DotNetBar.ButtonX buttonX_GenTrack;
        private System.Windows.Forms.RadioButton radioButton_PickObj;
        private System.Windows.Forms.RadioButton radioButton_PickTrack;
        private System.Windows.Forms.RadioButton radioButton_Z;
        private System.Windows.Forms.RadioButton radioButton_Y;
        /// <summary>
        /// Follow axis code 0. X, Y and Z share groupPanel_Build and so exclude each other.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_X;
        private DevComponents.DotNetBar.LabelX labelX_ObjectName;
        private DevComponents.DotNetBar.LabelX labelX_TrackName;
        private DevComponents.DotNetBar.ButtonX buttonX_SelectFromList;
        private System.Windows.Forms.RadioButton radioButton_Bezier;
        private System.Windows.Forms.RadioButton radioButton_SegMent;
        private DevComponents.DotNetBar.ButtonX button_changeInterType;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_Mode_EditTrack;
        /// <summary>
        /// Created hidden in InitializeComponent, along with the bind controls it contains.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_Build;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_Tracklist;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        /// <summary>
        /// Shared by ExportToFile and buttonExport_Click. Each sets its own filter and clears
        /// FileName before showing it.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevComponents.DotNetBar.LabelX labelX1;
        /// <summary>
        /// Its selection drives m_TrackElementId through advTree1_AfterNodeSelect, and in-place
        /// edits rename tracks through advTree1_AfterCellEditComplete.
        /// </summary>
        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX buttonPickObj;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItemCreate;
        private DevComponents.DotNetBar.ButtonItem buttonItemDelete;
        private DevComponents.DotNetBar.ButtonItem buttonItemEditPoint;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private System.Windows.Forms.Button buttonX_InsertNode;
        /// <summary>
        /// Three button images, normal, mouse-down and mouse-move, at indexes 0, 1 and 2.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button buttonX_AddNode;
        /// <summary>
        /// Owns the image lists and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.Slider slider_e;
        private DevComponents.DotNetBar.Controls.Slider slider_angleStart;
        private DevComponents.DotNetBar.Controls.Slider slider_PointNum;
        private DevComponents.Editors.DoubleInput doubleInput_Radius;
        private DevComponents.DotNetBar.LabelX label_Radius;
        private System.Windows.Forms.CheckBox checkBox_clockWise;
        private DevComponents.DotNetBar.LabelX label_AngleLength;
        private DevComponents.Editors.DoubleInput doubleInput_AngleLength;
        /// <summary>
        /// Runs from -50 to 50 and is mapped to an end-radius ratio by its handler and back by
        /// GetParams.
        /// </summary>
        private DevComponents.DotNetBar.Controls.Slider slider_EndRadius;
        private System.Windows.Forms.Button button_ChangeToBaseTrack;
        /// <summary>
        /// Checked means new points go at the head.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox_InsertHead;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Circle;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Arc;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Phylon;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Helix;
        /// <summary>
        /// Toolbar images for create, the four shapes and delete, at indexes 0 to 5.
        /// </summary>
        private System.Windows.Forms.ImageList imageList2;
        /// <summary>
        /// Checked means hidden; the property it drives stores visibility, its inverse.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox_Hide;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonExport;
        #endregion
    }
}
