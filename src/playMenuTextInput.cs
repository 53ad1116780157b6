/*
 * Draws an IMGUI text area, limited to 18 characters, over newGameTextField's screen position and
 * writes each edit straight into UserData.playerName. Each frame, it copies the name, the best
 * score for the current difficulty and the coin count into the menu's text meshes. Start picks a
 * small input font for screens up to 480 wide and a large one from 1024.
 */
using UnityEngine;

public class playMenuTextInput : MonoBehaviour {

	public	GameObject	newGameTextField;
	public TextMesh 	PlayerNameLabel;
	public TextMesh		PlayerPointsLabel;
	public TextMesh[] 	CoinsInfoLabel;
	
	public Font	smallFontInput;
	public Font  largeFontInput;
	
	public GUIStyle 	mStyle = new GUIStyle();
	public GUIStyle	inputStyle = new GUIStyle();
	
	private float screenWidth;
	private float screenHeight;
	
	private float fieldHeight;
	private float fieldWidth;
	
	private void Start()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		fieldWidth = 200;
		fieldHeight = 30;
		
		UserData.Load();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Widths from 481 to 1023 keep whatever font inputStyle already has.
		if (Screen.width <= 480)
		{
			inputStyle.font = smallFontInput;
		}
		else if (Screen.width >= 1024)
		{
			inputStyle.font = largeFontInput;
		}
	}
	
	void OnGUI() {
		// Uses the font material's colour at full opacity; inputStyle.font must be set, or this
		// line throws.
		inputStyle.normal.textColor = new Color (inputStyle.font.material.color.r, inputStyle.font.material.color.g, inputStyle.font.material.color.b, 1.0f);
		// camera is this object's own Camera component, so the script must sit on a camera.
		Vector3 labelScreenPos = camera.WorldToScreenPoint(newGameTextField.transform.position);
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		fieldWidth = screenWidth * 0.4f;
		fieldHeight = screenHeight * 0.1f;
		// GUI stuff
		UserData.playerName = GUI.TextArea (new Rect (labelScreenPos.x - fieldWidth * 0.25f, screenHeight - labelScreenPos.y - fieldHeight * 0.25f, fieldWidth, fieldHeight), UserData.playerName, 18, inputStyle);
		
	}
	
	public void Update()
	{
		PlayerNameLabel.text = UserData.playerName;
		if ( UserData.difficultyLevel == 0 ) {
			PlayerPointsLabel.text = UserData.globalPoints_0.ToString();
		}else if ( UserData.difficultyLevel == 1 ) {
			PlayerPointsLabel.text = UserData.globalPoints_1.ToString();	
		}
		
		// Every label in the array gets the same coin total.
		foreach (TextMesh label in CoinsInfoLabel) {
			label.text = UserData.coins.ToString ();
		}
	}
}
