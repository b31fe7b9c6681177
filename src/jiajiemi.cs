/*
 * Reversible string conversion using DES with one fixed 8-byte key and IV, the same in both
 * methods, and the provider's default CBC mode and PKCS7 padding. jiami UTF-8-encodes the text,
 * encrypts it and returns Base64. jiemi decodes the Base64, decrypts it and reads the bytes back
 * as UTF-8.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace norneto
{
    public class jiajiemi
    {
        public  string jiami(String value)
        {
            byte[] key = new byte[] { 0x10, 0x32, 0x54, 0x76, 0x98, 0xBA, 0xDC, 0xFE };
            byte[] iv = new byte[] { 0x10, 0x32, 0x54, 0x76, 0x98, 0xBA, 0xDC, 0xFE };
            // A null value throws here. Example: 5 UTF-8 bytes pad to one 8-byte block, giving 12
            // Base64 characters; exactly 8 bytes gain a full padding block, giving 16 bytes and 24
            // characters.
            byte[] byKey = System.Text.Encoding.UTF8.GetBytes(value); 
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();//初始化密码生成器
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, iv), CryptoStreamMode.Write);
            cs.Write(byKey, 0, byKey.Length);
            // FlushFinalBlock writes the last padded block; without it the buffer would miss the
            // final block.
            cs.FlushFinalBlock();
            return Convert.ToBase64String(ms.ToArray());

        }
        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="value">加密字符串</param>
        /// <returns>解密后的字符串</returns>
        public  string jiemi(string value)
        {
            // Null or empty input returns an empty string without decrypting.
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            byte[] key = new byte[] { 0x10, 0x32, 0x54, 0x76, 0x98, 0xBA, 0xDC, 0xFE };
            byte[] iv = new byte[] { 0x10, 0x32, 0x54, 0x76, 0x98, 0xBA, 0xDC, 0xFE };
            // Text that is not valid Base64 throws a FormatException here.
            byte[] byEnc = Convert.FromBase64String(value);

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();//初始化密码生成器
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key, iv), CryptoStreamMode.Write);
            cs.Write(byEnc, 0, byEnc.Length);
            // Ciphertext made with another key, or truncated, usually fails the padding check here
            // with a CryptographicException.
            cs.FlushFinalBlock();
            return System.Text.Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}
