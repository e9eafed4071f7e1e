/*
 * Event data for received text: a socket id, the remote end point as a string, and the text
 * itself, all set through the constructor.
 */
using System;

namespace BRIRARIA.Utils
{
    public class ReceiveTextEventArgs : EventArgs
    {
        public int SocketId { get; set; }
        public string RemoteEndPoint { get; set; }
        public string Data { get; set; }

        public ReceiveTextEventArgs(int socketId, string remoteEndPoint, string data)
        {
            this.SocketId = socketId;
            this.RemoteEndPoint = remoteEndPoint;
            this.Data = data;
        }
    }
}
