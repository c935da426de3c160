// Stand-in for the EngineInterop wrapper of the 3D engine (map editor host CyneDor, texture browser ResourceControls).
// No engine runs: it keeps what it is given and hands it back, returns neutral values, never throws and
// raises no events.
using System;
using System.IO;

namespace EngineInterop
{
    public class KGEngineCLR
    {
        public string RootPath { get; private set; }
        public string EngineDir { get; private set; }
        public string WorkDir { get; private set; }
        public long Hwnd { get; private set; }
        public bool Inited { get; private set; }

        public void SetRootPath(string strPath) { RootPath = strPath; }

        public void Init3DEngine(string strEngineDir, string strWorkDir, long hwnd)
        {
            EngineDir = strEngineDir;
            WorkDir = strWorkDir;
            Hwnd = hwnd;
            Inited = true;
        }

        public void UnInit3DEngine() { Inited = false; }
        public void FrameMove() { }
        public void Render() { }
    }

    public class KGBaseCLR
    {
        public string Path { get; private set; }
        public string LogName { get; private set; }
        public string LogDir { get; private set; }
        public string MemoryName { get; private set; }
        public bool UsePak { get; private set; }
        public bool DumperInited { get; private set; }

        public void InitPath(string strPath) { Path = strPath; }

        public void InitLog(string strName, int nSize, int nOptions, string strDir)
        {
            LogName = strName;
            LogDir = strDir;
        }

        public void InitMemory(string strName) { MemoryName = strName; }
        public void InitPak(bool bUsePak) { UsePak = bUsePak; }
        public void InitDumper() { DumperInited = true; }
        public void UnInitDumper() { DumperInited = false; }
        public void UnInitMemory() { MemoryName = null; }

        /// <summary>No resource pack: files are read from the folders.</summary>
        public bool IsPakV3Used() { return false; }

        /// <summary>Without a pack the file already is local: it is copied when the names differ.</summary>
        public void LoadPakFileToLocal(string strPakPath, string strLocalPath)
        {
            try
            {
                if (!string.Equals(System.IO.Path.GetFullPath(strPakPath), System.IO.Path.GetFullPath(strLocalPath), StringComparison.OrdinalIgnoreCase))
                    File.Copy(strPakPath, strLocalPath, true);
            }
            catch
            {
            }
        }
    }

    public class KGSceneCLR
    {
        KGHistoryManagerCLR m_History = new KGHistoryManagerCLR();

        public string MapFile { get; private set; }
        public string ObjectInHand { get; private set; }
        public int ObjectInHandType { get; private set; }
        public int EditState { get; private set; }
        public int TerrainBlocks { get; private set; }

        public KGSceneCLR() { }

        public void Init() { }
        public void Uninit() { }
        public void LoadMap(string strFile) { MapFile = strFile; }

        public void LoadObjectInHand(string strFile, int nObjType)
        {
            ObjectInHand = strFile;
            ObjectInHandType = nObjType;
        }

        public void SetEditState(int nState) { EditState = nState; }

        public void NewTerrain(int nBlock, int nType)
        {
            MapFile = null;
            TerrainBlocks = nBlock;
        }

        public KGHistoryManagerCLR GetHistoryManager() { return m_History; }
    }

    public class KGHistoryManagerCLR
    {
        public void Undo(int nPos) { }
        public void Redo(int nPos) { }
    }
}
