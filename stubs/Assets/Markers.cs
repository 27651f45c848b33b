// Small working replacements of the HUD and minimap marker assets' components (not in this
// repository): a marker that is shown or hidden.
using UnityEngine;

public class bl_Hud : MonoBehaviour
{
	public bool shown = true;

	public void Show() => shown = true;
	public void Hide() => shown = false;
}

public class bl_MiniMapItem : MonoBehaviour
{
	public bool shown = true;

	public void ShowItem() => shown = true;
	public void HideItem() => shown = false;
}
