/*
 * Builds a device object from a stored hardware record in two stages: first the record's first
 * connection becomes a serial, modem or TCP/IP connection, then the hardware type picks the device
 * class that wraps it. Further entries in Connections are ignored. For the two Elite types the
 * factory also adjusts timeouts and may log in. Login failures are not thrown but written to the
 * static ErrorMessage, so callers must read it after CreateHardware. An unmatched hardware type
 * gives null.
 */
using BRIRARIA.DataAccessLayer.Hardware;
using BrirariaClocks;
using System;
using System.Net.Sockets;

namespace BRIRARIA.Utils.Hardware
{
    public class HardwareFactory
    {
        /// <summary>
        /// Static, so one value is shared by every call; a message from an earlier call stays until
        /// another login failure overwrites it.
        /// </summary>
        public static string ErrorMessage { get; set; } = string.Empty;
        /// <summary>
        /// ایجاد نمونه از سخت افزارها
        /// </summary>
        /// <param name="hardware">مختصات سخت افزار</param>
        /// <param name="socket">برای ارتباط تی سی پی در حالت عدم درخواست فعال کلاینت</param>
        public static BrirariaClocks.Hardware CreateHardware(BRIRARIA.DataAccessLayer.Hardware.Hardware hardware, Socket socket = null)
        {
            // A null record, null list or empty list returns null before any connection is built.
            if (hardware?.Connections == null ||
                hardware?.Connections?.Count == 0)
            {
                return null;
            }

            BrirariaClocks.Connection connection = null;
            // Each case casts Connections[0] to the class matching its ConnectionType, so a
            // mismatched stored object throws InvalidCastException.
            switch (hardware.Connections[0].ConnectionType)
            {
                case BRIRARIA.DataAccessLayer.Hardware.ConnectionType.Serial:
                    BRIRARIA.DataAccessLayer.Hardware.SerialConnection serialConnection = (BRIRARIA.DataAccessLayer.Hardware.SerialConnection)hardware.Connections[0];
                    connection = new BrirariaClocks.SerialConnection(serialConnection.PortNumber, serialConnection.BaudRate, serialConnection.Parity, serialConnection.ReadTimeout, serialConnection.WriteTimeout);
                    break;

                case BRIRARIA.DataAccessLayer.Hardware.ConnectionType.Modem:
                    BRIRARIA.DataAccessLayer.Hardware.ModemConnection modemConnection = (BRIRARIA.DataAccessLayer.Hardware.ModemConnection)hardware.Connections[0];
                    connection = new BrirariaClocks.ModemConnection(modemConnection.PortNumber, modemConnection.BaudRate, modemConnection.Parity, modemConnection.ReadTimeout, modemConnection.WriteTimeout)
                    {
                        IsPulseDialing = modemConnection.IsPulseDialing,
                        TelephoneNumber = modemConnection.TelephoneNumber
                    };
                    break;

                case BRIRARIA.DataAccessLayer.Hardware.ConnectionType.TCPIP:
                    BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection tCPIPConnection = (BRIRARIA.DataAccessLayer.Hardware.TCPIPConnection)hardware.Connections[0];
                    BrirariaClocks.TCPIPConnection connect = null;
                    // The passed socket is used only when the record marks the device as the
                    // requesting client; otherwise the connection is built from the stored address
                    // and port.
                    if (hardware.IsClientRequester && socket != null)
                    {
                        connect = new BrirariaClocks.TCPIPConnection(socket)
                        {
                            NetworkModuleType = tCPIPConnection.ModuleType,
                            IsProtected = tCPIPConnection.IsProtected,
                            Login = tCPIPConnection.Login
                        };
                    }
                    else
                    {
                        // A non-empty DNS result overwrites IPAddress on the record object itself,
                        // so the caller's record keeps the resolved address; an empty result
                        // leaves the stored IPAddress in use.
                        var ipAddress = DnsHelper.ToIPAddress(tCPIPConnection.DnsAddress, false);
                        if (!string.IsNullOrEmpty(ipAddress))
                        {
                            tCPIPConnection.IPAddress = ipAddress;
                        }
                        connect = new BrirariaClocks.TCPIPConnection(tCPIPConnection.IPAddress.Trim(), tCPIPConnection.PortNumber, tCPIPConnection.ReadTimeout, tCPIPConnection.WriteTimeout)
                        {
                            NetworkModuleType = tCPIPConnection.ModuleType,
                            IsProtected = tCPIPConnection.IsProtected,
                            Login = tCPIPConnection.Login
                        };
                    }

                    // nameof gives the fixed text ModuleType, not the module type's value, as the
                    // second decrypt argument; unprotected connections get an empty password.
                    connect.Password = connect.IsProtected ? Crypto.RijndaelDecrypt(tCPIPConnection.Password, nameof(tCPIPConnection.ModuleType)) : "";
                    connection = connect;
                    break;

                default: break;
            }

            switch (hardware.HardwareType)
            {
                case HardwareTypes.StElite:
                case HardwareTypes.AyaElite:
                    {
                        // PC-check mode replaces the record's timeouts: 5000 ms both ways for
                        // Ereza, otherwise 1000 ms read, 500 ms write, and the incomplete-read
                        // timeout also 1000 ms.
                        if (hardware.IsInPcCheckMode)
                        {
                            if (hardware.ProtocolType == BrirariaClocks.ProtocolType.Ereza)
                            {
                                connection.ReadTimeout = 5000;
                                connection.WriteTimeout = 5000;
                            }
                            else
                            {
                                connection.ReadTimeout = 1000;
                                connection.WriteTimeout = 500;
                                connection.ReadInCompleteTimeOut = connection.ReadTimeout;
                            }
                        }

                        Clock clock = new BrirariaClocks.Clock(connection, hardware.ProtocolType, hardware.Address, BrirariaClocks.ProtocolType.Binary);
                        // Login runs only outside PC-check mode and when a password is stored.
                        if (!hardware.IsInPcCheckMode && !string.IsNullOrEmpty(hardware.LoginPassword))
                        {
                            string pass = Crypto.RijndaelDecrypt(hardware.LoginPassword, nameof(hardware.LoginPassword));
                            try
                            {
                                // On a false result it waits 500 ms, logs out, waits 500 ms and
                                // tries once more; the second result is not checked.
                                if (!clock.StzLogin(pass))
                                {
                                    System.Threading.Thread.Sleep(500);
                                    clock.StzLogOut();
                                    System.Threading.Thread.Sleep(500);
                                    clock.StzLogin(pass);
                                }
                            }
                            catch (Exception exc)
                            {
                                // The clock is still returned after a login exception; only the
                                // message is kept.
                                ErrorMessage = "St-Elite login error : " + exc.Message;
                            }
                        }

                        clock.InPcCheckMode = hardware.IsInPcCheckMode;

                        return clock;
                    }

                case HardwareTypes.StFace:
                    // StFace needs a TCP/IP connection; any other connection type yields null
                    // instead of a cast exception.
                    if (connection is BrirariaClocks.TCPIPConnection tcpConnection)
                    {
                        return new BrirariaClocks.StFace(tcpConnection) { UseWindowsCurrentYear = true };
                    }
                    return null;

                case HardwareTypes.StFaceZ:
                    // This and the later TCP/IP-only types cast directly, so a serial or modem
                    // connection throws InvalidCastException.
                    return new BrirariaClocks.StFaceZ((BrirariaClocks.TCPIPConnection)connection, hardware.DeviceId);

                case HardwareTypes.E500:
                case HardwareTypes.E512:
                    int readSpeedPulseCount = 1;
                    // Here LoginPassword holds a pulse count instead of a password; "3" gives 3,
                    // while an empty or non-numeric value falls back to 1.
                    if (!int.TryParse(hardware.LoginPassword, out readSpeedPulseCount))
                        readSpeedPulseCount = 1;
                    BrirariaClocks.Hardware eClock1 = null;
                    if (hardware.HardwareType == HardwareTypes.E500)
                        eClock1 = new BrirariaClocks.EClock_E500((BrirariaClocks.TCPIPConnection)connection,  readSpeedPulseCount,hardware.DeviceId);
                    else if (hardware.HardwareType == HardwareTypes.E512)
                        eClock1 = new BrirariaClocks.EClock_E512((BrirariaClocks.TCPIPConnection)connection,  readSpeedPulseCount,hardware.DeviceId);
                    return eClock1;

                case HardwareTypes.St300:
                    return new BrirariaClocks.StClockH((BrirariaClocks.TCPIPConnection)connection, hardware.DeviceId);

                case HardwareTypes.StEseye:
                    return new BrirariaClocks.StESeye((BrirariaClocks.TCPIPConnection)connection, hardware.DeviceId);

                // TS100 is built with the same class as St300.
                case HardwareTypes.TS100:
                    return new BrirariaClocks.StClockH((BrirariaClocks.TCPIPConnection)connection, hardware.DeviceId);

                case HardwareTypes.PwClock:
                    return new PwClock((BrirariaClocks.TCPIPConnection)connection, (ushort)hardware.DeviceId);

                case HardwareTypes.TimeElockCoid:
                case HardwareTypes.TfClock:
                    return new BrirariaClocks.BioDevice((BrirariaClocks.TCPIPConnection)connection);

                default:
                    return null;
            }
        }
    }
}
