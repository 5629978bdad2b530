/*
 * Reads back the byte array that SerializationWriter stored in a SerializationInfo, skipping the
 * one-byte type tag the writer puts before each bool and string.
 */
using System.IO;
using System.Runtime.Serialization;

namespace NASPowerManager
{
    internal class SerializationReader : BinaryReader
    {
        private SerializationReader(Stream stream) : base(stream)
        {
        }

        public static SerializationReader GetReader(SerializationInfo info)
        {
            byte[] data = (byte[])info.GetValue(SerializationWriter.INFOKEY, typeof(byte[]));
            return new SerializationReader(new MemoryStream(data));
        }

        public override bool ReadBoolean()
        {
            // Skips the tag byte without checking its value.
            ReadByte();
            return base.ReadBoolean();
        }

        public override string ReadString()
        {
            // A nullType tag has no string data after it.
            if ((ObjType)ReadByte() == ObjType.nullType) return null;
            return base.ReadString();
        }
    }
}
