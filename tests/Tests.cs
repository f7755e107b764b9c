/*
 * Checks how the port from SCPortFactory follows its sources, and returns the number of failures
 * as the exit code.
 */
using System;
using Microsoft.Win32;
using Talrotro.SCIF;
using Talrotro.SmartClient.RemoteServices;

class Tests
{
    static int passed, failed;

    static void Check(int got, int want)
    {
        if (got == want) passed++;
        else { failed++; Console.WriteLine("FAIL: got {0}, wanted {1}", got, want); }
    }

    static int Main()
    {
        var port = SCPortFactory.Factory();
        Check(port.Value, 8290);
        Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Talrotro\Connection Wizard")
            .SetValue("Local HTTP Proxy Port", 8300);
        Check(port.Value, 8300);
        SmartHost.ProxyUrls = new ProxyUrls { Secure = new Uri("https://localhost:8443/") };
        // The port of a secure proxy URL is expected to win over the registry value, while a URL
        // with port 0 is expected to fall back to the registry's 8300.
        Check(port.Value, 8443);
        SmartHost.ProxyUrls.Secure = new Uri("https://localhost:0/");
        Check(port.Value, 8300);
        Console.WriteLine("{0} passed, {1} failed", passed, failed);
        return failed;
    }
}
