// Stand-in for MovieEngineCLR.KGEngineCLR (the 3D engine wrapper). No engine runs: it keeps what it
// is given and hands it back, returns neutral values, never throws and raises no events.
using System;

namespace MovieEngineCLR
{
    public class KGEngineCLR
    {
        static long s_nNextHandle = 0;

        /// <summary>Fresh handles and ids for every new engine object, counted from 1.</summary>
        public static long NewHandle()
        {
            return System.Threading.Interlocked.Increment(ref s_nNextHandle);
        }

        public string RootPath { get; private set; }
        public string EngineDir { get; private set; }
        public string WorkDir { get; private set; }
        public long Hwnd { get; private set; }
        public bool Inited { get; private set; }

        int m_nEnableDynamicWeather;
        float[] m_DynamicWeather = new float[7];
        int m_nEnableSplash;
        int m_nEnableResourceConvert;
        int m_nResourceHDMode;

        public void SetRootPath(string strPath) { RootPath = strPath; }

        public void Init3DEngine(string strEngineDir, string strWorkDir, long hwnd, ref int nIsFullScreen)
        {
            EngineDir = strEngineDir;
            WorkDir = strWorkDir;
            Hwnd = hwnd;
            Inited = true;
        }

        public void UnInit3DEngine() { Inited = false; }
        public void FrameMove() { }
        public void Render() { }
        public void ReloadTexture() { }

        public long NewScene(int nType) { return NewHandle(); }

        public KGSceneCLR NewEmptyScene()
        {
            KGSceneCLR scene = new KGSceneCLR();
            scene.AttachScene(NewHandle());
            return scene;
        }

        public void EnableDynamicWeather(int nEnable) { m_nEnableDynamicWeather = nEnable; }
        public void IsEnableDynamicWeather(ref int nEnable) { nEnable = m_nEnableDynamicWeather; }

        public void SetDynamicWeatherParameters(float fDensity, float fSpeed, float fLength, float fWidth,
            float fAlpha, float fWind, float fBrightNess, int nEnableSplash)
        {
            m_DynamicWeather = new float[] { fDensity, fSpeed, fLength, fWidth, fAlpha, fWind, fBrightNess };
            m_nEnableSplash = nEnableSplash;
        }

        public void GetDynamicWeatherParameters(ref float fDensity, ref float fSpeed, ref float fLength, ref float fWidth,
            ref float fAlpha, ref float fWind, ref float fBrightNess, ref int nEnableSplash)
        {
            fDensity = m_DynamicWeather[0];
            fSpeed = m_DynamicWeather[1];
            fLength = m_DynamicWeather[2];
            fWidth = m_DynamicWeather[3];
            fAlpha = m_DynamicWeather[4];
            fWind = m_DynamicWeather[5];
            fBrightNess = m_DynamicWeather[6];
            nEnableSplash = m_nEnableSplash;
        }

        public void EnableResourceConvert(int nEnable) { m_nEnableResourceConvert = nEnable; }
        public void SetResrouceHDMode(int nMode) { m_nResourceHDMode = nMode; }
    }
}
