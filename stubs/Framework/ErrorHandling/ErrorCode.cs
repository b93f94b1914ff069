// Stand-in for the maker's error handling (BrariVan.Framework.ErrorHandling): an error code whose default message
// is the [DefaultErrorMessage] on the static field that holds it.
using System;
using System.Linq;
using System.Reflection;

namespace BrariVan.Framework.ErrorHandling
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class DefaultErrorMessageAttribute : Attribute
    {
        public DefaultErrorMessageAttribute(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    [Serializable]
    public class ErrorCode
    {
        [DefaultErrorMessage("The component could not be initialized.")]
        public static readonly ErrorCode ComponentInitializationError = new ErrorCode("Framework.Component.001");

        protected ErrorCode(string code)
        {
            Code = code;
        }

        public string Code { get; private set; }

        /// <summary>The message of the [DefaultErrorMessage] on the static field that holds this code.</summary>
        public string DefaultMessage
        {
            get
            {
                FieldInfo holder = GetType().GetFields(BindingFlags.Public | BindingFlags.Static)
                    .FirstOrDefault(f => f.GetValue(null) == this);
                DefaultErrorMessageAttribute attribute = holder == null ? null : holder.GetCustomAttribute<DefaultErrorMessageAttribute>();
                return attribute == null ? Code : attribute.Message;
            }
        }
    }
}
