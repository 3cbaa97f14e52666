using System.Resources;

namespace Brimerel.MIP.Platform.Domain
{
    /// <summary>
    /// Turns instrument error codes into the texts of a resource set.
    /// </summary>
    public class ErrorProviderBase
    {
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
        /// code, and the instrument's name and serial number. Additional text, when not empty,
        /// follows.
        /// </summary>
        public string GetErrorMessage(int errorCode, bool isError, bool isWarning, string instrumentName, string serialNumber, bool prefix, string additionalText)
        {
            var message = resourceManager.GetString("REP_ErrorLogDescriptionCode_" + errorCode)
                ?? $"Unknown error code {errorCode}.";

            if (prefix)
            {
                var kind = isError ? "Error" : isWarning ? "Warning" : "Message";
                message = $"{kind} {errorCode} on {instrumentName} ({serialNumber}): {message}";
            }

            if (!string.IsNullOrEmpty(additionalText))
            {
                message += " " + additionalText;
            }

            return message;
        }
    }
}
