/*
 * Opens the Facebook feed dialog in a browser. The link, title and redirect address are
 * URL-escaped as query parameters, while AppId is inserted as is.
 */
using UnityEngine;

public class fbShare: MenuButton {
	public string AppId = "YOUR_FACEBOOK_APP_ID";
	
	override public void OnTouch() {
		
		string Title = "testing";
		string redirect = "http://www.facebook.com";
		string shortLink = "http://fanpage.example/";
		Application.OpenURL("https://www.facebook.com/dialog/feed?app_id=" + AppId + 
		                    "&link=" + WWW.EscapeURL(shortLink) +
		                    "&name=" + WWW.EscapeURL(Title) + 
		                    "&redirect_uri=" + WWW.EscapeURL(redirect));
		
	}
}
