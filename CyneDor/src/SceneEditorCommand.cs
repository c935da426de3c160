/*
 * Defines scene commands that run through the KCommandManager queue. A KSceneCommand is built with
 * a scene and an event manager, then gets a KScneneCommandArg naming the command and its
 * parameter. BulidTerrain is the only command id.
 */
using EngineInterop;

namespace CyneDor
{
    /// <summary>
    /// 场景命令
    /// </summary>
    public enum ScneneCommandId
    { 
        BulidTerrain 
    }
    /// <summary>
    /// 场景命令包装类
    /// </summary>
    public class KScneneCommandArg
    {
        public ScneneCommandId ID;
        public object Param1;
        public KScneneCommandArg(ScneneCommandId id, object _Param1)
        {
            ID = id;
            Param1 = _Param1;
        }
    }
    /// <summary>
    /// 场景命令
    /// </summary>
    public class KSceneCommand : KCommandBase
    {
        /// <summary>
        /// 事件管理器
        /// </summary>
        KEventManager m_EventManager;
        /// <summary>
        /// 场景的数据
        /// </summary>
        KGSceneCLR m_Scene;
        /// <summary>
        /// 场景命令
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="eventManager"></param>
        public KSceneCommand(KGSceneCLR scene, KEventManager eventManager)
        {
            // The scene reference is captured here; if KDataLayer later makes a new scene, this
            // command still acts on the one it was given.
            m_Scene = scene;
            m_EventManager = eventManager;
        }

        /// <summary>
        /// 命令处理
        /// </summary>
        /// <param name="cmdArg">命令的包装对象</param>
        /// <returns>返回处理成功还是失败</returns>
        public override bool OnProcessCommands(object cmdArg)
        {
            bool bRet = false;
            //获取命令包装对象
            KScneneCommandArg sceneCOmmandArg = cmdArg as KScneneCommandArg;

            // cmdArg must be a KScneneCommandArg, or the as cast yields null and this line throws.
            if (sceneCOmmandArg.ID == ScneneCommandId.BulidTerrain)
            {
                // Param1 must be a boxed int; any other type throws InvalidCastException on
                // unboxing.
                int  nBlock = (int) sceneCOmmandArg.Param1;
                if (m_Scene != null)
                {
                    m_Scene.NewTerrain(nBlock,1);
                    bRet = true;
                    if (m_EventManager != null)
                    {
                        KEventArg arg = new KEventArg(EnumEventType.ET_DataEvent, EnumDataEvent.DE_TerrainCreated, null);
                        m_EventManager.SendEvent(null, arg);
                    }
                }
            }
            // False comes back when the scene is null or the id is unknown; the command manager
            // then keeps this command at the head of its queue and retries it on every later call.
            return bRet;
        }
    }
}
