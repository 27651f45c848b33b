using System;
using UnityEngine;

namespace CinemaDirector
{
    /// <summary>
    /// Interface for Single ActorTrack access.
    /// </summary>
    public interface IActorTrack
    {
        /// <summary>
        /// The one Transform a single-actor track acts on, exposed read-only.
        /// </summary>
        Transform Actor { get; }
    }
}
