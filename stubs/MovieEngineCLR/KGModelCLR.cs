// Stand-in for MovieEngineCLR.KGModelCLR (an engine model with its animations). Keeps the model and
// animation it is given; a model has no face model, so face names come back empty.
using System;

namespace MovieEngineCLR
{
    public class KGModelCLR
    {
        public string ModelFile { get; private set; }
        public long ModelHandle { get; private set; }
        public string Animation { get; private set; }
        public bool Paused { get; private set; }

        public KGModelCLR() { }

        public void LoadModel(string strFile)
        {
            ModelFile = strFile;
            ModelHandle = KGEngineCLR.NewHandle();
        }

        public void ReleaseModel()
        {
            ModelFile = null;
            ModelHandle = 0;
        }

        public void AttachModel(long nHandle) { ModelHandle = nHandle; }

        public long GetFaceModelHandle() { return 0; }
        public void GetFaceModelName(ref string strName) { strName = string.Empty; }
        public void GetFaceAnimation(string strSuffix, ref string strPath) { strPath = string.Empty; }

        public void PlayAnimation(string strAni, int nPlayType, float fSpeed, int nOffsetTime)
        {
            Animation = strAni;
            Paused = false;
        }

        public void PlayFaceAnimationByMotionType(string strSuffix, int nPlayType, float fSpeed, int nOffsetTime)
        {
            Animation = strSuffix;
            Paused = false;
        }

        public void PauseAnimation() { Paused = true; }
    }

    public class KHelperFunctionCLR
    {
        public KHelperFunctionCLR() { }

        public float GetAniLength(string strAniFile) { return 0f; }
    }
}
