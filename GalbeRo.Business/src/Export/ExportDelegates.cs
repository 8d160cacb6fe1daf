namespace GalbeRo.Business.Export
{
    /// <summary>
    /// 导出日志
    /// </summary>
    /// <param name="logMessage">日志内容</param>
    /// <param name="isPrompt">是否提示用户</param>
    /// <param name="promptType">提示类型：0 信息，1 警告，2 错误</param>
    /// <param name="isProgressInfo">是否为进度信息</param>
    public delegate void ExportLogDelegate(string logMessage, bool isPrompt = false, int promptType = 0, bool isProgressInfo = false);

    /// <summary>
    /// 导出进度
    /// </summary>
    /// <param name="completedCount">已导出的瓦片数</param>
    /// <param name="total">要导出的瓦片总数</param>
    public delegate void ExportProgressDelegate(long completedCount, long total);

    /// <summary>
    /// 导出结束
    /// </summary>
    /// <param name="failed">是否失败</param>
    /// <param name="completedCount">已导出的瓦片数</param>
    public delegate void ExportEndDelegate(bool failed, long completedCount);
}
