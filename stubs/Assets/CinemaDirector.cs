// Small working replacements of the cutscene asset's classes that the scripts name (the asset is
// not in this repository): a cutscene that Play starts and Skip ends, and the argument and revert
// types that the scripts' delegates and interfaces name.
using System;
using UnityEngine;

namespace CinemaDirector
{
	public class Cutscene : MonoBehaviour
	{
		public bool isPlaying;
		public int timesPlayed;

		public void Play()
		{
			isPlaying = true;
			timesPlayed++;
		}

		public void Skip() => isPlaying = false;
	}

	public class CutsceneEventArgs : EventArgs { }

	public class ShotEventArgs : EventArgs { }

	public class RevertInfo { }
}

namespace CompassNavigatorPro
{
	public class CompassProPOI : MonoBehaviour { }
}
