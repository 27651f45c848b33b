namespace CinemaDirector
{
    /// <summary>
    /// EventHandler for a Cutscene.
    /// </summary>
    /// <param name="sender">The Object calling the CutsceneHandler.</param>
    /// <param name="e">CutsceneEventArgs: Use this to access time and for cancelling notifications.</param>
    public delegate void CutsceneHandler(object sender, CutsceneEventArgs e);

    /// <summary>
    /// Available types of start method.
    /// </summary>
    public enum StartMethod { OnStart, OnTrigger, OnTriggerStayAndButtonDown, None };

    /// <summary>
    /// Available types of Playback Mode.
    /// </summary>
    public enum PlaybackMode { Disabled, Runtime, EditMode, RuntimeAndEdit };

    /// <summary>
    /// Available types of playback end event
    /// </summary>
    public enum RevertMode { Revert, Finalize }
}
