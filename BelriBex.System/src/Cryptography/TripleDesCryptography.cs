/*
 * Exposes Triple DES string encryption to COM clients as a thin wrapper. EncryptText and
 * DecryptText pass their argument straight to the shared TriDesStringEncrypt utility and return
 * what it gives back. Neither sets MethodName or catches exceptions, so failures from that utility
 * reach the caller.
 */
using System;
using System.Runtime.InteropServices;
using BelriBex.Common;
using BelriBex.Shared.Utilities;

namespace BelriBex.System.Cryptography
{
    [Guid("BC5B62D9-6550-447a-A0B0-667DA7606BA7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("BelriBex.System.Cryptography.TripleDesCryptography")]
    public class TripleDesCryptography : BelriBexComBase, ITripleDesCryptography
    {
        /// <summary>
        /// Held only for the Initializer property; the encrypt and decrypt methods do not use it.
        /// </summary>
        private BelriBexInitializer _initializer;


        public TripleDesCryptography()
        {
            ModuleName = "TripleDesCryptography";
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

        ~TripleDesCryptography()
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
            return BelriBex.Shared.Utilities.TriDesStringEncrypt.EncryptString(decryptedText); 
        }

        /// <summary>
        /// Expects text produced by EncryptText, since both sides go through the same shared
        /// utility.
        /// </summary>
        public string DecryptText(string encryptedText)
        {
            return BelriBex.Shared.Utilities.TriDesStringEncrypt.DecryptString(encryptedText);

        }
    }
}
