// Stand-in for the standard assets' blur image effect: a camera component switched on and off.
// Nothing is rendered.
namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : UnityEngine.MonoBehaviour { }
}
