/*
 * Serializable pair of PublicInfo and Restriction; the constructor creates both, so neither is
 * null on a fresh instance.
 */
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;
using BaseLib.OS;

namespace BaseLib.Project_features.Lexcises
{
    [Serializable]
    public class Lexcise
    {
        public PublicInfo PublicData { get; set; }
        public Restriction RestrictionData { get; set; }

        public Lexcise()
        {
            PublicData = new PublicInfo();
            RestrictionData = new Restriction();
        }

    }
}
