/*
 * Stores and loads objects with BinaryFormatter at paths the callers pass in, either plainly or
 * encrypted. For an encrypted save, saveEncryptedFile makes a new Rijndael key and IV, encrypts
 * each with the embedded RSA public key, and writes the two blobs ahead of the encrypted payload.
 * readEncryptedFile reads them back in the same order, decrypts them with the embedded private key
 * and then decrypts the payload. The plain helpers differ on errors: saveFile reports failures in
 * a message box, while readFile returns null only for a missing file and lets other exceptions
 * reach the caller.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace MeRcon
{
    public class FileHandler
    {
        public static string getAppPath()
        {
            // The trailing backslash lets callers append a file name directly. The folder is not
            // created here.
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MeRcon" + "\\";
        }
        //save an object to the harddrive
        protected static void saveFile(string file,object obj)
        {
            try
            {
                // FileMode.Create truncates an existing file before the new content is written.
                using (Stream stream = File.Open(file, FileMode.Create))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // The object graph must be serializable, or Serialize throws and the catch
                    // below reports it.
                    bf.Serialize(stream, obj);
                }
            }
            catch (Exception e)
            {
                // No exception leaves this method, so callers cannot tell whether the save
                // succeeded.
                MessageBox.Show("Could not save " + file + ":\n" + e.Message, "Error");
            }
        }
        protected static object readFile(string file)
        {
            // Only a missing file gives null. A file that exists but cannot be opened or
            // deserialized throws.
            if (File.Exists(file))
            {
                using (Stream stream = File.Open(file, FileMode.Open))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    return bf.Deserialize(stream);
                }
            }
            return null;
        }
        protected static void saveEncryptedFile(string file, object obj)
        {
            // The defaults give a 256-bit key and a 128-bit block, so the IV is 16 bytes, in CBC
            // mode with PKCS7 padding.
            var rijndael = new RijndaelManaged();
            rijndael.GenerateKey();
            rijndael.GenerateIV();
            ICryptoTransform transform = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);
            using (Stream stream = File.Create(file))
            {
                // RSA output is as long as the key modulus. readEncryptedFile reads exactly 256
                // bytes for each blob, so the two methods agree only when the modulus is 256 bytes
                // long.
                byte[] kBlob = encryptData(rijndael.Key);
                stream.Write(kBlob, 0, kBlob.Length);
                byte[] ivBlob = encryptData(rijndael.IV);
                stream.Write(ivBlob, 0, ivBlob.Length);
                // Disposing the CryptoStream writes the final padded block. Without that, the last
                // block of the payload would be missing.
                using (CryptoStream cs = new CryptoStream(stream, transform, CryptoStreamMode.Write))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(cs, obj);
                }
            }
            // The key material is released only after both using blocks have closed the file.
            rijndael.Dispose();
        }
        protected static object readEncryptedFile(string file)
        {
            // These fixed 256-byte buffers must match the blob size that saveEncryptedFile writes.
            byte[] kBlob = new byte[256];
            byte[] ivBlob = new byte[256];
            using (Stream stream = File.OpenRead(file))
            {
                var rijndael = new RijndaelManaged();
                // The blobs are read in the order they were written, key first and then IV.
                stream.Read(kBlob, 0, kBlob.Length);
                stream.Read(ivBlob, 0, ivBlob.Length);
                rijndael.Key = decryptData(kBlob);
                rijndael.IV = decryptData(ivBlob);
                ICryptoTransform transform = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
                // The stream is now positioned after the two blobs, so decryption starts at the
                // first payload byte.
                using (CryptoStream cs = new CryptoStream(stream, transform, CryptoStreamMode.Read))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    return bf.Deserialize(cs);
                }
            }
        }
        /*
        File encryption algorithms
        */
        protected static void generateKeys(int keysize = 2048)
        {
            // Builds an RSA key pair of keysize bits with an archivable exchange key, and exports
            // both halves as XML. Any exception is swallowed.
            try
            {
                CspParameters cspParams = new CspParameters();
                cspParams.ProviderType = 1;     // PROV_RSA_FULL
                cspParams.Flags = CspProviderFlags.UseArchivableKey;
                cspParams.KeyNumber = (int)KeyNumber.Exchange;
                RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider(keysize, cspParams);
                string PubKey = rsaProvider.ToXmlString(false); // false = PublicKey, true = PrivateKey				
                string PrivateKey = rsaProvider.ToXmlString(true);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns the public key in the XML form that FromXmlString accepts. encryptData uses it.
        /// </summary>
        private static string getPublicKey()
        {
            return "<RSAKeyValue><Modulus>gr2JKhlTJkx9ojIAdmKFNtBiGKaHXJF7EhkIz88eCjTlB9ligUkXmIA+uVSBlRRbzbKeLfrRDBLTYnYvGQuKk74I5BENANAXD3RaCbEhUJHY+VNMjH9aJ8mhu/cPLmupJ0sWYwGu7QE36IJGkD5lwwJ37a+cvpp6QwSsottLtLUoJqP/r11cKf32ZrfbzKQXf81lTEaC6xE5oJpy7Bh7J3nzXIwgmN/BZn/mC2TtyC+wivkCw0WhsCKHcwglqy6f/U23F/XTQUf4gO9A4wZHrX1Ysfz7Uvg46WqegdleNA1bWAw39vS/ivp4iryUx+V7lRSeqkRsRXwCWkA8rkwH2w==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        }
        /// <summary>
        /// Holds the private parameters that Decrypt needs. Its modulus must be the public key's,
        /// or decryptData cannot undo encryptData.
        /// </summary>
        private static string getPrivateKey()
        {
            return "<RSAKeyValue><Modulus>gr2JKhlTJkx9ojIAdmKFNtBiGKaHXJF7EhkIz88eCjTlB9ligUkXmIA+uVSBlRRbzbKeLfrRDBLTYnYvGQuKk74I5BENANAXD3RaCbEhUJHY+VNMjH9aJ8mhu/cPLmupJ0sWYwGu7QE36IJGkD5lwwJ37a+cvpp6QwSsottLtLUoJqP/r11cKf32ZrfbzKQXf81lTEaC6xE5oJpy7Bh7J3nzXIwgmN/BZn/mC2TtyC+wivkCw0WhsCKHcwglqy6f/U23F/XTQUf4gO9A4wZHrX1Ysfz7Uvg46WqegdleNA1bWAw39vS/ivp4iryUx+V7lRSeqkRsRXwCWkA8rkwH2w==</Modulus><Exponent>AQAB</Exponent><P>o86A1WT+gWhdTUtNtC6B7wvlJbEVP9OQ9UTqgUe3hf5qHL5Ws0poUiJuFREPr3VJBPylAy1SE8e69tfHB5kFvyadEeSUFq7M8JIGl0y0yYVcYfhrgrrUeCTxG2SG2wMGRszE0QpiWgSXz3mm98Cjk0W6yup0zQkB+5OkFUKjf/M=</P><Q>zFLLuHag9PaOdmy0pP4h1JpYmnF9fC0y0lmnv49SgT/tEo84nTLLhNS3B7R9LRhQoNlAKt+l2Esk4ujmGKIVulF9/k0NxAqjorA05ojMhATfb4rtMVy3ZiHSpNC3pzJ2kSxQwYh7Wfob6AZanrCsH3KoxVcZPuMjnQoerL06unk=</Q><DP>drQ64GkjlZuPoWekk6HwPs6b68h74ZjrPxIF7lGOSOeo9dNo+Nw+5OZWZ6XJfBi+JYMAAWFiTTs73Y1YicT2SSMuR70hI57gnKT1accIa9DctZJUNpQ1TCtZHcSnhSaX8c6KAgJIa3tQl+VMfdV3tE2fo1Rr9/lDGpBPI6j62sk=</DP><DQ>eiNkNDh1rvlT3+bLdXWUs4owPOJqqLg8ERIW/KOoJisYhGeo6A9dKWIepzR1P2exivVTLk3SzaDdw+aE5WS+qEnejw1wlSfm+XFrrgNIfgKLrhnWABP0bdD6IhvCLOg1iEJ9Y7M6SWcBF4n00be6rHHWAWE3bihJOa6693eGi8E=</DQ><InverseQ>OSdlxxhKBzrWBz1C+1EH4+/t15W/CiC9JchfniMAKTXDOLe1gWOOEqGZzlacG4ZVR4HT0f2pB30mA74Q5recyx73Qg+0JqwJfVQ82y85gLwmM9RlK4QKGxsqAQxjBJifqE7LCXvUayzu9iiSR0fUMuM61JD2PbpTxsenCYrG5BQ=</InverseQ><D>YW1o9+xjYFkEDoiAe7gzWYO0dnYyzTLEqdnqDSJlWmnMeyruEzYq1URMecOVxUikmQcQhWcxvXOR/v/fXSSSokKtUXe7Xu2zIZstNafAEdB+Bl6i3thQkPHbCr2znH4yUcvM5P7uIkQUK7pZZ0h4gPgn8wI5Jnjrv2GOXNZa9lAvRBvEAWyz/76R8kvlCeL0mV5IUGleRGBuI0GEQNjCW+vCewC+/MACNfVLpDa9sBD77bDXhPsn6gc0dYMK7Ff5Dq2OXnoY7PIAytce9cYwuXEtkf5t7sRyTl9XrXKBmpSKsYvP+GSMAH8BgEOVIWUBiCSRfkraRfj1VreTYsUEoQ==</D></RSAKeyValue>";
        }
        
        private static byte[] encryptData(byte[] data)
        {
            // Uses the same provider type as generateKeys.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters() { ProviderType = 1 });
            rsa.FromXmlString(getPublicKey());
            // false selects PKCS#1 v1.5 padding rather than OAEP. That limits the input to 11
            // bytes less than the modulus length, which the 32-byte key and 16-byte IV fit within.
            return rsa.Encrypt(data,false);
        }
        private static byte[] decryptData(byte[] buf)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters() { ProviderType = 1 });
            rsa.FromXmlString(getPrivateKey());
            // The padding flag must match the one encryptData used, or decryption fails.
            return rsa.Decrypt(buf, false);
        }
    }
}
