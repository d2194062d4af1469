using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Java.IO;
using Java.Nio.FileNio;
using System.Threading;
using System.Threading.Tasks;
using Android.Net;
using Android.Graphics;
using ZXing.QrCode.Internal;
using Android.Webkit;
using static Android.Views.ViewGroup;
using Android;
using SolviVik;
using SolviVik.Class;

namespace WMMobileAndriodGUI
{
    /// <summary>
    /// Helpers for web API calls and private file storage. Members that use the context need the
    /// constructor that takes a Context; with the parameterless one they throw
    /// NullReferenceException.
    /// </summary>
    public class CommonFunctions
    {
        private ConnectivityManager _connectivityManager;
        private string contentType;
        Context myContext = null;

        public CommonFunctions()
        {

        }
        public CommonFunctions(Context currentActivityContext)
        {
            myContext = currentActivityContext;
        }
        protected ConnectivityManager ConnectivityManager
        {
            get
            {
                // Fetched once and cached on first access.
                _connectivityManager = _connectivityManager ?? (ConnectivityManager)myContext.GetSystemService(Context.ConnectivityService);
                return _connectivityManager;
            }
        }

        public async Task<TResponse> CallWebAPI<TResponse, TRequest>(TRequest tRequest, string actionName, string actionController, string apiURL)
        {
            string serviceUrl = actionController + '/' + actionName;
            using var client = new HttpClient();
            // The trailing slash makes the relative "controller/action" path resolve under the
            // last segment of apiURL. Without it, a base ending in /api would have "api" replaced
            // by the controller name.
            string BaseURL = apiURL + '/';
            client.BaseAddress = new System.Uri(BaseURL);
            client.DefaultRequestHeaders.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // TimeSpan(0, 30, 0) is a 30-minute timeout.
            client.Timeout = new TimeSpan(00, 30, 00);

            string serializedProduct = JsonConvert.SerializeObject(tRequest);
            HttpContent content = new StringContent(serializedProduct);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            using var httpresponsemessage = await client.PostAsync(serviceUrl, content);
            // Non-success status codes return default(TResponse) without an exception, so callers
            // cannot tell a failure from a null body.
            TResponse returnResult = default(TResponse);
            if (httpresponsemessage.IsSuccessStatusCode)
            {
                string responseData = httpresponsemessage.Content.ReadAsStringAsync().Result;
                returnResult = JsonConvert.DeserializeObject<TResponse>(responseData);
            }

            return returnResult;
        }

