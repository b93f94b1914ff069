// Stand-in for the maker's configuration API (BrariVan.Core.Configuration): the error a bad configuration raises.
using System;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Core.Configuration
{
    [Serializable]
    public class ConfigurationErrorCode : ErrorCode
    {
        [DefaultErrorMessage("The configuration could not be bootstrapped: {0}")]
        public static readonly ConfigurationErrorCode ConfigurationBoostrapError = new ConfigurationErrorCode("Core.Configuration.001");

        protected ConfigurationErrorCode(string code)
            : base(code)
        {
        }
    }

    [Serializable]
    public class ConfigurationException : BaseException
    {
        public ConfigurationException(ConfigurationErrorCode code, string message)
            : base(code, message)
        {
        }
    }
}
