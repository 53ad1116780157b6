using UnityEngine;

/// <summary>
/// The base of every menu button. TalvemexInputManager calls OnTouch when a touch begins on it and
/// OnHold while the touch is held; a locked button gets neither.
/// </summary>
public abstract class MenuButton : MonoBehaviour
{
	public bool Locked;
	
	public abstract void OnTouch();
	
	public virtual void OnHold()
	{
	}
	
	public void Mark()
	{
		MenuManager.MarkedButton = this;
	}
}
