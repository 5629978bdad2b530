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
            ReadObjType(ObjType.boolType);
            return base.ReadBoolean();
        }

        public override string ReadString()
        {
            if (ReadObjType(ObjType.stringType) == ObjType.nullType) return null;
            return base.ReadString();
        }

        private ObjType ReadObjType(ObjType expected)
        {
            ObjType objType = (ObjType)ReadByte();
            if (objType != expected && objType != ObjType.nullType)
                throw new SerializationException("Expected " + expected + ", found " + objType);
            return objType;
        }
    }
}
