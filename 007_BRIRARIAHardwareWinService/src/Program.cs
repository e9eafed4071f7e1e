using System;
using System.IO;
using System.Linq;

namespace BRIRARIA.Hardware.WinService
{
    internal static class Program
    {
        /// <summary>
        /// The service id comes from the first argument, or else from the digits that end the
        /// program's name (BRIRARIAHardwareWinService3 gives 3); it is 1 when there are none. Both
        /// ServiceId values are set before anything reads them.
        /// </summary>
        private static void Main(string[] args)
        {
            var serviceId = GetServiceId(args, Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName));
            CommonService.ServiceId = serviceId;
            BRIRARIA.Utils.Common.ServiceId = serviceId;
            CommonService.ServiceName = HardwareWinService.BaseServiceName + CommonService.GetServiceId(serviceId);

            // The valid-employee ranges of the ETS web service come as objects of a proxy type
            // built at run time, so their map to Common.ValidEmployeeRange is made when first used.
            AutoMapper.Mapper.Initialize(cfg => cfg.CreateMissingTypeMaps = true);

            new WinServiceBootstrapper().Run(true);
        }

        internal static int GetServiceId(string[] args, string programName)
        {
            int id;
            if (args != null && args.Length > 0 && int.TryParse(args[0], out id) && id > 0)
                return id;

            var digits = new string((programName ?? string.Empty).Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
            return int.TryParse(digits, out id) && id > 0 ? id : 1;
        }
    }
}
