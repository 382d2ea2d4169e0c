using UnityEngine;
using System;
using System.Collections;


/// <summary>
/// One cross-promotion banner. The server sends each banner as a JSON array of ten fields in the
/// constructor's order:
/// [id, title, app_name, description, appstore_link, image_url, app_id, platform, priority, active]
/// where id, priority and active are numbers and the rest strings. DownloadBanners caches banners
/// with BinaryFormatter, so every field is serializable (the image is kept as its bytes).
/// </summary>
[Serializable]
public class Banner {

	public int id;
	public string title;
	public string app_name;
	public string description;
	public string appstore_link;
	public string image_url;
	public string app_id;
	public string platform;
	public int priority;
	public int active;

	// The image file's bytes, filled by downloadImage.
	public byte[] promoTexture;

	public Banner(int id, string title, string app_name, string description, string appstore_link, string image_url, string app_id, string platform, int priority, int active)
	{
		this.id = id;
		this.title = title;
		this.app_name = app_name;
		this.description = description;
		this.appstore_link = appstore_link;
		this.image_url = image_url;
		this.app_id = app_id;
		this.platform = platform;
		this.priority = priority;
		this.active = active;
	}

	/// <summary>
	/// Fetches image_url into promoTexture; on failure promoTexture is left empty.
	/// </summary>
	public IEnumerator downloadImage()
	{
		WWW www = new WWW(image_url);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			promoTexture = www.bytes;
			Debug.Log("banner image downloaded: " + image_url + " (" + promoTexture.Length + " bytes)");
		}
		else
		{
			promoTexture = new byte[0];
			Debug.Log("banner image download failed: " + image_url + " " + www.error);
		}
	}
}
