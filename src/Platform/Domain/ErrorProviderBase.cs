using System;
using System.Resources;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Turns instrument error codes into the texts of a resource set.
    /// </summary>
    public class ErrorProviderBase
    {
        private static readonly string[] HeadingTokens = { "<<ERROR MESSAGE>>", "<<WARNING MESSAGE>>" };

        private readonly ResourceManager resourceManager;

        /// <summary>
        /// Creates a provider that reads its texts from the given resource set.
        /// </summary>
        public ErrorProviderBase(ResourceManager resourceManager)
        {
            this.resourceManager = resourceManager;
        }

        /// <summary>
        /// The text stored for the error code; with prefix, preceded by the kind of message, the
        /// code, and the instrument's name and serial number, which take the place of the text's
        /// heading token where it has one. Without prefix, the token and its line break go.
        /// Additional text, when not empty, follows.
        /// </summary>
        public string GetErrorMessage(int errorCode, bool isError, bool isWarning, string instrumentName, string serialNumber, bool prefix, string additionalText)
        {
            var message = resourceManager.GetString("REP_ErrorLogDescriptionCode_" + errorCode)
                ?? $"Unknown error code {errorCode}.";
            var token = Array.Find(HeadingTokens, message.Contains);

            if (prefix)
            {
                var kind = isError ? "Error" : isWarning ? "Warning" : "Message";
                var heading = $"{kind} {errorCode} on {instrumentName} ({serialNumber})";
                message = token != null ? message.Replace(token, heading) : $"{heading}: {message}";
            }
            else if (token != null)
            {
                message = message.Replace(token + "\n", string.Empty);
            }

            if (!string.IsNullOrEmpty(additionalText))
            {
                message += " " + additionalText;
            }

            return message;
        }
    }
}
