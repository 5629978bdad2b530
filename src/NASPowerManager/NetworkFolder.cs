/*
 * Holds one network share's name, description, server and credentials, and serializes them through
 * custom ISerializable code. GetObjectData writes a version string, then for server name, name,
 * description, user and password in that order a flag saying whether the value is empty, followed
 * by the value only when it is not. The deserialization constructor reads back the same sequence.
 * The UNC path is not stored but built from server and name each time.
 */
using System;
using System.Xml.Serialization;

namespace NASPowerManager
{
    [Serializable]
    public class NetworkFolder : System.Runtime.Serialization.ISerializable
    {
        string m_Name;
        string m_Description;
        string m_User;
        string m_UNC;
        string m_Password;
        string m_ServerName;

        /// <summary>
        /// Starts every field as an empty string rather than null.
        /// </summary>
        public NetworkFolder()
        {
            m_Name = ""; 
            m_Description = "";
            m_ServerName = "";
            m_User = "";
            m_Password = "";
            m_UNC = ""; 
        }

        public NetworkFolder(string name, string description, string serverName, string user, string password)
        {
            m_Name = name;
            m_Description = description;
            m_ServerName = serverName;
            m_User = user;
            m_Password = password;
            m_UNC = UNC;
        }

        public NetworkFolder(System.Runtime.Serialization.SerializationInfo serializationInfo, System.Runtime.Serialization.StreamingContext context)
        {
            SerializationReader reader = SerializationReader.GetReader(serializationInfo);
            string version = reader.ReadString();
            if (version == "1.0.0.0")
            {
                // The order must match GetObjectData exactly, since each flag tells whether a
                // string follows it in the stream.
                if (!reader.ReadBoolean()) m_ServerName = reader.ReadString();
                if (!reader.ReadBoolean()) m_Name = reader.ReadString();
                if (!reader.ReadBoolean()) m_Description = reader.ReadString();
                if (!reader.ReadBoolean()) m_User = reader.ReadString();
                if (!reader.ReadBoolean()) m_Password = reader.ReadString();
            }
        }

        public override string ToString()
        {
            return m_Name;
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            SerializationWriter sw = SerializationWriter.GetWriter();

            sw.Write("1.0.0.0");
            sw.Write(string.IsNullOrEmpty(m_ServerName)); 
            if (!string.IsNullOrEmpty(m_ServerName)) sw.Write(m_ServerName);

            sw.Write(string.IsNullOrEmpty(m_Name)); 
            if(!string.IsNullOrEmpty(m_Name)) sw.Write(m_Name);

            sw.Write(string.IsNullOrEmpty(m_Description));  
            if (!string.IsNullOrEmpty(m_Description)) sw.Write(m_Description);

            sw.Write(string.IsNullOrEmpty(m_User));  
            if (!string.IsNullOrEmpty(m_User)) sw.Write(m_User);

            sw.Write(string.IsNullOrEmpty(m_Password));  
            if (!string.IsNullOrEmpty(m_Password)) sw.Write(m_Password);

            sw.AddToInfo(info);
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        public string UNC
        {
            // With server NAS1 and name Media this gives \\NAS1\Media.
            get { return "\\\\" + m_ServerName + "\\" + m_Name; }
        }
        public string Server
        {
            get { return m_ServerName; }
            set { m_ServerName = value; }
        }
        public string User
        {
            get { return m_User; }
            set { m_User = value; }
        }
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

    }
}
