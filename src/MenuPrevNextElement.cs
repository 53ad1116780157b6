/*
 * Returns to the active element's previous element, then one second later switches forward to
 * nextElement.
 */
using UnityEngine;

[AddComponentMenu("Menu/Basics/PreNext Element")]
public class MenuPrevNextElement : MenuButton
{
	public MenuElement nextElement;
	
	public override void OnTouch ()
	{
		Mark();

		MenuManager.SwitchElement(MenuManager.ActiveElement.previous, ESoundType.EST_BACK);
		Invoke("ChangeNextElement", 1.0f);
	}

	void ChangeNextElement()
	{
		MenuManager.SwitchElement(nextElement, ESoundType.EST_NEXT);	
	}
}
