/*
 * Serializable wrapper around a single byte array named Content.
 */
using System;

namespace BaseLib.Project_features.Lexcises
{
    [Serializable]
    public class Signature
    {
        public byte[] Content { get; set; }
    }
}
