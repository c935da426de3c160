/*
 * Edits the face parameters of one actor through 23 sliders and controls which face-lift animation
 * tracks are active through a checklist. The form registers with PlotDataManager as a view, and
 * UpdateView routes each broadcast to a handler. Selecting a face-lift action binds its actor and
 * action through InitData. Time and value changes re-read the actor's face property into
 * m_vFaceParams and then into the sliders, and removing the bound action clears the binding.
 * Moving a slider copies every slider into the buffer and writes the buffer back as the actor's
 * property, while checklist edits and the three buttons set activation on the action, enable the
 * matching sliders and broadcast the change. Two flags mark updates made from code, so the control
 * events those updates raise are not handled as user input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005
{
    /// <summary>
    /// Implementing IView is what lets PlotDataManager deliver broadcasts to UpdateView.
    /// </summary>
    public class FaceLiftForm : DevComponents.DotNetBar.Office2007Form, IView
    {
        /// <summary>
        /// The element whose MovieObject ID is used for every face-property read and write. When it
        /// is null the form is unbound, and the slider write, the value refresh and the time
        /// refresh all skip their property calls.
        /// </summary>
        private KElement m_Actor = null;
        /// <summary>
        /// Null when no action is bound or the bound action is not a face-lift animation. The
        /// checklist handlers then return, and the buttons show a message box instead of changing
        /// activation.
        /// </summary>
        private KActionFaceLiftAnimation m_Action = null; 
        /// <summary>
        /// The buffer is shared between the sliders and the actor's face property. Its 23 slots
        /// follow the checklist order.
        /// </summary>
        private float[] m_vFaceParams = new float[23];
        /// <summary>
        /// This is set while the sliders are filled from data, so their ValueChanged events are not
        /// treated as user edits.
        /// </summary>
        private bool m_bManualChangeValue = false;
        /// <summary>
        /// This is set while the checklist is changed from code, so ItemCheck and
        /// SelectedIndexChanged do not write back or broadcast.
        /// </summary>
        private bool m_bDisableMessage = false;

        /// <summary>
        /// Registering in the constructor means every instance receives broadcasts from creation
        /// on. FaceLiftFormClosing must remove it again.
        /// </summary>
        public FaceLiftForm()
        {
            // The controls are created before registering, because every handler reached through a
            // broadcast reads or writes them.
            InitializeComponent();

            PlotDataManager.Instance.AddView(this);
        }

        /// <summary>
        /// Unregisters so the manager stops sending updates to a closed form.
        /// </summary>
        private void FaceLiftFormClosing(object sender, FormClosingEventArgs e)
        {
            PlotDataManager.Instance.RemoveView(this);
        }
        
        /// <summary>
        /// Every slider's ValueChanged is wired to this one handler, so it does not need to know
        /// which slider moved: the update re-reads all of them. A right-click reset to 0 also
        /// arrives here and is written to the actor.
        /// </summary>
        private void sliderValueChanged(object sender, EventArgs e)
        {
            // Set by InitData, OnValueChanged and OnChangeTimeShaft around GetFaceParameters.
            if (m_bManualChangeValue)
            {
                return;
            }
            UpdateFaceParameters();
        }

        /// <summary>
        /// Copies all 23 sliders into the buffer in slot order and pushes the whole array as one
        /// property write, so any single slider change resends every parameter. Slot i must match
        /// slider i here, in GetFaceParameters, in GetSliderByIndex and in the checklist order.
        /// With no actor bound, only the local buffer changes.
        /// </summary>
        private void UpdateFaceParameters()
        {
            m_vFaceParams[0] = sliderYanjingKaihe.Value;
            m_vFaceParams[1] = sliderMeiguTuchu.Value;
            m_vFaceParams[2] = sliderMeimaoQingxie.Value;
            m_vFaceParams[3] = sliderMeimaoGaodu.Value;
            m_vFaceParams[4] = sliderTongkongDaxiao.Value;
            m_vFaceParams[5] = sliderTongkongWeizhi.Value;
            m_vFaceParams[6] = sliderShangyanjianGaodu.Value;
            m_vFaceParams[7] = sliderXiayanjianGaodu.Value;
            m_vFaceParams[8] = sliderZuibaWeizhi.Value;
            m_vFaceParams[9] = sliderZuibaDaxiao.Value;
            m_vFaceParams[10] = sliderZuichunKaihe.Value;
            m_vFaceParams[11] = sliderZuijiaoweizhi.Value;
            m_vFaceParams[12] = sliderZuibaTuchu.Value;
            m_vFaceParams[13] = sliderShangchunHoudu.Value;
            m_vFaceParams[14] = sliderXiachunHoudu.Value;
            m_vFaceParams[15] = sliderShangchunWeizhi.Value;
            m_vFaceParams[16] = sliderXiachunWeizhi.Value;
            m_vFaceParams[17] = sliderZuozuijiaoGaodu.Value;
            m_vFaceParams[18] = sliderYouzuijiaoGaodu.Value;
            m_vFaceParams[19] = sliderLianjiaKuandu.Value;
            m_vFaceParams[20] = sliderLianjiaGaodu.Value;
            m_vFaceParams[21] = sliderZuoyanXieshi.Value;
            m_vFaceParams[22] = sliderYouyanXieshi.Value;

            if (m_Actor != null)
            {
                // The write is keyed by the MovieObject ID rather than the element itself, with
                // property sub-index 0, which matches the reads elsewhere in this form.
                CommandHelper.SetObjectProperty(m_Actor.MovieObject.ID, EnumPropertyType.EPT_Object_Actor_FaceParams, 0, m_vFaceParams);
            }
        }

        /// <summary>
        /// Pushes the buffer into the sliders one at a time, and each assignment raises
        /// ValueChanged. Callers must set m_bManualChangeValue first. Otherwise the first
        /// assignment would run UpdateFaceParameters, read the other 22 sliders while they still
        /// hold old values, overwrite the buffer with them and write that mix back to the actor.
        /// The int cast truncates toward zero, so 12.7 shows as 12 and -3.9 as -3.
        /// </summary>
        private void GetFaceParameters()
        {
            sliderYanjingKaihe.Value = (int)m_vFaceParams[0];
            sliderMeiguTuchu.Value = (int)m_vFaceParams[1];
            sliderMeimaoQingxie.Value = (int)m_vFaceParams[2];
            sliderMeimaoGaodu.Value = (int)m_vFaceParams[3];
            sliderTongkongDaxiao.Value = (int)m_vFaceParams[4];
            sliderTongkongWeizhi.Value = (int)m_vFaceParams[5];
            sliderShangyanjianGaodu.Value = (int)m_vFaceParams[6];
            sliderXiayanjianGaodu.Value = (int)m_vFaceParams[7];
            sliderZuibaWeizhi.Value = (int)m_vFaceParams[8];
            sliderZuibaDaxiao.Value = (int)m_vFaceParams[9];
            sliderZuichunKaihe.Value = (int)m_vFaceParams[10];
            sliderZuijiaoweizhi.Value = (int)m_vFaceParams[11];
            sliderZuibaTuchu.Value = (int)m_vFaceParams[12];
            sliderShangchunHoudu.Value = (int)m_vFaceParams[13];
            sliderXiachunHoudu.Value = (int)m_vFaceParams[14];
            sliderShangchunWeizhi.Value = (int)m_vFaceParams[15];
            sliderXiachunWeizhi.Value = (int)m_vFaceParams[16];
            sliderZuozuijiaoGaodu.Value = (int)m_vFaceParams[17];
            sliderYouzuijiaoGaodu.Value = (int)m_vFaceParams[18];
            sliderLianjiaKuandu.Value = (int)m_vFaceParams[19];
            sliderLianjiaGaodu.Value = (int)m_vFaceParams[20];
            sliderZuoyanXieshi.Value = (int)m_vFaceParams[21];
            sliderYouyanXieshi.Value = (int)m_vFaceParams[22];

        }

        /// <summary>
        /// PlotDataManager calls this for each broadcast. ActionAdded and any unlisted event id are
        /// accepted and ignored.
        /// </summary>
        public void UpdateView(object pSender, PlotEventArg e)
        {
            // Events this form broadcasts itself are skipped, so its own UpdateAllView calls do
            // not loop back into it.
            if (pSender == this)
            {
                return;
            }
            // An exception from any handler is shown in a message box instead of escaping into the
            // dispatcher, so one failing view does not stop the broadcast.
            try
            {
                // ElementsSelected is dispatched to OnElementsSelected, whose body is empty, so it
                // changes nothing.
                switch (e.EventId)
                {
                    case ViewEventId.ElementsSelected:

                        OnElementsSelected(e);
                        break;
                    case ViewEventId.ActionSelected:

                        OnActionSelected(e);
                        break;
                    case ViewEventId.ValueChanged:

                        OnValueChanged(e);
                        break;
                    case ViewEventId.ChangeTimeShaft:

                        OnChangeTimeShaft(e);
                        break;
                    case ViewEventId.ActionRemoved:

                        OnActionRemoved(e);
                        break;
                    case ViewEventId.ActionAdded:
                        break;
                    default:
                        break;
                }  
            }
            catch (System.Exception error)
            {
                string strMsg = "FaceLiftForm::UpdateView :" + error.Message;
                MessageBox.Show(strMsg);
            } 
        }

        /// <summary>
        /// Id of the bound action, or Helper.ID_ERROR when none is bound. It is assigned only in
        /// InitData, and OnActionRemoved compares against it.
        /// </summary>
        private uint m_nEditorActionId = Helper.ID_ERROR;
        /// <summary>
        /// Param1 carries the selected action. Any other payload type is ignored.
        /// </summary>
        private void OnActionSelected(PlotEventArg e)
        {
            if (e.Param1 is KAction)
            {
                KAction action = e.Param1 as KAction;
                // Only face-lift actions rebind the form. Selecting any other action type leaves
                // the current actor and action in place.
                if (action != null && action.Type == EnumActionType.EAT_FaceLiftAnimation)
                {
                    // The actor is found through the action's ObjectID. If no element matches,
                    // InitData receives null and returns right after storing it.
                    KElement actor = PlotDataManager.Instance.PlotData.GetElementByObjectId(action.ObjectID);
                    // The old binding is dropped before InitData. If InitData then returns early,
                    // the form is left with no action.
                    ClearData();
                    InitData(actor, action);
                }
            }
        }

        /// <summary>
        /// Param2 carries the removed action's id. For example, with action 7 bound, removing 7
        /// clears the form and removing 8 leaves it unchanged. Errors are reported here with this
        /// method's own prefix instead of reaching UpdateView's catch.
        /// </summary>
        private void OnActionRemoved(PlotEventArg e)
        {
            try
            {
                if (e.Param2 is ActionParam)
                {
                    ActionParam param = e.Param2 as ActionParam;
                    if (param.actionId == m_nEditorActionId)
                    {
                        ClearData();
                    }
                }
            }
            catch (System.Exception error)
            {
                string strMsg = "FaceLiftForm::OnActionRemoved :" + error.Message;
                MessageBox.Show(strMsg);
            } 
        }

        private void OnValueChanged(PlotEventArg e)
        {
            try
            {
                // 如果没有选择演员不处理
                if (m_Actor == null)
                {
                    return;
                }

                // Slider values are refreshed for any value change on any object while an actor is
                // bound, not only changes to this actor. The title is updated only when the
                // changed object is this actor and the property is its text.
                if (e.Param1 is KBaseClass && e.Param2 is ValueChangedParam)
                {
                    // The cast to float[] throws if the property comes back as another type, and
                    // the catch below then shows the message.
                    float[] values = (float[])CommandHelper.GetObjectProperty(m_Actor.MovieObject.ID, EnumPropertyType.EPT_Object_Actor_FaceParams, 0);
                    // The loop reads exactly 23 entries, so the returned array must hold at least
                    // that many.
                    for (int i = 0; i < 23; i++)
                    {
                        // Values are copied into the existing buffer instead of replacing the
                        // reference, so m_vFaceParams keeps the array that UpdateFaceParameters
                        // writes from.
                        m_vFaceParams[i] = values[i];
                    }

                    // The flag stays set across the whole slider refresh so the ValueChanged
                    // events it raises are not echoed back as edits.
                    m_bManualChangeValue = true;
                    GetFaceParameters();
                    m_bManualChangeValue = false;

                    // 检验数据是否为Actor的参数
                    KBaseClass bc = e.Param1 as KBaseClass;
                    ValueChangedParam param = e.Param2 as ValueChangedParam;
                    // Only the property type is inspected. Other fields of ValueChangedParam play
                    // no part here.
                    EnumPropertyType ePropertyType = param.propertyType;
                    switch (ePropertyType)
                    {
                        case EnumPropertyType.EPT_TEXT:
                            {
                                if (bc is KObject && bc.ID == m_Actor.MovieObject.ID)
                                {
                                    // Unlike InitData, this title leaves out the action name.
                                    this.Text = string.Format("捏脸动画编辑  -- [{0}]", m_Actor.MovieObject.Text);
                                }
                            }
                            break;
                        default:
                            break;
                    }

                }
            }
            catch (System.Exception error)
            {
                string strMsg = "FaceLiftForm::OnValueChanged :" + error.Message;
                MessageBox.Show(strMsg);
            } 

        }

        private void OnChangeTimeShaft(PlotEventArg e)
        {
            if (m_Actor == null)
            {
                return;
            }
            
            // A time change re-reads the actor's current face values so the sliders show the pose
            // at the new time.
            float[] values = (float[])CommandHelper.GetObjectProperty(m_Actor.MovieObject.ID, EnumPropertyType.EPT_Object_Actor_FaceParams, 0);
            // Same 23-entry requirement as in OnValueChanged. This method has no try of its own,
            // so a failure here surfaces through UpdateView's message box.
            for (int i = 0; i < 23; i++)
            {
                m_vFaceParams[i] = values[i];
            }

            // The same guard is needed here, or refreshing the sliders would write the values just
            // read back to the actor.
            m_bManualChangeValue = true;
            GetFaceParameters();
            m_bManualChangeValue = false;
        }

        /// <summary>
        /// 当有选中实体改变时
        /// </summary>
        public void OnElementsSelected(PlotEventArg e)
        {
        }

        /// <summary>
        /// Public entry that binds an actor and an action. The only shown caller is
        /// OnActionSelected, which calls ClearData first. m_Actor is assigned before the null
        /// check, while m_Action and m_nEditorActionId are set only once that check passes.
        /// </summary>
        public void InitData(KElement element, KAction orgAction)
        {
            try
            {
                m_Actor = element;
                if (m_Actor == null || m_Actor.MovieObject == null)
                {
                    return;
                }
                // The as-cast turns any other action type into null, which leaves the id at
                // ID_ERROR and makes FillActivationList return without touching the checklist.
                m_Action = orgAction as KActionFaceLiftAnimation;
                m_nEditorActionId = m_Action != null ? m_Action.ID : Helper.ID_ERROR;

                // The checklist and slider enablement are refreshed before the values are read,
                // and only when an action is bound. Without an action, the previous checks stay as
                // they were.
                FillActivationList();

                float[] values = (float[])CommandHelper.GetObjectProperty(m_Actor.MovieObject.ID, EnumPropertyType.EPT_Object_Actor_FaceParams, 0);
                for (int i = 0; i < 23; i++)
                {
                    m_vFaceParams[i] = values[i];
                }

                // The same guard applies during the initial load, so binding an actor does not
                // issue a property write.
                m_bManualChangeValue = true;
                GetFaceParameters();
                m_bManualChangeValue = false;

                // Fallback label used in the title when no face-lift action is bound.
                string strActionName = "没选中Action";
                if (m_Action != null)
                {
                    strActionName = m_Action.Text; 
                }
                // The title holds the actor's text and then the action's text or the fallback
                // label.
                Text = string.Format("捏脸动画编辑  -- [{0}] -- ({1})", m_Actor.MovieObject.Text, strActionName);
            }
            catch (System.Exception error)
            {
                string strMsg = "FaceLiftForm::InitData :" + error.Message;
                MessageBox.Show(strMsg);
            }
        }

        /// <summary>
        /// Only the fields are reset. The sliders, the checklist and the title keep showing the
        /// last values until the next InitData.
        /// </summary>
        public void ClearData()
        {
            m_Actor = null;
            m_Action = null;
            for (int i = 0; i < 23; i++)
            {
                m_vFaceParams[i] = 0;
            }
        }

        /// <summary>
        /// Runs on every row selection, including selections made while no action is bound. In that
        /// case it returns before any broadcast.
        /// </summary>
        private void FaceLiftParamActivationSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bDisableMessage || m_Action == null)
            {
                return;
            }
            // In single mode, selecting a row acts like the select-current button: only that
            // parameter stays active.
            if (!checkBox_SingleMode.Checked)
            {
                int nID = m_Action.GetTimeLineID(checkedListBoxActivatedParams.SelectedIndex);
                string strName = checkedListBoxActivatedParams.SelectedItem.ToString();
                // Outside single mode, selecting a row only broadcasts FaceLiftTimeLineSelected
                // with the row's text as the second parameter. Activation is left unchanged.
                PlotDataManager.Instance.UpdateAllView(this, ViewEventId.FaceLiftTimeLineSelected, this, strName);
            }
            else
            {   // 选择当前
                // Forwards the same sender and args, which the button handler does not read.
                buttonSelectCurrent_Click(sender, e);
            }
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes, so the new state has to come from
        /// e.NewValue. The flag blocks the ItemCheck events raised by SetItemChecked elsewhere, so
        /// bulk updates do not write each item back and broadcast once per item.
        /// </summary>
        private void FaceLiftParamActivationItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (m_bDisableMessage)
            {
                return;
            }
            // The flag is held for the whole handler, so any ItemCheck raised while the action
            // updates and the broadcast runs is ignored.
            m_bDisableMessage = true;

            string strCheckValue = e.NewValue.ToString();
            // This compares the enum's name, so only CheckState.Checked counts as active.
            // Indeterminate is treated as inactive.
            bool bActivation = (strCheckValue == "Checked");

            if (m_Action != null)
            {
                // The checklist index doubles as the track index on the action and as the slider
                // index in SetSliderEnabled, so all three orders must agree.
                m_Action.SetTimeLineActivation(e.Index, bActivation);
                SetSliderEnabled(e.Index, bActivation);
                // Param1 is the action and the second parameter is 0. The same shape is used by
                // all four activation broadcasts in this form.
                PlotDataManager.Instance.UpdateAllView(this, ViewEventId.FaceLiftTimeLineActivationChanged, m_Action, 0);
            }

            m_bDisableMessage = false;
        }

        /// <summary>
        /// Checking items from code raises ItemCheck for each one. The flag stops those events from
        /// writing activation back into the action being read.
        /// </summary>
        private void FillActivationList()
        {
            if (m_Action == null)
            {
                return;
            }
            // Read from the action and mirrored into the list, never the reverse. The list is the
            // view, and the action holds the flags.
            bool[] values = m_Action.ActivatedTimeLine;

            m_bDisableMessage = true;
            // The loop is bounded by the action's flag count. The list must hold at least that
            // many items, or SetItemChecked throws and InitData's catch shows the message.
            for (int i = 0; i < values.Length; i++)
            {
                checkedListBoxActivatedParams.SetItemChecked(i, values[i]);
                SetSliderEnabled(i, values[i]);
            }
            m_bDisableMessage = false;
        }

        /// <summary>
        /// Every track in the list is enabled, and one broadcast is sent after the loop rather than
        /// one per item.
        /// </summary>
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            if (m_Action == null)
            {
                MessageBox.Show("请先选择一个捏脸动画轨道再进行此操作。");
                return;
            }
            m_bDisableMessage = true;

            // Bounded by the list's item count, which comes from
            // KActionFaceLiftAnimation.TimeLineNames in InitializeComponent.
            for (int i = 0; i < checkedListBoxActivatedParams.Items.Count; ++i)
            {
                // The action is updated before the checkbox, so the data holds the new state even
                // while the control changes under the raised flag.
                m_Action.SetTimeLineActivation(i, true);
                checkedListBoxActivatedParams.SetItemChecked(i, true);
                SetSliderEnabled(i, true);
            }
            PlotDataManager.Instance.UpdateAllView(this, ViewEventId.FaceLiftTimeLineActivationChanged, m_Action, 0);
            
            m_bDisableMessage = false;
        }

        /// <summary>
        /// With no row selected this does nothing, and the check comes before the action test, so
        /// no message box appears. Every other track is switched off, so exactly one slider stays
        /// enabled.
        /// </summary>
        private void buttonSelectCurrent_Click(object sender, EventArgs e)
        {
            if (checkedListBoxActivatedParams.SelectedIndex == -1)
            {
                return;
            }
            if (m_Action == null)
            {
                MessageBox.Show("请先选择一个捏脸动画轨道再进行此操作。");
                return;
            }
            m_bDisableMessage = true;

            int nSelected = checkedListBoxActivatedParams.SelectedIndex;
            // For example, with row 3 selected among 23 rows, row 3 is checked and enabled while
            // rows 0–2 and 4–22 are unchecked and disabled.
            for (int i = 0; i < checkedListBoxActivatedParams.Items.Count; ++i)
            {
                bool bActivation = (i == nSelected);
                checkedListBoxActivatedParams.SetItemChecked(i, bActivation);
                m_Action.SetTimeLineActivation(i, bActivation);
                SetSliderEnabled(i, bActivation);
            }
            PlotDataManager.Instance.UpdateAllView(this, ViewEventId.FaceLiftTimeLineActivationChanged, m_Action, 0);
            
            m_bDisableMessage = false;
        }

        // 改变滑块值到0
        private void sliderMouseClick(object sender, MouseEventArgs e)
        {
            // Only the right button resets a slider. Left clicks fall through to the slider's own
            // handling.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            DevComponents.DotNetBar.Controls.Slider slider = sender as DevComponents.DotNetBar.Controls.Slider; ;
            if (slider == null)
            {
                return;
            }
            // Setting Value raises ValueChanged with the guard flag clear, so the reset sends all
            // 23 values to the bound actor.
            slider.Value = 0;
        }

        /// <summary>
        /// The index is cast to EnumFaceParamType, so the enum values must equal the checklist and
        /// buffer indices. Indices that map to no slider are ignored.
        /// </summary>
        private void SetSliderEnabled(int nID, bool bEnabled)
        {
            EnumFaceParamType enuType = (EnumFaceParamType)nID;
            DevComponents.DotNetBar.Controls.Slider slider = GetSliderByIndex(enuType);
            if (slider == null)
            {
                return;
            }

            slider.Enabled = bEnabled;
        }

        /// <summary>
        /// Returns null for enum values not listed, and callers treat that as no slider.
        /// </summary>
        private DevComponents.DotNetBar.Controls.Slider GetSliderByIndex(EnumFaceParamType enuType)
        {
            // Stays null when no case matches, such as for index 23 or higher, and
            // SetSliderEnabled then does nothing.
            DevComponents.DotNetBar.Controls.Slider slider = null;
            switch (enuType)
            {
                case EnumFaceParamType.FPT_YanjingKaihe:
                    slider = sliderYanjingKaihe;
                    break;
                case EnumFaceParamType.FPT_MeiguTuchu:
                    slider = sliderMeiguTuchu;
                    break;
                case EnumFaceParamType.FPT_MeimaoQingxie:
                    slider = sliderMeimaoQingxie;
                    break;
                case EnumFaceParamType.FPT_MeimaoGaodu:
                    slider = sliderMeimaoGaodu;
                    break;
                case EnumFaceParamType.FPT_TongkongDaxiao:
                    slider = sliderTongkongDaxiao;
                    break;
                case EnumFaceParamType.FPT_TongkongWeizhi:
                    slider = sliderTongkongWeizhi;
                    break;
                case EnumFaceParamType.FPT_ShangyanjianGaodu:
                    slider = sliderShangyanjianGaodu;
                    break;
                case EnumFaceParamType.FPT_XiayanjianGaodu:
                    slider = sliderXiayanjianGaodu;
                    break;
                case EnumFaceParamType.FPT_ZuibaWeizhi:
                    slider = sliderZuibaWeizhi;
                    break;
                case EnumFaceParamType.FPT_ZuibaDaxiao:
                    slider = sliderZuibaDaxiao;
                    break;
                case EnumFaceParamType.FPT_ZuichunKaihe:
                    slider = sliderZuichunKaihe;
                    break;
                case EnumFaceParamType.FPT_ZuijiaoWeizhi:
                    slider = sliderZuijiaoweizhi;
                    break;
                case EnumFaceParamType.FPT_ZuibaTuchu:
                    slider = sliderZuibaTuchu;
                    break;
                case EnumFaceParamType.FPT_ShangchunHoudu:
                    slider = sliderShangchunHoudu;
                    break;
                case EnumFaceParamType.FPT_XiachunHoudu:
                    slider = sliderXiachunHoudu;
                    break;
                case EnumFaceParamType.FPT_ShangchunWeizhi:
                    slider = sliderShangchunWeizhi;
                    break;
                case EnumFaceParamType.FPT_XiachunWeizhi:
                    slider = sliderXiachunWeizhi;
                    break;
                case EnumFaceParamType.FPT_ZuozuijiaoGaodu:
                    slider = sliderZuozuijiaoGaodu;
                    break;
                case EnumFaceParamType.FPT_YouzuijiaoGaodu:
                    slider = sliderYouzuijiaoGaodu;
                    break;
                case EnumFaceParamType.FPT_LianjiaKuandu:
                    slider = sliderLianjiaKuandu;
                    break;
                case EnumFaceParamType.FPT_LianjiaGaodu:
                    slider = sliderLianjiaGaodu;
                    break;
                case EnumFaceParamType.FPT_ZuoyanXieshi:
                    slider = sliderZuoyanXieshi;
                    break;
                case EnumFaceParamType.FPT_YouyanXieshi:
                    slider = sliderYouyanXieshi;
                    break;
            }
            return slider;
        }

        /// <summary>
        /// The action recomputes its activation flags first, and then the checklist and sliders
        /// mirror them. The action's flag array must have at least as many entries as the list has
        /// items.
        /// </summary>
        private void buttonSelectKey_Click(object sender, EventArgs e)
        {
            if (m_Action == null)
            {
                MessageBox.Show("请先选择一个捏脸动画轨道再进行此操作。");
                return;
            }
            // The recompute has to come before the loop, because the loop reads ActivatedTimeLine
            // and would otherwise mirror stale flags.
            m_Action.UpdataActivatedTimeLine();
            m_bDisableMessage = true;
            for (int i = 0; i < checkedListBoxActivatedParams.Items.Count; ++i)
            {
                // Indexed by list position, so the list's item count sets how many flags are read.
                bool bActivation = m_Action.ActivatedTimeLine[i];
                checkedListBoxActivatedParams.SetItemChecked(i, bActivation);
                SetSliderEnabled(i, bActivation);
            }
            PlotDataManager.Instance.UpdateAllView(this, ViewEventId.FaceLiftTimeLineActivationChanged, m_Action, 0);
            m_bDisableMessage = false;
        }

        /// <summary>
        /// No key is handled. The handler is wired in InitializeComponent, which is why MouseEnter
        /// gives the form focus.
        /// </summary>
        private void FaceLiftForm_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Taking focus on mouse enter lets KeyDown reach the form without a click first.
        /// </summary>
        private void FaceLiftForm_MouseEnter(object sender, EventArgs e)
        {
            Focus();
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Only the component container and the base form are released here. Removal from
        /// PlotDataManager happens in FaceLiftFormClosing instead.
        /// </summary>
        protected  override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every slider gets the range -128 to 127 and shares the same ValueChanged and MouseClick
        /// handlers. The checklist items come from KActionFaceLiftAnimation.TimeLineNames, so their
        /// count and order fix the track indices used throughout the form. Layout is suspended
        /// while controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.sliderYanjingKaihe = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderMeiguTuchu = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderMeimaoQingxie = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderMeimaoGaodu = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderTongkongDaxiao = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderTongkongWeizhi = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderShangyanjianGaodu = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderXiayanjianGaodu = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderZuibaWeizhi = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderZuibaDaxiao = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderZuichunKaihe = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderZuijiaoweizhi = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderZuibaTuchu = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderShangchunHoudu = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderXiachunHoudu = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderShangchunWeizhi = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderXiachunWeizhi = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderZuozuijiaoGaodu = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderYouzuijiaoGaodu = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderLianjiaKuandu = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderLianjiaGaodu = new DevComponents.DotNetBar.Controls.Slider();
            this.checkedListBoxActivatedParams = new System.Windows.Forms.CheckedListBox();
            this.buttonSelectAll = new DevComponents.DotNetBar.ButtonX();
            this.buttonSelectCurrent = new DevComponents.DotNetBar.ButtonX();
            this.sliderYouyanXieshi = new DevComponents.DotNetBar.Controls.Slider();
            this.sliderZuoyanXieshi = new DevComponents.DotNetBar.Controls.Slider();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonSelectKey = new DevComponents.DotNetBar.ButtonX();
            this.checkBox_SingleMode = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sliderYanjingKaihe
            // 
            this.sliderYanjingKaihe.LabelWidth = 70;
            this.sliderYanjingKaihe.Location = new System.Drawing.Point(173, 12);
            this.sliderYanjingKaihe.Maximum = 127;
            this.sliderYanjingKaihe.Minimum = -128;
            this.sliderYanjingKaihe.Name = "sliderYanjingKaihe";
            this.sliderYanjingKaihe.Size = new System.Drawing.Size(259, 23);
            this.sliderYanjingKaihe.TabIndex = 0;
            this.sliderYanjingKaihe.Text = "眼睛开合";
            this.sliderYanjingKaihe.TextColor = System.Drawing.Color.Silver;
            this.sliderYanjingKaihe.Value = 0;
            this.sliderYanjingKaihe.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderYanjingKaihe.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderMeiguTuchu
            // 
            this.sliderMeiguTuchu.LabelWidth = 70;
            this.sliderMeiguTuchu.Location = new System.Drawing.Point(173, 41);
            this.sliderMeiguTuchu.Maximum = 127;
            this.sliderMeiguTuchu.Minimum = -128;
            this.sliderMeiguTuchu.Name = "sliderMeiguTuchu";
            this.sliderMeiguTuchu.Size = new System.Drawing.Size(259, 23);
            this.sliderMeiguTuchu.TabIndex = 1;
            this.sliderMeiguTuchu.Text = "眉骨突出";
            this.sliderMeiguTuchu.TextColor = System.Drawing.Color.Silver;
            this.sliderMeiguTuchu.Value = 0;
            this.sliderMeiguTuchu.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderMeiguTuchu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderMeimaoQingxie
            // 
            this.sliderMeimaoQingxie.LabelWidth = 70;
            this.sliderMeimaoQingxie.Location = new System.Drawing.Point(173, 70);
            this.sliderMeimaoQingxie.Maximum = 127;
            this.sliderMeimaoQingxie.Minimum = -128;
            this.sliderMeimaoQingxie.Name = "sliderMeimaoQingxie";
            this.sliderMeimaoQingxie.Size = new System.Drawing.Size(259, 23);
            this.sliderMeimaoQingxie.TabIndex = 2;
            this.sliderMeimaoQingxie.Text = "眉毛倾斜";
            this.sliderMeimaoQingxie.TextColor = System.Drawing.Color.Silver;
            this.sliderMeimaoQingxie.Value = 0;
            this.sliderMeimaoQingxie.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderMeimaoQingxie.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderMeimaoGaodu
            // 
            this.sliderMeimaoGaodu.LabelWidth = 70;
            this.sliderMeimaoGaodu.Location = new System.Drawing.Point(173, 99);
            this.sliderMeimaoGaodu.Maximum = 127;
            this.sliderMeimaoGaodu.Minimum = -128;
            this.sliderMeimaoGaodu.Name = "sliderMeimaoGaodu";
            this.sliderMeimaoGaodu.Size = new System.Drawing.Size(259, 23);
            this.sliderMeimaoGaodu.TabIndex = 3;
            this.sliderMeimaoGaodu.Text = "眉毛高度";
            this.sliderMeimaoGaodu.TextColor = System.Drawing.Color.Silver;
            this.sliderMeimaoGaodu.Value = 0;
            this.sliderMeimaoGaodu.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderMeimaoGaodu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderTongkongDaxiao
            // 
            this.sliderTongkongDaxiao.LabelWidth = 70;
            this.sliderTongkongDaxiao.Location = new System.Drawing.Point(173, 128);
            this.sliderTongkongDaxiao.Maximum = 127;
            this.sliderTongkongDaxiao.Minimum = -128;
            this.sliderTongkongDaxiao.Name = "sliderTongkongDaxiao";
            this.sliderTongkongDaxiao.Size = new System.Drawing.Size(259, 23);
            this.sliderTongkongDaxiao.TabIndex = 4;
            this.sliderTongkongDaxiao.Text = "瞳孔大小";
            this.sliderTongkongDaxiao.TextColor = System.Drawing.Color.Silver;
            this.sliderTongkongDaxiao.Value = 0;
            this.sliderTongkongDaxiao.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderTongkongDaxiao.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderTongkongWeizhi
            // 
            this.sliderTongkongWeizhi.LabelWidth = 70;
            this.sliderTongkongWeizhi.Location = new System.Drawing.Point(173, 157);
            this.sliderTongkongWeizhi.Maximum = 127;
            this.sliderTongkongWeizhi.Minimum = -128;
            this.sliderTongkongWeizhi.Name = "sliderTongkongWeizhi";
            this.sliderTongkongWeizhi.Size = new System.Drawing.Size(259, 23);
            this.sliderTongkongWeizhi.TabIndex = 5;
            this.sliderTongkongWeizhi.Text = "瞳孔位置";
            this.sliderTongkongWeizhi.TextColor = System.Drawing.Color.Silver;
            this.sliderTongkongWeizhi.Value = 0;
            this.sliderTongkongWeizhi.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderTongkongWeizhi.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderShangyanjianGaodu
            // 
            this.sliderShangyanjianGaodu.LabelWidth = 70;
            this.sliderShangyanjianGaodu.Location = new System.Drawing.Point(173, 186);
            this.sliderShangyanjianGaodu.Maximum = 127;
            this.sliderShangyanjianGaodu.Minimum = -128;
            this.sliderShangyanjianGaodu.Name = "sliderShangyanjianGaodu";
            this.sliderShangyanjianGaodu.Size = new System.Drawing.Size(259, 23);
            this.sliderShangyanjianGaodu.TabIndex = 6;
            this.sliderShangyanjianGaodu.Text = "上眼睑高度";
            this.sliderShangyanjianGaodu.TextColor = System.Drawing.Color.Silver;
            this.sliderShangyanjianGaodu.Value = 0;
            this.sliderShangyanjianGaodu.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderShangyanjianGaodu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderXiayanjianGaodu
            // 
            this.sliderXiayanjianGaodu.LabelWidth = 70;
            this.sliderXiayanjianGaodu.Location = new System.Drawing.Point(173, 215);
            this.sliderXiayanjianGaodu.Maximum = 127;
            this.sliderXiayanjianGaodu.Minimum = -128;
            this.sliderXiayanjianGaodu.Name = "sliderXiayanjianGaodu";
            this.sliderXiayanjianGaodu.Size = new System.Drawing.Size(259, 23);
            this.sliderXiayanjianGaodu.TabIndex = 7;
            this.sliderXiayanjianGaodu.Text = "下眼睑高度";
            this.sliderXiayanjianGaodu.TextColor = System.Drawing.Color.Silver;
            this.sliderXiayanjianGaodu.Value = 0;
            this.sliderXiayanjianGaodu.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderXiayanjianGaodu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderZuibaWeizhi
            // 
            this.sliderZuibaWeizhi.LabelWidth = 70;
            this.sliderZuibaWeizhi.Location = new System.Drawing.Point(459, 12);
            this.sliderZuibaWeizhi.Maximum = 127;
            this.sliderZuibaWeizhi.Minimum = -128;
            this.sliderZuibaWeizhi.Name = "sliderZuibaWeizhi";
            this.sliderZuibaWeizhi.Size = new System.Drawing.Size(259, 23);
            this.sliderZuibaWeizhi.TabIndex = 8;
            this.sliderZuibaWeizhi.Text = "嘴巴位置";
            this.sliderZuibaWeizhi.TextColor = System.Drawing.Color.Silver;
            this.sliderZuibaWeizhi.Value = 0;
            this.sliderZuibaWeizhi.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderZuibaWeizhi.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderZuibaDaxiao
            // 
            this.sliderZuibaDaxiao.LabelWidth = 70;
            this.sliderZuibaDaxiao.Location = new System.Drawing.Point(459, 41);
            this.sliderZuibaDaxiao.Maximum = 127;
            this.sliderZuibaDaxiao.Minimum = -128;
            this.sliderZuibaDaxiao.Name = "sliderZuibaDaxiao";
            this.sliderZuibaDaxiao.Size = new System.Drawing.Size(259, 23);
            this.sliderZuibaDaxiao.TabIndex = 9;
            this.sliderZuibaDaxiao.Text = "嘴巴大小";
            this.sliderZuibaDaxiao.TextColor = System.Drawing.Color.Silver;
            this.sliderZuibaDaxiao.Value = 0;
            this.sliderZuibaDaxiao.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderZuibaDaxiao.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderZuichunKaihe
            // 
            this.sliderZuichunKaihe.LabelWidth = 70;
            this.sliderZuichunKaihe.Location = new System.Drawing.Point(459, 70);
            this.sliderZuichunKaihe.Maximum = 127;
            this.sliderZuichunKaihe.Minimum = -128;
            this.sliderZuichunKaihe.Name = "sliderZuichunKaihe";
            this.sliderZuichunKaihe.Size = new System.Drawing.Size(259, 23);
            this.sliderZuichunKaihe.TabIndex = 10;
            this.sliderZuichunKaihe.Text = "嘴唇开合";
            this.sliderZuichunKaihe.TextColor = System.Drawing.Color.Silver;
            this.sliderZuichunKaihe.Value = 0;
            this.sliderZuichunKaihe.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderZuichunKaihe.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderZuijiaoweizhi
            // 
            this.sliderZuijiaoweizhi.LabelWidth = 70;
            this.sliderZuijiaoweizhi.Location = new System.Drawing.Point(459, 99);
            this.sliderZuijiaoweizhi.Maximum = 127;
            this.sliderZuijiaoweizhi.Minimum = -128;
            this.sliderZuijiaoweizhi.Name = "sliderZuijiaoweizhi";
            this.sliderZuijiaoweizhi.Size = new System.Drawing.Size(259, 23);
            this.sliderZuijiaoweizhi.TabIndex = 11;
            this.sliderZuijiaoweizhi.Text = "嘴角位置";
            this.sliderZuijiaoweizhi.TextColor = System.Drawing.Color.Silver;
            this.sliderZuijiaoweizhi.Value = 0;
            this.sliderZuijiaoweizhi.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderZuijiaoweizhi.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderZuibaTuchu
            // 
            this.sliderZuibaTuchu.LabelWidth = 70;
            this.sliderZuibaTuchu.Location = new System.Drawing.Point(459, 128);
            this.sliderZuibaTuchu.Maximum = 127;
            this.sliderZuibaTuchu.Minimum = -128;
            this.sliderZuibaTuchu.Name = "sliderZuibaTuchu";
            this.sliderZuibaTuchu.Size = new System.Drawing.Size(259, 23);
            this.sliderZuibaTuchu.TabIndex = 12;
            this.sliderZuibaTuchu.Text = "嘴巴突出";
            this.sliderZuibaTuchu.TextColor = System.Drawing.Color.Silver;
            this.sliderZuibaTuchu.Value = 0;
            this.sliderZuibaTuchu.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderZuibaTuchu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderShangchunHoudu
            // 
            this.sliderShangchunHoudu.LabelWidth = 70;
            this.sliderShangchunHoudu.Location = new System.Drawing.Point(459, 157);
            this.sliderShangchunHoudu.Maximum = 127;
            this.sliderShangchunHoudu.Minimum = -128;
            this.sliderShangchunHoudu.Name = "sliderShangchunHoudu";
            this.sliderShangchunHoudu.Size = new System.Drawing.Size(259, 23);
            this.sliderShangchunHoudu.TabIndex = 13;
            this.sliderShangchunHoudu.Text = "上唇厚度";
            this.sliderShangchunHoudu.TextColor = System.Drawing.Color.Silver;
            this.sliderShangchunHoudu.Value = 0;
            this.sliderShangchunHoudu.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderShangchunHoudu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderXiachunHoudu
            // 
            this.sliderXiachunHoudu.LabelWidth = 70;
            this.sliderXiachunHoudu.Location = new System.Drawing.Point(459, 186);
            this.sliderXiachunHoudu.Maximum = 127;
            this.sliderXiachunHoudu.Minimum = -128;
            this.sliderXiachunHoudu.Name = "sliderXiachunHoudu";
            this.sliderXiachunHoudu.Size = new System.Drawing.Size(259, 23);
            this.sliderXiachunHoudu.TabIndex = 14;
            this.sliderXiachunHoudu.Text = "下唇厚度";
            this.sliderXiachunHoudu.TextColor = System.Drawing.Color.Silver;
            this.sliderXiachunHoudu.Value = 0;
            this.sliderXiachunHoudu.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderXiachunHoudu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderShangchunWeizhi
            // 
            this.sliderShangchunWeizhi.LabelWidth = 70;
            this.sliderShangchunWeizhi.Location = new System.Drawing.Point(459, 215);
            this.sliderShangchunWeizhi.Maximum = 127;
            this.sliderShangchunWeizhi.Minimum = -128;
            this.sliderShangchunWeizhi.Name = "sliderShangchunWeizhi";
            this.sliderShangchunWeizhi.Size = new System.Drawing.Size(259, 23);
            this.sliderShangchunWeizhi.TabIndex = 15;
            this.sliderShangchunWeizhi.Text = "上唇位置";
            this.sliderShangchunWeizhi.TextColor = System.Drawing.Color.Silver;
            this.sliderShangchunWeizhi.Value = 0;
            this.sliderShangchunWeizhi.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderShangchunWeizhi.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderXiachunWeizhi
            // 
            this.sliderXiachunWeizhi.LabelWidth = 70;
            this.sliderXiachunWeizhi.Location = new System.Drawing.Point(459, 244);
            this.sliderXiachunWeizhi.Maximum = 127;
            this.sliderXiachunWeizhi.Minimum = -128;
            this.sliderXiachunWeizhi.Name = "sliderXiachunWeizhi";
            this.sliderXiachunWeizhi.Size = new System.Drawing.Size(259, 23);
            this.sliderXiachunWeizhi.TabIndex = 16;
            this.sliderXiachunWeizhi.Text = "下唇位置";
            this.sliderXiachunWeizhi.TextColor = System.Drawing.Color.Silver;
            this.sliderXiachunWeizhi.Value = 0;
            this.sliderXiachunWeizhi.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderXiachunWeizhi.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderZuozuijiaoGaodu
            // 
            this.sliderZuozuijiaoGaodu.LabelWidth = 70;
            this.sliderZuozuijiaoGaodu.Location = new System.Drawing.Point(459, 273);
            this.sliderZuozuijiaoGaodu.Maximum = 127;
            this.sliderZuozuijiaoGaodu.Minimum = -128;
            this.sliderZuozuijiaoGaodu.Name = "sliderZuozuijiaoGaodu";
            this.sliderZuozuijiaoGaodu.Size = new System.Drawing.Size(259, 23);
            this.sliderZuozuijiaoGaodu.TabIndex = 17;
            this.sliderZuozuijiaoGaodu.Text = "左嘴角高度";
            this.sliderZuozuijiaoGaodu.TextColor = System.Drawing.Color.Silver;
            this.sliderZuozuijiaoGaodu.Value = 0;
            this.sliderZuozuijiaoGaodu.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderZuozuijiaoGaodu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderYouzuijiaoGaodu
            // 
            this.sliderYouzuijiaoGaodu.LabelWidth = 70;
            this.sliderYouzuijiaoGaodu.Location = new System.Drawing.Point(459, 302);
            this.sliderYouzuijiaoGaodu.Maximum = 127;
            this.sliderYouzuijiaoGaodu.Minimum = -128;
            this.sliderYouzuijiaoGaodu.Name = "sliderYouzuijiaoGaodu";
            this.sliderYouzuijiaoGaodu.Size = new System.Drawing.Size(259, 23);
            this.sliderYouzuijiaoGaodu.TabIndex = 18;
            this.sliderYouzuijiaoGaodu.Text = "右嘴角高度";
            this.sliderYouzuijiaoGaodu.TextColor = System.Drawing.Color.Silver;
            this.sliderYouzuijiaoGaodu.Value = 0;
            this.sliderYouzuijiaoGaodu.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderYouzuijiaoGaodu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderLianjiaKuandu
            // 
            this.sliderLianjiaKuandu.LabelWidth = 70;
            this.sliderLianjiaKuandu.Location = new System.Drawing.Point(173, 318);
            this.sliderLianjiaKuandu.Maximum = 127;
            this.sliderLianjiaKuandu.Minimum = -128;
            this.sliderLianjiaKuandu.Name = "sliderLianjiaKuandu";
            this.sliderLianjiaKuandu.Size = new System.Drawing.Size(259, 23);
            this.sliderLianjiaKuandu.TabIndex = 19;
            this.sliderLianjiaKuandu.Text = "脸颊宽度";
            this.sliderLianjiaKuandu.TextColor = System.Drawing.Color.Silver;
            this.sliderLianjiaKuandu.Value = 0;
            this.sliderLianjiaKuandu.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderLianjiaKuandu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderLianjiaGaodu
            // 
            this.sliderLianjiaGaodu.LabelWidth = 70;
            this.sliderLianjiaGaodu.Location = new System.Drawing.Point(173, 347);
            this.sliderLianjiaGaodu.Maximum = 127;
            this.sliderLianjiaGaodu.Minimum = -128;
            this.sliderLianjiaGaodu.Name = "sliderLianjiaGaodu";
            this.sliderLianjiaGaodu.Size = new System.Drawing.Size(259, 23);
            this.sliderLianjiaGaodu.TabIndex = 20;
            this.sliderLianjiaGaodu.Text = "脸颊高度";
            this.sliderLianjiaGaodu.TextColor = System.Drawing.Color.Silver;
            this.sliderLianjiaGaodu.Value = 0;
            this.sliderLianjiaGaodu.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderLianjiaGaodu.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // checkedListBoxActivatedParams
            // 
            this.checkedListBoxActivatedParams.FormattingEnabled = true;
            this.checkedListBoxActivatedParams.Items.AddRange(KActionFaceLiftAnimation.TimeLineNames);
            this.checkedListBoxActivatedParams.Location = new System.Drawing.Point(12, 20);
            this.checkedListBoxActivatedParams.Name = "checkedListBoxActivatedParams";
            this.checkedListBoxActivatedParams.Size = new System.Drawing.Size(126, 276);
            this.checkedListBoxActivatedParams.TabIndex = 21;
            this.checkedListBoxActivatedParams.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.FaceLiftParamActivationItemCheck);
            this.checkedListBoxActivatedParams.SelectedIndexChanged += new System.EventHandler(this.FaceLiftParamActivationSelectedIndexChanged);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSelectAll.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonSelectAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonSelectAll.Location = new System.Drawing.Point(90, 302);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(48, 19);
            this.buttonSelectAll.TabIndex = 22;
            this.buttonSelectAll.Text = "全选";
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonSelectCurrent
            // 
            this.buttonSelectCurrent.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSelectCurrent.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonSelectCurrent.ForeColor = System.Drawing.Color.Black;
            this.buttonSelectCurrent.Location = new System.Drawing.Point(84, 328);
            this.buttonSelectCurrent.Name = "buttonSelectCurrent";
            this.buttonSelectCurrent.Size = new System.Drawing.Size(54, 19);
            this.buttonSelectCurrent.TabIndex = 23;
            this.buttonSelectCurrent.Text = "只选当前";
            this.buttonSelectCurrent.Click += new System.EventHandler(this.buttonSelectCurrent_Click);
            // 
            // sliderYouyanXieshi
            // 
            this.sliderYouyanXieshi.LabelWidth = 70;
            this.sliderYouyanXieshi.Location = new System.Drawing.Point(173, 273);
            this.sliderYouyanXieshi.Maximum = 127;
            this.sliderYouyanXieshi.Minimum = -128;
            this.sliderYouyanXieshi.Name = "sliderYouyanXieshi";
            this.sliderYouyanXieshi.Size = new System.Drawing.Size(259, 23);
            this.sliderYouyanXieshi.TabIndex = 25;
            this.sliderYouyanXieshi.Text = "右眼斜视";
            this.sliderYouyanXieshi.TextColor = System.Drawing.Color.Silver;
            this.sliderYouyanXieshi.Value = 0;
            this.sliderYouyanXieshi.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderYouyanXieshi.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // sliderZuoyanXieshi
            // 
            this.sliderZuoyanXieshi.LabelWidth = 70;
            this.sliderZuoyanXieshi.Location = new System.Drawing.Point(173, 244);
            this.sliderZuoyanXieshi.Maximum = 127;
            this.sliderZuoyanXieshi.Minimum = -128;
            this.sliderZuoyanXieshi.Name = "sliderZuoyanXieshi";
            this.sliderZuoyanXieshi.Size = new System.Drawing.Size(259, 23);
            this.sliderZuoyanXieshi.TabIndex = 24;
            this.sliderZuoyanXieshi.Text = "左眼斜视";
            this.sliderZuoyanXieshi.TextColor = System.Drawing.Color.Silver;
            this.sliderZuoyanXieshi.Value = 0;
            this.sliderZuoyanXieshi.ValueChanged += new System.EventHandler(this.sliderValueChanged);
            this.sliderZuoyanXieshi.MouseClick += new System.Windows.Forms.MouseEventHandler(this.sliderMouseClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonSelectKey);
            this.groupBox1.Controls.Add(this.checkBox_SingleMode);
            this.groupBox1.Controls.Add(this.checkedListBoxActivatedParams);
            this.groupBox1.Controls.Add(this.buttonSelectAll);
            this.groupBox1.Controls.Add(this.buttonSelectCurrent);
            this.groupBox1.ForeColor = System.Drawing.Color.Silver;
            this.groupBox1.Location = new System.Drawing.Point(3, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(149, 358);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "捏脸参数";
            // 
            // buttonSelectKey
            // 
            this.buttonSelectKey.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSelectKey.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonSelectKey.ForeColor = System.Drawing.Color.Black;
            this.buttonSelectKey.Location = new System.Drawing.Point(12, 328);
            this.buttonSelectKey.Name = "buttonSelectKey";
            this.buttonSelectKey.Size = new System.Drawing.Size(66, 19);
            this.buttonSelectKey.TabIndex = 25;
            this.buttonSelectKey.Text = "选有关键帧";
            this.buttonSelectKey.Click += new System.EventHandler(this.buttonSelectKey_Click);
            // 
            // checkBox_SingleMode
            // 
            this.checkBox_SingleMode.AutoSize = true;
            this.checkBox_SingleMode.Location = new System.Drawing.Point(12, 306);
            this.checkBox_SingleMode.Name = "checkBox_SingleMode";
            this.checkBox_SingleMode.Size = new System.Drawing.Size(72, 16);
            this.checkBox_SingleMode.TabIndex = 24;
            this.checkBox_SingleMode.Text = "单选模式";
            this.checkBox_SingleMode.UseVisualStyleBackColor = true;
            // 
            // FaceLiftForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.ClientSize = new System.Drawing.Size(734, 378);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.sliderYouyanXieshi);
            this.Controls.Add(this.sliderZuoyanXieshi);
            this.Controls.Add(this.sliderLianjiaGaodu);
            this.Controls.Add(this.sliderLianjiaKuandu);
            this.Controls.Add(this.sliderYouzuijiaoGaodu);
            this.Controls.Add(this.sliderZuozuijiaoGaodu);
            this.Controls.Add(this.sliderXiachunWeizhi);
            this.Controls.Add(this.sliderShangchunWeizhi);
            this.Controls.Add(this.sliderXiachunHoudu);
            this.Controls.Add(this.sliderShangchunHoudu);
            this.Controls.Add(this.sliderZuibaTuchu);
            this.Controls.Add(this.sliderZuijiaoweizhi);
            this.Controls.Add(this.sliderZuichunKaihe);
            this.Controls.Add(this.sliderZuibaDaxiao);
            this.Controls.Add(this.sliderZuibaWeizhi);
            this.Controls.Add(this.sliderXiayanjianGaodu);
            this.Controls.Add(this.sliderShangyanjianGaodu);
            this.Controls.Add(this.sliderTongkongWeizhi);
            this.Controls.Add(this.sliderTongkongDaxiao);
            this.Controls.Add(this.sliderMeimaoGaodu);
            this.Controls.Add(this.sliderMeimaoQingxie);
            this.Controls.Add(this.sliderMeiguTuchu);
            this.Controls.Add(this.sliderYanjingKaihe);
            this.DoubleBuffered = true;
            this.Name = "FaceLiftForm";
            this.Text = "捏脸动画";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FaceLiftFormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FaceLiftForm_KeyDown);
            this.MouseEnter += new System.EventHandler(this.FaceLiftForm_MouseEnter);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// The declaration order of these slider fields does not follow the buffer slots. The index
        /// mapping lives only in UpdateFaceParameters, GetFaceParameters and GetSliderByIndex.
        /// </summary>
        private DevComponents.DotNetBar.Controls.Slider sliderYanjingKaihe;
        private DevComponents.DotNetBar.Controls.Slider sliderMeiguTuchu;
        private DevComponents.DotNetBar.Controls.Slider sliderMeimaoQingxie;
        private DevComponents.DotNetBar.Controls.Slider sliderMeimaoGaodu;
        private DevComponents.DotNetBar.Controls.Slider sliderTongkongDaxiao;
        private DevComponents.DotNetBar.Controls.Slider sliderTongkongWeizhi;
        private DevComponents.DotNetBar.Controls.Slider sliderShangyanjianGaodu;
        private DevComponents.DotNetBar.Controls.Slider sliderXiayanjianGaodu;
        private DevComponents.DotNetBar.Controls.Slider sliderZuozuijiaoGaodu;
        private DevComponents.DotNetBar.Controls.Slider sliderZuibaWeizhi;
        private DevComponents.DotNetBar.Controls.Slider sliderZuibaDaxiao;
        private DevComponents.DotNetBar.Controls.Slider sliderZuichunKaihe;
        private DevComponents.DotNetBar.Controls.Slider sliderZuijiaoweizhi;
        private DevComponents.DotNetBar.Controls.Slider sliderZuibaTuchu;
        private DevComponents.DotNetBar.Controls.Slider sliderShangchunHoudu;
        private DevComponents.DotNetBar.Controls.Slider sliderXiachunHoudu;
        private DevComponents.DotNetBar.Controls.Slider sliderShangchunWeizhi;
        private DevComponents.DotNetBar.Controls.Slider sliderXiachunWeizhi;
        private DevComponents.DotNetBar.Controls.Slider sliderYouzuijiaoGaodu;
        private DevComponents.DotNetBar.Controls.Slider sliderLianjiaKuandu;
        private DevComponents.DotNetBar.Controls.Slider sliderLianjiaGaodu;
        /// <summary>
        /// Row i stands for track i on the action, slot i in m_vFaceParams and the slider that
        /// GetSliderByIndex returns for i.
        /// </summary>
        private System.Windows.Forms.CheckedListBox checkedListBoxActivatedParams;
        private DevComponents.DotNetBar.ButtonX buttonSelectAll;
        private DevComponents.DotNetBar.ButtonX buttonSelectCurrent;
        private DevComponents.DotNetBar.Controls.Slider sliderYouyanXieshi;
        private DevComponents.DotNetBar.Controls.Slider sliderZuoyanXieshi; 
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Read only in the checklist's SelectedIndexChanged handler, where it turns row selection
        /// into the select-current action.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox_SingleMode;
        private DevComponents.DotNetBar.ButtonX buttonSelectKey;
        /// <summary>
        /// Never assigned in InitializeComponent, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
