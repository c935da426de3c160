// Stands in for the tool chain's ResourcePack library: the resource types of the pack.
namespace ResourcePack
{
    // One enum for the names the files use; aliases share a value. Every type a pack carries is
    // below 20 (the windows index bool[20] by it); 1 is the folder, 8 and 11 the effects.
    public enum ResourceType
    {
        UNKNOWN = 0,
        DIR = 1, RESOURCE_FOLDER = 1, RESOURCE_DIR = 1,
        MODEL = 2, RESOURCE_MODEL = 2, RESOURCE_MDL = 2, RTModel = 2, Default = 2,
        MESH = 3, RESOURCE_MESH = 3,
        MTL = 4, RESOURCE_MATERIAL = 4, RESOURCE_MTL = 4,
        ACTOR = 5, RESOURCE_ACTOR = 5, Character = 5,
        ANI = 6, RESOURCE_TANI = 6, RESOURCT_TABLE_ANI = 6,
        STATEGROUP = 7,
        SFX = 8, RESOURCE_SFX = 8, RESOURCE_PARTICLE = 8,
        STATE = 9, RESOURCE_STATE = 9,
        POINTLIGHT = 10, RESOURCE_POINTLIGHT = 10,
        PSS = 11, RESOURCE_PSS = 11,
        TEXTURE = 12, RESOURCE_TEXTURE = 12, RESTYPE_IMAGE = 12,
        TREE = 13, RESOURCE_TREE = 13, RESOURCE_SPEEDTREE = 13, RESOURCE_SPT = 13,
        DEF = 14, RESOURCE_DEF = 14, RESOURCE_DEFORMATION = 14,
        INSPACK = 15, RESOURCE_INSPACK = 15, RESOURCE_SPEEDTREEINSPACK = 15,
        SCENENODE = 16,
        RESOURCE_SETTING = 17,
        RESOURCE_ACTOR_HD = 18,
        // Model kinds the engine tells apart; the pack types files by extension and never gives them.
        RTTer = 20,
        RTDepModel = 21,
        RTWeaponModel = 22,
    }
}
