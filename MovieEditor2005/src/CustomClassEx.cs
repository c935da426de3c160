/*
 * Turns a data-layer object (KBaseClass) into rows a PropertyGrid can show, and sends edits made
 * to those rows back into the plot data. Attch clears the collection, fetches the property
 * template for the object's instance type and template ID, and passes each template row to
 * AddProperty. AddProperty converts the stored value into a display form, such as split vector
 * parts, enum values, element names, colours or looked-up names, and adds it as a CustomProperty.
 * GetProperties, the ICustomTypeDescriptor entry point, wraps the visible rows in
 * CustomPropertyDescriptor objects and flattens some nested CustomClassEx values into the parent's
 * list. The handlers in AllEvents run on edits: custom editors pick new values through dialogs,
 * and the before-change handler converts display values back into storage form for
 * PlotDataManager, so Attch must run before any edit.
 */
#region using
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using MovieEditor2005.DataLayer;
using MovieEditor2005.Property;
using MovieEditor2005.TimeLine;
#endregion

namespace MovieEditor2005
{
    /// <summary>
    /// Extends CustomClass, whose CustomProperty rows are read here through Count, the indexer,
    /// Add, Clear and List. It also supplies GetProperties for ICustomTypeDescriptor. The
    /// constructor passes the AllEvents table to SetEvents, so every instance has its handlers
    /// registered before Attch or Parse fills it.
    /// </summary>
    public class CustomClassEx : CustomClass, ICustomTypeDescriptor
    {
        #region 实现//////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 上层自定义元素
        /// </summary>
        private CustomClassEx m_parent = null;
        /// <summary>
        /// 事件
        /// </summary>
        private Hashtable m_events = null; 
        /// <summary>
        /// 所有属性值的BaseClass
        /// </summary>
        private KBaseClass m_Base;
        /// <summary>
        /// 取得相应的Base数据
        /// </summary>
        public KBaseClass BaseClass
        {
            // Returns the object given to Attch, or null on an instance that was never attached,
            // such as one built by Parse. The change handlers index this object by property type,
            // so they need an attached instance.
            get
            {
                return m_Base;
            }
        }

        #endregion

        //////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomClassEx()
            : base()
        {
            //设置事件
            SetEvents(AllEvents);
        }
        //////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 上层
        /// </summary>
        public CustomClassEx Parent
        {
            // Parent is the CustomClassEx that holds this one as a property value.
            // AddCustomProperty sets it when a nested CustomClassEx is added, and it stays null
            // for a top-level instance.
            get
            {
                return m_parent;
            }
            set
            {
                m_parent = value;
            }
        }
        #region 构建///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 构建内部属性
        /// </summary>
        public void Attch(KBaseClass baseClass)
        {
            // Clearing first makes Attch replace rows rather than append them, so attaching to
            // another object leaves only that object's rows.
            this.Clear();
            // The base is stored before the template lookup, so even when no template exists the
            // instance is attached and the change handlers can reach the object.
            m_Base = baseClass;
            // The template is a DataTable that describes one property per row. It is selected by
            // both the instance type and the template ID, so two objects of the same type can show
            // different property sets.
            DataTable template = PropertyTemplate.Instance.GetTemplate(m_Base.InstanceType, m_Base.PropertyTemplateID);
            // With no template the collection stays empty and the grid shows no rows.
            if (template == null)
                return;

            // Rows are added in template order, which fixes the order of the collection.
            // AddProperty catches its own errors, so one bad row does not stop the rows after it.
            foreach (DataRow row in template.Rows)
            {
                AddProperty(row);
            }
        }

