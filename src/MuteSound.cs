using UnityEngine;

public class MuteSound : MenuButton
{
	private bool isMuted;
	
	public Material OnMaterial;
	public Material OffMaterial;

	private void Start ()
	{
		UserData.Load();
		// Only an SFX volume of 0 counts as muted, so 0.5 from the sound bar is kept.
		isMuted = UserData.SFXVolume == 0.0f;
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
		// slider back to full from 0 and keeps any other volume.
		if (!mute)
		{
			AudioListener.volume = 1;
			UserData.SFXVolume = UserData.SFXVolume == 0.0f ? 1 : UserData.SFXVolume;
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
