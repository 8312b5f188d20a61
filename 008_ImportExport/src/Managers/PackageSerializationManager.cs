/*
 * Turns a SerializablePackage into XML and back with XmlSerializer, reading packages from a byte
 * array, a stream or a file pulled out of a zip archive. Every deserialization path ends in the
 * stream overload. That overload first rewrites the XML text to drop hex character references that
 * XmlConvert rejects as XML characters, then parses the cleaned copy and closes both streams.
 */
using System;
using System.Linq;
using System.Transactions;
using ImportExport.SerializableEntities;
using System.Xml.Serialization;
using System.IO;
using BaseLib;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Xml;

namespace ImportExport.Managers
{
    public class PackageSerializationManager
    {
        /// <summary>
        /// Keeps a matched reference unless its hex value parses and names a character that
        /// XmlConvert.IsXmlChar rejects; for example &amp;#x1F; becomes empty while &amp;#x9; is
        /// kept.
        /// </summary>
        private static MatchEvaluator matchEvaluator = new MatchEvaluator(match =>
        {
            string hexValue = match.Groups[1].Value;
            int value;
            if (int.TryParse(hexValue, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                if (value >= 0 && value <= 0xFFFF)
                {
                    return XmlConvert.IsXmlChar((char) value) ? match.Value : string.Empty;
                }
            }
            
            return match.Value;
        });
        
	/// <summary>
	/// The returned stream is left positioned at its end, so a reader must reset Position first;
	/// SerializeToBytes avoids this because ToArray ignores the position.
	/// </summary>
	public static MemoryStream Serialize(SerializablePackage package)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(SerializablePackage));
		MemoryStream stream = new MemoryStream();
		serializer.Serialize(stream, package);

		return stream;
	}

	public static byte[] SerializeToBytes(SerializablePackage package)
	{
		MemoryStream ms = Serialize(package);
		byte[] result = ms.ToArray();
		ms.Close();

		return result;
	}

	public static SerializablePackage Deserialize(string path)
	{
		MemoryStream ms = ZipManager.GetFileFromArchive(path, Module.PACKET_FILE_NAME, false);

		return Deserialize(ms);
	}

	/// <summary>
	/// Takes ownership of ms: it is closed in finally even when deserialization throws, so callers
	/// must not reuse it.
	/// </summary>
	public static SerializablePackage Deserialize(MemoryStream ms)
	{
		MemoryStream fixedMs = null;

		try
		{
			XmlSerializer serializer = new XmlSerializer(typeof(SerializablePackage));

			fixedMs = RemoveNonprintableSymbolsXML(ms);

			return (SerializablePackage)serializer.Deserialize(fixedMs);
		}
		finally
		{
			ms.Close();
			ms.Dispose(); 
			
			if (fixedMs != null)
			{
				fixedMs.Close();
				fixedMs.Dispose();
			} 
		}
	}

	public static SerializablePackage Deserialize(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);

		return Deserialize(ms);
	}

       private static MemoryStream RemoveNonprintableSymbolsXML(MemoryStream ms)
        {
            ms.Position = 0;
            string xml;

            using (StreamReader sr = new StreamReader(ms))
            {
                xml = sr.ReadToEnd();
            }
            
            MemoryStream fixedMemory = new MemoryStream();
            StreamWriter sw = new StreamWriter(fixedMemory);
            sw.Write(RemoveNonprintableSymbolsXML(xml));
            xml = null;
            sw.Flush();
            fixedMemory.Position = 0;

            return fixedMemory;
        }

        private static string RemoveNonprintableSymbolsXML(string serialized)
        {
            if (serialized == null)
            {
                return null;
            }

            // Only one or two uppercase hex digits match, so values stay within 0 to 0xFF, and
            // lowercase forms such as &#x1f; pass through unchanged.
            string result = Regex.Replace(serialized, @"&#x([0-9A-F]{1,2});", matchEvaluator);
            
            return result;
            
        }

    }
}
