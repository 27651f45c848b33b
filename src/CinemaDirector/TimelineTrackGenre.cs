using UnityEngine;

namespace CinemaDirector
{
    /// <summary>
    /// Available track genres.
    /// </summary>
    public enum TimelineTrackGenre
    {
        /// <summary>
        /// GlobalTrack is value 0 and the default genre of an unset field.
        /// </summary>
        GlobalTrack,        // Not affected by takes, only acts on global events.
        ActorTrack,         // Affected by takes, only acts for One Actor.
        MultiActorTrack,    // Affected by takes, only acts for One or more Actor.
        CharacterTrack,     // Affected by takes, only acts for One or more Actor.
        ShotTrack           // Not Affected by takes, does not act on an actor but interacts with the Cinema Director Camera
    }
	
}
