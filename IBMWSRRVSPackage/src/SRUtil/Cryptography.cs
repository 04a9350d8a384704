namespace IBM.WSRR.VSPackage.SRUtil
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Utility class to Encrypt and Decrypt passwords.
    /// </summary>
    /// <remarks>The Encrypt and Decrypt methods do not handle exceptions.</remarks>
    public class Cryptography
    {
        private static byte[] rijnKey = { 
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        private static byte[] rijnIV = { 
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Encrypt a plain text password with Rijndael (name given to USA AES coding standard). 
        /// </summary>
        /// <param name="decryptedPassword"></param>
        /// <returns>Encrypted string</returns>Base64 string
        public static string encryptPassword(string decryptedPassword)
        {
            if (decryptedPassword.Length > 0)
            {
                MemoryStream encrypted = new MemoryStream(decryptedPassword.Length * 4);
                SymmetricAlgorithm RijndaelCSP = SymmetricAlgorithm.Create();

                CryptoStream cs = new CryptoStream(
                    encrypted,
                    RijndaelCSP.CreateEncryptor(rijnKey, rijnIV),
                    CryptoStreamMode.Write);

                // UTF-8, so a character outside ASCII comes back as itself; an ASCII password gives
                // the same bytes as before.
                byte[] passwordBytes = Encoding.UTF8.GetBytes(decryptedPassword);
                cs.Write(passwordBytes, 0, passwordBytes.Length);
                cs.Close(); // need to close, so it pads output to block size with PKCS #7 padding
                return Convert.ToBase64String(encrypted.ToArray());
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Decrypt encrypted string using Rinjndael (name given to USA AES coding standard). 
        /// </summary>
        /// <param name="encryptedPassword">Base64 string.</param>
        /// <returns>decrypted password</returns>
        public static string decryptPassword(string encryptedPassword)
        {
            if (encryptedPassword.Length > 0)
            {
                byte[] decodedPassword = Convert.FromBase64String(encryptedPassword);
                MemoryStream decrypted = new MemoryStream(encryptedPassword.Length);
                SymmetricAlgorithm RijndaelCSP = SymmetricAlgorithm.Create();

                CryptoStream cs = new CryptoStream(
                    decrypted,
                    RijndaelCSP.CreateDecryptor(rijnKey, rijnIV),
                    CryptoStreamMode.Write);

                cs.Write(decodedPassword, 0, decodedPassword.Length);
                cs.Close();
                return Encoding.UTF8.GetString(decrypted.ToArray());
            }
            else
            {
                return "";
            }
        }
    }
}
