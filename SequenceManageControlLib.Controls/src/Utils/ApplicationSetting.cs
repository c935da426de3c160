/*
 * Holds one static, writable timing value shared across the whole program.
 */
namespace SequenceManageControlLib.Utils
{
    public static class ApplicationSetting
    {
        /// <summary>
        /// 两次点击算作双击的最长间隔(毫秒)
        /// </summary>
        public static int MouseDoubleClickInterval = 500;
    }
}
