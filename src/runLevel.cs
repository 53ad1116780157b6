/*
 * On touch, starts loading levelName through the loading element when the UserData value named by
 * unlockingParamName is non-zero or DEBUG_forceRunLevel is set. When the button becomes visible,
 * it hides the lock marker for levels 2 and 3 once they are unlocked.
 */
using UnityEngine;

public class runLevel : MenuButton
{
    public string levelName;
	public int levelNumber;
	public string unlockingParamName;
	public bool DEBUG_forceRunLevel = false;
	public MenuElement loadingElem;
	public GameObject lockElem;
	
	public override void OnTouch()
	{
		Debug.Log(levelName + " unlocked: " + UserData.getIntByName(unlockingParamName) ) ;
		Debug.Log("userdata bool: " + UserData.Level1unLocked + " " + UserData.Level2unLocked + " " + UserData.Level3unLocked + " " );
		if ( UserData.getIntByName(unlockingParamName) != 0 || DEBUG_forceRunLevel) {
			loading.StartLoading(levelName);
			MenuManager.SwitchElement(loadingElem);
		}
	}
	
	public void OnBecameVisible()
	{
		// Other level numbers leave the lock element as it is.
		switch (levelNumber) {
			case 2:
				if (UserData.Level2unLocked == 1) {
					lockElem.active = false;
					
				}
				break;
			case 3:
				if (UserData.Level3unLocked == 1) {
			 		lockElem.active = false;
				}
				break;
		}
	}
}
