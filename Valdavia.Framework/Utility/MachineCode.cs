using System;
using System.Security.Cryptography;
using System.Text;

namespace Valdavia.Framework.Utility
{
    /// <summary>
    /// 机器码：identifies this machine in usage records.
    /// </summary>
    public class MachineCode
    {
        private static readonly MachineCode current = new MachineCode();

        public static MachineCode CurrentMachineCode
        {
            get { return current; }
        }

        private MachineCode()
        {
            string source = Environment.MachineName + "|" + Environment.OSVersion.VersionString + "|" + Environment.ProcessorCount;
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(source));
                Hash = BitConverter.ToString(hash).Replace("-", "");
            }
        }

        /// <summary>
        /// Hex MD5 of the machine's name, system and processor count.
        /// </summary>
        public string Hash { get; private set; }
    }
}
