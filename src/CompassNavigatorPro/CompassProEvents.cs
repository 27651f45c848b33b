using UnityEngine;


namespace CompassNavigatorPro
{
	/// <summary>
	/// A callback type with no parameters. The POI delegates below each receive the affected point
	/// of interest.
	/// </summary>
	public delegate void OnHeartbeatEvent ();
	// called when POI is close to player
	public delegate void OnPOIVisible (CompassProPOI poi);
	// called when POI is far from player
	public delegate void OnPOIHide (CompassProPOI poi);
	// called when POI is visited for the first time
	public delegate void OnPOIVisited (CompassProPOI poi);
}
