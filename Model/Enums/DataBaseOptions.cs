namespace Beldevo.Year_2020_Rep.Model.Enums
{
    /// <summary>
    /// 单机版数据库选项
    /// </summary>
    public enum DataBaseOptions
    {
    }
}
