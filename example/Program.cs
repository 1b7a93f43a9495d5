using System;
using System.Text;
using LandeRen.Foundation.Security.DataProtect.Windows;

namespace LandeRen.Foundation.Security.DataProtect.Example
{
    /// <summary>
    /// Protects each argument, then prints it protected in Base64 and as read back
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            IDataProtection protection = new DataProtectionWindows();
            foreach (string arg in args)
            {
                byte[] protectedData = protection.ProtectData(Encoding.UTF8.GetBytes(arg));
                Console.WriteLine(Convert.ToBase64String(protectedData));
                Console.WriteLine(Encoding.UTF8.GetString(protection.UnprotectData(protectedData)));
            }
        }
    }
}
