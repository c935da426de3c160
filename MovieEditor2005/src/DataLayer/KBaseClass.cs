/*
 * Keeps editor-side property values for objects, the plot and actions, keyed by EnumPropertyType.
 * KObject, KPlotProperty and KAction each override ReadFromEngine to fetch a missing value from
 * CommandHelper, by their own ID or, for the plot, by type alone. The indexer caches whatever that
 * or CreateTimeLine yields. KAction.Create picks a subclass by action type, and the KAction
 * constructor seeds empty curves from s_TimeLineTable or, for face-lift animation, TimeLineCount
 * named curves. GetTimeLines hands out tagged copies of the stored curves, and
 * KActionFaceLiftAnimation's activation flags filter them.
 */
using System;
using System.Collections.Generic;
using MovieEditor2005.TimeLine;

namespace MovieEditor2005.DataLayer
{
    /// <summary>
    /// 属性包：按EnumPropertyType存取值。没有存过的属性先向引擎取值，引擎也没有时给默认值，
    /// 因此对任一属性都能取到非空值（修改时要用旧值做Equals比较）。
    /// </summary>
    public class KBaseClass
    {
        /// <summary>
        /// KObject and KAction pass this to CommandHelper when a property is missing from the
        /// store.
        /// </summary>
        protected uint m_ID;
        protected EnumInstanceType m_InstanceType;
        /// <summary>
        /// KObject and KAction set this to the numeric value of their object or action type.
        /// </summary>
        protected int m_nPropertyTemplateID;
        /// <summary>
        /// Holds at most one entry per type as long as it is written only through the indexer.
        /// Lookups scan it with FindIndex, and Values exposes the list itself.
        /// </summary>
        protected List<KValue> m_Values = new List<KValue>();

        public uint ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public EnumInstanceType InstanceType
        {
            get { return m_InstanceType; }
        }

        public int PropertyTemplateID
        {
            get { return m_nPropertyTemplateID; }
            set { m_nPropertyTemplateID = value; }
        }

        public List<KValue> Values
        {
            get { return m_Values; }
        }

        public object this[EnumPropertyType type]
        {
            get
            {
                // A stored entry wins even when its value is null, so a null written through the
                // setter comes back as null and is not fetched again.
                int index = m_Values.FindIndex(v => v.Type == type);
                if (index >= 0)
                    return m_Values[index].Value;
                // The engine is asked only on a miss. The subclass override decides how, and the
                // base version returns null.
                object value = ReadFromEngine(type);
                // When the engine has nothing, a curve-typed property gets an empty curve from
                // CreateTimeLine, and any other type stays null here.
                if (value == null)
                    value = KBaseClass.CreateTimeLine(type);
                // Only non-null results are cached. The empty-string fallback below is not stored,
                // so the next read of that type asks the engine again.
                if (value != null)
                {
                    // After caching, later reads return this same object, so changes made to a
                    // returned curve are visible to later readers.
                    m_Values.Add(new KValue(type, value));
                    return value;
                }
                // 引擎和时间轴都给不出的属性：返回空串，不存入属性包
                return string.Empty;
            }
            set
            {
                // An existing entry is replaced in place, which keeps its list position and the
                // one-entry-per-type rule; a new type is appended.
                int index = m_Values.FindIndex(v => v.Type == type);
                if (index >= 0)
                    m_Values[index] = new KValue(type, value);
                else
                    m_Values.Add(new KValue(type, value));
            }
        }

        /// <summary>
        /// The base class has no engine source and returns null; subclasses override this.
        /// </summary>
        protected virtual object ReadFromEngine(EnumPropertyType type)
        {
            return null;
        }

