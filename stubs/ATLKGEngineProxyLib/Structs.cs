// Stand-in for the value structs of the ATLKGEngineProxyLib engine proxy, as DataHelperLibrary DataHelper.cs copies
// them field by field (sequential layout, floats only).
using System.Runtime.InteropServices;

namespace ATLKGEngineProxyLib
{
    [StructLayout(LayoutKind.Sequential)]
    public struct float2 { public float x, y; }

    [StructLayout(LayoutKind.Sequential)]
    public struct float3 { public float x, y, z; }

    [StructLayout(LayoutKind.Sequential)]
    public struct float4 { public float x, y, z, w; }

    [StructLayout(LayoutKind.Sequential)]
    public struct f4color { public float r, g, b, a; }

    [StructLayout(LayoutKind.Sequential)]
    public struct Randomfloat2 { public float2 Max, Min; }

    [StructLayout(LayoutKind.Sequential)]
    public struct Randomfloat3 { public float3 Max, Min; }

    [StructLayout(LayoutKind.Sequential)]
    public struct RandomColor { public f4color clrMax, clrMin; }

    /// <summary>Nine floats: Trans, Scaling, Rotation (DataHelper.cs writes them in this order).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RTS { public float3 Trans, Scaling, Rotation; }

    [StructLayout(LayoutKind.Sequential)]
    public struct KPlayAniParam
    {
        public uint dwPlayType;
        public float fSpeed;
        public int nOffsetTime;
        public int nAnimationControllerPriority;
    }
}
