/*
 * Saves UserData and moves to NextMenuElement, but only after a non-empty player name has been
 * entered.
 */
using UnityEngine;

public class SaveNewPlayer : MenuButton
{
	public MenuElement NextMenuElement;

	public override void OnTouch ()
	{
		if (UserData.playerName.Length == 0)
		{
			return;
		}

		// Save player data
		UserData.Save();
		
		// Set Marked item
		Mark ();
		MenuManager.SwitchElement(NextMenuElement, ESoundType.EST_NEXT);
	}
}