        public void ConvertToFile(byte[] byteArray, string filePath)
        {
            string filename = string.Empty;
            try
            {
                filename = System.IO.Path.GetFileName(filePath);

                String folderPath = System.IO.Path.GetDirectoryName(filePath);
                // Every '/' is removed, so "a/b/c.jpg" is stored as c.jpg in the directory that
                // GetDir creates for "ab". Only the file name keeps its own identity.
                folderPath = folderPath.Replace("/", "");

                Java.IO.File appFolder = myContext.GetDir(folderPath, FileCreationMode.Private);
                appFolder.SetReadable(true);
                Java.IO.File file = new Java.IO.File(appFolder, filename);
                file.SetReadable(true);
                // FileOutputStream truncates any existing file of the same name.
                FileOutputStream outstream = new FileOutputStream(file);
                try
                {
                    outstream.Write(byteArray);
                }
                finally
                {
                    outstream.Close();
                }

            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Symmetric string, stream and file encryption. The key text is upper-cased and trimmed first,
    /// so keys that differ only in case or surrounding spaces produce the same result.
    /// </summary>
    class Security
    {
        /// <summary>
        /// Vector IV (Initialization vector) for 256 bit key.
        /// </summary>
        private byte[] VECTOR_IV_256 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Base Key to be concatenated with Client provided Key for 256 bit key.
        /// </summary>
        private string SEED_KEY_BASE = "PLACEHOLDER_SEED_KEY_24C";

        /// <summary>
        /// Vector IV (Initialization vector) for 64 bit key.
        /// </summary>
        private byte[] VECTOR_IV_64 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };


        internal Security()
        { }


        /// <summary>
        /// Method to generate array of keys used for encryption or decryption when 256 bit AES key is selected.
        /// </summary>
        /// <param name="strKey">Client provided key as a string.</param>
        /// <returns>Array of bytes representing the key.</returns>
        private byte[] GetByteKeys256(string strKey)
        {
            System.Text.UTF8Encoding objUtf8 = null;
            byte[] bytesKeys = null;
            try
            {
                objUtf8 = new System.Text.UTF8Encoding();
                // A null key throws here. Substring(0, 24) throws if the key plus SEED_KEY_BASE is
                // shorter than 24 characters. The result is 24 characters, which is 24 bytes when
                // the text is ASCII.
                strKey = strKey.Trim().ToUpper();
                strKey += SEED_KEY_BASE;
                strKey = strKey.Substring(0, 24);
                bytesKeys = objUtf8.GetBytes(strKey);
                return bytesKeys;
            }
            catch
            {
                throw;
            }
            finally
            {
                objUtf8 = null;
            }
        }


        /// <summary>
        /// Method to generate array of keys used for encryption or decryption when DES(64 bit) key is selected.
        /// </summary>
        /// <param name="strKey">Client provided key as a string.</param>
        /// <returns>Array of bytes representing the key.</returns>
        private byte[] GetByteKeys64(string strKey)
        {

            System.Text.UTF8Encoding objUtf8 = null;
            byte[] bytesKeys = null;
            try
            {
                objUtf8 = new System.Text.UTF8Encoding();
                strKey = strKey.Trim().ToUpper();
                // Padded with spaces, then cut, to exactly 8 characters. For example, " abc"
                // becomes "ABC     ". Non-ASCII characters give more than 8 UTF-8 bytes, which DES
                // rejects as a key size.
                strKey = strKey.PadRight(8, ' ');
                strKey = strKey.Substring(0, 8);
                bytesKeys = objUtf8.GetBytes(strKey);
                return bytesKeys;
            }
            catch
            {
                throw;
            }
            finally
            {
                objUtf8 = null;
            }

        }


        /// <summary>
        /// Public method to encrypt a string using DES (64bit) key algorithm.
        /// </summary>
        /// <param name="strKey">Client provided key as a string.</param>
        /// <param name="strString">String to be encrypted.</param>
        /// <returns>Encrypted string.</returns>
        internal string Encrypt64(string strKey, string strString)
        {

            try
            {
                return Encrypt(strKey, strString);


            }
            catch
            {
                throw;
            }

        }


        /// <summary>
        /// Public method to decrypt a string using DES (64bit) key algorithm.
        /// </summary>
        /// <param name="strKey">Client provided key as a string.</param>
        /// <param name="strString">String to be decrypted.</param>
        /// <returns>Decrypted string.</returns>
        internal string Decrypt64(string strKey, string strString)
        {
            try
            {
                return Decrypt(strKey, strString);


            }
            catch
            {
                throw;
            }

        }


        /// <summary>
        /// Method to encrypt a string using DES (64bit) key algorithm.
        /// </summary>
        /// <param name="strKey">Client provided key as a string.</param>
        /// <param name="strString">String to be encrypted.</param>
        /// <returns>Encrypted string.</returns>
        internal string Encrypt(string strKey, string strString)
        {

            System.Text.UTF8Encoding objUtf8Encode = null;
            byte[] byteKeys = null;
            byte[] bytIn = null;
            System.IO.MemoryStream objMemStrmout = null;
            System.Security.Cryptography.CryptoStream objcs = null;
            System.Security.Cryptography.SymmetricAlgorithm objSymm = null;
            string strReturn = "";

            try
            {
                byteKeys = GetByteKeys64(strKey);
                objUtf8Encode = new System.Text.UTF8Encoding();
                bytIn = objUtf8Encode.GetBytes(strString);
                objMemStrmout = new System.IO.MemoryStream();
                objSymm = new System.Security.Cryptography.DESCryptoServiceProvider();
                objcs = new System.Security.Cryptography.CryptoStream(objMemStrmout, objSymm.CreateEncryptor(byteKeys, VECTOR_IV_64), System.Security.Cryptography.CryptoStreamMode.Write);
                objcs.Write(bytIn, 0, bytIn.Length);
                // FlushFinalBlock adds the padding. Without it the last partial block would be
                // missing from the output.
                objcs.FlushFinalBlock();
                strReturn = System.Convert.ToBase64String(objMemStrmout.ToArray());
                return strReturn;
            }
            catch
            {
                throw;
            }
            finally
            {
                objUtf8Encode = null;
                byteKeys = null;
                bytIn = null;
                objMemStrmout = null;
                objSymm = null;
                objcs = null;
            }
        }


        /// <summary>
        /// Method to decrypt a string using DES (64bit) key algorithm.
        /// </summary>
        /// <param name="strKey">Client provided key as a string.</param>
        /// <param name="strString">String to be decrypted.</param>
        /// <returns>Decrypted string.</returns>
        internal string Decrypt(string strKey, string strString)
        {
            System.Text.UTF8Encoding objUtf8Encode = null;
            byte[] byteKeys = null;
            byte[] bytIn = null;
            System.IO.MemoryStream objMemStrmout = null;
            string strReturn = "";
            System.Security.Cryptography.SymmetricAlgorithm objSymm = null;
            System.Security.Cryptography.CryptoStream objcs = null;

            try
            {
                byteKeys = GetByteKeys64(strKey);
                objUtf8Encode = new System.Text.UTF8Encoding();
                // Malformed base64 throws FormatException here.
                bytIn = System.Convert.FromBase64String(strString);
                objMemStrmout = new System.IO.MemoryStream();
                objSymm = new System.Security.Cryptography.DESCryptoServiceProvider();
                objcs = new System.Security.Cryptography.CryptoStream(objMemStrmout, objSymm.CreateDecryptor(byteKeys, VECTOR_IV_64), System.Security.Cryptography.CryptoStreamMode.Write);
                objcs.Write(bytIn, 0, bytIn.Length);
                // The padding is checked and removed here. A wrong key or corrupted data usually
                // throws CryptographicException at this point.
                objcs.FlushFinalBlock();
                strReturn = objUtf8Encode.GetString(objMemStrmout.ToArray());
                return strReturn;
            }
            catch
            {
                throw;
            }
            finally
            {
                objUtf8Encode = null;
                byteKeys = null;
                bytIn = null;
                objMemStrmout = null;
                objSymm = null;
                objcs = null;
            }
        }


        /// <summary>
        /// Method to encrypt a string using AES 256 (256bit) key algorithm.
        /// </summary>
        /// <param name="strKey">Client provided key as a string.</param>
        /// <param name="strString">String to be encrypted.</param>
        /// <returns>Encrypted string.</returns>
        internal string Encrypt256(string strKey, string strString)
        {
            System.Text.UTF8Encoding objUtf8Encode = null;
            byte[] byteKeys = null;
            byte[] bytIn = null;
            System.IO.MemoryStream objMemStrmout = null;
            System.Security.Cryptography.CryptoStream objcs = null;
            string strReturn = "";
            System.Security.Cryptography.SymmetricAlgorithm objSymm = null;

            try
            {

                byteKeys = GetByteKeys256(strKey);
                objUtf8Encode = new System.Text.UTF8Encoding();
                bytIn = objUtf8Encode.GetBytes(strString);
                objMemStrmout = new System.IO.MemoryStream();
                objSymm = new System.Security.Cryptography.RijndaelManaged();
                objcs = new System.Security.Cryptography.CryptoStream(objMemStrmout, objSymm.CreateEncryptor(byteKeys, VECTOR_IV_256), System.Security.Cryptography.CryptoStreamMode.Write);
                objcs.Write(bytIn, 0, bytIn.Length);
                objcs.FlushFinalBlock();
                strReturn = System.Convert.ToBase64String(objMemStrmout.ToArray());
                return strReturn;
            }
            catch
            {
                throw;
            }
            finally
            {
                objUtf8Encode = null;
                byteKeys = null;
                bytIn = null;
                objMemStrmout = null;
                objSymm = null;
                objcs = null;
            }
        }

        /// <summary>
        /// Method to decrypt a string using AES 256 (256bit) key algorithm.
        /// </summary>
        /// <param name="strKey">Client provided key as a string.</param>
        /// <param name="strString">String to be decrypted.</param>
        /// <returns>Decrypted string.</returns>
        internal string Decrypt256(string strKey, string strString)
        {

            System.Text.UTF8Encoding objUtf8Encode = null;
            byte[] byteKeys = null;
            byte[] bytIn = null;
            System.IO.MemoryStream objMemStrmout = null;
            System.Security.Cryptography.CryptoStream objcs = null;
            string strReturn = "";
            System.Security.Cryptography.SymmetricAlgorithm objSymm = null;

            try
            {
                byteKeys = GetByteKeys256(strKey);
                objUtf8Encode = new System.Text.UTF8Encoding();
                bytIn = System.Convert.FromBase64String(strString);
                objMemStrmout = new System.IO.MemoryStream();
                objSymm = new System.Security.Cryptography.RijndaelManaged();
                objcs = new System.Security.Cryptography.CryptoStream(objMemStrmout, objSymm.CreateDecryptor(byteKeys, VECTOR_IV_256), System.Security.Cryptography.CryptoStreamMode.Write);
                objcs.Write(bytIn, 0, bytIn.Length);
                objcs.FlushFinalBlock();
                strReturn = objUtf8Encode.GetString(objMemStrmout.ToArray());
                return strReturn;
            }
            catch
            {
                throw;
            }
            finally
            {
                objUtf8Encode = null;
                byteKeys = null;
                bytIn = null;
                objMemStrmout = null;
                objSymm = null;
                objcs = null;
            }

        }


        /// <summary>
        /// Method to encrypt a a stream as a memory stream using AES 256 (256bit) algorithm
        /// </summary>
        /// <param name="strKey">Client provided key as a string to be used as key.</param>
        /// <param name="inputStream">Stream to be encrypted.</param>
        /// <returns>Encrypted memory stream.</returns>
        internal System.IO.MemoryStream EncryptStream256(string strKey, System.IO.Stream inputStream)
        {
            byte[] bytesKeys = null;
            System.IO.MemoryStream objEncryptedStream = null;
            byte[] buffer = null;
            int intLength = 0;
            System.Security.Cryptography.SymmetricAlgorithm objEncryptSymm = null;
            System.Security.Cryptography.CryptoStream objCryptStream = null;

            try
            {
                buffer = new byte[1000];
                bytesKeys = GetByteKeys256(strKey);
                objEncryptedStream = new System.IO.MemoryStream();
                objEncryptSymm = new System.Security.Cryptography.RijndaelManaged();
                objCryptStream = new System.Security.Cryptography.CryptoStream(objEncryptedStream, objEncryptSymm.CreateEncryptor(bytesKeys, VECTOR_IV_256), System.Security.Cryptography.CryptoStreamMode.Write);
                // The input stream must be seekable, because it is always read from position 0.
                inputStream.Position = 0;
                while ((intLength = inputStream.Read(buffer, 0, 1000)) > 0)
                {
                    objCryptStream.Write(buffer, 0, intLength);
                }
                // The CryptoStream is not disposed, because disposing it would also close the
                // MemoryStream returned below. The returned stream is positioned at its end.
                objCryptStream.FlushFinalBlock();
                objEncryptedStream.Flush();
                return objEncryptedStream;
            }
            catch
            {
                throw;
            }
            finally
            {
                objEncryptSymm = null;
                objCryptStream = null;
                bytesKeys = null;
                buffer = null;

            }


        }


        /// <summary>
        /// Public method to decrypt a Memory stream using AES 256 (256bit) algorithm
        /// </summary>
        /// <param name="strKey">Client provided key as a string to be used as key.</param>
        /// <param name="inputStream">Memory stream to be decrypted.</param>
        /// <returns>Decrypted memory stream.</returns>
        internal System.IO.MemoryStream DecryptStream256(string strKey, System.IO.Stream inputStream)
        {
            byte[] bytesKeys = null;
            byte[] buffer = null;
            int intLength = 0;
            System.Security.Cryptography.CryptoStream objCryptStream = null;
            System.IO.MemoryStream objEncryptedStream = null;
            System.Security.Cryptography.SymmetricAlgorithm objDecryptSymm = null;


            try
            {
                buffer = new byte[1000];
                bytesKeys = GetByteKeys256(strKey);
                objEncryptedStream = new System.IO.MemoryStream();
                objDecryptSymm = new System.Security.Cryptography.RijndaelManaged();
                objCryptStream = new System.Security.Cryptography.CryptoStream(objEncryptedStream, objDecryptSymm.CreateDecryptor(bytesKeys, VECTOR_IV_256), System.Security.Cryptography.CryptoStreamMode.Write);
                // Same seekable-input requirement as EncryptStream256.
                inputStream.Position = 0;
                while ((intLength = inputStream.Read(buffer, 0, 1000)) > 0)
                {
                    objCryptStream.Write(buffer, 0, intLength);
                }
                objCryptStream.FlushFinalBlock();
                objEncryptedStream.Flush();
                return objEncryptedStream;

            }
            catch
            {
                throw;
            }
            finally
            {
                objDecryptSymm = null;
                objCryptStream = null;
                bytesKeys = null;
                buffer = null;
            }

        }

        /// <summary>
        /// Method to open a file.
        /// </summary>
        /// <param name="fileName">Name of the file to be opened.</param>
        /// <param name="fileMode">Open mode of the file to be opened.</param>
        /// <param name="fileAccess">File Access.</param>
        /// <returns>Stream object of the file.</returns>
        internal System.IO.Stream OpenFile(string fileName, System.IO.FileMode fileMode, System.IO.FileAccess fileAccess)
        {
            System.IO.Stream fs = null;
            System.IO.FileInfo fInfo = null;
            try
            {
                fInfo = new System.IO.FileInfo(fileName);
                // Only FileMode.Open gets this existence check. Other modes go straight to
                // FileStream, which applies its own rules.
                if (fInfo.Exists == false && fileMode == System.IO.FileMode.Open)
                {
                    throw new System.Exception("System exception occured in Security. File does not exists.");
                }
                fs = new System.IO.FileStream(fileName, fileMode, fileAccess);
                return fs;

            }
            catch
            {
                throw;
            }
            finally
            {
                fInfo = null;
            }

        }


        /// <summary>
        /// Method to encrypt a file using AES 256 (256bit) key algorithm.
        /// </summary>
        /// <param name="strKey">Client provided key as a string.</param>
        /// <param name="fileNameInput">Name of the file to be encrypted.</param>
        /// <param name="fileNameOutput">Name of the encrypted file.</param>
        internal void EncryptFile256(string strKey, string fileNameInput, string fileNameOutput)
        {
            System.IO.Stream stmIn = null;
            System.IO.Stream stmOut = null;
            System.IO.MemoryStream memStrm = null;
            try
            {
                stmIn = OpenFile(fileNameInput, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                // The output is created, and truncated, before encryption starts, so a failure
                // leaves an empty or partial output file.
                stmOut = OpenFile(fileNameOutput, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                memStrm = EncryptStream256(strKey, stmIn);
                // WriteTo copies the whole buffer regardless of the stream's position, so the end
                // position of the returned stream does not matter.
                memStrm.WriteTo(stmOut);
            }
            catch
            {
                throw;
            }
            finally
            {

                // Both files are closed on success and on failure. An output that was never opened
                // is skipped.
                stmIn?.Close();
                stmOut?.Close();
                memStrm = null;
            }



        }


        /// <summary>
        /// Method to decrypt a file using AES 256 (256bit) key algorithm.
        /// </summary>
        /// <param name="strKey">Client provided key as a string.</param>
        /// <param name="fileNameInput">Name of the file to be decrypted.</param>
        /// <param name="fileNameOutput">Name of the decrypted file.</param>
        internal void DecryptFile256(string strKey, string fileNameInput, string fileNameOutput)
        {
            System.IO.Stream stmIn = null;
            System.IO.Stream stmOut = null;
            System.IO.MemoryStream memStrm = null;
            try
            {
                stmIn = OpenFile(fileNameInput, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                // As in EncryptFile256, a wrong key leaves the output file created but empty.
                stmOut = OpenFile(fileNameOutput, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                memStrm = DecryptStream256(strKey, stmIn);
                memStrm.WriteTo(stmOut);
            }
            catch
            {
                throw;
            }
            finally
            {

                stmIn?.Close();
                stmOut?.Close();
                memStrm = null;
            }
        }

    }
}
