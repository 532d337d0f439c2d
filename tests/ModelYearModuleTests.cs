/*
 * Deserializes a minimal year XML document with XmlSerializer and checks that the year attribute,
 * the external assembly list and one module entry map onto the properties of ModelYearModule.
 */
using System.IO;
using System.Xml.Serialization;
using Beldevo.Year_2020_Rep.Configuration.model;
using Xunit;

namespace Beldevo.Year_2020_Rep.Configuration.Tests
{
    public class ModelYearModuleTests
    {
        [Fact]
        public void XmlSerializer_ReadsYearAssembliesAndModules()
        {
            // moduledirect carries its name as an attribute and its assembly and class as child
            // elements; the class element maps to ClassPath.
            const string xml = "<year year=\"2020\"><externalassemblies><externalassembly>A.dll</externalassembly></externalassemblies>"
                + "<moduledirects><moduledirect name=\"DataFill\"><externalassembly>B.dll</externalassembly><class>B.Fill</class></moduledirect></moduledirects></year>";

            var module = (ModelYearModule)new XmlSerializer(typeof(ModelYearModule)).Deserialize(new StringReader(xml));

            Assert.Equal(2020, module.Year);
            Assert.Equal(new[] { "A.dll" }, module.ExternalAssemblies);
            Assert.Equal("DataFill", module.ModuleDirect[0].Name);
            Assert.Equal("B.dll", module.ModuleDirect[0].ExternalAssembly);
            Assert.Equal("B.Fill", module.ModuleDirect[0].ClassPath);
        }
    }
}
