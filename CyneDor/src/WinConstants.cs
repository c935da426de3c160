/*
 * Holds the numeric enums shared by the editor and its engine. SCENESTATE values reach the engine
 * as plain integers through KGSceneCLR.SetEditState, so each member's number matters, not its
 * name. The enums mix implicit and explicit values, which leaves gaps and out-of-order runs.
 */
namespace CyneDor
{
    /// <summary>
    /// Members count up from 0 with no explicit values, so DEFAULT is 0 and PARSYSEDITOR is 11.
    /// </summary>
    public enum SCENETYPE
    {
        DEFAULT = 0,
        SCENEEDITOR,
        MODELEDITOR,
        OBJECTEDITOR,
        SFXEDITOR,
        SWORDTEST,
        CLIENT,
        DATAFLOWEDITOR,
        PVSEDITOR,
        PHYSICSEDITOR,
        PICTUREVIEWER,
        PARSYSEDITOR,
    }
    /// <summary>
    /// Implicit members go on from the member before, so SELECTZONE is 7 and 8 is unused, SFX_GEO
    /// is 10, PAINT_MODEL is 101, PLACENPCEDITOR is 501 and SFX_ADD_BILLBOARD is 301. Source order
    /// does not follow numeric order.
    /// </summary>
    public enum SCENESTATE
    {
        SELECT = 0,     // 选择物体状态
        MOVE,           // 移动物体状态
        ROTATE,         // 旋转物体状态
        SCALE,          // 比例物体状态

        COPY,           // 复制物体状态

        SELECTREGION,   // 选择区域

        SELECTSECTION,   // 选择段落

        SELECTZONE,      // 选择区域
        ADDPOLYVERTEX = 9,  // 添加地表顶点

        SFX_GEO,        // 几何物体

        TERRAIN = 100,  // 地形编辑
        PAINT_MODEL,    // 绘制模型
        PLACEOBJ = 200,  // 放置物品状态s
        PLACEUNIT = 500,    // 放置unit
        PLACENPCEDITOR,

        CELLLOGICAL = 400,

        CAMERAANIMATION = 700,          //编辑摄像机动画
        BENCHMARK = 713,

        //特效用
        SFX_ADD_LAUNCHER = 300,
        SFX_ADD_BILLBOARD,


        TERRAINSELECTION =401,

        TERRAINSELECTIONMODIFY =403,

        COPY_REPRESENTOBJECT = 404,


        /// <summary>
        /// A SCENESTATE field that is never set holds SELECT (0), not NONE.
        /// </summary>
        NONE = 1000,        // 中间状态
    }
    /// <summary>
    /// COUNT is 31, one past BEZIER_PATH, and equals the number of members above it. NONE is set
    /// far outside that range, so it does not change COUNT; a new type must go before COUNT to keep
    /// COUNT equal to that number.
    /// </summary>
    public enum REPRESENTOBJECT_TYPE
    {
        DEFAULT = 0,
        NPC,
        PROP,
        MAGIC,
        EFFECT,
        SKILL,
        SET,
        VISIBLESET,
        DOODAD,
        WAYPOINT,
        REFRESHPOINT,
        POLY,
        SOUNDBALL,
        PVS,
        ANTIPORTAL,
        NODE,
        TERRAINBLOCK,
        DATAFLOWDATA,
        DATAFLOWPROCESSOR,
        DATAFLOWARC,
        POINTLIGHT,
        TEST,
        TRAFFICPOINT,
        WALL,
        DUMMY,
        OBSTACLE,
        RULERNODE,
        RULER,
        BEZIER_HANDLE,
        BEZIER_NODE,
        BEZIER_PATH,
        COUNT,
        NONE                       = 268435455
    }
    /// <summary>
    /// All values are explicit and grouped by hundreds; numbers between them have no member.
    /// </summary>
    public enum TERRAINSTATE
    {
        NONE = 0,

        GROUND_UP = 100,
        GROUND_DOWN = 101,

