/*
 * Declares three enums in the CompassNavigatorPro namespace for mapping mode, compass style and
 * title visibility.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompassNavigatorPro
{
	public enum WORLD_MAPPING_MODE { LimitedToBarWidth, CameraFustrum, Full180Degrees, Full360Degrees }
	public enum COMPASS_STYLE { Angled, Rounded, Celtic_White, Celtic_Black}
	public enum  TITLE_VISIBILITY { OnlyWhenVisited, Always }
}
