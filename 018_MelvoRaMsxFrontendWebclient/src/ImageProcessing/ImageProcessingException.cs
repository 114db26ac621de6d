/*
 * Abstract base for image processing errors; subclasses supply only the message.
 */
using System;

namespace MelvoRa.Msx.Frontend.Webclient.ImageProcessing
{
    public abstract class ImageProcessingException : Exception
    {
        protected ImageProcessingException(string message) : base(message)
        {
        }
    }
}
