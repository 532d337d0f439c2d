/*
 * Exercises the UserContext singleton through its events and properties. xUnit builds a new
 * instance of this class for each test, whose constructor subscribes recording region and school
 * handlers; Dispose removes them and clears Account so no account carries into the next test. The
 * tests cover the loaded settings, look-ups in SetCurrentYear and its failure without an account,
 * Login resetting looked-up info, forwarding of switch and show requests, ComparSetting
 * notifications, and folder creation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Beldevo.Year_2020_Rep.Model;
using Beldevo.Year_2020_Rep.Model.Account;
using Beldevo.Year_2020_Rep.Model.Enums;
using Xunit;

namespace Beldevo.Year_2020_Rep.Configuration.Tests
{
    /// <summary>
    /// UserContext is a singleton: all its tests stay in this class so they never run in parallel.
    /// </summary>
    public class UserContextTests : IDisposable
    {
        /// <summary>
        /// Every test shares this one instance, so other state, such as the current year, carries
        /// over between tests; only Account and these handlers are reset.
        /// </summary>
        private readonly UserContext _Context = UserContext.Instance;
        /// <summary>
        /// Record each account passed to the handlers, to check how many look-ups ran and for which
        /// account.
        /// </summary>
        private readonly List<ModelAccountInfo> _RegionLookups = new List<ModelAccountInfo>();
        private readonly List<ModelAccountInfo> _SchoolLookups = new List<ModelAccountInfo>();

        public UserContextTests()
        {
            _Context.OnAccountGetRegionInfoHandler += GetRegion;
            _Context.OnAccountGetSchoolInfoHandler += GetSchool;
        }

        public void Dispose()
        {
            _Context.OnAccountGetRegionInfoHandler -= GetRegion;
            _Context.OnAccountGetSchoolInfoHandler -= GetSchool;
            _Context.Account = null;
        }

        private ModelRegionInfo GetRegion(ModelAccountInfo account)
        {
            _RegionLookups.Add(account);
            return new ModelRegionInfo { levelNum = 3 };
        }

        private ModelSchoolInfo GetSchool(ModelAccountInfo account)
        {
            _SchoolLookups.Add(account);
            return new ModelSchoolInfo();
        }

        [Fact]
        public void Instance_LoadsSettingIniFromApplicationFolder()
        {
            // Relies on the settings file in the application folder having CurrentYear = 2020
            // under [System].
            Assert.Equal("2020", _Context.AppSetting.GetValue("System", "CurrentYear"));
        }

        /// <summary>
        /// Type 0 stands for any non-school account; only the school type should reach the school
        /// handler.
        /// </summary>
        [Theory]
        [InlineData((sbyte)0, false)]
        [InlineData((sbyte)EAccountType.部属学校账号, true)]
        public void SetCurrentYear_LoadsRegionAndOnlySchoolAccountsGetSchoolInfo(sbyte type, bool isSchool)
        {
            var account = new ModelAccountInfo { Type = type, DQDM = "110105" };
            _Context.Account = account;

            _Context.SetCurrentYear(2020);

            Assert.Equal(3, _Context.AccountRegionInfo.levelNum);
            Assert.Equal(new[] { account }, _RegionLookups);
            Assert.Equal(isSchool, _Context.AccountSchoolInfo != null);
            Assert.Equal(isSchool ? new[] { account } : new ModelAccountInfo[0], _SchoolLookups);
            Assert.EndsWith(Path.Combine("FileData", "2020"), _Context.CurrentYearConfigPath);
        }

        [Fact]
        public void SetCurrentYear_WithoutAccount_ThrowsAfterYearChanged()
        {
            var changed = new List<string>();
            _Context.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            Assert.Throws<InvalidOperationException>(() => _Context.SetCurrentYear(2019));

            // The year is stored and CurrentYear is notified before the missing account causes the
            // throw, and no region look-up runs.
            Assert.Equal(2019, _Context.CurrentYear);
            Assert.Contains("CurrentYear", changed);
            Assert.Empty(_RegionLookups);
        }

        [Fact]
        public void Login_ClearsInfosAndRaisesOnLogin()
        {
            _Context.Account = new ModelAccountInfo { Type = (sbyte)EAccountType.部属学校账号 };
            // SetCurrentYear fills both region and school info first, so the null checks below
            // show that Login cleared them.
            _Context.SetCurrentYear(2020);
            int logins = 0;
            Action onLogin = () => logins++;
            _Context.OnLogin += onLogin;

            _Context.Login();
            // The handler is removed before the assertions so that it does not stay on the shared
            // singleton.
            _Context.OnLogin -= onLogin;

            Assert.Equal(1, logins);
            Assert.Null(_Context.AccountRegionInfo);
            Assert.Null(_Context.AccountSchoolInfo);
        }

        [Fact]
        public void SwitchAccountAndShowModule_ReachTheirHandlers()
        {
            var other = new ModelAccountInfo();
            ModelAccountInfo switchedTo = null;
            string shown = null;
            Action<ModelAccountInfo> onSwitch = a => switchedTo = a;
            Action<string> onShow = m => shown = m;
            _Context.OnAccountInfoSwitchHandler += onSwitch;
            _Context.OnShowModuleHandler += onShow;

            // Checks that each call hands its argument unchanged to the subscribed handler.
            _Context.SwitchAccount(other);
            _Context.ShowModule("DataFill");
            _Context.OnAccountInfoSwitchHandler -= onSwitch;
            _Context.OnShowModuleHandler -= onShow;

            Assert.Same(other, switchedTo);
            Assert.Equal("DataFill", shown);
        }

        [Fact]
        public void ComparSetting_NotifiesAndRefreshesWithNull()
        {
            var changed = new List<string>();
            var refreshed = new List<object>();
            Action<object> onRefresh = arg => refreshed.Add(arg);
            _Context.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            _Context.OnRefreshAccountInformationHandler += onRefresh;

            _Context.ComparSetting = new ModelComparedSetting();
            _Context.OnRefreshAccountInformationHandler -= onRefresh;

            // Exactly one property name is expected, and the refresh handler is called once with
            // null.
            Assert.Equal(new[] { "ComparSetting" }, changed);
            Assert.Equal(new object[] { null }, refreshed);
        }

        [Fact]
        public void Folders_AreCreatedOnGet()
        {
            string jTable = Path.Combine(_Context.TemporaryFolder, "jTable");
            // The first TemporaryFolder read must have created jTable, or Delete throws; Delete
            // also throws if the folder holds files. The next read must then create it again.
            Directory.Delete(jTable);
            Assert.True(Directory.Exists(Path.Combine(_Context.TemporaryFolder, "jTable")));

            // _CodePackage sits directly in the application base folder and is removed first when
            // present, so the check sees the getter create it.
            string codePackage = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "_CodePackage");
            if (Directory.Exists(codePackage)) Directory.Delete(codePackage);
            Assert.Equal(codePackage, _Context.CodePackageFolder);
            Assert.True(Directory.Exists(codePackage));
        }
    }
}
