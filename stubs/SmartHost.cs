// A plain stand-in for the host program's SmartHost, which can't be had here.
using System;

namespace Talrotro.SmartClient.RemoteServices
{
    public static class SmartHost
    {
        public static ProxyUrls ProxyUrls { get; set; }
    }

    public class ProxyUrls
    {
        public Uri Secure { get; set; }
    }
}
