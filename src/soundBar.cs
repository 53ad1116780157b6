/*
 * A volume slider for background or effects sound. Start applies the saved volume to the
 * MenuManager sources and sizes the meter. Each new touch on the bar sets the volume from where it
 * was hit and saves it. An empty player name resets UserData on Start.
 */
using UnityEngine;

public class soundBar : MenuButton
{
	public MenuElement NextMenuElement;
	public GameObject metter;
	public ESoundBarType type;
	
	public Vector2 size;
	public float UVWidth;
	
	private static float OFF_MARGIN = 0.08f;
	
	private BoxCollider colliderMesh;
	
	public void Start()
	{
		UserData.Load();
		
		if (UserData.playerName.Length == 0)
		{
			UserData.Reset ();
		}
	
		size = Hud.GetMeshWidth(transform);
		UVWidth = Hud.GetUVWidth(metter.transform);
		colliderMesh = GetComponent<BoxCollider>();
		
		if ( type == ESoundBarType.ESBT_BGSOUND ) {
			MenuManager.setBGSVolume(UserData.BGSVolume);
			Hud.SetToRatio(metter.transform, UserData.BGSVolume, size, UVWidth);
		}
		else {
			MenuManager.setSFXVolume(UserData.SFXVolume);
			Hud.SetToRatio(metter.transform, UserData.SFXVolume, size, UVWidth);
		}

	}
	
	public override void OnHold() {
		OnTouch ();
	}
	
	public override void OnTouch()
	{
		// Only a touch in its Began phase acts, so although OnHold calls OnTouch, holding a finger
		// down does not keep changing the volume.
		bool doAction = false;
		Vector3 pos = Vector3.zero;
		
		if (Input.touches.Length > 0)
		{
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began)
			{
				pos = touch.position;
				doAction = true;
			}
			
		}

		RaycastHit info;
		if (doAction && colliderMesh.Raycast(Camera.main.ScreenPointToRay(pos), out info, Mathf.Infinity))
		{
			float maxX = colliderMesh.bounds.max.x;
			// (hit x minus max x) divided by width runs from -1 at the left edge to 0 at the
			// right; adding 1 maps it to 0..1. Example: a hit at x 5 on a bar spanning x 2 to 12
			// gives (5-12)/10 = -0.7, which becomes 0.3.
			float scale = (info.point.x - maxX) / colliderMesh.bounds.size.x;
			
			scale++;
			
			// Hits in the leftmost 8% snap to exactly 0, so the sound can be fully silenced.
			if (scale < OFF_MARGIN)
			{
				scale = 0.0f;
			}
			
			Hud.SetToRatio( metter.transform, scale, size, UVWidth);
			
			if ( type == ESoundBarType.ESBT_BGSOUND ) {
				UserData.BGSVolume = scale;	
				MenuManager.setBGSVolume(scale);	
			}
			else {
				UserData.SFXVolume = scale;	
				MenuManager.setSFXVolume(scale);
				// Plays the click at the new effects volume as immediate feedback.
				MenuManager.playSound();
			}
			
			UserData.Save();
		}
	}
}
