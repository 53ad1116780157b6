/*
 * Stores this button's device mode in UserData and moves the shared marker onto it. Update keeps
 * the marker on whichever selector matches the saved mode.
 */
using UnityEngine;

public class deviceSelector :  MenuButton {
	public GameObject marker;
	public EDeviceMode deviceType;

	public override void OnTouch() {
		UserData.deviceMode = deviceType;
		UserData.Save ();
		marker.transform.position = gameObject.transform.position;
		MenuManager.playSound();

	}

	public void Update() {
		if (UserData.deviceMode == deviceType) {
			marker.transform.position = gameObject.transform.position;
		}
	}
}
