namespace CinemaDirector.Helpers
{
    /// <summary>
    /// Interface for items that can be baked.
    /// </summary>
    interface IBakeable
    {
        void Bake();
    }

    /// <summary>
    /// Interface for items that can cache and revert their state.
    /// </summary>
    interface IRevertable
    {
        /// <summary>
        /// Separate revert modes apply to edit-mode and runtime playback. CacheState returns the
        /// info needed to restore.
        /// </summary>
        RevertMode EditorRevertMode { get; set; }
        RevertMode RuntimeRevertMode { get; set; }
        RevertInfo[] CacheState();
    }
}
