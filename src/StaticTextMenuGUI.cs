/*
 * Draws textStr as an IMGUI label that follows a world object. Each OnGUI call projects Label's
 * position plus offset through worldCamera and places a box 40% wide and 20% high of the screen
 * there. Start keeps the device awake and picks the small font for screens up to 480 pixels wide.
 */
using UnityEngine;

public class StaticTextMenuGUI : MonoBehaviour 
{
	public GameObject Label;
	public Camera worldCamera;
	public Vector3 offset = new Vector3();
	
	public string textStr = "text";
	public GUIStyle style = new GUIStyle();
	
	public Font smallFont;
	public Font largeFont;
	
	private float screenWidth;
	private float screenHeight;
	
	private float fieldHeight;
	private float fieldWidth;
	
	private void Start()
	{
		
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		fieldWidth = 200;
		fieldHeight = 48;
		
		UserData.Load();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		if (Screen.width <= 480)
		{
			style.font = smallFont;
		}
		else
		{
			style.font = largeFont;
		}
	}
	
	void OnGUI() 
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		fieldWidth = screenWidth * 0.4f;
		fieldHeight = screenHeight * 0.2f;
    	Vector3 labelScreenPos = worldCamera.WorldToScreenPoint(Label.transform.position + offset);
		// Screen-space y grows upward but GUI y grows downward, hence screenHeight minus y; the
		// quarter-size shift moves the box up and left of the projected point.
		GUI.Label(new Rect(labelScreenPos.x - fieldWidth * 0.25f, screenHeight - labelScreenPos.y - fieldHeight * 0.25f, fieldWidth, fieldHeight), textStr, style); 
	}
}
