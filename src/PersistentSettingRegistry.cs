/*
 * Keeps typed settings as named values in the Windows registry, opening the key anew on each read
 * and write. TalrotroRegistryKey places the key under SOFTWARE\Talrotro\ in hive THive. Reads fall
 * back to the default when the key or value is absent and convert the stored object to T, while
 * writes store the value and then raise Updated.
 */
using System;
using Microsoft.Win32;

namespace Talrotro.Util
{
    /// <summary>Opens a registry key</summary>
    public interface IRegistryKey
    {
        RegistryKey Open();
    }

    /// <summary>The hive HKEY_LOCAL_MACHINE</summary>
    public class HKeyLocalMachine : IRegistryKey
    {
        public RegistryKey Open()
        {
            return Registry.LocalMachine;
        }
    }

    /// <summary>The key SOFTWARE\Talrotro\name of the hive THive</summary>
    public class TalrotroRegistryKey<THive> : IRegistryKey where THive : IRegistryKey, new()
    {
        private readonly string name;
        private readonly bool writable;

        public TalrotroRegistryKey(string name, bool writable)
        {
            this.name = @"SOFTWARE\Talrotro\" + name;
            this.writable = writable;
        }

        public RegistryKey Open()
        {
            RegistryKey hive = new THive().Open();
            // CreateSubKey creates a missing key and opens it writable, while OpenSubKey opens it
            // read-only and gives null for a missing key, which the getter turns into the default.
            return writable ? hive.CreateSubKey(name) : hive.OpenSubKey(name);
        }
    }

    /// <summary>A setting kept as a named value of a registry key</summary>
    public class PersistentSettingRegistry<T> : ISetting<T>
    {
        private readonly IRegistryKey key;
        private readonly string name;
        private readonly T defaultValue;

        public PersistentSettingRegistry(IRegistryKey key, string name, T defaultValue)
        {
            this.key = key;
            this.name = name;
            this.defaultValue = defaultValue;
        }

        public T Value
        {
            get
            {
                using (RegistryKey k = key.Open())
                {
                    object value = null == k ? null : k.GetValue(name);
                    // Convert.ChangeType lets a stored DWORD 8300 come back as int 8300 or as
                    // string "8300", depending on T.
                    return null == value ? defaultValue : (T)Convert.ChangeType(value, typeof(T));
                }
            }

            set
            {
                using (RegistryKey k = key.Open())
                {
                    k.SetValue(name, value);
                }
                if (null != Updated)
                {
                    Updated(value);
                }
            }
        }

        public event Action<T> Updated;
    }
}
