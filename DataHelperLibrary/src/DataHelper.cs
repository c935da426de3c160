/*
 * Treats a block of unmanaged memory as a sequential stream. Each CopyFrom overload writes a value
 * at a cursor, and each CopyTo overload reads one back; both move the cursor forward and reduce
 * the count of bytes left. The block either comes from a caller's pointer, which is never freed
 * here, or is allocated by this object (by byte size or from an ANSI string), in which case
 * FreeHGlobal or the finalizer releases it once. Composite values are flattened into float arrays
 * field by field, so reads must use the same overloads in the same order as the writes.
 * Randomfloat and quaternion are flattened by overloads here.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DataHelperLibrary
{
	public class AtlDataHelper
	{
		/// <summary>
		/// Base address of the block; it stays fixed while m_CurPtr moves, so Ptr always returns
		/// the start.
		/// </summary>
		private IntPtr m_Ptr;
		/// <summary>
		/// Total byte size set at construction; FreeHGlobal sets it to 0.
		/// </summary>
		private int m_nLength;
		/// <summary>
		/// Cursor where the next read or write happens; every CopyFrom/CopyTo adds the bytes it
		/// handled.
		/// </summary>
		private IntPtr m_CurPtr;
		/// <summary>
		/// Bytes left after the cursor. The Debug.Assert checks compare against it, and
		/// Debug.Assert is removed from release builds, so there it is only a running count.
		/// </summary>
		private int m_nCurLength;
		/// <summary>
		/// When true, FreeHGlobal does nothing. It is set for caller-owned pointers and after the
		/// first free, so the finalizer and an explicit call never release the same block twice.
		/// </summary>
		private bool m_bFreed;

		public IntPtr Ptr
		{
			get { return m_Ptr; }
		}

		public int Length
		{
			get { return m_nLength; }
		}
		/// <summary>
		/// Wraps memory the caller owns. m_bFreed starts true so this object never frees it; the
		/// caller must keep the memory valid and at least nLength bytes long.
		/// </summary>
		public AtlDataHelper(IntPtr Ptr, int nLength)
		{
			m_Ptr = Ptr;
			m_CurPtr = m_Ptr;

			m_nLength = nLength;
			m_nCurLength = nLength;

			m_bFreed = true;
		}

		/// <summary>
		/// Allocates nLength bytes with AllocHGlobal; the contents are not initialized, and this
		/// object frees them.
		/// </summary>
		public AtlDataHelper(int nLength)
		{
			m_Ptr = Marshal.AllocHGlobal(nLength);
			m_CurPtr = m_Ptr;

			m_nLength = nLength;
			m_nCurLength = nLength;

			m_bFreed = false;
		}

		/// <summary>
		/// Copies the string as ANSI with its terminator; Length is the bytes written.
		/// </summary>
		public AtlDataHelper(String strValue)
		{
			m_Ptr = Marshal.StringToHGlobalAnsi(strValue);
			m_CurPtr = m_Ptr;
			// The +1 counts the terminating zero byte, so "abc" gives 3 + 1 = 4.
			m_nLength = System.Text.Encoding.Default.GetByteCount(strValue) + 1;
			m_nCurLength = m_nLength;

			m_bFreed = false;
		}

		/// <summary>
		/// Releases owned memory if FreeHGlobal was never called; it runs on the finalizer thread
		/// at a time the program does not control.
		/// </summary>
		~AtlDataHelper()
		{
			FreeHGlobal();
		}

		/// <summary>
		/// Repeat calls are harmless because of m_bFreed. The pointers are not reset, so Ptr still
		/// returns the old address and Length becomes 0; no CopyFrom/CopyTo may follow a free of
		/// owned memory.
		/// </summary>
		public void FreeHGlobal()
		{
			if (!m_bFreed)
			{
				Marshal.FreeHGlobal(m_Ptr) ;
				m_nLength = 0;
				m_nCurLength = 0;
				m_bFreed = true;
			}
		}

		/// <summary>
		/// Writes nCount ints from the start of nArray. For example, nCount 3 moves the cursor 12
		/// bytes and cuts 64 remaining bytes to 52.
		/// </summary>
		public void CopyFrom(int[] nArray, int nCount)
		{
			int nCopyLength = sizeof(int) * nCount;
			Debug.Assert(nCopyLength <= m_nCurLength);

			Marshal.Copy(nArray, 0 , m_CurPtr, nCount);
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		public void CopyFrom(String str)
		{
			// Each string takes a fixed slot of 260 two-byte chars whatever its length, the same
			// slot CopyTo(out String) skips.
			int nCopyLength = 260*2;

			// The terminator is appended first, so "abc" becomes 4 chars (8 bytes) and the rest of
			// the slot is left untouched. With 260 or more chars only the first 260 are copied, so
			// the terminator falls outside the slot. This overload has no assert.
			str = str + "\0";
			char[] chArray = str.ToCharArray();
			Marshal.Copy(chArray, 0, m_CurPtr, chArray.Length > 260 ? 260 : chArray.Length);
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		public void CopyFrom(float[] fArray, int nCount)
		{
			int nCopyLength = sizeof(float) * nCount;
			Debug.Assert(nCopyLength <= m_nCurLength);

			Marshal.Copy(fArray, 0 , m_CurPtr, nCount);
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		/// <summary>
		/// Flattens to x,y pairs and delegates to the float[] overload, giving the layout x0 y0 x1
		/// y1. nCount 2 gives 4 floats, 16 bytes.
		/// </summary>
		public void CopyFrom(ATLKGEngineProxyLib.float2[] f2Array, int nCount)
		{
			float[] fArray = new float[2 * nCount];
			for(int i = 0; i < nCount ; ++ i)
			{
				fArray[2 * i] = f2Array[i].x;
				fArray[2 * i + 1] = f2Array[i].y;
			}
			CopyFrom(fArray, nCount * 2);
		}

		public void CopyFrom(ATLKGEngineProxyLib.float3[] f3Array, int nCount)
		{
			float[] fArray = new float[3 * nCount];
			for(int i = 0; i < nCount ; ++ i)
			{
				fArray[3 * i] = f3Array[i].x;
				fArray[3 * i + 1] = f3Array[i].y;
				fArray[3 * i + 2] = f3Array[i].z;
			}
			CopyFrom(fArray, nCount * 3);
		}

		/// <summary>
		/// Each quaternion becomes x,y,z,w, 16 bytes per element.
		/// </summary>
		public void CopyFrom(quaternion[] quaternionArray, int nCount)
		{
			float[] fArray = new float[4 * nCount];
			for(int i = 0; i < nCount ; ++ i)
			{
				fArray[4 * i] = quaternionArray[i].x;
				fArray[4 * i + 1] = quaternionArray[i].y;
				fArray[4 * i + 2] = quaternionArray[i].z;
				fArray[4 * i + 3] = quaternionArray[i].w;
			}
			CopyFrom(fArray, nCount * 4);
		}

		public void CopyFrom(ATLKGEngineProxyLib.float4[] f4Array, int nCount)
		{
			float[] fArray = new float[4 * nCount];
			for(int i = 0; i < nCount ; ++ i)
			{
				fArray[4 * i] = f4Array[i].x;
				fArray[4 * i + 1] = f4Array[i].y;
				fArray[4 * i + 2] = f4Array[i].z;
				fArray[4 * i + 3] = f4Array[i].w;
			}
			CopyFrom(fArray, nCount * 4);
		}

		public void CopyFrom(ATLKGEngineProxyLib.f4color[] f4Array, int nCount)
		{
			float[] fArray = new float[4 * nCount];
			for(int i = 0; i < nCount ; ++ i)
			{
				fArray[4 * i] = f4Array[i].r;
				fArray[4 * i + 1] = f4Array[i].g;
				fArray[4 * i + 2] = f4Array[i].b;
				fArray[4 * i + 3] = f4Array[i].a;
			}
			CopyFrom(fArray, nCount * 4);
		}

		/// <summary>
		/// Max is written before Min for each element; the Randomfloat2/3 and RandomColor overloads
		/// below keep the same Max-then-Min order.
		/// </summary>
		public void CopyFrom(Randomfloat[] rfArray, int nCount)
		{
			float[] fArray = new float[2 * nCount];
			for(int i = 0; i < nCount ; ++ i)
			{
				fArray[2 * i] = rfArray[i].Max;
				fArray[2 * i + 1] = rfArray[i].Min;
			}
			CopyFrom(fArray, nCount * 2);
		}

		public void CopyFrom(ATLKGEngineProxyLib.Randomfloat2[] rf2Array, int nCount)
		{
			float[] fArray = new float[nCount * 4];
			for(int i = 0; i < nCount ; ++ i)
			{
				fArray[4 * i] = rf2Array[i].Max.x;
				fArray[4 * i + 1] = rf2Array[i].Max.y;
				fArray[4 * i + 2] = rf2Array[i].Min.x;
				fArray[4 * i + 3] = rf2Array[i].Min.y;
			}
			CopyFrom(fArray, nCount * 4);
		}

		public void CopyFrom(ATLKGEngineProxyLib.Randomfloat3[] rf3Array, int nCount)
		{
			float[] fArray = new float[nCount * 6];
			for(int i = 0; i < nCount ; ++ i)
			{
				fArray[6 * i] = rf3Array[i].Max.x;
				fArray[6 * i + 1] = rf3Array[i].Max.y;
				fArray[6 * i + 2] = rf3Array[i].Max.z;
				fArray[6 * i + 3] = rf3Array[i].Min.x;
				fArray[6 * i + 4] = rf3Array[i].Min.y;
				fArray[6 * i + 5] = rf3Array[i].Min.z;
			}
			CopyFrom(fArray, nCount * 6);
		}

		/// <summary>
		/// Each element is 8 floats (32 bytes): clrMax r,g,b,a, then clrMin r,g,b,a.
		/// </summary>
		public void CopyFrom(ATLKGEngineProxyLib.RandomColor[] rf4Array, int nCount)
		{
			float[] fArray = new float[nCount * 8];
			for(int i = 0; i < nCount ; ++ i)
			{
				fArray[8 * i] = rf4Array[i].clrMax.r;
				fArray[8 * i + 1] = rf4Array[i].clrMax.g;
				fArray[8 * i + 2] = rf4Array[i].clrMax.b;
				fArray[8 * i + 3] = rf4Array[i].clrMax.a;
				fArray[8 * i + 4] = rf4Array[i].clrMin.r;
				fArray[8 * i + 5] = rf4Array[i].clrMin.g;
				fArray[8 * i + 6] = rf4Array[i].clrMin.b;
				fArray[8 * i + 7] = rf4Array[i].clrMin.a;
			}
			CopyFrom(fArray, nCount * 8);
		}

		public void CopyFrom(float fValue)
		{
			int nCopyLength = sizeof(float);
			Debug.Assert(nCopyLength <= m_nCurLength);

			float[] fArray = new float[1];
			fArray[0] = fValue;
			Marshal.Copy(fArray, 0 , m_CurPtr, 1);
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		public void CopyFrom(int nValue)
		{
			int nCopyLength = sizeof(int);
			Debug.Assert(nCopyLength <= m_nCurLength);

			int[] nArray = new int[1];
			nArray[0] = nValue;
			Marshal.Copy(nArray, 0 , m_CurPtr, 1);
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		/// <summary>
		/// The value is stored through an int array. In an unchecked context the cast keeps all 32
		/// bits, so 0xFFFFFFFF is written as -1 and CopyTo(out uint) turns it back into 4294967295.
		/// </summary>
		public void CopyFrom(uint uValue)
		{
			int nCopyLength = sizeof(uint);
			Debug.Assert(nCopyLength <= m_nCurLength);

			int[] uArray = new int[1];
			uArray[0] = (int)uValue;
			Marshal.Copy(uArray, 0, m_CurPtr, 1);
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		/// <summary>
		/// Writes 9 floats in the order Trans, Scaling, Rotation, each as x,y,z, and advances a
		/// fixed 36 bytes (9 × 4) without an assert.
		/// </summary>
		public void CopyFrom(ATLKGEngineProxyLib.RTS _rts)
		{
			float[] fArray = new float[9];
			fArray[0] = _rts.Trans.x;
			fArray[1] = _rts.Trans.y;
			fArray[2] = _rts.Trans.z;
			fArray[3] = _rts.Scaling.x;
			fArray[4] = _rts.Scaling.y;
			fArray[5] = _rts.Scaling.z;
			fArray[6] = _rts.Rotation.x;
			fArray[7] = _rts.Rotation.y;
			fArray[8] = _rts.Rotation.z;

			Marshal.Copy(fArray, 0, m_CurPtr, 9);
			int nCopyLength = 36;
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		/// <summary>
		/// Writes x,y,z and advances a fixed 12 bytes; this pairs with CopyTo(out float3).
		/// </summary>
		public void CopyFrom(ATLKGEngineProxyLib.float3 f3)
		{
			float[] fArray = new float[3];
			fArray[0] = f3.x;
			fArray[1] = f3.y;
			fArray[2] = f3.z;

			Marshal.Copy(fArray, 0, m_CurPtr, 3);
			int nCopyLength = 12;
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		/// <summary>
		/// With fDeleteOld false, StructureToPtr frees nothing the destination held before. The
		/// cursor moves by the marshaled size, which can differ from the managed size.
		/// </summary>
		public void CopyFrom(ATLKGEngineProxyLib.KPlayAniParam aniParam)
		{
			Marshal.StructureToPtr(aniParam, m_CurPtr, false);
			int nCopyLength = Marshal.SizeOf(typeof(ATLKGEngineProxyLib.KPlayAniParam));
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		/// <summary>
		/// Mirrors CopyFrom(KPlayAniParam): it reads at the cursor and advances by the same
		/// marshaled size.
		/// </summary>
		public void CopyTo(out ATLKGEngineProxyLib.KPlayAniParam aniParam)
		{
			aniParam = (ATLKGEngineProxyLib.KPlayAniParam)Marshal.PtrToStructure(m_CurPtr, typeof(ATLKGEngineProxyLib.KPlayAniParam));
			int nCopyLength = Marshal.SizeOf(typeof(ATLKGEngineProxyLib.KPlayAniParam));
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		public void CopyTo(out ATLKGEngineProxyLib.float3 f3)
		{
			float[] fArray = new float[3];

			Marshal.Copy(m_CurPtr, fArray, 0, 3);
			f3.x = fArray[0];
			f3.y = fArray[1];
			f3.z = fArray[2];
			
			int nCopyLength = 12;
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}
		
		/// <summary>
		/// Reads with PtrToStructure and advances by Marshal.SizeOf(RTS), while CopyFrom(RTS)
		/// writes nine floats and advances 36. The two agree when the marshaled RTS is 36 bytes
		/// laid out as Trans, Scaling, Rotation.
		/// </summary>
		public void CopyTo(out ATLKGEngineProxyLib.RTS _rts)
		{
			_rts = (ATLKGEngineProxyLib.RTS)Marshal.PtrToStructure(m_CurPtr, typeof(ATLKGEngineProxyLib.RTS));

			int nCopyLength = Marshal.SizeOf(typeof(ATLKGEngineProxyLib.RTS));
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		/// <summary>
		/// Reads nCount structures back to back; rtsArray must have at least nCount elements. No
		/// assert guards the remaining length.
		/// </summary>
		public void CopyTo(ATLKGEngineProxyLib.RTS[] rtsArray, int nCount)
		{
			for(int i = 0; i < nCount ; ++ i)
			{
				rtsArray[i] = (ATLKGEngineProxyLib.RTS)Marshal.PtrToStructure(m_CurPtr, typeof(ATLKGEngineProxyLib.RTS));
			int nCopyLength =Marshal.SizeOf(typeof(ATLKGEngineProxyLib.RTS));
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
			}
		}

		/// <summary>
		/// Reads UTF-16 chars up to the first zero char, then skips the whole 520-byte slot
		/// regardless of the string's length, matching CopyFrom(String).
		/// </summary>
		public void CopyTo(out String _str)
		{
			_str = Marshal.PtrToStringUni(m_CurPtr);
			int nCopyLength = 260*2;
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		/// <summary>
		/// Each string occupies its own 520-byte slot, so nCount 3 moves the cursor 1560 bytes.
		/// </summary>
		public void CopyTo(String[] strArray, int nCount)
		{
			for(int i = 0; i < nCount ; ++ i)
			{
				strArray[i] = Marshal.PtrToStringUni(m_CurPtr);
				int nCopyLength = 260*2;
				m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
				m_nCurLength -= nCopyLength;
			}
		}

		/// <summary>
		/// Fills nArray from index 0; nArray must hold at least nCount ints.
		/// </summary>
		public void CopyTo(int[] nArray, int nCount)
		{
			int nCopyLength = sizeof(int) * nCount;
			Debug.Assert(nCopyLength <= m_nCurLength);

			Marshal.Copy(m_CurPtr, nArray, 0 , nCount);
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		public void CopyTo(float[] fArray, int nCount)
		{
			int nCopyLength = sizeof(float) * nCount;
			Debug.Assert(nCopyLength <= m_nCurLength);

			Marshal.Copy(m_CurPtr, fArray, 0 , nCount);
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		/// <summary>
		/// Reads nCount*2 floats through CopyTo(float[]) and then unpacks them into pairs, so
		/// f2Value must have at least nCount elements.
		/// </summary>
		public void CopyTo(ATLKGEngineProxyLib.float2[] f2Value, int nCount)
		{
			float[] fArray = new float[nCount * 2];
			CopyTo(fArray, nCount * 2);
			for(int i =0 ; i < nCount ; ++ i)
			{
				f2Value[i].x = fArray[i * 2];
				f2Value[i].y = fArray[i * 2 + 1];
			}
		}

		public void CopyTo(ATLKGEngineProxyLib.float3[] f3Value, int nCount)
		{
			float[] fArray = new float[nCount * 3];
			CopyTo(fArray, nCount * 3);
			for(int i =0 ; i < nCount ; ++ i)
			{
				f3Value[i].x = fArray[i * 3];
				f3Value[i].y = fArray[i * 3 + 1];
				f3Value[i].z = fArray[i * 3 + 2];
			}
		}

		public void CopyTo(quaternion[] f4Value, int nCount)
		{
			float[] fArray = new float[nCount * 4];
			CopyTo(fArray, nCount * 4);
			for(int i =0 ; i < nCount ; ++ i)
			{
				f4Value[i].x = fArray[i * 4];
				f4Value[i].y = fArray[i * 4 + 1];
				f4Value[i].z = fArray[i * 4 + 2];
				f4Value[i].w = fArray[i * 4 + 3];
			}
		}

		public void CopyTo(ATLKGEngineProxyLib.float4[] f4Value, int nCount)
		{
			float[] fArray = new float[nCount * 4];
			CopyTo(fArray, nCount * 4);
			for(int i =0 ; i < nCount ; ++ i)
			{
				f4Value[i].x = fArray[i * 4];
				f4Value[i].y = fArray[i * 4 + 1];
				f4Value[i].z = fArray[i * 4 + 2];
				f4Value[i].w = fArray[i * 4 + 3];
			}
		}

		public void CopyTo(ATLKGEngineProxyLib.f4color[] f4Value, int nCount)
		{
			float[] fArray = new float[nCount * 4];
			CopyTo(fArray, nCount * 4);
			for(int i =0 ; i < nCount ; ++ i)
			{
				f4Value[i].r = fArray[i * 4];
				f4Value[i].g = fArray[i * 4 + 1];
				f4Value[i].b = fArray[i * 4 + 2];
				f4Value[i].a = fArray[i * 4 + 3];
			}
		}

		/// <summary>
		/// Unpacks in the same Max-then-Min order that CopyFrom(Randomfloat[]) writes.
		/// </summary>
		public void CopyTo(Randomfloat[] f2Value, int nCount)
		{
			float[] fArray = new float[nCount * 2];
			CopyTo(fArray, nCount * 2);
			for(int i =0 ; i < nCount ; ++ i)
			{
				f2Value[i].Max = fArray[i * 2];
				f2Value[i].Min = fArray[i * 2 + 1];
			}
		}

		public void CopyTo(ATLKGEngineProxyLib.Randomfloat2[] rf2Value, int nCount)
		{
			float[] fArray = new float[nCount * 4];
			CopyTo(fArray, nCount * 4);
			for(int i =0 ; i < nCount ; ++ i)
			{
				rf2Value[i].Max.x = fArray[i * 4];
				rf2Value[i].Max.y = fArray[i * 4 + 1];
				rf2Value[i].Min.x = fArray[i * 4 + 2];
				rf2Value[i].Min.y = fArray[i * 4 + 3];
			}
		}

		public void CopyTo(ATLKGEngineProxyLib.Randomfloat3[] rf3Value, int nCount)
		{
			float[] fArray = new float[nCount * 6];
			CopyTo(fArray, nCount * 6);
			for(int i =0 ; i < nCount ; ++ i)
			{
				rf3Value[i].Max.x = fArray[i * 6];
				rf3Value[i].Max.y = fArray[i * 6 + 1];
				rf3Value[i].Max.z = fArray[i * 6 + 2];
				rf3Value[i].Min.x = fArray[i * 6 + 3];
				rf3Value[i].Min.y = fArray[i * 6 + 4];
				rf3Value[i].Min.z = fArray[i * 6 + 5];
			}
		}

		/// <summary>
		/// Unpacks 8 floats per element, clrMax r,g,b,a then clrMin r,g,b,a, matching
		/// CopyFrom(RandomColor[]).
		/// </summary>
		public void CopyTo(ATLKGEngineProxyLib.RandomColor[] rf4Value, int nCount)
		{
			float[] fArray = new float[nCount * 8];
			CopyTo(fArray, nCount * 8);
			for(int i =0 ; i < nCount ; ++ i)
			{
				rf4Value[i].clrMax.r = fArray[i * 8];
				rf4Value[i].clrMax.g = fArray[i * 8 + 1];
				rf4Value[i].clrMax.b = fArray[i * 8 + 2];
				rf4Value[i].clrMax.a = fArray[i * 8 + 3];
				rf4Value[i].clrMin.r = fArray[i * 8 + 4];
				rf4Value[i].clrMin.g = fArray[i * 8 + 5];
				rf4Value[i].clrMin.b = fArray[i * 8 + 6];
				rf4Value[i].clrMin.a = fArray[i * 8 + 7];
			}
		}

		public void CopyTo(out float fValue)
		{
			int nCopyLength = sizeof(float);
			Debug.Assert(nCopyLength <= m_nCurLength);

			float[] fArray = new float[1];
			Marshal.Copy(m_CurPtr, fArray, 0 , 1);
			fValue = fArray[0];
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			m_nCurLength -= nCopyLength;
		}

		public void CopyTo(out int nValue)
		{
			int nCopyLength = sizeof(int);
			Debug.Assert(nCopyLength <= m_nCurLength);

			int[] nArray = new int[1];
			Marshal.Copy(m_CurPtr, nArray, 0 , 1);
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			nValue = nArray[0];
			m_nCurLength -= nCopyLength;
		}

		/// <summary>
		/// Reads 4 bytes as an int and casts to uint, reversing the bit-preserving cast in
		/// CopyFrom(uint).
		/// </summary>
		public void CopyTo(out uint uValue)
		{
			int nCopyLength = sizeof(uint);
			Debug.Assert(nCopyLength <= m_nCurLength);

			int[] uArray = new int[1];
			Marshal.Copy(m_CurPtr, uArray, 0 , 1);
			m_CurPtr = IntPtr.Add(m_CurPtr, nCopyLength);
			uValue = (uint)uArray[0];
			m_nCurLength -= nCopyLength;
		}
	}

	/// <summary>
	/// Two floats flattened with Max first and Min second by the Randomfloat overloads.
	/// </summary>
	public struct Randomfloat
	{
		public float Max;
		public float Min;
	}

	public struct _D3DVECTOR {
		public float x;
		public float y;
		public float z;
		} ;
	/// <summary>
	/// Four floats flattened as x,y,z,w by the quaternion overloads.
	/// </summary>
	public struct quaternion {
		public float x;
		public float y;
		public float z;
		public float w;
	}
}
