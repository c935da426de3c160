// Stand-in for the command structs and the action enum that the movie editor hands to the
// KMovieEngineInteroperation wrapper through IntPtr. Global namespace: MovieEditor2005 uses them with no using.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public struct KMovieCommandArg
{
    public const int _MAX_PATH = 260;
    /// <summary>Parts of an entity (GetPartResource reads one path per part).</summary>
    public const int _MAX_ENTITY_PART_MAX = 16;

    public int nActionType;
    public int nInstanceType;
    public uint nInstanceID;
    public int nPropertyType;
    public uint nPropertyID;
    public int nTag;
    public IntPtr pbyBuffer;
    public int nBufferLength;
}

[StructLayout(LayoutKind.Sequential)]
public struct KEnvCommandArg
{
    public long lHandle;
    public long lHandle2;
    public int nInstanceType;
    public uint nInstanceID;
    public uint nPropertyID;
    public int nTag;
    public IntPtr pbyBuffer;
    public int nBufferLength;
}

[StructLayout(LayoutKind.Sequential)]
public struct KResourceArg
{
    public int nInstanceType;
    public int nObjType;
    public int nObjectId;
    public int nResourceType;
    public int nResourceId;
}

[StructLayout(LayoutKind.Sequential)]
public struct KPostRenderParam
{
    public float fValue;
}

[StructLayout(LayoutKind.Sequential)]
public struct KPostRenderOption
{
}

[StructLayout(LayoutKind.Sequential)]
public struct KMovieEngineOption
{
}

[StructLayout(LayoutKind.Sequential)]
public struct float3
{
    public float x;
    public float y;
    public float z;

    public float3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }
}

[StructLayout(LayoutKind.Sequential)]
public struct RTS_Movie
{
    public float3 Trans;
    public float3 Scaling;
    public float3 Rotation;
}

[StructLayout(LayoutKind.Sequential)]
public struct KPlayAniParam
{
    public uint dwPlayType;
    public float fSpeed;
    public int nOffsetTime;
    public int nAnimationControllerPriority;
}

public enum ACTION_TYPE
{
    ACTION_ACTOR_BONE_ADD_IKBONENODE,
    ACTION_ACTOR_BONE_GET_ANI_FRAME_LENGTH,
    ACTION_ACTOR_BONE_GET_ANI_LENGTH,
    ACTION_ACTOR_BONE_GET_ANI_NUM_FRAME,
    ACTION_ACTOR_BONE_GET_RELATIVE_POS,
    ACTION_ACTOR_BONE_REMOVE_IKBONENODE,
    ACTION_ACTOR_BONE_SET_IKBONENODE_ROOTNAME,
    ACTION_ACTOR_BONE_SET_PREVIEW_BONE,
    ACTION_ACTOR_BONE_SET_SELECTED_BONE_IDS,
    ACTION_ACTOR_BONE_SET_SELECTED_BONE_SHOW,
    ACTION_ACTOR_CLEAR_BONE_IKFK,
    ACTION_ACTOR_GENERATE_BONEBOUND,
    ACTION_ACTOR_IS_VALID_BONEBOUND,
    ACTION_ACTOR_REFLINE,
    ACTION_ACTOR_SET_OR_CLEAR_BONE_IKFK,
    ACTION_ADD_ACTION,
    ACTION_ADD_OBJECT,
    ACTION_BIND_OBJECT,
    ACTION_BONE_ROTATE_BONE,
    ACTION_BONE_ROTATE_BONES,
    ACTION_CHANGEMATERIALMODEL,
    ACTION_CHANGE_SCENE_ENVIRONMENT,
    ACTION_CHANGE_SELECTED_TRACKPOINT_INTERTYPE,
    ACTION_CLEAR_PLOT,
    ACTION_DROP_TO_FLOOR,
    ACTION_ENABLE_SCREEN_REFLINE,
    ACTION_ENABLE_TRACKEDITMODE,
    ACTION_EXPORT_ACTIONGROUP,
    ACTION_GETPROPERTY,
    ACTION_GET_DEPEND_MODEL,
    ACTION_INSERTTRACKPOINT,
    ACTION_LOADMODELTOOBJECT,
    ACTION_LOAD_POST_RENDER,
    ACTION_OBJECT_PACK,
    ACTION_OBJECT_UNPACK,
    ACTION_OPEN_MOVIESCRIPT,
    ACTION_OPEN_RECDIR,
    ACTION_PLOTSEEKFRAME,
    ACTION_PREVIEWACTION,
    ACTION_PREVIEW_OBJ_ANIMATION,
    ACTION_REDO,
    ACTION_RELOADALLSCRIPT,
    ACTION_REMOVE_ACTION_RUNTIME,
    ACTION_REMOVE_BY_ID,
    ACTION_REMOVE_OBJECT,
    ACTION_RESET_SETKEY_TRANS,
    ACTION_SAVE_ACTION_FILE,
    ACTION_SAVE_POST_RENDER,
    ACTION_SEEKACTION,
    ACTION_SEEKACTION_BYRATE,
    ACTION_SEEKPLOT,
    ACTION_SEEKPLOT_START,
    ACTION_SEEK_PLOT_OVER,
    ACTION_SETPROPERTY,
    ACTION_SETSEL_OBJECT,
    ACTION_SETSEL_OBJECTS,
    ACTION_SET_ACTIVE_CAMARA,
    ACTION_SET_COODMODE,
    ACTION_SET_EDITORSTATE,
    ACTION_SET_PLOTLOOP,
    ACTION_SET_SELECTABLE,
    ACTION_SHOW_BONE,
    ACTION_STOP_PREVIEWACTION,
    ACTION_SYNCHROIZE_CAMERA,
    ACTION_UNBIND_OBJECT,
    ACTION_UNDO,
    ACTION_UPDATE_CAMERA_POS
}
