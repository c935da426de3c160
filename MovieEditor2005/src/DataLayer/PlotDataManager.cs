/*
 * Holds the plot editor's shared state behind one static instance and routes element, action,
 * plot-property, grouping and playback changes through it: each change goes to the engine through
 * CommandHelper, is cached in PlotDataLayer, and is then announced to each registered IView as a
 * PlotEventArg. Init must run first, because it creates the data layer and registers the history
 * and environment managers as views. The three value-changing methods skip unchanged values and
 * skip the engine call when the sender is the data layer itself. Most public methods catch
 * exceptions and report them in a message box. Saving and loading convert this state to and from
 * XML through XmlConverter, and loading replays saved elements through the same add and change
 * methods before binding children to their parents.
 */
using MovieEditor2005.History;
using MovieEditor2005.ObjectPack;
using MovieEditor2005.XmlFile;
using ResourcePack;
using System;
using System.Collections.Generic;
using System.Linq;
using MovieEditor2005.Environment;
using System.Windows.Forms;
using MovieEditor2005.TimeLine;
using System.Xml.Linq;
namespace MovieEditor2005.DataLayer
{
    public class PlotDataManager
    {
        /// <summary>
        /// Created once when the class is first used. Methods below mix Instance and this, which
        /// are the same object when called through Instance.
        /// </summary>
        private static PlotDataManager s_DataManager = new PlotDataManager();
        public static PlotDataManager Instance
        {
            get
            {
                return s_DataManager;
            }
        }
        //电影编辑状态标志
        private EnumMovieEditorState m_EditorState = EnumMovieEditorState.MES_NONE;
        /// <summary>
        /// Read-only from outside; only ChangeMovieEditorState writes the backing field.
        /// </summary>
        public EnumMovieEditorState EditorState
        {
            get
            {
                return m_EditorState;
            }
            
        }
        //动画帧开始帧数
        private int m_nTimeShaft;
        /// <summary>
        /// Offset added to the relative frame in m_nTimeShaft before any frame reaches the engine;
        /// with StartFrame 100 and TimeShaft 5 the engine seeks frame 105.
        /// </summary>
        private int m_nStartFrame;

        public int StartFrame
        {
            get { return m_nStartFrame; }
            set { m_nStartFrame = value; }
        }
        //是否自动循环开关
        private bool m_bEnableRangePlay;

        /// <summary>
        /// When true, ChangeMovieEditorState sends RangeBeginFrame..EndFrame to the engine as a
        /// loop range and pulls the current frame into it; when false the engine gets 0 and -1 as
        /// range arguments.
        /// </summary>
        public bool EnableRangePlay
        {
            get { return m_bEnableRangePlay; }
            set { m_bEnableRangePlay = value; }
        }
        //循环开始帧数
        private int m_nRangeBeginFrame;

        public int RangeBeginFrame
        {
            get { return m_nRangeBeginFrame; }
            set { m_nRangeBeginFrame = value; }
        }
        //循环结束帧数
        private int m_nEndFrame;

        /// <summary>
        /// Backed by the loop-end field; RangeBeginFrame and EndFrame are both relative to
        /// StartFrame, like TimeShaft.
        /// </summary>
        public int EndFrame
        {
            get { return m_nEndFrame; }
            set { m_nEndFrame = value; }
        }

        public int TimeShaft
        {
            get { return m_nTimeShaft; }
            set { m_nTimeShaft = value; }
        }
        //电影数据
        private PlotDataLayer m_PlotDataLayer;

        /// <summary>
        /// Null until Init runs, and nearly every method below dereferences it.
        /// </summary>
        public PlotDataLayer PlotData
        {
            get { return m_PlotDataLayer; }
        }
        
        private List<uint> m_listElementAniGroup = new List<uint>();

        /// <summary>
        /// Returns the list itself rather than a copy, so edits made through it raise no
        /// ElementAniGroupAdded event.
        /// </summary>
        public List<uint> ListElementAniGroup
        {
            get { return m_listElementAniGroup; }
        }

        /// <summary>
        /// Public so XmlConverter.XmlToEditorData can fill it by ref while loading;
        /// UpdataCameraData moves its camera array to and from the engine.
        /// </summary>
        public EditorData m_EditorData = new EditorData();

        List<IView> m_listView = new List<IView>();
        /// <summary>
        /// No duplicate check: a view registered twice receives every event twice.
        /// </summary>
        public void AddView(IView pIView)
        {
            m_listView.Add(pIView);
        }
        /// <summary>
        /// Removes only the first matching registration; a view that was never added is ignored.
        /// </summary>
        public void RemoveView(IView pIView)
        {
            m_listView.Remove(pIView);
        }
        //对所有监视者进行消息更新  
        public void UpdateAllView(Object pSender, PlotEventArg pEvent)
        {
            // Views are called in registration order, and Count is read on each pass, so a view
            // added during dispatch also receives this event.
            for (int i = 0; i < m_listView.Count; i++)
            {
                IView pIView = m_listView[i];
                pIView.UpdateView(pSender, pEvent);
            }
        }
        //对所有监视者进行消息更新
        public void UpdateAllView(Object pSender, ViewEventId EventId, Object param1, Object param2)
        {
            // One event object is built and shared by every view.
            PlotEventArg pEvent = new PlotEventArg(EventId, param1, param2);
            for (int i = 0; i < m_listView.Count; i++)
            {
                IView pIView = m_listView[i];
                pIView.UpdateView(pSender, pEvent);
            }
        }
        /// <summary>
        /// 刷新所有监视者
        /// </summary>
        /// <param name="sender"></param>
        public void RefreshAllView(Object sender)
        {
            // Refresh is sent with a null parameter.
            PlotEventArg pEvent = new PlotEventArg(ViewEventId.Refresh, null);
            Instance.UpdateAllView(sender, pEvent);
        }
        /// <summary>
        /// 初始化数据层管理器
        /// </summary>
        public void Init()
        {
            try
            {
                //添加数据监视者
                m_PlotDataLayer = new PlotDataLayer();
                // The history manager is registered before the environment manager, so it receives
                // each event first.
                AddView(KHistoryManager.Instance);
                AddView(KEnvironmentManager.Instance);
                // Adds the animation-length and bind-edit-transform action properties to the
                // history manager's filter list.
                KHistoryManager.Instance.AddFilterPropertyType(EnumPropertyType.EPT_Action_Animation_AniLength);
                KHistoryManager.Instance.AddFilterPropertyType(EnumPropertyType.EPT_Action_Bind_EditTrans);
            }
            catch (Exception ex)
            {
                // Failures are shown and swallowed; if the PlotDataLayer constructor threw, the
                // data layer stays null.
                string errStr = "PlotDataManager::Init :" + ex.Message;
                MessageBox.Show(errStr);
            }
        }

