/*
 * Describes one module entry inside the year configuration for XmlSerializer. The module name
 * comes from a name attribute, while the assembly and class come from child elements named
 * externalassembly and class. Each value stays null when its attribute or element is absent from
 * the XML.
 */
using System;
using System.Xml.Serialization;

namespace Beldevo.Year_2020_Rep.Configuration.model
{
    [Serializable]
    public class ModelYearModuleDirect
    {

        #region |私有成员|
        private string _Name;
        private string _ExternalAssembly;
        private string _ClassPath;
        #endregion

        /// <summary>
        /// 模块名称
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {

            get { return _Name; }
            set { _Name = value; }

        }

        /// <summary>
        /// 外部程序集
        /// </summary>
        [XmlElement("externalassembly")]
        public string ExternalAssembly
        {
            get { return _ExternalAssembly; }
            set { _ExternalAssembly = value; }
        }

        
        /// <summary>
        /// 类名称
        /// </summary>
        [XmlElement("class")]
        public string ClassPath
        {
            get { return _ClassPath; }
            set { _ClassPath = value; }
        }

    }
}
