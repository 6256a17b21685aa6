// Stand-in for NGUI's button, which can't be had here: only the enabled state that AdManager sets.
public class UIButton : UnityEngine.MonoBehaviour
{
	public bool isEnabled = true;
}