        /// <summary>
        /// 时间轴属性的默认值：属性名中带TimeLine的为一维曲线，位置类为三维，骨骼为骨骼曲线
        /// </summary>
        public static KTimeLineBase CreateTimeLine(EnumPropertyType type)
        {
            // The match ignores case because some names, such as
            // EPT_Action_CameraTrack_PosTimeline, spell it Timeline.
            string name = type.ToString();
            if (name.IndexOf("TimeLine", StringComparison.OrdinalIgnoreCase) < 0)
                return null;
            // Curve types without a case below, for example EPT_Action_PointLight_RadiusTimeLine
            // or the camera FOV curve, get the one-dimensional EM_X curve.
            EM_TimeLineType lineType = EM_TimeLineType.EM_X;
            switch (type)
            {
                case EnumPropertyType.EPT_Action_Track_TransTimeLine:
                case EnumPropertyType.EPT_Action_Track_RotationTimeLine:
                case EnumPropertyType.EPT_Action_Track_ScalingTimeLine:
                case EnumPropertyType.EPT_Action_CameraTrack_PosTimeline:
                case EnumPropertyType.EPT_Action_CameraTrack_LookatPosTimeLine:
                    lineType = EM_TimeLineType.EM_XYZ;
                    break;
                case EnumPropertyType.EPT_Action_PointLight_ColorTimeLine:
                    lineType = EM_TimeLineType.EM_Color;
                    break;
                case EnumPropertyType.EPT_Action_Animation_FKTimeLine:
                case EnumPropertyType.EPT_Action_Animation_IKTimeLine:
                    lineType = EM_TimeLineType.EM_IKBone;
                    break;
                // Material curves skip KTimeLineBase.Create and use their own class.
                case EnumPropertyType.EPT_Action_Material_TimeLine:
                    return new KTimeLineMaterial();
            }
            return KTimeLineBase.Create(lineType);
        }
    }

    public class KObject : KBaseClass
    {
        private EnumObjectType m_Type;
        /// <summary>
        /// Stays ERT_Error until a caller assigns a resource type.
        /// </summary>
        private EnumResourceType m_ResourceType = EnumResourceType.ERT_Error;

        public KObject(uint id, EnumObjectType type)
        {
            m_ID = id;
            m_Type = type;
            m_InstanceType = EnumInstanceType.EIT_Object;
            m_nPropertyTemplateID = (int)type;
            // Storing empty strings up front makes ResourceName and Text read these entries from
            // the store, not the engine, until they are set.
            this[EnumPropertyType.EPT_RESOURCE_NAME] = string.Empty;
            this[EnumPropertyType.EPT_TEXT] = string.Empty;
        }

        public EnumObjectType Type
        {
            get { return m_Type; }
        }

        public EnumResourceType ResourceType
        {
            get { return m_ResourceType; }
            set { m_ResourceType = value; }
        }

        public string ResourceName
        {
            get { return (string)this[EnumPropertyType.EPT_RESOURCE_NAME]; }
        }

        public string Text
        {
            get { return (string)this[EnumPropertyType.EPT_TEXT]; }
        }

        /// <summary>
        /// 树节点按名称查找；名称取编号，改显示名（Text）后仍能找到节点
        /// </summary>
        public string Name
        {
            get { return ID.ToString(); }
        }

