/*
 * Draws a cryptographically random five-digit integer.
 */
using System;
using System.Security.Cryptography;

namespace SMSPanel.Domain.Models
{
    public static class CaptchaHelpers
    {
        /// <summary>
        /// Four random bytes become a uint, and modulo 89999 maps it to 0..89998; adding 10000
        /// gives 10000..99998. For example, 90000 % 89999 = 1, which yields 10001.
        /// </summary>
        public static int CreateSalt()
        {
            using (var rng = new RNGCryptoServiceProvider())
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                return 10000 + (int)(BitConverter.ToUInt32(bytes, 0) % 89999);
            }
        }
    }
}
