/*
 * Opens the Twitter web intent in a browser with a fixed, URL-escaped share message as its text.
 */
using UnityEngine;

public class twitterShare: MenuButton {
	
	override public void OnTouch() {	
		
		string Title = WWW.EscapeURL("Hey I`ve just play Steampunk Roller Derby and it was awesome. You should try it!!!");
		
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + Title);
	}
}
