/*
 * Declares the shared vocabulary for the resource explorer: an enum of representable object kinds,
 * an enum of editor or scene kinds, and delegate signatures for resource selection, restore and
 * file lookup events.
 */
using DevComponents.AdvTree;
using System;

namespace MovieEditor.ResourceExplorer
{
    // 这里存放的都是resoureExplorer相关的小类
    public enum REPRESENTOBJECT_TYPE
    {
        DEFAULT,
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
        RULERNODE,//标尺结点
        RULER,    //标尺
        BEZIER_HANDLE,
        BEZIER_NODE,
        BEZIER_PATH,
        /// <summary>
        /// Takes the next implicit value, 31, which equals the count of kinds above it, so new
        /// kinds belong before this line.
        /// </summary>
        COUNT,
        /// <summary>
        /// Set explicitly far above COUNT, so it never matches a real kind's value.
        /// </summary>
        NONE = 0xFFFFFFF,
    }

    public enum SCENETYPE
    {
        /// <summary>
        /// Members number implicitly from 0, so DEFAULT is 0.
        /// </summary>
        DEFAULT,
        SCENEEDITOR,  // 场景编辑器
        MODELEDITOR,  // 模型编辑器
        OBJECTEDITOR, // 物件编辑器
        SFXEDITOR,    // 特效编辑器
        SWORDTEST,    // 纯剑测试场景
        CLIENT,       // 游戏场景
        DATAFLOWEDITOR, // 数据流编辑器
        PVSEDITOR,      // PVS编辑器
        PHYSICSEDITOR,  // 物理编辑器
        PICTUREVIEWER,  // 图片查看器
        PARSYSEDITOR,   // 粒子系统编辑器
    };

    /// <summary>
    /// Each delegate takes the sender plus an argument object, following the standard .NET event
    /// pattern.
    /// </summary>
    public delegate void ResouceSelectEvent(object sender, ResourceSelectEventArgs e);

    public delegate void ResouceSelectChangeEvent(object sender, ResourceSelectChangeEventArgs e);
    public delegate void ResouceRestoreEvent(object sender, EventArgs e);

    public delegate void ResourceLocateFileInRMB(object sender, EventArgs e);
    public delegate void ResourceGetRMBSelectedFile(object sender, EventArgs e);
}
