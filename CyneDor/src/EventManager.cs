/*
 * Routes editor events from senders to receivers grouped by event type. A receiver registers for a
 * whole EnumEventType category and gets every event in it, then reads EventId and the parameters
 * of the KEventArg to tell them apart. Delivery is synchronous, in registration order, on the
 * sender's thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EngineInterop;

namespace CyneDor
{
    /// <summary>
    /// 编辑器事件的类型
    /// </summary>
    public enum EnumEventType
    {
        ET_ViewEvent = 0,   // 视图发出的事件
        ET_DataEvent        // 数据发出的事件
    }

    ///////////////////
    // 视图发出的事件

    public enum EnumViewEvent
    {
        VE_NewMap = 0,   // 视图发出新建地图
        VE_OpenMap,      // 视图发出打开地图
        VE_SaveMap,      // 视图发出保存地图
        VE_SaveAsMap,    // 视图发出另存为地图
        VE_MapOpened,    // 数据发出地图已经打开
        VE_MapClosed,    // 数据发出地图已经关闭
    }

    ///////////////////
    // 数据发出的事件

    public enum EnumDataEvent
    {
        // 地形创建
        DE_TerrainCreated = 0,

        // 编辑状态改变
        DE_StateChanged,

        // 将要载入地图
        DE_BeforeLoadScene,
        // 载入地图结束
        DE_AfterLoadScene,
        // 将要关闭地图
        DE_BeforeCloseScene,
        // 场景关闭结束
        DE_AfterCloseScene
    }

    /// <summary>
    /// 编辑器消息的传送参数
    /// </summary>
    public class KEventArg
    {
        public EnumEventType eType;
        /// <summary>
        /// Holds an EnumViewEvent or EnumDataEvent value matching eType; it is stored as object, so
        /// receivers must cast it back.
        /// </summary>
        public object EventId;
        /// <summary>
        /// Meaning depends on the event: for DE_StateChanged, Param1 is the new state and Param2
        /// the old one.
        /// </summary>
        public object Param1;
        public object Param2;

        public KEventArg(EnumEventType _eType, object _id, object _Param1)
        {
            eType = _eType;
            EventId = _id;
            Param1 = _Param1;
            Param2 = null;
        }

        public KEventArg(EnumEventType _eType, object _id, object _Param1, object _Param2)
        {
            eType = _eType;
            EventId = _id;
            Param1 = _Param1;
            Param2 = _Param2;
        }
    }

    public interface IReceiver
    {
        void ReceiveEvent(object pSender, KEventArg e);
    }

    /// <summary>
    /// 编辑器的事件管理器
    /// </summary>
    public class KEventManager
    {
        // 接受对象都放入表里，需要时提取出来
        // <消息类型，接受对象列表>
        Dictionary<EnumEventType, List<IReceiver>> m_mapReceiver = new Dictionary<EnumEventType,List<IReceiver>>();

        /// <summary>
        /// 增加一个事件接收者
        /// </summary>
        /// <param name="pIReceiver">接收者对象</param>
        public void AddReceiver(EnumEventType eType, IReceiver pIReceiver)
        {
            try
            {
                // The list for a type is made on first registration. There is no duplicate check,
                // so a receiver added twice gets each event twice.
                if (!m_mapReceiver.ContainsKey(eType))
                {
                    List<IReceiver> listIReceiver = new List<IReceiver>();
                    m_mapReceiver.Add(eType, listIReceiver);
                }

                m_mapReceiver[eType].Add(pIReceiver);
            }
            catch (System.Exception e)
            {
                string msg = "EventManager::AddReceiver :" + e.Message;
                MessageBox.Show(msg);
                return;
            }
        }
        /// <summary>
        /// 删除一个事件接收者（不再接收任何消息）
        /// </summary>
        /// <param name="pIReceiver">接收者对象</param>
        public void RemoveReceiver(IReceiver pIReceiver)
        {
            foreach (List<IReceiver> listReceiver in m_mapReceiver.Values)
            {
                // List.Remove drops only the first occurrence, so a receiver registered twice for
                // a type stays registered once.
                listReceiver.Remove(pIReceiver);
            }
        }

        /// <summary>
        /// 发送事件
        /// </summary>
        /// <param name="eType">事件类型</param>
        /// <param name="pIBaseArg">附加参数</param>
        public void SendEvent(object pSender, KEventArg eArg)
        {
            // Events of a type nobody registered for are dropped with no error.
            if (m_mapReceiver.ContainsKey(eArg.eType))
            {
                List<IReceiver> listIReceiver = m_mapReceiver[eArg.eType];
                // Adding or removing a receiver of this same type inside ReceiveEvent changes the
                // list during the foreach and makes it throw; an exception from one receiver is
                // not caught here and stops delivery to the rest.
                foreach (IReceiver pIReceiver in listIReceiver)
                {
                    pIReceiver.ReceiveEvent(pSender, eArg);
                }
            }
        }
    }
}
