using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Valdavia.Framework.Utility
{
    /// <summary>
    /// 二进制序列化：an object of a [Serializable] type to bytes and back (deep copies).
    /// </summary>
    public static class SerializableHelper
    {
        public static byte[] ObjectToByte(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        public static T ByteToObject<T>(byte[] buffer)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                return (T)new BinaryFormatter().Deserialize(ms);
            }
        }
    }
}
