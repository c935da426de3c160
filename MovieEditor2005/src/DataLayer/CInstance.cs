/*
 * Plain data objects carry plot content between the editor, history and saving. PlotSaveData holds
 * the map, the element list and the plot-wide settings. Each ElementData pairs element and parent
 * IDs with an ObjectParam and its ActionParams. ObjectParam and ActionParam can clone themselves:
 * KTRSValue and KTimeLineBase values get fresh copies, and every other KValue is shared with the
 * source. The remaining classes are argument carriers that the event receiver and the views pass
 * around.
 */
using System;
using System.Collections.Generic;

using KMovieEngineInteroperation;
using ResourcePack;
namespace MovieEditor2005.DataLayer
{
    /// <summary>
    /// Saved form of a whole plot: map ID, current element ID, plot-level properties and
    /// per-element data. Version defaults to "0.0.0" and frame rate to 30 unless they are
    /// overwritten.
    /// </summary>
    public class PlotSaveData
    {
        public int nMapId;
        public uint nCurElementID;
        public List<KValue> listProperty;
        public List<ElementData> listElementData;
        public string strVersion = "0.0.0";
        public float fFrameRate = 30.0f;

    }
    /// <summary>
    /// One saved element: its own ID, its parent's ID, the object it wraps and that object's action
    /// list.
    /// </summary>
    public class ElementData
    {
        public uint uID;
        public uint uParentID;
        public ObjectParam objParam;
        public List<ActionParam> listActionParam;
    }

    public class ObjectParam
    {
        /// <summary>
        /// Both IDs start at uint.MaxValue, and only the six-argument constructor sets them; the
        /// receiver's add path also passes uint.MaxValue explicitly for a new element.
        /// </summary>
        public uint elementId = uint.MaxValue;
        public uint objId = uint.MaxValue;
        public EnumObjectType obectType;
        public string resourceName = string.Empty;
        public List<KValue> listValue;
        public List<ActionParam> listAction;
        // Whether the element is in the animation group; history restores it with the element.
        public bool bAniGroup;
        /// <summary>
        /// Creates empty value and action lists, so a caller can add properties straight away.
        /// </summary>
        public ObjectParam(EnumObjectType _objType)
        {
            obectType = _objType;
            listValue = new List<KValue>();
            listAction = new List<ActionParam>();
        }
        /// <summary>
        /// Only the action list is created here; listValue stays null until a caller assigns it.
        /// </summary>
        public ObjectParam(EnumObjectType _objType, string _resourceName)
        {
            obectType = _objType;
            resourceName = _resourceName;
            listAction = new List<ActionParam>();
        }
        /// <summary>
        /// Keeps the caller's value list by reference instead of copying it.
        /// </summary>
        public ObjectParam(EnumObjectType _objType, string _resourceName, List<KValue> _listValue)
        {
            obectType = _objType;
            resourceName = _resourceName;
            listValue = _listValue;
            listAction = new List<ActionParam>();
        }
        /// <summary>
        /// Takes both lists as given without copying; Clone builds new lists and hands them over
        /// through this overload.
        /// </summary>
        public ObjectParam(uint _elementId, uint _objId, EnumObjectType _objType, string _resourceName, List<KValue> _listValue, List<ActionParam> _listAction)
        {
            elementId = _elementId;
            objId = _objId;
            obectType = _objType;
            resourceName = _resourceName;
            listValue = _listValue;
            listAction = _listAction;
        }

        /// <summary>
        /// Builds an independent value list and action list, then feeds them to the six-argument
        /// constructor with the same IDs, type and resource name. A null or empty action list gives
        /// the clone an empty list instead of null.
        /// </summary>
        public ObjectParam Clone()
        {
            List<KValue> listProperty = new List<KValue>();
            foreach (KValue prop in listValue)
            {
                // The KTRSValue test runs before the timeline test, and each rebuilt KValue keeps
                // the original property Type.
                if (prop.Value is KTRSValue)
                {
                    KTRSValue clonevalue = (KTRSValue)(prop.Value as KTRSValue).Clone();
                    listProperty.Add(new KValue(prop.Type, clonevalue));
                }
                else if (prop.Value is MovieEditor2005.TimeLine.KTimeLineBase)
                {
                    MovieEditor2005.TimeLine.KTimeLineBase timeLineBase = (MovieEditor2005.TimeLine.KTimeLineBase)(prop.Value as MovieEditor2005.TimeLine.KTimeLineBase).Clone();
                    listProperty.Add(new KValue(prop.Type, timeLineBase));
                }
                else
                {
                    // Any other value goes in as the same KValue instance, so source and clone
                    // share it.
                    listProperty.Add(prop);
                }
            }

            List<ActionParam> actionParamList = new List<ActionParam>();
            if (listAction != null && listAction.Count > 0)
            {
                foreach (ActionParam actionParam in listAction)
                {
                    ActionParam clonevalue = (ActionParam)actionParam.Clone();
                    actionParamList.Add(clonevalue);
                }
            }

            return new ObjectParam(elementId, objId, obectType, resourceName, listProperty, actionParamList);
        }
    }

