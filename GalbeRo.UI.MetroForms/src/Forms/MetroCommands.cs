/*
 * Gathers DotNetBar Command objects into a two-level holder. MetroCommands owns one group object
 * per document window, and each group derives from DocumentCommands, which supplies New and
 * Cancel; the settings group adds four more commands. The MetroCommands constructor creates the
 * group objects but no Command inside them, so every Command stays null until other code assigns
 * it, and callers must wire commands before handlers read them.
 */
using DevComponents.DotNetBar;

namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// Plain holder with no logic: each property reads or replaces its backing field directly, so
    /// replacing a group with a new object drops any Commands assigned on the old one.
    /// </summary>
    public class MetroCommands
    {
        /// <summary>
        /// The constructor does not create this one, unlike the group fields below, so it is null
        /// until set through ToggleStartControl.
        /// </summary>
        private Command _slideStartControl;
        /// <summary>
        /// 摊开闭合
        /// </summary>
        public Command ToggleStartControl
        {
            get { return _slideStartControl; }
            set { _slideStartControl = value; }
        }
        /// <summary>
        /// 设置
        /// </summary>
        private DocumentSettingCommands _settingCommands;
        /// <summary>
        /// 设置window command
        /// </summary>
        public DocumentSettingCommands SettingCommands
        {
            get { return _settingCommands; }
            set { _settingCommands = value; }
        }
        /// <summary>
        /// 关于
        /// </summary>
        private DocumentAboutCommands _aboutCommands;
        /// <summary>
        /// 关于window command
        /// </summary>
        public DocumentAboutCommands AboutCommands
        {
            get { return _aboutCommands; }
            set { _aboutCommands = value; }
        }
        /// <summary>
        /// 投影转换
        /// </summary>
        private DocumentProjCommands _projCommands;
        /// <summary>
        /// 投影转换window command
        /// </summary>
        public DocumentProjCommands ProjCommands
        {
            get { return _projCommands; }
            set { _projCommands = value; }
        }
        /// <summary>
        /// 控制点
        /// <remarks>纠正可能变形的图像</remarks>
        /// </summary>
        private DocumentRectifyCommands _rectifyCommands;
        /// <summary>
        /// 控制点window command
        /// </summary>
        public DocumentRectifyCommands RectifyCommands
        {
            get { return _rectifyCommands; }
            set { _rectifyCommands = value; }
        }
        /// <summary>
        /// 格式转换
        /// </summary>
        private DocumentProjCommands _formatCommands;
        /// <summary>
        /// 格式转换window command
        /// </summary>
        public DocumentProjCommands FormatCommands
        {
            get { return _formatCommands; }
            set { _formatCommands = value; }
        }
        /// <summary>
        /// 图层管理
        /// </summary>
        private DocumentOverviewCommands _overviewCommands;
        /// <summary>
        /// 图层管理window command
        /// </summary>
        public DocumentOverviewCommands OverviewCommands
        {
            get { return _overviewCommands; }
            set { _overviewCommands = value; }
        }
        /// <summary>
        /// 服务发布
        /// </summary>
        private DocumentOverviewCommands _servicePublishCommands;
        /// <summary>
        /// 服务发布window command
        /// </summary>
        public DocumentOverviewCommands ServicePublishCommands
        {
            get { return _servicePublishCommands; }
            set { _servicePublishCommands = value; }
        }
        /// <summary>
        /// Creates a fresh group object for each group field, so code can assign into, say,
        /// SettingCommands.New without first checking the group for null; a group stays non-null
        /// only while no setter replaces it with null.
        /// </summary>
        public MetroCommands()
        {
            _settingCommands = new DocumentSettingCommands();
            _aboutCommands = new DocumentAboutCommands();
            _projCommands = new DocumentProjCommands();
            _rectifyCommands = new DocumentRectifyCommands();
            // A separate instance from _projCommands even though the type is the same, so Commands
            // assigned to the format group are not visible through ProjCommands.
            _formatCommands = new DocumentProjCommands();
            _overviewCommands = new DocumentOverviewCommands();
            // Likewise separate from _overviewCommands, so the layer and publishing groups hold
            // their Commands independently.
            _servicePublishCommands = new DocumentOverviewCommands();
        }
    }

    /// <summary>
    /// Base of every group type here; New and Cancel start null and are inherited unchanged by each
    /// subclass.
    /// </summary>
    public class DocumentCommands
    {
        private Command _New;
        private Command _Cancel;

        public Command New
        {
            get { return _New; }
            set { _New = value; }
        }
        /// <summary>
        /// 取消
        /// </summary>
        public Command Cancel
        {
            get { return _Cancel; }
            set { _Cancel = value; }
        }
    }

    /// <summary>
    /// Adds four more Command slots to New and Cancel; like the base ones, they are null until
    /// assigned.
    /// </summary>
    public class DocumentSettingCommands : DocumentCommands
    {
        private Command _CacheSwich;
        private Command _GridSwich;
        private Command _ClearCache;
        private Command _HistorySwitch;

        public Command CacheSwitch
        {
            get { return _CacheSwich; }
            set { _CacheSwich = value; }
        }

        public Command GridSwitch
        {
            get { return _GridSwich; }
            set { _GridSwich = value; }
        }

        public Command ClearCache
        {
            get { return _ClearCache; }
            set { _ClearCache = value; }
        }
        /// <summary>
        /// 历史记录开关
        /// </summary>
        public Command HistorySwitch
        {
            get { return _HistorySwitch; }
            set { _HistorySwitch = value; }
        }
    }

    /// <summary>
    /// Adds nothing, so an instance of this or of the empty group types below exposes just New and
    /// Cancel.
    /// </summary>
    public class DocumentAboutCommands : DocumentCommands
    {
    }

    public class DocumentProjCommands : DocumentCommands
    {

    }

    public class DocumentFormatCommands : DocumentCommands
    {

    }
    public class DocumentOverviewCommands : DocumentCommands
    {

    }
    public class DocumentRectifyCommands : DocumentCommands
    {

    }
}
