/*
 * Serializable region record with only a level number, which region look-up handlers build; the
 * example derives the level from the length of the region code.
 */
using System;

namespace Beldevo.Year_2020_Rep.Model
{
    /// <summary>
    /// 地区信息
    /// </summary>
    [Serializable]
    public class ModelRegionInfo
    {
        #region |私有成员|
        private short _levelNum;
        #endregion

        /// <summary>
        /// 地区级别（MenuHelper 对 3 级及以上地区隐藏审核信息管理）
        /// </summary>
        public short levelNum
        {
            get { return _levelNum; }
            set { _levelNum = value; }
        }
    }
}
