using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GalbeRo.Business.Common
{
    /// <summary>
    /// Copying tile files, plainly or encrypted, and the MD5 names of tile addresses.
    /// </summary>
    public static class Ext
    {
        /// <summary>
        /// The key tile files are encrypted with.
        /// </summary>
        private const int EncryptKey = 3307;

        /// <summary>
        /// Copies a file byte for byte, making the target's folder; an existing target is replaced.
        /// </summary>
        public static void CopyTo(string sourceFile, string targetFile)
        {
            CreateFolderOf(targetFile);
            File.Copy(sourceFile, targetFile, true);
        }

        /// <summary>
        /// Writes a file's bytes to the target each XOR-ed with the key 3307 (its low and high byte
        /// in turn); encrypting the result again gives the original bytes.
        /// </summary>
        public static void Encrypt(string sourceFile, string targetFile)
        {
            byte[] data = File.ReadAllBytes(sourceFile);
            byte[] key = { (byte)(EncryptKey & 0xff), (byte)(EncryptKey >> 8) };
            for (int i = 0; i < data.Length; i++)
            {
                data[i] ^= key[i % 2];
            }
            CreateFolderOf(targetFile);
            File.WriteAllBytes(targetFile, data);
        }

        /// <summary>
        /// The MD5 of the text's UTF-8 bytes as 32 lower-case hex digits.
        /// </summary>
        public static string MD5(this string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                StringBuilder hex = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }

        private static void CreateFolderOf(string file)
        {
            string folder = Path.GetDirectoryName(file);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }
    }
}
