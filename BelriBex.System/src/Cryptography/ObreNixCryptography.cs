/*
 * Exposes text encryption and decryption to COM clients through a registered class. Most text
 * methods forward to the shared ObreNixCryptography utility. They first record the method in
 * MethodName, then pass any exception to HandleException and return an empty string if that call
 * returns. The three-argument overloads do the work here instead: GetEncryptionProviderObject
 * picks a symmetric algorithm by name, and GetLegalKey and GetLegalVectorSize cut the caller's key
 * string to fit it. Encrypt and Decrypt then run the bytes through a CryptoStream, with Base64 as
 * the text form of the ciphertext.
 */
using System;
using System.Runtime.InteropServices;
using BelriBex.Common;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using System.IO;
using System.Security.Cryptography;
using System.Text;


namespace BelriBex.System.Cryptography
{
    [Guid("E9DC64D9-85C9-4e94-BCD1-20E6E45C505B")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("BelriBex.System.Cryptography.ObreNixCryptography")]
    public class ObreNixCryptography : BelriBexComBase, IObreNixCryptography
    {
        /// <summary>
        /// Held only for the Initializer property; nothing else in this class reads it.
        /// </summary>
        private BelriBexInitializer _initializer;

        /// <summary>
        /// Writes a load entry only when event logging is on in application settings, then clears
        /// the error and disposed state.
        /// </summary>
        public ObreNixCryptography()
        {
            ModuleName = "ObreNixCryptography";
            MethodName = string.Empty;
            if (ApplicationSettings.appSettings().LogEvents)
                BelriBexLogging.WriteEventLogFile("loading " + ModuleName );
            
            _belriBexError = null;
            _isDisposed = false;
        }

