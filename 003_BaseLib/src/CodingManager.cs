using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BaseLib
{
    /// <summary>
    /// Salted SHA-256 hashes of texts and streams, used to tell whether a file was changed.
    /// </summary>
    public static class CodingManager
    {
        public static string GetHash(string text, string salt)
        {
            return Convert.ToBase64String(ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty), salt));
        }

        /// <summary>
        /// Reads the whole stream from its start, leaving it at its end, and returns the hash
        /// bytes in a new stream at position 0.
        /// </summary>
        public static MemoryStream GetHashAsStream(Stream data, string salt)
        {
            return new MemoryStream(ComputeHash(FileManager.StreamToByte(data), salt));
        }

        /// <summary>
        /// Whether the stream's content with the salt gives the expected hash bytes.
        /// </summary>
        public static bool CheckHash(Stream data, string salt, byte[] expectedHash)
        {
            return expectedHash != null && ComputeHash(FileManager.StreamToByte(data), salt).SequenceEqual(expectedHash);
        }

        private static byte[] ComputeHash(byte[] data, string salt)
        {
            var saltBytes = Encoding.UTF8.GetBytes(salt ?? string.Empty);
            using (var sha = SHA256.Create())
                return sha.ComputeHash(data.Concat(saltBytes).ToArray());
        }
    }
}
