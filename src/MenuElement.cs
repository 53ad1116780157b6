using UnityEngine;

/// <summary>
/// A menu panel. menuShowHide is found in Awake, so it is set before MenuManager's Start.
/// </summary>
public class MenuElement : MonoBehaviour
{
	[HideInInspector]
	public MenuShowHide menuShowHide;
	
	// The panel that back leads to; MenuManager sets it.
	public MenuElement previous;
	
	private void Awake ()
	{
		menuShowHide = GetComponent<MenuShowHide>();
	}
}
