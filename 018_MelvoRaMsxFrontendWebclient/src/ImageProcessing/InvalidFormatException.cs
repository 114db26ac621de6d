/*
 * Error thrown when an image format value has no supported mapping.
 */
namespace MelvoRa.Msx.Frontend.Webclient.ImageProcessing
{
    public class InvalidFormatException : ImageProcessingException
    {
        public InvalidFormatException(string message) : base(message) {}
    }
}
