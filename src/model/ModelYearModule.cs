/*
 * Maps a per-year module configuration to and from XML through XmlSerializer. The root element is
 * named year and has a year attribute. It holds a wrapped list of external assembly names and a
 * wrapped list of ModelYearModuleDirect entries. A new instance holds null lists until they are
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Beldevo.Year_2020_Rep.Configuration.model
{
    [XmlRoot("year"), Serializable]
    [XmlInclude(typeof(ModelYearModuleDirect))]
    public class ModelYearModule
    {
        #region |私有成员|
        private int _Year;
        private List<ModelYearModuleDirect> _ModuleDirect;
        private List<string> _ExternalAssemblies;
        #endregion

        /// <summary>
        /// 年份
        /// </summary>
        [XmlAttribute("year")]
        public int Year
        {

            get { return _Year; }
            set { _Year = value; }

        }

        /// <summary>
        /// 外部程序集
        /// </summary>
        [XmlArray("externalassemblies"), XmlArrayItem("externalassembly")]
        public List<string> ExternalAssemblies
        {
            get { return _ExternalAssemblies; }
            set { _ExternalAssemblies = value; }
        }

        /// <summary>
        /// 模块单独加载配置
        /// </summary>
        [XmlArray("moduledirects"), XmlArrayItem("moduledirect")]
        public List<ModelYearModuleDirect> ModuleDirect
        {
            get { return _ModuleDirect; }
            set { _ModuleDirect = value; }
        }
    }
}
