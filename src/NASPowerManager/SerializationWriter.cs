/*
 * Buffers values in memory with a type tag byte before each bool and string. It then stores the
 * whole buffer as one byte array in a SerializationInfo, and SerializationReader must read the
 * values back in the same order.
 */
using System.IO;
using System.Runtime.Serialization;

namespace NASPowerManager
{
    internal class SerializationWriter : BinaryWriter
    {
        /// <summary>
        /// SerializationReader fetches the buffer under this same key.
        /// </summary>
        internal const string INFOKEY = "data";

        private SerializationWriter(Stream stream) : base(stream)
        {
        }

        public static SerializationWriter GetWriter()
        {
            return new SerializationWriter(new MemoryStream());
        }

        public override void Write(bool value)
        {
            base.Write((byte)ObjType.boolType);
            base.Write(value);
        }

        public override void Write(string value)
        {
            // Null is written as a bare nullType tag with no payload, so the reader can return
            // null.
            if (value == null)
            {
                base.Write((byte)ObjType.nullType);
            }
            else
            {
                base.Write((byte)ObjType.stringType);
                base.Write(value);
            }
        }

        public void AddToInfo(SerializationInfo info)
        {
            // ToArray returns the stream's whole contents whatever its position, so no rewind is
            // needed first.
            info.AddValue(INFOKEY, ((MemoryStream)BaseStream).ToArray());
        }
    }
}
