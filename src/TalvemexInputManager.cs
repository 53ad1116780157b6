using UnityEngine;

/// <summary>
/// Turns the first touch into button calls: the nearest button that its ray hits gets OnTouch when
/// the touch begins and OnHold while it is held. A locked button gets nothing, and no button does
/// while all are locked for a time.
/// </summary>
public class TalvemexInputManager : MonoBehaviour
{
	private static float lockedUntil = 0.0f;
	
	public static void LockAllItemForTime(float seconds)
	{
		lockedUntil = Time.time + seconds;
	}
	
	private void Update ()
	{
		if (Input.touches.Length == 0 || Time.time < lockedUntil)
		{
			return;
		}
		
		Touch touch = Input.touches[0];
		MenuButton button = FindButton(Camera.main.ScreenPointToRay(touch.position));
		
		if (button == null || button.Locked)
		{
			return;
		}
		
		if (touch.phase == TouchPhase.Began)
		{
			button.OnTouch();
		}
		else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
		{
			button.OnHold();
		}
	}
	
	private MenuButton FindButton(Ray ray)
	{
		MenuButton nearest = null;
		float distance = Mathf.Infinity;
		RaycastHit hit;
		
		foreach (MenuButton button in FindObjectsOfType(typeof(MenuButton)) as MenuButton[])
		{
			Collider buttonCollider = button.GetComponent<Collider>();
			
			if (buttonCollider != null && buttonCollider.Raycast(ray, out hit, distance))
			{
				nearest = button;
				distance = hit.distance;
			}
		}
		
		return nearest;
	}
}
