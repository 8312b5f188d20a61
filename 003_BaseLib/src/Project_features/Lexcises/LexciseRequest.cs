/*
 * Serializable request carrying PublicInfo and raw bytes in RequestContent; RequestData is
 * excluded from XML, so its RequestInfo exists only in memory.
 */
using System;
using System.Xml.Serialization;

using BaseLib.OS;

namespace BaseLib.Project_features.Lexcises
{
    [Serializable]
    public class LexciseRequest
    {
        public PublicInfo PublicData { get; set; }
        public byte[] RequestContent { get; set; }
        [XmlIgnore]
        public RequestInfo RequestData { get; set; }

        public LexciseRequest()
        {
            PublicData = new PublicInfo();
            RequestData = new RequestInfo();
        }
    }
}
