/*
 * Encrypts and decrypts strings with AES, turning UTF-8 text into Base64 and back. Both directions
 * call CreateAes, which derives the same key from the fixed phrase and salt every time. Encrypt
 * generates a random IV on each call and puts it in front of the ciphertext, and Decrypt reads it
 * back from there.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Norroto.West.Core.Utility
{
    /// <summary>
    /// 設定ファイル（接続ファイルなど）の暗号化と復号（AES、Base64の文字列）
    /// </summary>
    public static class SharedCrypto
    {
        /// <summary>鍵を作る文字列</summary>
        private const string PASS_PHRASE = "Norroto.West.SharedCrypto";

        /// <summary>鍵を作るソルト</summary>
        private static readonly byte[] SALT = Encoding.ASCII.GetBytes("NorrotoWest");

        /// <summary>
        /// 文字列を暗号化します（先頭に初期化ベクトルを付けたBase64）。
        /// </summary>
        public static string Encrypt(string plainText)
        {
            using (Aes aes = CreateAes())
            {
                // A new IV on each call means the same text encrypts to a different string every
                // time.
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    // The CryptoStream must be disposed before ToArray runs, so the final padded
                    // block is written to the memory stream.
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(plainText);
                        cs.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// Encrypt の文字列を復号します。暗号化されていない文字列は例外になります。
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            // Surrounding whitespace is ignored, and text that is not Base64 throws
            // FormatException before any decryption is tried.
            byte[] data = Convert.FromBase64String(cipherText.Trim());
            using (Aes aes = CreateAes())
            {
                // The AES block size is 128 bits, so the IV is the first 16 bytes; input of 16
                // bytes or fewer holds no ciphertext and is rejected.
                byte[] iv = new byte[aes.BlockSize / 8];
                if (data.Length <= iv.Length)
                {
                    throw new CryptographicException("暗号化された文字列ではありません。");
                }
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // Only the bytes after the IV are decrypted; a different key or damaged data
                    // usually fails padding removal and throws CryptographicException.
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        /// <summary>鍵を設定したAES</summary>
        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            // PBKDF2 with 1000 iterations yields 32 bytes, so AES runs with a 256-bit key; the
            // caller disposes the returned Aes.
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(PASS_PHRASE, SALT, 1000))
            {
                aes.Key = key.GetBytes(32);
            }
            return aes;
        }
    }
}
