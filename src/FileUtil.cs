/*
 * Computes MD5, SHA-1 and SHA-256 digests over a file's entire raw data and returns each as an
 * uppercase hex string without separators.
 */
using ELFViewerConsole.ELFModel;
using System.Security.Cryptography;

namespace ElfViewerConsole
{
    class FileUtil
    {
        public static string GetMD5Hash(BinaryFile bf)
        {
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            provider.ComputeHash(bf.FileData.RawData);
            // The digest is read from provider.Hash, which holds the result of the preceding
            // ComputeHash. BitConverter gives 'AB-CD-...', and removing the dashes leaves
            // 'ABCD...'.
            return System.BitConverter.ToString(provider.Hash).Replace("-","");
        }

        public static string GetSHA1Hash(BinaryFile bf)
        {
            SHA1CryptoServiceProvider provider = new SHA1CryptoServiceProvider();
            provider.ComputeHash(bf.FileData.RawData);
            return System.BitConverter.ToString(provider.Hash).Replace("-", "");
        }

        public static string GetSHA256Hash(BinaryFile bf)
        {
            SHA256CryptoServiceProvider provider = new SHA256CryptoServiceProvider();
            provider.ComputeHash(bf.FileData.RawData);
            return System.BitConverter.ToString(provider.Hash).Replace("-", "");
        }
    }
}
