/*
 * Holds one process-wide static flag for network reporting; the host program sets it, and any code
 * can read it with no change notification.
 */
namespace Beldevo.Year_2020_Rep.Model
{
    /// <summary>
    /// 公共配置，由主程序设置
    /// </summary>
    public static class CommentConfig
    {
        #region |私有成员|
        private static bool _NetworkReport;
        #endregion

        /// <summary>
        /// 是否网络上报（为 true 时显示传输记录菜单）
        /// </summary>
        public static bool NetworkReport
        {
            get { return _NetworkReport; }
            set { _NetworkReport = value; }
        }
    }
}