        protected override object ReadFromEngine(EnumPropertyType type)
        {
            // Reads this object's property from the engine by m_ID. A null result lets the indexer
            // fall back to a default.
            return CommandHelper.GetObjectProperty(m_ID, type, 0);
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class KPlayerObject : KObject
    {
        private int m_nBodyType;

        public KPlayerObject(uint id) : base(id, EnumObjectType.MOT_PLAYER)
        {
        }

        public int BodyType
        {
            get { return m_nBodyType; }
            set { m_nBodyType = value; }
        }
    }

    /// <summary>
    /// 电影（剧情）参数
    /// </summary>
    public class KPlotProperty : KBaseClass
    {
        public KPlotProperty()
        {
            m_InstanceType = EnumInstanceType.EIT_Plot;
        }

        protected override object ReadFromEngine(EnumPropertyType type)
        {
            // The plot has no ID, so only the property type is sent to the engine.
            return CommandHelper.GetPlotProperty(type);
        }

        public override string ToString()
        {
            return "剧情参数";
        }
    }

    public class KAction : KBaseClass
    {
        private EnumActionType m_Type;
        private uint m_ObjectID;
        private bool m_bPreView;

        /// <summary>
        /// 有曲线的动作类型及其曲线属性；动作创建时建好空曲线
        /// </summary>
        private static Dictionary<EnumActionType, EnumPropertyType[]> s_TimeLineTable = new Dictionary<EnumActionType, EnumPropertyType[]>
        {
            { EnumActionType.EAT_KeyTrack, new[] { EnumPropertyType.EPT_Action_Track_TransTimeLine, EnumPropertyType.EPT_Action_Track_RotationTimeLine, EnumPropertyType.EPT_Action_Track_ScalingTimeLine } },
            { EnumActionType.EAT_RadioKeyTrack, new[] { EnumPropertyType.EPT_Action_Track_TransTimeLine, EnumPropertyType.EPT_Action_Track_RotationTimeLine, EnumPropertyType.EPT_Action_Track_ScalingTimeLine, EnumPropertyType.EPT_Action_Track_RadioTimeLine } },
            { EnumActionType.EAT_CameraTrack, new[] { EnumPropertyType.EPT_Action_CameraTrack_PosTimeline, EnumPropertyType.EPT_Action_CameraTrack_LookatPosTimeLine } },
            { EnumActionType.EAT_CameraPerspective, new[] { EnumPropertyType.EPT_Action_CameraPerspective_FovTimeLine, EnumPropertyType.EPT_Action_CameraPerspective_NearTimeLine, EnumPropertyType.EPT_Action_CameraPerspective_FarTimeLine, EnumPropertyType.EPT_Action_CameraPerspective_AspectTimeLine, EnumPropertyType.EPT_Action_CameraPerspective_RollTimeLine } },
            { EnumActionType.EAT_PDCameraTrack, new[] { EnumPropertyType.EPT_Action_PDCameraTrack_DisTimeLine } },
            { EnumActionType.EAT_PointLight, new[] { EnumPropertyType.EPT_Action_PointLight_ColorTimeLine, EnumPropertyType.EPT_Action_PointLight_RadiusTimeLine } },
            { EnumActionType.EAT_TrackBlur, new[] { EnumPropertyType.EPT_Action_TrackBlur_SampleDistTimeLine, EnumPropertyType.EPT_Action_TrackBlur_SampleStrengthTimeLine } },
            { EnumActionType.EAT_ScreenSFX, new[] { EnumPropertyType.EPT_Action_ScreenSFX_XTimeLine, EnumPropertyType.EPT_Action_ScreenSFX_YTimeLine } },
            { EnumActionType.EAT_SubTitles, new[] { EnumPropertyType.EPT_Action_SubTitles_XTimeLine, EnumPropertyType.EPT_Action_SubTitles_YTimeLine, EnumPropertyType.EPT_Action_SubTitles_WidthTimeLine, EnumPropertyType.EPT_Action_SubTitles_HeightTimeLine, EnumPropertyType.EPT_Action_SubTitles_AlphaTimeLine, EnumPropertyType.EPT_Action_SubTitles_RotationTimeLine } },
            { EnumActionType.EAT_DynamicWeather, new[] { EnumPropertyType.EPT_Action_Weather_DensityTimeLine, EnumPropertyType.EPT_Action_Weather_SpeedTimeLine, EnumPropertyType.EPT_Action_Weather_LengthTimeLine, EnumPropertyType.EPT_Action_Weather_WidthTimeLine, EnumPropertyType.EPT_Action_Weather_AlphaTimeLine, EnumPropertyType.EPT_Action_Weather_WindTimeLine, EnumPropertyType.EPT_ACtion_Weather_BrightNessTimeLine } },
            { EnumActionType.EAT_PostRender, new[] { EnumPropertyType.EPT_Action_PostRender_ShockBlurAngleTimeLine, EnumPropertyType.EPT_Action_PostRender_ShockBlurSampleTimesTimeLine, EnumPropertyType.EPT_Action_PostRender_ShockBlurStrengthTimeLine } },
            { EnumActionType.EAT_FKBoneAni, new[] { EnumPropertyType.EPT_Action_Animation_FKTimeLine } },
            { EnumActionType.EAT_IKBoneAni, new[] { EnumPropertyType.EPT_Action_Animation_IKTimeLine } },
        };

        public KAction(uint id, uint objectId, EnumActionType type, bool bPreView)
        {
            m_ID = id;
            m_ObjectID = objectId;
            m_Type = type;
            m_bPreView = bPreView;
            m_InstanceType = EnumInstanceType.EIT_Action;
            m_nPropertyTemplateID = (int)type;
            // Gives the action an empty display text, so Text and Name read the store rather than
            // the engine.
            this[EnumPropertyType.EPT_TEXT] = string.Empty;
            EnumPropertyType[] lines;
            // Only action types listed in s_TimeLineTable get curves here. Each listed type stores
            // whatever CreateTimeLine returns for it.
            if (s_TimeLineTable.TryGetValue(type, out lines))
            {
                foreach (EnumPropertyType line in lines)
                    this[line] = CreateTimeLine(line);
            }
            // Face-lift curves are plain KTimeLine objects named from TimeLineNames. Their
            // property types follow one another from EPT_Action_FaceLift_YanjingKaiheTimeLine, so
            // curve i sits at that value plus i; for example, i = 3 is the fourth face-lift type.
            if (type == EnumActionType.EAT_FaceLiftAnimation)
            {
                for (int i = 0; i < KActionFaceLiftAnimation.TimeLineCount; i++)
                {
                    KTimeLine line = new KTimeLine();
                    line.Name = KActionFaceLiftAnimation.TimeLineNames[i];
                    this[EnumPropertyType.EPT_Action_FaceLift_YanjingKaiheTimeLine + i] = line;
                }
            }
        }

        /// <summary>
        /// 按动作类型创建对应的动作类
        /// </summary>
        public static KAction Create(uint id, uint objectId, EnumActionType type, bool bPreView)
        {
            // Types without a case become a plain KAction, and that includes every curve action in
            // s_TimeLineTable except EAT_KeyTrack. The sun and moon lens flares share one class.
            switch (type)
            {
                case EnumActionType.EAT_ActionGroup: return new KActionGroup(id, objectId, type, bPreView);
                case EnumActionType.EAT_KeyTrack: return new KActionKeyTrack(id, objectId, type, bPreView);
                case EnumActionType.EAT_Bind: return new KActionBind(id, objectId, type, bPreView);
                case EnumActionType.EAT_CameraBind: return new KActionCameraBind(id, objectId, type, bPreView);
                case EnumActionType.EAT_LookAt: return new KActionLookAt(id, objectId, type, bPreView);
                case EnumActionType.EAT_EnvLight: return new KActionEnvLight(id, objectId, type, bPreView);
                case EnumActionType.EAT_EnvFarMountain: return new KActionEnvFarMountain(id, objectId, type, bPreView);
                case EnumActionType.EAT_EnvCloud: return new KActionEnvCloud(id, objectId, type, bPreView);
                case EnumActionType.EAT_EnvFog: return new KActionEnvFog(id, objectId, type, bPreView);
                case EnumActionType.EAT_EnvSkyBox: return new KActionEnvSkyBox(id, objectId, type, bPreView);
                case EnumActionType.EAT_EnvLensFlare_Sun:
                case EnumActionType.EAT_EnvLensFlare_Moon: return new KActionEnvLeanFlare(id, objectId, type, bPreView);
                case EnumActionType.EAT_FaceLiftAnimation: return new KActionFaceLiftAnimation(id, objectId, type, bPreView);
                default: return new KAction(id, objectId, type, bPreView);
            }
        }

        public EnumActionType Type
        {
            get { return m_Type; }
        }

        public uint ObjectID
        {
            get { return m_ObjectID; }
        }

        public bool IsPreView
        {
            get { return m_bPreView; }
        }

        public string Text
        {
            get { return (string)this[EnumPropertyType.EPT_TEXT]; }
        }

        /// <summary>
        /// An action is named by its display text, whereas a KObject is named by its ID.
        /// </summary>
        public string Name
        {
            get { return Text; }
        }

        public int StartFrame
        {
            // Converts whatever the store or the engine holds. If the empty-string fallback comes
            // back, Convert.ToInt32 throws FormatException.
            get { return Convert.ToInt32(this[EnumPropertyType.EPT_ActionStartFrame]); }
        }

        public int EndFrame
        {
            // The length is read as a float and truncated toward zero before it is added; for
            // example, start 10 and length 24.7 give 34.
            get { return StartFrame + (int)Convert.ToSingle(this[EnumPropertyType.EPT_ActionLength]); }
        }

        protected override object ReadFromEngine(EnumPropertyType type)
        {
            // Reads by this action's own ID; the owning object's ID is not passed.
            return CommandHelper.GetActionProperty(m_ID, type, 0);
        }

        public bool IsCanFrameKey()
        {
            // Only values already in the store count, so a curve property that was never read or
            // set does not make the action keyable. The types in s_TimeLineTable hold curves from
            // construction.
            return m_Values.Exists(v => v.Value is KTimeLineBase);
        }

        /// <summary>
        /// 返回新的字典，每条曲线都是副本，Tag为它所属的属性类型
        /// </summary>
        public Dictionary<EnumPropertyType, KTimeLineBase> GetTimeLines()
        {
            Dictionary<EnumPropertyType, KTimeLineBase> map = new Dictionary<EnumPropertyType, KTimeLineBase>();
            KActionFaceLiftAnimation faceLift = this as KActionFaceLiftAnimation;
            foreach (KValue value in m_Values)
            {
                KTimeLineBase line = value.Value as KTimeLineBase;
                if (line == null)
                    continue;
                // 捏脸动画只给激活的曲线
                if (faceLift != null && !faceLift.ActivatedTimeLine[value.Type - EnumPropertyType.EPT_Action_FaceLift_YanjingKaiheTimeLine])
                    continue;
                // The caller receives the result of Clone, not the stored curve. For a face-lift
                // action the flag index is the offset from the first face-lift type, so
                // YanjingKaiheTimeLine + 5 is kept only when flag 5 is set.
                KTimeLineBase copy = (KTimeLineBase)line.Clone();
                // Tag carries the property type the copy came from.
                copy.Tag = value.Type;
                // A curve whose Name is empty is labelled with its enum name, for example
                // EPT_Action_Track_TransTimeLine.
                copy.Name = line.Name == string.Empty ? value.Type.ToString() : line.Name;
                map[value.Type] = copy;
            }
            return map;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class KActionGroup : KAction
    {
        public KActionGroup(uint id, uint objectId, EnumActionType type, bool bPreView) : base(id, objectId, type, bPreView) { }
    }

    public class KActionKeyTrack : KAction
    {
        public KActionKeyTrack(uint id, uint objectId, EnumActionType type, bool bPreView) : base(id, objectId, type, bPreView) { }
    }

    public class KActionBind : KAction
    {
        public KActionBind(uint id, uint objectId, EnumActionType type, bool bPreView) : base(id, objectId, type, bPreView) { }

        public uint EditElementID
        {
            // The value goes through Convert.ToInt32 and is then cast to uint, so under the
            // default unchecked conversion -1 becomes 4294967295.
            get { return (uint)Convert.ToInt32(this[EnumPropertyType.EPT_Action_Bind_EditElementID]); }
        }
    }

    public class KActionCameraBind : KActionBind
    {
        public KActionCameraBind(uint id, uint objectId, EnumActionType type, bool bPreView) : base(id, objectId, type, bPreView) { }
    }

    public class KActionLookAt : KAction
    {
        public KActionLookAt(uint id, uint objectId, EnumActionType type, bool bPreView) : base(id, objectId, type, bPreView) { }
    }

    public class KActionEnvLight : KAction
    {
        public KActionEnvLight(uint id, uint objectId, EnumActionType type, bool bPreView) : base(id, objectId, type, bPreView) { }
    }

    public class KActionEnvFarMountain : KAction
    {
        public KActionEnvFarMountain(uint id, uint objectId, EnumActionType type, bool bPreView) : base(id, objectId, type, bPreView) { }
    }

    public class KActionEnvCloud : KAction
    {
        public KActionEnvCloud(uint id, uint objectId, EnumActionType type, bool bPreView) : base(id, objectId, type, bPreView) { }
    }

    public class KActionEnvFog : KAction
    {
        public KActionEnvFog(uint id, uint objectId, EnumActionType type, bool bPreView) : base(id, objectId, type, bPreView) { }
    }

    public class KActionEnvSkyBox : KAction
    {
        public KActionEnvSkyBox(uint id, uint objectId, EnumActionType type, bool bPreView) : base(id, objectId, type, bPreView) { }
    }

    public class KActionEnvLeanFlare : KAction
    {
        public KActionEnvLeanFlare(uint id, uint objectId, EnumActionType type, bool bPreView) : base(id, objectId, type, bPreView) { }
    }

    /// <summary>
    /// 捏脸动画：23条曲线（EPT_Action_FaceLift_YanjingKaiheTimeLine起连续），各有激活标志
    /// </summary>
    public class KActionFaceLiftAnimation : KAction
    {
        public const int TimeLineCount = 23;
        /// <summary>
        /// 23条曲线的名字，也是FaceLiftForm勾选列表的文字（同一顺序）
        /// </summary>
        public static readonly string[] TimeLineNames = {
            "眼睛开合", "眉骨突出", "眉毛倾斜", "眉毛高度", "瞳孔大小", "瞳孔位置", "上眼睑高度", "下眼睑高度",
            "嘴巴位置", "嘴巴大小", "嘴唇开合", "嘴角位置", "嘴巴凸出", "上唇厚度", "下唇厚度", "上唇位置",
            "下唇位置", "左嘴角高度", "右嘴角高度", "脸颊宽度", "脸颊高度", "左眼斜视", "右眼斜视" };
        /// <summary>
        /// All flags start false, so GetTimeLines returns no face-lift curves until they are set
        /// here or by UpdataActivatedTimeLine.
        /// </summary>
        private bool[] m_ActivatedTimeLine = new bool[TimeLineCount];

        public KActionFaceLiftAnimation(uint id, uint objectId, EnumActionType type, bool bPreView) : base(id, objectId, type, bPreView) { }

        /// <summary>
        /// Returns the array itself, so callers can change flags directly.
        /// </summary>
        public bool[] ActivatedTimeLine
        {
            get { return m_ActivatedTimeLine; }
        }

        private KTimeLineBase GetTimeLine(int index)
        {
            // Goes through the indexer, so a missing entry may be fetched or created. A value that
            // is not a curve yields null.
            return this[EnumPropertyType.EPT_Action_FaceLift_YanjingKaiheTimeLine + index] as KTimeLineBase;
        }

        public int GetTimeLineID(int index)
        {
            KTimeLineBase line = GetTimeLine(index);
            // -1 marks an index that has no curve.
            return line == null ? -1 : line.LineID;
        }

        public void SetTimeLineActivation(int index, bool bActivation)
        {
            // index must be 0 to 22; any other value throws IndexOutOfRangeException.
            m_ActivatedTimeLine[index] = bActivation;
        }

        /// <summary>
        /// 有关键帧的曲线才激活
        /// </summary>
        public void UpdataActivatedTimeLine()
        {
            for (int i = 0; i < TimeLineCount; i++)
            {
                KTimeLineBase line = GetTimeLine(i);
                // Recomputes every flag and overwrites any set by SetTimeLineActivation. For
                // example, a curve with 2 key frames becomes active and one with none becomes
                // inactive.
                m_ActivatedTimeLine[i] = line != null && line.GetAllKeyFrame().Count > 0;
            }
        }
    }
}
