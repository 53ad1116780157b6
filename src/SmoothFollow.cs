using UnityEngine;

/// <summary>
/// Keeps the camera distance behind the target, easing towards the lower or the higher height above
/// it; CameraTrigger switches between the two.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float lowerHeight = 2.0f;
	public float higherHeight = 5.0f;
	public float heightDamping = 2.0f;
	
	private float height;
	
	private void Start ()
	{
		height = higherHeight;
	}
	
	private void LateUpdate ()
	{
		if (target == null)
		{
			return;
		}
		
		float y = Mathf.Lerp(transform.position.y, target.position.y + height, heightDamping * Time.deltaTime);
		transform.position = new Vector3(target.position.x, y, target.position.z - distance);
	}
	
	public void MoveLower()
	{
		height = lowerHeight;
	}
	
	public void MoveHigher()
	{
		height = higherHeight;
	}
}
