using UnityEngine;
using System.Collections;

public class Play : MenuButton
{
	public MenuElement NewPlayerMenuElement;
	public MenuElement CharacterMenuElement;
	public GameObject Loading;
	
	public int LevelIndex;
	
	private GameObject character;
	
	public float FlyTime = 1.0f;
	
	private void Awake() {
		character = GameObject.Find("Character");
	}
	
	/// <summary>
	/// Level1unLocked equal to 0 is taken to mean no saved data, so the defaults are written.
	/// </summary>
	public void Start ()
	{
		UserData.Load ();
		
		if (UserData.Level1unLocked == 0)
		{
			UserData.Reset ();
		}
	}
	
	public override void OnTouch ()
	{
		// && binds tighter than ||, so this reads: level 2 is locked, or level 3 is locked.
		if ( UserData.Level2unLocked == 0 && LevelIndex == 2 || 
		     UserData.Level3unLocked == 0 && LevelIndex == 3) {
			LoadFailed();
			return;
		}
		
		if ( !UserData.IsCharacterOwned() ) {
			PlayerLoadFailed();
			return;
		}
		
		StartCoroutine("PlayerStart");
		Locked = true;
		
		if (Loading != null )
		{
			Loading.animation.Play();
		}
	}
	
	private void LoadFailed()
	{
		if ( LevelIndex == 2 ) {
			MenuManager.SetText("Buy AquaGear");
		}
		else if ( LevelIndex == 3 ) {
			MenuManager.SetText("Buy JetPack");
		}
	}
	
	private void PlayerLoadFailed()
	{
		MenuManager.SetText("Character locked");
	}
	
	private IEnumerator PlayerStart()
	{
		// Lifts the character 20 units per second until FlyTime runs out, then loads the level by
		// build index. The button stays locked meanwhile, so a second touch starts no second flight.
		while ( FlyTime > 0.0f ) {
			character.transform.position += Vector3.up * 20 * Time.deltaTime;
			FlyTime -= Time.deltaTime;
			yield return 0;
		}
		
		Application.LoadLevel(LevelIndex);
	}
}
