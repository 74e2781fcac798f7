using System.IO;
using System.Security.Cryptography;

namespace Valralio.Shared.Helpers
{
    /// <summary>
    /// Saves downloaded recordings encrypted (AES-256, key derived from the pass phrase with a
    /// random salt) and reads them back. A file holds the salt, the IV, then the cipher text.
    /// </summary>
    public static class CryptoHelp
    {
        const int Salt_Size = 16;
        const int Key_Iterations = 10000;

        /// <summary>
        /// Encrypts everything written to the stream into the file at path.
        /// </summary>
        public static void EncryptFileInMemory(MemoryStream input, string path, string key)
        {
            byte[] salt = new byte[Salt_Size];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);

            using (Aes aes = Make_Aes(key, salt))
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                aes.GenerateIV();
                fs.Write(salt, 0, salt.Length);
                fs.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(fs, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = input.ToArray();
                    cs.Write(data, 0, data.Length);
                }
            }
        }

        /// <summary>
        /// Reads back a file saved by EncryptFileInMemory; throws CryptographicException when the
        /// key does not fit or the file was not saved that way.
        /// </summary>
        public static MemoryStream DecryptFileInMemory(string path, string key)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                byte[] salt = new byte[Salt_Size];
                byte[] iv = new byte[16];
                if (fs.Read(salt, 0, salt.Length) != salt.Length || fs.Read(iv, 0, iv.Length) != iv.Length)
                    throw new CryptographicException("Not an encrypted log file.");

                using (Aes aes = Make_Aes(key, salt))
                using (CryptoStream cs = new CryptoStream(fs, aes.CreateDecryptor(aes.Key, iv), CryptoStreamMode.Read))
                {
                    MemoryStream output = new MemoryStream();
                    cs.CopyTo(output);
                    output.Position = 0;
                    return output;
                }
            }
        }

        static Aes Make_Aes(string key, byte[] salt)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(key, salt, Key_Iterations))
                aes.Key = kdf.GetBytes(32);
            return aes;
        }
    }
}
