using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TouchControl
{
    /// <summary>
    /// Protects short strings that are stored in the settings and the config files or handed to
    /// clients: the web remote password, HTTP auth ids and passwords, "httpauth" properties and
    /// button codes. The text is AES-encrypted with a fresh IV and sealed with an HMAC, and the
    /// result is written as "*" followed by URL-safe base64 without padding, so it holds no ':'
    /// and no XML, URL or macro separator. Decrypt answers "" for anything that is not such a
    /// cipher (plain text, plain base64, a damaged value), which callers take as "not
    /// encrypted".
    /// </summary>
    internal static class Crypto
    {
        // The key of this program. Changing it makes every stored cipher unreadable.
        private const string Key = "TouchControl Server/crypto key 1/7c1e9a52d4b03f68";

        // Marks a cipher. It is not a base64 character, so base64 decoding of a cipher fails.
        private const string Prefix = "*";

        private const int BlockSize = 16;
        private const int TagSize = 16;

        private static readonly byte[] aesKey = DeriveKey("encrypt");
        private static readonly byte[] macKey = DeriveKey("sign");

        internal static string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }

            using (Aes aes = Aes.Create())
            {
                aes.Key = aesKey;
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(text);
                        byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                        ms.Write(cipher, 0, cipher.Length);
                    }
                    byte[] data = ms.ToArray();
                    ms.Write(Tag(data, data.Length), 0, TagSize);
                    return Prefix + Convert.ToBase64String(ms.ToArray()).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                }
            }
        }

        internal static string Decrypt(string text)
        {
            try
            {
                if (text == null || !text.StartsWith(Prefix))
                {
                    return "";
                }

                string b64 = text.Substring(Prefix.Length).Replace('-', '+').Replace('_', '/');
                byte[] data = Convert.FromBase64String(b64.PadRight(b64.Length + (4 - b64.Length % 4) % 4, '='));
                int cipherLength = data.Length - BlockSize - TagSize;
                if (cipherLength < BlockSize || cipherLength % BlockSize != 0)
                {
                    return "";
                }

                // The tag is checked before anything is decrypted, so foreign text never turns
                // into garbage.
                byte[] tag = Tag(data, data.Length - TagSize);
                int diff = 0;
                for (int i = 0; i < TagSize; i++)
                {
                    diff |= tag[i] ^ data[data.Length - TagSize + i];
                }
                if (diff != 0)
                {
                    return "";
                }

                using (Aes aes = Aes.Create())
                {
                    aes.Key = aesKey;
                    byte[] iv = new byte[BlockSize];
                    Array.Copy(data, 0, iv, 0, BlockSize);
                    aes.IV = iv;
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        byte[] plain = decryptor.TransformFinalBlock(data, BlockSize, cipherLength);
                        return Encoding.UTF8.GetString(plain);
                    }
                }
            }
            catch
            {
                return "";
            }
        }

        private static byte[] Tag(byte[] data, int length)
        {
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
            {
                byte[] tag = new byte[TagSize];
                Array.Copy(hmac.ComputeHash(data, 0, length), tag, TagSize);
                return tag;
            }
        }

        private static byte[] DeriveKey(string purpose)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(purpose + ":" + Key));
            }
        }
    }
}
