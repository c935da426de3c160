/*
 * Holds the animation timer interval, 40 milliseconds, as a writable static setting.
 */
namespace AnimationTimeShaftControlLib.Utils
{
    internal static class ApplicationSetting
    {
        /// <summary>
        /// 动画计时器间隔(毫秒)
        /// </summary>
        public static int AnimaitonTimerInterval = 40;
    }
}