        /// <summary>
        /// The base Dispose runs only on the first call; the flag is set afterwards, so every later
        /// call does nothing.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                base.Dispose(disposing);
            }
            _isDisposed = true; //set flag as disposed
        } 

        /// <summary>
        /// Passes false because the finalizer, not user code, is disposing the object.
        /// </summary>
        ~ObreNixCryptography()
        {
            Dispose(false);
        }        
        #region Initializer

        public BelriBexInitializer Initializer
        {
            get 
            { 
                return _initializer; 
            }
            // MethodName is set before the assignment so that an error here is reported against
            // this property.
            set
            {
                MethodName = "Initializer";
                try
                {
                    _initializer = value;
                }
                catch (Exception e)
                {
                    HandleException("Error occurred while setting the Initializer. Exception: " + e.StackTrace, e);
                }
            }
        }

        #endregion

        /// <summary>
        /// The log entry is written only after a successful decrypt, so input that fails to decrypt
        /// is never logged.
        /// </summary>
        public string DecryptText(string encryptedText)
        {
            MethodName = "DecryptText";
            string s = string.Empty;
            try
            {
                s = BelriBex.Shared.Utilities.ObreNixCryptography.DecryptText(encryptedText);
                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Decrypting text; Encrypted: " + encryptedText);
            }
            catch (Exception e)
            {
                HandleException("Error occurred while decrypting text.", e);
            }
            return s;
        }
        /// <summary>
        /// Same flow as the one-argument overload, but the integer key is passed through to the
        /// shared utility.
        /// </summary>
        public string DecryptText(string encryptedText, int key)
        {
            MethodName = "DecryptText";
            string s = string.Empty;
            try
            {
                s = BelriBex.Shared.Utilities.ObreNixCryptography.DecryptText(encryptedText,key);
                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Decrypting text; Encrypted: " + encryptedText);
            }
            catch (Exception e)
            {
                HandleException("Error occurred while decrypting text.", e);
            }
            return s;
        }

        /// <summary>
        /// Unlike the decrypt methods, this logs the resulting ciphertext rather than the input.
        /// </summary>
        public string EncryptText(string text)
        {
            MethodName = "EncryptText";
            string s = string.Empty;
            try
            {
                s = BelriBex.Shared.Utilities.ObreNixCryptography.EncryptText(text);
                if (ApplicationSettings.appSettings().LogEvents)
                    BelriBexLogging.WriteEventLogFile("Encrypting text; Encrypted: " + s);
            }
            catch (Exception e)
            {
                HandleException("Error occurred while encrypting text.", e);
            }
            return s;
        }

        /// <summary>
        /// Unlike the key-less overload, this one writes no log entry.
        /// </summary>
        public string EncryptText(string text,int key)
        {
            MethodName = "EncryptText";
            string s = string.Empty;
            try
            {
                s = BelriBex.Shared.Utilities.ObreNixCryptography.EncryptText(text,key);
            }
            catch (Exception e)
            {
                HandleException("Error occurred while encrypting text.", e);
            }
            return s;
        }
        /// <summary>
        /// There is no try/catch, so errors reach the caller. Examples are a null text, or a short
        /// key whose byte count the chosen algorithm rejects.
        /// </summary>
        public string EncryptText(string text, string key, string encryptionMode)
        {
            byte[] ct = Encrypt(text, key, encryptionMode);
            string rc = Convert.ToBase64String(ct);
            return rc;
        }
        /// <summary>
        /// Reverses the three-argument EncryptText. The text must be Base64, or FromBase64String
        /// throws. A different key or mode gives an exception or wrong text.
        /// </summary>
        public string DecryptText(string text, string key, string encryptionMode)
        {
            string pt = string.Empty;
            pt = Decrypt(Convert.FromBase64String(text), key, encryptionMode);
            return pt;
        }
        /// <summary>
        /// Encodes the text as UTF-8 and writes it through the encryptor into a memory stream.
        /// ToArray is read after Close, which still works on a closed MemoryStream.
        /// </summary>
        private byte[] Encrypt(string text, string key, string encryptionMode)
        {
            SymmetricAlgorithm alg = null;

            alg = GetEncryptionProviderObject(encryptionMode);

            byte[] pt = Encoding.UTF8.GetBytes(text);
            var ms = new MemoryStream();

            // Key and IV are both cut from the same key string, so Decrypt can rebuild them from
            // just the key and mode.
            alg.Key = GetLegalKey(key, encryptionMode); ;
            alg.IV = GetLegalVectorSize(key, encryptionMode);

            ICryptoTransform encryptor = alg.CreateEncryptor();
            var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);

            cs.Write(pt, 0, pt.Length);
            // Without this, the last partial block and its padding would not be written to the
            // stream.
            cs.FlushFinalBlock();
            cs.Close();

            return ms.ToArray();
        }

        /// <summary>
        /// The StreamReader decodes with its default UTF-8, which matches the encoding Encrypt
        /// used.
        /// </summary>
        private string Decrypt(byte[] ciphertext, string key, string encryptionMode)
        {
            SymmetricAlgorithm alg = null;
            alg = GetEncryptionProviderObject(encryptionMode);
            var ms = new MemoryStream(ciphertext, 0, ciphertext.Length);

            alg.Key = GetLegalKey(key, encryptionMode);
            alg.IV = GetLegalVectorSize(key, encryptionMode);

            ICryptoTransform decryptor = alg.CreateDecryptor();

            var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read);
            var sr = new StreamReader(cs);

            return sr.ReadToEnd();
        }
        /// <summary>
        /// Matching is case-sensitive. An unknown name, "des" or null falls to Rijndael, like the
        /// default branches of the key and IV helpers.
        /// </summary>
        private SymmetricAlgorithm GetEncryptionProviderObject(string encryptionMode)
        {
            SymmetricAlgorithm alg = null;
            switch (encryptionMode)
            {
                case "DES":
                    alg = new DESCryptoServiceProvider();
                    break;
                case "RC2":
                    alg = new RC2CryptoServiceProvider();
                    break;
                case "Rijndael":
                    alg = new RijndaelManaged();
                    break;
                case "TripleDES":
                    alg = new TripleDESCryptoServiceProvider();
                    break;
                default:
                    alg = new RijndaelManaged();
                    break;
            }
            return (alg);
        }
        /// <summary>
        /// Only trims long keys; a shorter key is used as is, so setting Key throws unless its
        /// length already suits the algorithm. ASCII gives one byte per character, with any
        /// non-ASCII character becoming '?'. Example: a 40-character key under Rijndael keeps its
        /// first 32 characters, giving 32 bytes (256 bits); under TripleDES it keeps 16 characters,
        /// giving 16 bytes.
        /// </summary>
        private byte[] GetLegalKey(string Key, string encryptionMode)
        {
            string sTemp = Key;
            switch (encryptionMode)
            {
                case "DES":
                case "RC2":
                    if (Key.Length > 8)
                        sTemp = Key.Substring(0, 8);
                    break;

                case "TripleDES":
                    if (Key.Length > 16)
                        sTemp = Key.Substring(0, 16);
                    break;

                case "Rijndael":
                default:
                    if (Key.Length > 32)
                        sTemp = Key.Substring(0, 32);
                    break;
            }
            return (Encoding.ASCII.GetBytes(sTemp));
        }
        /// <summary>
        /// Cuts the key string to the block size used as the IV: 8 bytes for DES, RC2 and
        /// TripleDES, and 16 for Rijndael's default 128-bit block. A key shorter than that gives an
        /// IV of the wrong length, which the algorithm rejects.
        /// </summary>
        private byte[] GetLegalVectorSize(string Key, string encryptionMode)
        {
            string sTemp = Key;
            switch (encryptionMode)
            {
                case "DES":
                case "RC2":
                    if (Key.Length > 8)
                        sTemp = Key.Substring(0, 8);
                    break;

                case "TripleDES":
                    if (Key.Length > 8)
                        sTemp = Key.Substring(0, 8);
                    break;

                case "Rijndael":
                default:
                    if (Key.Length > 16)
                        sTemp = Key.Substring(0, 16);
                    break;
            }
            return (Encoding.ASCII.GetBytes(sTemp));
        }
        /// <summary>
        /// Passed straight to the shared utility with no try/catch or MethodName, so its exceptions
        /// reach the caller.
        /// </summary>
        public string EncryptBinaryString(string decryptedText)
        {
            return(BelriBex.Shared.Utilities.ObreNixCryptography.EncryptBinaryString(decryptedText));
        }

        public string DecryptBinaryString(string encryptedText)
        {
            return (BelriBex.Shared.Utilities.ObreNixCryptography.DecryptBinaryString(encryptedText));
        }
    }
}
