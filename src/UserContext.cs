/*
 * Holds application-wide session state in one lazily created instance reached through Instance.
 * That state covers settings from setting.ini, the logged-in account with its region and school
 * records, the working year, comparison settings, folder paths and paper types. Region and school
 * records come from subscribers to OnAccountGetRegionInfoHandler and OnAccountGetSchoolInfoHandler
 * when SetCurrentYear runs, so Account must be assigned and the region handler attached before
 * that call. Login, SwitchAccount, ShowModule and RefreshAccountInformation just raise events for
 * other layers to act on. Only CurrentYear and ComparSetting changes raise PropertyChanged.
 */
using Beldevo.Year_2020_Rep.Model;
using Beldevo.Year_2020_Rep.Model.Account;
using Beldevo.Year_2020_Rep.Model.Enums;
using Beldevo.Year_2020_Rep.Unity;
using System;
using System.ComponentModel;

namespace Beldevo.Year_2020_Rep.Configuration
{
   /// <summary>
    /// 用户资料
    /// </summary>
    public class UserContext : INotifyPropertyChanged
    {
        /// <summary>
        /// 构造
        /// </summary>
        private UserContext()
        {
            // The settings file is loaded once, when Instance first creates the object, from the
            // application's base directory.
            AppSetting = new ConfigReader();
            AppSetting.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setting.ini"));
        }

        /// <summary>
        /// 获取地区信息委托方法
        /// </summary>
        public event Func<ModelAccountInfo, ModelRegionInfo> OnAccountGetRegionInfoHandler;

        /// <summary>
        /// 获取学校信息委托方法
        /// </summary>
        public event Func<ModelAccountInfo, ModelSchoolInfo> OnAccountGetSchoolInfoHandler;

        /// <summary>
        /// 账户切换是触发
        /// </summary>
        public event Action<Model.Account.ModelAccountInfo> OnAccountInfoSwitchHandler;

        /// <summary>
        /// 当登录后触发
        /// </summary>
        public event Action OnLogin;

        public ConfigReader AppSetting
        {
            get;
            set;
        }
        /// <summary>
        /// Holds the single instance, created on first access to Instance; nothing else in this
        /// class reassigns it.
        /// </summary>
        private static UserContext _instanse = null;


        private Model.Enums.DataBaseOptions _DataBaseOption;

        /// <summary>
        /// 单机版数据库选项
        /// </summary>
        public Model.Enums.DataBaseOptions DataBaseOption
        {
            get { return _DataBaseOption; }
            private set { _DataBaseOption = value; }
        }

        /// <summary>
        /// 设置单机版数据库选项
        /// </summary>
        /// <param name="databaseOption">数据库选项</param>
        public void SetDataBaseOption(Model.Enums.DataBaseOptions databaseOption)
        {
            DataBaseOption = databaseOption;
        }

        /// <summary>
        /// 对比选项设置
        /// </summary>
        private ModelComparedSetting _ComparSetting;

        /// <summary>
        /// 对比用数据选项
        /// </summary>
        public ModelComparedSetting ComparSetting
        {
            get { return _ComparSetting; }
            // Setting the comparison options also raises PropertyChanged and asks subscribers to
            // refresh the account header with a null argument.
            set { _ComparSetting = value; Notify("ComparSetting"); RefreshAccountInformation(null);}
        }

        /// <summary>
        /// 获取当前年份（2014,2015.....）路径信息
        /// </summary>
        public string CurrentYearConfigPath
        {
            get
            {
                // Because this is recomputed on each read, the folder follows CurrentYear as soon
                // as SetCurrentYear changes it.
                return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileData", CurrentYear.ToString());
            }
        }

        private int _CurrentYear = 2020;
        /// <summary>
        /// 设置年份至报表操作相关信息
        /// </summary>
        public int CurrentYear
        {
            get { return _CurrentYear; }
            private set { _CurrentYear = value; Notify("CurrentYear"); }
        }
        public void SetCurrentYear(int year)
        {
            // The year is stored and announced before the Account check, so it stays changed even
            // when the exception below is thrown.
            this.CurrentYear = year;

            if (this.Account == null)
            {
                throw new InvalidOperationException("设置年份前请先设置Account，只有当Account确定后才能确定年份");
            }
            // Both records are cleared first, so a throwing handler leaves them null instead of
            // holding data from the previous year or account.
            AccountRegionInfo = null;
            AccountSchoolInfo = null;
            // The region handler is invoked without a null check, so at least one subscriber must
            // exist. With several subscribers, the value returned by the last one is kept.
            AccountRegionInfo = OnAccountGetRegionInfoHandler(Account);

            // School data is fetched only for 部属学校账号 accounts; for every other type,
            // AccountSchoolInfo stays null after this call.
            if (Account.Type == (sbyte)Model.Enums.EAccountType.部属学校账号)
            {
                AccountSchoolInfo = OnAccountGetSchoolInfoHandler(Account);
            }

        }

        private string _Company = "示例软件有限公司";
        /// <summary>
        /// 公司名称
        /// </summary>
        public string Company
        {
            get
            {
                return _Company;
            }
        }

        private string _ProductName = "全国教育经费统计年报系统";
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProtectName
        {
            get
            {
                return _ProductName;
            }
        }


        private string _Version = "6.0.9.5";
        /// <summary>
        /// 文件版本信息
        /// </summary>
        public string Version
        {
            get
            {
                return _Version;
            }
        }


        private string _DBVersion = "0.0";//数据库版本信息
        /// <summary>
        /// 数据库版本信息
        /// </summary>
        public string DBVersion
        {
            get
            {
                return _DBVersion;
            }
        }


