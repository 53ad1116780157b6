using UnityEngine;

/// <summary>
/// A floating text cloned from MenuManager's DynamiTexts template. Once started it lives lifeTime
/// seconds, rising if asked, and then destroys its own object; the template is never started.
/// </summary>
public class Points : MonoBehaviour
{
	public float lifeTime = 1.5f;
	public float riseSpeed = 1.0f;
	
	private bool isStarted = false;
	private bool rise;
	private float timeLeft;
	
	public void OnStart(string text, bool rising)
	{
		GetComponent<TextMesh>().text = text;
		rise = rising;
		timeLeft = lifeTime;
		isStarted = true;
	}
	
	private void Update ()
	{
		if (!isStarted)
		{
			return;
		}
		
		if (rise)
		{
			transform.position += Vector3.up * riseSpeed * Time.deltaTime;
		}
		
		timeLeft -= Time.deltaTime;
		
		if (timeLeft <= 0.0f)
		{
			Destroy(gameObject);
		}
	}
}
