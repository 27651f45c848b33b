using System.Collections.Generic;
using UnityEngine;

namespace CinemaDirector
{
    /// <summary>
    /// Interface for MultiActorTimelineTracks
    /// </summary>
    public interface IMultiActorTrack
    {
        /// <summary>
        /// The property has no setter, but callers can still add to or remove from the returned
        /// list.
        /// </summary>
        List<Transform> Actors { get; }
    }
}
