/*
 * Maps each application type to a fixed version string, with 1.5.1 for any type not listed.
 */
using System;
using Briraria.LockAdaptor;

namespace Briraria.Lock
{
    public class SoftwareVersion
    {
        /// <summary>
        /// The version text depends only on the enum value; nothing is read from assemblies or
        /// files. Labels stacked over one body share its value, and a new enum member gets 1.5.1
        /// until a case is added for it.
        /// </summary>
        public string GetAppVersion( ApplicationType appType ) {
            string Version = string.Empty;
            switch ( appType ) {
                // These two types share 1.5.6.
                case ApplicationType.TAJ:
                case ApplicationType.AAAA:
                    Version = "1.5.6";
                    break;
                case ApplicationType.PrireRel:
                    Version = "1.5.2";
                    break;
                case ApplicationType.NORTANEX:
                    Version = "1.5.2";
                    break;
                case ApplicationType.MEDIC:
                    Version = "1.5.2";
                    break;
                case ApplicationType.BRIRARIA:
                    Version = "1.5.2";
                    break;
                // 1.5.8 is the only value here above 1.5.6.
                case ApplicationType.Potoo:
                    Version = "1.5.8";
                    break;
                // 1.5.3 goes to three separate cases rather than one stacked group.
                case ApplicationType.Zenleren: 
                    Version = "1.5.3";
                    break;
                case ApplicationType.Welvavio: 
                    Version = "1.5.3";
                    break;
                case ApplicationType.Tabib:
                    Version = "1.5.2";
                    break;
                case ApplicationType.Cyrifen: 
                    Version = "1.5.3";
                    break;
                case ApplicationType.ElnoTec:
                    Version = "1.5.2";
                    break;
                case ApplicationType.Belmerix:
                    Version = "1.5.2";
                    break;
                case ApplicationType.Calrivel:
                    Version = "1.5.2";
                    break;
                case ApplicationType.Veldemex:
                    Version = "1.5.2";
                    break;
                case ApplicationType.Tose:
                    Version = "1.5.2";
                    break;
                case ApplicationType.Baraka:
                    Version = "1.5.2";
                    break;
                case ApplicationType.CylaRix:
                    Version = "1.5.2";
                    break;
                case ApplicationType.MelriTia:
                case ApplicationType.OBRIBEX:
                    Version = "1.5.2";
                    break;
                case ApplicationType.HorizonM:
                case ApplicationType.Horizon:
                    Version = "1.5.2";
                    break;
                case ApplicationType.Syrinia:
                    Version = "1.5.2";
                    break;
                default:
                    Version = "1.5.1";
                    break;
            }

            return Version;
        }


    }
}
