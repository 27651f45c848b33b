// Stand-in for Unity's UI package (UnityEngine.UI): each element keeps the value the scripts set;
// nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Scrollbar : MonoBehaviour
	{
		public float value;
	}
}
