/*
 * Shared lock object that both WSDL-proxy calls in WsHelper lock on.
 */
using System;

namespace WebserviceHelper
{
    static class Common
    {
        public static Object WebserviceHelperLock = new Object();
    }
}
