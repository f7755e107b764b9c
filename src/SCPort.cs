using System;
using Talrotro.Util;
using Talrotro.SmartClient.RemoteServices;

namespace Talrotro.SCIF
{
    public class SCPort : ISetting<int>
    {
        private readonly ISetting<int> backup;

        /// <summary>
        /// Construct an SCPort
        /// </summary>
        /// <param name="backup">The ISetting to use in case the port can not be
        /// determined from the running process</param>
        public SCPort(ISetting<int> backup)
        {
            this.backup = backup;
        }

        /// <summary>Get the value of local proxy port</summary>
        public int Value
        {
            get
            {
                // Zero doubles as "no port reported": it stays when the host lookup throws, and a
                // port of 0 from the host is treated the same way.
                int port = 0;
                try
                {
                    port = SmartHost.ProxyUrls.Secure.Port;
                }
                catch (Exception)
                {
                }
                // Any failure or zero result falls back to the stored setting, so the host value
                // always wins when it is non-zero.
                if (0 == port)
                {
                    port = backup.Value;
                }
                return port;
            }
            
            set
            {
                throw new System.Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>Usubscribable event raised when this setting is updated</summary>
        public event Action<int> Updated
        {
            add
            {
                // Subscribing throws because the value is never announced; removing a handler is
                // accepted and ignored.
                throw new NotSupportedException();
            }

            remove
            {
            }
        }
    }

    public class SCPortFactory
    {
        /// <summary>
        /// The fallback reads the machine-wide registry entry without writing, defaulting to 8290
        /// when absent.
        /// </summary>
        public static ISetting<int> Factory()
        {
            return new SCPort(
                new PersistentSettingRegistry<int>(
                    new TalrotroRegistryKey<HKeyLocalMachine>(
                        @"Connection Wizard",
                        false),
                    "Local HTTP Proxy Port",
                    8290));
        }
    }
}
