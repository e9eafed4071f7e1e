/*
 * Event data that carries the TcpClient of a newly connected device.
 */
using System;
using System.Net.Sockets;

namespace BRIRARIA.Utils
{
    public class AddNewDeviceEventArgs: EventArgs
    {
        public TcpClient Socket { get; set; }
    }
}
