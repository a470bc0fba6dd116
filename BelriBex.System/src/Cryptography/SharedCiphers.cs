/*
 * Every public encryption and decryption method of the three static classes throws the
 * NotSupportedException that Refused builds, so none returns a string and callers must be ready to
 * catch it; the text, key and encryptedText arguments are never read.
 */
using System;

namespace BelriBex.Shared.Utilities
{
    /// <summary>
    /// The product's own text ciphers, whose keys are kept hidden. They are not rebuilt here:
    /// every call is refused.
    /// </summary>
    public static class ObreNixCryptography
    {
        public static string EncryptText(string text)
        {
            throw Refused();
        }

        public static string EncryptText(string text, int key)
        {
            throw Refused();
        }

        public static string DecryptText(string encryptedText)
        {
            throw Refused();
        }

        public static string DecryptText(string encryptedText, int key)
        {
            throw Refused();
        }

        public static string EncryptBinaryString(string text)
        {
            throw Refused();
        }

        public static string DecryptBinaryString(string encryptedText)
        {
            throw Refused();
        }

        /// <summary>
        /// Returning the exception instead of throwing it lets each caller write throw Refused(),
        /// so the compiler knows those string methods never complete without a return; internal
        /// lets the other two classes share the one message.
        /// </summary>
        internal static NotSupportedException Refused()
        {
            return new NotSupportedException("The product's hidden cipher keys are not available here.");
        }
    }

    public static class RsaCryptography
    {
        public static string EncryptString(string text)
        {
            throw ObreNixCryptography.Refused();
        }

        public static string DecryptString(string encryptedText)
        {
            throw ObreNixCryptography.Refused();
        }
    }

    public static class TriDesStringEncrypt
    {
        public static string EncryptString(string text)
        {
            throw ObreNixCryptography.Refused();
        }

        public static string DecryptString(string encryptedText)
        {
            throw ObreNixCryptography.Refused();
        }
    }
}
