using System;

namespace SolviTra
{
    /// <summary>
    /// Exception that is raised when a file has an incorrect tiling size
    /// </summary>
    class EMCTileSizeException : Exception 
    {
        /// <summary>
        /// The default message when the caller supplies no detail.
        /// </summary>
        public EMCTileSizeException() : base("Tile size does not match sign size") { }
        public EMCTileSizeException(string message) : base(message) { }
    }
}
