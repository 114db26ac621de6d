using System.Collections.Generic;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Processing.Csv
{
    
    /// <summary>
    /// Interface for csv writer
    /// </summary>
    /// <typeparam name="T">Type of object that is written</typeparam>
    public interface ICsvWriter<in T>
    {
        /// <summary>
        /// Appends object to output stream
        /// </summary>
        /// <param name="content">Object to write</param>
        Task AppendAsync(T content);
        
        /// <summary>
        /// Appends object collection to output stream
        /// </summary>
        /// <param name="content">Collection of objects to write</param>
        Task AppendAsync(IEnumerable<T> content);

        /// <summary>
        /// Writes header
        /// </summary>
        Task WriteHeaderAsync();

        /// <summary>
        /// Flushes the stream
        /// </summary>
        Task FlushAsync();
    }
}
