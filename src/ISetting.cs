using System;

namespace Talrotro.Util
{
    public interface ISetting<T>
    {
        /// <summary>The setting's value</summary>
        T Value { get; set; }

        /// <summary>Raised when the value is updated</summary>
        event Action<T> Updated;
    }
}
