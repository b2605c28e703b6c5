using System;
using System.Runtime.Serialization;

namespace SourceCode.Hosting.Exceptions
{
    public enum AuthExceptionCode
    {
        None,
        UserAuthorizationRequired,
        OAuthAuthenticationRequired,
        SAMLAuthenticationRequired
    }

    /// <summary>
    /// Raised by the host server when a call needs credentials it does not hold; CustomData carries
    /// the authorization URL for OAuth.
    /// </summary>
    [Serializable]
    public class AuthenticationException : Exception
    {
        public AuthenticationException(string message, AuthExceptionCode exceptionCode, string providerFriendlyName, string customData)
            : base(message)
        {
            ExceptionCode = exceptionCode;
            ProviderFriendlyName = providerFriendlyName;
            CustomData = customData;
        }

        protected AuthenticationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ExceptionCode = (AuthExceptionCode)info.GetInt32("ExceptionCode");
            ProviderFriendlyName = info.GetString("ProviderFriendlyName");
            CustomData = info.GetString("CustomData");
        }

        public AuthExceptionCode ExceptionCode { get; private set; }
        public string ProviderFriendlyName { get; private set; }
        public string CustomData { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ExceptionCode", (int)ExceptionCode);
            info.AddValue("ProviderFriendlyName", ProviderFriendlyName);
            info.AddValue("CustomData", CustomData);
        }
    }
}