        /// <summary>
        /// 设置内部值
        /// </summary>
        /// <param name="curRow"></param>
        protected void AddProperty(DataRow curRow)
        {
            // Each template row must supply the columns id, EnumPropertyType, name, readonly,
            // visible, enumValueType and category. A missing column or a value that fails to parse
            // throws, and the catch below reports it, so this row is not added.
            try
            {
                //structure
                string sID = curRow["id"].ToString().Trim();
                // Enum.Parse accepts either the member name or its numeric text, so the
                // EnumPropertyType column may hold either form. The result is kept as an int
                // because AddCustomProperty takes the type as a number.
                int nType = (int)Enum.Parse(typeof(EnumPropertyType), curRow["EnumPropertyType"].ToString().Trim());
                string sName = curRow["name"].ToString().Trim();
                // Flags are stored as integers and any nonzero value counts as true, so "1" makes
                // the row read-only and "0" leaves it editable. Non-numeric text throws.
                bool bReadOnly = Int32.Parse(curRow["readonly"].ToString().Trim()) != 0;
                bool bVisible = Int32.Parse(curRow["visible"].ToString().Trim()) != 0;
                enumValueType vtType = (enumValueType)Enum.Parse(typeof(enumValueType), curRow["enumValueType"].ToString().Trim());
                string strCategory = curRow["category"].ToString().Trim();
                // The id column must be integer text; otherwise int.Parse throws here and the row
                // goes to the catch block.
                int nCategory = int.Parse(sID);
                KValue currentValue = new KValue();
                // The value is read from the attached object by property type. currentValue keeps
                // this raw storage form, and the switch below decides how it is presented.
                currentValue.Value = m_Base[(EnumPropertyType)nType];
                currentValue.Type = (EnumPropertyType)nType;
                //////////////////////////////////////////////////////////////////////////
                //根据不同类型分析 不同数据结构 TRS组数据
                switch ((EnumPropertyType)nType)
                { 
                    // A transform is split into nine float rows. For i from 0 to 8 the key cycles
                    // X, Y, Z and the category changes every three entries, so i = 4 becomes row
                    // "Y" in the second group with ID "4". BeforePropertyChangedEvent parses that
                    // ID back into the index it gives Helper.SetTRSValue.
                    case EnumPropertyType.EPT_Object_Trans:
                    case EnumPropertyType.EPT_Object_InitTrans:
                        {
                            object obj = null;

                            // keys and categorys must each hold nine entries to match the loop
                            // bound and the nine indices passed to Helper.GetTRSValue.
                            string[] keys = new string[] { "X", "Y", "Z", "X", "Y", "Z", "X", "Y", "Z" };
                            string[] categorys = new string[] { "位置","位置","位置","缩放","缩放","缩放","旋转","旋转","旋转" };
                            for(int i = 0;i < 9;i++)
                            {
                                obj = Helper.GetTRSValue((KTRSValue)currentValue.Value, i);
                                // The row ID is the index text, not the template id, so all nine
                                // rows share nType and are told apart by ID. The template name
                                // column is not used for these rows.
                                AddCustomProperty(i.ToString(), nType,keys[i] , obj, bReadOnly, bVisible, vtType,categorys[i]);
                            }
                            break;
                        }
                    // The camera target position becomes three float rows with IDs "0", "1" and
                    // "2" for X, Y and Z. The before-change handler maps each one back onto the
                    // matching coordinate.
                    case EnumPropertyType.EPT_Object_CameraTarget_InitTrans:
                        {
                            string[] keys = new string[] {"X","Y","Z"};
                            string[] categorys = new string[]{"视点位置","视点位置","视点位置"};
                            Positon3D pos = (Positon3D)currentValue.Value;
                            float[] objs = { pos.X, pos.Y, pos.Z };


                            for (int i = 0; i < 3; i++)
                            {
                                AddCustomProperty(i.ToString(), nType, keys[i], objs[i], bReadOnly, bVisible, vtType,categorys[i]);
                            }
                        }
                        break;
                    // Enum-valued properties are stored as int and cast to their enum here, so the
                    // grid offers a named choice. The before-change handler casts the chosen enum
                    // back to int before storing it.
                    case EnumPropertyType.EPT_Action_FollowType:
                        {
                            enumTrackFollowType type = (enumTrackFollowType)(int)currentValue.Value;
                            AddCustomProperty(sID, nType, sName, type, bReadOnly, bVisible, vtType,strCategory);
                            break;
                        }
                    case EnumPropertyType.EPT_Action_Track_Usage:
                        {
                            EnumTrackUsage usage = (EnumTrackUsage)(int)currentValue.Value;
                            AddCustomProperty(sID, nType, sName, usage, bReadOnly, bVisible, vtType,strCategory);
                            break;
                        }
                    // ID-valued properties are stored as int and reinterpreted as uint to look up
                    // the element. The row shows the element's MovieObject.Text, or the
                    // placeholder when no element has that ID. The ID itself changes only through
                    // the custom editor.
                    case EnumPropertyType.EPT_Action_Track_DataTrackID:
                        {
                            string strName = "No Track";
                            uint id = (uint)(int)currentValue.Value;
                            KElement ele = PlotDataManager.Instance.PlotData.GetElement(id);
                            if (ele != null)
                                strName = ele.MovieObject.Text;
                            AddCustomProperty(sID, nType, sName, strName, bReadOnly, bVisible, vtType,strCategory);
                        }
                        break;
                    // This uses the same lookup as the track case, with a placeholder saying that
                    // no camera is active.
                    case EnumPropertyType.EPT_Action_ActiveCameraElementID:
                        {
                            string strName = "No Active Camera";
                            uint id = (uint)(int)currentValue.Value;
                            KElement ele = PlotDataManager.Instance.PlotData.GetElement(id);
                            if (ele != null)
                                strName = ele.MovieObject.Text;
                            AddCustomProperty(sID, nType, sName, strName, bReadOnly, bVisible, vtType,strCategory);
                        }
                        break;
                    // Look-at targets and bind sources share one display: the referenced element's
                    // text, or a placeholder when the ID finds no element.
                    case EnumPropertyType.EPT_Action_LookAt_Object:
                    case EnumPropertyType.EPT_Action_Bind_SourceElementID:
                        {
                            string strName = "No object";
                            uint id = (uint)(int)currentValue.Value;
                            KElement ele = PlotDataManager.Instance.PlotData.GetElement(id);
                            if (ele != null)
                                strName = ele.MovieObject.Text;
                            AddCustomProperty(sID, nType, sName, strName, bReadOnly, bVisible, vtType,strCategory);
                        }
                        break;
                    // Subtitle types are shown as text. Content and NPC-name types get their own
                    // labels, and any other value keeps the "Error" text.
                    case EnumPropertyType.EPT_Action_SubTitles_Type:
                        {
                            EnumSubTitlesType enumType = (EnumSubTitlesType)currentValue.Value;
                            string strText = "Error";
                            if (enumType == EnumSubTitlesType.ESTT_Content)
                                strText = "对白";
                            if(enumType == EnumSubTitlesType.ESTT_NPCName)
                                strText = "人名";
                            AddCustomProperty(sID, nType, sName, strText, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    // The bind camera type is shown as its enum, and the before-change handler
                    // turns the choice back into int.
                    case EnumPropertyType.EPT_Action_Bind_CameraType:
                        EnumBindCameraType BindCameraType = (EnumBindCameraType)(int)currentValue.Value;
                        AddCustomProperty(sID, nType, sName, BindCameraType, bReadOnly, bVisible, vtType, strCategory);
                        break;

                    // The animation ID stays stored as an int while the row shows the name
                    // EditorConfig gives for it. A new ID is picked through the player animation
                    // dialog in OnCustomEditorEditValueEvent.
                    case EnumPropertyType.EPT_Action_Animation_AniID:
                        {
                            int nAnimationID = (int)currentValue.Value;
                            string sName2 = EditorConfig.Instance.GetAnimationName(nAnimationID);
                            AddCustomProperty(sID, nType, sName, sName2, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    // Face motion rows follow the same pattern. The shown name comes from the face
                    // animation type list, and a new value is chosen through the face animation
                    // dialog.
                    case EnumPropertyType.EPT_Action_FaceMotionType:
                        {
                            int nAnimationID = (int)currentValue.Value;
                            string sName2 = EditorConfig.Instance.GetFaceAniType(nAnimationID);
                            AddCustomProperty(sID, nType, sName, sName2, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    // Split type, play mode and ghost type are cast directly from the stored value
                    // to their enums. The before-change handler turns each choice back into int.
                    case EnumPropertyType.EPT_Action_Animation_SplitType:
                        {
                            ANI_SPLIT_TYPE nAnimationID = (ANI_SPLIT_TYPE)currentValue.Value;
                            AddCustomProperty(sID, nType, sName, nAnimationID, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    case EnumPropertyType.EPT_Action_Animation_PlayType:
                        {
                            ANIMATIONPLAYMODE playMode = (ANIMATIONPLAYMODE)currentValue.Value;
                            AddCustomProperty(sID, nType, sName, playMode, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    case EnumPropertyType.EPT_Action_Ghost_Type:
                        {
                            EnumGhostType enumType = (EnumGhostType)currentValue.Value;
                            
                            AddCustomProperty(sID, nType, sName, enumType, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;

                    // A script adds one row per parameter, keyed by the parameter name and grouped
                    // under the script's name. These rows follow the script's own parameter list,
                    // not the template. The before-change handler uses that key to set the
                    // parameter on a clone of the script.
                    case EnumPropertyType.EPT_Action_Script_Param:
                        {
                            //动态加入的属性
                            KScript scr = (KScript)currentValue.Value;
                            foreach (var v in scr.Params)
                            {
                                // Script parameter rows always use a text box and the script name
                                // as category, whatever the template row says.
                                AddCustomProperty(v.Key, nType, v.Key, v.Value, bReadOnly, bVisible, enumValueType.VT_TEXTBOX, scr.Name);
                            }
                        }
                        break;
                    // Subtitle geometry values are fetched through CommandHelper by the action's
                    // ID instead of from currentValue, so the row shows what CommandHelper reports
                    // for that action.
                    case EnumPropertyType.EPT_Action_SubTitles_X:
                        {
                            float fLocationX = (float)CommandHelper.GetActionProperty(m_Base.ID, EnumPropertyType.EPT_Action_SubTitles_X);
                            AddCustomProperty(sID, nType, sName, fLocationX, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    case EnumPropertyType.EPT_Action_SubTitles_Y:
                        {
                            float fLocationY = (float)CommandHelper.GetActionProperty(m_Base.ID, EnumPropertyType.EPT_Action_SubTitles_Y);
                            AddCustomProperty(sID, nType, sName, fLocationY, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    case EnumPropertyType.EPT_Action_SubTitles_Width:
                        {
                            float fWidth = (float)CommandHelper.GetActionProperty(m_Base.ID, EnumPropertyType.EPT_Action_SubTitles_Width);
                            AddCustomProperty(sID, nType, sName, fWidth, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    case EnumPropertyType.EPT_Action_SubTitles_Height:
                        {
                            float fHeight = (float)CommandHelper.GetActionProperty(m_Base.ID, EnumPropertyType.EPT_Action_SubTitles_Height);
                            AddCustomProperty(sID, nType, sName, fHeight, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    case EnumPropertyType.EPT_Action_SubTitles_Alpha:
                        {
                            float fAlpha = (float)CommandHelper.GetActionProperty(m_Base.ID, EnumPropertyType.EPT_Action_SubTitles_Alpha);
                            AddCustomProperty(sID, nType, sName, fAlpha, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    case EnumPropertyType.EPT_Action_SubTitles_Rotation:
                        {
                            float fRotation = (float)CommandHelper.GetActionProperty(m_Base.ID, EnumPropertyType.EPT_Action_SubTitles_Rotation);
                            AddCustomProperty(sID, nType, sName, fRotation, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    // Track-blur rows show the current post-render parameter rather than the
                    // stored timeline. Editing them sets that parameter directly in the
                    // before-change handler.
                    case EnumPropertyType.EPT_Action_TrackBlur_SampleDistTimeLine:
                        {
                            float fVal = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.TrackBlur_SampleDist).fValue;
                            AddCustomProperty(sID, nType, sName, fVal, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    case EnumPropertyType.EPT_Action_TrackBlur_SampleStrengthTimeLine:
                        {
                            float fVal = CommandHelper.GetPostRenderParam(EnumPostRenderParamType.TrackBlur_SampleStrength).fValue;
                            AddCustomProperty(sID, nType, sName, fVal, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    // Screen effect position also comes from CommandHelper for this action's ID.
                    case EnumPropertyType.EPT_Action_ScreenSFX_X:
                        {
                            float fVal = (float)CommandHelper.GetActionProperty(m_Base.ID, EnumPropertyType.EPT_Action_ScreenSFX_X);
                            AddCustomProperty(sID, nType, sName, fVal, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    case EnumPropertyType.EPT_Action_ScreenSFX_Y:
                        {
                            float fVal = (float)CommandHelper.GetActionProperty(m_Base.ID, EnumPropertyType.EPT_Action_ScreenSFX_Y);
                            AddCustomProperty(sID, nType, sName, fVal, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    // The colour is stored as a packed ARGB int, which Color.FromArgb unpacks, so
                    // 0xFF0000FF shows as opaque blue. The before-change handler packs it again
                    // with ToArgb.
                    case EnumPropertyType.EPT_Action_Transition_BlendColor:
                        {
                            int nBlendColor = (int)currentValue.Value;
                            Color color = Color.FromArgb(nBlendColor);
                            AddCustomProperty(sID, nType, sName, color, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    case EnumPropertyType.EPT_Action_TransitionType:
                        {
                            EnumTransitionType enumType = (EnumTransitionType)currentValue.Value;
                            AddCustomProperty(sID, nType, sName, enumType, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    // Bind types 0, 1 and 2 get fixed labels, and any other value shows as an
                    // empty string. The same 0/1/2 coding decides which dialog the bind-name
                    // editor opens.
                    case EnumPropertyType.EPT_Action_LookAt_BindType:
                        {
                            int nType2 = (int)currentValue.Value;
                            string strVal = "";
                            switch (nType2)
                            { 
                                case 0:
                                    strVal = "原点";
                                    break;
                                case 1:
                                    strVal = "骨骼";
                                    break;
                                case 2:
                                    strVal = "插槽";
                                    break;
                            }
                            AddCustomProperty(sID, nType, sName, strVal, bReadOnly, bVisible, vtType, strCategory);
                        }
                        break;
                    // Every type without a case above is shown exactly as stored.
                    default:
                        AddCustomProperty(sID, nType, sName, currentValue.Value, bReadOnly, bVisible, vtType, strCategory);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Each failing row is reported with the exception message and not added, and Attch
                // then moves on to the next row.
                string str = "CustomClassEx::AddProperty :" + ex.Message;
                MessageBox.Show(str);
            }
        }
        /// <summary>
        /// 添加custom控件
        /// </summary>
        /// <param name="ID">元素ID</param>
        /// <param name="sName">名称</param>
        /// <param name="value">值</param>
        /// <param name="bReadOnly">是否只读</param>
        /// <param name="bVisible">是否显示</param>
        /// <returns></returns>
        public CustomProperty AddCustomProperty(string ID,int nType, string sName, object value, bool bReadOnly, bool bVisible,enumValueType vtType,string strCategory)
        {
            //如果是结构类型，则添加上层与ID数据，便于直接调用Base数据
            if (value is CustomClassEx)
            {
                // A nested CustomClassEx is linked to this instance and given the row's ID before
                // the row is built, so the child can find its parent and its own ID.
                CustomClassEx child = (CustomClassEx)value;
                child.Parent = this;
                child.ID = ID;
            }

            // The row is created with this instance as its owner and is returned after being
            // added, so callers can adjust it further.
            CustomProperty cp = new CustomProperty(this, ID, nType, sName, value, bReadOnly, bVisible, vtType, strCategory);
            base.Add(cp);
            return cp;
        }
        //////////////////////////////////////////////////////////////////////////////////////
        #endregion

        #region TypeDescriptor////////////////////////////////////////////////////////////////
        /// <summary>
        /// 获得节点数量
        /// </summary>
        /// <returns></returns>
        public int GetRealPropertySize()
        {
            // Counts the slots GetProperties will fill in its array. Each visible row counts one,
            // except a flattened hideable nested CustomClassEx, which counts its own visible rows
            // instead; invisible rows count nothing.
            int nRetSize = 0;
            CustomProperty cp = null;
            for (int i = 0; i < this.Count; i++)
            {
                cp = this[i];
                // Invisible rows are skipped here, so they take no slot in the descriptor array.
                if (cp.Visible)
                {
                    if (cp.Value is CustomClassEx)
                    {
                        CustomClassEx ccc = (CustomClassEx)cp.Value;
                        if (cp.IsCanHideNode)
                        {
                            // Flattening needs the row to allow hiding, and either this collection
                            // holds only that row or the child holds only one row. For example, a
                            // hideable child with one visible row inside a three-row collection
                            // adds 1 through recursion, while a hideable child with four rows
                            // inside a three-row collection counts 1 as itself.
                            if (this.Count == 1 || ccc.Count == 1)
                            {
                                nRetSize += ccc.GetRealPropertySize();
                                continue;
                            }
                        }
                    }
                    // Any visible row not flattened above, including a hideable child that fails
                    // the test, counts as a single row.
                    nRetSize += 1;
                }

            }
            return nRetSize;
        }
        /// <summary>
        /// 转换为Attribute[]
        /// </summary>
        /// <param name="attrs"></param>
        /// <returns></returns>
        private Attribute[] ToAttribute(ArrayList attrs)
        {
            // ArrayList.ToArray with a type argument builds a typed Attribute array, and it throws
            // if any element is not an Attribute.
            return (Attribute[])attrs.ToArray(typeof(Attribute));
        }

        /// <summary>
        /// 获得属性集
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // cp and ccp are declared outside the loop so the catch block can name the row that
            // failed.
            CustomProperty cp = null;
            CustomProperty ccp = null;

            // The array is sized in advance from GetRealPropertySize, so the flattening test below
            // must match that method's test to fill every slot without running past the end.
            int size = GetRealPropertySize();
            PropertyDescriptor[] list = new PropertyDescriptor[size];
            int listIndex = 0;
            try
            {
                // Rows are walked in collection order, so the grid receives them in the order
                // Attch or Parse added them.
                for (int i = 0; i < this.Count; i++)
                {
                    cp = this[i];
                    if (cp.Visible)
                    {
                        if (cp.Value is CustomClassEx)
                        {
                            //////////////////////////////////////////////////////////////////////////
                            CustomClassEx child = (CustomClassEx)cp.Value;
                            if (cp.IsCanHideNode)
                            {
                                // When the hideable child is flattened, its visible rows go
                                // straight into this list in place of one expandable row, and the
                                // continue below skips the normal handling of the parent row.
                                if (this.Count == 1 || child.Count == 1)
                                {
                                    for (int j = 0; j < child.Count; j++)
                                    {
                                        ccp = child[j];
                                        if (ccp.Visible)
                                        {
                                            if (ccp.Value is CustomClassEx)
                                            {
                                                // Child rows that are themselves nested classes get
                                                // the extra CustomEditor attribute. The caller's
                                                // attributes are first copied into a new list, so
                                                // the incoming array is not changed.
                                                ArrayList acttrs2 = new ArrayList();
                                                acttrs2.AddRange(attributes);
                                                acttrs2.Add(new EditorAttribute(typeof(CustomEditor), typeof(System.Drawing.Design.UITypeEditor)));
                                                Attribute[] objAttrs2 = ToAttribute(acttrs2);

                                                // DefaultValue is filled only once, from the value
                                                // at the first call, so later calls keep the value
                                                // the row had when it was first listed.
                                                if (ccp.DefaultValue == null)
                                                {
                                                    ccp.DefaultValue = ccp.Value;
                                                }
                                                list[listIndex] = new CustomPropertyDescriptor(ref ccp, objAttrs2);
                                                //////////////////////////////////////////////////////////////////////////////////////
                                            }
                                            else
                                            {
                                                if (ccp.DefaultValue == null)
                                                {
                                                    ccp.DefaultValue = ccp.Value;
                                                }
                                                list[listIndex] = new CustomPropertyDescriptor(ref ccp, attributes);
                                            }
                                            listIndex++;
                                        }
                                    }
                                    continue;
                                }
                            }
                            //////////////////////////////////////////////////////////////////////////
                            ArrayList acttrs = new ArrayList();
                            // A nested class shown as a single row gets the TextEditor editor
                            // attribute added to a copy of the caller's attributes.
                            acttrs.AddRange(attributes);
                            acttrs.Add(new EditorAttribute(typeof(TextEditor), typeof(UITypeEditor)));

                            Attribute[] objAttrs = ToAttribute(acttrs);

                            if (cp.DefaultValue == null)
                            {
                                cp.DefaultValue = cp.Value;
                            }
                            list[listIndex] = new CustomPropertyDescriptor(ref cp, objAttrs);
                            //////////////////////////////////////////////////////////////////////////////////////
                        }
                        else
                        {
                            if (cp.DefaultValue == null)
                            {
                                cp.DefaultValue = cp.Value;
                            }
                            // Plain rows get the caller's attributes unchanged.
                            list[listIndex] = new CustomPropertyDescriptor(ref cp, attributes);
                        }
                        listIndex++;
                    }
                    else
                    {
                        // Invisible rows get no descriptor but still have DefaultValue recorded,
                        // so every row has one after the first call.
                        if (cp.DefaultValue == null)
                        {
                            cp.DefaultValue = cp.Value;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The message names the row being processed when the exception occurred, and the
                // collection is still built from the array below.
                String str = String.Format("在读取 {0} 字段时出现错误，请修改元信息描述数据表。\r\n错误讯息为:{1}", cp.ID, e.ToString());
                MessageBox.Show(str);
            }
            PropertyDescriptorCollection props = new PropertyDescriptorCollection(list);
            return props;
        }
        /// <summary>
        /// 实现事件
        /// </summary>
        public Hashtable AllEvents
        {
            get
            {
                // The table is built on first access and cached, so the constructor's call creates
                // it and later reads return the same four delegates. Each key is the name of its
                // delegate type.
                if (m_events == null)
                {
                    m_events = new Hashtable();
                    m_events["PropertyChangeEventHandler"] = new PropertyChangeEventHandler(BeforePropertyChangedEvent);
                    m_events["PropertyAfterChangeEventHandler"] = new PropertyAfterChangeEventHandler(AfterPropertyChangedEvent);
                    m_events["CustomEditValueEventHandler"] = new CustomEditValueEventHandler(OnCustomEditorEditValueEvent);
                    m_events["TreeValueEventHandler"] = new TreeValueEventHandler(OnGetTreeValueEvent);
                }
                return m_events;
            }
        }
        #endregion

        #region 事件////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 在Setting属性之前
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">设置的数值</param>
        private void BeforePropertyChangedEvent(CustomProperty sender, PropertyChangeEventArgs e)
        {
            // Runs before a grid edit is applied. It turns e.newvalue from the display form
            // AddProperty produced back into the stored form, sends that to PlotDataManager, and
            // only then updates the row's own value.
            EnumPropertyType type = (EnumPropertyType)sender.Type;
            object value = e.newvalue;
            //////////////////////////////////////////////////////////////////////////
            //根据不同类型分析 不同数据结构 TRS组数据
            if (type == EnumPropertyType.EPT_Object_InitTrans ||
                type == EnumPropertyType.EPT_Object_Trans)
            {
                // The row ID is the index 0 to 8 set in AddProperty. The stored transform is
                // cloned, one component is replaced, and the whole transform becomes the new
                // value; for example ID "4" with 2.5 sets index 4 to 2.5 and leaves the other
                // eight unchanged.
                int index = int.Parse(sender.ID);
                KTRSValue temp = ((KTRSValue)BaseClass[type]).Clone() as KTRSValue;
                // Unboxing with (float) requires the grid to supply a float; any other boxed type
                // throws InvalidCastException.
                Helper.SetTRSValue(ref temp, index, (float)e.newvalue);
                value = temp;
            }
            else if (type == EnumPropertyType.EPT_Object_CameraTarget_InitTrans)
            {
                // IDs "0", "1" and "2" pick X, Y and Z. Any other index leaves the position as
                // read.
                int index = int.Parse(sender.ID);
                Positon3D pos = (Positon3D)BaseClass[type];
                switch (index)
                {
                    case 0:
                        pos.X = (float)e.newvalue;
                        break;
                    case 1:
                        pos.Y = (float)e.newvalue;
                        break;
                    case 2:
                        pos.Z = (float)e.newvalue;
                        break;
                }
                value = pos;
            }
            else if (type == EnumPropertyType.EPT_Action_FollowType)
            {
                // Enum choices from the grid are converted back to the int form in which they are
                // stored.
                value = (int)(enumTrackFollowType)e.newvalue;
            }
            else if (type == EnumPropertyType.EPT_Action_Track_Usage)
            {
                value = (int)(EnumTrackUsage)e.newvalue;
            }
            else if (type == EnumPropertyType.EPT_Action_Animation_SplitType)
            {
                value = (int)(ANI_SPLIT_TYPE)e.newvalue;
            }
            else if (type == EnumPropertyType.EPT_Action_Animation_PlayType)
            {
                value = (int)(ANIMATIONPLAYMODE)e.newvalue;
            }
            else if (type == EnumPropertyType.EPT_Action_TransitionType)
            {
                value = (int)(EnumTransitionType)e.newvalue;
            }
            else if (type == EnumPropertyType.EPT_Action_Transition_BlendColor)
            {
                // The picked Color is packed back into an ARGB int, the reverse of the FromArgb
                // call in AddProperty.
                value = ((Color)e.newvalue).ToArgb();
            }
            else if (type == EnumPropertyType.EPT_Action_Ghost_Type)
            {
                value = (int)(EnumGhostType)e.newvalue;
            }
            else if (type == EnumPropertyType.EPT_Action_Bind_CameraType)
            {
                value = (int)(EnumBindCameraType)e.newvalue;
            }
            else if (type == EnumPropertyType.EPT_Action_Script_Param)
            {
                // The script is cloned and only the parameter named by the row ID is replaced, so
                // the data layer receives a whole script object.
                KScript temp = ((KScript)BaseClass[type]).Clone() as KScript;
                temp[sender.ID] = e.newvalue;
                value = temp;
            }
            //任务块后处理参数
            else if (type == EnumPropertyType.EPT_Action_TrackBlur_SampleDistTimeLine)
            {
                // The post-render parameter is written straight through CommandHelper. The value
                // passed to the data layer is an unchanged clone of the stored timeline, not the
                // edited float.
                KPostRenderParam postParam = new KPostRenderParam();
                postParam.fValue = (float)e.newvalue;
                CommandHelper.SetPostRenderParam(EnumPostRenderParamType.TrackBlur_SampleDist, postParam);
                KTimeLine temp = ((KTimeLine)BaseClass[type]).Clone() as KTimeLine;
                value = temp;
            }
            //任务块后处理参数
            else if (type == EnumPropertyType.EPT_Action_TrackBlur_SampleStrengthTimeLine)
            {
                KPostRenderParam postParam = new KPostRenderParam();
                postParam.fValue = (float)e.newvalue;
                CommandHelper.SetPostRenderParam(EnumPostRenderParamType.TrackBlur_SampleStrength, postParam);
                KTimeLine temp = ((KTimeLine)BaseClass[type]).Clone() as KTimeLine;
                value = temp;
            }

            //////////////////////////////////////////////////////////////////////////

            //根据动作类型返回具体值
            if (BaseClass.InstanceType == EnumInstanceType.EIT_Object)
            {
                // The change is routed by the attached object's instance type. Objects and actions
                // are addressed by the base ID and plots need none; for any other instance type
                // nothing is sent, though the row still updates below.
                PlotDataManager.Instance.ChangeObjectValue(this, BaseClass.ID, type, value, true);
            }
            else if (BaseClass.InstanceType == EnumInstanceType.EIT_Action)
            {
                PlotDataManager.Instance.ChangeActionValue(this, BaseClass.ID, type, value, true);
            }
            else if (BaseClass.InstanceType == EnumInstanceType.EIT_Plot)
            {
                PlotDataManager.Instance.ChangePlotValue(this, type, value, true);
            }

            // The row keeps the display form from the grid, not the converted value, so it stays
            // in the form AddProperty built.
            sender.Value = e.newvalue;
        }



        /// <summary>
        /// Registered in AllEvents as the after-change handler; its body is empty, so nothing runs
        /// after a change.
        /// </summary>
        private void AfterPropertyChangedEvent(CustomProperty sender, PropertyAfterChangeEventArgs e)
        {
        }
        /// <summary>
        /// 属性Value值不是被系统*框控制的，需要自己去实现修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private object OnCustomEditorEditValueEvent(CustomProperty sender, CustomEditorEventArgs e)
        {
            // Called when a row is edited through a custom editor rather than by the grid. It
            // opens a dialog suited to the property type and returns the chosen value, or null
            // when nothing was chosen or the type has no case here.
            CustomProperty cp = sender;
            EnumPropertyType enPropertyType = (EnumPropertyType)cp.Type;
            switch (enPropertyType)
            { 
                case EnumPropertyType.EPT_Material_ModelName:
                case EnumPropertyType.EPT_Action_Animation_AniResource:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXResourceID:
                case EnumPropertyType.EPT_Action_Bind_BindMeshName:
                case EnumPropertyType.EPT_Action_ScreenSFX_SFXResourceName:
                case EnumPropertyType.EPT_RESOURCE_NAME:
                    {
                        // The resource editor is built for the attached object and the property
                        // type. When it ends with a ResultResourceInfo, that resource's path is
                        // returned; otherwise control falls through to the final null.
                        ActionEditor edit = new ActionEditor(m_Base, (EnumPropertyType)cp.Type);
                        if (edit.ResultResourceInfo != null)
                            return edit.ResultResourceInfo.Path;
                    }
                    break;

                case EnumPropertyType.EPT_Plot_EnvConfig:
                case EnumPropertyType.EPT_Plot_PostRenderConfig:
                    {
                        // Config files are chosen from the working directory and returned as a
                        // path relative to it. Cancelling returns an empty string rather than
                        // null.
                        string strFilter = "配置文件 (*.ini)|*.ini";
                        string strWorkDir = EditorLayer.WorkingDir;
                        FileSelectEditor fileEditor = new FileSelectEditor(strFilter, strWorkDir);
                        if (fileEditor.ShowDialog())
                        {
                            string path = FileHelper.GetRelativePath(strWorkDir, fileEditor.FileName);
                            return path;
                        }
                        return "";
                    }
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTex:
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTex1:
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTex:
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTex1:
                    {
                        // Textures use the same pattern with an image filter, again returning an
                        // empty string on cancel.
                        string strFilter = "Texture (*.TGA)|*.tga|(*.BMP)|*.bmp|(*.JPG)|*.jpg|(*.DDS)|*.dds";
                        string strWorkDir = EditorLayer.WorkingDir;
                        FileSelectEditor fileEditor = new FileSelectEditor(strFilter, strWorkDir);
                        if (fileEditor.ShowDialog())
                        {
                            string path = FileHelper.GetRelativePath(strWorkDir, fileEditor.FileName);
                            return path;
                        }
                        return "";
                    }
                case EnumPropertyType.EPT_Action_SubTitles_ContentID:
                    {
                        // The subtitle selector opens on the content list, or on the NPC-name list
                        // in the image case below. Only a Yes result returns the selected ID.
                        KSelectSubTitleContent subTitleDialog = new KSelectSubTitleContent(ME_SUBTITLE_TYPE.ME_ST_Content);
                        if (subTitleDialog.ShowDialog() == DialogResult.Yes)
                            return subTitleDialog.m_SelectID;
                    }
                    break;
                case EnumPropertyType.EPT_Action_SubTitles_ImageID:
                    {
                        KSelectSubTitleContent subTitleDialog = new KSelectSubTitleContent(ME_SUBTITLE_TYPE.ME_ST_NPCName);
                        if (subTitleDialog.ShowDialog() == DialogResult.Yes)
                            return subTitleDialog.m_SelectID;
                    }
                    break;
                case EnumPropertyType.EPT_Action_Track_DataTrackID:
                    {
                        // Element pickers return the selected element ID as an int, the form in
                        // which the data track and active camera properties are stored.
                        ObjSelectEditor oe = new ObjSelectEditor(EnumObjectType.MOT_DATATRACK);
                        if (oe.bSelectSuccess)
                            return (int)oe.SelectedElementID;
                    }
                    break;
                case EnumPropertyType.EPT_Action_ActiveCameraElementID:
                    {
                        ObjSelectEditor oe = new ObjSelectEditor(EnumObjectType.MOT_CAMERA);
                        if (oe.bSelectSuccess)
                            return (int)oe.SelectedElementID;
                    }
                    break;
                case EnumPropertyType.EPT_Action_LookAt_Object:
                    {
                        //old id
                        uint targetID = Helper.ID_ERROR;

                        if (m_Base is KActionLookAt)
                        {
                            KActionLookAt actionLookAt = m_Base as KActionLookAt;
                            // GetObjectProperty's result is unboxed as int and reinterpreted as
                            // uint so it can be compared with the picker's SelectedElementID.
                            int nTID = (int)CommandHelper.GetObjectProperty(actionLookAt.ObjectID, EnumPropertyType.EPT_Object_ElementID);
                            targetID = (uint)nTID;
                        }

                        // Only cameras and players are offered.
                        List<EnumObjectType> types = new List<EnumObjectType>(new EnumObjectType[] { EnumObjectType.MOT_CAMERA, EnumObjectType.MOT_PLAYER });
                        ObjSelectEditor oe = new ObjSelectEditor(types);

                        if (oe.bSelectSuccess)
                        {
                            if (oe.SelectedElementID == targetID)
                            {
                                string strMsg = "不能跟目标是同一个角色";
                                MessageBox.Show(strMsg);
                                return null;
                            }

                            return (int)oe.SelectedElementID;
                        }
                    }
                    break;
                case EnumPropertyType.EPT_Action_Bind_SourceElementID:
                    {
                        //old id
                        uint targetID = Helper.ID_ERROR;

                        // The bind source follows the same rule as the look-at target: it may not
                        // be the element the bind action belongs to.
                        if (m_Base is KActionBind)
                        {
                            KActionBind actionBind = m_Base as KActionBind;
                            int nTID = (int)CommandHelper.GetObjectProperty(actionBind.ObjectID, EnumPropertyType.EPT_Object_ElementID);
                            targetID = (uint)nTID;
                        }

                        List<EnumObjectType> types = new List<EnumObjectType>(new EnumObjectType[] { EnumObjectType.MOT_CAMERA, EnumObjectType.MOT_PLAYER });
                        ObjSelectEditor oe = new ObjSelectEditor(types);

                        if (oe.bSelectSuccess)
                        {
                            if (oe.SelectedElementID == targetID)
                            {
                                string strMsg = "不能跟目标是同一个角色";
                                MessageBox.Show(strMsg);
                                return null;
                            }

                            return (int)oe.SelectedElementID;
                        }
                    }
                    break;
                case EnumPropertyType.EPT_Action_LookAt_BindName:
                    // The bind-name editor works only on look-at actions. It reads the current
                    // bind type, object and name, then opens the bone picker for type 1 or the
                    // socket picker for type 2. The current name comes back unchanged for type 0,
                    // other types or a cancelled dialog.
                    if (m_Base is KActionLookAt)
                    {
                        KActionLookAt lookAt = m_Base as KActionLookAt;
                        int nBindType = (int)lookAt[EnumPropertyType.EPT_Action_LookAt_BindType];
                        int objID = (int)lookAt[EnumPropertyType.EPT_Action_LookAt_Object];
                        string nBindName = lookAt[EnumPropertyType.EPT_Action_LookAt_BindName] as string;
                        if (1 == nBindType)
                        {
                            BoneSelectPlane dlg = new BoneSelectPlane((uint)objID);
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                nBindName = dlg.SelectedBone;
                            }
                        }
                        else if (2 == nBindType)
                        {
                            SocketSelectPanel dlg = new SocketSelectPanel((uint)objID);
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                nBindName = dlg.SocketName;
                            }
                        }
                        ///////////////

                        return nBindName;
                    }
                    break;

                case EnumPropertyType.EPT_Action_Bind_SocketName:
                    {
                        // The defaults are ID_ERROR and socket binding when the attached object is
                        // neither kind of bind action. A bind action uses the element of its own
                        // object, a camera bind uses its source element, and both read their bind
                        // type.
                        uint targetID = Helper.ID_ERROR;
                        EnumBindType bindType = EnumBindType.BIND_SOCKET;
                        if (m_Base is KActionBind)
                        {
                            KActionBind actionBind = m_Base as KActionBind;
                            int nTID = (int)CommandHelper.GetObjectProperty(actionBind.ObjectID, EnumPropertyType.EPT_Object_ElementID);
                            targetID = (uint)nTID;
                            bindType = (EnumBindType)(int)actionBind[EnumPropertyType.EPT_Action_Bind_Type];
                        }
                        else if (m_Base is KActionCameraBind)
                        {
                            KActionCameraBind actionCameraBind = m_Base as KActionCameraBind;
                            targetID = (uint)(int)actionCameraBind[EnumPropertyType.EPT_Action_Bind_SourceElementID];
                            bindType = (EnumBindType)(int)actionCameraBind[EnumPropertyType.EPT_Action_Bind_Type];
                        }

                        // The socket editor is given the target and the bind type. A failed
                        // selection falls through to the final null.
                        SocketSelectEdtior oe = new SocketSelectEdtior(targetID, bindType);
                        if (oe.SelectSuccess)
                            return oe.SocketName;
                    }
                    break;
                case EnumPropertyType.EPT_Action_Music_FileName:
                    {
                        // The music file is picked starting in the sources directory and returned
                        // relative to the root directory. Cancelling, or an empty file name,
                        // returns null.
                        OpenFileDialog dlg = new OpenFileDialog();
                        dlg.Filter = "";
                        dlg.Multiselect = false;
                        dlg.InitialDirectory = EditorLayer.SourcesDir;
                        dlg.FileName = "";

                        if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                            return null;

                        if(dlg.FileName == "")
                            return null;

                        string path2 = FileHelper.GetRelativePath(EditorLayer.RootDir, dlg.FileName); 
                        return path2;
                    }
                case EnumPropertyType.EPT_Action_Animation_AniID:
                    {
                        //////////////////////////////////////////////////////////////////////////
                        //相应角色的动作对话框
                        //获得角色
                        string strAnimationName = string.Empty;
                        // Only actions can pick an animation. The element that owns the action's
                        // object is found, and its ID is passed to the player animation dialog;
                        // the animation type it returns becomes the stored value.
                        int nAnimationType = 0;
                        if (m_Base is KAction)
                        {
                            //得到父对象。(角色)
                            KAction action = m_Base as KAction;
                            //获得角色id
                            KElement ele = PlotDataManager.Instance.PlotData.GetElementByObjectId(action.ObjectID);
                            //弹出对话店获得动作
                            if (ActionDialog.ShowPlayerAniDialog(ele.ID, out nAnimationType, out strAnimationName))
                                return nAnimationType;
                        }
                    }
                    break;
                case EnumPropertyType.EPT_Action_FaceMotionType:
                    {
                        //////////////////////////////////////////////////////////////////////////
                        //相应角色的动作对话框
                        //获得角色
                        string strAnimationName = string.Empty;
                        string strAniTypeName = string.Empty;
                        int nAnimationType = 0;
                        // This follows the same flow as the animation case, using the face
                        // animation dialog. The type name and animation name it returns are not
                        // stored.
                        if (m_Base is KAction)
                        {
                            //得到父对象。(角色)
                            KAction action = m_Base as KAction;
                            //获得角色id
                            KElement ele = PlotDataManager.Instance.PlotData.GetElementByObjectId(action.ObjectID);
                            //弹出对话店获得动作
                            if (ActionDialog.ShowFaceAniDialog(ele.ID, out nAnimationType, out strAniTypeName, out strAnimationName))
                                return nAnimationType;
                        }
                    }
                    break;
                case EnumPropertyType.EPT_Action_Transition_BlendColor:
                    {
                        // Cancelling returns the colour the dialog began with, as the Color the
                        // row shows, so a value is always returned here.
                        KAction dd = m_Base as KAction;
                        // The action's packed ARGB value seeds the picker: it is passed to the
                        // constructor and to colorNew before updateValue, so the dialog opens on
                        // the stored colour. The returned Color is packed back with ToArgb by the
                        // before-change handler.
                        int nBlendColor = (int)dd[EnumPropertyType.EPT_Action_Transition_BlendColor];
                        Color currentColor = Color.FromArgb(nBlendColor);
                        EditorControl.ColorPickerDialog dlg = new EditorControl.ColorPickerDialog(currentColor);
                        dlg.colorNew = currentColor;
                        dlg.updateValue();
                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            Color color = dlg.colorNew;
                            nBlendColor = color.ToArgb();
                        }
                        else
                        {
                            Color color = dlg.colorOld;
                            nBlendColor = color.ToArgb();
                        }
                        return Color.FromArgb(nBlendColor);
                    }
                default:
                    break;
            }
            // Property types without a case, and cases whose dialog gave no result, end here with
            // null.
            return null;
        }

        /// <summary>
        /// Registered in AllEvents as the tree-value handler; it always returns null.
        /// </summary>
        private object OnGetTreeValueEvent(CustomClass sender, TreeValueEventArgs e)
        {
            return null;
        }
        #endregion

        #region 静态方法(设置属性数据处理)/////////////////////////////////////////////////////////
        /// <summary>
        /// 对相应的数据进行处理
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static CustomClassEx Parse(string content)
        {
            // Builds a standalone collection from text made of id,name,value,typeName entries
            // separated by ';'. Each entry becomes a visible, editable row of type 0 whose value
            // is converted to the named .NET type.
            CustomClassEx ccc = new CustomClassEx();
            string[] contents = content.Split(';');
            string value = string.Empty;
            foreach (string str in contents)
            {
                // A trailing carriage return is removed, and empty entries, such as the one after
                // a final ';', are skipped.
                string temp = str.TrimEnd('\r');
                if (temp != "")
                {
                    // Fields beyond the fourth are ignored, and an entry with fewer than four
                    // fields throws IndexOutOfRangeException.
                    string[] attrs = temp.Split(',');
                    string ID = attrs[0];
                    int nType = 0;
                    string sName = attrs[1];
                    string strAttribute = attrs[2];
                    string type = attrs[3];

                    value += strAttribute + ",";
                    //////////////////////////////////////////////////////////////////////////////////////
                    Type t = Type.GetType(type);
                    object objVal = Convert.ChangeType(strAttribute, t);

                    CustomProperty cp = new CustomProperty(ccc, ID,nType, sName, objVal, false, true);
                    ccc.Add(cp);
                }
            }
            // DisplayValue joins the raw values with commas and drops the last comma. For example
            // "a,W,3,System.Int32;b,H,4,System.Int32" gives "3,4", and no entries give an empty
            // string.
            ccc.DisplayValue = value.Length > 0 ? value.Substring(0, value.Length - 1) : value;
            return ccc;
        }
        //////////////////////////////////////////////////////////////////////////////////////
        #endregion

        //////////////////////////////////////////////////////////////////////////////////////
        //返回指定类型的CustomProperty列表
        public CustomProperty[] GetCustomProperties(EnumPropertyType eType)
        {
            // Collects every row whose Type equals the given property type, in collection order. A
            // transform type yields nine rows, a script yields one row per parameter, and no match
            // gives an empty array.
            List<CustomProperty> proList = new List<CustomProperty>();
            foreach (CustomProperty property in this.List)
            {
                if (property.Type == (int)eType)
                    proList.Add(property);
            }

            return proList.ToArray();
        }
    }
}
