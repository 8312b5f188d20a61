/*
 * Reads company and ship packets from XML bytes and writes packets out as zip archives.
 * SavePacketToFile pairs the packet stream with a hash computed from it and the company name, and
 * stores both under fixed entry names taken from Module.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;

namespace ImportExport.Services
{
    public class JournalManager
    {
        public static Entities.Export.CompanyPacket GetCompanyPacket(byte[] data)
        {
            MemoryStream st = new MemoryStream(data);

            XmlSerializer ser = new XmlSerializer(typeof(Entities.Export.CompanyPacket));
            var packet = (Entities.Export.CompanyPacket)ser.Deserialize(st);

            st.Close();

            return packet;
        }

        public static Entities.Import.ShipPacket GetShipPacket(byte[] data)
        {
            MemoryStream st = new MemoryStream(data);
            XmlSerializer ser = new XmlSerializer(typeof(Entities.Import.ShipPacket));
            var packet = (Entities.Import.ShipPacket)ser.Deserialize(st);

            st.Close();

            return packet;
        }

        /// <summary>
        /// Wraps the given bytes in a stream that is closed here once the archive has been written.
        /// </summary>
        public static void SavePacketFromDBToFile(byte[] data, string packetFileName)
        {
            MemoryStream st = new MemoryStream(data);

            SavePacketToFile(st, packetFileName);

            st.Close();
        }

        public static void SavePacketToFile(MemoryStream packetSteam, string packetFileName)
        {
            MemoryStream hashStream = BaseLib.CodingManager.GetHashAsStream(packetSteam, BaseLib.AppManager.CommonInfo.CompanyName);
            // Rewound after hashing so that the archive stores the packet from its first byte.
            packetSteam.Position = 0;

            Dictionary<string, MemoryStream> files = new Dictionary<string, MemoryStream>() 
                        { 
                            { Module.PACKET_HASH_FILE_NAME, hashStream}, 
                            { Module.PACKET_FILE_NAME, packetSteam}
                        };
            BaseLib.ZipManager.CreateArchive(packetFileName, files);
            
            // Only the hash stream is closed here; the packet stream stays open and belongs to the
            // caller.
            hashStream.Close();
        }
    }
}
