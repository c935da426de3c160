/*
 * Edits the cloud sub-effects of the scene's top sky-system effect, and the plot actions bound to
 * them. A list box holds the clouds. Picking one fills the property panel from its stored Data,
 * and an action picked in the combo box can supply the two color-map paths instead. Each edit
 * writes the changed field back into the effect's Data and sends it to the engine through
 * CommandHelper.SetEnvEffectData, with FixDesc putting in the action's texture paths while an
 * action is selected. The form listens to KEnvironmentManager and PlotDataManager from
 * construction until it closes, and tracks open color pickers and vector editors in two
 * dictionaries so that each opens only once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using EditorControl;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005.Environment
{
    /// <summary>
    /// Registered as a view with both KEnvironmentManager and PlotDataManager. The two selection
    /// fields below decide which data every handler reads and writes.
    /// </summary>
    public class KEnvironmentCloud : DevComponents.DotNetBar.Office2007Form, IEnvironmentView, IView
    {
        /// <summary>
        /// The selected cloud action, or null while the cloud's own texture paths are edited. It is
        /// set through SelectAction so that panel visibility stays in step.
        /// </summary>
        KAction m_SelectAction = null;
        /// <summary>
        /// The selected cloud sub-effect. Every property handler returns early while it is null.
        /// </summary>
        KEnvEffect m_SelectEnvEffect = null;

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX11;
        private System.Windows.Forms.Button button_diffuseColor;
        private System.Windows.Forms.Button button_ambientColor;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_EnableControlColor;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private System.Windows.Forms.Button button_ColorMapPath;
        private System.Windows.Forms.Button button_MaskMapPath;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_ColorMapPath;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_MaskMapPath;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Height;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Speed;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Size;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_TexFector;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_UVRepeat;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_Visibility;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_AlphaRef;
        private System.Windows.Forms.Button button_deleteCloud;
        private System.Windows.Forms.Button button_CreateCloud;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_ColorMapPath2;
        private System.Windows.Forms.Button button_ColorMapPath2;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_Cloud;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.Controls.TextBoxX textBox_TexBlendRatio;
        private System.Windows.Forms.ListBox listBox_Cloud;
        private System.Windows.Forms.Button button_Erase;
        private System.Windows.Forms.ComboBox comboBox_Action;
        private DevComponents.DotNetBar.LabelX labelX14;
        private System.Windows.Forms.Button button_EditorAngle;
        private System.Windows.Forms.Button button_MoveDown;
        private System.Windows.Forms.Button button_MoveUp;

        /// <summary>
        /// In debug builds the setter asserts that only cloud effects are selected. It shows the
        /// property panel while a cloud or an action is selected and hides it when both are null.
        /// </summary>
        private KEnvEffect SelectEnvEffect
        {
            get 
            {
                return m_SelectEnvEffect;
            }
            set
            {
                m_SelectEnvEffect = value;
                System.Diagnostics.Debug.Assert(m_SelectEnvEffect == null || m_SelectEnvEffect.Type == EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD);
                groupPanel_Cloud.Visible = m_SelectEnvEffect != null || m_SelectAction != null;
            }
        }
        /// <summary>
        /// Uses the same visibility rule as SelectEnvEffect, so clearing both selections in either
        /// order ends with the panel hidden.
        /// </summary>
        private KAction SelectAction
        {
            get
            {
                return m_SelectAction;
            }
            set
            {
                m_SelectAction = value;
                groupPanel_Cloud.Visible = m_SelectEnvEffect != null || m_SelectAction != null;
            }
        }
        // 窗口对象
        Dictionary<KG3DENVEFFCLOUD_MDO, KG3DENVEFFCLOUD_MDO> m_colorCtrl = new Dictionary<KG3DENVEFFCLOUD_MDO, KG3DENVEFFCLOUD_MDO>();
        /// <summary>
        /// Open vector editors, keyed by effect handle. button_EditorAngle_Click adds and removes
        /// entries, and SceneVectorCtrl_FormClosed drops an entry when its editor closes.
        /// </summary>
        Dictionary<long, KSceneVectorCtrl> m_SceneVectorCtrl = new Dictionary<long, KSceneVectorCtrl>();
        /// <summary>
        /// Builds the view before registering, then registers with both managers. Each FormClosed
        /// handler unregisters, so a closed form gets no further events.
        /// </summary>
        public KEnvironmentCloud()
        {
            InitializeComponent();
            ReFreshView();
            KEnvironmentManager.Instance.AddView(this);
            this.FormClosed += delegate { KEnvironmentManager.Instance.RemoveView(this); };
            // The cloud actions come from the plot data (see UpdateView(object, PlotEventArg)).
            PlotDataManager.Instance.AddView(this);
            this.FormClosed += delegate { PlotDataManager.Instance.RemoveView(this); };
        }
        /// <summary>
        /// Drops both selections, which hides the panel, then rebuilds the cloud list only when a
        /// sky system exists.
        /// </summary>
        public void ReFreshView()
        {
            KEnvEffect SkySystem = KEnvironmentManager.Instance.GetTopEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM) as KEnvEffect;
            // 1. 消除原有的数据
             SelectAction = null;
             SelectEnvEffect = null;
             if (SkySystem != null)
             {
                 FillListView();
             }
        }
        /// <summary>
        /// Shows a newly added cloud action only when its env index matches the selected cloud.
        /// Selecting it in the combo box runs comboBox_Action_SelectedIndexChanged, which makes it
        /// the selected action and pushes its textures to the engine. With no cloud selected,
        /// reading Cloud.Index throws and the empty catch ends the call with nothing changed.
        /// </summary>
        public void OnNewAction(KAction Action)
        {
            try
            {
                if (Action.Type != EnumActionType.EAT_EnvCloud)
                    return;
                // The env index property ties an action to the cloud whose Index has the same
                // value.
                int EnvIndex = (int)Action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                KEnvEffect Cloud = this.SelectEnvEffect;
                if (Cloud.Index == EnvIndex)
                {
                    FillComBox_Action();
                    this.comboBox_Action.SelectedItem = Action;
                }
            }
            catch
            {
            	
            }
        }
        public void OnRemoveAction(KAction Action)
        {
            try
            {
                if (Action.Type != EnumActionType.EAT_EnvCloud)
                    return;
                int EnvIndex = (int)Action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
                KEnvEffect Cloud = this.SelectEnvEffect;
               
                // When the removed action is the selected one, the list selection is cleared and
                // then set again, because setting the same item alone raises no
                // SelectedIndexChanged. The handler ignores the null step. The second step
                // reselects the cloud with no action and refills the combo box.
                if (this.SelectAction != null && this.SelectAction.ID == Action.ID)
                {
                    this.listBox_Cloud.SelectedItem = null;
                    this.listBox_Cloud.SelectedItem = Cloud;
                }
                else if (Cloud.Index == EnvIndex)
                {
                    // FillComBox_Action clears the items, which can reset the combo selection and
                    // with it SelectAction. The current action is therefore saved first and
                    // reselected afterwards.
                    KAction CurAct = this.SelectAction;
                    FillComBox_Action();
                    this.comboBox_Action.SelectedItem = CurAct;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Skips environment events sent by this form itself. It passes itself as sender to
        /// AddNewEnvEffect and RemoveEnvEffect and rebuilds its own list right after those calls.
        /// </summary>
        public void UpdateView(Object pSender, EnvironmentEventArg e)
        {
            if (pSender == this)
                return;
            switch (e.EventId)
            {
                // Param2 carries the effect type for an addition and the removed KEnvEffect for a
                // removal.
                case EnvironmentEventEventId.AddEnvEffect:
                    OnAddEnvEffect((EnumENVEFF_TYPE)e.Param2);
                    break;
                case EnvironmentEventEventId.RemoveEnvEffect:
                    OnEnvEffectRemove(e.Param2 as KEnvEffect);
                    break;
                case EnvironmentEventEventId.ReFreshData:
                    OnReFreshData();
                    break;
                default:
                    break;
            }
        }
        /// 剧情数据的事件：云的动作增删、选择和属性改动
        public void UpdateView(object pSender, PlotEventArg e)
        {
            // Param1 is taken as the action for the three action events; any other Param1 makes
            // them do nothing. Unlike the environment overload, this one does not filter events by
            // sender.
            KAction action = e.Param1 as KAction;
            switch (e.EventId)
            {
                case ViewEventId.ActionAdded:
                    if (action != null)
                        OnNewAction(action);
                    break;
                case ViewEventId.ActionRemoved:
                    if (action != null)
                        OnRemoveAction(action);
                    break;
                case ViewEventId.ActionSelected:
                    if (action != null)
                        OnActionSelect(action);
                    break;
                case ViewEventId.ValueChanged:
                    // A value change is passed on only when Param2 is a ValueChangedParam.
                    if (e.Param2 is ValueChangedParam)
                        OnValueChanged(e.Param2 as ValueChangedParam);
                    break;
            }
        }
        /// 事件响应函数
        private void OnAddEnvEffect(EnumENVEFF_TYPE EnvType)
        {
            // Only adding a sky system rebuilds the view. Other effect types added elsewhere leave
            // the cloud list as it is.
            if (EnvType == EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM)
            {
                ReFreshView();
            }
        }
        private void OnEnvEffectRemove(KEnvEffect EnvEffect)
        {
            // Removal follows the same rule. EnvEffect is read without a null check, so Param2 has
            // to be a KEnvEffect.
            if (EnvEffect.Type == EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM)
            {
                ReFreshView();
            }
        }
        /// <summary>
        /// Reloads the panel from the selected cloud's stored Data when the data is refreshed from
        /// outside. With an action selected, FillCtr takes the two color-map paths from the action
        /// instead. Does nothing while no cloud is selected.
        /// </summary>
        private void OnReFreshData()
        {
            if (this.SelectAction != null && this.SelectEnvEffect != null)
            {
                KEnvEffect TempEff = this.SelectEnvEffect;
                KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)TempEff.Data;
                KAction Act = this.SelectAction;
                FillCtr(Desc, Act);
            }
            else if(this.SelectEnvEffect != null)
            {
                KEnvEffect TempEff = this.SelectEnvEffect;
                KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)TempEff.Data;
                FillCtr(Desc,null);
            }
        }
        /// <summary>
        /// Selects the cloud and action that match an action picked elsewhere. Non-cloud actions,
        /// an env index of -1, and a missing sky system are ignored.
        /// </summary>
        public void OnActionSelect(KAction action)
        {
            if (action.Type != EnumActionType.EAT_EnvCloud)
                return;
            int envIndex = (int)action[EnumPropertyType.EPT_Action_EnvBase_EnvIndex];
            if (envIndex == -1)
                return;
            KEnvEffect CurSelected = null;
            KEnvEffect rootKEnvEffect = KEnvironmentManager.Instance.GetTopEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM) as KEnvEffect;
            if (rootKEnvEffect == null)
                return;
            KEnvEffect[] subs = rootKEnvEffect.SubEnvEffects;
            // Looks among the sky system's cloud sub-effects for the one whose Index equals the
            // action's env index. If several match, the last one wins. If none matches,
            // CurSelected stays null and the list selection ends up cleared.
            foreach (KEnvEffect Cloud in subs)
            {
                if (Cloud.Type == EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD)
                {
                    if (Cloud.Index == envIndex)
                    {
                        CurSelected = Cloud;
                    }
                }
            }
            // Clearing first forces SelectedIndexChanged even when this cloud is already selected.
            // That handler resets the action and refills the combo box, so the action is picked
            // only afterwards, again through null to force the combo's event.
            this.listBox_Cloud.SelectedItem = null;
            this.listBox_Cloud.SelectedItem = CurSelected;
            this.comboBox_Action.SelectedItem = null;
            this.comboBox_Action.SelectedItem = action;
        }
        /// 接受值改变
        public void OnValueChanged(ValueChangedParam VC)
        {
            // Mirrors value changes for the selected action only; other action IDs are ignored.
            // Only the text boxes and the title change here, and nothing is sent to the engine.
            if (SelectAction == null)
                return;
            KAction SC = SelectAction;

            if (SC == null)
                return;
            if (SC.ID != VC.id)
                return;
            switch (VC.propertyType)
            {
                // newValue is shown through ToString, so each texture box shows the value exactly
                // as the plot stored it.
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTex:
                    this.textBox_ColorMapPath.Text = VC.newValue.ToString();
                break;
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTex1:
                    this.textBox_ColorMapPath2.Text = VC.newValue.ToString();
                    break;
                case EnumPropertyType.EPT_TEXT:
                    OnChangeGroupTitle();
                    break;
            }
        }
        /// <summary>
        /// Builds the panel title. Example: a cloud with Text "C1" and an action "A" spanning
        /// frames 10 to 50 gives "C1---A(10,50)". A cloud alone gives "C1", and no selection gives
        /// an empty title.
        /// </summary>
        private void OnChangeGroupTitle()
        {
            String Title = "";
            if (SelectAction != null)
            {
                if (SelectEnvEffect != null)
                {
                    Title = SelectEnvEffect.Text + "---";
                }
                if (SelectAction != null)
                {
                    Title += SelectAction.Text;
                }

                // The frame range is appended whenever an action is selected, even if no cloud is
                // selected.
                int nSFrame = SelectAction.StartFrame;
                int nEFrame = SelectAction.EndFrame;

                Title = Title + "(" + nSFrame.ToString() + "," + nEFrame.ToString() + ")";
            }
            else if(SelectEnvEffect != null)
            {
                KEnvEffect NewEnvEff = SelectEnvEffect;
                if (NewEnvEff != null)
                {
                    Title = NewEnvEff.Text;
                }
            }
            this.groupPanel_Cloud.Text = Title;
        }
        /// <summary>
        /// Fills the list with the sky system's cloud sub-effects only, in their sub-effect order.
        /// Both selections are cleared before Items.Clear, so any SelectedIndexChanged raised by
        /// clearing finds no item and returns without touching the panel.
        /// </summary>
        private void FillListView()
        {
            KEnvEffect rootKEnvEffect = KEnvironmentManager.Instance.GetTopEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM) as KEnvEffect;
            if (rootKEnvEffect == null)
                return;
            KEnvEffect[] subs = rootKEnvEffect.SubEnvEffects;
            this.SelectEnvEffect = null;
            this.SelectAction = null;
            listBox_Cloud.Items.Clear();
            foreach (KEnvEffect Cloud in subs)
            {
                if (Cloud.Type == EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD)
                {
                    listBox_Cloud.Items.Add(Cloud);
                }
            }
        }
        /// <summary>
        /// Loads every panel control from the effect data; only the two color-map paths come from
        /// the action when one is given. Numbers use the "R" format and float.Parse reads them back
        /// in the same current culture, so each TextChanged handler finds an equal value and sends
        /// nothing.
        /// </summary>
        private void FillCtr(KEnvEffectStruct_Cloud DescSturct, KAction Action)
        {
            if (Action == null)
            {
                this.textBox_ColorMapPath.Text = DescSturct.m_tszColorMapPath;
                this.textBox_ColorMapPath2.Text = DescSturct.m_tszBlendColorMapPath;
            }
            else
            {
                this.textBox_ColorMapPath.Text = (string)Action[EnumPropertyType.EPT_Action_EnvCloud_ColorTex];
                this.textBox_ColorMapPath2.Text = (string)Action[EnumPropertyType.EPT_Action_EnvCloud_ColorTex1];
            }

            this.textBox_TexBlendRatio.Text = DescSturct.m_fBlendTexRatio.ToString("R");
            this.textBox_MaskMapPath.Text = DescSturct.m_tszMaskMapPath;
            this.textBox_Height.Text = DescSturct.m_fHeight.ToString("R");
            this.textBox_UVRepeat.Text = DescSturct.m_nUVRepeat.ToString();
            this.textBox_Speed.Text = DescSturct.m_fSpeed.ToString("R");
            this.textBox_Visibility.Text = DescSturct.m_fVisibility.ToString("R");
            this.textBox_Size.Text = DescSturct.m_fSize.ToString("R");
            this.textBox_AlphaRef.Text = DescSturct.m_fAlphaRef.ToString("R");
            this.textBox_TexFector.Text = DescSturct.m_fTexFector.ToString("R");
            // The check box has no such guard. Assigning a Checked state that differs from the
            // current one runs its handler, which resends the data to the engine.
            checkBoxX_EnableControlColor.Checked = (DescSturct.m_bEnableControlColor == 0) ? false : true;
            // 颜色

            Color sc = Color.FromArgb(DescSturct.m_diffuseColor);
            // Colors are stored as ARGB ints, and the buttons show them with alpha forced to 255.
            // Example: a stored value with alpha 0x80 and RGB (255, 128, 64) paints the button as
            // opaque (255, 128, 64).
            this.button_diffuseColor.BackColor = Color.FromArgb(sc.R, sc.G, sc.B);
            sc = Color.FromArgb(DescSturct.m_ambientColor);
            this.button_ambientColor.BackColor = Color.FromArgb(sc.R, sc.G, sc.B);
        }

        /// <summary>
        /// Opens a modeless picker for the main color unless one is already open. m_colorCtrl
        /// records open pickers by their MDO value, and CloseColorDialog removes the entry. The
        /// dialog's Tag carries the MDO so the shared handlers know which color to change.
        /// </summary>
        private void button_diffuseColor_Click(object sender, EventArgs e)
        {
            if (m_colorCtrl.ContainsKey(KG3DENVEFFCLOUD_MDO.KG3DENVEFFCLOUD_MDO_DIFFUSECOLOR))
                return;
            ColorPickerDialog clDialog = new ColorPickerDialog(this.button_diffuseColor.BackColor);
            string Text = clDialog.Text + "--主色";
            clDialog.Tag = KG3DENVEFFCLOUD_MDO.KG3DENVEFFCLOUD_MDO_DIFFUSECOLOR;
            clDialog.Text = Text;

            // colorNew and updateValue are set before AfterColorChangeEvent is hooked, so nothing
            // raised during this setup reaches the engine.
            clDialog.colorNew = clDialog.colorOld;
            clDialog.updateValue();

            clDialog.AfterColorChangeEvent += new ColorChangeEvent(AfterColorChangeEvent);
            clDialog.FormClosing += CloseColorDialog;
            clDialog.Show(this);
            // The picker is marked open only after Show. Further clicks return at the ContainsKey
            // check until it closes.
            m_colorCtrl[KG3DENVEFFCLOUD_MDO.KG3DENVEFFCLOUD_MDO_DIFFUSECOLOR] = KG3DENVEFFCLOUD_MDO.KG3DENVEFFCLOUD_MDO_DIFFUSECOLOR;
        }

        /// <summary>
        /// Follows the same flow as the main-color button, keyed by the ambient MDO. Both pickers
        /// can be open at once, but never two of the same kind.
        /// </summary>
        private void button_ambientColor_Click(object sender, EventArgs e)
        {
            if (m_colorCtrl.ContainsKey(KG3DENVEFFCLOUD_MDO.KG3DENVEFFCLOUD_MDO_AMBIENTCOLOR))
                return;
            ColorPickerDialog clDialog = new ColorPickerDialog(this.button_ambientColor.BackColor);

            string Text = clDialog.Text + "--副色";
            clDialog.Tag = KG3DENVEFFCLOUD_MDO.KG3DENVEFFCLOUD_MDO_AMBIENTCOLOR;
            clDialog.Text = Text;

            clDialog.colorNew = clDialog.colorOld;
            clDialog.updateValue();
            clDialog.AfterColorChangeEvent += new ColorChangeEvent(AfterColorChangeEvent);
            clDialog.FormClosing += CloseColorDialog;
            clDialog.Show(this);
            m_colorCtrl[KG3DENVEFFCLOUD_MDO.KG3DENVEFFCLOUD_MDO_AMBIENTCOLOR] = KG3DENVEFFCLOUD_MDO.KG3DENVEFFCLOUD_MDO_AMBIENTCOLOR;
        }

        private void checkBox_Angle_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        

        /// <summary>
        /// Runs on the vector editor's FormClosing. It turns the arc ball off for that handle and
        /// drops the entry, so the next button_EditorAngle_Click opens a new editor.
        /// </summary>
        private void SceneVectorCtrl_FormClosed(object sender, FormClosingEventArgs e)
        {
            if (!(sender is KSceneVectorCtrl))
                return;
            KSceneVectorCtrl svCtrl = sender as KSceneVectorCtrl;
            // The arc-ball type is fixed to cloud, the only effect type this form selects.
            CommandHelper.ActiveArcBall(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD, svCtrl.EnvHandle, false);
            if (m_SceneVectorCtrl.ContainsKey(svCtrl.EnvHandle))
            {
                m_SceneVectorCtrl.Remove(svCtrl.EnvHandle);
            }
        }
        private void button_Apply_Click(object sender, EventArgs e)
        {
            try
            {
                KEnvEffect CurEffect = this.SelectEnvEffect;
                if (CurEffect == null)
                    return;
                KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)CurEffect.Data;
                if (this.SelectAction == null)
                {
                    Desc.m_tszColorMapPath = this.textBox_ColorMapPath.Text;
                    Desc.m_tszBlendColorMapPath = this.textBox_ColorMapPath2.Text;
                }
                Desc.m_tszMaskMapPath = this.textBox_MaskMapPath.Text;
                Desc.m_fBlendTexRatio= float.Parse(textBox_TexBlendRatio.Text);
                Desc.m_fHeight = float.Parse(this.textBox_Height.Text);
                Desc.m_nUVRepeat = int.Parse(this.textBox_UVRepeat.Text);

                Desc.m_fSpeed = float.Parse(this.textBox_Speed.Text);
                Desc.m_fVisibility = float.Parse(this.textBox_Visibility.Text);
                Desc.m_fSize = float.Parse(this.textBox_Size.Text);
                Desc.m_fAlphaRef = float.Parse(this.textBox_AlphaRef.Text);
                Desc.m_fTexFector = float.Parse(this.textBox_TexFector.Text);
                Desc.m_diffuseColor = this.button_diffuseColor.BackColor.ToArgb();
                Desc.m_ambientColor = this.button_ambientColor.BackColor.ToArgb();
                Desc.m_bEnableControlColor = checkBoxX_EnableControlColor.Checked ? 1 : 0;
                
                CurEffect.Data = Desc;
                CommandHelper.SetEnvEffectData(CurEffect.Type, CurEffect.Handle, Desc);
            }
            catch
            {
            	
            }
        }
        /// <summary>
        /// Stores the picked file relative to EditorLayer.WorkingDir. With no action, the path goes
        /// into the cloud's own Data and to the engine. With an action, it becomes that action's
        /// first color texture through PlotDataManager.
        /// </summary>
        private void button_ColorMapPath_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == openFileDialog1.ShowDialog(this))
            {
                string RelaPath = FileHelper.GetRelativePath(EditorLayer.WorkingDir, this.openFileDialog1.FileName);
                this.textBox_ColorMapPath.Text = RelaPath;
                if (this.SelectAction == null && this.SelectEnvEffect != null)
                {
                    KEnvEffect st = this.SelectEnvEffect;
                    if (st == null)
                        return;
                    KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
                    Desc.m_tszColorMapPath = RelaPath;
                    st.Data = Desc;
                    CommandHelper.SetEnvEffectData(st.Type, st.Handle, Desc);
                }
                else if (this.SelectEnvEffect != null)
                {
                    KAction Ac = this.SelectAction;
                    if(Ac == null)
                        return;
                    PlotDataManager.Instance.ChangeActionValue(this, Ac.ID, EnumPropertyType.EPT_Action_EnvCloud_ColorTex, RelaPath, true);
                    // Seeks the plot to an absolute frame; for example, StartFrame 100 and
                    // TimeShaft 25 seek frame 125.
                    CommandHelper.PlotSeekFrame(PlotDataManager.Instance.TimeShaft + PlotDataManager.Instance.StartFrame);
                }
            }
        }
        /// <summary>
        /// Does the same for the blend color map, writing the cloud's blend path or the action's
        /// second color texture. The action branch runs whenever an action is selected.
        /// </summary>
        private void button_ColorMapPath2_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == openFileDialog1.ShowDialog(this))
            {
                string RelaPath = FileHelper.GetRelativePath(EditorLayer.WorkingDir, this.openFileDialog1.FileName);
                this.textBox_ColorMapPath2.Text = RelaPath;
                if (this.SelectAction == null && this.SelectEnvEffect != null)
                {
                    KEnvEffect st = this.SelectEnvEffect;
                    if (st == null)
                        return;
                    KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
                    Desc.m_tszBlendColorMapPath = RelaPath;
                    st.Data = Desc;
                    CommandHelper.SetEnvEffectData(st.Type, st.Handle, Desc);
                }
                else if (this.SelectAction != null)
                {
                    KAction Ac = this.SelectAction;
                    if (Ac == null)
                        return;
                    PlotDataManager.Instance.ChangeActionValue(this, Ac.ID, EnumPropertyType.EPT_Action_EnvCloud_ColorTex1, RelaPath, true);
                    CommandHelper.PlotSeekFrame(PlotDataManager.Instance.TimeShaft + PlotDataManager.Instance.StartFrame);
                }
            }
        }
        /// <summary>
        /// Clears the blend map path by writing an empty string to the cloud's Data or to the
        /// selected action's second color texture, the same two paths button_ColorMapPath2_Click
        /// uses for a picked file.
        /// </summary>
        private void button_Erase_Click(object sender, EventArgs e)
        {
            this.textBox_ColorMapPath2.Text = "";
            string RelaPath = "";
            if (this.SelectAction == null && this.SelectEnvEffect != null)
            {
                KEnvEffect st = this.SelectEnvEffect;
                if (st == null)
                    return;
                KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
                Desc.m_tszBlendColorMapPath = RelaPath;
                st.Data = Desc;
                CommandHelper.SetEnvEffectData(st.Type, st.Handle, Desc);
            }
            else if (this.SelectAction != null)
            {
                KAction Ac = this.SelectAction;
                if (Ac == null)
                    return;
                PlotDataManager.Instance.ChangeActionValue(this, Ac.ID, EnumPropertyType.EPT_Action_EnvCloud_ColorTex1, RelaPath, true);
                CommandHelper.PlotSeekFrame(PlotDataManager.Instance.TimeShaft + PlotDataManager.Instance.StartFrame);
            }
        }
        /// <summary>
        /// The mask map always goes into the cloud's own Data, even with an action selected, and
        /// FixDesc keeps the action's color maps in what the engine receives. Picking the path
        /// already shown returns without writing anything.
        /// </summary>
        private void button_MaskMapPath_Click(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
             KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
            if (DialogResult.OK == openFileDialog1.ShowDialog(this))
            {
                string RelaPath = FileHelper.GetRelativePath(EditorLayer.WorkingDir, this.openFileDialog1.FileName);
                if (this.textBox_MaskMapPath.Text == RelaPath)
                    return;
                this.textBox_MaskMapPath.Text = RelaPath;
                Desc.m_tszMaskMapPath = RelaPath;
                st.Data = Desc;
                KEnvEffectStruct_Cloud FixSStruct = FixDesc(Desc);
                CommandHelper.SetEnvEffectData(st.Type, st.Handle, FixSStruct);
            }
        }
        /// <summary>
        /// Adds a cloud under the sky system with this form as sender, so UpdateView skips the
        /// event and the list is rebuilt here instead. FillListView clears both selections, so the
        /// previous ones are saved first and restored afterwards.
        /// </summary>
        private void button_CreateCloud_Click(object sender, EventArgs e)
        {
            KEnvEffect SkySystem = KEnvironmentManager.Instance.GetTopEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM) as KEnvEffect;
            if (SkySystem == null)
                return;
            KEnvironmentManager.Instance.AddNewEnvEffect(this, SkySystem, EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_CLOUD, true);
            KEnvEffect CurSelEnvEff = this.SelectEnvEffect;
            KAction CurSelAct = this.SelectAction;
            FillListView();
            FillComBox_Action();
            // Restoring the list item runs its handler, which resets the action and refills the
            // combo box. Only then is the saved action reselected.
            this.listBox_Cloud.SelectedItem = CurSelEnvEff;
            this.comboBox_Action.SelectedItem = CurSelAct;
        }
        /// <summary>
        /// Removes the selected cloud from the sky system, clears both selections, which hides the
        /// panel, and rebuilds the list and the combo box.
        /// </summary>
        private void button_deleteCloud_Click(object sender, EventArgs e)
        {
            KEnvEffect SkySystem = KEnvironmentManager.Instance.GetTopEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM) as KEnvEffect;
            if (SkySystem == null)
                return;
            KEnvEffect Cloud = this.SelectEnvEffect;
            if (Cloud == null)
                return;
            KEnvironmentManager.Instance.RemoveEnvEffect(this, SkySystem, Cloud, true);

            this.SelectEnvEffect = null;
            this.SelectAction = null;
            FillListView();
            FillComBox_Action();
        }
        /// 响应颜色变化
        private void AfterColorChangeEvent(object sender, ColorChangeEventArgs e)
        {
            // Sends each color change in an open picker straight to the engine as a live preview.
            // The button keeps its old color until the picker closes with OK.
            if (e.Tag != null)
            {
                KG3DENVEFFCLOUD_MDO mdo = (KG3DENVEFFCLOUD_MDO)e.Tag;
                SetColorToEngine(mdo, e.NewColor);
            }
        }
        /// <summary>
        /// Finishes a picker. Any result other than OK sends the starting color back to the engine,
        /// undoing the preview. OK paints the button and flags the environment as modified. In both
        /// cases the MDO leaves m_colorCtrl, so its button can open a new picker.
        /// </summary>
        private void CloseColorDialog(object sender, FormClosingEventArgs e)
        {
            try
            {
                ColorPickerDialog _Sender = sender as ColorPickerDialog;

                if (_Sender == null)
                    return;
                if (_Sender.Tag == null)
                    return;
                KG3DENVEFFCLOUD_MDO Mdo = (KG3DENVEFFCLOUD_MDO)_Sender.Tag;
                if (_Sender.DialogResult != DialogResult.OK)
                {
                    SetColorToEngine(Mdo, _Sender.colorOld);
                }
                else
                {
                    SetButtonColor(Mdo, _Sender.colorNew);
                    KEnvironmentManager.Instance.Modify = true;
                }
                this.m_colorCtrl.Remove(Mdo);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Tests the flags bit by bit, so an MDO value with both color bits set writes the same
        /// color to both. The color is stored in the cloud's Data, and FixDesc then decides which
        /// texture paths the engine sees.
        /// </summary>
        private void SetColorToEngine(KG3DENVEFFCLOUD_MDO Mdo, Color newColor)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
            KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
            if ((Mdo & KG3DENVEFFCLOUD_MDO.KG3DENVEFFCLOUD_MDO_DIFFUSECOLOR) != 0)
            {
                Desc.m_diffuseColor = newColor.ToArgb();
            }
            if ((Mdo & KG3DENVEFFCLOUD_MDO.KG3DENVEFFCLOUD_MDO_AMBIENTCOLOR) != 0)
            {
                Desc.m_ambientColor = newColor.ToArgb();
            }
            st.Data = Desc;
            KEnvEffectStruct_Cloud FixDescSt = FixDesc(Desc);
            CommandHelper.SetEnvEffectData(st.Type, st.Handle, FixDescSt);
           
        }
        /// <summary>
        /// Compares whole values, unlike SetColorToEngine, so a combined MDO value paints neither
        /// button.
        /// </summary>
        private void SetButtonColor(KG3DENVEFFCLOUD_MDO Mdo, Color newColor)
        {
            if (Mdo == KG3DENVEFFCLOUD_MDO.KG3DENVEFFCLOUD_MDO_DIFFUSECOLOR)
            {
                this.button_diffuseColor.BackColor = newColor;
            }
            if (Mdo == KG3DENVEFFCLOUD_MDO.KG3DENVEFFCLOUD_MDO_AMBIENTCOLOR)
            {
                this.button_ambientColor.BackColor = newColor;
            }
        }
        /// <summary>
        /// A cleared selection returns early and keeps the previous cloud selected.
        /// </summary>
        private void listBox_Cloud_SelectedIndexChanged(object sender, EventArgs e)
        {
            KEnvEffect Cloud = null;
            if(this.listBox_Cloud.SelectedItems.Count > 0)
            {
                Cloud = this.listBox_Cloud.SelectedItems[0] as KEnvEffect;
            }
            if (Cloud == null)
                return;
            // Picking a cloud drops any action and loads the panel from the cloud's own Data. It
            // sends that Data to the engine unchanged, so the cloud renders with its own textures,
            // and lists the actions bound to it.
            this.SelectEnvEffect = Cloud;
            this.SelectAction = null;
            KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)Cloud.Data;
            FillCtr(Desc, null);
            CommandHelper.SetEnvEffectData(Cloud.Type, Cloud.Handle, Desc);
            FillComBox_Action();
            OnChangeGroupTitle();
        }
        private void textBox_Height_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
            KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
            try
            {
                float fTemp = float.Parse(this.textBox_Height.Text);
                // Skips the update when the box holds the stored value, as it does right after
                // FillCtr fills it. With "R" formatting the shown text parses back to exactly
                // the stored value.
                if (fTemp == Desc.m_fHeight)
                    return;
                Desc.m_fHeight = fTemp;
                st.Data = Desc;
                KEnvEffectStruct_Cloud FixSStruct = FixDesc(Desc);
                CommandHelper.SetEnvEffectData(st.Type, st.Handle, FixSStruct);
            }
            catch
            {
            	
            }
        }
        /// <summary>
        /// Follows the same pattern as the height box. Text that fails to parse, such as an empty
        /// box or a lone minus sign, throws inside the try and leaves the stored speed and the
        /// engine untouched until the text parses.
        /// </summary>
        private void textBox_Speed_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
            KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
            try
            {
                float fTemp = float.Parse(this.textBox_Speed.Text);
                if (fTemp == Desc.m_fSpeed)
                    return;
                Desc.m_fSpeed = fTemp;
                st.Data = Desc;
                KEnvEffectStruct_Cloud FixSStruct = FixDesc(Desc);
                CommandHelper.SetEnvEffectData(st.Type, st.Handle, FixSStruct);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Behaves like the other numeric boxes: the new size is sent only when it parses and
        /// differs from the stored value.
        /// </summary>
        private void textBox_Size_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
            KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
            try
            {
                float fTemp = float.Parse(this.textBox_Size.Text);
                if (fTemp == Desc.m_fSize)
                    return;
                Desc.m_fSize = fTemp;
                st.Data = Desc;
                KEnvEffectStruct_Cloud FixSStruct = FixDesc(Desc);
                CommandHelper.SetEnvEffectData(st.Type, st.Handle, FixSStruct);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same guard for the texture factor: an unchanged or unparsable value sends nothing.
        /// </summary>
        private void textBox_TexFector_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
            KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
            try
            {
                float fTemp = float.Parse(this.textBox_TexFector.Text);
                if (fTemp == Desc.m_fTexFector)
                    return;
                Desc.m_fTexFector = fTemp;
                st.Data = Desc;
                KEnvEffectStruct_Cloud FixSStruct = FixDesc(Desc);
                CommandHelper.SetEnvEffectData(st.Type, st.Handle, FixSStruct);
            }
            catch
            {

            }
        }
        /// <summary>
        /// int.Parse accepts whole numbers only. Text such as "2.5" throws and is ignored, so the
        /// repeat count changes only on an integer entry.
        /// </summary>
        private void textBox_UVRepeat_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
            KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
            try
            {
                int nTemp = int.Parse(this.textBox_UVRepeat.Text);
                if (nTemp == Desc.m_nUVRepeat)
                    return;
                Desc.m_nUVRepeat = nTemp;
                st.Data = Desc;
                KEnvEffectStruct_Cloud FixSStruct = FixDesc(Desc);
                CommandHelper.SetEnvEffectData(st.Type, st.Handle, FixSStruct);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same guard for visibility. The stored value changes only on a parsable entry that
        /// differs from it.
        /// </summary>
        private void textBox_Visibility_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
            KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
            try
            {
                float fTemp = float.Parse(this.textBox_Visibility.Text);
                if (fTemp == Desc.m_fVisibility)
                    return;
                Desc.m_fVisibility = fTemp;
                st.Data = Desc;
                KEnvEffectStruct_Cloud FixSStruct = FixDesc(Desc);
                CommandHelper.SetEnvEffectData(st.Type, st.Handle, FixSStruct);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same guard for the alpha reference value.
        /// </summary>
        private void textBox_AlphaRef_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
            KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
            try
            {
                float fTemp = float.Parse(this.textBox_AlphaRef.Text);
                if (fTemp == Desc.m_fAlphaRef)
                    return;
                Desc.m_fAlphaRef = fTemp;
                st.Data = Desc;
                KEnvEffectStruct_Cloud FixSStruct = FixDesc(Desc);
                CommandHelper.SetEnvEffectData(st.Type, st.Handle, FixSStruct);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same guard for the blend ratio between the two color maps.
        /// </summary>
        private void textBox_TexBlendRatio_TextChanged(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
            KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
            try
            {
                float fTemp = float.Parse(this.textBox_TexBlendRatio.Text);
                if (fTemp == Desc.m_fBlendTexRatio)
                    return;
                Desc.m_fBlendTexRatio = fTemp;
                st.Data = Desc;
                KEnvEffectStruct_Cloud FixSStruct = FixDesc(Desc);
                CommandHelper.SetEnvEffectData(st.Type, st.Handle, FixSStruct);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Has no equality check, so every Checked change, including one made by FillCtr, writes
        /// the flag as 1 or 0 and resends the data.
        /// </summary>
        private void checkBoxX_EnableControlColor_CheckedChanged(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
            KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
            try
            {
                Desc.m_bEnableControlColor = checkBoxX_EnableControlColor.Checked ? 1 : 0;

                st.Data = Desc;
                KEnvEffectStruct_Cloud FixSStruct = FixDesc(Desc);
                CommandHelper.SetEnvEffectData(st.Type, st.Handle, FixSStruct);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Builds the data the engine receives. With no action, it is Desc itself. With an action,
        /// it is a new struct holding the listed fields of Desc plus the action's two color-map
        /// paths. Callers store Desc in the cloud's Data first, so the action's textures never
        /// replace the cloud's own. Fields not listed here keep the values a new struct starts
        /// with.
        /// </summary>
        private KEnvEffectStruct_Cloud FixDesc(KEnvEffectStruct_Cloud Desc)
        {
            if (this.SelectAction == null)
            {
                return Desc;
            }
            else
            {
                KEnvEffectStruct_Cloud CloudDesc = new KEnvEffectStruct_Cloud();
                CloudDesc.m_fHeight = Desc.m_fHeight;
                CloudDesc.m_fSize = Desc.m_fSize;
                CloudDesc.m_nUVRepeat = Desc.m_nUVRepeat;
                CloudDesc.m_fSpeed = Desc.m_fSpeed;
                CloudDesc.m_fAngle = Desc.m_fAngle;
                CloudDesc.m_tszMaskMapPath = Desc.m_tszMaskMapPath;
                CloudDesc.m_fBlendTexRatio = Desc.m_fBlendTexRatio;
                CloudDesc.m_fVisibility = Desc.m_fVisibility;
                CloudDesc.m_fAlphaRef = Desc.m_fAlphaRef;
                CloudDesc.m_diffuseColor = Desc.m_diffuseColor;
                CloudDesc.m_ambientColor = Desc.m_ambientColor;
                CloudDesc.m_bEnableControlColor = Desc.m_bEnableControlColor;
                CloudDesc.m_fTexFector = Desc.m_fTexFector;
                //贴图
                KAction st = this.SelectAction;
                CloudDesc.m_tszColorMapPath = (string)st[EnumPropertyType.EPT_Action_EnvCloud_ColorTex];
                CloudDesc.m_tszBlendColorMapPath = (string)st[EnumPropertyType.EPT_Action_EnvCloud_ColorTex1];
                return CloudDesc;
            }
        }

        /// <summary>
        /// A null item, such as after Items.Clear, selects no action, so the panel and the engine
        /// fall back to the cloud's own texture paths. The title is updated before the cloud check,
        /// so it changes even with no cloud selected.
        /// </summary>
        private void comboBox_Action_SelectedIndexChanged(object sender, EventArgs e)
        {
            KAction NewAct = null;
            NewAct = this.comboBox_Action.SelectedItem as KAction;
            this.SelectAction = NewAct;
            OnChangeGroupTitle();
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
            KEnvEffectStruct_Cloud Desc = (KEnvEffectStruct_Cloud)st.Data;
            FillCtr(Desc, NewAct);
            KEnvEffectStruct_Cloud FixSStruct = FixDesc(Desc);
            CommandHelper.SetEnvEffectData(st.Type, st.Handle, FixSStruct);
        }
        /// <summary>
        /// Lists the plot's cloud actions whose env index equals the selected cloud's Index. With
        /// no cloud selected, the box is only emptied.
        /// </summary>
        private void FillComBox_Action()
        {
            KEnvEffect CurEnvEffect = this.SelectEnvEffect;
            this.comboBox_Action.Items.Clear();
            if (CurEnvEffect == null)
                return;
            KAction[] acts = PlotDataManager.Instance.PlotData.GetActions(EnumActionType.EAT_EnvCloud);
            foreach (KAction act in acts)
            {
                if ((int)act[EnumPropertyType.EPT_Action_EnvBase_EnvIndex] == CurEnvEffect.Index)
                {
                    this.comboBox_Action.Items.Add(act);
                }
            }
        }

        /// <summary>
        /// Toggles a vector editor for the selected cloud. The first click turns the arc ball on
        /// and opens an editor keyed by handle; the next click turns it off, disposes that editor
        /// and drops its entry.
        /// </summary>
        private void button_EditorAngle_Click(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;
            if (!this.m_SceneVectorCtrl.ContainsKey(st.Handle))
            {
                CommandHelper.ActiveArcBall(st.Type, st.Handle, true);
                KSceneVectorCtrl svCtrl = new KSceneVectorCtrl(st.Handle,st.Text);
                svCtrl.FormClosing += SceneVectorCtrl_FormClosed;
                svCtrl.Show(this);
                this.m_SceneVectorCtrl[st.Handle] = svCtrl;
            }
            else
            {
                CommandHelper.ActiveArcBall(st.Type, st.Handle, false);
                KSceneVectorCtrl svCtrl = this.m_SceneVectorCtrl[st.Handle];
                svCtrl.Dispose();
                m_SceneVectorCtrl.Remove(st.Handle);
            }
        }

        /// <summary>
        /// Asks the sky system to move the cloud one place earlier among its sub-effects. A false
        /// result means it cannot move further, and a message box says so.
        /// </summary>
        private void button_MoveUp_Click(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;

            KEnvEffect SkySystem = KEnvironmentManager.Instance.GetTopEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM) as KEnvEffect;
            if (SkySystem == null)
                return;
            bool bRet = SkySystem.ReTreatSubIndexIndex(st.Type, st.Index);
            if (!bRet)
                MessageBox.Show("已经到顶");
            else
            {
                // ReFreshView rebuilds the list in the new order. Reselecting the same object then
                // reloads the panel through the list handler.
                ReFreshView();
                this.listBox_Cloud.SelectedItem = st;
            }
        }

        /// <summary>
        /// Mirrors the move-up button, moving the cloud one place later. A false result means it is
        /// already last.
        /// </summary>
        private void button_MoveDown_Click(object sender, EventArgs e)
        {
            KEnvEffect st = this.SelectEnvEffect;
            if (st == null)
                return;

            KEnvEffect SkySystem = KEnvironmentManager.Instance.GetTopEnvEffect(EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_SKYSYSTEM_SYSTEM) as KEnvEffect;
            if (SkySystem == null)
                return;
            bool bRet = SkySystem.AdvanceSubIndexIndex(st.Type, st.Index);
            if (!bRet)
                MessageBox.Show("已经到底");
            else
            {
                ReFreshView();
                this.listBox_Cloud.SelectedItem = st;
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing and it exists, then lets the base form
        /// release the rest.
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
        /// Lays out the form. The cloud list, with its create, delete and move buttons, docks left,
        /// and the property panel fills the rest. The path boxes are read-only, so paths change
        /// only through the browse and erase buttons. Each numeric box and the check box are wired
        /// to their change handlers, and the list box and combo box show each item's Text property.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KEnvironmentCloud));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.button_diffuseColor = new System.Windows.Forms.Button();
            this.button_ambientColor = new System.Windows.Forms.Button();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX_EnableControlColor = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.listBox_Cloud = new System.Windows.Forms.ListBox();
            this.button_deleteCloud = new System.Windows.Forms.Button();
            this.button_CreateCloud = new System.Windows.Forms.Button();
            this.button_ColorMapPath = new System.Windows.Forms.Button();
            this.button_MaskMapPath = new System.Windows.Forms.Button();
            this.textBox_ColorMapPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBox_MaskMapPath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBox_Height = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBox_Speed = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBox_Size = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBox_TexFector = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBox_UVRepeat = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBox_Visibility = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBox_AlphaRef = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBox_ColorMapPath2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.button_ColorMapPath2 = new System.Windows.Forms.Button();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.groupPanel_Cloud = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.button_EditorAngle = new System.Windows.Forms.Button();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.comboBox_Action = new System.Windows.Forms.ComboBox();
            this.button_Erase = new System.Windows.Forms.Button();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.textBox_TexBlendRatio = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.button_MoveUp = new System.Windows.Forms.Button();
            this.button_MoveDown = new System.Windows.Forms.Button();
            this.groupPanel1.SuspendLayout();
            this.groupPanel_Cloud.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.ForeColor = System.Drawing.Color.Silver;
            this.labelX1.Location = new System.Drawing.Point(18, 39);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(56, 23);
            this.labelX1.TabIndex = 3;
            this.labelX1.Text = "云贴图";
            // 
            // labelX2
            // 
            this.labelX2.ForeColor = System.Drawing.Color.Silver;
            this.labelX2.Location = new System.Drawing.Point(20, 113);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(56, 23);
            this.labelX2.TabIndex = 4;
            this.labelX2.Text = "alpha图";
            // 
            // labelX3
            // 
            this.labelX3.ForeColor = System.Drawing.Color.Silver;
            this.labelX3.Location = new System.Drawing.Point(20, 152);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(56, 23);
            this.labelX3.TabIndex = 5;
            this.labelX3.Text = "高度";
            // 
            // labelX4
            // 
            this.labelX4.ForeColor = System.Drawing.Color.Silver;
            this.labelX4.Location = new System.Drawing.Point(20, 193);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(56, 23);
            this.labelX4.TabIndex = 6;
            this.labelX4.Text = "速度";
            // 
            // labelX5
            // 
            this.labelX5.ForeColor = System.Drawing.Color.Silver;
            this.labelX5.Location = new System.Drawing.Point(20, 222);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(56, 23);
            this.labelX5.TabIndex = 7;
            this.labelX5.Text = "大小";
            // 
            // labelX6
            // 
            this.labelX6.ForeColor = System.Drawing.Color.Silver;
            this.labelX6.Location = new System.Drawing.Point(20, 251);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(56, 23);
            this.labelX6.TabIndex = 8;
            this.labelX6.Text = "贴图明度";
            // 
            // labelX7
            // 
            this.labelX7.ForeColor = System.Drawing.Color.Silver;
            this.labelX7.Location = new System.Drawing.Point(20, 280);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(54, 23);
            this.labelX7.TabIndex = 12;
            this.labelX7.Text = "重复";
            // 
            // labelX8
            // 
            this.labelX8.ForeColor = System.Drawing.Color.Silver;
            this.labelX8.Location = new System.Drawing.Point(20, 309);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(54, 23);
            this.labelX8.TabIndex = 17;
            this.labelX8.Text = "透明";
            // 
            // labelX9
            // 
            this.labelX9.ForeColor = System.Drawing.Color.Silver;
            this.labelX9.Location = new System.Drawing.Point(20, 338);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(56, 23);
            this.labelX9.TabIndex = 21;
            this.labelX9.Text = "alpharef";
            // 
            // labelX11
            // 
            this.labelX11.ForeColor = System.Drawing.Color.Silver;
            this.labelX11.Location = new System.Drawing.Point(233, 250);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(50, 23);
            this.labelX11.TabIndex = 25;
            this.labelX11.Text = "主色";
            // 
            // button_diffuseColor
            // 
            this.button_diffuseColor.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.button_diffuseColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_diffuseColor.Location = new System.Drawing.Point(304, 248);
            this.button_diffuseColor.Name = "button_diffuseColor";
            this.button_diffuseColor.Size = new System.Drawing.Size(75, 23);
            this.button_diffuseColor.TabIndex = 26;
            this.button_diffuseColor.UseVisualStyleBackColor = true;
            this.button_diffuseColor.Click += new System.EventHandler(this.button_diffuseColor_Click);
            // 
            // button_ambientColor
            // 
            this.button_ambientColor.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.button_ambientColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ambientColor.Location = new System.Drawing.Point(304, 277);
            this.button_ambientColor.Name = "button_ambientColor";
            this.button_ambientColor.Size = new System.Drawing.Size(75, 23);
            this.button_ambientColor.TabIndex = 27;
            this.button_ambientColor.UseVisualStyleBackColor = true;
            this.button_ambientColor.Click += new System.EventHandler(this.button_ambientColor_Click);
            // 
            // labelX12
            // 
            this.labelX12.ForeColor = System.Drawing.Color.Silver;
            this.labelX12.Location = new System.Drawing.Point(233, 280);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(50, 23);
            this.labelX12.TabIndex = 28;
            this.labelX12.Text = "副色";
            // 
            // checkBoxX_EnableControlColor
            // 
            this.checkBoxX_EnableControlColor.Location = new System.Drawing.Point(233, 307);
            this.checkBoxX_EnableControlColor.Name = "checkBoxX_EnableControlColor";
            this.checkBoxX_EnableControlColor.Size = new System.Drawing.Size(75, 23);
            this.checkBoxX_EnableControlColor.TabIndex = 31;
            this.checkBoxX_EnableControlColor.Text = "允许颜色控制";
            this.checkBoxX_EnableControlColor.TextColor = System.Drawing.Color.Silver;
            this.checkBoxX_EnableControlColor.CheckedChanged += new System.EventHandler(this.checkBoxX_EnableControlColor_CheckedChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.button_MoveDown);
            this.groupPanel1.Controls.Add(this.button_MoveUp);
            this.groupPanel1.Controls.Add(this.listBox_Cloud);
            this.groupPanel1.Controls.Add(this.button_deleteCloud);
            this.groupPanel1.Controls.Add(this.button_CreateCloud);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(134, 444);
            this.groupPanel1.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.TabIndex = 32;
            // 
            // listBox_Cloud
            // 
            this.listBox_Cloud.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.listBox_Cloud.DisplayMember = "Text";
            this.listBox_Cloud.ForeColor = System.Drawing.Color.Silver;
            this.listBox_Cloud.FormattingEnabled = true;
            this.listBox_Cloud.ItemHeight = 12;
            this.listBox_Cloud.Location = new System.Drawing.Point(4, 4);
            this.listBox_Cloud.Name = "listBox_Cloud";
            this.listBox_Cloud.Size = new System.Drawing.Size(120, 220);
            this.listBox_Cloud.TabIndex = 47;
            this.listBox_Cloud.SelectedIndexChanged += new System.EventHandler(this.listBox_Cloud_SelectedIndexChanged);
            // 
            // button_deleteCloud
            // 
            this.button_deleteCloud.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_deleteCloud.BackgroundImage = (System.Drawing.Image)resources.GetObject("button_deleteCloud.BackgroundImage");
            this.button_deleteCloud.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_deleteCloud.FlatAppearance.BorderSize = 0;
            this.button_deleteCloud.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_deleteCloud.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_deleteCloud.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_deleteCloud.ForeColor = System.Drawing.Color.Silver;
            this.button_deleteCloud.Location = new System.Drawing.Point(11, 278);
            this.button_deleteCloud.Name = "button_deleteCloud";
            this.button_deleteCloud.Size = new System.Drawing.Size(110, 22);
            this.button_deleteCloud.TabIndex = 46;
            this.button_deleteCloud.Text = "删除";
            this.button_deleteCloud.UseVisualStyleBackColor = false;
            this.button_deleteCloud.Click += new System.EventHandler(this.button_deleteCloud_Click);
            // 
            // button_CreateCloud
            // 
            this.button_CreateCloud.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_CreateCloud.BackgroundImage = (System.Drawing.Image)resources.GetObject("button_CreateCloud.BackgroundImage");
            this.button_CreateCloud.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_CreateCloud.FlatAppearance.BorderSize = 0;
            this.button_CreateCloud.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_CreateCloud.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_CreateCloud.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_CreateCloud.ForeColor = System.Drawing.Color.Silver;
            this.button_CreateCloud.Location = new System.Drawing.Point(11, 245);
            this.button_CreateCloud.Name = "button_CreateCloud";
            this.button_CreateCloud.Size = new System.Drawing.Size(110, 22);
            this.button_CreateCloud.TabIndex = 45;
            this.button_CreateCloud.Text = "创建";
            this.button_CreateCloud.UseVisualStyleBackColor = false;
            this.button_CreateCloud.Click += new System.EventHandler(this.button_CreateCloud_Click);
            // 
            // button_ColorMapPath
            // 
            this.button_ColorMapPath.BackgroundImage = (System.Drawing.Image)resources.GetObject("button_ColorMapPath.BackgroundImage");
            this.button_ColorMapPath.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_ColorMapPath.FlatAppearance.BorderSize = 0;
            this.button_ColorMapPath.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_ColorMapPath.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_ColorMapPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ColorMapPath.Location = new System.Drawing.Point(392, 38);
            this.button_ColorMapPath.Name = "button_ColorMapPath";
            this.button_ColorMapPath.Size = new System.Drawing.Size(24, 24);
            this.button_ColorMapPath.TabIndex = 33;
            this.button_ColorMapPath.UseVisualStyleBackColor = true;
            this.button_ColorMapPath.Click += new System.EventHandler(this.button_ColorMapPath_Click);
            // 
            // button_MaskMapPath
            // 
            this.button_MaskMapPath.BackgroundImage = (System.Drawing.Image)resources.GetObject("button_MaskMapPath.BackgroundImage");
            this.button_MaskMapPath.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_MaskMapPath.FlatAppearance.BorderSize = 0;
            this.button_MaskMapPath.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_MaskMapPath.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_MaskMapPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_MaskMapPath.Location = new System.Drawing.Point(396, 112);
            this.button_MaskMapPath.Name = "button_MaskMapPath";
            this.button_MaskMapPath.Size = new System.Drawing.Size(24, 24);
            this.button_MaskMapPath.TabIndex = 34;
            this.button_MaskMapPath.UseVisualStyleBackColor = true;
            this.button_MaskMapPath.Click += new System.EventHandler(this.button_MaskMapPath_Click);
            // 
            // textBox_ColorMapPath
            // 
            this.textBox_ColorMapPath.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_ColorMapPath.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_ColorMapPath.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_ColorMapPath.Border.BorderBottomColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_ColorMapPath.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_ColorMapPath.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_ColorMapPath.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_ColorMapPath.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_ColorMapPath.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_ColorMapPath.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_ColorMapPath.Border.Class = "TextBoxBorder";
            this.textBox_ColorMapPath.ForeColor = System.Drawing.Color.Silver;
            this.textBox_ColorMapPath.Location = new System.Drawing.Point(105, 40);
            this.textBox_ColorMapPath.Name = "textBox_ColorMapPath";
            this.textBox_ColorMapPath.ReadOnly = true;
            this.textBox_ColorMapPath.Size = new System.Drawing.Size(282, 21);
            this.textBox_ColorMapPath.TabIndex = 35;
            // 
            // textBox_MaskMapPath
            // 
            this.textBox_MaskMapPath.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_MaskMapPath.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_MaskMapPath.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_MaskMapPath.Border.BorderBottomColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_MaskMapPath.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_MaskMapPath.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_MaskMapPath.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_MaskMapPath.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_MaskMapPath.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_MaskMapPath.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_MaskMapPath.Border.Class = "TextBoxBorder";
            this.textBox_MaskMapPath.ForeColor = System.Drawing.Color.Silver;
            this.textBox_MaskMapPath.Location = new System.Drawing.Point(105, 115);
            this.textBox_MaskMapPath.Name = "textBox_MaskMapPath";
            this.textBox_MaskMapPath.ReadOnly = true;
            this.textBox_MaskMapPath.Size = new System.Drawing.Size(280, 21);
            this.textBox_MaskMapPath.TabIndex = 36;
            // 
            // textBox_Height
            // 
            this.textBox_Height.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Height.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Height.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Height.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Height.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_Height.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Height.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_Height.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Height.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_Height.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Height.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_Height.Border.Class = "TextBoxBorder";
            this.textBox_Height.ForeColor = System.Drawing.Color.Silver;
            this.textBox_Height.Location = new System.Drawing.Point(105, 152);
            this.textBox_Height.Name = "textBox_Height";
            this.textBox_Height.Size = new System.Drawing.Size(85, 21);
            this.textBox_Height.TabIndex = 37;
            this.textBox_Height.TextChanged += new System.EventHandler(this.textBox_Height_TextChanged);
            // 
            // textBox_Speed
            // 
            this.textBox_Speed.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Speed.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Speed.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Speed.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Speed.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_Speed.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Speed.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_Speed.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Speed.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_Speed.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Speed.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_Speed.Border.Class = "TextBoxBorder";
            this.textBox_Speed.ForeColor = System.Drawing.Color.Silver;
            this.textBox_Speed.Location = new System.Drawing.Point(105, 191);
            this.textBox_Speed.Name = "textBox_Speed";
            this.textBox_Speed.Size = new System.Drawing.Size(85, 21);
            this.textBox_Speed.TabIndex = 38;
            this.textBox_Speed.TextChanged += new System.EventHandler(this.textBox_Speed_TextChanged);
            // 
            // textBox_Size
            // 
            this.textBox_Size.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Size.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Size.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Size.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Size.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_Size.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Size.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_Size.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Size.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_Size.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Size.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_Size.Border.Class = "TextBoxBorder";
            this.textBox_Size.ForeColor = System.Drawing.Color.Silver;
            this.textBox_Size.Location = new System.Drawing.Point(105, 222);
            this.textBox_Size.Name = "textBox_Size";
            this.textBox_Size.Size = new System.Drawing.Size(85, 21);
            this.textBox_Size.TabIndex = 39;
            this.textBox_Size.TextChanged += new System.EventHandler(this.textBox_Size_TextChanged);
            // 
            // textBox_TexFector
            // 
            this.textBox_TexFector.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_TexFector.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_TexFector.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_TexFector.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_TexFector.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_TexFector.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_TexFector.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_TexFector.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_TexFector.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_TexFector.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_TexFector.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_TexFector.Border.Class = "TextBoxBorder";
            this.textBox_TexFector.ForeColor = System.Drawing.Color.Silver;
            this.textBox_TexFector.Location = new System.Drawing.Point(105, 251);
            this.textBox_TexFector.Name = "textBox_TexFector";
            this.textBox_TexFector.Size = new System.Drawing.Size(85, 21);
            this.textBox_TexFector.TabIndex = 40;
            this.textBox_TexFector.TextChanged += new System.EventHandler(this.textBox_TexFector_TextChanged);
            // 
            // textBox_UVRepeat
            // 
            this.textBox_UVRepeat.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_UVRepeat.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_UVRepeat.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_UVRepeat.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_UVRepeat.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_UVRepeat.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_UVRepeat.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_UVRepeat.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_UVRepeat.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_UVRepeat.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_UVRepeat.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_UVRepeat.Border.Class = "TextBoxBorder";
            this.textBox_UVRepeat.ForeColor = System.Drawing.Color.Silver;
            this.textBox_UVRepeat.Location = new System.Drawing.Point(105, 280);
            this.textBox_UVRepeat.Name = "textBox_UVRepeat";
            this.textBox_UVRepeat.Size = new System.Drawing.Size(85, 21);
            this.textBox_UVRepeat.TabIndex = 41;
            this.textBox_UVRepeat.TextChanged += new System.EventHandler(this.textBox_UVRepeat_TextChanged);
            // 
            // textBox_Visibility
            // 
            this.textBox_Visibility.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Visibility.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Visibility.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_Visibility.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Visibility.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_Visibility.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Visibility.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_Visibility.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Visibility.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_Visibility.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_Visibility.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_Visibility.Border.Class = "TextBoxBorder";
            this.textBox_Visibility.ForeColor = System.Drawing.Color.Silver;
            this.textBox_Visibility.Location = new System.Drawing.Point(105, 309);
            this.textBox_Visibility.Name = "textBox_Visibility";
            this.textBox_Visibility.Size = new System.Drawing.Size(85, 21);
            this.textBox_Visibility.TabIndex = 42;
            this.textBox_Visibility.TextChanged += new System.EventHandler(this.textBox_Visibility_TextChanged);
            // 
            // textBox_AlphaRef
            // 
            this.textBox_AlphaRef.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_AlphaRef.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_AlphaRef.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_AlphaRef.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_AlphaRef.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_AlphaRef.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_AlphaRef.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_AlphaRef.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_AlphaRef.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_AlphaRef.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_AlphaRef.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_AlphaRef.Border.Class = "TextBoxBorder";
            this.textBox_AlphaRef.ForeColor = System.Drawing.Color.Silver;
            this.textBox_AlphaRef.Location = new System.Drawing.Point(105, 340);
            this.textBox_AlphaRef.Name = "textBox_AlphaRef";
            this.textBox_AlphaRef.Size = new System.Drawing.Size(85, 21);
            this.textBox_AlphaRef.TabIndex = 43;
            this.textBox_AlphaRef.TextChanged += new System.EventHandler(this.textBox_AlphaRef_TextChanged);
            // 
            // textBox_ColorMapPath2
            // 
            this.textBox_ColorMapPath2.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_ColorMapPath2.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_ColorMapPath2.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_ColorMapPath2.Border.BorderBottomColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_ColorMapPath2.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_ColorMapPath2.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_ColorMapPath2.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_ColorMapPath2.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_ColorMapPath2.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_ColorMapPath2.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_ColorMapPath2.Border.Class = "TextBoxBorder";
            this.textBox_ColorMapPath2.ForeColor = System.Drawing.Color.Silver;
            this.textBox_ColorMapPath2.Location = new System.Drawing.Point(105, 77);
            this.textBox_ColorMapPath2.Name = "textBox_ColorMapPath2";
            this.textBox_ColorMapPath2.ReadOnly = true;
            this.textBox_ColorMapPath2.Size = new System.Drawing.Size(282, 21);
            this.textBox_ColorMapPath2.TabIndex = 47;
            // 
            // button_ColorMapPath2
            // 
            this.button_ColorMapPath2.BackgroundImage = (System.Drawing.Image)resources.GetObject("button_ColorMapPath2.BackgroundImage");
            this.button_ColorMapPath2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_ColorMapPath2.FlatAppearance.BorderSize = 0;
            this.button_ColorMapPath2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_ColorMapPath2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_ColorMapPath2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_ColorMapPath2.Location = new System.Drawing.Point(394, 75);
            this.button_ColorMapPath2.Name = "button_ColorMapPath2";
            this.button_ColorMapPath2.Size = new System.Drawing.Size(24, 24);
            this.button_ColorMapPath2.TabIndex = 46;
            this.button_ColorMapPath2.UseVisualStyleBackColor = true;
            this.button_ColorMapPath2.Click += new System.EventHandler(this.button_ColorMapPath2_Click);
            // 
            // labelX10
            // 
            this.labelX10.ForeColor = System.Drawing.Color.Silver;
            this.labelX10.Location = new System.Drawing.Point(18, 75);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(85, 23);
            this.labelX10.TabIndex = 45;
            this.labelX10.Text = "云贴图(混合 )";
            // 
            // groupPanel_Cloud
            // 
            this.groupPanel_Cloud.AutoScroll = true;
            this.groupPanel_Cloud.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel_Cloud.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_Cloud.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_Cloud.Controls.Add(this.button_EditorAngle);
            this.groupPanel_Cloud.Controls.Add(this.labelX14);
            this.groupPanel_Cloud.Controls.Add(this.comboBox_Action);
            this.groupPanel_Cloud.Controls.Add(this.button_Erase);
            this.groupPanel_Cloud.Controls.Add(this.labelX13);
            this.groupPanel_Cloud.Controls.Add(this.textBox_TexBlendRatio);
            this.groupPanel_Cloud.Controls.Add(this.labelX1);
            this.groupPanel_Cloud.Controls.Add(this.labelX4);
            this.groupPanel_Cloud.Controls.Add(this.button_ColorMapPath);
            this.groupPanel_Cloud.Controls.Add(this.textBox_ColorMapPath2);
            this.groupPanel_Cloud.Controls.Add(this.checkBoxX_EnableControlColor);
            this.groupPanel_Cloud.Controls.Add(this.labelX2);
            this.groupPanel_Cloud.Controls.Add(this.button_MaskMapPath);
            this.groupPanel_Cloud.Controls.Add(this.button_ColorMapPath2);
            this.groupPanel_Cloud.Controls.Add(this.labelX3);
            this.groupPanel_Cloud.Controls.Add(this.textBox_ColorMapPath);
            this.groupPanel_Cloud.Controls.Add(this.labelX10);
            this.groupPanel_Cloud.Controls.Add(this.labelX12);
            this.groupPanel_Cloud.Controls.Add(this.textBox_MaskMapPath);
            this.groupPanel_Cloud.Controls.Add(this.labelX5);
            this.groupPanel_Cloud.Controls.Add(this.button_ambientColor);
            this.groupPanel_Cloud.Controls.Add(this.textBox_AlphaRef);
            this.groupPanel_Cloud.Controls.Add(this.textBox_Height);
            this.groupPanel_Cloud.Controls.Add(this.labelX6);
            this.groupPanel_Cloud.Controls.Add(this.button_diffuseColor);
            this.groupPanel_Cloud.Controls.Add(this.textBox_Visibility);
            this.groupPanel_Cloud.Controls.Add(this.textBox_Speed);
            this.groupPanel_Cloud.Controls.Add(this.labelX7);
            this.groupPanel_Cloud.Controls.Add(this.labelX11);
            this.groupPanel_Cloud.Controls.Add(this.textBox_UVRepeat);
            this.groupPanel_Cloud.Controls.Add(this.textBox_Size);
            this.groupPanel_Cloud.Controls.Add(this.labelX8);
            this.groupPanel_Cloud.Controls.Add(this.labelX9);
            this.groupPanel_Cloud.Controls.Add(this.textBox_TexFector);
            this.groupPanel_Cloud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel_Cloud.Location = new System.Drawing.Point(134, 0);
            this.groupPanel_Cloud.Name = "groupPanel_Cloud";
            this.groupPanel_Cloud.Size = new System.Drawing.Size(621, 444);
            this.groupPanel_Cloud.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel_Cloud.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel_Cloud.Style.BackColorGradientAngle = 90;
            this.groupPanel_Cloud.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_Cloud.Style.BorderBottomWidth = 1;
            this.groupPanel_Cloud.Style.BorderColor = System.Drawing.Color.FromArgb(22, 22, 22);
            this.groupPanel_Cloud.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_Cloud.Style.BorderLeftWidth = 1;
            this.groupPanel_Cloud.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_Cloud.Style.BorderRightWidth = 1;
            this.groupPanel_Cloud.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_Cloud.Style.BorderTopWidth = 1;
            this.groupPanel_Cloud.Style.CornerDiameter = 4;
            this.groupPanel_Cloud.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_Cloud.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_Cloud.Style.TextColor = System.Drawing.Color.Silver;
            this.groupPanel_Cloud.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_Cloud.TabIndex = 49;
            this.groupPanel_Cloud.Text = "云";
            // 
            // button_EditorAngle
            // 
            this.button_EditorAngle.Location = new System.Drawing.Point(233, 337);
            this.button_EditorAngle.Name = "button_EditorAngle";
            this.button_EditorAngle.Size = new System.Drawing.Size(75, 23);
            this.button_EditorAngle.TabIndex = 54;
            this.button_EditorAngle.Text = "向量编辑";
            this.button_EditorAngle.UseVisualStyleBackColor = true;
            this.button_EditorAngle.Click += new System.EventHandler(this.button_EditorAngle_Click);
            // 
            // labelX14
            // 
            this.labelX14.ForeColor = System.Drawing.Color.Silver;
            this.labelX14.Location = new System.Drawing.Point(18, 3);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(56, 23);
            this.labelX14.TabIndex = 53;
            this.labelX14.Text = "Actions";
            // 
            // comboBox_Action
            // 
            this.comboBox_Action.DisplayMember = "Text";
            this.comboBox_Action.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Action.FormattingEnabled = true;
            this.comboBox_Action.Location = new System.Drawing.Point(105, 3);
            this.comboBox_Action.Name = "comboBox_Action";
            this.comboBox_Action.Size = new System.Drawing.Size(189, 20);
            this.comboBox_Action.TabIndex = 52;
            this.comboBox_Action.SelectedIndexChanged += new System.EventHandler(this.comboBox_Action_SelectedIndexChanged);
            // 
            // button_Erase
            // 
            this.button_Erase.BackgroundImage = (System.Drawing.Image)resources.GetObject("button_Erase.BackgroundImage");
            this.button_Erase.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_Erase.FlatAppearance.BorderSize = 0;
            this.button_Erase.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_Erase.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_Erase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Erase.Location = new System.Drawing.Point(433, 75);
            this.button_Erase.Name = "button_Erase";
            this.button_Erase.Size = new System.Drawing.Size(24, 24);
            this.button_Erase.TabIndex = 51;
            this.button_Erase.UseVisualStyleBackColor = true;
            this.button_Erase.Click += new System.EventHandler(this.button_Erase_Click);
            // 
            // labelX13
            // 
            this.labelX13.ForeColor = System.Drawing.Color.Silver;
            this.labelX13.Location = new System.Drawing.Point(209, 152);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(85, 23);
            this.labelX13.TabIndex = 48;
            this.labelX13.Text = "贴图融合比例";
            // 
            // textBox_TexBlendRatio
            // 
            this.textBox_TexBlendRatio.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_TexBlendRatio.Border.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_TexBlendRatio.Border.BackColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            this.textBox_TexBlendRatio.Border.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_TexBlendRatio.Border.BorderColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_TexBlendRatio.Border.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_TexBlendRatio.Border.BorderLeftColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_TexBlendRatio.Border.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_TexBlendRatio.Border.BorderRightColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.textBox_TexBlendRatio.Border.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
            this.textBox_TexBlendRatio.Border.BorderTopColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.textBox_TexBlendRatio.Border.Class = "TextBoxBorder";
            this.textBox_TexBlendRatio.ForeColor = System.Drawing.Color.Silver;
            this.textBox_TexBlendRatio.Location = new System.Drawing.Point(296, 151);
            this.textBox_TexBlendRatio.Name = "textBox_TexBlendRatio";
            this.textBox_TexBlendRatio.Size = new System.Drawing.Size(85, 21);
            this.textBox_TexBlendRatio.TabIndex = 49;
            this.textBox_TexBlendRatio.TextChanged += new System.EventHandler(this.textBox_TexBlendRatio_TextChanged);
            // 
            // button_MoveUp
            // 
            this.button_MoveUp.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_MoveUp.BackgroundImage = (System.Drawing.Image)resources.GetObject("button_MoveUp.BackgroundImage");
            this.button_MoveUp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_MoveUp.FlatAppearance.BorderSize = 0;
            this.button_MoveUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_MoveUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_MoveUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_MoveUp.ForeColor = System.Drawing.Color.Silver;
            this.button_MoveUp.Location = new System.Drawing.Point(11, 306);
            this.button_MoveUp.Name = "button_MoveUp";
            this.button_MoveUp.Size = new System.Drawing.Size(110, 22);
            this.button_MoveUp.TabIndex = 48;
            this.button_MoveUp.Text = "上移";
            this.button_MoveUp.UseVisualStyleBackColor = false;
            this.button_MoveUp.Click += new System.EventHandler(this.button_MoveUp_Click);
            // 
            // button_MoveDown
            // 
            this.button_MoveDown.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_MoveDown.BackgroundImage = (System.Drawing.Image)resources.GetObject("button_MoveDown.BackgroundImage");
            this.button_MoveDown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.button_MoveDown.FlatAppearance.BorderSize = 0;
            this.button_MoveDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.button_MoveDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(107, 107, 107);
            this.button_MoveDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_MoveDown.ForeColor = System.Drawing.Color.Silver;
            this.button_MoveDown.Location = new System.Drawing.Point(11, 334);
            this.button_MoveDown.Name = "button_MoveDown";
            this.button_MoveDown.Size = new System.Drawing.Size(110, 22);
            this.button_MoveDown.TabIndex = 50;
            this.button_MoveDown.Text = "下移";
            this.button_MoveDown.UseVisualStyleBackColor = false;
            this.button_MoveDown.Click += new System.EventHandler(this.button_MoveDown_Click);
            // 
            // KEnvironmentCloud
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(755, 444);
            this.Controls.Add(this.groupPanel_Cloud);
            this.Controls.Add(this.groupPanel1);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Silver;
            this.Name = "KEnvironmentCloud";
            this.Text = "云";
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel_Cloud.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
