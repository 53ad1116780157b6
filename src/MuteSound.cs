using UnityEngine;

public class MuteSound : MenuButton
{
	private bool isMuted;
	
	public Material OnMaterial;
	public Material OffMaterial;

	private void Start ()
	{
		// Any SFX volume other than exactly 1 counts as muted. For example, 0.5 from the sound bar
		// starts muted and then gets set to 0.
		isMuted = UserData.SFXVolume == 1.0f ? false : true;
		Mute(isMuted);
	}
	
	private void Update ()
	{
	
	}
	
	public override void OnTouch()
	{
		if (isMuted)
		{
			isMuted = false;
		}
		else
		{
			isMuted = true;
		}
			
		Mute(isMuted);
	}
	
	private void Mute(bool mute)
	{
		// Sets the global AudioListener volume and SFXVolume together, so unmuting brings the SFX
		// slider back to full.
		if (!mute)
		{
			AudioListener.volume = 1;
			UserData.SFXVolume = 1;
			renderer.material = OnMaterial;
		}
		else
		{
			AudioListener.volume = 0;
			UserData.SFXVolume = 0;
			renderer.material = OffMaterial;
		}
		
		UserData.Save();
	}
}
