/*
 * Exposes RSA string encryption to COM clients as a thin wrapper. EncryptText and DecryptText hand
 * their argument straight to the shared RsaCryptography utility and return its result. Neither
 * sets MethodName or catches exceptions, so failures from that utility reach the caller.
 */
using System;
using System.Runtime.InteropServices;
using BelriBex.Common;
using BelriBex.Shared.Utilities;

namespace BelriBex.System.Cryptography
{
    [Guid("B1B6034A-517D-4458-8259-AA3E8BDB4EAC")]
    [ProgId("BelriBex.System.Cryptography.RsaCryptography")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RsaCryptography : BelriBexComBase, IRsaCryptography
    {
        /// <summary>
        /// Held only for the Initializer property; the encrypt and decrypt methods do not use it.
        /// </summary>
        private BelriBexInitializer _initializer;

        public RsaCryptography()
        {
            ModuleName = "RsaCryptography";
            MethodName = string.Empty;
            _belriBexError = null;
            _isDisposed = false;
        }

        /// <summary>
        /// Calls the base's parameterless Dispose once. The flag makes any repeat call, including
        /// the finalizer's, do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                base.Dispose();
            }
            _isDisposed = true; //set flag as disposed
        }

        ~RsaCryptography()
        {
            Dispose(false);
        }        
        #region Initializer

        /// <summary>
        /// The setter records MethodName so that an error while assigning is reported against this
        /// property.
        /// </summary>
        public BelriBexInitializer Initializer
        {
            get
            {
                return _initializer;
            }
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

        public string EncryptText(string decryptedText)
        {
            return BelriBex.Shared.Utilities.RsaCryptography.EncryptString(decryptedText);
        }

        public string DecryptText(string encryptedText)
        {
            return BelriBex.Shared.Utilities.RsaCryptography.DecryptString(encryptedText);
        }
    }

}
