/*
 * Serializable account record with a type code and a region code; the caller fills both, and the
 * region and school look-up handlers receive the whole record.
 */
using System;

namespace Beldevo.Year_2020_Rep.Model.Account
{
    /// <summary>
    /// 账户信息
    /// </summary>
    [Serializable]
    public class ModelAccountInfo
    {
        #region |私有成员|
        /// <summary>
        /// A raw sbyte, not the enum, so it also holds codes EAccountType does not name, such as
        /// the 0 the example uses for non-school accounts.
        /// </summary>
        private sbyte _Type;
        private string _DQDM;
        #endregion

        /// <summary>
        /// 账户类型（见 EAccountType）
        /// </summary>
        public sbyte Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// 地区代码
        /// </summary>
        public string DQDM
        {
            get { return _DQDM; }
            set { _DQDM = value; }
        }
    }
}
