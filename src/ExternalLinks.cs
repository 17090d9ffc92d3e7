/*
 * Button handlers that each open one fixed external web page through Application.OpenURL: social,
 * website, newsletter, store rating, asset credit and music credit pages. They hold no state and
 * take no parameters, so each can be bound directly to a UI button click.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ExternalLinks : MonoBehaviour
{
	public virtual void twitterBtnAction()
	{
		Application.OpenURL("http://www.twitter.com/examplestudio");
	}

	public virtual void websiteBtnAction()
	{
		Application.OpenURL("http://studio.example/tag/escape-the-sector/");
	}

	public virtual void newsletterBtnAction()
	{
		Application.OpenURL("http://eepurl.com/bvGQRT");
	}

	public virtual void rateBtnAction()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.RenlaTix.EscapeTheSector&referrer=utm_source%3Dets%26utm_medium%3Dinapp%26utm_campaign%3Dinapp-ets");
	}

	public virtual void assetsBtnAction()
	{
		Application.OpenURL("http://www.turbosquid.com/3d-models/modular-space-scenery-components-obj/1056635");
	}

	public virtual void musicBtnAction()
	{
		Application.OpenURL("http://www.newgrounds.com/audio/listen/522212");
	}
}
