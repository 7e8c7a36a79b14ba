/*
 * Encrypts and decrypts strings with DES using a fixed key and IV kept as Base64 constants and one
 * shared algorithm instance. EncryptString turns the text into UTF-8 bytes, runs them through a
 * DES encryptor into memory and returns the result as Base64; DecryptString reverses each step, so
 * decrypting an encrypted string gives back the original text.
 */
namespace Spirit.Core
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// 加密解密
    /// </summary>
    public static class Des
    {
        /// <summary>
        /// 初始化向量
        /// </summary>
        private const string Civ = "Bu5msLMeEWA=";

        /// <summary>
        /// 密钥
        /// </summary>
        private const string Ckey = "Jso9gqnOHis=";

        /// <summary>
        /// 加密方法
        /// </summary>
        /// <param name="value">需要被加密的参数</param>
        /// <returns>一个加密后的字符串</returns>
        public static string EncryptString(string value)
        {
            // 使用DES密钥作为密钥
            // 使用初始化向量（IV）
            // 构造 DES 对象以加密字符串
            var encryptor = MCsp.CreateEncryptor(Convert.FromBase64String(Ckey), Convert.FromBase64String(Civ));

            // 写入传输流中的数据
            var inputBytes = Encoding.UTF8.GetBytes(value);

            // 加密后的数据流
            var memoryStream = new MemoryStream();

            // 新建一个加密流对象
            var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

            // 将数据写入到加密流的内存中
            cryptoStream.Write(inputBytes, 0, inputBytes.Length);
            // FlushFinalBlock writes the last padded block; without it the output would lack its
            // final bytes.
            cryptoStream.FlushFinalBlock();
            cryptoStream.Close();

            return Convert.ToBase64String(memoryStream.ToArray());
        }

        /// <summary>
        /// 解密方法
        /// </summary>
        /// <param name="value">需要解密的字符串</param>
        /// <returns>一个解密后的字符串</returns>
        public static string DecryptString(string value)
        {
            // A new transform is built on each call from the constants, so the shared instance's
            // own key and IV are not used by these methods.
            using (var decryptor = MCsp.CreateDecryptor(Convert.FromBase64String(Ckey), Convert.FromBase64String(Civ)))
            {
                // 将传入的Base64字符串解码
                var inputBytes = Convert.FromBase64String(value);

                var memoryStream = new MemoryStream();

                // 定义解密流，解密失败时也关闭
                using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(inputBytes, 0, inputBytes.Length);
                    // A wrong key or truncated input shows up here as a CryptographicException
                    // from the padding check; non-Base64 input has already thrown FormatException.
                    cryptoStream.FlushFinalBlock();
                    cryptoStream.Close();
                }
                // MemoryStream.ToArray still works after the crypto stream has closed the memory
                // stream.
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        private static readonly SymmetricAlgorithm MCsp = new DESCryptoServiceProvider();
    }
}
