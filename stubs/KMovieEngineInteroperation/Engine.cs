// Stand-in for the KMovieEngineInteroperation engine wrappers: engine, movie scene, model, base
// library, sound, terrain editor and movie actor. No engine runs: they keep what they are given and
// hand it back, return neutral values, never throw and raise no events; the movie scene hands the
// view's input on to the movie editor, which raises the events.
using System;
using System.Collections.Generic;
using System.IO;

namespace KMovieEngineInteroperation
{
    /// <summary>
    /// The same engine as MovieEditor.ResourceExplorer's: MovieEditor2005 hands it to the resource browsers,
    /// which make their scenes through the base type. The scene made through this type (SceneForm's) is the movie scene.
    /// </summary>
    public class KGEngineCLR : MovieEngineCLR.KGEngineCLR
    {
        public new MovieEngineCLR.KGSceneCLR NewEmptyScene()
        {
            KGMovieSceneCLR scene = new KGMovieSceneCLR();
            scene.AttachScene(NewHandle());
            return scene;
        }
    }

    /// <summary>The movie scene: its input also goes to the movie editor (placing, deleting).</summary>
    class KGMovieSceneCLR : MovieEngineCLR.KGSceneCLR
    {
        public override void ExecAction(int nAction, int nParam1, int nParam2, int nParam3)
        {
            base.ExecAction(nAction, nParam1, nParam2, nParam3);
            KGMovieEditorCLR.s_SceneAction(nAction, nParam1);
        }
    }

    public class KGModelCLR : MovieEngineCLR.KGModelCLR
    {
    }

    public class KGBaseCLR
    {
        public string Path { get; private set; }
        public string LogName { get; private set; }
        public string LogDir { get; private set; }
        public string MemoryName { get; private set; }
        public bool UsePak { get; private set; }
        public bool DumperInited { get; private set; }
        public List<string> Log = new List<string>();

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
        public void WriteLog(string strLine) { Log.Add(strLine); }
    }

    public class IXMERENSoundCLR
    {
        public bool Inited { get; private set; }

        public void Init(string strStartupPath, long hwnd) { Inited = true; }

        /// <summary>Also called when Init was skipped.</summary>
        public void UnInit() { Inited = false; }
        public void FrameMove() { }
    }

    public class KGTerrainEditorCLR
    {
        public int TerrainState { get; private set; }
        byte[] m_HeightMap = new byte[0];

        public void Init() { }
        public void UnInit() { }
        public void SetTerrainState(int nState) { TerrainState = nState; }

        /// <summary>Writes back the height map last imported (empty at first).</summary>
        public void ExportHeightMap(string strFile)
        {
            try { File.WriteAllBytes(strFile, m_HeightMap); } catch { }
        }

        public void ImportHeightMap(string strFile)
        {
            try { m_HeightMap = File.ReadAllBytes(strFile); } catch { }
        }
    }

    public class KGMovieActorCLR
    {
        public bool Inited { get; private set; }

        public KGMovieActorCLR() { }
        public void Init() { Inited = true; }
        public void UnInit() { Inited = false; }
    }
}
