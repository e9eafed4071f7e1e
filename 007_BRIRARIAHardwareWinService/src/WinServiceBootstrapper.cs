/*
 * Builds the MEF catalog from the bootstrapper's assembly, this assembly and an optional Exports
 * folder, then hosts HardwareWinService with the composed container.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.ServiceProcess;
using Bootstrapper;

namespace BRIRARIA.Hardware.WinService
{
    public class WinServiceBootstrapper : MefBootstrapper
    {
        protected override void ConfigureAggregateCatalog()
        {
            base.ConfigureAggregateCatalog();

            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof (MefBootstrapper).Assembly));

            AggregateCatalog.Catalogs.Add(new AssemblyCatalog(typeof (WinServiceBootstrapper).Assembly));


            // Plain concatenation relies on BaseDirectory ending with a directory separator; the
            // folder is optional.
            string exportsPath = AppDomain.CurrentDomain.BaseDirectory + "Exports";

            if (Directory.Exists(exportsPath))
            {
                AggregateCatalog.Catalogs.Add(new DirectoryCatalog(exportsPath));
            }
        }

        public override void Run(bool runWithDefaultConfiguration)
        {
            // Must run first so that Container exists before it is passed to the service.
            base.Run(runWithDefaultConfiguration);

            try
            {
                ServiceBase.Run(new HardwareWinService(Container));
            }
            catch (Exception ex)
            {
                var str = ex.Message;
            }
        }
    }
}
