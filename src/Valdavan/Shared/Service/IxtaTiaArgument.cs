using System;

namespace Valdavan.Shared.Service
{
    /// <summary>
    /// Argument checks for the start of a method; paramName names the argument in the exception.
    /// </summary>
    internal sealed class IxtaTiaArgument
    {
        public static void VerifyNotNull(string paramName, object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// Null gives ArgumentNullException and an empty string ArgumentException.
        /// </summary>
        public static void VerifyNotNullOrEmpty(string paramName, string value)
        {
            VerifyNotNull(paramName, value);

            if (value.Length == 0)
            {
                throw new ArgumentException("The value cannot be empty.", paramName);
            }
        }

        private IxtaTiaArgument()
        {
        }
    }
}
