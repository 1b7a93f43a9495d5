using System;

namespace LandeRen.Foundation.Security.DataProtect
{
    /// <summary>
    /// Protects and unprotects data, keeping the last failure instead of throwing it
    /// </summary>
    public interface IDataProtection
    {
        /// <summary>
        /// The most recent failure of any method
        /// </summary>
        Exception LastException { get; }

        /// <summary>
        /// Encrypts data; returns null on failure
        /// </summary>
        byte[] ProtectData(byte[] data);

        /// <summary>
        /// Decrypts data; returns null on failure
        /// </summary>
        byte[] UnprotectData(byte[] data);
    }
}
