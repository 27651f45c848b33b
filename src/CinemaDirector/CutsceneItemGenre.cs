using System;
using UnityEngine;

namespace CinemaDirector
{
    /// <summary>
    /// Available types of Develop Action Genres.
    /// </summary>
    public enum CutsceneItemGenre 
    { 
        /// <summary>
        /// ActorItem is value 0 and the default of an unset field. Adding genres only at the end
        /// keeps stored numbers unchanged.
        /// </summary>
        ActorItem,            // Only affects one Actor
        AudioClipItem,        // Affects an AudioSource With an Audioclip
        CameraShot,           // Used as a Shot for a CinemaDirectorCamera.
        CurveClipItem,        // Affects multiple properties on Actor over a period of time.
        GlobalItem,           // Only affects the Cutscene.
        MecanimItem,          // Affects a Mecanim Animator only.
        MultiActorCurveClipItem, // Affects multiple properties on Multiple Actors.
        TransformItem,         // Affects an Actors Transform.
        ComponentItem     // Affects multiple properties on a Component.
    }
}
