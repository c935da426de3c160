// Stand-in for KMovieEngineInteroperation.KGEnvironmentCLR, the environment-effect tree of the engine.
// It keeps a tree of effects (type, handle, children, data bytes, enabled flag, arc-ball vector) and
// answers the handle/count/data queries from it; it starts with a sky system holding a sky box and a
// cloud so the environment panels list something. Never throws, raises no events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace KMovieEngineInteroperation
{
    public class KGEnvironmentCLR
    {
        /// <summary>Effect types of the starting tree, numbered as the editor's EnumENVEFF_TYPE
        /// (FOG, LIGHT, LENSFLARE_SUN, LENSFLARE_MOON, SKYSYSTEM_SYSTEM, SKYSYSTEM_SKYBOX,
        /// SKYSYSTEM_CLOUD, SKYSYSTEM_FARMOUNTAIN).</summary>
        public const int ENVEFF_SKYSYSTEM_SYSTEM = 4;
        public const int ENVEFF_SKYSYSTEM_SKYBOX = 5;
        public const int ENVEFF_SKYSYSTEM_CLOUD = 6;

        class KEnvEffectNode
        {
            public int nType;
            public long lHandle;
            public bool bEnable = true;
            public bool bArcball;
            public byte[] Data = new byte[0];
            public byte[] ArcBallVector = new byte[12];
            public List<KEnvEffectNode> Children = new List<KEnvEffectNode>();
        }

        KEnvEffectNode m_Root = new KEnvEffectNode();
        Dictionary<long, KEnvEffectNode> m_Nodes = new Dictionary<long, KEnvEffectNode>();

        public KGEnvironmentCLR()
        {
            KEnvEffectNode system = AddNode(m_Root, ENVEFF_SKYSYSTEM_SYSTEM);
            AddNode(system, ENVEFF_SKYSYSTEM_SKYBOX);
            AddNode(system, ENVEFF_SKYSYSTEM_CLOUD);
        }

        KEnvEffectNode AddNode(KEnvEffectNode parent, int nType)
        {
            KEnvEffectNode node = new KEnvEffectNode();
            node.nType = nType;
            node.lHandle = MovieEngineCLR.KGEngineCLR.NewHandle();
            // A sky box starts with its five band percents at 1, the least the sky-box panel's
            // scroll bars accept (zeros would be out of their range).
            if (nType == ENVEFF_SKYSYSTEM_SKYBOX)
            {
                node.Data = new byte[28];
                for (int i = 0; i < 5; i++)
                    BitConverter.GetBytes(1.0f).CopyTo(node.Data, i * 4);
            }
            parent.Children.Add(node);
            m_Nodes[node.lHandle] = node;
            return node;
        }

        /// <summary>Handle 0 (or an unknown one) is the root of the tree.</summary>
        KEnvEffectNode Find(long lHandle)
        {
            KEnvEffectNode node;
            return m_Nodes.TryGetValue(lHandle, out node) ? node : m_Root;
        }

        delegate void EnvCommand(ref KEnvCommandArg arg);

        static void Run(IntPtr pArg, EnvCommand command)
        {
            try
            {
                KEnvCommandArg arg = (KEnvCommandArg)Marshal.PtrToStructure(pArg, typeof(KEnvCommandArg));
                command(ref arg);
                Marshal.StructureToPtr(arg, pArg, false);
            }
            catch
            {
            }
        }

        static void WriteBuffer(IntPtr pBuffer, int nLength, byte[] value)
        {
            if (pBuffer == IntPtr.Zero || nLength <= 0)
                return;
            byte[] data = new byte[nLength];
            if (value != null)
                Array.Copy(value, data, Math.Min(value.Length, nLength));
            Marshal.Copy(data, 0, pBuffer, nLength);
        }

        static byte[] ReadBuffer(IntPtr pBuffer, int nLength)
        {
            if (pBuffer == IntPtr.Zero || nLength <= 0)
                return new byte[0];
            byte[] data = new byte[nLength];
            Marshal.Copy(pBuffer, data, 0, nLength);
            return data;
        }

        public void Init() { }
        public void UnInit() { }
        public void SyncLightDir(long lHandle) { }

        /// <summary>Writes the effect tree, one effect per line: depth, type, handle, data size.</summary>
        public void SaveToFile(string strFile)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(strFile))
                {
                    WriteNode(writer, m_Root, 0);
                }
            }
            catch
            {
            }
        }

        void WriteNode(StreamWriter writer, KEnvEffectNode node, int nDepth)
        {
            foreach (KEnvEffectNode child in node.Children)
            {
                writer.WriteLine("{0}\t{1}\t{2}\t{3}", nDepth, child.nType, child.lHandle, child.Data.Length);
                WriteNode(writer, child, nDepth + 1);
            }
        }

        /// <summary>nInstanceType = new type, lHandle = parent.</summary>
        public void NewEnvEffect(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg) { arg.lHandle2 = AddNode(Find(arg.lHandle), arg.nInstanceType).lHandle; });
        }

        /// <summary>lHandle = effect, lHandle2 = parent.</summary>
        public void DelEnvEffect(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg)
            {
                KEnvEffectNode node;
                if (m_Nodes.TryGetValue(arg.lHandle, out node))
                {
                    Find(arg.lHandle2).Children.Remove(node);
                    m_Nodes.Remove(arg.lHandle);
                }
            });
        }

        /// <summary>lHandle, lHandle2 = two effects of one parent; they change places.</summary>
        public void SwapEnvEffect(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg)
            {
                KEnvEffectNode node = Find(arg.lHandle), node2 = Find(arg.lHandle2);
                foreach (KEnvEffectNode parent in new List<KEnvEffectNode>(m_Nodes.Values) { m_Root })
                {
                    int i = parent.Children.IndexOf(node), j = parent.Children.IndexOf(node2);
                    if (i >= 0 && j >= 0)
                    {
                        parent.Children[i] = node2;
                        parent.Children[j] = node;
                    }
                }
            });
        }

        public void EnableEnvEffect(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg) { Find(arg.lHandle).bEnable = arg.nTag != 0; });
        }

        public void GetTopEnvEffectCount(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg) { arg.nTag = m_Root.Children.Count; });
        }

        /// <summary>Per top effect: an int type, then an Int64 handle, in sequence.</summary>
        public void GetTopEnvEffectHandle(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg)
            {
                MemoryStream stream = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(stream);
                foreach (KEnvEffectNode node in m_Root.Children)
                {
                    writer.Write(node.nType);
                    writer.Write(node.lHandle);
                }
                WriteBuffer(arg.pbyBuffer, arg.nBufferLength, stream.ToArray());
            });
        }

        public void GetSubEnvEffectCount(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg) { arg.nTag = Find(arg.lHandle).Children.Count; });
        }

        /// <summary>All int types first, then all Int64 handles.</summary>
        public void GetSubEnvEffectHandle(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg)
            {
                List<KEnvEffectNode> children = Find(arg.lHandle).Children;
                MemoryStream stream = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(stream);
                foreach (KEnvEffectNode node in children)
                    writer.Write(node.nType);
                foreach (KEnvEffectNode node in children)
                    writer.Write(node.lHandle);
                WriteBuffer(arg.pbyBuffer, arg.nBufferLength, stream.ToArray());
            });
        }

        public void GetEnvEffectDataSize(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg) { arg.nTag = Find(arg.lHandle).Data.Length; });
        }

        public void GetEnvEffectData(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg) { WriteBuffer(arg.pbyBuffer, arg.nBufferLength, Find(arg.lHandle).Data); });
        }

        public void SetEnvEffectData(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg) { Find(arg.lHandle).Data = ReadBuffer(arg.pbyBuffer, arg.nBufferLength); });
        }

        /// <summary>nInstanceType = effect type, nTag = on/off.</summary>
        public void ActiveArcball(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg) { Find(arg.lHandle).bArcball = arg.nTag != 0; });
        }

        public void GetArcBallVector(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg) { WriteBuffer(arg.pbyBuffer, arg.nBufferLength, Find(arg.lHandle).ArcBallVector); });
        }

        public void SetArcBallVector(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg) { Find(arg.lHandle).ArcBallVector = ReadBuffer(arg.pbyBuffer, Math.Min(12, arg.nBufferLength)); });
        }

        /// <summary>The new control-render index comes back in nPropertyID.</summary>
        public void CreateCtrRenderImplement(IntPtr pArg)
        {
            Run(pArg, delegate (ref KEnvCommandArg arg) { arg.nPropertyID = (uint)MovieEngineCLR.KGEngineCLR.NewHandle(); });
        }

        public void DestoryCtrRenderImplement(IntPtr pArg) { }

        public void UpdateCtrlParam(IntPtr pArg) { }
    }
}
