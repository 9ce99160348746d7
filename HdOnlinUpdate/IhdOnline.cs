using System.ServiceModel;

namespace IhdOnlineServices
{
    #region IhdOnline
    /// <summary>
    /// 在线升级服务契约
    /// </summary>
    [ServiceContract]
    public interface IhdOnline
    {
        /// <summary>
        /// 检查更新
        /// </summary>
        /// <param name="TypeId">软件类型</param>
        /// <param name="AppUid">安装标识</param>
        /// <param name="EditionDownUrl">新版本下载地址</param>
        /// <param name="EditionUpType">升级包类型,zip为压缩包</param>
        /// <param name="AppCurVersion">新版本号</param>
        /// <param name="ads">广告内容</param>
        /// <param name="EditionInfo">提示信息</param>
        /// <param name="EditionExtra">版本附加说明</param>
        /// <returns>true有新版本</returns>
        [OperationContract]
        bool CheckUpdate(int TypeId, string AppUid, out string EditionDownUrl, out string EditionUpType, out string AppCurVersion, out string ads, out string EditionInfo, out string EditionExtra);
    }
    #endregion
}
