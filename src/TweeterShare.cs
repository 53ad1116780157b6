/*
 * Opens the Twitter web intent in a browser, passing a URL-escaped share message and link as the
 * text and url parameters, then plays the menu click sound.
 */
using UnityEngine;

public class TweeterShare : MenuButton
{	
	public override void OnTouch ()
	{
		Debug.Log("Tweeter post");
	
		string Title = WWW.EscapeURL("Hey, I`ve just finished playing RoboPop Trek. This game is awesome. \nJoin RoboPop Fan Club in our quest!");
		string shortLink = WWW.EscapeURL("https://fanpage.example/");
		
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + Title + "&url=" + shortLink);
		
		MenuManager.playSound();
	}
}
