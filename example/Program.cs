/*
 * Console driver that acts as the host. It registers region and school look-up handlers on the
 * UserContext singleton, builds an account from the arguments when enough are given, and sets the
 * year to 2020, which runs the look-ups. It then prints the resolved context and folders, reads a
 * year module XML file, and lists its modules.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Beldevo.Year_2020_Rep.Configuration;
using Beldevo.Year_2020_Rep.Configuration.model;
using Beldevo.Year_2020_Rep.Model;
using Beldevo.Year_2020_Rep.Model.Account;
using Beldevo.Year_2020_Rep.Model.Enums;

namespace Beldevo.Year_2020_Rep.Example
{
    /// <summary>
    /// Does the host program's part: region and school look-ups, the account and the year, then
    /// reads a per-year module config.
    /// Usage: Example.exe &lt;module config&gt; [region code] [school]
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Worked levels for the handler below: "110000" trims to "11", giving (2+1)/2 = 1, and
            // "110105" keeps all six digits, giving (6+1)/2 = 3.
            UserContext context = UserContext.Instance;
            // Region level from the code: 00 is the ministry (0), then two digits a level.
            context.OnAccountGetRegionInfoHandler += account =>
                new ModelRegionInfo { levelNum = (short)((account.DQDM.TrimEnd('0').Length + 1) / 2) };
            context.OnAccountGetSchoolInfoHandler += account => new ModelSchoolInfo();

            // With fewer than two arguments no account is built here; if none is set,
            // SetCurrentYear throws InvalidOperationException, which is reported below with exit
            // code 1.
            if (args.Length > 1)
            {
                // Only a third argument equal to "school" makes a school account; any other value
                // gives type 0.
                bool isSchool = args.Length > 2 && args[2] == "school";
                context.Account = new ModelAccountInfo
                {
                    DQDM = args[1],
                    Type = isSchool ? (sbyte)EAccountType.部属学校账号 : (sbyte)0
                };
            }
            try
            {
                context.SetCurrentYear(2020);
            }
            catch (InvalidOperationException ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }

            Console.WriteLine("Region level: " + context.AccountRegionInfo.levelNum);
            Console.WriteLine("School info loaded: " + (context.AccountSchoolInfo != null));
            Console.WriteLine("CurrentYearConfigPath: " + context.CurrentYearConfigPath);
            Console.WriteLine("TemporaryFolder: " + context.TemporaryFolder);
            Console.WriteLine("CodePackageFolder: " + context.CodePackageFolder);

            ModelYearModule yearModule;
            // The module file path in args[0] is used only after the context has been printed.
            using (StreamReader reader = new StreamReader(args[0]))
            {
                yearModule = (ModelYearModule)new XmlSerializer(typeof(ModelYearModule)).Deserialize(reader);
            }
            foreach (ModelYearModuleDirect module in yearModule.ModuleDirect)
            {
                Console.WriteLine("Module " + module.Name + ": " + module.ExternalAssembly + ", " + module.ClassPath);
            }
            return 0;
        }
    }
}
