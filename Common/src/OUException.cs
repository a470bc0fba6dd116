using System;

namespace Common
{
    /// <summary>
    /// An error of the online update client, wrapping the failure that caused it.
    /// </summary>
    [Serializable]
    public class OUException : Exception
    {
        public OUException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
