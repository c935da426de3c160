/*
 * Round-trip tests for AtlDataHelper. One helper writes a run of scalars, arrays, strings and
 * structs into a 4096-byte native buffer. A second helper wraps that buffer's pointer and length
 * and reads the values back with CopyTo in the same order. The second test builds a helper
 * straight from a string and reads its first bytes as an int.
 */
using System.Runtime.InteropServices;
using Xunit;

namespace Tests.Small
{
    // Inside the namespace, so these win over the global interop types of the same names.
    using ATLKGEngineProxyLib;
    using DataHelperLibrary;

    public class DataHelperTests
    {
        [Fact]
        public void EveryValueTypeReadsBackInTheOrderWritten()
        {
            AtlDataHelper w = new AtlDataHelper(4096);
            // Each CopyFrom lands after the previous one, so the reads below must use the same
            // types and counts in the same order, or every later value comes out wrong.
            w.CopyFrom(-7);
            w.CopyFrom(4000000000u);
            w.CopyFrom(1.5f);
            // The array overloads take the element count as their second argument; here it matches
            // each array's length.
            w.CopyFrom(new[] { 1, 2 }, 2);
            w.CopyFrom(new[] { 3f, 4f }, 2);
            w.CopyFrom("镜头A");
            w.CopyFrom(new[] { new quaternion { x = 1, y = 2, z = 3, w = 4 } }, 1);
            w.CopyFrom(new[] { new Randomfloat { Max = 9, Min = 8 } }, 1);
            w.CopyFrom(new[] { new float2 { x = 1, y = 2 } }, 1);
            w.CopyFrom(new[] { new float3 { x = 3, y = 4, z = 5 } }, 1);
            w.CopyFrom(new[] { new float4 { x = 6, y = 7, z = 8, w = 9 } }, 1);
            w.CopyFrom(new[] { new f4color { r = 0.1f, g = 0.2f, b = 0.3f, a = 0.4f } }, 1);
            w.CopyFrom(new[] { new Randomfloat2 { Max = new float2 { x = 1 }, Min = new float2 { y = 2 } } }, 1);
            w.CopyFrom(new[] { new Randomfloat3 { Max = new float3 { z = 3 }, Min = new float3 { x = 4 } } }, 1);
            w.CopyFrom(new[] { new RandomColor { clrMax = new f4color { a = 1 }, clrMin = new f4color { r = 2 } } }, 1);
            w.CopyFrom(new RTS { Trans = new float3 { x = 1 }, Scaling = new float3 { y = 2 }, Rotation = new float3 { z = 3 } });
            w.CopyFrom(new float3 { x = 7, y = 8, z = 9 });
            w.CopyFrom(new KPlayAniParam { dwPlayType = 2, fSpeed = 0.5f, nOffsetTime = 10, nAnimationControllerPriority = 3 });
            w.CopyFrom("last");

            // The reader covers w.Length bytes from w.Ptr, so it starts at the first value
            // written.
            AtlDataHelper r = new AtlDataHelper(w.Ptr, w.Length);
            int n; uint u; float f; string s; float3 f3; RTS rts; KPlayAniParam ani;
            int[] ni = new int[2]; float[] nf = new float[2];
            quaternion[] q = new quaternion[1]; Randomfloat[] rf = new Randomfloat[1];
            float2[] f2 = new float2[1]; float3[] f3a = new float3[1]; float4[] f4 = new float4[1]; f4color[] c = new f4color[1];
            Randomfloat2[] rf2 = new Randomfloat2[1]; Randomfloat3[] rf3 = new Randomfloat3[1]; RandomColor[] rc = new RandomColor[1];
            // The closing string is read back through the array overload, so a string written with
            // CopyFrom(string) must also come back as a one-element string array.
            string[] last = new string[1];
            r.CopyTo(out n); r.CopyTo(out u); r.CopyTo(out f); r.CopyTo(ni, 2); r.CopyTo(nf, 2); r.CopyTo(out s);
            r.CopyTo(q, 1); r.CopyTo(rf, 1); r.CopyTo(f2, 1); r.CopyTo(f3a, 1); r.CopyTo(f4, 1); r.CopyTo(c, 1);
            r.CopyTo(rf2, 1); r.CopyTo(rf3, 1); r.CopyTo(rc, 1); r.CopyTo(out rts); r.CopyTo(out f3); r.CopyTo(out ani);
            r.CopyTo(last, 1);

            // One field per struct is enough, because a read at the wrong offset would also push
            // every value after it out of place.
            Assert.Equal(new object[] { -7, 4000000000u, 1.5f, 2, 4f, "镜头A" }, new object[] { n, u, f, ni[1], nf[1], s });
            Assert.Equal(new[] { 4f, 8f, 2f, 5f, 9f, 0.4f }, new[] { q[0].w, rf[0].Min, f2[0].y, f3a[0].z, f4[0].w, c[0].a });
            Assert.Equal(new[] { 1f, 2f, 3f, 4f, 1f, 2f }, new[] { rf2[0].Max.x, rf2[0].Min.y, rf3[0].Max.z, rf3[0].Min.x, rc[0].clrMax.a, rc[0].clrMin.r });
            Assert.Equal(new[] { 1f, 2f, 3f, 7f, 9f }, new[] { rts.Trans.x, rts.Scaling.y, rts.Rotation.z, f3.x, f3.z });
            // dwPlayType is compared with a boxed 2u, so it must read back as a uint for Equal to
            // match.
            Assert.Equal(new object[] { 2u, 0.5f, 10, 3 }, new object[] { ani.dwPlayType, ani.fSpeed, ani.nOffsetTime, ani.nAnimationControllerPriority });
            Assert.Equal("last", last[0]);
            w.FreeHGlobal();
            w.FreeHGlobal();
        }

        [Fact]
        public void StringHelperHoldsTheAnsiBytesAtItsCursor()
        {
            AtlDataHelper h = new AtlDataHelper("abcd");
            int n;
            h.CopyTo(out n);

            // Four characters plus a terminating zero byte give 5.
            Assert.Equal(5, h.Length);
            // The ANSI bytes 0x61 to 0x64 for 'a' to 'd' are read little-endian, so 'a' lands in
            // the low byte and the value is 0x64636261.
            Assert.Equal(0x64636261, n);
            // Ptr still gives the whole string after the int read, so reading does not move Ptr.
            Assert.Equal("abcd", Marshal.PtrToStringAnsi(h.Ptr));
            h.FreeHGlobal();
        }
    }
}
