using U8.HR.PR.MultiLan;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    /// <summary>
    /// 窗口操作状态
    /// </summary>
    public enum WinState
    {
        /// <summary>
        /// 增加
        /// </summary>
        Add,
        /// <summary>
        /// 编辑
        /// </summary>
        Edit,
        /// <summary>
        /// 浏览
        /// </summary>
        Browse
    }
    /// <summary>
    /// 东软考勤机（EastRiver）模块所包含的功能
    /// </summary>
    public enum TMFunction
    {
        /// <summary>
        /// Values are implicit, counting from 0 in this order, so inserting or reordering members
        /// changes any persisted or cast numbers.
        /// </summary>
        EastRiverParaSet,
        EastRiverCardConfig,
        EastRiverDeviceManage,
        EastRiverDeviceOpearate,
        EastRiverPersonCardDeal,
        EastRiverReadCardInfo
    }
}