    /// <summary>
    /// One action on an element: action ID, action type, preview flag and its property values.
    /// </summary>
    public class ActionParam
    {
        public uint elementId;
        public uint actionId;
        public bool bPreView;
        public EnumActionType actionType;
        public List<KValue> listValue;
        public ActionParam(uint _elementId, uint _actionId, EnumActionType _actionType, bool bPreView, List<KValue> _listValue)
        {
            elementId = _elementId;
            actionId = _actionId;
            actionType = _actionType;
            listValue = _listValue;
            this.bPreView = bPreView;
        }

        /// <summary>
        /// Copies values by the same rules as ObjectParam.Clone: transforms and timelines are
        /// cloned and other KValues are shared. listValue must be non-null because it is iterated
        /// without a check. The return type is Object, so callers cast it.
        /// </summary>
        public Object Clone()
        {
            List<KValue> listProperty = new List<KValue>();
            foreach (KValue prop in listValue)
            {
                if (prop.Value is KTRSValue)
                {
                    KTRSValue clonevalue = (KTRSValue)(prop.Value as KTRSValue).Clone();
                    listProperty.Add(new KValue(prop.Type, clonevalue));
                }
                else if (prop.Value is MovieEditor2005.TimeLine.KTimeLineBase)
                {
                    MovieEditor2005.TimeLine.KTimeLineBase timeLineBase = (MovieEditor2005.TimeLine.KTimeLineBase)(prop.Value as MovieEditor2005.TimeLine.KTimeLineBase).Clone();
                    listProperty.Add(new KValue(prop.Type, timeLineBase));
                }
                else
                {
                    listProperty.Add(prop);
                }
            }
            return new ActionParam(elementId, actionId, actionType, bPreView, listProperty);
        }
    }

    public class ValueChangedParam
    {
        public uint id;
        public EnumInstanceType instanceType;
        public EnumPropertyType propertyType;
        public Object oldValue;
        public Object newValue;
        /// <summary>
        /// The parameters come in new-then-old order, the reverse of the field declarations, so
        /// callers must pass newValue before oldValue.
        /// </summary>
        public ValueChangedParam(uint _id, EnumInstanceType _instanceType, EnumPropertyType _propertyType,
            Object _newValue, Object _oldValue)
        {
            id = _id;
            instanceType = _instanceType;
            propertyType = _propertyType;
            newValue = _newValue;
            oldValue = _oldValue;
        }
    }

    /// <summary>
    /// Wraps a list of selected IDs. The list is stored by reference, and the receiver hands in its
    /// own reused lists, so the contents change when the next selection event arrives.
    /// </summary>
    public class ElementsSelectedParam
    {
        public List<uint> listSelectElements;
        public ElementsSelectedParam(List<uint> _listSelectElements)
        {
            listSelectElements = _listSelectElements;
        }
    } 

    /// <summary>
    /// Holds a parent and child element ID pair, both 0 until they are set.
    /// </summary>
    public class KObjecPackInfo
    {
        private uint m_ParentElementID = 0;
        private uint m_ChildElementID = 0;
        public uint ParentElementID
        {
            set { m_ParentElementID = value; }
            get { return m_ParentElementID; }
        }

        public uint ChildElementID
        {
            set { m_ChildElementID = value; }
            get { return m_ChildElementID; }
        }
    }
    /// <summary>
    /// Carries an event ID and up to two untyped parameters to the views; the one-parameter
    /// constructor leaves Param2 null.
    /// </summary>
    public class PlotEventArg 
    {
        public ViewEventId EventId;
        public object Param1;
        public object Param2;
        public PlotEventArg(ViewEventId id, object Param1)
        {
            EventId = id;
            this.Param1 = Param1;
            this.Param2 = null;
        }
        public PlotEventArg(ViewEventId id, object Param1, object Param2)
        {
            EventId = id;
            this.Param1 = Param1;
            this.Param2 = Param2;
        }
    }
}