        GROUND_FLAT = 102,      // 地形混平
        GROUND_NOISE = 103,     // 噪波地形
        GROUND_SET = 104,       // 设置地形高度
        GROUND_GET = 105,       // 取地形高度

        PAINT_GROUND = 200,

        WATER_SET = 704,
        WATER_GET = 705
    }

    /// <summary>
    /// Only 0 and 2 are defined; 1 has no member.
    /// </summary>
    public enum OUTPUTWND
    {
        SCENE_MAIN = 0,     // 主渲染区

        OBJECT_PREVEIW = 2  // 预览窗口

    }

    // 与 IXMERENHierarchyMesh.h 里的定义一致, 不要轻易修改

    public enum EXEACTION
    {// 快捷键动作
        /// <summary>
        /// Implicit members run on from here, so PAN_VIEW is 3 and SET_EDITSTATE is 28, which
        /// leaves 29 unused before MOUSE_MOVE. A member added inside this run shifts every later
        /// implicit value.
        /// </summary>
        ROTATE_CAMERA       = 1,    // 旋转视角
        ZOOM_VIEW           = 2,    // 视角缩放
        PAN_VIEW                ,    // 视角平面移动
        ROTATE_VIEW             ,    //续绕视线旋转
        INVERT_ACTION           ,    // 快捷键转弯模式转换
        GO_FORWARD              ,    // 前进
        GO_BACKWARD             ,    // 后退
        TURN_LEFT               ,    // 左转
        TURN_RIGHT              ,    // 右转
        MOV_LEFT                ,    // 左移
        MOV_RIGHT               ,    // 右移
        CAM_CIRCLE              ,    // 上下左右绕自身走
        JUMP                    ,    // 跳跃
        TURN_LEFT_VIEW_FOLLOWED ,    // 向左旋转视角
        TURN_RIGHT_VIEW_FOLLOWED,    // 向右旋转视角
        PRESURE                 ,    // 按压地形??
        INNER_CIRCLE            ,    // 内圈??
        OUTTER_CIRCLE           ,    // 地形编辑——外圈
        LEFE_KEY_DOWN           ,    // 鼠标左键按下
        SELECTION_ADD           ,    // 地形编辑——选定并增加笔刷半径
        SELECTION_SUTRACT       ,    // 地形编辑——选定并减小笔刷半径
        POWER                   ,    // 地形编辑——压力
        SMOOTH_TERRAIN          ,    // 地形编辑——光滑
        SPEED_UP                ,    // 加速
        SPEED_DOWN              ,    // 减速
        MOV_UP                  ,    // 上升
        MOV_DOWN                ,    // 下降
        SET_EDITSTATE           ,    // 设置编辑状态
        MOUSE_MOVE              = 30,// 鼠标移动
        MOUSE_WHEEL             ,    // 鼠标滚动
        GETHEIGHT_TERRAIN       ,    // 获得地形高度
        SETHEIGHT_TERRAIN       ,    // 设置地形高度
        /// <summary>
        /// Numbering restarts at 50, giving PAGEUP 51, PAGEDOWN 52 and DELETE 53.
        /// </summary>
        HOME                    = 50,// 往上看
        PAGEUP                  ,    // 绕轴而动作
        PAGEDOWN                ,    // 绕轴而动作
        DELETE                  ,    // 绕轴而动作
        ZOOM_TO_OBJECT          = 1001,//转到物体
        PLAY_CAM_ANI            ,     //播放摄像机动画
        DE_MOVE_ANEAR_GROUND    = 2004,// 移动至靠近地面
        /// <summary>
        /// SET_STATE_MOVE, SET_STATE_ROTATE and SET_STATE_SCALE follow as 2101 to 2103.
        /// </summary>
        SET_STATE_SELECT        = 2100, // 设为初始状态
        SET_STATE_MOVE          ,      // 设为移动状态
        SET_STATE_ROTATE        ,      // 设为旋转状态
        SET_STATE_SCALE         ,      // 设为放缩状态

        PLAY_PLOT               = 3000,//播放剧组动画

    }
}
