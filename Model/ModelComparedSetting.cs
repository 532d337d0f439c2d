using System;

namespace Beldevo.Year_2020_Rep.Model
{
    /// <summary>
    /// 对比用数据选项
    /// </summary>
    [Serializable]
    public class ModelComparedSetting
    {
    }
}
