/*
 * Turns editor and environment operations into engine commands. Most methods fill a new
 * KEnvCommandArg or KMovieCommandArg, sometimes attach an unmanaged AtlDataHelper buffer holding a
 * packed payload, and send it through InteractiveHelper to an entry point on
 * EngineLayer.atlEnvironment or EngineLayer.atlEditor. Results come back in scalar fields of the
 * same argument, such as nTag, nInstanceID, nPropertyID or nPropertyType, or as bytes the engine
 * writes into the buffer; these are decoded before the buffer is freed. The property getters and
 * setters each use one switch to choose a byte size and a second to encode or decode, so a
 * property type must appear in matching groups in both. Several methods send a count or size query
 * before the main call, and some environment edits set KEnvironmentManager.Instance.Modify; no
 * method keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MovieEditor2005.Environment;
using MovieEditor2005.DataLayer;
using MovieEditor2005.TimeLine;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Diagnostics;  



namespace MovieEditor2005
{  
    /// <summary>
    /// Static wrappers that package editor and environment commands into KEnvCommandArg or
    /// KMovieCommandArg, pass them to the engine through InteractiveHelper, and read results back
    /// from the same struct or from an unmanaged AtlDataHelper buffer. Payload sizes here must
    /// match what the engine reads and writes for each command.
    /// </summary>
    public class CommandHelper
    {
        /// <summary>
        /// nTag carries the effect type in and the data size out. The same field is reused, so the
        /// type is overwritten after the call.
        /// </summary>
        public static void GetEnvEffectDataSize(EnumENVEFF_TYPE EnvType, Int64 nIndexHandle, out int nSize)
        {
            KEnvCommandArg sArg = new KEnvCommandArg();

            sArg.nTag = (int)EnvType;
            sArg.lHandle = nIndexHandle;
            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            // The result is read from sArg after OnAction returns. That works only because the
            // struct is passed by ref, so the engine's write to nTag lands in this local. Copying
            // sArg before the call and reading the copy would give back the effect type that was
            // put in, not the size.
            Helper.OnAction( ref sArg, EngineLayer.atlEnvironment.GetEnvEffectDataSize);

            nSize = sArg.nTag;
        }
        /// <summary>
        /// Fetches the data block of one environment effect, picked by its type and index handle,
        /// and returns the object KEnvironmentHelper.GetEnvEffectData builds for that type. The
        /// order is fixed: size the buffer, allocate it, attach it to the argument, let the engine
        /// fill it during OnAction, parse it, and only then free it. The concrete type of the
        /// returned object depends on EnvType, so callers cast it to the type that
        /// KEnvironmentHelper produces for that effect.
        /// </summary>
        public static object GetEnvEffectData(EnumENVEFF_TYPE EnvType, Int64 nIndexHandle)
        {
            object obj = null;

            // The size comes from KEnvironmentHelper, not from the engine query above, so the
            // buffer matches the layout KEnvironmentHelper.GetEnvEffectData later parses.
            int nSize = KEnvironmentHelper.GetEnvEffectDataSize(EnvType, nIndexHandle, null, true);
          

            KEnvCommandArg sArg = new KEnvCommandArg();
            // The helper owns the unmanaged block. The argument is given the helper's Ptr and
            // Length rather than nSize, so the engine sees exactly the memory that was allocated.
            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);

            // Type and handle pick the effect in the same way as in GetEnvEffectDataSize, so the
            // engine fills the buffer for the effect whose layout was sized above.
            sArg.nTag = (int)EnvType;
            sArg.lHandle = nIndexHandle;  

            // The pointer must be attached before OnAction. With a zero pointer the engine would
            // have nowhere to write the data block.
            sArg.pbyBuffer = DataBuffer.Ptr;
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEnvironment.GetEnvEffectData);

            // The buffer is parsed before FreeHGlobal, because the returned object is built from
            // the unmanaged memory.
            obj = KEnvironmentHelper.GetEnvEffectData(DataBuffer, EnvType);
            DataBuffer.FreeHGlobal();

            return obj;
        }

        /// <summary>
        /// nTag is the effect type on input and holds the sub-effect count after the call.
        /// </summary>
        public static void GetSubEnvEffectCount(EnumENVEFF_TYPE EnvType, Int64 nIndexHandle, out int nCount)
        {
            KEnvCommandArg sArg = new KEnvCommandArg();

            sArg.nTag = (int)EnvType;
            sArg.lHandle = nIndexHandle;
            

            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEnvironment.GetSubEnvEffectCount);
            // This count sizes the handle buffer in GetSubEnvEffectHandle, where a count of zero
            // allocates an empty buffer and yields an empty list.
            nCount = sArg.nTag;
        }
        
        // <INT : Type> using EnumENVEFF_TYPE <Int64>
        public static List<KPair> GetSubEnvEffectHandle(EnumENVEFF_TYPE EnvType, Int64 nIndexHandle)
        {
            List<KPair> data = new List<KPair>();
            int nSubCount = 0;
            // The count has to be known before the buffer is allocated, because the buffer size
            // and both array lengths below come from it.
            GetSubEnvEffectCount(EnvType, nIndexHandle, out nSubCount);

            KEnvCommandArg sArg = new KEnvCommandArg();
            // Type and handle are set again because the count query built its own argument struct.
            // This second struct starts empty.
            sArg.nTag = (int)EnvType;
            sArg.lHandle = nIndexHandle; 

            // Each sub-effect takes a 4-byte type plus an 8-byte handle, so 12 bytes per entry.
            // For 3 sub-effects that is 36 bytes.
            AtlDataHelper DataBuffer =  new AtlDataHelper(nSubCount *8 + nSubCount * 4);
            sArg.nBufferLength = DataBuffer.Length;
            sArg.pbyBuffer = DataBuffer.Ptr ;

            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEnvironment.GetSubEnvEffectHandle );

            // Types and handles are first read into two arrays and only then joined by index into
            // pairs, matching the grouped layout described below.
            int[]  Types    = new int[nSubCount];
            Int64[] Handle   = new Int64[nSubCount];
            // The reads assume all types come first and then all handles. For 3 entries, bytes
            // 0–11 are the three ints and bytes 12–35 are the three Int64 handles.
            DataBuffer.CopyTo(Types,nSubCount);
            DataBuffer.CopyTo(Handle,nSubCount);
            // Types[i] and Handle[i] are paired by index. With a count of zero the buffer is empty
            // and an empty list is returned.
            for (int nCount = 0; nCount < nSubCount; nCount++)
            {
                KPair pair = new KPair();
                pair.a = Types[nCount];
                pair.b = Handle[nCount];
                data.Add(pair);
            }
            return data;
        }
        /// <summary>
        /// The argument is sent with no type or handle set. The count of top-level effects comes
        /// back in nTag.
        /// </summary>
        public static void GetTopEnvEffectCount(out int Count)
        {
            KEnvCommandArg sArg = new KEnvCommandArg();

            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            

            Helper.OnAction( ref sArg, EngineLayer.atlEnvironment.GetTopEnvEffectCount);
            // The count comes back in the same nTag field that the sub-effect count query uses.
            Count = sArg.nTag;
        }
        /// <summary>
        /// Lists the top-level environment effects as KPair entries of type and handle. It follows
        /// the count-then-fetch pattern of GetSubEnvEffectHandle, but sets no type or parent
        /// handle, and it reads each entry as an interleaved int and Int64 pair instead of two
        /// grouped arrays.
        /// </summary>
        public static List<KPair> GetTopEnvEffectHandle()
        {
            List<KPair> data = new List<KPair>();
            int nSubCount = 0;
            // The top-level count sizes the buffer below and bounds the read loop. A count of zero
            // skips the loop and returns an empty list.
            GetTopEnvEffectCount(out nSubCount);

            // No type or handle is set, since the top-level query has no parent effect to name.
            KEnvCommandArg sArg = new KEnvCommandArg();

            // 16 bytes are reserved per top-level effect, two 8-byte slots each. For 3 effects
            // that is 48 bytes.
            AtlDataHelper DataBuffer = new AtlDataHelper(2 * nSubCount * 8);
            sArg.nBufferLength = DataBuffer.Length;
            sArg.pbyBuffer = DataBuffer.Ptr ;

            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEnvironment.GetTopEnvEffectHandle );

            // Here each entry is read as an int followed directly by an Int64, in sequence. The
            // helper's read position advances after each CopyTo, so the two reads must stay in
            // this order.
            for (int nCount = 0; nCount < nSubCount; nCount++)
            {
                KPair pair = new KPair();
                int   Type;
                Int64 Handle;
                DataBuffer.CopyTo(out Type);
                DataBuffer.CopyTo(out Handle);
                pair.a = Type;
                pair.b = Handle;
                data.Add(pair);
            }
            // Freed after the loop, because every CopyTo in the loop reads from this memory.
            DataBuffer.FreeHGlobal();
            return data;
        }
        /// <summary>
        /// Writes a new data block for one environment effect. KEnvironmentHelper sizes a buffer
        /// for Value and fills it, the buffer is sent with the effect's type and handle, and it is
        /// freed once the engine returns. The environment is then flagged as modified. Value must
        /// be of the type KEnvironmentHelper expects for EnvType, because both the size and the
        /// encoding depend on that pairing.
        /// </summary>
        public static void SetEnvEffectData(EnumENVEFF_TYPE EnvType, Int64 nIndexHandle, object Value)
        {
            // false tells the size helper to size for writing Value, unlike the read path, which
            // passes true and no value.
            int nSize = KEnvironmentHelper.GetEnvEffectDataSize(EnvType, nIndexHandle, Value, false);


            KEnvCommandArg sArg = new KEnvCommandArg();

            // The buffer gets exactly the size computed for Value.
            // KEnvironmentHelper.SetEnvEffectData below writes into this same helper, so the two
            // helper calls must agree on the layout.
            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);

            sArg.nTag = (int)EnvType;
            sArg.lHandle = nIndexHandle;

            // The payload is written into the buffer before the pointer is handed over. The engine
            // reads it during OnAction, and the buffer is freed afterwards.
            KEnvironmentHelper.SetEnvEffectData(DataBuffer, EnvType, Value);

            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;


            

            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEnvironment.SetEnvEffectData);

            // Freed only after OnAction has returned, since the engine reads the payload during
            // the call.
            DataBuffer.FreeHGlobal();

            // Marks the environment as changed so the edit is treated as unsaved.
            KEnvironmentManager.Instance.Modify = true;


        }
        /// <summary>
        /// The on/off flag uses nTag, so the effect type moves to nInstanceType for this command.
        /// </summary>
        public static void ActiveArcBall(EnumENVEFF_TYPE EnvType, Int64 nIndexHandle,bool bActive)
        {
            KEnvCommandArg sArg = new KEnvCommandArg();
            sArg.nTag = bActive ? 1 : 0;
            sArg.nInstanceType = (int)EnvType;
            sArg.lHandle = nIndexHandle;

            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            // The arcball command is routed to ActiveArcball on atlEnvironment. The flag, type and
            // handle travel entirely in argument fields, with no buffer.
            Helper.OnAction( ref sArg , EngineLayer.atlEnvironment.ActiveArcball);
            // Toggling the arcball counts as a modification of the environment.
            KEnvironmentManager.Instance.Modify = true;
        }
        /// <summary>
        /// Only the sun and moon lens flares choose a control-render type. Any other effect type
        /// leaves nInstanceType at zero.
        /// </summary>
        public static void CreateCtrRenderImplement(KEnvEffect EnvEffect, Int64 nHwnd , out int nCtrRenderIndex)
        {
            KEnvCommandArg sArg = new KEnvCommandArg();
            switch (EnvEffect.Type)
            {
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LENSFLARE_SUN:
                case EnumENVEFF_TYPE.KG3DTYPE_ENVEFF_LENSFLARE_MOON:
                    {
                        sArg.nInstanceType = (int)EnumCtrRenderType.ECRT_LENSFLARETEX;
                    }
                    break;

            }
            // The effect's own handle names the effect the control render belongs to.
            // nInstanceType, set above only for the lens flares, names the render kind.
            sArg.lHandle = EnvEffect.Handle;
            // lHandle2 carries the window handle the control render draws into.
            sArg.lHandle2 = nHwnd;

            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            Helper.OnAction( ref sArg,EngineLayer.atlEnvironment.CreateCtrRenderImplement);
            // The engine returns the new control-render index in nPropertyID. It is narrowed to
            // int here.
            nCtrRenderIndex = (int)sArg.nPropertyID;
        }
        /// <summary>
        /// Releases a control render that CreateCtrRenderImplement created. The int index is cast
        /// to uint. Under C#'s default unchecked conversion a negative index keeps its bit pattern,
        /// so -1 becomes 4294967295.
        /// </summary>
        public static void DestofyCtrRenderImplement(int nIndex)
        {
            KEnvCommandArg sArg = new KEnvCommandArg();
            // The index goes in nPropertyID, the same field CreateCtrRenderImplement returns it
            // in.
            sArg.nPropertyID = (uint)nIndex;

            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEnvironment.DestoryCtrRenderImplement);

        }
        /// <summary>
        /// Sends new parameters to one existing control render. The render type chooses both the
        /// payload size and its contents, and m_nCtrRenderIndex, the index returned by
        /// CreateCtrRenderImplement, chooses the instance. Two switches on the same type are used:
        /// the first fixes the size before allocation, and the second fills the allocated buffer.
        /// </summary>
        public static void UpdateCtrRender(int Index, KCtrRenderUpdateParam Value)
        {
            KEnvCommandArg sArg = new KEnvCommandArg();

            int Size = 0;

            // Render type and index travel in argument fields. Only the type-specific values go
            // into the buffer.
            sArg.nInstanceType = (int)Value.m_CtrRenderType;
            sArg.nInstanceID = (uint)Value.m_nCtrRenderIndex;


            // Only the lens-flare texture type has a payload: two 4-byte floats, 8 bytes. Other
            // types send a zero-length buffer.
            switch (Value.m_CtrRenderType)
            {
                case EnumCtrRenderType.ECRT_LENSFLARETEX:
                    {
                        Size = 8;
                    }
                    break;
            }
            // When Size is 0 a buffer is still created and attached, so every render type takes
            // the same send-and-free path below.
            AtlDataHelper Data = new AtlDataHelper(Size);

            switch (Value.m_CtrRenderType)
            {
                case EnumCtrRenderType.ECRT_LENSFLARETEX:
                    {
                        // The parameter must be a KCtrRenderUpdateLensFlareTexParam when its type
                        // is ECRT_LENSFLARETEX. Otherwise the as-cast yields null and the field
                        // access throws.
                        KCtrRenderUpdateLensFlareTexParam Param = Value as KCtrRenderUpdateLensFlareTexParam;
                        // X is written before Y. The engine reads them in that order.
                        Data.CopyFrom(Param.fRatioX);
                        Data.CopyFrom(Param.fRatioY);

                    }
                    break;
            }

            sArg.pbyBuffer = Data.Ptr;
            sArg.nBufferLength = Data.Length;
            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            Helper.OnAction( ref sArg,EngineLayer.atlEnvironment.UpdateCtrlParam);
            // Freed after OnAction, once the engine has read the two ratios.
            Data.FreeHGlobal();
        }
        /// <summary>
        /// Creates a child effect of the given type under the parent handle. No handle for the new
        /// effect is read back here. To locate it afterwards, the parent's children have to be
        /// listed again with GetSubEnvEffectHandle.
        /// </summary>
        public static void NewEnvEffect(EnumENVEFF_TYPE NewEnvType, Int64 nParHandle)
        {
            KEnvCommandArg sArg = new KEnvCommandArg();

            // The new effect type goes in nInstanceType and the parent handle in lHandle.
            sArg.nInstanceType = (int)NewEnvType;
            sArg.lHandle       = nParHandle;
            
            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEnvironment.NewEnvEffect);
        }
        
        
        /// <summary>
        /// Deletes one effect from under its parent through the DelEnvEffect entry point. The
        /// parent is named as well as the child, so the engine can find the child within that
        /// parent.
        /// </summary>
        public static void RemoveEnvEffect(Int64 nParHandle,Int64 Handle)
        {
            KEnvCommandArg sArg = new KEnvCommandArg();

            // Removal puts the child in lHandle and the parent in lHandle2. The parameter order of
            // this method is the reverse.
            sArg.lHandle  = Handle;
            sArg.lHandle2 = nParHandle;
            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();

            Helper.OnAction( ref sArg, EngineLayer.atlEnvironment.DelEnvEffect);
        }

        /// <summary>
        /// Two effects of one parent change places in the engine's order.
        /// </summary>
        public static void SwapEnvEffect(Int64 Handle, Int64 Handle2)
        {
            KEnvCommandArg sArg = new KEnvCommandArg();
            // The two handles go in lHandle and lHandle2, the same pair of fields RemoveEnvEffect
            // uses for child and parent.
            sArg.lHandle  = Handle;
            sArg.lHandle2 = Handle2;
            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEnvironment.SwapEnvEffect);
        }



        /// <summary>
        /// Calls the engine's SaveToFile directly with the path, with no argument struct or buffer.
        /// The Modify flag that other methods set is neither read nor cleared here.
        /// </summary>
        public static void SaveEnvironment(string strFile)
        {
            EngineLayer.atlEnvironment.SaveToFile(strFile);

        }
        /// <summary>
        /// Turns one effect on or off, with the flag as 1 or 0 in nTag. Unlike SetEnvEffectData and
        /// ActiveArcBall, it leaves KEnvironmentManager.Instance.Modify untouched.
        /// </summary>
        public static void EnableEnvEffect(Int64 nHandle, bool bEnable)
        {
            KEnvCommandArg sArg = new KEnvCommandArg();
            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            sArg.lHandle = nHandle;
            // Booleans cross to the engine as 1 or 0 in an int field.
            sArg.nTag = bEnable ? 1 : 0;
            Helper.OnAction( ref sArg,EngineLayer.atlEnvironment.EnableEnvEffect);
        }
        /// <summary>
        /// Reads the arcball vector of one effect into a float3. The engine fills a 12-byte buffer,
        /// which is then decoded by three consecutive float reads in the same order
        /// SetArcBallVector writes them.
        /// </summary>
        public static float3 GetArcBallVector(Int64 nHandle)
        {
            KEnvCommandArg sArg = new KEnvCommandArg();
            float3 data = new float3();

            // The buffer holds three 4-byte floats, 12 bytes in x, y, z order.
            AtlDataHelper DataBuffer = new AtlDataHelper(12);

            // Only the handle is set. No effect type is passed for this query, unlike
            // ActiveArcBall.
            sArg.lHandle  = nHandle;

            sArg.pbyBuffer = DataBuffer.Ptr;
            sArg.nBufferLength = DataBuffer.Length;

			InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
			Helper.OnAction( ref sArg, EngineLayer.atlEnvironment.GetArcBallVector);

            float Value = 0.0f;

            // Each CopyTo advances the read position, so three identical calls yield x, then y,
            // then z.
            DataBuffer.CopyTo(out Value);
            data.x = Value;

            DataBuffer.CopyTo(out Value);
            data.y = Value;

            DataBuffer.CopyTo(out Value);
            data.z = Value;
            
            return data;
        }
        /// <summary>
        /// Writes an arcball vector for one effect by packing x, y and z into a 12-byte buffer
        /// before the call. It does not set the Modify flag, unlike ActiveArcBall.
        /// </summary>
        public static void SetArcBallVector(Int64 nHandle, float3 Pos)
        {

            KEnvCommandArg sArg = new KEnvCommandArg();

            // 12 bytes for x, y, z floats, in the same order GetArcBallVector reads them back.
            AtlDataHelper DataBuffer = new AtlDataHelper(12);

            // Written before the pointer is attached, because the engine reads the three floats
            // during OnAction.
            DataBuffer.CopyFrom(Pos.x);
            DataBuffer.CopyFrom(Pos.y);
            DataBuffer.CopyFrom(Pos.z);

            sArg.lHandle  = nHandle;
            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KEnvCommandArg> Helper = new InteractiveHelper<KEnvCommandArg>();
            Helper.OnAction( ref sArg,EngineLayer.atlEnvironment.SetArcBallVector);


        }

        /// <summary>
        /// Passes the handle straight to the engine's SyncLightDir with no argument struct or
        /// buffer.
        /// </summary>
        public static void SyncLightDir(Int64 nHandle)
        {
            EngineLayer.atlEnvironment.SyncLightDir(nHandle);
        }
        

        /// <summary>
        /// Undo and redo share one command and differ only in the action type.
        /// </summary>
        public static void OnUndoRedo(bool UnDo)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            if (UnDo)
            {
                sArg.nActionType = (int)ACTION_TYPE.ACTION_UNDO;
            }
            else 
            {
                sArg.nActionType = (int)ACTION_TYPE.ACTION_REDO;
            }

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            // All movie-editor commands in the rest of this class go through atlEditor.OnAction or
            // atlEditor.OnDataAction, and nActionType selects the operation.
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        

        /// <summary>
        /// Sends ACTION_CLEAR_PLOT with only the action type set. No object, id or buffer is
        /// attached.
        /// </summary>
        public static void ClearPlot()
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_CLEAR_PLOT;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Turns plot looping on or off, with the flag in nTag as 1 or 0.
        /// </summary>
        public static void SetPlotLoop(bool bLoop)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SET_PLOTLOOP;
            sArg.nTag = bLoop ? 1 : 0;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// The file name is marshalled by the string constructor of AtlDataHelper. Its length is
        /// whatever that helper allocates.
        /// </summary>
        public static void LoadKmscFile(string fileName)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_OPEN_MOVIESCRIPT;

            AtlDataHelper strData = new AtlDataHelper(fileName);
            sArg.nBufferLength = strData.Length;
            sArg.pbyBuffer = strData.Ptr;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            // The path memory is released right after OnAction, so the engine can use the
            // marshalled string only for the length of that call.
            strData.FreeHGlobal();

        }

        /// <summary>
        /// Follows the LoadKmscFile pattern with ACTION_CHANGE_SCENE_ENVIRONMENT. The path is
        /// marshalled by AtlDataHelper's string constructor, attached, sent, and freed after the
        /// call.
        /// </summary>
        public static void ChangeSceneEnviroment(string fileName)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_CHANGE_SCENE_ENVIRONMENT;

            AtlDataHelper strData = new AtlDataHelper(fileName);
            sArg.nBufferLength = strData.Length;
            sArg.pbyBuffer = strData.Ptr;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            strData.FreeHGlobal();

        }

        /// <summary>
        /// The fields are reused for state: nTag holds the state, nPropertyID the time shaft,
        /// nInstanceType the range start frame, and nInstanceID the end frame.
        /// </summary>
        public static void SetEditorState(EnumMovieEditorState _state, int nTimeShaft, int nRangeBeginFrame, int nEndFrame)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SET_EDITORSTATE;
            sArg.nTag = (int)_state;
            // The ints are cast to uint for nPropertyID and nInstanceID, so a negative time shaft
            // or end frame keeps its bit pattern instead of throwing.
            sArg.nPropertyID = (uint)nTimeShaft;
            sArg.nInstanceType = nRangeBeginFrame;
            sArg.nInstanceID = (uint)nEndFrame;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Sends ACTION_DROP_TO_FLOOR with only the action type set. No object id, instance type or
        /// buffer is attached.
        /// </summary>
        public static void ObjectDropToFloor()
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_DROP_TO_FLOOR;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Selects one object by id, marked as EIT_Object, with the selection option passed as an
        /// int in nTag. No buffer is used, unlike SelectedObjs.
        /// </summary>
        public static void SelectedObj(UInt32 nObjectID, EnumSelectionOption selOption)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SETSEL_OBJECT;
            sArg.nInstanceID = nObjectID;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nTag = (int)selOption; 

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// An empty list returns before any command is sent, so nothing is deselected by passing
        /// zero objects.
        /// </summary>
        public static void SelectedObjs(List<UInt32> listObjects, EnumSelectionOption selOption)
        {
            int nCount = listObjects.Count;

            if (nCount <= 0)
            {
                return;
            }


            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SETSEL_OBJECTS;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nTag = (int)selOption;

            // The layout is a 4-byte count followed by one 4-byte id per object. Five objects take
            // 4 + 20 = 24 bytes.
            int Size = 4 + 4 * nCount;
            AtlDataHelper DataBuffer = new AtlDataHelper(Size);

            // The count is written first so that the id array follows it directly in the buffer.
            DataBuffer.CopyFrom(nCount);

            //根据封送数组

            int[] Values = new int[nCount];
            for (int i = 0; i < nCount; ++i)
            {
                // Ids are cast from UInt32 to int to fit the int array copy. Ids above
                // int.MaxValue keep their bit pattern.
                Values[i] = (int)listObjects[i];
            }
            // All ids are copied in one array call right after the count, filling the remaining 4
            // * nCount bytes.
            DataBuffer.CopyFrom(Values, nCount);
            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            // Freed after OnAction, once the engine has read the count and ids.
            DataBuffer.FreeHGlobal();

        }

        /// <summary>
        /// The owning object id travels in nTag and the action kind in nInstanceType. The engine
        /// returns the new action's id in nInstanceID.
        /// </summary>
        public static UInt32 AddAction(EnumActionType _ActionType,UInt32 nObjectID)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_ADD_ACTION;
            sArg.nInstanceType = (int)_ActionType;

            // The object id is cast to int to fit nTag. An id above int.MaxValue keeps its bit
            // pattern, so it arrives as a negative int.
            sArg.nTag = (int)nObjectID;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

            // The new action id is read from the argument after OnAction, which relies on the ref
            // passing used by InteractiveHelper.
            return sArg.nInstanceID;
        }
        

        /// <summary>
        /// Removes an action by id. Only the action type and nInstanceID are set, with no instance
        /// type and no buffer.
        /// </summary>
        public static void RemoveAction(UInt32 nActionID)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_REMOVE_BY_ID;
            sArg.nInstanceID = nActionID;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

        }


        /// <summary>
        /// The new object's id comes back in nInstanceID.
        /// </summary>
        public static UInt32 AddObject(EnumObjectType objType)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_ADD_OBJECT;
            sArg.nInstanceType = (int)objType;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

            // Read after OnAction returns. The engine's write into nInstanceID is the only result
            // this method gives back.
            return sArg.nInstanceID;
        }


        /// <summary>
        /// Deletes one object by id, with an explicit instance type of 0 and no buffer.
        /// </summary>
        public static void RemoveObject(UInt32 objId)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_REMOVE_OBJECT;

            sArg.nInstanceID = objId;
            // No instance type is specified for removal. The id alone selects the object.
            sArg.nInstanceType = 0;


            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Reads one action property through a two-pass switch. The first pass sizes the buffer,
        /// and the second decodes it into int, float, bool, string, Color or KTRSValue. An unlisted
        /// type leaves the size at zero and returns null.
        /// </summary>
        public static object GetActionProperty(UInt32 actionID, EnumPropertyType propertyType, UInt32 nPropertyID = 0)
        {
            object obj = null;

            // Types that appear in no size group are not rejected at this point. The command is
            // still sent, with a zero-length buffer.
            int nSize = 0;

            // The illegal type returns null before any buffer is allocated or command sent.
            if (propertyType == EnumPropertyType.EPT_IllEgalType)
            {
                return null;
            }
            switch (propertyType)
            {
                // The 4-byte group mixes ints, ids, booleans and the ghost color. The decode
                // switch below splits them into int, bool and Color results, so a type added here
                // also needs a case there.
                case EnumPropertyType.EPT_ActionStartFrame:
                case EnumPropertyType.EPT_ActionIsDuration:
                case EnumPropertyType.EPT_ActionShowRepesent:
                case EnumPropertyType.EPT_Action_Animation_PlayType:
                case EnumPropertyType.EPT_Action_Animation_StartPos:
                case EnumPropertyType.EPT_Action_Animation_TweenTime:
                case EnumPropertyType.EPT_Action_Animation_StopWhenActionFinish:
                case EnumPropertyType.EPT_Action_Animation_SplitType:
                case EnumPropertyType.EPT_Action_FaceMotionType:
                case EnumPropertyType.EPT_Action_Animation_AniID:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXLOOP:
                case EnumPropertyType.EPT_Action_Track_IsAutoDropGround:
                case EnumPropertyType.EPT_Action_Track_DataTrackID:
                case EnumPropertyType.EPT_Action_FollowMode:
                case EnumPropertyType.EPT_Action_FollowType:
                case EnumPropertyType.EPT_Action_FollowFlip:
                case EnumPropertyType.EPT_Action_Track_Usage:
                case EnumPropertyType.EPT_Action_ActiveCameraElementID:
                case EnumPropertyType.EPT_Action_PostRender_KeepState:
                case EnumPropertyType.EPT_Action_PostRender_ShockBlurEnable:
                case EnumPropertyType.EPT_Action_Bind_SourceElementID:
                case EnumPropertyType.EPT_Action_Bind_SFXLOOP:
                case EnumPropertyType.EPT_Action_Bind_EditElementID:
                case EnumPropertyType.EPT_Action_Bind_Type:
                case EnumPropertyType.EPT_Action_Bind_EnableRoll:
                case EnumPropertyType.EPT_Action_Bind_CameraType:
                case EnumPropertyType.EPT_Action_Music_IsBGMusic:
                case EnumPropertyType.EPT_Action_Music_SoundType:
                case EnumPropertyType.EPT_Action_Weather_Enable:
                case EnumPropertyType.EPT_Action_Weather_KeepState:
                case EnumPropertyType.EPT_Action_EnvBase_EnvType:
                case EnumPropertyType.EPT_Action_EnvBase_EnvIndex:
                case EnumPropertyType.EPT_Action_Visible:
                case EnumPropertyType.EPT_Action_Ghost_Color:
                case EnumPropertyType.EPT_Action_Ghost_Type:
                case EnumPropertyType.EPT_Action_Ghost_Follow:
                case EnumPropertyType.EPT_Action_Ghost_SolidColor:
                case EnumPropertyType.EPT_Action_SubTitles_ContentID:
                case EnumPropertyType.EPT_Action_TransitionType:
                case EnumPropertyType.EPT_Action_Transition_BlendColor:
                case EnumPropertyType.EPT_Action_Material_SubsetId:
                case EnumPropertyType.EPT_Action_Material_IndexOfDef:
                case EnumPropertyType.EPT_Action_LookAt_BindType:
                case EnumPropertyType.EPT_Action_LookAt_Object:
                    {
                        // Ints, enums, ids and booleans all travel as 4 bytes. Booleans decode as
                        // nonzero = true.
                        nSize = 4;
                    }
                    break;
                case EnumPropertyType.EPT_ActionLength:
                case EnumPropertyType.EPT_Action_CameraTrack_Roll:
                case EnumPropertyType.EPT_Action_Animation_AniLength:
                case EnumPropertyType.EPT_Action_Animation_PlaySpeed:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXSpeed:
                case EnumPropertyType.EPT_Action_TrackBlur_SampleDist:
                case EnumPropertyType.EPT_Action_TrackBlur_SampleStrength:
                case EnumPropertyType.EPT_Action_Bind_SFXSpeed:
                case EnumPropertyType.EPT_Action_Music_Volume:
                case EnumPropertyType.EPT_Action_SubTitles_X:
                case EnumPropertyType.EPT_Action_SubTitles_Y:
                case EnumPropertyType.EPT_Action_SubTitles_Height:
                case EnumPropertyType.EPT_Action_SubTitles_Width:
                case EnumPropertyType.EPT_Action_SubTitles_Alpha:
                case EnumPropertyType.EPT_Action_SubTitles_Rotation:
                case EnumPropertyType.EPT_Action_Ghost_LifeTime:
                case EnumPropertyType.EPT_Action_Ghost_Alpha:
                case EnumPropertyType.EPT_Action_Ghost_Distance:
                case EnumPropertyType.EPT_Action_ScreenSFX_X:
                case EnumPropertyType.EPT_Action_ScreenSFX_Y:
                    {
                        // Floats take 4 bytes. This group is kept apart from the int group only so
                        // it matches the decode switch below.
                        nSize = 4;
                    }
                    break;
                // KTRSValue.Size supplies the byte count of one transform, which is decoded below
                // as an RTS_Movie.
                case EnumPropertyType.EPT_Action_Track_RelativeTrans:
                    {
                        nSize = KTRSValue.Size();
                    }
                    break;
                case EnumPropertyType.EPT_Action_Animation_AniResource:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXResourceID:
                case EnumPropertyType.EPT_Action_Bind_SocketName:
                case EnumPropertyType.EPT_Action_Bind_BindMeshName:
                case EnumPropertyType.EPT_Action_Music_FileName:
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTex:
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTex1:
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTex:
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTex1:
                case EnumPropertyType.EPT_Action_ScreenSFX_SFXResourceName:
                case EnumPropertyType.EPT_Action_Material_Texture:
                case EnumPropertyType.EPT_Action_LookAt_BindName:
                    {
                        // String properties reserve _MAX_PATH two-byte characters.
                        nSize = 2 * KMovieCommandArg._MAX_PATH;
                    }
                    break;

            }

            // A new argument is built only after sizing. No engine call has been made before this
            // point.
            KMovieCommandArg sArg = new KMovieCommandArg();

            // ACTION_GETPROPERTY with EIT_Action makes the engine read the property from the
            // action whose id is actionID.
            sArg.nActionType = (int)ACTION_TYPE.ACTION_GETPROPERTY;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Action;

            sArg.nInstanceID = actionID;
            sArg.nPropertyType = (int)propertyType;
            sArg.nPropertyID = nPropertyID;
            // The property id is sent in both nPropertyID and nTag.
            sArg.nTag = (int)nPropertyID;

            // For types with no size rule this allocates a zero-byte buffer.
            AtlDataHelper DataBuffer = new AtlDataHelper(nSize); 

            sArg.pbyBuffer = DataBuffer.Ptr ;
            // The length is taken from nSize rather than DataBuffer.Length.
            sArg.nBufferLength = nSize;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            // Property reads and writes go through OnDataAction rather than OnAction.
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnDataAction);

            // Each decode case must read no more than the size switch reserved for the same type.
            // A 4-byte type decoded as a transform would read past the buffer.
            switch (propertyType)
            {
                // Ints and enum-valued properties are returned as a boxed int. Callers cast to the
                // enum themselves.
                case EnumPropertyType.EPT_ActionStartFrame:
                case EnumPropertyType.EPT_Action_Animation_PlayType:
                case EnumPropertyType.EPT_Action_Animation_StartPos:
                case EnumPropertyType.EPT_Action_Animation_TweenTime:
                case EnumPropertyType.EPT_Action_Animation_SplitType:
                case EnumPropertyType.EPT_Action_FaceMotionType:
                case EnumPropertyType.EPT_Action_Animation_AniID:
                case EnumPropertyType.EPT_Action_Track_DataTrackID:
                case EnumPropertyType.EPT_Action_FollowType:
                case EnumPropertyType.EPT_Action_Track_Usage:
                case EnumPropertyType.EPT_Action_ActiveCameraElementID:
                case EnumPropertyType.EPT_Action_Bind_SourceElementID:
                case EnumPropertyType.EPT_Action_Bind_EditElementID:
                case EnumPropertyType.EPT_Action_Bind_Type:
                case EnumPropertyType.EPT_Action_Bind_CameraType:
                case EnumPropertyType.EPT_Action_Music_SoundType:
                case EnumPropertyType.EPT_Action_EnvBase_EnvType:
                case EnumPropertyType.EPT_Action_EnvBase_EnvIndex:
                case EnumPropertyType.EPT_Action_Ghost_Type:
                case EnumPropertyType.EPT_Action_SubTitles_ContentID:
                case EnumPropertyType.EPT_Action_TransitionType:
                case EnumPropertyType.EPT_Action_Transition_BlendColor:
                case EnumPropertyType.EPT_Action_Material_SubsetId:
                case EnumPropertyType.EPT_Action_Material_IndexOfDef:
                case EnumPropertyType.EPT_Action_LookAt_BindType:
                case EnumPropertyType.EPT_Action_LookAt_Object:
                    {
                        int tmp = 0;
                        DataBuffer.CopyTo(out tmp);
                        obj = tmp;
                    }
                    break;
                // These come back as a boxed float, matching the float cast SetActionProperty
                // requires for the same types.
                case EnumPropertyType.EPT_ActionLength:
                case EnumPropertyType.EPT_Action_CameraTrack_Roll:
                case EnumPropertyType.EPT_Action_Animation_AniLength:
                case EnumPropertyType.EPT_Action_Animation_PlaySpeed:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXSpeed:
                case EnumPropertyType.EPT_Action_TrackBlur_SampleDist:
                case EnumPropertyType.EPT_Action_TrackBlur_SampleStrength:
                case EnumPropertyType.EPT_Action_Bind_SFXSpeed:
                case EnumPropertyType.EPT_Action_Music_Volume:
                case EnumPropertyType.EPT_Action_SubTitles_X:
                case EnumPropertyType.EPT_Action_SubTitles_Y:
                case EnumPropertyType.EPT_Action_SubTitles_Height:
                case EnumPropertyType.EPT_Action_SubTitles_Width:
                case EnumPropertyType.EPT_Action_SubTitles_Alpha:
                case EnumPropertyType.EPT_Action_SubTitles_Rotation:
                case EnumPropertyType.EPT_Action_Ghost_LifeTime:
                case EnumPropertyType.EPT_Action_Ghost_Alpha:
                case EnumPropertyType.EPT_Action_Ghost_Distance:
                case EnumPropertyType.EPT_Action_ScreenSFX_X:
                case EnumPropertyType.EPT_Action_ScreenSFX_Y:
                    {
                        float fTemp = 0.0f;
                        DataBuffer.CopyTo(out fTemp);
                        obj = fTemp;
                    }
                    break;
                // Strings are decoded from the 2 * _MAX_PATH buffer reserved above.
                case EnumPropertyType.EPT_Action_Animation_AniResource:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXResourceID:
                case EnumPropertyType.EPT_Action_Bind_SocketName:
                case EnumPropertyType.EPT_Action_Bind_BindMeshName:
                case EnumPropertyType.EPT_Action_Music_FileName:
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTex:
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTex1:
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTex:
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTex1:
                case EnumPropertyType.EPT_Action_ScreenSFX_SFXResourceName:
                case EnumPropertyType.EPT_Action_Material_Texture:
                case EnumPropertyType.EPT_Action_LookAt_BindName:
                    {
                        string szTemp = string.Empty;
                        DataBuffer.CopyTo( out szTemp);
                        obj = szTemp;
                    }
                    break;
                // These booleans come from the 4-byte group and are returned as a boxed bool,
                // which SetActionProperty accepts back for the same types.
                case EnumPropertyType.EPT_ActionIsDuration:
                case EnumPropertyType.EPT_ActionShowRepesent:
                case EnumPropertyType.EPT_Action_Animation_StopWhenActionFinish:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXLOOP:
                case EnumPropertyType.EPT_Action_Track_IsAutoDropGround:
                case EnumPropertyType.EPT_Action_FollowMode:
                case EnumPropertyType.EPT_Action_FollowFlip:
                case EnumPropertyType.EPT_Action_PostRender_KeepState:
                case EnumPropertyType.EPT_Action_PostRender_ShockBlurEnable:
                case EnumPropertyType.EPT_Action_Bind_SFXLOOP:
                case EnumPropertyType.EPT_Action_Bind_EnableRoll:
                case EnumPropertyType.EPT_Action_Music_IsBGMusic:
                case EnumPropertyType.EPT_Action_Weather_Enable:
                case EnumPropertyType.EPT_Action_Weather_KeepState:
                case EnumPropertyType.EPT_Action_Visible:
                case EnumPropertyType.EPT_Action_Ghost_Follow:
                case EnumPropertyType.EPT_Action_Ghost_SolidColor:
                    {
                        int nTemp = 0;
                        DataBuffer.CopyTo(out nTemp);
                        // Any nonzero value decodes as true.
                        bool bTemp = nTemp == 0 ? false : true;
                        obj = bTemp;
                    }
                    break;
                case EnumPropertyType.EPT_Action_Track_RelativeTrans:
                    {
                        RTS_Movie TrsTemp = new RTS_Movie();
                        DataBuffer.CopyTo(out TrsTemp);
                        // The raw transform is wrapped in a KTRSValue, the type SetObjectProperty
                        // expects for transforms.
                        obj = new KTRSValue() { TRS = TrsTemp };
                    }
                    break;
                // Ghost color was sized with the 4-byte group and is decoded here on its own, so
                // callers get a Color instead of an int.
                case EnumPropertyType.EPT_Action_Ghost_Color:
                    {
                        int nTemp = 0;
                        DataBuffer.CopyTo(out nTemp);
                        // Colors travel as a 32-bit ARGB int.
                        obj = Color.FromArgb(nTemp);
                    }
                    break;
            }
            // The buffer is freed only after decoding, since every CopyTo reads from it.
            DataBuffer.FreeHGlobal();

            return obj;

        }
        /// <summary>
        /// Writes one action property. It sizes the buffer from the property type, fills it from
        /// _Value with a cast that must match that type, then sends it with OnDataAction. A wrong
        /// boxed type throws InvalidCastException before anything is sent.
        /// </summary>
        public static void SetActionProperty(UInt32 actionID, EnumPropertyType propertyType, UInt32 nPropertyID, object _Value)
        {
            // nSize stays 0 for types in no size group. The copy switch then writes nothing, and
            // the command is still sent with an empty buffer.
            int nSize = 0;

            // AniLength is refused here even though it appears in the size and copy groups below,
            // so it can be read but never written through this method.
            if (propertyType == EnumPropertyType.EPT_IllEgalType || propertyType == EnumPropertyType.EPT_Action_Animation_AniLength)
            {
                return;
            }
            //先计算需要的Size
            switch (propertyType)
            {
                // The 4-byte group covers ints, booleans and the ghost color. The copy switch
                // below chooses the encoding for each.
                case EnumPropertyType.EPT_ActionStartFrame:
                case EnumPropertyType.EPT_ActionIsDuration:
                case EnumPropertyType.EPT_ActionShowRepesent:
                case EnumPropertyType.EPT_Action_Animation_PlayType:
                case EnumPropertyType.EPT_Action_Animation_StartPos:
                case EnumPropertyType.EPT_Action_Animation_TweenTime:
                case EnumPropertyType.EPT_Action_Animation_StopWhenActionFinish:
                case EnumPropertyType.EPT_Action_Animation_SplitType:
                case EnumPropertyType.EPT_Action_FaceMotionType:
                case EnumPropertyType.EPT_Action_Animation_AniID:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXLOOP:
                case EnumPropertyType.EPT_Action_Track_IsAutoDropGround:
                case EnumPropertyType.EPT_Action_Track_DataTrackID:
                case EnumPropertyType.EPT_Action_FollowMode:
                case EnumPropertyType.EPT_Action_FollowType:
                case EnumPropertyType.EPT_Action_FollowFlip:
                case EnumPropertyType.EPT_Action_Track_Usage:
                case EnumPropertyType.EPT_Action_ActiveCameraElementID:
                case EnumPropertyType.EPT_Action_PostRender_KeepState:
                case EnumPropertyType.EPT_Action_PostRender_ShockBlurEnable:
                case EnumPropertyType.EPT_Action_Bind_SourceElementID:
                case EnumPropertyType.EPT_Action_Bind_SFXLOOP:
                case EnumPropertyType.EPT_Action_Bind_EditElementID:
                case EnumPropertyType.EPT_Action_Bind_Type:
                case EnumPropertyType.EPT_Action_Bind_EnableRoll:
                case EnumPropertyType.EPT_Action_Bind_CameraType:
                case EnumPropertyType.EPT_Action_Music_IsBGMusic:
                case EnumPropertyType.EPT_Action_Music_SoundType:
                // ImageID, Priority and Type for subtitles are writable here but absent from
                // GetActionProperty.
                case EnumPropertyType.EPT_Action_SubTitles_ImageID:
                case EnumPropertyType.EPT_Action_Subtitles_Priority:
                case EnumPropertyType.EPT_Action_SubTitles_Type:
                case EnumPropertyType.EPT_Action_Weather_Enable:
                case EnumPropertyType.EPT_Action_Weather_KeepState:
                case EnumPropertyType.EPT_Action_EnvBase_EnvType:
                case EnumPropertyType.EPT_Action_EnvBase_EnvIndex:
                case EnumPropertyType.EPT_Action_Visible:
                case EnumPropertyType.EPT_Action_Ghost_Color:
                case EnumPropertyType.EPT_Action_Ghost_Type:
                case EnumPropertyType.EPT_Action_Ghost_Follow:
                case EnumPropertyType.EPT_Action_Ghost_SolidColor:
                case EnumPropertyType.EPT_Action_SubTitles_ContentID:
                case EnumPropertyType.EPT_Action_TransitionType:
                case EnumPropertyType.EPT_Action_Transition_BlendColor:
                case EnumPropertyType.EPT_Action_Material_SubsetId:
                case EnumPropertyType.EPT_Action_Material_IndexOfDef:
                case EnumPropertyType.EPT_Action_LookAt_BindType:
                case EnumPropertyType.EPT_Action_LookAt_Object:
                    {
                        nSize = 4;
                    }
                    break;
                case EnumPropertyType.EPT_ActionLength:
                case EnumPropertyType.EPT_Action_CameraTrack_Roll:
                case EnumPropertyType.EPT_Action_Animation_AniLength:
                case EnumPropertyType.EPT_Action_Animation_PlaySpeed:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXSpeed:
                case EnumPropertyType.EPT_Action_TrackBlur_SampleDist:
                case EnumPropertyType.EPT_Action_TrackBlur_SampleStrength:
                case EnumPropertyType.EPT_Action_Bind_SFXSpeed:
                case EnumPropertyType.EPT_Action_Music_Volume:
                case EnumPropertyType.EPT_Action_SubTitles_X:
                case EnumPropertyType.EPT_Action_SubTitles_Y:
                case EnumPropertyType.EPT_Action_SubTitles_Height:
                case EnumPropertyType.EPT_Action_SubTitles_Width:
                case EnumPropertyType.EPT_Action_SubTitles_Alpha:
                case EnumPropertyType.EPT_Action_SubTitles_Rotation:
                case EnumPropertyType.EPT_Action_Ghost_LifeTime:
                case EnumPropertyType.EPT_Action_Ghost_Alpha:
                case EnumPropertyType.EPT_Action_Ghost_Distance:
                case EnumPropertyType.EPT_Action_ScreenSFX_X:
                case EnumPropertyType.EPT_Action_ScreenSFX_Y:
                    {
                        nSize = 4;
                    }
                    break;
                case EnumPropertyType.EPT_Action_Animation_AniResource:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXResourceID:
                case EnumPropertyType.EPT_Action_Bind_SocketName:
                case EnumPropertyType.EPT_Action_Bind_BindMeshName:
                case EnumPropertyType.EPT_Action_Music_FileName:
                // Subtitle content is a writable string, and it has no case in the getter.
                case EnumPropertyType.EPT_Action_Subtitles_Content:
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTex:
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTex1:
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTex:
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTex1:
                case EnumPropertyType.EPT_Action_ScreenSFX_SFXResourceName:
                case EnumPropertyType.EPT_Action_Material_Texture:
                case EnumPropertyType.EPT_Action_LookAt_BindName:
                    {
                        nSize = 2 * KMovieCommandArg._MAX_PATH;
                    }
                    break;
                // Timeline, curve and post-render types carry serialized objects sized by the
                // object itself. GetActionProperty has no cases for any of them.
                case EnumPropertyType.EPT_Action_Animation_IKTimeLine:
                case EnumPropertyType.EPT_Action_Animation_FKTimeLine:
                case EnumPropertyType.EPT_Action_Track_TransTimeLine:
                case EnumPropertyType.EPT_Action_Track_RotationTimeLine:
                case EnumPropertyType.EPT_Action_Track_ScalingTimeLine:
                case EnumPropertyType.EPT_Action_Track_RadioTimeLine:
                case EnumPropertyType.EPT_Action_CameraTrack_PosTimeline:
                case EnumPropertyType.EPT_Action_CameraTrack_LookatPosTimeLine:
                case EnumPropertyType.EPT_Action_TrackBlur_SampleDistTimeLine:
                case EnumPropertyType.EPT_Action_TrackBlur_SampleStrengthTimeLine:
                case EnumPropertyType.EPT_Action_PostRender_ShockBlurAngleTimeLine:
                case EnumPropertyType.EPT_Action_PostRender_ShockBlurStrengthTimeLine:
                case EnumPropertyType.EPT_Action_PostRender_ShockBlurSampleTimesTimeLine:
                case EnumPropertyType.EPT_Action_CameraPerspective_FovTimeLine:
                case EnumPropertyType.EPT_Action_CameraPerspective_AspectTimeLine:
                case EnumPropertyType.EPT_Action_CameraPerspective_NearTimeLine:
                case EnumPropertyType.EPT_Action_CameraPerspective_FarTimeLine:
                case EnumPropertyType.EPT_Action_CameraPerspective_RollTimeLine:
                case EnumPropertyType.EPT_Action_SubTitles_XTimeLine:
                case EnumPropertyType.EPT_Action_SubTitles_YTimeLine:
                case EnumPropertyType.EPT_Action_SubTitles_HeightTimeLine:
                case EnumPropertyType.EPT_Action_SubTitles_WidthTimeLine:
                case EnumPropertyType.EPT_Action_SubTitles_AlphaTimeLine:
                case EnumPropertyType.EPT_Action_SubTitles_RotationTimeLine:
                case EnumPropertyType.EPT_Action_Weather_DensityTimeLine:
                case EnumPropertyType.EPT_Action_Weather_SpeedTimeLine:
                case EnumPropertyType.EPT_Action_Weather_LengthTimeLine:
                case EnumPropertyType.EPT_Action_Weather_WidthTimeLine:
                case EnumPropertyType.EPT_Action_Weather_AlphaTimeLine:
                case EnumPropertyType.EPT_Action_Weather_WindTimeLine:
                case EnumPropertyType.EPT_ACtion_Weather_BrightNessTimeLine:
                case EnumPropertyType.EPT_Action_EnvLight_Color0:
                case EnumPropertyType.EPT_Action_EnvLight_Color1:
                case EnumPropertyType.EPT_Action_EnvLight_Color2:
                case EnumPropertyType.EPT_Action_EnvLight_Color3:
                case EnumPropertyType.EPT_Action_EnvLight_Color4:
                case EnumPropertyType.EPT_Action_EnvLight_Color5:
                case EnumPropertyType.EPT_Action_EnvLight_Color6:
                case EnumPropertyType.EPT_Action_EnvLight_Direction:
                case EnumPropertyType.EPT_Action_EnvFarMountain_FogBlendFactor:
                case EnumPropertyType.EPT_Action_EnvFarMountain_TexFactor:
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTexBlendRatio:
                case EnumPropertyType.EPT_Action_EnvFarMountain_AlphaFactor:
                case EnumPropertyType.EPT_Action_EnvCloud_Visibility:
                case EnumPropertyType.EPT_Action_EnvCloud_DiffuseColor:
                case EnumPropertyType.EPT_Action_EnvCloud_AmbientColor:
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTexBlendRatio:
                case EnumPropertyType.EPT_Action_EnvFog_Color:
                case EnumPropertyType.EPT_Action_EnvFog_StartValue:
                case EnumPropertyType.EPT_Action_EnvFog_EndValue:
                case EnumPropertyType.EPT_Action_EnvSkyBox_TopColor:
                case EnumPropertyType.EPT_Action_EnvSkyBox_MidColor:
                case EnumPropertyType.EPT_Action_EnvSkyBox_TopPercent:
                case EnumPropertyType.EPT_Action_EnvSkyBox_MidPercent:
                case EnumPropertyType.EPT_Action_EnvSkyBox_BotmPercent:
                case EnumPropertyType.EPT_Action_EnvSkyBox_TopMidBlendPercent:
                case EnumPropertyType.EPT_Action_EnvSkyBox_MidBotmBlendPercent:
                case EnumPropertyType.EPT_Action_EnvLensFlare_Visibility:
                case EnumPropertyType.EPT_Action_ScreenSFX_XTimeLine:
                case EnumPropertyType.EPT_Action_ScreenSFX_YTimeLine:
                case EnumPropertyType.EPT_Action_EnvFarMountain_FogColor:
                case EnumPropertyType.EPT_Action_PDCameraTrack_DisTimeLine:
                case EnumPropertyType.EPT_Action_Material_TimeLine:
                case EnumPropertyType.EPT_Action_PointLight_RadiusTimeLine:
                case EnumPropertyType.EPT_Action_PointLight_ColorTimeLine:
                case EnumPropertyType.EPT_Action_PostRender_DofDis:
                case EnumPropertyType.EPT_Action_PostRender_DofNear:
                case EnumPropertyType.EPT_Action_PostRender_DofFar:
                case EnumPropertyType.EPT_Action_PostRender_Bloom_Gate:
                case EnumPropertyType.EPT_Action_PostRender_Bloom_Exposure1:
                case EnumPropertyType.EPT_Action_PostRender_Bloom_Exposure2:
                case EnumPropertyType.EPT_Action_PostRender_Bloom_GaussCoefficient:
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Density:
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Weight:
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Decay:
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Exposure:
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Angle:
                case EnumPropertyType.EPT_Action_PostRender_HDR_BrightGate:
                case EnumPropertyType.EPT_Action_PostRender_HDR_Rectify:
                case EnumPropertyType.EPT_Action_PostRender_HDR_GrayLevel:
                case EnumPropertyType.EPT_Action_PostRender_HDR_BloomScale:
                case EnumPropertyType.EPT_Action_PostRender_HDR_StarScale:
                case EnumPropertyType.EPT_Action_PostRender_HDR_HDRScale:
                case EnumPropertyType.EPT_Action_FaceLift_YanjingKaiheTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_MeiguTuchuTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_MeimaoQingxieTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_MeimaoGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_TongkongDaxiaoTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_TongkongWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ShangyanjianGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_XiayanjianGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuibaWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuibaDaxiaoTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuichunKaiheTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuijiaoWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuibaTuchuTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ShangchunHouduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_XiachunHouduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ShangchunWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_XiachunWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuozuijiaoGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_YouzuijiaoGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_LianjiaKuanduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_LianjiaGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuoyanXieshiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_YouyanXieshiTimeLine:
                    {
                        // Timeline payloads vary in length, so the timeline itself reports its
                        // buffer size. The same object must then be written with WriteToBuffer
                        // below.
                        KTimeLineBase timline = (KTimeLineBase)_Value;
                        nSize = timline.GetBufferSize();
                    }
                    break;
                case EnumPropertyType.EPT_Action_Script_Param:
                    {
                        // Script parameters are sized by the script object, like timelines.
                        KScript script = (KScript)_Value;
                        nSize = script.GetBufferSize();
                    }
                    break;

            }
            // Allocated once the size is known. For timelines and scripts that size came from the
            // value being written.
            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);

            //拷贝数据到分配的内存区
            switch (propertyType)
            {
                // The boolean properties come first. The boxed value must be a bool, or the
                // unboxing cast throws before any engine call is made.
                case EnumPropertyType.EPT_ActionIsDuration:
                case EnumPropertyType.EPT_ActionShowRepesent:
                case EnumPropertyType.EPT_Action_Animation_StopWhenActionFinish:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXLOOP:
                case EnumPropertyType.EPT_Action_Track_IsAutoDropGround:
                case EnumPropertyType.EPT_Action_FollowMode:
                case EnumPropertyType.EPT_Action_FollowFlip:
                case EnumPropertyType.EPT_Action_PostRender_KeepState:
                case EnumPropertyType.EPT_Action_PostRender_ShockBlurEnable:
                case EnumPropertyType.EPT_Action_Bind_SFXLOOP:
                case EnumPropertyType.EPT_Action_Bind_EnableRoll:
                case EnumPropertyType.EPT_Action_Music_IsBGMusic:
                case EnumPropertyType.EPT_Action_Weather_Enable:
                case EnumPropertyType.EPT_Action_Weather_KeepState:
                case EnumPropertyType.EPT_Action_Visible:
                case EnumPropertyType.EPT_Action_Ghost_Follow:
                case EnumPropertyType.EPT_Action_Ghost_SolidColor:
                    {
                        bool bTemp = (bool)_Value;
                        // Booleans are sent as 0 or 1 in 4 bytes.
                        int nTemp = bTemp == false ? 0 : 1;
                        DataBuffer.CopyFrom(nTemp);
                    }
                    break;
                case EnumPropertyType.EPT_ActionStartFrame:
                case EnumPropertyType.EPT_Action_Animation_PlayType:
                case EnumPropertyType.EPT_Action_Animation_StartPos:
                case EnumPropertyType.EPT_Action_Animation_TweenTime:
                case EnumPropertyType.EPT_Action_Animation_SplitType:
                case EnumPropertyType.EPT_Action_FaceMotionType:
                case EnumPropertyType.EPT_Action_Animation_AniID:
                case EnumPropertyType.EPT_Action_Track_DataTrackID:
                case EnumPropertyType.EPT_Action_FollowType:
                case EnumPropertyType.EPT_Action_Track_Usage:
                case EnumPropertyType.EPT_Action_ActiveCameraElementID:
                case EnumPropertyType.EPT_Action_Bind_SourceElementID:
                case EnumPropertyType.EPT_Action_Bind_EditElementID:
                case EnumPropertyType.EPT_Action_Bind_Type:
                case EnumPropertyType.EPT_Action_Bind_CameraType:
                case EnumPropertyType.EPT_Action_Music_SoundType:
                case EnumPropertyType.EPT_Action_SubTitles_ImageID:
                case EnumPropertyType.EPT_Action_Subtitles_Priority:
                case EnumPropertyType.EPT_Action_SubTitles_Type:
                case EnumPropertyType.EPT_Action_EnvBase_EnvType:
                case EnumPropertyType.EPT_Action_EnvBase_EnvIndex:
                case EnumPropertyType.EPT_Action_Ghost_Type:
                case EnumPropertyType.EPT_Action_SubTitles_ContentID:
                case EnumPropertyType.EPT_Action_TransitionType:
                case EnumPropertyType.EPT_Action_Transition_BlendColor:
                case EnumPropertyType.EPT_Action_Material_SubsetId:
                case EnumPropertyType.EPT_Action_Material_IndexOfDef:
                case EnumPropertyType.EPT_Action_LookAt_BindType:
                case EnumPropertyType.EPT_Action_LookAt_Object:
                    {
                        // The value must be a boxed int. An enum or uint boxed value fails this
                        // unboxing cast.
                        int nTemp = (int)_Value;
                        DataBuffer.CopyFrom(nTemp);
                    }
                    break;
                case EnumPropertyType.EPT_ActionLength:
                case EnumPropertyType.EPT_Action_CameraTrack_Roll:
                case EnumPropertyType.EPT_Action_Animation_AniLength:
                case EnumPropertyType.EPT_Action_Animation_PlaySpeed:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXSpeed:
                case EnumPropertyType.EPT_Action_TrackBlur_SampleDist:
                case EnumPropertyType.EPT_Action_TrackBlur_SampleStrength:
                case EnumPropertyType.EPT_Action_Bind_SFXSpeed:
                case EnumPropertyType.EPT_Action_Music_Volume:
                case EnumPropertyType.EPT_Action_SubTitles_X:
                case EnumPropertyType.EPT_Action_SubTitles_Y:
                case EnumPropertyType.EPT_Action_SubTitles_Height:
                case EnumPropertyType.EPT_Action_SubTitles_Width:
                case EnumPropertyType.EPT_Action_SubTitles_Alpha:
                case EnumPropertyType.EPT_Action_SubTitles_Rotation:
                case EnumPropertyType.EPT_Action_Ghost_LifeTime:
                case EnumPropertyType.EPT_Action_Ghost_Alpha:
                case EnumPropertyType.EPT_Action_Ghost_Distance:
                case EnumPropertyType.EPT_Action_ScreenSFX_X:
                case EnumPropertyType.EPT_Action_ScreenSFX_Y:
                    {
                        // The value must be a boxed float. A boxed double fails the cast.
                        float fTemp = (float)_Value;
                        DataBuffer.CopyFrom(fTemp);
                    }
                    break;
                // String properties are copied into the 2 * _MAX_PATH buffer, so _Value must be a
                // string.
                case EnumPropertyType.EPT_Action_Animation_AniResource:
                case EnumPropertyType.EPT_Action_GlobalSFX_SFXResourceID:
                case EnumPropertyType.EPT_Action_Bind_SocketName:
                case EnumPropertyType.EPT_Action_Bind_BindMeshName:
                case EnumPropertyType.EPT_Action_Music_FileName:
                case EnumPropertyType.EPT_Action_Subtitles_Content:
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTex:
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTex1:
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTex:
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTex1:
                case EnumPropertyType.EPT_Action_ScreenSFX_SFXResourceName:
                case EnumPropertyType.EPT_Action_Material_Texture:
                case EnumPropertyType.EPT_Action_LookAt_BindName:
                    {
                        string strTemp = (string)_Value;
                        DataBuffer.CopyFrom(strTemp);
                    }
                    break;
                case EnumPropertyType.EPT_Action_Ghost_Color:
                    {
                        // Only the ARGB int is written. The string built on the next line is not
                        // sent.
                        Color cTemp = (Color)_Value;
                        int nTemp = cTemp.ToArgb();
                        string strTemp = cTemp.ToString();
                        DataBuffer.CopyFrom(nTemp);

                    }
                    break;
                // Every timeline type is written the same way: cast to KTimeLineBase and
                // serialized through WriteToBuffer.
                case EnumPropertyType.EPT_Action_Animation_IKTimeLine:
                case EnumPropertyType.EPT_Action_Animation_FKTimeLine:
                case EnumPropertyType.EPT_Action_Track_TransTimeLine:
                case EnumPropertyType.EPT_Action_Track_RotationTimeLine:
                case EnumPropertyType.EPT_Action_Track_ScalingTimeLine:
                case EnumPropertyType.EPT_Action_Track_RadioTimeLine:
                case EnumPropertyType.EPT_Action_CameraTrack_PosTimeline:
                case EnumPropertyType.EPT_Action_CameraTrack_LookatPosTimeLine:
                case EnumPropertyType.EPT_Action_TrackBlur_SampleDistTimeLine:
                case EnumPropertyType.EPT_Action_TrackBlur_SampleStrengthTimeLine:
                case EnumPropertyType.EPT_Action_PostRender_ShockBlurAngleTimeLine:
                case EnumPropertyType.EPT_Action_PostRender_ShockBlurStrengthTimeLine:
                case EnumPropertyType.EPT_Action_PostRender_ShockBlurSampleTimesTimeLine:
                case EnumPropertyType.EPT_Action_CameraPerspective_FovTimeLine:
                case EnumPropertyType.EPT_Action_CameraPerspective_AspectTimeLine:
                case EnumPropertyType.EPT_Action_CameraPerspective_NearTimeLine:
                case EnumPropertyType.EPT_Action_CameraPerspective_FarTimeLine:
                case EnumPropertyType.EPT_Action_CameraPerspective_RollTimeLine:
                case EnumPropertyType.EPT_Action_SubTitles_XTimeLine:
                case EnumPropertyType.EPT_Action_SubTitles_YTimeLine:
                case EnumPropertyType.EPT_Action_SubTitles_HeightTimeLine:
                case EnumPropertyType.EPT_Action_SubTitles_WidthTimeLine:
                case EnumPropertyType.EPT_Action_SubTitles_AlphaTimeLine:
                case EnumPropertyType.EPT_Action_SubTitles_RotationTimeLine:
                case EnumPropertyType.EPT_Action_Weather_DensityTimeLine:
                case EnumPropertyType.EPT_Action_Weather_SpeedTimeLine:
                case EnumPropertyType.EPT_Action_Weather_LengthTimeLine:
                case EnumPropertyType.EPT_Action_Weather_WidthTimeLine:
                case EnumPropertyType.EPT_Action_Weather_AlphaTimeLine:
                case EnumPropertyType.EPT_Action_Weather_WindTimeLine:
                case EnumPropertyType.EPT_ACtion_Weather_BrightNessTimeLine:
                case EnumPropertyType.EPT_Action_EnvLight_Color0:
                case EnumPropertyType.EPT_Action_EnvLight_Color1:
                case EnumPropertyType.EPT_Action_EnvLight_Color2:
                case EnumPropertyType.EPT_Action_EnvLight_Color3:
                case EnumPropertyType.EPT_Action_EnvLight_Color4:
                case EnumPropertyType.EPT_Action_EnvLight_Color5:
                case EnumPropertyType.EPT_Action_EnvLight_Color6:
                case EnumPropertyType.EPT_Action_EnvLight_Direction:
                case EnumPropertyType.EPT_Action_EnvFarMountain_FogBlendFactor:
                case EnumPropertyType.EPT_Action_EnvFarMountain_TexFactor:
                case EnumPropertyType.EPT_Action_EnvFarMountain_ColorTexBlendRatio:
                case EnumPropertyType.EPT_Action_EnvFarMountain_AlphaFactor:
                case EnumPropertyType.EPT_Action_EnvCloud_Visibility:
                case EnumPropertyType.EPT_Action_EnvCloud_DiffuseColor:
                case EnumPropertyType.EPT_Action_EnvCloud_AmbientColor:
                case EnumPropertyType.EPT_Action_EnvCloud_ColorTexBlendRatio:
                case EnumPropertyType.EPT_Action_EnvFog_Color:
                case EnumPropertyType.EPT_Action_EnvFog_StartValue:
                case EnumPropertyType.EPT_Action_EnvFog_EndValue:
                case EnumPropertyType.EPT_Action_EnvSkyBox_TopColor:
                case EnumPropertyType.EPT_Action_EnvSkyBox_MidColor:
                case EnumPropertyType.EPT_Action_EnvSkyBox_TopPercent:
                case EnumPropertyType.EPT_Action_EnvSkyBox_MidPercent:
                case EnumPropertyType.EPT_Action_EnvSkyBox_BotmPercent:
                case EnumPropertyType.EPT_Action_EnvSkyBox_TopMidBlendPercent:
                case EnumPropertyType.EPT_Action_EnvSkyBox_MidBotmBlendPercent:
                case EnumPropertyType.EPT_Action_EnvLensFlare_Visibility:
                case EnumPropertyType.EPT_Action_ScreenSFX_XTimeLine:
                case EnumPropertyType.EPT_Action_ScreenSFX_YTimeLine:
                case EnumPropertyType.EPT_Action_EnvFarMountain_FogColor:
                case EnumPropertyType.EPT_Action_PDCameraTrack_DisTimeLine:
                case EnumPropertyType.EPT_Action_Material_TimeLine:
                case EnumPropertyType.EPT_Action_PointLight_RadiusTimeLine:
                case EnumPropertyType.EPT_Action_PointLight_ColorTimeLine:
                case EnumPropertyType.EPT_Action_PostRender_DofDis:
                case EnumPropertyType.EPT_Action_PostRender_DofNear:
                case EnumPropertyType.EPT_Action_PostRender_DofFar:
                case EnumPropertyType.EPT_Action_PostRender_Bloom_Gate:
                case EnumPropertyType.EPT_Action_PostRender_Bloom_Exposure1:
                case EnumPropertyType.EPT_Action_PostRender_Bloom_Exposure2:
                case EnumPropertyType.EPT_Action_PostRender_Bloom_GaussCoefficient:
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Density:
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Weight:
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Decay:
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Exposure:
                case EnumPropertyType.EPT_Action_PostRender_GodRay_Angle:
                case EnumPropertyType.EPT_Action_PostRender_HDR_BrightGate:
                case EnumPropertyType.EPT_Action_PostRender_HDR_Rectify:
                case EnumPropertyType.EPT_Action_PostRender_HDR_GrayLevel:
                case EnumPropertyType.EPT_Action_PostRender_HDR_BloomScale:
                case EnumPropertyType.EPT_Action_PostRender_HDR_StarScale:
                case EnumPropertyType.EPT_Action_PostRender_HDR_HDRScale:
                case EnumPropertyType.EPT_Action_FaceLift_YanjingKaiheTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_MeiguTuchuTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_MeimaoQingxieTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_MeimaoGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_TongkongDaxiaoTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_TongkongWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ShangyanjianGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_XiayanjianGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuibaWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuibaDaxiaoTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuichunKaiheTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuijiaoWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuibaTuchuTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ShangchunHouduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_XiachunHouduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ShangchunWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_XiachunWeizhiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuozuijiaoGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_YouzuijiaoGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_LianjiaKuanduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_LianjiaGaoduTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_ZuoyanXieshiTimeLine:
                case EnumPropertyType.EPT_Action_FaceLift_YouyanXieshiTimeLine:
                    {
                        KTimeLineBase timline = (KTimeLineBase)_Value;
                        // The timeline serializes itself into the whole allocated buffer, whose
                        // size came from its own GetBufferSize.
                        timline.WriteToBuffer(DataBuffer.Ptr, DataBuffer.Length);
                    }
                    break;
                // A script writes itself into the buffer it sized through GetBufferSize in the
                // first switch.
                case EnumPropertyType.EPT_Action_Script_Param:
                    {
                        KScript script = (KScript)_Value;
                        script.WriteToBuffer(DataBuffer.Ptr, DataBuffer.Length);
                    }
                    break;
            }
            // The argument is built only after the payload is complete, then sent with
            // OnDataAction.
            KMovieCommandArg sArg = new KMovieCommandArg();

            // These are the same fields as in GetActionProperty, apart from the action type and
            // nTag, which is not set on writes.
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SETPROPERTY;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Action;

            sArg.nInstanceID = actionID;
            sArg.nPropertyType = (int)propertyType;
            sArg.nPropertyID = nPropertyID;
            sArg.pbyBuffer = DataBuffer.Ptr ;
            // As in the getter, the length sent is nSize.
            sArg.nBufferLength = nSize;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnDataAction);
            // Freed after the engine has read the payload.
            DataBuffer.FreeHGlobal();
        }

        /// <summary>
        /// Reads one object property. Some sizes depend on counts fetched first with nested calls,
        /// so a single call may cross to the engine several times. An unknown type shows a message
        /// box and returns null.
        /// </summary>
        public static object GetObjectProperty(UInt32 ObjectID, EnumPropertyType propertyType, UInt32 nPropertyID = 0)
        {
            object obj = null;

            if (propertyType == EnumPropertyType.EPT_IllEgalType)
            {
                return null;
            }
            int nSize = 0;
            switch ( propertyType )
            {
                // Initial roll is a single float, decoded below with the other float properties.
                case EnumPropertyType.EPT_Object_Camera_InitRoll:
                    {
                        nSize = 4;//float
                    }
                    break;
                case EnumPropertyType.EPT_Object_CameraTarget_Trans:
                case EnumPropertyType.EPT_Object_CameraTarget_InitTrans:
                    {
                        // The size is taken from the marshalled float3 struct rather than a
                        // literal.
                        nSize = Marshal.SizeOf(typeof(float3));
                    }
                    break;
                // Camera enable is a boolean carried as a 4-byte int and decoded as a bool.
                case EnumPropertyType.EPT_Object_Camera_Enable:
                    {
                        nSize = 4;
                    }
                    break;
                // Track key points vary in length. The engine is first asked for the buffer size,
                // returned in nTag, using the BufferSize property.
                case EnumPropertyType.EPT_Data_Track_KeyPoint:
                    {
                        // A separate argument and helper are used, so the size query does not
                        // disturb the main request built after the switch.
                        KMovieCommandArg sArgs = new KMovieCommandArg();

                        sArgs.nActionType = (int)ACTION_TYPE.ACTION_GETPROPERTY;
                        sArgs.nInstanceType = (int)EnumInstanceType.EIT_Object;
                        sArgs.nInstanceID = ObjectID;
                        sArgs.nPropertyType = (int)EnumPropertyType.EPT_Data_Track_KeyPoint_BufferSize; 

                        InteractiveHelper<KMovieCommandArg> Helpers = new InteractiveHelper<KMovieCommandArg>();
                        Helpers.OnAction(ref sArgs, EngineLayer.atlEditor.OnDataAction);
                        // The whole key-point buffer is sized from this reply. A reply of 0 gives
                        // an empty buffer that KTrack.ParseFromBuffer then receives.
                        nSize = sArgs.nTag;

                    }
                    break;
                // Actor counts and flags take one 4-byte value each. CanSplitAni decodes as a
                // bool, and the others decode as an int.
                case EnumPropertyType.EPT_MovieActor_SocketNum:
                case EnumPropertyType.EPT_MovieActor_BindInfoNum:
                case EnumPropertyType.EPT_MovieActor_CanSplitAni:
                case EnumPropertyType.EPT_MovieActor_BaseBoneNum:
                case EnumPropertyType.EPT_MovieActor_BoneParent:
                case EnumPropertyType.EPT_MovieActor_SubsetNum:
                    {
                        nSize = 4;
                    }
                    break;

                // Material instance and bone names share the 2 * _MAX_PATH string size.
                case EnumPropertyType.EPT_MovieActor_MtlInsName:
                case EnumPropertyType.EPT_MovieActor_BoneName:
                    {
                        nSize = 2 * KMovieCommandArg._MAX_PATH;
                    }
                    break;
                case EnumPropertyType.EPT_MovieActor_Sockets:
                    {
                        // Recursive call for the socket count. Each socket name takes a fixed 2 *
                        // _MAX_PATH bytes.
                        int nSocketsNumber = (int)GetObjectProperty(ObjectID, EnumPropertyType.EPT_MovieActor_SocketNum, 0);
                        nSize = nSocketsNumber * 2 *  KMovieCommandArg._MAX_PATH;
                    }
                    break;
                case EnumPropertyType.EPT_MovieActor_BindInfo:
                    {
                        int nBindInfoNumber = (int)GetObjectProperty(ObjectID, EnumPropertyType.EPT_MovieActor_BindInfoNum, 0);
                        // A 4-byte count header followed by fixed-size KBindObjInfo records.
                        nSize = 4 + nBindInfoNumber * KBindObjInfo.Size();
                    }
                    break;
                case EnumPropertyType.EPT_MovieActor_BoneChildren:
                    {
                        // A fixed 120 bytes, room for 30 ints. The number of children actually
                        // written comes back in nTag.
                        nSize = 120; 
                    }
                    break;
                case EnumPropertyType.EPT_MovieActor_BaseBones:
                    {
                        // One 4-byte index per base bone, with the count fetched by a nested
                        // query.
                        int nSocketsNumber = (int)GetObjectProperty(ObjectID, EnumPropertyType.EPT_MovieActor_BaseBoneNum, 0);
                        // Four base bones need 4 * 4 = 16 bytes.
                        nSize = sizeof(int) * nSocketsNumber;
                    }
                    break;
                // Every transform-valued property uses the KTRSValue size and is decoded as an
                // RTS_Movie.
                case EnumPropertyType.EPT_MovieActor_Socket_Trans:
                case EnumPropertyType.EPT_MovieActor_Bone_Trans:
                case EnumPropertyType.EPT_Object_Trans:
                case EnumPropertyType.EPT_Object_InitTrans:
                case EnumPropertyType.EPT_Object_LocalTrans:
                    {
                        nSize = KTRSValue.Size();
                    }
                    break;
                case EnumPropertyType.EPT_Object_Actor_TemplateMDL:
                case EnumPropertyType.EPT_Object_Actor_FaceDefIni :
                case EnumPropertyType.EPT_Object_Node_Text:
                case EnumPropertyType.EPT_Material_ModelName:
                    {
                        nSize = 2 * KMovieCommandArg._MAX_PATH;
                    }
                    break;
                case EnumPropertyType.EPT_Object_Actor_FaceParams:
                    {
                        // 23 floats of 4 bytes each, 92 bytes. The same count is used when
                        // decoding and when writing.
                        nSize = 23 * 4;
                    }
                    break;
                // This mixed 4-byte group holds ints, booleans, floats and the point-light color.
                // The decode switch separates them, so a type added here needs a matching decode
                // case.
                case EnumPropertyType.EPT_Object_Visable:
                case EnumPropertyType.EPT_Object_ElementID:
                case EnumPropertyType.EPT_Data_Track_SelectID:
                case EnumPropertyType.EPT_Data_Track_ShowPointDummy:
                case EnumPropertyType.EPT_PointLight_Radius:
                case EnumPropertyType.EPT_PointLight_Color:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_TrackType:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_ControlNum:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_Radius:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_StartRadian:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_ArcLength:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_IfColockWise:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_EndRadiusRadio:
                case EnumPropertyType.EPT_MoviePlayer_HideSocket:
                    {
                        nSize = 4;
                    }
                    break;

                // Types with no size rule stop here with a message box. No engine command is sent
                // for them.
                default:
                    {
                        string strTemp = "PropertyType :" + propertyType.ToString() + " 值无效！";
                        MessageBox.Show(strTemp);
                    }
                    // Returns before any buffer is allocated, so there is nothing to free.
                    return null;
            }

            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_GETPROPERTY;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = ObjectID;
            sArg.nPropertyType = (int)propertyType;
            sArg.nPropertyID = nPropertyID;

            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);

            sArg.pbyBuffer = DataBuffer.Ptr ;
            // Unlike GetActionProperty, the length sent is the helper's Length rather than nSize.
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            // Object properties are read through OnDataAction, as action properties are.
            Helper.OnAction(ref sArg, EngineLayer.atlEditor.OnDataAction);

            
            // This decode switch has a default that does nothing, so a type that was sized but not
            // listed here returns null after the call.
            switch ( propertyType )
            {
                // Plain int properties, including counts used by the nested size queries above,
                // are returned as a boxed int.
                case EnumPropertyType.EPT_Object_ElementID:
                case EnumPropertyType.EPT_MovieActor_SocketNum:
                case EnumPropertyType.EPT_MovieActor_BindInfoNum:
                case EnumPropertyType.EPT_MovieActor_SubsetNum:
                case EnumPropertyType.EPT_MovieActor_BaseBoneNum:
                case EnumPropertyType.EPT_MovieActor_BoneParent:
                case EnumPropertyType.EPT_Data_Track_SelectID:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_TrackType:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_ControlNum:
                    {
                       int nTemp = 0;
                       DataBuffer.CopyTo(out nTemp);
                       obj = nTemp;
                    }
                    break;
                // Nonzero decodes as true for each of these flags.
                case EnumPropertyType.EPT_Object_Visable:
                case EnumPropertyType.EPT_Object_Camera_Enable:
                case EnumPropertyType.EPT_MovieActor_CanSplitAni:
                case EnumPropertyType.EPT_Data_Track_ShowPointDummy:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_IfColockWise:
                case EnumPropertyType.EPT_MoviePlayer_HideSocket:
                    {
                        int nTemp = 0;
                        DataBuffer.CopyTo(out nTemp);
                        bool bTemp = nTemp == 0 ? false : true;
                        obj = bTemp;
                    }
                    break;
                // Object, socket and bone transforms all come back wrapped in a KTRSValue.
                case EnumPropertyType.EPT_Object_Trans:
                case EnumPropertyType.EPT_Object_InitTrans:
                case EnumPropertyType.EPT_Object_LocalTrans:
                case EnumPropertyType .EPT_MovieActor_Socket_Trans:
                case EnumPropertyType.EPT_MovieActor_Bone_Trans:
                    {
                        RTS_Movie TrsTemp = new RTS_Movie();
                        DataBuffer.CopyTo(out TrsTemp);

                        obj = new KTRSValue() { TRS = TrsTemp };
                    }
                    break ;
                // The three floats are returned as a Positon3D, the type SetObjectProperty expects
                // for the same camera target properties.
                case EnumPropertyType.EPT_Object_CameraTarget_Trans:
                case EnumPropertyType.EPT_Object_CameraTarget_InitTrans:
                    {
                        float3  Trs = new float3();
                        DataBuffer.CopyTo(out Trs);
                        obj = new Positon3D() { X = Trs.x, Y = Trs.y, Z = Trs.z };

                    }
                    break;
                // These come back as a boxed float, which SetObjectProperty accepts back for the
                // same types.
                case EnumPropertyType.EPT_Object_Camera_InitRoll:
                case EnumPropertyType.EPT_PointLight_Radius:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_Radius:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_StartRadian:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_ArcLength:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_EndRadiusRadio:
                    {
                        float f = 0.0f;
                        DataBuffer.CopyTo(out f);
                        obj = f;

                    }
                    break;
                // The ARGB int becomes a Color, the reverse of the ToArgb used when the color is
                // written.
                case EnumPropertyType.EPT_PointLight_Color:
                    {
                        int nTemp = 0;
                        DataBuffer.CopyTo(out nTemp);
                        obj = Color.FromArgb(nTemp);
                    }
                    break;
                // KTrack parses the whole buffer, which was allocated from the size reported by
                // the preliminary BufferSize query.
                case EnumPropertyType.EPT_Data_Track_KeyPoint:
                    {
                        KTrack track = KTrack.ParseFromBuffer(DataBuffer.Ptr, DataBuffer.Length);
                        obj = track;
                    }
                    break;
                    
                // Each of these is a single string decoded from a 2 * _MAX_PATH buffer.
                case EnumPropertyType.EPT_Object_Node_Text:
                case EnumPropertyType.EPT_Object_Actor_TemplateMDL:
                case EnumPropertyType.EPT_MovieActor_MtlInsName:
                case EnumPropertyType.EPT_MovieActor_BoneName:
                case EnumPropertyType.EPT_Material_ModelName:
                case EnumPropertyType.EPT_Object_Actor_FaceDefIni:
                    {
                        string strTemp = string.Empty;
                        DataBuffer.CopyTo(out strTemp);
                        obj = strTemp;
                    }
                    break;
                case EnumPropertyType.EPT_MovieActor_Sockets:
                    {
                        // The socket count is recovered from the buffer length. With 2 * _MAX_PATH
                        // bytes per name, a buffer of three names gives 3.
                        int nSockets = DataBuffer.Length / (                KMovieCommandArg._MAX_PATH*2) ;
                        string[] strSockets = new string[nSockets];
                        DataBuffer.CopyTo(strSockets, nSockets);
                        obj = strSockets;
                    }
                    break;
                // Bind records are decoded in sequence. Each read continues where the previous one
                // stopped.
                case EnumPropertyType.EPT_MovieActor_BindInfo:
                    {
                        List<KBindObjInfo> List = new List<KBindObjInfo>() ;
                        int nBindNumber = 0;
                        // The count is read from the buffer header, not from the earlier
                        // BindInfoNum query.
                        DataBuffer.CopyTo(out nBindNumber);
                        // The same three-float array is refilled for each vector. The values are
                        // copied out before the next read.
                        float[] fTemp = new float[3];
                        for (int i = 0; i < nBindNumber; i++)
                        {
                            // A new KBindObjInfo per record, with its LocalTrans members filled in
                            // place from the three vectors.
                            KBindObjInfo info = new KBindObjInfo();
                            string strTemp = "";
                            // Each record is read in fixed order: mesh, material and socket names,
                            // then translation, scale and rotation as three floats each. Changing
                            // the order misaligns every later field.
                            DataBuffer.CopyTo(out strTemp);
                            info.MeshName = strTemp;

                            DataBuffer.CopyTo(out strTemp);
                            info.MtlName = strTemp;

                            DataBuffer.CopyTo(out strTemp);
                            info.SocketName = strTemp;

                            DataBuffer.CopyTo(fTemp, 3);
                            info.LocalTrans.TranX = fTemp[0];
                            info.LocalTrans.TranY = fTemp[1];
                            info.LocalTrans.TranZ = fTemp[2];

                            DataBuffer.CopyTo(fTemp, 3);
                            info.LocalTrans.ScaleX = fTemp[0];
                            info.LocalTrans.ScaleY = fTemp[1];
                            info.LocalTrans.ScaleZ = fTemp[2];

                            DataBuffer.CopyTo(fTemp , 3);
                            info.LocalTrans.RotationX = fTemp[0] ;
                            info.LocalTrans.RotationY = fTemp[1];
                            info.LocalTrans.RotationZ = fTemp[2];

                            List.Add(info);
                        }
                        obj =List ;
                    }
                    break ;
                // BoneChildren shares this path. Its fixed 120-byte buffer is read only up to the
                // count in nTag.
                case EnumPropertyType.EPT_MovieActor_BaseBones:
                case EnumPropertyType.EPT_MovieActor_BoneChildren:
                    {
                        // The engine reports how many indices it wrote in nTag. When that is zero
                        // or less, an empty list is returned instead of reading the buffer.
                        int nSockets = sArg.nTag;// as param return the length of the bone idx buffer read back
                        if (nSockets > 0)
                        {
                            int[] iTemp = new int[nSockets];
                            DataBuffer.CopyTo(iTemp, nSockets);
                            List<int> List = new List<int>(iTemp);
                            obj = List;
                        }
                        else
                        {
                            obj = new List<int>();
                        }
                    }

                    break;
                // The 23 floats are returned as a float array, the form SetObjectProperty accepts
                // for face parameters.
                case EnumPropertyType.EPT_Object_Actor_FaceParams:
                    {
                        const int nFaceLength = 23;

                        float[] fTemp = new float[nFaceLength];
                        DataBuffer.CopyTo(fTemp, nFaceLength);
                        obj = fTemp;
                    }
                    break;
                default :
                    break ;
            }
            // Freed after decoding on every path that got past the size switch.
            DataBuffer.FreeHGlobal();

            return obj;
        }
        /// <summary>
        /// Writes one object property. Unlike the getter, socket, bone and template properties have
        /// no case here and fall to the message-box default. Resource name and text return
        /// silently.
        /// </summary>
        public static void SetObjectProperty(UInt32 ObjectID, EnumPropertyType propertyType, UInt32 nPropertyID, object _Value)
        {
            int nSize = 0;

            if (propertyType == EnumPropertyType.EPT_IllEgalType)
            {
                return;
            }
            switch (propertyType)
            {
                // Initial roll must be a boxed float and is written in the float branch below.
                case EnumPropertyType.EPT_Object_Camera_InitRoll:
                    {
                        nSize = 4;//float
                    }
                    break;
                // The target position is sized from float3, and the Positon3D value is repacked
                // into a float3 in the copy switch.
                case EnumPropertyType.EPT_Object_CameraTarget_Trans:
                case EnumPropertyType.EPT_Object_CameraTarget_InitTrans:
                    {
                        nSize = Marshal.SizeOf(typeof(float3));
                    }
                    break;
                case EnumPropertyType.EPT_Object_Camera_Enable:
                    {
                        nSize = 4;
                    }
                    break;
                // Key points are the only object payload whose size comes from the value itself.
                case EnumPropertyType.EPT_Data_Track_KeyPoint:
                    {
                        // The track reports its own serialized size. KTrack.WriteToBuffer below
                        // must produce exactly that many bytes.
                        KTrack track = (KTrack)(_Value);
                        nSize = track.Size();

                    }
                    break;
                case EnumPropertyType.EPT_Data_Track_ShowPointDummy:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_TrackType:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_ControlNum:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_IfColockWise:
                case EnumPropertyType.EPT_MoviePlayer_HideSocket:
                // Point-light color is sized here, and its value is written as an ARGB int further
                // down.
                case EnumPropertyType.EPT_PointLight_Color:
                    {
                        nSize = 4;
                    }
                    break;
                case EnumPropertyType.EPT_Object_Node_Text:
                case EnumPropertyType.EPT_Material_ModelName:
                    {
                        nSize = 2 * KMovieCommandArg._MAX_PATH;
                    }
                    break;
                case EnumPropertyType.EPT_Object_Actor_FaceParams:
                    {
                        nSize = 23 * 4;
                    }
                    break;
                case EnumPropertyType.EPT_Object_Trans:
                case EnumPropertyType.EPT_Object_InitTrans:
                case EnumPropertyType.EPT_Object_LocalTrans:
                    {
                        nSize = KTRSValue.Size();
                    }
                    break;
                // In this mixed group ElementID is an int, Visable and CanDelete are booleans, and
                // the radius-type values are floats. The copy switch enforces each cast.
                case EnumPropertyType.EPT_Object_Visable:
                case EnumPropertyType.EPT_Object_ElementID:
                case EnumPropertyType.EPT_Object_CanDelete:
                case EnumPropertyType.EPT_PointLight_Radius:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_Radius:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_StartRadian:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_ArcLength:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_EndRadiusRadio:
                    {
                        nSize = 4;
                    }
                    break;
                // These two types are accepted without error and do nothing.
                case EnumPropertyType.EPT_RESOURCE_NAME:
                case EnumPropertyType.EPT_TEXT:
                    return ;
                default:
                    {
                        string strTemp = "CommandHelper::SetObjectProperty, PropertyType < " + propertyType.ToString() + " >值无效！";
                        MessageBox.Show(strTemp);
                    }
                    return ;
            }
            // Only types listed in the size switch reach this allocation. The others have already
            // returned.
            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);
            switch (propertyType)
            {
                // ElementID and the two track parameters need a boxed int.
                case EnumPropertyType.EPT_Object_ElementID:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_TrackType:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_ControlNum:
                    {
                        int nTemp = (int)_Value;
                        DataBuffer.CopyFrom(nTemp);

                    }
                    break;
                // These must be a boxed bool. Camera_Enable is written here, although it is sized
                // in its own case above.
                case EnumPropertyType.EPT_Object_Visable:
                case EnumPropertyType.EPT_Object_Camera_Enable:
                case EnumPropertyType.EPT_Object_CanDelete:
                case EnumPropertyType.EPT_Data_Track_ShowPointDummy:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_IfColockWise:
                case EnumPropertyType.EPT_MoviePlayer_HideSocket:
                    {
                        bool bTemp = (bool)_Value;
                        int nTemp = bTemp == false ? 0 : 1;
                        DataBuffer.CopyFrom(nTemp);

                    }
                    break;
                // The value must be a KTRSValue, the type GetObjectProperty returns for the same
                // transforms.
                case EnumPropertyType.EPT_Object_Trans:
                case EnumPropertyType.EPT_Object_InitTrans:
                case EnumPropertyType.EPT_Object_LocalTrans:
                    {
                        KTRSValue Temp = (KTRSValue)_Value;
                        // Only the TRS struct inside the KTRSValue is marshalled.
                        DataBuffer.CopyFrom(Temp.TRS);
                    }
                    break;
                case EnumPropertyType.EPT_Object_CameraTarget_Trans:
                case EnumPropertyType.EPT_Object_CameraTarget_InitTrans:
                    {
                        Positon3D Pos = (Positon3D)_Value;
                        // Positon3D is repacked into a float3 so the marshalled layout matches the
                        // size taken from float3.
                        float3 Temp = new float3();
                        Temp.x = Pos.X;
                        Temp.y = Pos.Y;
                        Temp.z = Pos.Z;

                        DataBuffer.CopyFrom(Temp);
                    }
                    break;
                // Float-valued properties need a boxed float. A boxed double or int fails this
                // cast.
                case EnumPropertyType.EPT_Object_Camera_InitRoll:
                case EnumPropertyType.EPT_PointLight_Radius:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_Radius:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_StartRadian:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_ArcLength:
                case EnumPropertyType.EPT_DATATRACK_EXPARAM_EndRadiusRadio:
                    {
                        float fTemp = (float)_Value;
                        DataBuffer.CopyFrom(fTemp);
                    }
                    break;
                // KTrack writes itself into the whole buffer through a static method, using the
                // size it reported above.
                case EnumPropertyType.EPT_Data_Track_KeyPoint:
                    {
                        KTrack track = (KTrack)_Value;
                        KTrack.WriteToBuffer(track, DataBuffer.Ptr, DataBuffer.Length);
                    }
                    break;
                // The text or model name is copied into the 2 * _MAX_PATH buffer.
                case EnumPropertyType.EPT_Object_Node_Text:
                case EnumPropertyType.EPT_Material_ModelName:
                    {
                        string strTemp = (string)_Value;
                        DataBuffer.CopyFrom(strTemp);
                    }
                    break;
                // The value is taken with an as-cast, so a value that is not a float array yields
                // null here rather than an InvalidCastException on this line.
                case EnumPropertyType.EPT_Object_Actor_FaceParams:
                    {
                        float []fTemp = _Value as float [];
                        // Exactly 23 floats are copied. The array must have at least that many
                        // elements.
                        DataBuffer.CopyFrom(fTemp,23);
                    }
                    break;
                // Point-light color is written as its ARGB int, the form GetObjectProperty decodes
                // with Color.FromArgb.
                case EnumPropertyType.EPT_PointLight_Color:
                    {
                        Color cTemp = (Color)_Value;
                        int nTemp = cTemp.ToArgb();
                        DataBuffer.CopyFrom(nTemp);
                     }
                    break;
            };

            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SETPROPERTY;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;

            sArg.nInstanceID = ObjectID;
            sArg.nPropertyType = (int)propertyType;
            sArg.pbyBuffer = DataBuffer.Ptr ;
            // The length is the helper's Length, as in GetObjectProperty.
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnDataAction);
            DataBuffer.FreeHGlobal();
        }
        /// <summary>
        /// Sets a plot-wide property. An unlisted type gets a zero-size buffer and is still sent to
        /// the engine.
        /// </summary>
        public static void SetPlotProperty(EnumPropertyType propertyType, object Value)
        {
            int nSize = 0;
            switch (propertyType)
            {
                case EnumPropertyType.EPT_Plot_LockCameraWhenPlaying:
                case EnumPropertyType.EPT_Plot_UseCameraActiveAction:
                case EnumPropertyType.EPT_Plot_EnableGameDOF:
                case EnumPropertyType.EPT_Plot_DisableGameBGMusic:
                case EnumPropertyType.EPT_Plot_EnableGameMusic:
                // Resolution values are sized with the booleans but written as raw ints below.
                case EnumPropertyType.EPT_Plot_ResolutionX:
                case EnumPropertyType.EPT_Plot_ResolutionY:
                    {
                        nSize = 4;
                    }
                    break;
               
                // Frame rate is a 4-byte float, kept in its own case to mirror the float branch
                // below.
                case EnumPropertyType.EPT_Plot_FrameRate:
                    {
                        nSize = 4;
                    }
                    break;
                // Config paths reserve 2 * _MAX_PATH bytes for a string.
                case EnumPropertyType.EPT_Plot_EnvConfig:
                case EnumPropertyType.EPT_Plot_PostRenderConfig:
                    {
                        nSize = 2 * KMovieCommandArg._MAX_PATH;
                    }
                    break;
            }

            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);
            switch (propertyType)
            {
                // Boolean plot flags must arrive as a boxed bool and are written as 0 or 1.
                case EnumPropertyType.EPT_Plot_LockCameraWhenPlaying:
                case EnumPropertyType.EPT_Plot_UseCameraActiveAction:
                case EnumPropertyType.EPT_Plot_EnableGameDOF:
                case EnumPropertyType.EPT_Plot_DisableGameBGMusic:
                case EnumPropertyType.EPT_Plot_EnableGameMusic:
                    {
                        bool Temp = (bool)Value;
                        int nTemp = Temp == false ? 0 : 1;
                        DataBuffer.CopyFrom(nTemp);
                    }
                    break;

                // Frame rate must be a boxed float: 25.0f passes, while a boxed int 25 throws.
                case EnumPropertyType.EPT_Plot_FrameRate:
                    {
                        float fTemp = (float)Value;
                        DataBuffer.CopyFrom(fTemp);
                    }
                    break;

                // Config values must be strings.
                case EnumPropertyType.EPT_Plot_EnvConfig:
                case EnumPropertyType.EPT_Plot_PostRenderConfig:
                    {
                        string strTemp = (string)Value;
                        DataBuffer.CopyFrom(strTemp);
                    }
                    break;
                case EnumPropertyType.EPT_Plot_ResolutionX:
                case EnumPropertyType.EPT_Plot_ResolutionY:
                    {
                        int nTemp = (int)Value;
                        DataBuffer.CopyFrom(nTemp);
                    }
                    break;
            }

            // Only EIT_Plot and the property type identify the target. No instance id is set.
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SETPROPERTY;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Plot;
            sArg.nPropertyType = (int)propertyType;
            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor. OnDataAction);
            DataBuffer.FreeHGlobal();
        }
        /// <summary>
        /// Sets an editor property. Booleans, ints and floats each take 4 bytes. The camera pose is
        /// 7 floats, 28 bytes.
        /// </summary>
        public static void SetEditorProperty(EnumPropertyType propertyType, object Value)
        {
            int nSize = 0;
            switch (propertyType)
            {
                // PlaySpeed is sized on its own here but is written in the float branch below.
                case EnumPropertyType.EPT_Editor_PlaySpeed:
                    {
                        nSize = 4;
                    }
                    break; 
                // These 4-byte settings are split in the copy switch between ints, such as colors
                // and movie-record sizes, and booleans, such as render options.
                case EnumPropertyType.EPT_Editor_CameraSpeed:
                case EnumPropertyType.EPT_Editor_ShowFocus:
                case EnumPropertyType.EPT_Editor_DofTest:
                case EnumPropertyType.EPT_Editor_TrackInterType:
                case EnumPropertyType.EPT_Editor_TrackRefine:
                case EnumPropertyType.EPT_Editor_TrackAddMode:
                case EnumPropertyType.EPT_Editor_TerrainLod:
                case EnumPropertyType.EPT_Editor_DataTrackShowSpeed:
                case EnumPropertyType.EPT_Editor_DataTrackShowSegmentCount:
                case EnumPropertyType.EPT_Editor_DataTrackShowUsedTime:
                case EnumPropertyType.EPT_Editor_ShowSubTitles:
                case EnumPropertyType.EPT_Editor_SubTitlesFontID:
                case EnumPropertyType.EPT_Editor_SubTitlesBorder:
                case EnumPropertyType.EPT_Editor_SubTitlesShadow:
                case EnumPropertyType.EPT_Editor_SubTitlesBorderColor:
                case EnumPropertyType.EPT_Editor_SubTitlesShadowColor:
                case EnumPropertyType.EPT_Editor_SubTitlesFontColor:
                case EnumPropertyType.EPT_Editor_MovieRec_Height:
                case EnumPropertyType.EPT_Editor_MovieRec_Width:
                case EnumPropertyType.EPT_Editor_MovieRec_ImageType:
                case EnumPropertyType.EPT_Editor_MovieRec_FliterType:
                case EnumPropertyType.EPT_Editor_MovieRec_AutoSize:
                case EnumPropertyType.EPT_Editor_BackGroundColor:
                case EnumPropertyType.EPT_RENDER_OPTION_TERRAIN:
                case EnumPropertyType.EPT_RENDER_OPTION_GRASS:
                case EnumPropertyType.EPT_RENDER_OPTION_ENVIRONMENT:
                case EnumPropertyType.EPT_RENDER_OPTION_WATER:
                case EnumPropertyType.EPT_RENDER_OPTION_ENTITY:
                case EnumPropertyType.EPT_RENDER_OPTION_CLIENT:
                case EnumPropertyType.EPT_RENDER_OPTION_SCENE_AID_OBJ:
                case EnumPropertyType.EPT_RENDER_OPTION_SFX:
                case EnumPropertyType.EPT_RENDER_OPTION_TREE:
                case EnumPropertyType.EPT_RENDER_OPTION_POINT_SIGN :
                case EnumPropertyType.EPT_RENDER_OPTION_INFO :
                case EnumPropertyType.EPT_RENDER_OPTION_VIDEO_MEMERY_INFO:
                case EnumPropertyType.EPT_RENDER_OPTION_STONE:
                case EnumPropertyType.EPT_RENDER_OPTION_FRUTEX:
                case EnumPropertyType.EPT_RENDER_OPTION_FPSHISTORY:
                case EnumPropertyType.EPT_RENDER_OPTION_ENVIRONMENTVOLUME:
				case EnumPropertyType.EPT_Editor_Render_SelectMark :
                    {
                        nSize = 4;
                    }
                    break;
                // Camera and subtitle values that are written as floats.
                case EnumPropertyType.EPT_Editor_CameraFov:
                case EnumPropertyType.EPT_Editor_CameraAsPect:
                case EnumPropertyType.EPT_Editor_CameraNear:
                case EnumPropertyType.EPT_Editor_CameraFar:
                case EnumPropertyType.EPT_Editor_CameraRoll:
                case EnumPropertyType.EPT_Editor_CameraFocus:
                case EnumPropertyType.EPT_Editor_SubTitlesScal:
                case EnumPropertyType.EPT_Editor_SubTitlesSpace:
                case EnumPropertyType.EPT_Editor_MovieRec_Inv :
                    {
                        nSize = 4;
                    }
                    break;
                case EnumPropertyType.EPT_Editor_CameraPosLookAtRoll:
                    {
                        // Seven 4-byte floats, 28 bytes. The array passed in must hold at least 7
                        // values.
                        nSize = 7 * 4;
                    }
                    break;
            }

            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);
            switch (propertyType)
            {
                // Integer settings, including the color values, must be boxed ints.
                case EnumPropertyType.EPT_Editor_CameraSpeed:
                case EnumPropertyType.EPT_Editor_TrackInterType:
                case EnumPropertyType.EPT_Editor_TrackAddMode:
                case EnumPropertyType.EPT_Editor_ShowSubTitles:
                case EnumPropertyType.EPT_Editor_SubTitlesFontID:
                case EnumPropertyType.EPT_Editor_SubTitlesBorder:
                case EnumPropertyType.EPT_Editor_SubTitlesShadow:
                case EnumPropertyType.EPT_Editor_SubTitlesBorderColor:
                case EnumPropertyType.EPT_Editor_SubTitlesShadowColor:
                case EnumPropertyType.EPT_Editor_SubTitlesFontColor:
                case EnumPropertyType.EPT_Editor_MovieRec_Height:
                case EnumPropertyType.EPT_Editor_MovieRec_Width:
                case EnumPropertyType.EPT_Editor_MovieRec_ImageType:
                case EnumPropertyType.EPT_Editor_MovieRec_FliterType:
                case EnumPropertyType.EPT_Editor_MovieRec_AutoSize:
                case EnumPropertyType.EPT_Editor_BackGroundColor:
                    {
                        int nTemp = (int)Value;
                        DataBuffer.CopyFrom(nTemp);
                    }
                    break;
                // Boolean toggles and render options are written as 0 or 1, and GetEditorProperty
                // decodes them as true only for 1.
                case EnumPropertyType.EPT_Editor_ShowFocus:
                case EnumPropertyType.EPT_Editor_DofTest:
                case EnumPropertyType.EPT_Editor_TrackRefine:
                case EnumPropertyType.EPT_Editor_TerrainLod:
                case EnumPropertyType.EPT_Editor_DataTrackShowSpeed:
                case EnumPropertyType.EPT_Editor_DataTrackShowSegmentCount:
                case EnumPropertyType.EPT_Editor_DataTrackShowUsedTime:


                case EnumPropertyType.EPT_RENDER_OPTION_TERRAIN:
                case EnumPropertyType.EPT_RENDER_OPTION_GRASS:
                case EnumPropertyType.EPT_RENDER_OPTION_ENVIRONMENT:
                case EnumPropertyType.EPT_RENDER_OPTION_WATER:
                case EnumPropertyType.EPT_RENDER_OPTION_ENTITY:
                case EnumPropertyType.EPT_RENDER_OPTION_CLIENT:
                case EnumPropertyType.EPT_RENDER_OPTION_SCENE_AID_OBJ:
                case EnumPropertyType.EPT_RENDER_OPTION_SFX:
                case EnumPropertyType.EPT_RENDER_OPTION_TREE:
                case EnumPropertyType.EPT_RENDER_OPTION_POINT_SIGN   :
                case EnumPropertyType.EPT_RENDER_OPTION_INFO :
                case EnumPropertyType.EPT_RENDER_OPTION_VIDEO_MEMERY_INFO:
                case EnumPropertyType.EPT_RENDER_OPTION_STONE:
                case EnumPropertyType.EPT_RENDER_OPTION_FRUTEX:
                case EnumPropertyType.EPT_RENDER_OPTION_FPSHISTORY:
                case EnumPropertyType.EPT_RENDER_OPTION_ENVIRONMENTVOLUME:
				case EnumPropertyType.EPT_Editor_Render_SelectMark:
                    {
                        bool Temp = (bool)Value;
                        int nTemp = Temp == false ? 0 : 1;
                        DataBuffer.CopyFrom(nTemp);
                    }
                    break;

                // Floats, including PlaySpeed, must be a boxed float.
                case EnumPropertyType.EPT_Editor_PlaySpeed:
                case EnumPropertyType.EPT_Editor_CameraFov:
                case EnumPropertyType.EPT_Editor_CameraAsPect:
                case EnumPropertyType.EPT_Editor_CameraNear:
                case EnumPropertyType.EPT_Editor_CameraFar:
                case EnumPropertyType.EPT_Editor_CameraRoll:
                case EnumPropertyType.EPT_Editor_CameraFocus:
                case EnumPropertyType.EPT_Editor_SubTitlesScal:
                case EnumPropertyType.EPT_Editor_SubTitlesSpace:
                case EnumPropertyType.EPT_Editor_MovieRec_Inv:
                    {
                        float fTemp = (float)Value;
                        DataBuffer.CopyFrom(fTemp);
                    }
                    break;
                case EnumPropertyType.EPT_Editor_CameraPosLookAtRoll:
                    {
                        float[] fTemp = (float[])Value;
                        DataBuffer.CopyFrom(fTemp, 7);
                    }
                    break;
            }

            // Editor properties are addressed by EIT_Editor and the property type alone, with no
            // instance id.
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SETPROPERTY;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Editor;
            sArg.nPropertyType = (int)propertyType;
            sArg.pbyBuffer = DataBuffer.Ptr;

            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor. OnDataAction);
            DataBuffer.FreeHGlobal();
        }

        /// <summary>
        /// Reads a plot-wide property with the same size rules as SetPlotProperty.
        /// </summary>
        public static object GetPlotProperty(EnumPropertyType propertyType)
        {
            object obj = null;
            int nSize = 0;
            switch (propertyType)
            {
                case EnumPropertyType.EPT_Plot_LockCameraWhenPlaying:
                case EnumPropertyType.EPT_Plot_UseCameraActiveAction:
                case EnumPropertyType.EPT_Plot_EnableGameDOF:
                case EnumPropertyType.EPT_Plot_DisableGameBGMusic:
                case EnumPropertyType.EPT_Plot_EnableGameMusic:
                case EnumPropertyType.EPT_Plot_ResolutionX:
                case EnumPropertyType.EPT_Plot_ResolutionY:
                    {
                        nSize = 4;
                    }
                    break;

                case EnumPropertyType.EPT_Plot_FrameRate:
                    {
                        nSize = 4;
                    }
                    break;
                case EnumPropertyType.EPT_Plot_EnvConfig:
                case EnumPropertyType.EPT_Plot_PostRenderConfig:
                    {
                        nSize = 2 * KMovieCommandArg._MAX_PATH;
                    }
                    break;
            }
            // An unlisted type gets a zero-length buffer, is still sent, and returns null because
            // no decode case matches it.
            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);

            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_GETPROPERTY;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Plot;
            sArg.nPropertyType = (int)propertyType;
            sArg.pbyBuffer = DataBuffer.Ptr;
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnDataAction);

            // The decode switch mirrors the setter: flags come back as bool, frame rate as float,
            // configs as string and resolutions as int.
            switch (propertyType)
            {
                // Nonzero decodes as true for plot flags.
                case EnumPropertyType.EPT_Plot_LockCameraWhenPlaying:
                case EnumPropertyType.EPT_Plot_UseCameraActiveAction:
                case EnumPropertyType.EPT_Plot_EnableGameDOF:
                case EnumPropertyType.EPT_Plot_DisableGameBGMusic:
                case EnumPropertyType.EPT_Plot_EnableGameMusic:
                    {
                        int nTemp = 0;
                        DataBuffer.CopyTo(out nTemp);
                        bool bTemp = nTemp == 0 ? false : true;
                        obj = bTemp;
                    }
                    break;

                case EnumPropertyType.EPT_Plot_FrameRate:
                    {
                        // The 30 is overwritten by the CopyTo that follows. It has no effect as a
                        // fallback.
                        float fTemp = 30.0f;
                        DataBuffer.CopyTo(out fTemp);
                        obj = fTemp;
                    }
                    break;
                case EnumPropertyType.EPT_Plot_EnvConfig:
                case EnumPropertyType.EPT_Plot_PostRenderConfig:
                    {
                        string szTemp = string.Empty;
                        DataBuffer.CopyTo(out szTemp);
                        obj = szTemp;
                    }
                    break;
                // Resolution values come back as a boxed int, which is what SetPlotProperty needs
                // for the same types.
                case EnumPropertyType.EPT_Plot_ResolutionX:
                case EnumPropertyType.EPT_Plot_ResolutionY:
                    {
                        int nTemp = 0;
                        DataBuffer.CopyTo(out nTemp);
                        obj = nTemp;
                    }
                    break;

            }
            // Freed after the decode has read the value.
            DataBuffer.FreeHGlobal();

            return obj;
        }
        /// <summary>
        /// Reads an editor property. The track interpolation type and add mode come back as their
        /// enums, not as ints.
        /// </summary>
        public static object GetEditorProperty(EnumPropertyType propertyType)
        {
            object obj = null;
            int nSize = 0;
            switch (propertyType)
            {
                // The 4-byte group covers ints, enums and booleans. The decode switch below
                // separates them.
                case EnumPropertyType.EPT_Editor_CameraSpeed:
                case EnumPropertyType.EPT_Editor_ShowFocus:
                case EnumPropertyType.EPT_Editor_DofTest:
                case EnumPropertyType.EPT_Editor_TrackInterType:
                case EnumPropertyType.EPT_Editor_TrackRefine:
                case EnumPropertyType.EPT_Editor_TrackAddMode:
                case EnumPropertyType.EPT_Editor_TerrainLod:
                case EnumPropertyType.EPT_Editor_DataTrackShowSpeed:
                case EnumPropertyType.EPT_Editor_DataTrackShowSegmentCount:
                case EnumPropertyType.EPT_Editor_DataTrackShowUsedTime:
                case EnumPropertyType.EPT_Editor_ShowSubTitles:
                case EnumPropertyType.EPT_Editor_SubTitlesFontID:
                case EnumPropertyType.EPT_Editor_SubTitlesBorder:
                case EnumPropertyType.EPT_Editor_SubTitlesShadow:
                case EnumPropertyType.EPT_Editor_SubTitlesBorderColor:
                case EnumPropertyType.EPT_Editor_SubTitlesShadowColor:
                case EnumPropertyType.EPT_Editor_SubTitlesFontColor:
                case EnumPropertyType.EPT_Editor_MovieRec_Height:
                case EnumPropertyType.EPT_Editor_MovieRec_Width:
                case EnumPropertyType.EPT_Editor_MovieRec_ImageType:
                case EnumPropertyType.EPT_Editor_MovieRec_FliterType:
                case EnumPropertyType.EPT_Editor_MovieRec_AutoSize:
                case EnumPropertyType.EPT_Editor_BackGroundColor:
                case EnumPropertyType.EPT_RENDER_OPTION_TERRAIN:
                case EnumPropertyType.EPT_RENDER_OPTION_GRASS:
                case EnumPropertyType.EPT_RENDER_OPTION_ENVIRONMENT:
                case EnumPropertyType.EPT_RENDER_OPTION_WATER:
                case EnumPropertyType.EPT_RENDER_OPTION_ENTITY:
                case EnumPropertyType.EPT_RENDER_OPTION_CLIENT:
                case EnumPropertyType.EPT_RENDER_OPTION_SCENE_AID_OBJ:
                case EnumPropertyType.EPT_RENDER_OPTION_SFX:
                case EnumPropertyType.EPT_RENDER_OPTION_TREE:
                case EnumPropertyType.EPT_RENDER_OPTION_POINT_SIGN:
                case EnumPropertyType.EPT_RENDER_OPTION_INFO:
                case EnumPropertyType.EPT_RENDER_OPTION_VIDEO_MEMERY_INFO:
                case EnumPropertyType.EPT_RENDER_OPTION_STONE:
                case EnumPropertyType.EPT_RENDER_OPTION_FRUTEX:
                case EnumPropertyType.EPT_RENDER_OPTION_FPSHISTORY:
                case EnumPropertyType.EPT_RENDER_OPTION_ENVIRONMENTVOLUME:
				case EnumPropertyType.EPT_Editor_Render_SelectMark :
                    {
                        nSize = 4;
                    }
                    break;
                case EnumPropertyType.EPT_Editor_CameraFov:
                case EnumPropertyType.EPT_Editor_CameraAsPect:
                case EnumPropertyType.EPT_Editor_CameraNear:
                case EnumPropertyType.EPT_Editor_CameraFar:
                case EnumPropertyType.EPT_Editor_CameraRoll:
                case EnumPropertyType.EPT_Editor_CameraFocus:
                case EnumPropertyType.EPT_Editor_SubTitlesScal:
                case EnumPropertyType.EPT_Editor_SubTitlesSpace:
                case EnumPropertyType.EPT_Editor_MovieRec_Inv :
                    {
                        nSize = 4;
                    }
                    break;
                case EnumPropertyType.EPT_Editor_CameraPosLookAtRoll:
                    {
                        nSize = 7 * 4;
                    }
                    break;
                case EnumPropertyType.EPT_Editor_FontList:
                    {
                        // The font list size depends on the count, fetched by a recursive call
                        // first. It is a 4-byte header plus, per font, a 4-byte id and a 2 *
                        // _MAX_PATH name. Two fonts take 4 + 2 * 524 = 1052 bytes.
                        int nCount = (int)GetEditorProperty(EnumPropertyType.EPT_Editor_FontNum);
                        nSize = 4 + nCount * (2 * KMovieCommandArg._MAX_PATH + 4);
                    }
                    break; 
                // FontNum is also queried by the FontList case above through a recursive call.
                case EnumPropertyType.EPT_Editor_FontNum:
                    {
                        nSize = 4;
                        
                    }
                    break;
            }
            // An unlisted type gets a zero-size buffer and returns null.
            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);

            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_GETPROPERTY;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Editor;
            sArg.nPropertyType = (int)propertyType;
            sArg.pbyBuffer = DataBuffer.Ptr;

            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnDataAction);


            switch (propertyType)
            {
                // Interpolation type comes back as EnumInterpolationType, so callers must cast to
                // the enum, not to int.
                case EnumPropertyType.EPT_Editor_TrackInterType:
                    {
                        int nTemp = 0;
                        DataBuffer.CopyTo(out nTemp);
                        obj = (EnumInterpolationType)nTemp;
                    }
                    break;
                // Add mode comes back as enumAddTrackMode.
                case EnumPropertyType.EPT_Editor_TrackAddMode:
                    {
                        int nTemp = 0;
                        DataBuffer.CopyTo(out nTemp);
                        obj = (enumAddTrackMode)nTemp;
                    }
                    break;
                // FontNum is decoded here as an int, which the FontList sizing unboxes with an int
                // cast.
                case EnumPropertyType.EPT_Editor_CameraSpeed:
                case EnumPropertyType.EPT_Editor_ShowSubTitles:
                case EnumPropertyType.EPT_Editor_SubTitlesFontID:
                case EnumPropertyType.EPT_Editor_SubTitlesBorder:
                case EnumPropertyType.EPT_Editor_SubTitlesShadow:
                case EnumPropertyType.EPT_Editor_SubTitlesBorderColor:
                case EnumPropertyType.EPT_Editor_SubTitlesShadowColor:
                case EnumPropertyType.EPT_Editor_SubTitlesFontColor:
                case EnumPropertyType.EPT_Editor_FontNum:
                case EnumPropertyType.EPT_Editor_MovieRec_Height:
                case EnumPropertyType.EPT_Editor_MovieRec_Width:
                case EnumPropertyType.EPT_Editor_MovieRec_ImageType:
                case EnumPropertyType.EPT_Editor_MovieRec_FliterType:
                case EnumPropertyType.EPT_Editor_MovieRec_AutoSize:
                case EnumPropertyType.EPT_Editor_BackGroundColor:
                    {
                        int nTemp = 0;
                        DataBuffer.CopyTo(out nTemp);
                        obj = nTemp;
                    }
                    break;
                case EnumPropertyType.EPT_Editor_ShowFocus:
                case EnumPropertyType.EPT_Editor_DofTest:
                case EnumPropertyType.EPT_Editor_TrackRefine:
                case EnumPropertyType.EPT_Editor_TerrainLod:
                case EnumPropertyType.EPT_Editor_DataTrackShowSpeed:
                case EnumPropertyType.EPT_Editor_DataTrackShowSegmentCount:
                case EnumPropertyType.EPT_Editor_DataTrackShowUsedTime:

                case EnumPropertyType.EPT_RENDER_OPTION_TERRAIN:
                case EnumPropertyType.EPT_RENDER_OPTION_GRASS:
                case EnumPropertyType.EPT_RENDER_OPTION_ENVIRONMENT:
                case EnumPropertyType.EPT_RENDER_OPTION_WATER:
                case EnumPropertyType.EPT_RENDER_OPTION_ENTITY:
                case EnumPropertyType.EPT_RENDER_OPTION_CLIENT:
                case EnumPropertyType.EPT_RENDER_OPTION_SCENE_AID_OBJ:
                case EnumPropertyType.EPT_RENDER_OPTION_SFX:
                case EnumPropertyType.EPT_RENDER_OPTION_TREE:
                case EnumPropertyType.EPT_RENDER_OPTION_POINT_SIGN :
                case EnumPropertyType.EPT_RENDER_OPTION_INFO :
                case EnumPropertyType.EPT_RENDER_OPTION_VIDEO_MEMERY_INFO:
                case EnumPropertyType.EPT_RENDER_OPTION_STONE:
                case EnumPropertyType.EPT_RENDER_OPTION_FRUTEX:
                case EnumPropertyType.EPT_RENDER_OPTION_FPSHISTORY:
                case EnumPropertyType.EPT_RENDER_OPTION_ENVIRONMENTVOLUME:
				case EnumPropertyType.EPT_Editor_Render_SelectMark :
                    {
                        int nTemp = 0;
                        DataBuffer.CopyTo(out nTemp);
                        bool bTemp = false;
                        // Here only exactly 1 decodes as true. Other getters in this file treat
                        // any nonzero value as true.
                        if (nTemp == 1)
                        {
                            bTemp = true;
                        }
                        else
                        {
                            bTemp = false;
                        }
                        obj = bTemp;
                    }
                    break;
                // Camera and subtitle floats come back as a boxed float.
                case EnumPropertyType.EPT_Editor_CameraFov:
                case EnumPropertyType.EPT_Editor_CameraAsPect:
                case EnumPropertyType.EPT_Editor_CameraNear:
                case EnumPropertyType.EPT_Editor_CameraFar:
                case EnumPropertyType.EPT_Editor_CameraRoll:
                case EnumPropertyType.EPT_Editor_CameraFocus:
                case EnumPropertyType.EPT_Editor_SubTitlesScal:
                case EnumPropertyType.EPT_Editor_SubTitlesSpace:
                case EnumPropertyType.EPT_Editor_MovieRec_Inv:
                    {
                        float nTemp = 0.0f;
                        DataBuffer.CopyTo(out nTemp);
                        obj = nTemp;
                    }
                    break;
                // The pose comes back as a 7-element float array, the same shape SetEditorProperty
                // expects.
                case EnumPropertyType.EPT_Editor_CameraPosLookAtRoll:
                    {
                        float[] fTemp = new float[7];
                        DataBuffer.CopyTo(fTemp, 7);
                        obj = fTemp;
                    }
                    break;
                // The count is read from the buffer header, not reused from the FontNum query.
                case EnumPropertyType.EPT_Editor_FontList:
                    {
                        
                        List<KFontInfo> List = new List<KFontInfo>();
                        int nNumber = 0;
                        DataBuffer.CopyTo(out nNumber);
                        // Each iteration consumes one id and one name, so the reads must stay in
                        // that order.
                        for (int i = 0; i < nNumber; i++)
                        {
                            KFontInfo info = new KFontInfo();
                            int nTemp = 0;
                            string szTemp = "";
                            // Each entry is read as the id first, then the name, matching the size
                            // rule above.
                            DataBuffer.CopyTo(out nTemp);
                            DataBuffer.CopyTo(out szTemp);
                            info.FontName = szTemp;
                            info.FontID = nTemp;
                            List.Add(info);
                        }
                        obj = List;
                    }
                    break;
                    
            }
            // Freed once every entry has been decoded.
            DataBuffer.FreeHGlobal();

            return obj;
        }
        /// <summary>
        /// Points one object at a new material model file. The path is marshalled by
        /// AtlDataHelper's string constructor and sent through OnAction with the object as
        /// EIT_Object.
        /// </summary>
        public static void ChangeMaterialModel(UInt32 objectID, string filename)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_CHANGEMATERIALMODEL;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = objectID;
            AtlDataHelper strData = new AtlDataHelper(filename);
            sArg.pbyBuffer = strData.Ptr ;
            sArg.nBufferLength = strData.Length;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Loads a model file into an existing object, using the same argument layout as
        /// ChangeMaterialModel with a different action type.
        /// </summary>
        public static void LoadModelToObject(UInt32 objectID, string filename)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_LOADMODELTOOBJECT;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = objectID;
            AtlDataHelper strData = new AtlDataHelper(filename);
            sArg.pbyBuffer = strData.Ptr;
            sArg.nBufferLength = strData.Length;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Returns the result code the engine recorded for its most recent call.
        /// </summary>
        public static EnumFunResultType GetLastFuncResult()
        {
            int nTemp = 0;
            // The engine writes the result code into nTemp, which is cast to EnumFunResultType. A
            // code outside the enum's defined values still casts without error.
            EngineLayer.atlEditor.GetLastFunctionResult(ref nTemp);
            return (EnumFunResultType)nTemp;
        }
        /// <summary>
        /// Starts a preview of one action. The id travels in nTag with EIT_Plot as the instance
        /// type, not in nInstanceID as in RemoveAction.
        /// </summary>
        public static void PreViewAction(int nActionID)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_PREVIEWACTION;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Plot;
            sArg.nTag = nActionID ;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Ends the preview started by PreViewAction. No id is sent.
        /// </summary>
        public static void StopPreViewAction()
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_STOP_PREVIEWACTION;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Plot;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Reads the template path directly with PtrToStringAnsi. GetObjectProperty decodes the
        /// same property through CopyTo instead.
        /// </summary>
        public static object GetTemplateMDL(UInt32 nObjectId)
        {
            string strMDL = "";

            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_GETPROPERTY;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = nObjectId;
            sArg.nPropertyType = (int)EnumPropertyType.EPT_Object_Actor_TemplateMDL;
            sArg.nPropertyID = 0 ;

            // 2 * _MAX_PATH bytes are reserved, the size GetObjectProperty uses for the same
            // property.
            AtlDataHelper DataBuffer = new AtlDataHelper(2 * KMovieCommandArg._MAX_PATH);

            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnDataAction);

            // PtrToStringAnsi reads single-byte characters up to the first zero byte. The result
            // is correct only when the engine writes an ANSI string into this buffer.
            strMDL = Marshal.PtrToStringAnsi(DataBuffer.Ptr);

            DataBuffer.FreeHGlobal();
            return strMDL;
        }

        /// <summary>
        /// Passes a resource to the engine through a KResourceArg rather than a KMovieCommandArg.
        /// Instance type, object type, object id and resource identifiers go in the struct, and the
        /// object id is cast from UInt32 to int.
        /// </summary>
        public static void LoadObjInHand(string filename, EnumInstanceType InstanceType, EnumObjectType objType, UInt32 nObjectID,
            EnumResourceType resourceType,  int resourceId)
        {
             

            KResourceArg sArg = new KResourceArg();
            sArg.nInstanceType  = (int)InstanceType;
            sArg.nObjType       = (int)objType;
            sArg.nObjectId      = (int)nObjectID;
            sArg.nResourceType  = (int)resourceType;
            sArg.nResourceId    = resourceId;

            InteractiveHelper<KResourceArg> Helper = new InteractiveHelper<KResourceArg>();
            // The file name goes through SetProperty together with the struct, not through a
            // buffer here.
            Helper.SetProperty(ref sArg, filename,EngineLayer.atlEditor.LoadObjInHand);
        }
        //--------------------------------------
        //Track相关函数，不使用于其他对象类型
        //Track类型为其他对象类型时，是无用的。

        public static void InsertTrackPoint(UInt32 nTrackID)
        {
            // Inserts a point into the track object with this id. The track is addressed as an
            // EIT_Object.
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_INSERTTRACKPOINT;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = nTrackID;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Acts on whichever track points are currently selected in the engine. No ids are passed.
        /// </summary>
        public static void ChangeSelectedTrackPointInterType ()
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_CHANGE_SELECTED_TRACKPOINT_INTERTYPE ;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Moves the plot to a frame given in nTag. The transitional seek methods further down
        /// carry the frame in the same field.
        /// </summary>
        public static void PlotSeekFrame(int nFrame)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_PLOTSEEKFRAME;
            sArg.nTag = nFrame;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Turns track edit mode on or off, with the flag in nTag as 1 or 0.
        /// </summary>
        public static void EnableTrackEditMode(bool bEnable)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_ENABLE_TRACKEDITMODE;
            sArg.nTag = bEnable ? 1 : 0;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();

            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Seeks within one action to a frame, with the action in nInstanceID and the frame in
        /// nTag.
        /// </summary>
        public static void SeekAction(UInt32 nActionID, int nFrame)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SEEKACTION;
            sArg.nInstanceID = nActionID;
            sArg.nTag = nFrame;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Seeks within one action by a float rate instead of a frame. The rate goes in a 4-byte
        /// buffer because nTag holds only an int.
        /// </summary>
        public static void SeekActionByRate(UInt32 nActionID, float fRate)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SEEKACTION_BYRATE;
            sArg.nInstanceID = nActionID;
            // A single 4-byte float rate is the payload.
            AtlDataHelper DataBuffer = new AtlDataHelper(4);
            DataBuffer.CopyFrom(fRate);
            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            DataBuffer.FreeHGlobal();
        }
        /// <summary>
        /// Sends ACTION_RELOADALLSCRIPT with only the action type set.
        /// </summary>
        public static void ReloadAllScript()
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_RELOADALLSCRIPT;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Resets the key transforms of one action, addressed as EIT_Action.
        /// </summary>
        public static void ResetSetKeyTrans(UInt32 nActionID)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_RESET_SETKEY_TRANS;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Action;
            sArg.nInstanceID = nActionID;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Sets whether one object can be selected, with the flag in nTag as 1 or 0.
        /// </summary>
        public static void SetSelectable(uint nObjectId, bool bSelectable)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SET_SELECTABLE;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = nObjectId;
            sArg.nTag = bSelectable ? 1 : 0;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Binds a second object to a main object at a named socket. The main id goes in
        /// nInstanceID, and the socket name goes in a buffer.
        /// </summary>
        public static void BindToObj(UInt32 uMainObjId, UInt32 uSecondObjId, string szSocket, EnumBindType bindType)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_BIND_OBJECT;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = uMainObjId;
            sArg.nPropertyType = (int)bindType;
            sArg.nTag = (int)uSecondObjId;
            // 260 two-byte characters for the socket name. The second object id goes in nTag and
            // the bind type in nPropertyType.
            int nSize = 260 * 2;
            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);
            DataBuffer.CopyFrom(szSocket);
            sArg.nBufferLength = DataBuffer.Length;
            sArg.pbyBuffer = DataBuffer.Ptr;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            DataBuffer.FreeHGlobal();
        }
        /// <summary>
        /// Undoes a bind using the same main-id and second-id fields as BindToObj, with no socket
        /// name or bind type.
        /// </summary>
        public static void ObjectUnBind(UInt32 uMainObjId, UInt32 uSecondObjId)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_UNBIND_OBJECT;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = uMainObjId;
            sArg.nTag = (int)uSecondObjId;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Plays an animation on one object for preview. Play mode, speed, time offset and
        /// controller priority are packed into a KPlayAniParam, and the file name is added after it
        /// in one buffer.
        /// </summary>
        public static void PreViewObjAnimation(uint uObjId, string szAniFileName, ANIMATIONPLAYMODE ePlayType, float fSpeed, int nOffsetTime, int nAniControllPriority)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_PREVIEW_OBJ_ANIMATION;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = uObjId;

            // Declared without new, so every field must be assigned before it is copied into the
            // buffer below.
            KPlayAniParam sAniParam;
            sAniParam.dwPlayType = (uint)ePlayType;
            sAniParam.fSpeed = fSpeed;
            sAniParam.nOffsetTime = nOffsetTime;
            sAniParam.nAnimationControllerPriority = nAniControllPriority;
            // The KPlayAniParam struct comes first, then the file name in a 2 * _MAX_PATH field.
            // The write order below follows this layout.
            int BufferSize = Marshal.SizeOf(typeof(KPlayAniParam)) + 2 * KMovieCommandArg._MAX_PATH;

            AtlDataHelper DataBuffer = new AtlDataHelper(BufferSize);

            DataBuffer.CopyFrom(sAniParam);
            DataBuffer.CopyFrom(szAniFileName);

            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length ;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            DataBuffer.FreeHGlobal();
        }
        /// <summary>
        /// Sends a coordinate mode as a raw int in nTag. No enum checks its range.
        /// </summary>
        public static void OnSetCoodMode(int nMode)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SET_COODMODE;
            sArg.nTag = nMode;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Shows or hides the bones of one object, with the flag in nTag as 1 or 0.
        /// </summary>
        public static void ShowBone(uint uObjId, bool bShow)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_SHOW_BONE;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = uObjId;
            sArg.nTag = bShow ? 1 : 0;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

        }

        /// <summary>
        /// Sets the preview bone. Only the bone id in nTag is sent, with no object id.
        /// </summary>
        public static void SetActorBonePreviewBone(int nBondId)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_BONE_SET_PREVIEW_BONE;
            sArg.nTag = nBondId;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        public  static void SetActorBoneSelectedIDs(List<int> listSelectedBoneIDs)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_BONE_SET_SELECTED_BONE_IDS;
            // The count goes in nTag and the ids follow as 4-byte ints. An empty list sends a
            // zero-length buffer with a count of 0.
            sArg.nTag = listSelectedBoneIDs.Count;
            int BufferSize = listSelectedBoneIDs.Count * Marshal.SizeOf(typeof(int));

            AtlDataHelper DataBuffer = new AtlDataHelper(BufferSize);

            // Each id is appended in list order.
            foreach (int ID in listSelectedBoneIDs)
            {
                DataBuffer.CopyFrom(ID);
            }

            sArg.pbyBuffer = DataBuffer.Ptr ;
            // The length is BufferSize, the same value used to allocate the buffer.
            sArg.nBufferLength = BufferSize;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            DataBuffer.FreeHGlobal();
        }
   
        /// <summary>
        /// Takes an int rather than a bool and forwards it unchanged, so values other than 0 and 1
        /// reach the engine as given.
        /// </summary>
        public static void SetActorBonesVisible(int bVisible)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_BONE_SET_SELECTED_BONE_SHOW;
            // The visibility flag is passed as a raw int.
            sArg.nTag = bVisible;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Sets the root of an IK bone node, with no object id or buffer.
        /// </summary>
        public static void SetIKBoneNodeRootName(int nBondId, int nRootBondId)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_BONE_SET_IKBONENODE_ROOTNAME;
            // The bone id goes in nPropertyID and the root bone id in nTag.
            sArg.nPropertyID = (uint)nBondId;
            sArg.nTag = nRootBondId;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Adds an IK bone node to an actor bone, with the node id in nInstanceID as an EIT_Object.
        /// </summary>
        public static void AddIKBoneNodeToActorBone(uint nNodeId, string boneName, int boneIndex)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_BONE_ADD_IKBONENODE;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = nNodeId;
            // The bone index goes in nPropertyID, and the name follows in the buffer.
            sArg.nPropertyID = (uint)boneIndex;

            int BufferSize = 2 * KMovieCommandArg._MAX_PATH;

            AtlDataHelper DataBuffer = new AtlDataHelper(BufferSize);

            DataBuffer.CopyFrom(boneName);
            sArg.nBufferLength = DataBuffer.Length;
            sArg.pbyBuffer = DataBuffer.Ptr ;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

            DataBuffer.FreeHGlobal();
        }

        /// <summary>
        /// Removes an IK bone node by bone name alone. No object id or bone index is sent.
        /// </summary>
        public static void RemoveIKBoneNodeFormActorBone(string boneName)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_BONE_REMOVE_IKBONENODE;

            int BufferSize = 2 * KMovieCommandArg._MAX_PATH;
            AtlDataHelper DataBuffer = new AtlDataHelper(BufferSize);

            DataBuffer.CopyFrom(boneName);
            sArg.nBufferLength = DataBuffer.Length;
            sArg.pbyBuffer = DataBuffer.Ptr ;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

            DataBuffer.FreeHGlobal();
        }

        /// <summary>
        /// Reads the relative position of an object's bone as a float3. The buffer is sized with
        /// Marshal.SizeOf, so it matches the struct read back.
        /// </summary>
        public static float3 GetActorBoneRelativePos(uint uObjId)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_BONE_GET_RELATIVE_POS;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = uObjId;

            int BufferSize = Marshal.SizeOf(typeof(float3));

            AtlDataHelper DataBuffer = new AtlDataHelper(BufferSize);

            sArg.nBufferLength = DataBuffer.Length;
            sArg.pbyBuffer = DataBuffer.Ptr ;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

            // Declared unassigned. CopyTo with out assigns it.
            float3 ResultPos;
            // Three floats written by the engine are read back as one float3.
            DataBuffer.CopyTo(out ResultPos);

            DataBuffer.FreeHGlobal();

            return ResultPos;
        }

        public  static void GenerateBonebound(uint uObjId, List<string> listAinName)
        {
            // An empty list returns without sending anything.
            if (listAinName.Count == 0)
            {
                return;
            }

            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_GENERATE_BONEBOUND;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = uObjId;
            sArg.nTag = listAinName.Count;

            // One fixed 2 * _MAX_PATH slot per animation name. The count is sent in nTag.
            int BufferSize = listAinName.Count * KMovieCommandArg._MAX_PATH * 2;

            AtlDataHelper DataBuffer = new AtlDataHelper(BufferSize);
            // Names are written in list order, one fixed slot each.
            foreach (string Name in listAinName)
            {
                DataBuffer.CopyFrom(Name);
            }

            sArg.pbyBuffer = DataBuffer.Ptr ;
            // The length is BufferSize, the allocated size.
            sArg.nBufferLength = BufferSize;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

            DataBuffer.FreeHGlobal();
        }

        /// <summary>
        /// Asks whether the bone bound of one object is valid. The answer comes back in nTag.
        /// </summary>
        public static bool IsVaildBoneBound(uint uObjId)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_IS_VALID_BONEBOUND;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = uObjId;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

            
            // A nonzero nTag means the bone bound is valid.
            bool bResult = sArg.nTag == 0 ? false : true;

            return bResult;
        }


        /// <summary>
        /// Asks the engine for the frame count of an animation. The name goes in the buffer and the
        /// count comes back in nTag.
        /// </summary>
        public static int GetAnimationNumFrame(string szAniName)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_BONE_GET_ANI_NUM_FRAME;

            int BufferSize = 2 * KMovieCommandArg._MAX_PATH;

            AtlDataHelper DataBuffer = new AtlDataHelper(BufferSize);

            DataBuffer.CopyFrom(szAniName);

            sArg.nBufferLength = DataBuffer.Length;
            sArg.pbyBuffer = DataBuffer.Ptr ;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            // The engine returns the value in nTag. The name buffer is freed only after that value
            // is taken.
            int nResult = sArg.nTag;
            DataBuffer.FreeHGlobal();
            return nResult;
        }

        /// <summary>
        /// Same exchange as GetAnimationNumFrame with ACTION_ACTOR_BONE_GET_ANI_FRAME_LENGTH. The
        /// result is the int left in nTag.
        /// </summary>
        public static int GetAnimationFrameLength(string szAniName)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_BONE_GET_ANI_FRAME_LENGTH;
            int BufferSize = 2 * KMovieCommandArg._MAX_PATH;
            AtlDataHelper DataBuffer = new AtlDataHelper(BufferSize);
            DataBuffer.CopyFrom(szAniName);

            sArg.nBufferLength = DataBuffer.Length;
            sArg.pbyBuffer = DataBuffer.Ptr ;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            int nResult = sArg.nTag;
            DataBuffer.FreeHGlobal();
            return nResult;
        }

        /// <summary>
        /// Same name-in, nTag-out exchange, returning the animation length as an int.
        /// </summary>
        public static int GetAnimationLength(string szAniName)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_BONE_GET_ANI_LENGTH;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();

            int BufferSize = 2 * KMovieCommandArg._MAX_PATH;

            AtlDataHelper DataBuffer = new AtlDataHelper(BufferSize);

            DataBuffer.CopyFrom(szAniName);

            sArg.nBufferLength = DataBuffer.Length;
            sArg.pbyBuffer = DataBuffer.Ptr ;

            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            int nResult = sArg.nTag;
            return nResult;
        }


        /// <summary>
        /// Synchronizes a camera object with an output window.
        /// </summary>
        public static void SynchronizeCamera(uint uObjId, int nOutoutWndID)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_SYNCHROIZE_CAMERA;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = uObjId;
            // The output window id travels in nPropertyID.
            sArg.nPropertyID = (uint)nOutoutWndID;


            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

        }
        
        /// <summary>
        /// Makes one camera object the active camera, with no buffer.
        /// </summary>
        public static void SetActiveCamera(uint uObjId)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_SET_ACTIVE_CAMARA;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nInstanceID = uObjId;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }


        /// <summary>
        /// Looks up a point light by name and returns its radius and color through a direct engine
        /// call.
        /// </summary>
        public static void GetPointLightRadiusAndColor(string szPointName, out float fRadius, out Color sColor)
        {
            int nColor = 0;
            float fTempRadius = 0.0f;
            
            // Locals receive the ref results because out parameters cannot be passed by ref before
            // they are assigned.
            EngineLayer.atlEditor.GetPointLightRadiusAndColor(szPointName, ref fTempRadius, ref nColor);

            fRadius = fTempRadius;
            // The color arrives as an ARGB int.
            sColor = Color.FromArgb(nColor);
        }
        
        /// <summary>
        /// Passes the post-render effect as an int and the flag as 1 or 0 directly to the engine.
        /// </summary>
        public static void EnablePostRender(EnumPostRender ePostRender, bool bEnable)
        {
            EngineLayer.atlEditor.EnablePostRender((int)ePostRender, bEnable ? 1 : 0);
        }

       /// <summary>
       /// Fetches the post-render option struct through InteractiveHelper.GetProperty.
       /// </summary>
       public static KPostRenderOption GetPostRenderOption()
        {
            InteractiveHelper<KPostRenderOption> Helper = new InteractiveHelper<KPostRenderOption>();
            return Helper.GetProperty(EngineLayer.atlEditor.GetPostRenderOption);
        }


       /// <summary>
       /// Sends one post-render parameter, with its type as an int beside the value struct.
       /// </summary>
       public static void SetPostRenderParam(EnumPostRenderParamType paramType, KPostRenderParam uValue)
        {
            InteractiveHelper<KPostRenderParam> Helper = new InteractiveHelper<KPostRenderParam>();
            Helper.SetProperty(ref uValue, (int)paramType, EngineLayer.atlEditor.SetPostRenderParam); 
        }

       /// <summary>
       /// Reads one post-render parameter of the given type as a KPostRenderParam.
       /// </summary>
       public static KPostRenderParam GetPostRenderParam(EnumPostRenderParamType paramType )
        {
            InteractiveHelper<KPostRenderParam> Helper = new InteractiveHelper<KPostRenderParam>();
            return Helper.GetProperty( (int)paramType,EngineLayer.atlEditor.GetPostRenderParam);
        }
        
        /// <summary>
        /// Sends the whole engine option struct in one call.
        /// </summary>
        public static void SetEngineOption(KMovieEngineOption optionValue)
        {
            InteractiveHelper<KMovieEngineOption> Helper = new InteractiveHelper<KMovieEngineOption>();
            Helper.SetProperty(ref optionValue, EngineLayer.atlEditor.SetEngineOption);
        }
        /// <summary>
        /// Reads the whole engine option struct.
        /// </summary>
        public static KMovieEngineOption GetEngineOption()
        {
            InteractiveHelper<KMovieEngineOption> Helper = new InteractiveHelper<KMovieEngineOption>();
            return Helper.GetProperty(EngineLayer.atlEditor.GetEngineOption);
        }
        /// <summary>
        /// Enables or disables dynamic weather. Unlike SetDynamicWeatherParameters, it does not set
        /// the Modify flag.
        /// </summary>
        public static void EnableDynamicWeather(bool bEnable)
        {
            EngineLayer.atlEngine.EnableDynamicWeather(bEnable ? 1 : 0);
        }
        /// <summary>
        /// The engine writes the state into nTemp.
        /// </summary>
        public static bool IsEnableDynamicWeather()
        {
            int nTemp = 0;

            EngineLayer.atlEngine.IsEnableDynamicWeather(ref nTemp);

            // Only exactly 1 counts as enabled.
            return nTemp == 1 ? true : false;
        }

        /// <summary>
        /// Passes all eight weather values in one call. nEnableSplash is an int flag rather than a
        /// bool.
        /// </summary>
        public static void SetDynamicWeatherParameters(float fDensity, float fSpeed, float fLength, float fWidth, float fAlpha, float fWind, float fBrightNess, int nEnableSplash)
        {
            EngineLayer.atlEngine.SetDynamicWeatherParameters(fDensity, fSpeed, fLength, fWidth, fAlpha, fWind, fBrightNess, nEnableSplash);
            // Changing weather parameters marks the environment as modified.
            KEnvironmentManager.Instance.Modify = true;
        }

        /// <summary>
        /// Reads the eight values in the same order SetDynamicWeatherParameters writes them.
        /// </summary>
        public static void GetDynamicWeatherParameters(out float fDensity, out float fSpeed, out float fLength, out float fWidth, out float fAlpha, out float fWind, out float fBrightNess, out int nEnableSplash)
        {
            // Locals are needed because the engine call takes ref arguments, which out parameters
            // cannot supply before assignment.
            float fD = 0.0f;
            float fS = 0.0f;
            float fL = 0.0f;
            float fW = 0.0f;
            float fWh = 0.0f;
            float fWi = 0.0f;
            float fBri = 0.0f;
            int nEna = 0;

            EngineLayer.atlEngine.GetDynamicWeatherParameters(ref fD, ref fS, ref fL, ref fW, ref fWh, ref fWi, ref fBri, ref nEna);
            fDensity = fD;
            fSpeed = fS;
            fLength = fL;
            fWidth = fW;
            fAlpha = fWh;
            fWind = fWi;
            fBrightNess = fBri;
            nEnableSplash = nEna;
        }
        /// <summary>
        /// Forwards the file name and three ids straight to the engine export.
        /// </summary>
        public static void ExportCameraTrack(string strFileName,int nCameraTrackId, int nCameraCLKId, int nConsultID)
        {
            EngineLayer.atlEditor.ExportCameraTrack(strFileName, nCameraTrackId, nCameraCLKId, nConsultID);
        }
        /// <summary>
        /// Forwards both paths and the frame range to the engine conversion routine.
        /// </summary>
        public static void ConversionOldData(string strOldFile, string strNewFile, int nStartFrame, int nEndFrame)
        {
            EngineLayer.atlEditor.ConversionOldData(strOldFile, strNewFile, nStartFrame, nEndFrame);
        }

        /// <summary>
        /// Rotates one named bone by three radian angles. No object id is set.
        /// </summary>
        public static void RotateBone(string boneName, float rotateRadianX, float rotateRadianY, float rotateRadianZ)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_BONE_ROTATE_BONE;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;

            // Three floats, 12 bytes, come first and are followed by the bone name field. The
            // write order below must match.
            int BufferSize = 3 * Marshal.SizeOf(typeof(float)) + 2 * KMovieCommandArg._MAX_PATH;

            AtlDataHelper DataBuffer = new AtlDataHelper(BufferSize);

            DataBuffer.CopyFrom(rotateRadianX);
            DataBuffer.CopyFrom(rotateRadianY);
            DataBuffer.CopyFrom(rotateRadianZ);

            DataBuffer.CopyFrom(boneName);

            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

            DataBuffer.FreeHGlobal();

        }

        /// <summary>
        /// Rotates several bones by the same angles. Two bones take 2 * 4 + 3 * 4 = 20 bytes.
        /// </summary>
        public static void RotateBones(List<int> selectedBoneIDs, float rotateRadianX, float rotateRadianY, float rotateRadianZ)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_BONE_ROTATE_BONES;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nTag = selectedBoneIDs.Count;
            // The layout is the bone ids first and then the X, Y and Z radians. The id count is
            // sent separately in nTag.
            int BufferSize = selectedBoneIDs.Count * Marshal.SizeOf(typeof(int)) + 3 * Marshal.SizeOf(typeof(float));
            AtlDataHelper DataBuffer = new AtlDataHelper(BufferSize);
            foreach (int ID in selectedBoneIDs)
            {
                DataBuffer.CopyFrom(ID);
            }

            DataBuffer.CopyFrom(rotateRadianX);
            DataBuffer.CopyFrom(rotateRadianY);
            DataBuffer.CopyFrom(rotateRadianZ);

            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            DataBuffer.FreeHGlobal();
        }

        /// <summary>
        /// Reads the resource names of one part type on an actor. The part type travels in
        /// nPropertyID, with EPT_MovieActor_MtlInsParam as the property type.
        /// </summary>
        public static string[] GetPartResource(int nMovieActorID, EnumPartType _PartType)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();


            sArg.nActionType = (int)ACTION_TYPE.ACTION_GETPROPERTY;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;

            sArg.nInstanceID = (UInt32)nMovieActorID;
            sArg.nPropertyType = (int)EnumPropertyType.EPT_MovieActor_MtlInsParam;
            sArg.nPropertyID = (UInt32)_PartType;

            // One 2 * _MAX_PATH slot for each of the _MAX_ENTITY_PART_MAX parts. The whole array
            // is read back whatever the engine filled.
            int nSize =2 * KMovieCommandArg._MAX_PATH * KMovieCommandArg._MAX_ENTITY_PART_MAX;

            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);

            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = nSize;
            // The result array has _MAX_ENTITY_PART_MAX entries, whatever the engine wrote.
            string[] strResult = new string[KMovieCommandArg._MAX_ENTITY_PART_MAX];

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnDataAction);
            DataBuffer.CopyTo(strResult, KMovieCommandArg._MAX_ENTITY_PART_MAX);

            DataBuffer.FreeHGlobal();
            return strResult;
        }

        /// <summary>
        /// Looks up the model that an actor file depends on. The actor path goes in, and the name
        /// is read from the pointer and length the engine leaves in the argument.
        /// </summary>
        public static string GetDependModelName(string strActorFileName)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_GET_DEPEND_MODEL;
            string szBindMdlName = "";
            int nSize = 2 * KMovieCommandArg._MAX_PATH;
            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);
            DataBuffer.CopyFrom(strActorFileName);

            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

            // The engine returns its result through the pointer and length left in the argument,
            // so a second helper wraps that memory to read the model name.
            AtlDataHelper OutputBuffer = new AtlDataHelper(sArg.pbyBuffer, sArg.nBufferLength);

            OutputBuffer.CopyTo(out szBindMdlName);

            DataBuffer.FreeHGlobal();
            OutputBuffer.FreeHGlobal();

            return szBindMdlName;
        }
        /// <summary>
        /// Sends ACTION_OPEN_RECDIR with only the action type set.
        /// </summary>
        public static void OpenRecDir()
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_OPEN_RECDIR ;
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Sets or clears bone IK and FK on an actor, with the flag in nTag.
        /// </summary>
        public static void EnableFKToActorBone(bool bEnable)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_SET_OR_CLEAR_BONE_IKFK;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nTag = bEnable ? 1 : 0;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

        }

        /// <summary>
        /// Clears bone IK or FK. nTag is 1 for FK and 0 otherwise.
        /// </summary>
        public static void ClearActorBoneIKFK(bool bFK)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_CLEAR_BONE_IKFK;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;
            sArg.nTag = bFK ? 1 : 0;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

        }

        /// <summary>
        /// Removes an action from the running plot. The id is cast from int to uint.
        /// </summary>
        public static void RemoveActionRunTime(int nActionID)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_REMOVE_ACTION_RUNTIME;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Plot ;
            sArg.nInstanceID = (uint)nActionID;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Saves one action to a file. Instance id 0 with EIT_Editor addresses the editor rather
        /// than an object.
        /// </summary>
        public static void SaveActionFile(string strFileName, int nActionID)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_SAVE_ACTION_FILE;
            sArg.nInstanceID = 0;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Editor ;

            // 520 bytes for the file name, which is 260 two-byte characters, plus 4 bytes for the
            // action id written after it.
            const int nBufferSize = 260 * 2 + 4;
            AtlDataHelper DataBuffer = new AtlDataHelper(nBufferSize);

            DataBuffer.CopyFrom(strFileName);
            DataBuffer.CopyFrom(nActionID);

            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Forwards the element id, cast to int, and the body type directly to the engine.
        /// </summary>
        public static void ChangePlayerBody(uint uElementId ,int uBodyType)
        {
            EngineLayer.atlEditor.ChangePlayerBodyType((int)uElementId, uBodyType);
        }

        /// <summary>
        /// Exports the action group of one element to a file. The path uses a fixed 520-byte
        /// buffer, and the element id goes in nInstanceID.
        /// </summary>
        public static void ExportActionGroup(uint uElementId, string strFileName)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_EXPORT_ACTIONGROUP;
            int nBufferSize = 260 * 2;
            AtlDataHelper DataBuffer = new AtlDataHelper(nBufferSize);

            DataBuffer.CopyFrom(strFileName);

            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;

            sArg.nInstanceID = uElementId;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Packs one object under a parent object.
        /// </summary>
        public static void DoPackObject(uint uObjectID, uint ParentObjectID)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_OBJECT_PACK;
            // The parent id travels in nInstanceID and the child object id in nTag. Unpacking uses
            // the same layout.
            sArg.nInstanceID = ParentObjectID;
            sArg.nTag = (int)uObjectID;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Reverses DoPackObject with the same field layout.
        /// </summary>
        public static void DoUnPackObject(uint uObjectId, uint ParentObjectID)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_OBJECT_UNPACK;
            sArg.nInstanceID = ParentObjectID;
            sArg.nTag = (int)uObjectId;
            
            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Transitional seeking is a three-step sequence: start, any number of SeekPlot_Trans
        /// calls, then EndSeekPlot_Trans.
        /// </summary>
        public static void StartSeekPlot_Trans()
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_SEEKPLOT_START;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Called between StartSeekPlot_Trans and EndSeekPlot_Trans, with the frame in nTag as
        /// PlotSeekFrame uses.
        /// </summary>
        public static void SeekPlot_Trans(int nFrame)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_SEEKPLOT ;
            sArg.nTag = nFrame ;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        /// <summary>
        /// Closes the sequence opened by StartSeekPlot_Trans.
        /// </summary>
        public static void EndSeekPlot_Trans()
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_SEEK_PLOT_OVER ;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }

        /// <summary>
        /// Turns one screen reference line on or off. The line type travels in nInstanceType.
        /// </summary>
        public static void EnableScreenRefLine(bool bEnable, EnumRefLineType lineType)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_ENABLE_SCREEN_REFLINE;
            sArg.nInstanceType = (int)lineType;
            // The enable flag travels in nPropertyType, and the getter reads it back from the same
            // field.
            sArg.nPropertyType = bEnable ? 1 : 0;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
        }
        public static bool GetScreenRefLineEnabled(EnumRefLineType lineType)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            // A different action type is used for the query than for setting. A nonzero
            // nPropertyType after the call means enabled.
            sArg.nActionType = (int)ACTION_TYPE.ACTION_ACTOR_REFLINE;
            sArg.nInstanceType = ((int)lineType);

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);

            bool bResult = false;

            if (sArg.nPropertyType != 0 )
            {
                bResult = true;
            }
            return bResult ;
        }

        /// <summary>
        /// Loads a post-render file. The path is marshalled, sent, and freed after the call.
        /// </summary>
        public static void LoadPostRender(string fileName)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_LOAD_POST_RENDER;

            AtlDataHelper strData = new AtlDataHelper(fileName);
            sArg.nBufferLength = strData.Length;
            sArg.pbyBuffer = strData.Ptr;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            strData.FreeHGlobal();

        }

        /// <summary>
        /// Saves post-render settings to a file with the same marshal-send-free pattern as
        /// LoadPostRender.
        /// </summary>
        public static void SavePostRender(string fileName)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_SAVE_POST_RENDER;

            AtlDataHelper strData = new AtlDataHelper(fileName);
            sArg.nBufferLength = strData.Length;
            sArg.pbyBuffer = strData.Ptr;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnAction);
            strData.FreeHGlobal();
        }

        /// <summary>
        /// Prefixes the message with the caller's line, type and method, then passes it to the
        /// engine log.
        /// </summary>
        public static void WriteLog(string strLog)
        {
            StackTrace trace = new StackTrace();
            // Frame 1 is the caller of WriteLog, so the logged method and line are the caller's.
            // The line number is 0 when no debug symbols are available.
            StackFrame frame = trace.GetFrame(1);

            String lineStr = "at line: " + frame.GetFileLineNumber() + " in " + frame.GetMethod().ReflectedType.Name + "-" + frame.GetMethod().Name + " <Message> : " + strLog;

            EngineLayer.atlBaselib.WriteLog(lineStr);
        }
        /// <summary>
        /// Makes no engine call. A new list is created on every call.
        /// </summary>
        public static void GetFaceLiftAnimationParams(out List<char> vParams)
        {
            // Returns an empty list. The 21 is only an initial capacity.
            vParams = new List<char>(21);
        }
        public static void SetFaceLiftAnimationParams(List<char> vParams)
        {
        }
        /// <summary>
        /// Two passes. The first asks for the parameter size, returned in nTag, and the second
        /// fetches the data into a buffer of that size. When the engine reports no data, null is
        /// returned.
        /// </summary>
        public static KMaterial GetMaterailParam(UInt32 ObjectID, UInt32 nSubSet )
        {
            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_GETPROPERTY;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;

            sArg.nInstanceID = ObjectID;
            sArg.nPropertyType = (int)EnumPropertyType.EPT_Material_INSparamSIZE;
            sArg.nPropertyID = nSubSet;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnDataAction);

            // A size of 0 still produces a buffer and a second call. A null result then depends on
            // the engine leaving nBufferLength at 0 or less.
            int nSize = sArg.nTag;

            AtlDataHelper DataBuffer = new AtlDataHelper(nSize);

            // The same argument is reused, so only the property type and buffer change between the
            // two calls.
            sArg.nPropertyType = (int)EnumPropertyType.EPT_Material_INSparaM;
            
            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;

            Helper.OnAction(ref sArg, EngineLayer.atlEditor.OnDataAction);
            if (sArg.nBufferLength > 0)
            {
                // The parser reads from the pointer and length left in the argument after the
                // call.
                KMaterial temp = KMaterial.ParseFromBuffer(sArg.pbyBuffer, sArg.nBufferLength);
                // The subset index becomes the material's ID.
                temp.ID = nSubSet;
                return temp;
            }
            return null;
        }
        /// <summary>
        /// Writes one material-instance parameter of an object subset. The declared type chooses
        /// the payload layout, IndexOfDef chooses which parameter, and ParamValue must be boxed as
        /// the matching type.
        /// </summary>
        public static void SetMaterailParamValue(UInt32 ObjectID, UInt32 nSubSet, MovieEditor2005.Property.MTL_PARAM mtlparam)
        {
            // The payload is always a 4-byte parameter index followed by the value. Float takes 8
            // bytes, Float2 12, Float3 16 and Float4 20. Color is index plus ARGB, 8 bytes.
            // Texture is index plus 2 * _MAX_PATH.
            int nSize = 0;
            AtlDataHelper DataBuffer = null;
            EnumMtlInsParamType eParamType = (EnumMtlInsParamType)mtlparam.ParamType;
            switch (eParamType)
            {
                case EnumMtlInsParamType.MPT_Float:
                    {
                        nSize = 8;
                        DataBuffer = new AtlDataHelper(nSize);

                        // IndexOfDef is cast to int, and every layout starts with this index.
                        int nIndex = (int)mtlparam.IndexOfDef;
                        float fValue = (float)mtlparam.ParamValue;

                        DataBuffer.CopyFrom(nIndex);
                        DataBuffer.CopyFrom(fValue);
                    }
                    break;
                case EnumMtlInsParamType.MPT_Float2:
                    {
                        nSize = 12;
                        DataBuffer = new AtlDataHelper(nSize);

                        int nIndex = (int)mtlparam.IndexOfDef;
                        MovieEditor2005.DataLayer.KVector2 Temp = (MovieEditor2005.DataLayer.KVector2)mtlparam.ParamValue;

                        DataBuffer.CopyFrom(nIndex);
                        // ValueCount floats are copied from the vector, and the buffer size above
                        // assumes that count matches the type.
                        DataBuffer.CopyFrom(Temp.ValueArray, Temp.ValueCount);

                    }
                    break;
                case EnumMtlInsParamType.MPT_Float3:
                    {
                        nSize = 16;
                        DataBuffer = new AtlDataHelper(nSize);

                        int nIndex = (int)mtlparam.IndexOfDef;
                        MovieEditor2005.DataLayer.KVector3 Temp = (MovieEditor2005.DataLayer.KVector3)mtlparam.ParamValue;

                        DataBuffer.CopyFrom(nIndex);
                        DataBuffer.CopyFrom(Temp.ValueArray, Temp.ValueCount);

                    }
                    break;
                case EnumMtlInsParamType.MPT_Float4:
                    {
                        nSize = 20;
                        DataBuffer = new AtlDataHelper(nSize);

                        int nIndex = (int)mtlparam.IndexOfDef;
                        MovieEditor2005.DataLayer.KVector4 Temp = (MovieEditor2005.DataLayer.KVector4)mtlparam.ParamValue;

                        DataBuffer.CopyFrom(nIndex);
                        DataBuffer.CopyFrom(Temp.ValueArray, Temp.ValueCount);

                    }
                    break;
                // Color is stored as its ARGB int, the same encoding the property getters decode
                // with Color.FromArgb.
                case EnumMtlInsParamType.MPT_Color:
                    {
                        nSize = 8;
                        DataBuffer = new AtlDataHelper(nSize);

                        int nIndex = (int)mtlparam.IndexOfDef;
                        Color Temp = (Color)mtlparam.ParamValue;
                        int nColor = Temp.ToArgb();

                        DataBuffer.CopyFrom(nIndex);
                        DataBuffer.CopyFrom(nColor);
                    }
                    break;
                // The texture path follows the 4-byte index in a 2 * _MAX_PATH field.
                case EnumMtlInsParamType.MPT_Texture:
                    {
                        nSize = KMovieCommandArg._MAX_PATH * 2 + 4;
                        DataBuffer = new AtlDataHelper(nSize);

                        int nIndex = (int)mtlparam.IndexOfDef;
                        string Temp = (string)mtlparam.ParamValue;

                        DataBuffer.CopyFrom(nIndex);
                        DataBuffer.CopyFrom(Temp);
                    }
                    break;
            }

            KMovieCommandArg sArg = new KMovieCommandArg();

            sArg.nActionType = (int)ACTION_TYPE.ACTION_SETPROPERTY;
            sArg.nInstanceType = (int)EnumInstanceType.EIT_Object;

            sArg.nInstanceID = ObjectID;
            
            // The subset goes in nPropertyID and the object in nInstanceID.
            sArg.nPropertyType = (int)EnumPropertyType.EPT_Material_INSparaMVALUE;
            sArg.nPropertyID = nSubSet;
            // The parameter type is sent in nTag so the engine knows how to read the value after
            // the index.
            sArg.nTag = (int)eParamType;

            sArg.pbyBuffer = DataBuffer.Ptr ;
            sArg.nBufferLength = DataBuffer.Length;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnDataAction);

        }

        /// <summary>
        /// Repositions a camera object relative to a source object. It is sent through OnDataAction
        /// rather than OnAction, with no buffer.
        /// </summary>
        public static void UpdataCameraPos(uint uCameraObjId, uint uSourceObjId, bool bAdjustUp)
        {
            KMovieCommandArg sArg = new KMovieCommandArg();
            sArg.nActionType = (int)ACTION_TYPE.ACTION_UPDATE_CAMERA_POS;
            sArg.nInstanceID = uCameraObjId;
            // The source object id travels in nPropertyID, and the adjust-up flag in nTag as 1 or
            // 0.
            sArg.nPropertyID = uSourceObjId;
            sArg.nTag = bAdjustUp ? 1 : 0;

            InteractiveHelper<KMovieCommandArg> Helper = new InteractiveHelper<KMovieCommandArg>();
            Helper.OnAction( ref sArg, EngineLayer.atlEditor.OnDataAction);
        }

        /// <summary>
        /// Forwards the package index straight to the engine.
        /// </summary>
        public static void SetCurrentPackageIndex(int nID)
        {
            EngineLayer.atlEditor.SetCurrentPackageIndex(nID);
        }

    }



}  
