/*
 * Keeps the one editable scene of the program, its undo history and the current edit state, and
 * announces changes through a KEventManager. The event manager is attached through EvenManager;
 * until then changes still happen but no events go out. NewScene must come before LoadScene or
 * LoadObjInHand, and ReleaseScene before a second NewScene, since only NewScene and ReleaseScene
 * create and release the scene.
 */
using System.Windows.Forms;
using EngineInterop;

namespace CyneDor
{
    /// <summary>
    /// 数据层
    /// 
    /// 数据层负责管理一个可编辑的场景数据
    /// 数据在内存中是以单例的形式存在的，也就是整个程序中只会有一份数据
    /// 可以永久存在，也可以在适当时期删除
    /// 适当时期去除数据，可以让其它的所有非数据对象失效
    /// 
    /// 所有数据对象的状态，都必须通过此对象来修改
    /// 
    /// 渲染器通过直接访问数据对象来实现
    /// 
    /// 
    /// 数据对象的修改，必须通过命令对象
    /// 
    /// 应用程序通过命令的方式来间接修改数据对象的状态
    /// 
    /// </summary>
    
    public class KDataLayer
    {
        private static KDataLayer s_Data = new KDataLayer();

        private KEventManager m_EventManager;
        
        private KGSceneCLR m_Scene;
        // 历史记录管理器
        private KGHistoryManagerCLR m_History = null;
        // 当前编辑状态
        private SCENESTATE m_sceneState;
        

        public static KDataLayer Instance
        {
            get { return s_Data; }
        }

        public SCENESTATE EditState
        {
            get { return m_sceneState; }
        }

        public KGSceneCLR Scene
        {
            get { return m_Scene; }
        }

        public KEventManager EvenManager
        {
            get { return m_EventManager; }
            set { m_EventManager = value; }
        }
        /// <summary>
        /// 清除数据
        /// </summary>
        public void NewScene()
        {
            if (m_Scene != null)
            {
                // An existing scene only triggers a warning; it is then replaced without Uninit
                // being called on it.
                MessageBox.Show("m_Scene != null !!!");
            }
            m_Scene = new KGSceneCLR();
            m_Scene.Init();

            // The history belongs to the new scene and is dropped with it in ReleaseScene.
            m_History = m_Scene.GetHistoryManager();
        }

        /// <summary>
        /// 释放场景
        /// </summary>
        public void ReleaseScene()
        {
            if (m_EventManager != null)
            {
                // The before-close event carries the scene while it is still alive, and it is sent
                // even when there is no scene, with a null parameter.
                KEventArg sendArg = new KEventArg(EnumEventType.ET_DataEvent, EnumDataEvent.DE_BeforeCloseScene, m_Scene);
                m_EventManager.SendEvent(null, sendArg);
            }

            if (m_Scene != null)
            {
                m_Scene.Uninit();
                m_Scene = null;
                m_History = null;
            }

            if (m_EventManager != null)
            {
                // m_Scene is null by now, so the after-close event always carries null.
                KEventArg sendArg = new KEventArg(EnumEventType.ET_DataEvent, EnumDataEvent.DE_AfterCloseScene, m_Scene);
                m_EventManager.SendEvent(null, sendArg);
            }
        }

        /// <summary>
        /// 载入场景
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadScene(string fileName)
        {
            if (m_EventManager != null)
            {
                KEventArg sendArg = new KEventArg(EnumEventType.ET_DataEvent, EnumDataEvent.DE_BeforeLoadScene, fileName);
                m_EventManager.SendEvent(null, sendArg);
            }

            // Needs a scene from NewScene; with none this line throws, and then, as when LoadMap
            // throws, the after-load event is not sent.
            m_Scene.LoadMap(fileName);

            if (m_EventManager != null)
            {
                KEventArg sendArg = new KEventArg(EnumEventType.ET_DataEvent, EnumDataEvent.DE_AfterLoadScene, fileName);
                m_EventManager.SendEvent(null, sendArg);
            }
        }

        /// <summary>
        /// 需要向场景添加对象的时候调用。
        /// 比如添加一个NPC
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="nObjType"></param>
        public void LoadObjInHand(string fileName, int nObjType)
        {
            if (m_Scene != null)
            {
                m_Scene.LoadObjectInHand(fileName, nObjType);
                // Picking up an object switches to PLACEOBJ (200), which also sends a state change
                // event if the state was different.
                SetEditState(SCENESTATE.PLACEOBJ);
            }
        }


        /// <summary>
        /// 设置编辑状态
        /// </summary>
        /// <param name="eState"></param>
        public void SetEditState(SCENESTATE eState)
        {
            // Setting the current state again does nothing and sends no event. Going from SELECT
            // to MOVE sends the engine 1 and an event with Param1 MOVE and Param2 SELECT.
            if (m_sceneState == eState)
            {
                // 状态没变化则返回
                return ;
            }
            SCENESTATE eTmpState = m_sceneState; 
            // 改变状态
            m_sceneState = eState;

            // 设置引擎状态
            if (m_Scene != null)
            {
                m_Scene.SetEditState((int)eState);
            }

            // 发送事件
            if (m_EventManager != null)
            {
                KEventArg sendArg = new KEventArg(EnumEventType.ET_DataEvent, EnumDataEvent.DE_StateChanged, eState, eTmpState);
                m_EventManager.SendEvent(null, sendArg);
            }
        }
        /// <summary>
        /// 撤销和恢复
        /// </summary>
        /// <param name="bUndo"></param>
        /// <param name="nPos"></param>
        public void OnUndoRedo(bool bUndo, int nPos)
        {
            // Without a scene there is no history and the call is ignored; nPos goes unchanged to
            // the history manager.
            if (m_History == null)
            {
                return;
            }
            if (bUndo)
            {
                m_History.Undo(nPos);
            }
            else
            {
                m_History.Redo(nPos);
            }
        }
     
    }

}
