/*
 * Builds a WPF Menu from a year-specific XML config, whose path is formed from
 * UserContext.Instance.CurrentYear, and filters entries by a numeric authority level. InitMenus
 * turns each qualifying menu element into a first-level MenuItem and its qualifying children into
 * sub-items. CreateMenuItem builds both kinds, and GetAttrbute reads their attributes. Some
 * entries are kept or dropped by name, based on account and region state in UserContext, the DQDM
 * argument, a network-report flag and a spreadsheet of code prefixes. Every item carries the same
 * ICommand with its module attribute as parameter, so one command handler serves all menu actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Xml.Linq;

namespace Beldevo.Year_2020_Rep.Configuration
{
    /// <summary>
    /// 菜单
    /// </summary>
    public class MenuHelper
    {
        /// <summary>
        /// 初始化菜单
        /// </summary>
        /// <param name="menus">菜单</param>
        /// <param name="authority">权限等级 0：字段需求、代码制定、数据填报、汇总 1: 数据审核、数据统计分析 2：数据导出、备份恢复 3：系统终止、数据对比 4：系统维护</param>
        /// <param name="command">菜单命令</param>
        /// <param name="menuItemStyle">菜单格式设置</param>
        public static void InitMenus(Menu menus, int authority, ICommand command, Style menuItemStyle, string DQDM)
        {
            //加载xml文件
            XElement xmlMenus =
                XElement.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("config/{0}/Menu.config", UserContext.Instance.CurrentYear.ToString())));

            //只取，有子菜单且权限满足条件的菜单
            IEnumerable<XElement> menuElements = from item in xmlMenus.Descendants("menu")
                                                 where item.HasElements && (int)item.Attribute("authority") <= authority
                                                 select item;

            // Descendants searches every depth, so any menu element with children that passes the
            // authority filter becomes a first-level entry, not only the root's direct children.
            // Each such element and each child compared below needs a numeric authority attribute,
            // because casting a missing XAttribute to int throws.
            List<XElement> firstLevelMenus = menuElements.ToList();

            // Clearing first means a repeated call rebuilds the menu rather than appending a
            // second copy of every entry.
            menus.Items.Clear();
            List<XElement> subMenus = null;
            MenuItem firstLevelMenuItem = null;
            MenuItem subLevelMenuItem = null;
            for (int i = 0; i < firstLevelMenus.Count; i++)
            {
                firstLevelMenuItem = CreateMenuItem(
                    GetAttrbute(firstLevelMenus[i], "module"),
                    GetAttrbute(firstLevelMenus[i], "name"),
                    command,
                    GetAttrbute(firstLevelMenus[i], "smallicon"),
                    GetAttrbute(firstLevelMenus[i], "level"),
                    GetAttrbute(firstLevelMenus[i], "width"),
                    GetAttrbute(firstLevelMenus[i], "height"));

                firstLevelMenuItem.Style = menuItemStyle;

                // Only direct children at or below the caller's level remain. With authority 1, a
                // child marked 2 is dropped while children marked 0 or 1 stay.
                subMenus = firstLevelMenus[i].Elements().Where(item => ((int)item.Attribute("authority")) <= authority).ToList();

                string firstLevelMenuItemHeader = GetAttrbute(firstLevelMenus[i], "name");

                // For this header, the whole first-level item is skipped for 部属学校账号 accounts or
                // when the region's levelNum is 3 or more. Reaching this check needs
                // UserContext.Account and AccountRegionInfo set, since both are read without null
                // checks.
                if (firstLevelMenuItemHeader == "审核信息管理")
                {
                    sbyte roleType = UserContext.Instance.Account.Type;
                    short levelNum = UserContext.Instance.AccountRegionInfo.levelNum;

                    if (roleType == (sbyte)Model.Enums.EAccountType.部属学校账号 || levelNum >= 3)
                    {
                        continue;
                    }
                }

                for (int j = 0; j < subMenus.Count; j++)
                {
                    string name = GetAttrbute(subMenus[j], "name");
                    string tabNum = GetAttrbute(subMenus[j], "tabnum");  //xml文件表格

                    subLevelMenuItem = CreateMenuItem(
                        GetAttrbute(subMenus[j], "module"),
                        name,
                        command,
                        GetAttrbute(subMenus[j], "smallicon"),
                        GetAttrbute(subMenus[j], "level"),
                        GetAttrbute(subMenus[j], "width"),
                        GetAttrbute(subMenus[j], "height"));

                    // A child with a non-empty tabnum attribute still gets an item built, but it
                    // is never added to the menu.
                    if (tabNum == "")  //不是表格的菜单
                    {
                        subLevelMenuItem.Style = menuItemStyle;

                        #region 是否隐藏菜单

                        // Shown only when the DQDM argument equals "00"; any other code, such as
                        // "11", leaves it out.
                        if (name == "教育部综表录入")
                        {
                            if (DQDM == "00")
                            {
                                firstLevelMenuItem.Items.Add(subLevelMenuItem);
                            }
                        }
                        else if (name == "传输记录")
                        {
                            // Shown only while CommentConfig.NetworkReport is true.
                            if (Beldevo.Year_2020_Rep.Model.CommentConfig.NetworkReport)
                            {
                                firstLevelMenuItem.Items.Add(subLevelMenuItem);
                            }
                        }
                        else if (name == "分割线")
                        {
                            // The separator copies the Width and Height of the MenuItem built for
                            // this entry and has no command.
                            Separator cuttingLine = new Separator() { Width = subLevelMenuItem.Width, Height = subLevelMenuItem.Height };
                            firstLevelMenuItem.Items.Add(cuttingLine);  //分割线
                        }
                        else if (name == "决算批量导入")
                        {
                            // Visibility starts true and is turned off by the first matching
                            // prefix. The spreadsheet is loaded from under CurrentYearConfigPath
                            // every time the menu is built.
                            bool isShow = true;
                            GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("EQU2-1000-0000-000U");

                            //默认教育部不显示
                            GemBox.Spreadsheet.ExcelFile excelWb =
                              GemBox.Spreadsheet.ExcelFile.Load(System.IO.Path.Combine(UserContext.Instance.CurrentYearConfigPath, "jsdr", "setting_jsdrvisible.xlsx"));

                            // The first row of the first worksheet is treated as a header and
                            // skipped.
                            bool isHeaderRow = true;
                            foreach (GemBox.Spreadsheet.ExcelRow row in excelWb.Worksheets[0].Rows)
                            {
                                if (isHeaderRow)
                                {
                                    isHeaderRow = false;
                                    continue;
                                }

                                if (row.Cells[0].Value != null)
                                {
                                    string hideXZQH = row.Cells[0].Value.ToString();
                                    // Each first-column value is a prefix matched against the
                                    // start of the account's DQDM. That DQDM must have at least
                                    // two characters and be no shorter than the prefix. A cell
                                    // holding 11 hides the entry for DQDM 110101, because
                                    // Substring(0, 2) gives 11.
                                    if (UserContext.Instance.Account != null && UserContext.Instance.Account.DQDM != null &&
                                        UserContext.Instance.Account.DQDM.Length >= 2 && UserContext.Instance.Account.DQDM.Length >= hideXZQH.Length && UserContext.Instance.Account.DQDM.Substring(0, hideXZQH.Length) == hideXZQH)
                                    {
                                        isShow = false;
                                        break;
                                    }
                                }
                            }

                            if (isShow == true)
                            {
                                firstLevelMenuItem.Items.Add(subLevelMenuItem);
                            }
                        }
                        else
                        {
                            firstLevelMenuItem.Items.Add(subLevelMenuItem);
                        }

                        #endregion
                    }
                }

                #region 添加项

                // The first-level item is added even when none of its children were added.
                menus.Items.Add(firstLevelMenuItem);

                #endregion

            }
        }

        /// <summary>
        /// 获取菜单属性
        /// </summary>
        /// <param name="element">元素</param>
        /// <param name="attrName">属性名称</param>
        /// <returns></returns>
        private static string GetAttrbute(XElement element, string attrName)
        {
            // A missing attribute yields an empty string instead of null, so callers can compare
            // and Trim the result without null checks.
            if (element.Attribute(attrName) != null)
            {
                return (string)element.Attribute(attrName);
            }

            return string.Empty;
        }

        #region  |菜单方法|


        /// <summary>
        /// 创建一项菜单并返回
        /// </summary>
        /// <param name="module">模块名称</param>
        /// <param name="name">菜单名称</param>
        /// <param name="cmdModuleCommand">菜单命令</param>
        /// <param name="iconPath">图象路径</param>
        /// <param name="level">级别</param>
        /// <param name="width">菜单宽度</param>
        /// <param name="height">菜单高度</param>
        /// <returns></returns>
        private static MenuItem CreateMenuItem(string module, string name, ICommand cmdModuleCommand, string iconPath, string level, string width, string height)
        {
            // Only module, name and the command are applied. Name gets the trimmed module, while
            // CommandParameter keeps it untrimmed, so surrounding spaces in the module attribute
            // reach the command handler.
            MenuItem menuItem = new MenuItem();
            menuItem.Name = module.Trim();
            menuItem.Command = cmdModuleCommand;
            menuItem.CommandParameter = module;
            menuItem.Header = name;

            return menuItem;
        }

        #endregion
    }
}
