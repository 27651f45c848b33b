namespace CinemaDirector
{
    /// <summary>
    /// Interface for items that can be optimized.
    /// </summary>
    interface IOptimizable
    {
        /// <summary>
        /// Internal to the assembly. CanOptimize is settable, so callers can turn optimization on
        /// or off.
        /// </summary>
        bool CanOptimize { get; set; }
        void Optimize();
    }
}
