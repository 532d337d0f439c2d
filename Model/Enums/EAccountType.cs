namespace Beldevo.Year_2020_Rep.Model.Enums
{
    /// <summary>
    /// 账户类型
    /// </summary>
    public enum EAccountType : sbyte
    {
        /// <summary>
        /// 部属学校账号
        /// </summary>
        部属学校账号 = 1
    }
}
