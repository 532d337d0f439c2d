using System;

namespace Beldevo.Year_2020_Rep.Model
{
    /// <summary>
    /// 学校信息
    /// </summary>
    [Serializable]
    public class ModelSchoolInfo
    {
    }
}
