namespace CinemaDirector
{
    /// <summary>
    /// EventHandler for the beginning of a shot.
    /// </summary>
    public delegate void ShotBeginsEventHandler(object sender, ShotEventArgs e);

    /// <summary>
    /// EventHandler for the end of a shot.
    /// </summary>
    public delegate void ShotEndsEventHandler(object sender, ShotEventArgs e);
}