        public void AddElementAniGroup(uint elementId)
        {
            // A duplicate ID is ignored without an event, so re-adding an ID already in the list
            // has no effect.
            bool isContain = m_listElementAniGroup.Contains(elementId);
            if(!isContain)
            {
                m_listElementAniGroup.Add(elementId);
                // The event carries only the element ID.
                PlotEventArg pEvent = new PlotEventArg(ViewEventId.ElementAniGroupAdded, elementId);
                PlotDataManager.Instance.UpdateAllView(this, pEvent);
            }
        }
        /// <summary>
        /// Sends no event, unlike AddElementAniGroup; removing an ID that is not present does
        /// nothing.
        /// </summary>
        public void RemoveElementAniGroup(uint elementId)
        {
            m_listElementAniGroup.Remove(elementId);
        }
        /// <summary>
        /// Runs after the data layer has added the element: creates the engine object, writes the
        /// new element and object IDs back into objParam, applies the listed property values,
        /// stamps the element ID property, then adds the listed actions. All sub-steps run with
        /// bSendMessage false, so views only learn of the element through the ObjectAdded event the
        /// caller sends. Returns false after showing a message if any step throws.
        /// </summary>
        bool OnInitElement(KElement element, ObjectParam objParam, Object sender)
        {
            try
            {
                //通知引擎创建物件
                element.NewObject(objParam.obectType);
                // objParam is later sent in the ObjectAdded event, so writing the IDs here lets
                // views see the IDs of the created objects.
                objParam.elementId = element.ID;
                objParam.objId = element.MovieObject.ID;
                uint objId = element.MovieObject.ID;
                if (objParam.listValue != null)
                {
                    foreach (KValue value in objParam.listValue)
                    {
                        // With a null sender, as during loading, the sender differs from the data
                        // layer, so each value also reaches the engine.
                        PlotDataManager.Instance.ChangeObjectValue(sender, objId, value.Type, value.Value, false);
                    }
                }

                // Applied after the listed values, so this ID wins if the list also carried
                // EPT_Object_ElementID.
                PlotDataManager.Instance.ChangeObjectValue(sender, objId, EnumPropertyType.EPT_Object_ElementID, (int)element.ID, false);
                //添加物件后，要把自定义的动作插入到物件中
                if (objParam.listAction != null)
                {
                    foreach (ActionParam actionParam in objParam.listAction)
                    {
                        // Mutates the caller's ActionParam so it points at the new element.
                        actionParam.elementId = element.ID;
                        PlotDataManager.Instance.AddAction(element.ID, actionParam.actionType, actionParam.listValue, actionParam.bPreView, sender, false);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string errStr = "PlotDataManager::OnInitElement() :" + ex.Message;
                MessageBox.Show(errStr);
                return false;
            }
        }
        /// <summary>
        /// 通过Id创建物件
        /// </summary>
        /// <param name="elementId"></param>
        /// <param name="objParam"></param>
        /// <param name="sender"></param>
        /// <returns></returns>
        public KElement AddNewElementById(uint elementId,ObjectParam objParam, Object sender)
        {
            try
            {
                // Keeps the caller's ID; loading uses this to reproduce saved element IDs.
                KElement element = m_PlotDataLayer.AddElement(elementId);//添加物件
                if (!OnInitElement(element, objParam, sender))
                {
                    return null;
                }
                
                // Sent only after OnInitElement succeeds; on failure no view hears about the
                // element.
                PlotEventArg pEvent = new PlotEventArg(ViewEventId.ObjectAdded, element, objParam);//更新界面
                UpdateAllView(sender, pEvent);
                // With the config flag on, each created element also joins the animation-group
                // list, sending ElementAniGroupAdded after ObjectAdded.
                if (EditorConfig.Instance.AutoAddAniGroup)
                {
                    AddElementAniGroup(element.ID);
                }
                return element;
            }
            catch (Exception ex)
            {
                string errStr = "PlotDataManager::AddNewElementById(uint ,EnumObjectType) :" + ex.Message;
                MessageBox.Show(errStr);
                return null;
            }
            
        }
        /// <summary>
        /// 添加新物件
        /// </summary>
        /// <param name="objParam"></param>
        /// <param name="sender"></param>
        /// <returns></returns>
        public KElement AddNewElement(ObjectParam objParam,Object sender)
        {
            try
            {
                // The data layer picks the new element's ID here; the rest matches
                // AddNewElementById.
                KElement element = m_PlotDataLayer.AddElement();//添加物件 
                if (!OnInitElement(element, objParam, sender))
                {
                    return null;
                }
                PlotEventArg pEvent = new PlotEventArg(ViewEventId.ObjectAdded, element, objParam);//更新界面
                UpdateAllView(sender, pEvent);
                if (EditorConfig.Instance.AutoAddAniGroup)
                {
                    PlotDataManager.Instance.AddElementAniGroup(element.ID);
                }
                return element;
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::AddNewElement :" + ex.Message;
                MessageBox.Show(errStr);
                return null;
            }
            
        }
        public KAction AddAction(uint elementID, EnumActionType actionType, Object sender, bool bSendMessage)
        {
            // Adds an action with no initial values and preview off.
            return AddAction(elementID, actionType, null,false, sender, bSendMessage);
        }

        /// <summary>
        /// Creates the action on the element, applies each value through ChangeActionValue with no
        /// per-value events, then optionally sends one ActionAdded event carrying a snapshot list
        /// of the action's values.
        /// </summary>
        public KAction AddAction(uint elementID, EnumActionType actionType,List<KValue> listValue,bool bPreView, Object sender, bool bSendMessage)
        {
            KAction action = null;
           
            try
            {
                KElement element = m_PlotDataLayer.GetElement(elementID);//获取元素类型
                action = element.AddAction(actionType,bPreView);//添加动作

                //给action的属性赋值
                if(listValue!=null)
                {
                    foreach (KValue value in listValue)
                    {
                        // The sender is the manager, not the data layer, so ChangeActionValue
                        // forwards each value to the engine and clamps timeline values to the
                        // action's span.
                        PlotDataManager.Instance.ChangeActionValue(this, action.ID, value.Type, value.Value, false);
                    }
                }
                //更新界面
                if (bSendMessage)
                {
                    // A new list, so adding or removing values on the action later does not change
                    // this event's list; the KValue items themselves are shared.
                    List<KValue> values = new List<KValue>(action.Values);
                    ActionParam pActionParam = new ActionParam(elementID, action.ID, actionType,bPreView,values);
                    PlotEventArg pEvent = new PlotEventArg(ViewEventId.ActionAdded, action, pActionParam);
                    PlotDataManager.Instance.UpdateAllView(sender, pEvent);
                }
                
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::AddAction :" + ex.Message;
                MessageBox.Show(errStr);
            }
            // Returned even when a later step threw, so the caller may get a created action after
            // an error message, or null if lookup or creation failed.
            return action;
        }
        /// <summary>
        /// Finds the owning element through the action's object ID, removes the action and sends
        /// ActionRemoved; a missing action or element returns silently with no event.
        /// </summary>
        public void RemoveAction(uint nActionID,Object sender)
        {
            try
            {
                KAction action = m_PlotDataLayer.GetAction(nActionID);//获得动作
                if (action == null)
                {
                    return;
                }
                KElement element = m_PlotDataLayer.GetElementByObjectId(action.ObjectID);//获得物件类型
                if (element == null)
                {
                    return;
                }
                element.RemoveAction(action.ID);//从动作列表移除动作
                // Built after removal from the action object still held here, so views get its
                // element ID, type, preview flag and values.
                List<KValue> values = new List<KValue>(action.Values);
                ActionParam pActionParam = new ActionParam(element.ID, action.ID, action.Type,action.IsPreView, values);
                PlotEventArg pEvent = new PlotEventArg(ViewEventId.ActionRemoved, action, pActionParam);
                //通知界面移除动作
                PlotDataManager.Instance.UpdateAllView(sender, pEvent);
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::RemoveAction :" + ex.Message;
                MessageBox.Show(errStr);
            }
        }
        //清除电影数据
        public void ClearPloatData()
        {
            // Frames are reset before the engine is cleared. History is cleared and then disabled
            // so a following load is not recorded; _LoadXml and LoadToMap re-enable it, and a new
            // empty plot must set KHistoryManager.Instance.Enable itself.
            m_nTimeShaft = 0;
            m_nStartFrame = 0;
            // RangeBeginFrame, EndFrame, EnableRangePlay and the editor state are not reset here.
            CommandHelper.ClearPlot();//告诉引擎清空
            m_PlotDataLayer.Clear();
            // No view is notified anywhere in this method.
            m_listElementAniGroup.Clear();

            KHistoryManager.Instance.ClearHistory();//清除掉历史记录
            KHistoryManager.Instance.Enable = false;
        }

        public void RemoveElementByObjectId(uint nObjectId, Object sender)
        {
            // Parent unbinding, child removals and this removal form one undo group. EndGroup runs
            // in the finally block, so an early return or exception still closes it.
            KHistoryManager.Instance.BeginGroup("删除物件");
            try
            {
                KElement element = m_PlotDataLayer.GetElementByObjectId(nObjectId);//获取物件元素
                if (element == null)
                {
                    return;
                }
                
                // Built before the unbinding and child removals run, and sent later with
                // ObjectRemoved.
                ObjectParam pParam =  Helper.BulidObjectParam(element);

                // uint.MaxValue is the no-parent marker, matching the placeholders passed for a
                // new group in PackObject.
                if(element.ParentID!=uint.MaxValue)
                {
                    KElement parentElement = m_PlotDataLayer.GetElement(element.ParentID); //把与父元素解绑的操作也添加到历史记录里
                    // Goes through UnPackObject with messages on, so the UnPackObj event also
                    // reaches the history manager while the group is open.
                    PlotDataManager.Instance.UnPackObject(sender, parentElement.MovieObject.ID, element.MovieObject.ID, true, true);
                }
                
                // Each child is removed recursively through this same method, which opens a nested
                // group and unbinds the child from this element before removing it. For a chain A
                // to B to C, removing A removes C from the data layer first, then B, then A.
                uint[] childIds = element.ChildIDs;//把与子元素解绑的操作也添加到历史记录里
                foreach(uint childid in childIds)
                {
                    KElement child = m_PlotDataLayer.GetElement(childid);
                    PlotDataManager.Instance.RemoveElementByObjectId(child.MovieObject.ID, sender);
                }
                RemoveElementAniGroup(element.ID);
                m_PlotDataLayer.RemoveElement(element);//删除物件

                PlotEventArg pEvent = new PlotEventArg(ViewEventId.ObjectRemoved, element, pParam);
                //通知界面移除物件
                PlotDataManager.Instance.UpdateAllView(sender, pEvent);
            }
            catch (Exception ex)
            {
                string errStr = "PlotDataManager::RemoveElementByObjectId :" + ex.Message;
                MessageBox.Show(errStr);
            }
            finally
            {
                KHistoryManager.Instance.EndGroup();
            }
        }

        /// <summary>
        /// Same steps as RemoveElementByObjectId but looked up by element ID; children are still
        /// removed through RemoveElementByObjectId.
        /// </summary>
        public void RemoveElement(uint nElementId, Object sender)
        {
            KHistoryManager.Instance.BeginGroup("删除物件");
            try
            {
                KElement element = m_PlotDataLayer.GetElement(nElementId);//获取物件元素
                if (element == null)
                {
                    return;
                }

                ObjectParam pParam = Helper.BulidObjectParam(element);

                if (element.ParentID != uint.MaxValue)
                {
                    KElement parentElement = m_PlotDataLayer.GetElement(element.ParentID); //把与父元素解绑的操作也添加到历史记录里
                    PlotDataManager.Instance.UnPackObject(sender,parentElement.MovieObject.ID, element.MovieObject.ID, true, true);
                }

               

                uint[] childIds = element.ChildIDs;//把与子元素解绑的操作也添加到历史记录里
                foreach (uint childid in childIds)
                {
                    KElement child = m_PlotDataLayer.GetElement(childid);
                    PlotDataManager.Instance.RemoveElementByObjectId(child.MovieObject.ID,sender);
                }

                RemoveElementAniGroup(element.ID);
                m_PlotDataLayer.RemoveElement(element);//删除物件

                PlotEventArg pEvent = new PlotEventArg(ViewEventId.ObjectRemoved, element, pParam);
                //通知界面移除物件
                PlotDataManager.Instance.UpdateAllView(sender, pEvent);
            }
            catch (Exception ex)
            {
                string errStr = "PlotDataManager::RemoveElement :" + ex.Message;
                MessageBox.Show(errStr);
            }
            finally
            {
                KHistoryManager.Instance.EndGroup();
            }
        }

        /// <summary>
        /// Decides whether a change is skipped. A resource-name change that
        /// Helper.CanChangeBodyType rejects is reported as equal, so ChangeObjectValue keeps the
        /// old resource without an error. Otherwise the old value's Equals is used, so a null old
        /// value throws into the caller's catch.
        /// </summary>
        bool ValueEquals(EnumPropertyType propertyType, Object oldValue, Object value)
        {
            //跨身体类型不允许替换资源
            if(propertyType == EnumPropertyType.EPT_RESOURCE_NAME && !Helper.CanChangeBodyType((string)oldValue, (string)value))
            {
                return true;
            }
            return oldValue.Equals(value);
        }

        /// <summary>
        /// Resource names are always loaded, whatever bUpdate says; every other property reaches
        /// the engine only when bUpdate is true. A material-model change calls ChangeMaterialModel
        /// and then also the generic SetObjectProperty.
        /// </summary>
        void SetObjValueToEngine(uint nObjectId, EnumPropertyType propertyType, Object value,bool bUpdate)
        {
            if (propertyType == EnumPropertyType.EPT_RESOURCE_NAME)
            {
                LoadModelToObject(nObjectId, (string)value);
            }
            else
            {
                if (bUpdate)
                {
                    if (propertyType == EnumPropertyType.EPT_Material_ModelName)
                    {
                        CommandHelper.ChangeMaterialModel(nObjectId, (string)value);
                    }
                    CommandHelper.SetObjectProperty(nObjectId, propertyType, 0, value);
                }
            }
        }

        /// <summary>
        /// 更改物件属性值
        /// </summary>
        /// <param name="nObjectId"></param>
        /// <param name="propertyType"></param>
        /// <param name="value"></param>
        /// <param name="sender"></param>
        /// <param name="bSendMessage"></param>
        public void ChangeObjectValue(Object sender, uint nObjectId, EnumPropertyType propertyType, Object value,bool bSendMessage)
        {
            try
            {
                // Order is compare, engine, cache, notify: the engine is updated before
                // obj[propertyType] is written, so if the engine call throws the cached value
                // stays unchanged.
                KObject obj = m_PlotDataLayer.GetObject(nObjectId);//获取Object
                Object oldValue = obj[propertyType];
                if (ValueEquals(propertyType, oldValue, value))//值相等就不改变直接返回
                {
                    return;
                }
                // Passing the data layer as sender means only the cache is updated; any other
                // sender, including null, also updates the engine.
                SetObjValueToEngine(nObjectId, propertyType, value, sender != m_PlotDataLayer);
                obj[propertyType] = value;
                //更新界面
                if (bSendMessage)
                {
                    // The event carries both the new and the old value.
                    ValueChangedParam pParam = new ValueChangedParam(nObjectId, EnumInstanceType.EIT_Object, propertyType, value, oldValue);
                    PlotEventArg pEvent = new PlotEventArg(ViewEventId.ValueChanged, obj, pParam);
                    UpdateAllView(sender, pEvent);
                }
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::ChangeObjectValue :" + ex.Message;
                MessageBox.Show(errStr);
            }
        }
        /// <summary>
        /// 更改动作属性
        /// </summary>
        /// <param name="nActionId"></param>
        /// <param name="propertyType"></param>
        /// <param name="value"></param>
        /// <param name="sender"></param>
        /// <param name="bSendMessage"></param>
        public void ChangeActionValue(Object sender, uint nActionId, EnumPropertyType propertyType, Object value, bool bSendMessage)
        {
            try
            {
                // Compared with plain Equals, so the resource-name rule of ValueEquals does not
                // apply to actions.
                KAction action = m_PlotDataLayer.GetAction(nActionId);//获取Action
                Object oldValue = action[propertyType];
                if (oldValue.Equals(value))//值相等就不改变直接返回
                {
                    return;
                }
                if (sender != m_PlotDataLayer)
                {
                    // Timeline values are changed in place before reaching the engine, clamped to
                    // the action's length counted from zero: an action spanning frames 10 to 40
                    // gets a useful range of 0 to 30.
                    if(value is KTimeLineBase)
                    {
                        KTimeLineBase bl = value as KTimeLineBase;
                        bl.UsefulRangeMin = 0;
                        bl.UsefulRangeMax = action.EndFrame - action.StartFrame;
                    }
                    CommandHelper.SetActionProperty(nActionId, propertyType, 0, value);
                }
                action[propertyType] = value;
                //更新界面
                if (bSendMessage)
                {
                    ValueChangedParam pParam = new ValueChangedParam(nActionId, EnumInstanceType.EIT_Action, propertyType, value, oldValue);
                    PlotEventArg pEvent = new PlotEventArg(ViewEventId.ValueChanged, action, pParam);
                    UpdateAllView(sender, pEvent);
                }
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::ChangeActionValue :" + propertyType.ToString() + ex.Message;
                MessageBox.Show(errStr);
            }
        }
        /// <summary>
        /// 更改电影属性
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="propertyType"></param>
        /// <param name="value"></param>
        /// <param name="bSendMessage"></param>
        public void ChangePlotValue(Object Sender, EnumPropertyType propertyType, Object value, bool bSendMessage)
        {
            try
            {
                // Same compare, engine, cache, notify order as the object and action versions; the
                // event uses instance ID 0 with EIT_Plot.
                KPlotProperty plotProperty = m_PlotDataLayer.PlotProperty;
                Object oldValue = plotProperty[propertyType];//获取旧的值
                if (oldValue.Equals(value))//值相等就不改变直接返回
                {
                    return;
                }
                if (Sender != m_PlotDataLayer)
                {
                    CommandHelper.SetPlotProperty(propertyType, value);
                }
                plotProperty[propertyType] = value;
                //更新界面
                if (bSendMessage)
                {
                    ValueChangedParam pParam = new ValueChangedParam(0, EnumInstanceType.EIT_Plot, propertyType, value, oldValue);
                    PlotEventArg pEvent = new PlotEventArg(ViewEventId.ValueChanged, plotProperty, pParam);
                    UpdateAllView(Sender, pEvent);
                }
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::ChangePlotValue :" + propertyType.ToString() + ex.Message;
                MessageBox.Show(errStr);
            }
        }
        /// <summary>
        /// 绑定上父物件
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="nObjectId"></param>
        /// <param name="nSubObjectId"></param>
        /// <param name="bSpaceTurn"></param>
        /// <param name="bSendMessage"></param>
        public void PackObject(Object Sender, uint nObjectId, uint nSubObjectId, bool bSpaceTurn,bool bSendMessage)
        {
            try
            {
                // KPackObjTool does the binding and also receives bSendMessage; this method only
                // adds the PackObj event, keyed by element IDs rather than the object IDs it was
                // given, with bSpaceTurn as the extra parameter.
                KPackObjTool.Instance.PackObj(nObjectId, nSubObjectId, bSpaceTurn, Sender, bSendMessage);//真正绑定物件 绑定和解绑都要用来操作
                if (bSendMessage)
                {
                    KObjecPackInfo pack = new KObjecPackInfo();
                    KElement parentElement = PlotDataManager.Instance.PlotData.GetElementByObjectId(nObjectId);
                    KElement subElement = PlotDataManager.Instance.PlotData.GetElementByObjectId(nSubObjectId);
                    pack.ParentElementID = parentElement.ID;
                    pack.ChildElementID = subElement.ID;
                    PlotEventArg pEvent = new PlotEventArg(ViewEventId.PackObj, pack, bSpaceTurn);
                    UpdateAllView(Sender, pEvent);
                }
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::PackObject :" + ex.Message;
                MessageBox.Show(errStr);
            }
        }
        /// <summary>
        /// 解绑父物件
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="nObjectId"></param>
        /// <param name="nSubObjectId"></param>
        /// <param name="bSpaceTurn"></param>
        /// <param name="bSendMessage"></param>
        public void UnPackObject(Object Sender, uint nObjectId, uint nSubObjectId, bool bSpaceTurn, bool bSendMessage)
        {
            try
            {
                // Mirror of PackObject: the tool unbinds, then an UnPackObj event with the same
                // element-ID payload is sent.
                KPackObjTool.Instance.UnPackObj(nObjectId, nSubObjectId, bSpaceTurn, Sender, bSendMessage);//真正解绑物件
                if (bSendMessage)
                {
                    KObjecPackInfo pack = new KObjecPackInfo();
                    KElement parentElement = PlotDataManager.Instance.PlotData.GetElementByObjectId(nObjectId);
                    KElement subElement = PlotDataManager.Instance.PlotData.GetElementByObjectId(nSubObjectId);
                    pack.ParentElementID = parentElement.ID;
                    pack.ChildElementID = subElement.ID;
                    PlotEventArg pEvent = new PlotEventArg(ViewEventId.UnPackObj, pack, bSpaceTurn);
                    UpdateAllView(Sender, pEvent);
                }
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::UnPackObject :" + ex.Message;
                MessageBox.Show(errStr);
            }
        }
        /// <summary>
        /// 创建组物体
        /// </summary>
        /// <param name="listSelectedElements"></param>
        /// <param name="bSpaceTurn"></param>
        /// <param name="sender"></param>
        /// <param name="bSendMessage"></param>
        public void PackObject(List<uint> listSelectedElements,bool bSpaceTurn,Object sender,bool bSendMessage,string groupName)
        {
            try
            {
                // The group is placed at the mean of the selected elements' translations; two
                // elements at X 0 and X 10 give the group TranX 5. Rotation and scale are not
                // averaged.
                float3 pos;
                pos.x = 0;
                pos.y = 0;
                pos.z = 0;
                foreach (uint eleId in listSelectedElements)
                {
                    KElement element = m_PlotDataLayer.GetElement(eleId);
                    KObject obj = element.MovieObject;
                    KTRSValue trsValue = obj[EnumPropertyType.EPT_Object_Trans] as KTRSValue;
                    pos.x += trsValue.TranX;
                    pos.y += trsValue.TranY;
                    pos.z += trsValue.TranZ;
                }
                int nElementCount = listSelectedElements.Count;
                pos.x = pos.x / nElementCount;
                pos.y = pos.y / nElementCount;
                pos.z = pos.z / nElementCount;
                // The same TRS value fills both the current and the initial transform, with unit
                // scale and zero rotation.
                KTRSValue groupTrsValue = new KTRSValue();
                groupTrsValue.TranX = pos.x;
                groupTrsValue.TranY = pos.y;
                groupTrsValue.TranZ = pos.z;
                groupTrsValue.ScaleX = 1;
                groupTrsValue.ScaleY = 1;
                groupTrsValue.ScaleZ = 1;
                groupTrsValue.RotationX = 0;
                groupTrsValue.RotationY = 0;
                groupTrsValue.RotationZ = 0;
                // Fixed mesh path used both as the ObjectParam resource and as the
                // EPT_RESOURCE_NAME value.
                string resPath = "data\\source\\doodad\\通用\\路标\\xwj_战旗001.mesh";
                if (groupName == null)
                {
                    // The default name is a fixed prefix plus CurElementID padded to three digits,
                    // so ID 7 gives the suffix 007 and 1234 stays 1234.
                    groupName = "组"+ Instance.PlotData.CurElementID.ToString("D3");
                }
                    
                //开始创建组元素
                List<KValue> values = new List<KValue>();
                values.AddRange(new KValue[]{
                    new KValue(EnumPropertyType.EPT_RESOURCE_NAME,resPath),
                    new KValue(EnumPropertyType.EPT_TEXT,groupName),
                    new KValue(EnumPropertyType.EPT_Object_Trans,groupTrsValue),
                    new KValue(EnumPropertyType.EPT_Object_InitTrans,groupTrsValue)
                });
                // OnInitElement writes the real element and object IDs into this objectParam once
                // the element exists.
                ObjectParam objectParam = new ObjectParam(uint.MaxValue, uint.MaxValue, EnumObjectType.MOT_GROUP, resPath, values, new List<ActionParam>());
                // AddNewElement sends ObjectAdded regardless of bSendMessage; only the pack events
                // below follow that flag.
                KElement newElement = PlotDataManager.Instance.AddNewElement(objectParam, sender);//添加物件
                KObject parentObj = newElement.MovieObject;
                //根据选择的物件列表创建绑定物件
                List<uint> listSelectElement = new List<uint>(listSelectedElements);
                foreach (uint eleId in listSelectElement)
                {
                    KElement element = m_PlotDataLayer.GetElement(eleId);
                    KObject obj = element.MovieObject;
                    Instance.PackObject(sender, parentObj.ID, obj.ID, bSpaceTurn, bSendMessage);
                }
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::PackObject :" + ex.Message;
                MessageBox.Show(errStr);
            }
        }
        /// <summary>
        /// 加载资源到引擎
        /// </summary>
        /// <param name="nObjectId"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private bool LoadModelToObject(uint nObjectId, string filename)
        {
            // An empty name returns false before anything reaches the engine; SetObjValueToEngine
            // ignores the return value.
            if (filename == String.Empty)
            {
                return false;
            }

            KObject obj = m_PlotDataLayer.GetObject(nObjectId);
            if (obj == null)
            {
                return false;
            }
            // Only these object types get ResourceType updated, first from the registered resource
            // info and, if none is found, from the file path; every type still has the model
            // loaded below.
            if (obj.Type == EnumObjectType.MOT_DOODAD || obj.Type == EnumObjectType.MOT_PLAYER 
                || obj.Type == EnumObjectType.MOT_STATUS || obj.Type == EnumObjectType.MOT_GROUP
                || obj.Type == EnumObjectType.MOT_POINTLIGHT || obj.Type == EnumObjectType.MOT_MATERIAL)//先处理这几种类型
            {
                KResourceInfo pResourceInfo = ResourceHelper.Instance.GetResource(filename);
                if (pResourceInfo != null)
                {
                    obj.ResourceType = RTConvert.RTtoERT(pResourceInfo.ResourceType);
                }
                else
                {
                    obj.ResourceType = RTConvert.RTtoERT(ResourceHelper.Instance.GetResouceTypeByPath(filename));
                }
            }
            CommandHelper.LoadModelToObject(nObjectId,filename);

            return true;
        }

        /// <summary>
        /// 摄像机需要特殊处理
        /// </summary>
        /// <param name="bToEditorData"></param>
        public void UpdataCameraData(bool bToEditorData)
        {
            // True pulls the camera position, look-at and roll array from the engine into
            // m_EditorData; false pushes the stored array back to the engine.
            if (bToEditorData)
            {
                this.m_EditorData.CameraPosAnLookAtRoll = (float[])CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraPosLookAtRoll);
            }
            else
            {
                CommandHelper.SetEditorProperty(EnumPropertyType.EPT_Editor_CameraPosLookAtRoll, m_EditorData.CameraPosAnLookAtRoll);
            }
        }
        
        public bool SaveToXml(string filename)
        {
            try
            {
                // Pulls the live camera first so the file stores the current view rather than the
                // one last loaded.
                this.UpdataCameraData(true);
                XElement xRootEle = XmlConverter.PlotDataToXml(m_PlotDataLayer);
                //指定物件建立动画组
                XElement xtempEle = XmlConverter.ListElementAinGroupToXml(this.m_listElementAniGroup);
                //编辑器数据
                XElement xEditorDataEle = XmlConverter.EditorDataToXml(this.m_EditorData);
                // Both lists are appended under the plot root, which is the element the load
                // methods read them back from.
                xRootEle.Add(xtempEle);
                xRootEle.Add(xEditorDataEle);
                XDocument document = new XDocument(xRootEle);
                document.Declaration = new XDeclaration("1.0", "utf-8", "true");
                document.Save(filename);
                return true;
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::SaveToXml :" + ex.Message;
                MessageBox.Show(errStr);
                return false;
            }
        }

        /// <summary>
        /// Parses the file, replays the plot through _LoadFormPlotData, restores the
        /// animation-group list and camera, and only then re-enables history. Existing plot data is
        /// not cleared here, and on any failure history is left as it was.
        /// </summary>
        public bool _LoadXml(string filename)
        {
            try
            {
                // XElement.Load throws on a missing or malformed file, which the catch reports.
                XElement xRootEle = XElement.Load(filename);
                PlotSaveData plotSaveData = XmlConverter.XmlToPlotDataEx(xRootEle);//获取Xml中的电影数据
                List<uint> listElementAniGroup = XmlConverter.XmlToListElementAinGroup(xRootEle);//指定物件建立动画组
                _LoadFormPlotData(plotSaveData);//加载电影数据
                foreach (uint elementId in listElementAniGroup)
                {
                    // Goes through AddElementAniGroup, so IDs already added by the AutoAddAniGroup
                    // setting are skipped and each new one sends an event.
                    AddElementAniGroup(elementId);
                }

                bool hasEditorData = XmlConverter.XmlToEditorData(xRootEle, ref m_EditorData);//摄像机数据
                if (hasEditorData)
                {
                    // Pushed to the engine only when the file contained editor data.
                    PlotDataManager.Instance.UpdataCameraData(false);
                }
                KHistoryManager.Instance.Enable = true;
                
                return true;
            }
            catch (Exception ex)
            {
                string errStr = "PlotDataManager::_LoadXml :" + ex.Message;
                MessageBox.Show(errStr);
                return false;
            }
        }

        /// <summary>
        /// Same sequence as _LoadXml except the saved map ID is replaced by nMapId, which views
        /// receive through the BeforeLoadScene and AfterLoadScene events.
        /// </summary>
        public bool LoadToMap(string filename, int nMapId)
        {
            try
            {
                XElement xRootEle = XElement.Load(filename);
                PlotSaveData plotSaveData = XmlConverter.XmlToPlotDataEx(xRootEle);//获取Xml中的电影数据
                List<uint> listElementAniGroup = XmlConverter.XmlToListElementAinGroup(xRootEle);//指定物件建立动画组
                plotSaveData.nMapId = nMapId;
                _LoadFormPlotData(plotSaveData);//加载电影数据
                foreach (uint elementId in listElementAniGroup)
                {
                    AddElementAniGroup(elementId);
                }

                bool hasEditorData = XmlConverter.XmlToEditorData(xRootEle, ref m_EditorData);//摄像机数据
                if (hasEditorData)
                {
                    PlotDataManager.Instance.UpdataCameraData(false);
                }
                KHistoryManager.Instance.Enable = true;

                return true;
            }
            catch (Exception ex)
            {
                string errStr = "PlotDataManager::_LoadXmlToMap :" + ex.Message;
                MessageBox.Show(errStr);
                return false;
            }
        }

        public bool Load(string filename)
        {
            try
            {               
                // _LoadXml catches its own exceptions and returns false, so this handler only sees
                // what escapes that one.
                return _LoadXml(filename);
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::Load :" + ex.Message;
                MessageBox.Show(errStr);
                return false;
            }
        }
        /// <summary>
        /// Used for files saved as version 1.0.0: finds the action's start frame and length among
        /// its values, then sets every timeline value's useful range to absolute frames
        /// start..start+length and calls oldConversionNew on it. An action starting at 10 with
        /// length 30.0 gets 10 to 40; a missing value leaves 0, and a length of 29.9 truncates to
        /// 29.
        /// </summary>
        private void CoverBaseLine(ActionParam acParam)
        {
            try
            {
                int nStartFrame = 0;
                int nActionLen = 0;
                foreach (KValue propertyValue in acParam.listValue)//查找动画开始帧数和动画窗口长度
                {
                    if (propertyValue.Type == EnumPropertyType.EPT_Action_StartFrame)
                    {
                        nStartFrame = (int)propertyValue.Value;
                    }
                    if (propertyValue.Type == EnumPropertyType.EPT_ActionLength)
                    {
                        // The length is boxed as a float, so it is unboxed to float before the int
                        // cast; unboxing straight to int would throw.
                        nActionLen = (int)(float)propertyValue.Value;
                    }

                }
                foreach (KValue propertyValue in acParam.listValue)//覆盖baseLine有效区域
                {
                    if(propertyValue.Value is KTimeLineBase)
                    {
                        KTimeLineBase timeLine = propertyValue.Value as KTimeLineBase;
                        timeLine.UsefulRangeMin = nStartFrame;
                        timeLine.UsefulRangeMax = nStartFrame + nActionLen;
                        timeLine.oldConversionNew();
                    }
                }
            }
            catch (Exception ex)
            {
                string errStr = "XmlConverter::CoverBaseLine :" + ex.Message;
                MessageBox.Show(errStr);
            }
        }

        /// <summary>
        /// Recreates one saved element with a null sender, so every value reaches the engine. With
        /// bNewId true the data layer picks a fresh ID; with false the saved ID is kept and
        /// ParentID restored, leaving the binding itself to _ProcessGroup. Actions are added with
        /// preview off and ActionAdded events on.
        /// </summary>
        private KElement _LoadElement(ElementData elemData, bool bNewId,bool bCoverBaseLine)
        {
            try
            {
                KElement element = null;

                if (bNewId)
                {
                    element = Instance.AddNewElement(elemData.objParam, null);//添加物件
                }
                else
                {
                    element = Instance.AddNewElementById(elemData.uID, elemData.objParam, null);//用Id创建物件对象
                    // If AddNewElementById returned null this dereference throws, and the catch
                    // below reports it and returns null.
                    element.ParentID = elemData.uParentID;
                }
                // Players are set to body type 1 in both the cached object and the engine,
                // overriding whatever the saved data held.
                if (element.MovieObject.Type == EnumObjectType.MOT_PLAYER)//若是玩家还需要设置body
                {
                    KPlayerObject obj = element.MovieObject as KPlayerObject;
                    obj.BodyType = 1;
                    CommandHelper.ChangePlayerBody(element.ID, 1);
                }
                //遍历添加动作
                foreach (ActionParam actionParam in elemData.listActionParam)
                {
                    if (bCoverBaseLine)
                    {
                        CoverBaseLine(actionParam);//覆盖baseLine有效区域
                    }
                    Instance.AddAction(element.ID, actionParam.actionType, actionParam.listValue, false, null, true);//添加动作
                }

                return element;
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::_LoadElement :" + ex.Message;
                MessageBox.Show(errStr);
                return null;
            }
        }

        /// <summary>
        /// Replays saved data in a fixed order: BeforeLoadScene, frame rate, plot properties,
        /// elements with their saved IDs, parent bindings, the element ID counter, then
        /// AfterLoadScene. A null argument returns false before any event is sent.
        /// </summary>
        private bool _LoadFormPlotData(PlotSaveData plotSaveData)
        {
            if (plotSaveData == null)
            {
                return false;
            }

            int nMapId = plotSaveData.nMapId;
            Instance.UpdateAllView(null, ViewEventId.BeforeLoadScene, nMapId, null);

            // Only the exact version string 1.0.0 turns on the timeline range conversion in
            // CoverBaseLine.
            bool bVersion100 = plotSaveData.strVersion == "1.0.0";

            float fFrameRate = plotSaveData.fFrameRate;
            // Exact float comparison: any difference from the configured rate asks the user, and
            // any answer but Yes falls back to the configured rate.
            if (fFrameRate != EditorLayer.m_fFrameRateInConfig)
            {
                DialogResult result = MessageBox.Show("帧率与配置表中不同，使用该帧率??", "注意", MessageBoxButtons.YesNo);
                if (result != DialogResult.Yes)
                {
                    fFrameRate = EditorLayer.m_fFrameRateInConfig;
                }
            }

            // Set directly on PlotData and the engine rather than through ChangePlotValue, so no
            // ValueChanged event is sent for the rate.
            Instance.PlotData.FrameRate = fFrameRate;
            CommandHelper.SetPlotProperty(EnumPropertyType.EPT_Plot_FrameRate, fFrameRate);

            foreach (KValue KValue in plotSaveData.listProperty)
            {
                // Null sender with messages on, so each changed property reaches both the engine
                // and the views.
                Instance.ChangePlotValue(null, KValue.Type, KValue.Value, true);
            }


            foreach (ElementData elemData in plotSaveData.listElementData)
            {
                this._LoadElement(elemData, false, bVersion100);
            }
            // Parents are bound only after all elements exist, so a child saved before its parent
            // still finds it.
            _ProcessGroup(Instance.PlotData.Elements);

            // Set last, so the saved counter is what remains after the elements above have been
            // added.
            Instance.PlotData.CurElementID = plotSaveData.nCurElementID;

            Instance.UpdateAllView(null, ViewEventId.AfterLoadScene, nMapId, null);

            return true;
        }

        /// <summary>
        /// Binds each element that has a parent: engine bind with the child ID first, then the
        /// parent's child list, then a PackObj event with bSpaceTurn false, bypassing KPackObjTool
        /// and PackObject. Parents are looked up across the whole plot, so a child can only bind to
        /// a parent already in PlotData.
        /// </summary>
        private static void _ProcessGroup(KElement[] Elements)
        {
            foreach (KElement element in Elements)
            {
                if (element.ParentID != uint.MaxValue)
                {
                    KElement parentElement = Instance.PlotData.GetElement(element.ParentID);
                    KObject childObj = element.MovieObject;
                    KObject parentObj = parentElement.MovieObject;
                    CommandHelper.DoPackObject(childObj.ID, parentObj.ID);
                    parentElement.AddChild(element);

                    KObjecPackInfo pack = new KObjecPackInfo();
                    pack.ParentElementID = parentElement.ID;
                    pack.ChildElementID = element.ID;
                    PlotEventArg pEvent = new PlotEventArg(ViewEventId.PackObj, pack, false);
                    Instance.UpdateAllView(null, pEvent);
                }
            }
        }

        /// <summary>
        /// 改变电影编辑器状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="EditorState"></param>
        /// <param name="bSendMessage"></param>
        public void ChangeMovieEditorState(Object sender, EnumMovieEditorState EditorState,bool bSendMessage)
        {
            // A loop range of a single frame never changes state: it only seeks to that frame and
            // returns. ChangeTimeShaft does nothing if the current frame already equals it.
            if (m_bEnableRangePlay && RangeBeginFrame == EndFrame)//如果是自动循环模式而且只有一帧，那么直接确认点击操作，不经过任何消息
            {
                ChangeTimeShaft(null, RangeBeginFrame,true);
                return;
            }
            // The parameter shadows the EditorState property. oldState keeps the requested state
            // as passed in, before the adjustments below, and is what the engine receives; the
            // adjusted value is what gets stored and announced.
            EnumMovieEditorState oldState = EditorState;
            // While playing, only PAUSE and STOP are accepted, and PAUSE becomes STOP in range
            // mode; while paused, a second PAUSE becomes PLAY; while recording, PLAY and PAUSE are
            // dropped. Dropped requests return without touching the engine or sending events.
            if (m_EditorState == EnumMovieEditorState.MES_PLAY)
            {
                switch (EditorState)
                {
                    case EnumMovieEditorState.MES_PAUSE:
                        if (m_bEnableRangePlay)
                        {
                            EditorState = EnumMovieEditorState.MES_STOP;
                        }
                        break;
                    case EnumMovieEditorState.MES_STOP:
                        break;
                    default:
                        return;
                }
            }
            else if (m_EditorState == EnumMovieEditorState.MES_PAUSE)
            {
                if (EditorState == EnumMovieEditorState.MES_PAUSE)
                {
                    EditorState = EnumMovieEditorState.MES_PLAY;
                }
            }
            else if (m_EditorState == EnumMovieEditorState.MES_REC)
            {
                if (EditorState == EnumMovieEditorState.MES_PLAY || EditorState == EnumMovieEditorState.MES_PAUSE)
                {
                    
                    return;
                }
            }
            // Frames sent to the engine are absolute. With StartFrame 100, range 5..20 and
            // TimeShaft 7, range mode sends current 107 and range 105..120; a TimeShaft of 30
            // first seeks to 5 and then sends 105.
            if (!EnableRangePlay)
            {
                CommandHelper.SetEditorState(oldState, TimeShaft + StartFrame, 0, -1);
            }
            else
            {
                if (TimeShaft < RangeBeginFrame || TimeShaft > EndFrame)
                {
                    ChangeTimeShaft(null, RangeBeginFrame,true);
                }
                CommandHelper.SetEditorState(oldState, TimeShaft + StartFrame, RangeBeginFrame + StartFrame, EndFrame + StartFrame);
            }
            // Stored after the engine call, so the engine sees the change before views do.
            m_EditorState = EditorState;

            //更新界面
            if (bSendMessage)
            {
                // Carries the stored, adjusted state rather than the requested one.
                PlotEventArg pEvent = new PlotEventArg(ViewEventId.EditStateChanged, m_EditorState);
                UpdateAllView(sender, pEvent);
            }

        }

        /// <summary>
        /// 改变动画帧数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="nTimeShaft"></param>
        /// <param name="bSendMessage"></param>
        public void ChangeTimeShaft(Object sender, int nTimeShaft, bool bSendMessage)
        {
            // Only a real change does anything. During play or record the engine is not told to
            // seek, though the frame and the event still update; in other states the engine seeks
            // to TimeShaft plus StartFrame.
            if (m_nTimeShaft != nTimeShaft)
            {
                m_nTimeShaft = nTimeShaft;
                if (m_EditorState != EnumMovieEditorState.MES_PLAY && m_EditorState != EnumMovieEditorState.MES_REC)
                {
                    CommandHelper.PlotSeekFrame(m_nTimeShaft + m_nStartFrame);
                }
                //更新界面
                if (bSendMessage)
                {
                    // The event carries the relative frame and the current editor state.
                    PlotEventArg pEvent = new PlotEventArg(ViewEventId.ChangeTimeShaft, m_nTimeShaft, m_EditorState);
                    PlotDataManager.Instance.UpdateAllView(sender, pEvent);
                }
            }
        }

        public bool ExportElementToXml(string filename, uint uElementId)
        {
            try
            {
                bool bRetCode= false;
                KElement pElement = m_PlotDataLayer.GetElement(uElementId);

                // Writes only the chosen element's data, with the same XML declaration as
                // SaveToXml.
                XElement xRootEle = XmlConverter.ExportElementDataToXml(m_PlotDataLayer, pElement);//物件数据
                XDocument document = new XDocument(xRootEle);
                document.Declaration = new XDeclaration("1.0", "utf-8", "true");
                document.Save(filename);
                bRetCode = true;
                return bRetCode;
            }
            catch (Exception ex)
            {
                String errStr = "PlotDataManager::ExportGroupToXml :" + ex.Message;
                MessageBox.Show(errStr);
                return false;
            }
        }

        /// <summary>
        /// Imports elements with fresh IDs inside one history group, in two passes: the first
        /// creates each element and maps its saved ID to the new element, the second rewrites
        /// ParentID for children whose saved parent was imported too. Saved parent 3 and child 4
        /// becoming new elements 20 and 21 gives element 21 ParentID 20. _ProcessGroup then binds
        /// only the imported elements.
        /// </summary>
        public bool ImportElementFormXml(string filename)
        {
            bool bStoreHistory = false;
            try
            {
                XElement xRootEle = XElement.Load(filename);
                List<ElementData> listElementData = XmlConverter.LoadElementData(xRootEle);
                if (listElementData.Count > 0)
                {
                    KHistoryManager.Instance.BeginGroup("导入Object");
                    // Records that the group is open, so the catch closes it only when BeginGroup
                    // ran and the normal EndGroup has not.
                    bStoreHistory = true;
                    List<KElement> olistElements = new List<KElement>();
                    Dictionary<uint, KElement> olistCurrentElement = new Dictionary<uint, KElement>();
                    foreach (ElementData elemData in listElementData)
                    {
                        KElement pElement = Instance._LoadElement(elemData, true,false);
                        if (pElement != null)
                        {
                            olistElements.Add(pElement);
                            // A saved ID appearing twice makes Dictionary.Add throw, which ends in
                            // the catch below.
                            olistCurrentElement.Add(elemData.uID, pElement);
                        }
                    }
                    foreach (ElementData elemData in listElementData)
                    {
                        if (olistCurrentElement.ContainsKey(elemData.uParentID))
                        {
                            olistCurrentElement[elemData.uID].ParentID = olistCurrentElement[elemData.uParentID].ID;
                        }
                    }
                    _ProcessGroup(olistElements.ToArray());
                }
                KHistoryManager.Instance.EndGroup();
                bStoreHistory = false;
                return true;
            }
            catch (Exception ex)
            {
                if (bStoreHistory)
                {
                    KHistoryManager.Instance.EndGroup();
                }
                string errStr = "PlotDataManager::ImportGroupFormXml :" + ex.Message;
                MessageBox.Show(errStr);
                return false;
            }
        }

        public void SetPlotResolution(int nWidth, int nHeight)
        {
            // Goes straight to the engine: PlotProperty is not updated and no view is notified.
            CommandHelper.SetPlotProperty(EnumPropertyType.EPT_Plot_ResolutionX, nWidth);
            CommandHelper.SetPlotProperty(EnumPropertyType.EPT_Plot_ResolutionY, nHeight);
        }
    }
}
