/*
 * Fetches a list of promoted games from an ad server and fills up to five GameInfor slots. Start
 * picks a request URL by platform, waits for the download and parses the reply as XML. For each
 * child of the document's last node it copies a name, an image address and a store link built from
 * the third field. It then sets isLoaded, and the next Update asks the slots to load their images
 * and clears the flag so this runs once per load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class MoreGameLoad : MonoBehaviour
{
	public List<GameInfor> Games;

	public bool isLoaded;

	public string IdAppWp = "YOUR_WP_APP_ID";

	public string IdAppAndroid = "YOUR_ANDROID_APP_ID";

	public string IdAppIos = "YOUR_IOS_APP_ID";

	public string UrlServer = "http://203.0.113.10:8088";

	private IEnumerator Start()
	{
		Camera.main.aspect = 1.66666663f;
		string urlWp = this.UrlServer + "/tvs/ads?w=480&h=800&prf=window&pid=" + this.IdAppWp + "&l=1";
		string urlAndroid = "http://ads.example:8088/tvs/ads?w=480&h=800&prf=android&pid=" + this.IdAppAndroid + "&l=1";
		string urlIos = this.UrlServer + "/tvs/ads?prf=iphone&pid=" + this.IdAppIos + "&l=1";
		string url = string.Empty;
		// Android uses urlAndroid, which ignores UrlServer. iPhone uses urlIos, and WP8 and every
		// other platform use urlWp.
		RuntimePlatform platform = Application.platform;
		if (platform != RuntimePlatform.Android)
		{
			if (platform != RuntimePlatform.WP8Player)
			{
				if (platform != RuntimePlatform.IPhonePlayer)
				{
					url = urlWp;
				}
				else
				{
					url = urlIos;
				}
			}
			else
			{
				url = urlWp;
			}
		}
		else
		{
			url = urlAndroid;
		}
		WWW www = new WWW(url);
		yield return www;
		// On a failed request the app is asked to quit and nothing is parsed.
		if (www.error != null)
		{
			Application.Quit();
			yield break;
		}
		XmlDocument xml = new XmlDocument();
		// With no resolver, the parser does not fetch external resources that the reply refers to.
		xml.XmlResolver = null;
		xml.LoadXml(www.text);
		www.Dispose();
		// Each child node is one game, and its first three child nodes are read as name, image
		// address and link field.
		XmlNodeList games = xml.LastChild.ChildNodes;
		if (games.Count <= 0)
		{
			Application.Quit();
		}
		// The same platform split decides how the third field becomes LinkGame. WP8 and other
		// platforms strip "mid:" and add a store prefix. iPhone uses the field unchanged. Android
		// strips "market:/" and adds a store prefix.
		platform = Application.platform;
		if (platform != RuntimePlatform.Android)
		{
			if (platform != RuntimePlatform.WP8Player)
			{
				if (platform != RuntimePlatform.IPhonePlayer)
				{
					for (int i = 0; i < games.Count; i++)
					{
						// At most five entries, indexes 0 to 4, are copied; a reply with eight
						// games fills only the first five slots.
						if (i > 4)
						{
							break;
						}
						XmlNode dataNode = games[i];
						this.Games[i].NameGame = dataNode.ChildNodes[0].InnerText;
						this.Games[i].ImageGame = dataNode.ChildNodes[1].InnerText;
						this.Games[i].LinkGame = "http://www.windowsphone.com/s?appid=" + dataNode.ChildNodes[2].InnerText.Replace("mid:", string.Empty);
					}
				}
				else
				{
					for (int j = 0; j < games.Count; j++)
					{
						if (j > 4)
						{
							break;
						}
						XmlNode dataNode = games[j];
						this.Games[j].NameGame = dataNode.ChildNodes[0].InnerText;
						this.Games[j].ImageGame = dataNode.ChildNodes[1].InnerText;
						this.Games[j].LinkGame = dataNode.ChildNodes[2].InnerText;
					}
				}
			}
			else
			{
				for (int k = 0; k < games.Count; k++)
				{
					if (k > 4)
					{
						break;
					}
					XmlNode dataNode = games[k];
					this.Games[k].NameGame = dataNode.ChildNodes[0].InnerText;
					this.Games[k].ImageGame = dataNode.ChildNodes[1].InnerText;
					this.Games[k].LinkGame = "http://www.windowsphone.com/s?appid=" + dataNode.ChildNodes[2].InnerText.Replace("mid:", string.Empty);
				}
			}
		}
		else
		{
			for (int l = 0; l < games.Count; l++)
			{
				if (l > 4)
				{
					break;
				}
				XmlNode dataNode = games[l];
				this.Games[l].NameGame = dataNode.ChildNodes[0].InnerText;
				this.Games[l].ImageGame = dataNode.ChildNodes[1].InnerText;
				this.Games[l].LinkGame = "https://play.google.com/store/apps" + dataNode.ChildNodes[2].InnerText.Replace("market:/", string.Empty);
			}
		}
		// Hands the work to Update, so the image loads start from the main loop on a later frame.
		this.isLoaded = true;
		yield break;
	}

	private void Update()
	{
		if (this.isLoaded)
		{
			// Each of the five slots filled gets its image.
			this.Games[0].UpdateImage();
			this.Games[1].UpdateImage();
			this.Games[2].UpdateImage();
			this.Games[3].UpdateImage();
			this.Games[4].UpdateImage();
			// Clearing the flag stops the images from being requested again on every frame.
			this.isLoaded = false;
		}
	}
}
