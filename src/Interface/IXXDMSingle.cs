using System;
using Beldevo.Year_2020_Rep.Model;

namespace Beldevo.Year_2020_Rep.Configuration.Interface
{
    /// <summary>
    /// Contract for a school code picker; its LoadData parameter is named defaultDQDM but holds the
    /// starting school code.
    /// </summary>
    public interface IXXDMSingle
    {

        /// <summary>
        /// 载入学校代码
        /// </summary>
        /// <param name="defaultDQDM">初始学校代码</param>
        /// <param name="isGlobal">全局唯一学校代码</param>
        void LoadData(string defaultDQDM, bool isGlobal);

        /// <summary>
        /// 确认选择的学校代码触发事件
        /// </summary>
        event Action<object, ModelSchoolInfo> OnOKHandler;

        /// <summary>
        /// 取消选择学校代码触发事件
        /// </summary>
        event Action<object> OnCancelHandler;

        /// <summary>
        /// 学校代码选择发生改变触发事件
        /// </summary>
        event Action<object, ModelSchoolInfo> OnSelectedChangedHandler;

        /// <summary>
        /// Raised on a double-click with the school under the pointer, separate from the OK event.
        /// </summary>
        event Action<object, ModelSchoolInfo> OnMouseDoubleClickHandler;
    }
}
