using System;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;

namespace MeRcon
{
    public class FileHandler
    {
        public static string getAppPath()
        {
            // Every data file lives under the roaming application-data folder in a MeRcon
            // subfolder, and the returned path always ends with a backslash so callers can append
            // a file name.
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MeRcon" + "\\";
        }
        //save an object to the harddrive
        protected static void saveFile(string file,object obj)
        {
            try
            {
                using (Stream stream = File.Open(file, FileMode.Create))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(stream, obj);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Returns null when the file does not exist. Errors while reading or deserializing
        /// propagate to the caller.
        /// </summary>
        protected static object readFile(string file)
        {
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
        /// <summary>
        /// A fresh random key and IV are made for every save. They are written RSA-encrypted in
        /// front of the data so each file carries its own key.
        /// </summary>
        protected static void saveEncryptedFile(string file, object obj)
        {
            var rijndael = new RijndaelManaged();
            rijndael.GenerateKey();
            rijndael.GenerateIV();
            ICryptoTransform transform = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);
            using (Stream stream = File.Create(file))
            {
                // The file layout is the RSA-encrypted key, then the RSA-encrypted IV, then the
                // encrypted serialized object. readEncryptedFile must read them in the same order.
                byte[] kBlob = encryptData(rijndael.Key);
                stream.Write(kBlob, 0, kBlob.Length);
                byte[] ivBlob = encryptData(rijndael.IV);
                stream.Write(ivBlob, 0, ivBlob.Length);
                // Disposing the CryptoStream flushes the final padded block before the file stream
                // closes. Without it the file would be cut short.
                using (CryptoStream cs = new CryptoStream(stream, transform, CryptoStreamMode.Write))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(cs, obj);
                }
            }
            rijndael.Dispose();
        }
        protected static object readEncryptedFile(string file)
        {
            // An RSA ciphertext is as long as the key modulus, so these 256-byte buffers assume a
            // 2048-bit RSA key. A different key size would misalign the stream.
            byte[] kBlob = new byte[256];
            byte[] ivBlob = new byte[256];
            using (Stream stream = File.OpenRead(file))
            {
                var rijndael = new RijndaelManaged();
                stream.Read(kBlob, 0, kBlob.Length);
                stream.Read(ivBlob, 0, ivBlob.Length);
                rijndael.Key = decryptData(kBlob);
                rijndael.IV = decryptData(ivBlob);
                ICryptoTransform transform = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
                // The stream is now past both 256-byte blobs, so decryption starts exactly at the
                // serialized data.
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
        private static string getPublicKey()
        {
            return "<RSAKeyValue><Modulus>1NCyaThTONUJOKhk3imqXHeb/Coxlcx86RTITj2UpZYB81rqKumJaAkePNrZOqf3uJk4nYI3KQB3lkZeEfEn6fmkbfCUY4PfdTJIiLVWrzDTeWDqURX+DYtrSB/41MZQCA9eevhQXRQ1bnvmjXQ38lc6BFI7uPex+CbN4b3LmZGc29P/eKtYmIzlUZEApKp6FzvmDMXqUQ82vtxw7T9GcEC6mCDEwDI1gaB45lbPI6ecUSgk+w4wAw/ZoOoz1n4AO70xpC/kvPUPHbA/Zj1jaew01cN678jvUbj3bcfkWL/vwZCW+vTezYgc3rRsJYRi9ea1BQuK9AmdTFSbsS8INw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        }
        private static string getPrivateKey()
        {
            return "RSA_PRIVATE_KEY_XML_PLACEHOLDER";
        }
        
        private static byte[] encryptData(byte[] data)
        {
            // ProviderType 1 selects the PROV_RSA_FULL provider, the same one used when keys are
            // generated.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters() { ProviderType = 1 });
            rsa.FromXmlString(getPublicKey());
            // false selects PKCS#1 v1.5 padding rather than OAEP. decryptData must use the same
            // setting.
            return rsa.Encrypt(data,false);
        }
        private static byte[] decryptData(byte[] buf)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters() { ProviderType = 1 });
            rsa.FromXmlString(getPrivateKey());
            return rsa.Decrypt(buf, false);
        }
    }
}
