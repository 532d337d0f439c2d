/*
 * Contract for a single-selection picker over ModelRegionInfo entries. Callers start it with
 * LoadData, giving a starting code and a global flag, then listen to its events for confirm,
 * cancel, selection change, data load and double click. Each event passes the sender first.
 */
using System;
using System.Collections.ObjectModel;
using Beldevo.Year_2020_Rep.Model;

namespace Beldevo.Year_2020_Rep.Configuration.Interface
{
    public interface IDQDMSingle
    {
        /// <summary>
        /// 载入地区代码
        /// </summary>
        /// <param name="defaultDQDM">初始地区代码</param>
        /// <param name="isGlobal">全局唯一达码</param>
        void LoadData(string defaultDQDM, bool isGlobal);

        /// <summary>
        /// 确认选择的地区代码触发事件
        /// </summary>
        event Action<object, ModelRegionInfo> OnOKHandler;

        /// <summary>
        /// 取消地区代码的选择触发事件
        /// </summary>
        event Action<object> OnCancelHandler;

        /// <summary>
        /// 地区代码选择改变触发事件
        /// </summary>
        event Action<object, ModelRegionInfo> OnSelectedChangedHandler;
        event Action<object, string, int, int, ObservableCollection<ModelRegionInfo>> OnDataLoadedHandler;
        event Action<object, ModelRegionInfo> OnMouseDoubleClickHandler;

    }
}
