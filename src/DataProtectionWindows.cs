using System;
using System.Security.Cryptography;

namespace LandeRen.Foundation.Security.DataProtect.Windows
{
    /// <summary>
    /// Class that delegates to the protected data
    /// </summary>
    public class DataProtectionWindows : IDataProtection
    {
        /// <summary>
        /// Indicates whether or not the protected data should be protected per user
        /// </summary>
        private bool protectAsUser = true;

        /// <summary>
        /// Holds the most recent failure from any method; a later successful call does not clear
        /// it.
        /// </summary>
        private Exception lastException;
        public Exception LastException { get { return lastException; } }

        /// <summary>
        /// Method to encrypt by using a user's logon credentials.
        /// </summary>
        /// <returns>The encrypted data</returns>
        public byte[] ProtectData(byte[] data)
        {
            try
            {
                // Uses the scope chosen through setProtectAsUser, which defaults to the current
                // user.
                return ProtectData(data, protectAsUser);
            }
            catch (Exception ex)
            {
                lastException = ex;
                return null;
            }
        }
        /// <summary>
        /// Encrypts data, using a boolean setting whether or not to protect the data for the current user or for the machine as a whole
        /// </summary>
        /// <returns>The encrypted data</returns>
        public byte[] ProtectData(byte[] data, bool protectAsUser)
        {
            try
            {
                // CurrentUser ties the result to this Windows account, while LocalMachine lets any
                // account on the same machine decrypt it. No extra entropy is passed, so none is
                // needed to decrypt.
                if (protectAsUser)
                    return ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser);
                else
                    return ProtectedData.Protect(data, null, DataProtectionScope.LocalMachine);
            }
            catch (Exception ex)
            {
                // Failures, including a null input, are stored rather than thrown, and the caller
                // gets null instead.
                lastException = ex;
                return null;
            }

        }

        /// <summary>
        /// Decrypts by using a user's logon credentials.
        /// </summary>
        public byte[] UnprotectData(byte[] data)
        {
            try
            {
                if (protectAsUser)
                    return ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser);
                else
                    return ProtectedData.Unprotect(data, null, DataProtectionScope.LocalMachine);
            }
            catch (Exception ex)
            {
                lastException = ex;
                return null;
            }
        }

        /// <summary>
        /// Sets the protection level for the data used in these access methods
        /// </summary>
        public void setProtectAsUser(bool protectAsUser)
        {
            this.protectAsUser= protectAsUser;
        }
    }
}
