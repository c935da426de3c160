// Stand-in for MovieEngineCLR.KGSceneCLR (an engine scene with its output windows). Hands out fresh
// ids and handles, keeps the floor settings, renders and loads nothing. ExecAction is virtual so that
// the movie scene of KMovieEngineInteroperation can hand the view's input on to the movie editor.
using System;
using System.Collections.Generic;

namespace MovieEngineCLR
{
    public class KGSceneCLR
    {
        public long SceneHandle { get; private set; }
        public long CurOutputWindow { get; private set; }
        public string FloorTexture { get; private set; }
        public float FloorSlipSpeed { get; private set; }
        public int LastAction { get; private set; }
        List<long> m_ModelHandles = new List<long>();

        public KGSceneCLR() { }

        public void AttachScene(long nSceneHandle) { SceneHandle = nSceneHandle; }

        public int AddOutputWindow(string strName, long hwnd, int nType)
        {
            return (int)KGEngineCLR.NewHandle();
        }

        public void SetCurOutputWindow(long nWindowId) { CurOutputWindow = nWindowId; }
        public void OnResizeWindow() { }
        public void ReleaseScene() { m_ModelHandles.Clear(); }

        public virtual void ExecAction(int nAction, int nParam1, int nParam2, int nParam3) { LastAction = nAction; }

        public long LoadModel(string strFile, int nColorIndex)
        {
            long nHandle = KGEngineCLR.NewHandle();
            m_ModelHandles.Add(nHandle);
            return nHandle;
        }

        public long LoadModelAsync(string strFile, int nColorIndex) { return LoadModel(strFile, nColorIndex); }

        /// <summary>Loading finishes at once: non-zero means done.</summary>
        public int CheckAsyncLoadModel(long nHandle) { return 1; }
        public bool HasLoadingTask(long nHandle) { return false; }
        public void CloseModelHandle(long nHandle) { m_ModelHandles.Remove(nHandle); }

        public long LoadSceneNodeModel(string strFile) { return LoadModel(strFile, 0); }
        public void CloseSceneNodeModel(long nHandle) { m_ModelHandles.Remove(nHandle); }
        public void LoadModelByRepresentID(int nRepresentID) { LoadModel(null, 0); }

        public void SetFloorTexture(string strFile) { FloorTexture = strFile; }
        public void SetFloorSlipSpeed(float fSpeed) { FloorSlipSpeed = fSpeed; }

        public void ExportSceneToFbx(int nExportAll, int nCutObject, int nSkeletalAni, int nMaterial, int nLight,
            int nUVClip, int nSkyBox, int nCollision, uint uTexWidth, uint uTexHeight, int nTexChannel, int nTexType,
            string strDir, string strName)
        {
        }
    }
}