        /// <summary>
        /// 当前登录账户
        /// </summary>
        private ModelAccountInfo _Account;
        /// <summary>
        /// 当前登录账户
        /// </summary>
        public ModelAccountInfo Account
        {
            get { return _Account; }
            set { _Account = value; }
        }

        /// <summary>
        /// 当前登录用户所对应的地区信息
        /// </summary>
        private ModelRegionInfo _AccountRegionInfo;
        /// <summary>
        /// 当前登录用户所对应的地区信息
        /// </summary>
        public ModelRegionInfo AccountRegionInfo
        {
            get
            {
                return _AccountRegionInfo;
            }
            private set
            {
                _AccountRegionInfo = value;
            }
        }
        /// <summary>
        /// 当前登录用户所对应的学校信息
        /// </summary>
        private ModelSchoolInfo _AccountSchoolInfo;
        /// <summary>
        /// 当前登录用户所对应的学校信息
        /// </summary>
        public ModelSchoolInfo AccountSchoolInfo
        {
            get { return _AccountSchoolInfo; }
            private set { _AccountSchoolInfo = value; }
        }

        /// <summary>
        /// 切换到另外一个账户——由业务层发起方法
        /// </summary>
        /// <param name="newAccountInfo">另外一个账户</param>
        public void SwitchAccount(ModelAccountInfo newAccountInfo)
        {
            // Only the event is raised; Account itself is not changed here.
            if (this.OnAccountInfoSwitchHandler != null)
            {
                this.OnAccountInfoSwitchHandler(newAccountInfo);//触发切换事件
            }
        }

        /// <summary>
        /// 触发登录事件
        /// </summary>
        public void Login()
        {
            // The cached region and school records are cleared only when OnLogin has a subscriber;
            // with none, the call does nothing.
            if (this.OnLogin != null)
            {
                AccountSchoolInfo = null;
                AccountRegionInfo = null;
                OnLogin();
            }
        }

        private string _TemporaryFolder;
        /// <summary>
        /// 临时文件夹
        /// </summary>
        public string TemporaryFolder
        {
            get
            {
                // The path is computed once and cached together with the jTable subfolder path.
                if (string.IsNullOrEmpty(_TemporaryFolder))
                {
                    _TemporaryFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Beldevo.Year_2020_Rep.JYJF");
                    _JTableTemporaryFolder = System.IO.Path.Combine(_TemporaryFolder, "jTable");
                }
                // Every read makes sure the jTable subfolder exists. Creating it also creates the
                // parent temporary folder, so the returned folder is on disk afterward.
                if (!System.IO.Directory.Exists(_JTableTemporaryFolder)) System.IO.Directory.CreateDirectory(_JTableTemporaryFolder);
                return _TemporaryFolder;
            }
        }

        private string _JTableTemporaryFolder;

        /// <summary>
        /// 代码包私有文件夹
        /// </summary>
        private string _CodePackageFolder;
        /// <summary>
        /// 代码包私有文件夹
        /// </summary>
        public string CodePackageFolder
        {
            get
            {
                // A non-empty value assigned through the setter is returned as is, without
                // creating the folder. Assigning null or an empty string makes the next read fall
                // back to _CodePackage under the base directory.
                if (string.IsNullOrEmpty(_CodePackageFolder))
                {
                    _CodePackageFolder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_CodePackage");
                    if (!System.IO.Directory.Exists(_CodePackageFolder))
                    {
                        System.IO.Directory.CreateDirectory(_CodePackageFolder);
                        System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(_CodePackageFolder);
                        // The hidden attribute is added only when the folder is created here, so
                        // an existing folder keeps its attributes.
                        dirInfo.Attributes = dirInfo.Attributes | System.IO.FileAttributes.Hidden;
                    }
                }
                return _CodePackageFolder;
            }
            set
            {
                _CodePackageFolder = value;
            }
        }

        private bool _IsJ3J4J5Only = false;
        /// <summary>
        /// 只读J3,J4,J5表格
        /// </summary>
        public bool IsJ3J4J5Only
        {
            get
            {
                return _IsJ3J4J5Only;
            }
        }




        private string _horizontalPaperType = "A4";
        /// <summary>
        /// 横向打印纸张类型
        /// </summary>
        public string HorizontalPaperType
        {
            get
            {
                return _horizontalPaperType;
            }
            set
            {
                _horizontalPaperType = value;
            }
        }

        private string _verticalPaperType = "A4";
        /// <summary>
        /// 纵向打印纸张类型
        /// </summary>
        public string VerticalPaperType
        {
            get
            {
                return _verticalPaperType;
            }
            set
            {
                _verticalPaperType = value;
            }
        }

        #region |实现INotifyPropertyChanged|

        /// <summary>
        /// 属性值改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void Notify(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        /// <summary>
        /// 切换模块时触发
        /// </summary>
        public event Action<string> OnShowModuleHandler;

        /// <summary>
        /// 刷新主体头的账号信息事件
        /// </summary>
        public event Action<object> OnRefreshAccountInformationHandler;

        /// <summary>
        /// 触发切换模块事件
        /// </summary>
        /// <param name="module">模块名</param>
        public void ShowModule(string module)
        {
            if (OnShowModuleHandler != null)
            {
                OnShowModuleHandler(module);
            }
        }

        /// <summary>
        /// The arg value is passed unchanged to subscribers; ComparSetting calls this with null.
        /// </summary>
        public void RefreshAccountInformation(object arg = null)
        {
            if (OnRefreshAccountInformationHandler != null)
            {
                OnRefreshAccountInformationHandler(arg);
            }
        }

        /// <summary>
        /// 获取单例对象
        /// </summary>
        public static UserContext Instance
        {
            get
            {
                // The first read constructs the object, which also loads setting.ini; later reads
                // return that same instance.
                if (_instanse == null)
                {
                    _instanse = new UserContext();
                }
                return _instanse;

            }

        }
    }
}
