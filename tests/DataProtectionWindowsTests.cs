/*
 * Round-trips data through DataProtectionWindows and checks that a failed call returns null and
 * records its exception in LastException, which a later successful call leaves unchanged.
 */
using System;
using System.Security.Cryptography;
using LandeRen.Foundation.Security.DataProtect.Windows;
using Xunit;

namespace LandeRen.Foundation.Security.DataProtect.Tests
{
    public class DataProtectionWindowsTests
    {
        private static readonly byte[] Data = { 1, 2, 3, 4, 5 };

        [Fact]
        public void ProtectsForCurrentUserByDefault()
        {
            IDataProtection protection = new DataProtectionWindows();
            byte[] protectedData = protection.ProtectData(Data);
            // Protected bytes must differ from the plain input, or the round trip below would
            // prove nothing.
            Assert.NotEqual(Data, protectedData);
            Assert.Equal(Data, protection.UnprotectData(protectedData));
        }

        [Fact]
        public void MachineScopeReadsBack()
        {
            DataProtectionWindows protection = new DataProtectionWindows();
            protection.setProtectAsUser(false);
            Assert.Equal(Data, protection.UnprotectData(protection.ProtectData(Data)));
            // The two-argument overload takes the scope per call, here matching the false set
            // above.
            Assert.Equal(Data, protection.UnprotectData(protection.ProtectData(Data, false)));
            Assert.Null(protection.LastException);
        }

        [Fact]
        public void FailuresReturnNullAndKeepLastException()
        {
            DataProtectionWindows protection = new DataProtectionWindows();
            Assert.Null(protection.ProtectData(null));
            Assert.IsType<ArgumentNullException>(protection.LastException);
            // Plain bytes are not protected output, so unprotecting them fails with a
            // CryptographicException type.
            Assert.Null(protection.UnprotectData(Data));
            Exception failure = protection.LastException;
            Assert.IsAssignableFrom<CryptographicException>(failure);
            Assert.NotNull(protection.ProtectData(Data));
            // Success does not clear LastException, so it reports the latest failure rather than
            // the latest call.
            Assert.Same(failure, protection.LastException);
        }
    }
}
