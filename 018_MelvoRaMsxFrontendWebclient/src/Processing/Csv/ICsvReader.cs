using System.Collections.Generic;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Processing.Csv
{ 
    /// <summary>
    /// Interface for csv reader
    /// </summary>
    /// <typeparam name="T">Type of object that is read</typeparam>
    public interface ICsvReader<T>
    {
        /// <summary>
        /// Has header line
        /// </summary>
        bool HasHeaderLine { get; }
        
        /// <summary>
        /// Current line read
        /// </summary>
        int CurrentLine { get; }
        
        /// <summary>
        /// Reads line 
        /// </summary>
        Task<T> ReadLineAsync();
        
        /// <summary>
        /// Reads line 
        /// </summary>
        T ReadLine();
        
        /// <summary>
        /// Reads all lines
        /// </summary>
        Task<IEnumerable<T>> ReadAllAsync();
        
        /// <summary>
        /// Reads all lines
        /// </summary>
        IEnumerable<T> ReadAll();
    }
}
