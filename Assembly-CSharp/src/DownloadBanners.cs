/*
 * Builds a scrollable list of promotional banners. On enable it checks whether a test address
 * answers; if so it posts the app id to the banner service and adds each parsed banner as a row
 * once its image arrives. Offline, it rebuilds the list from banners serialized earlier into the
 * Data folder. Every downloaded banner is saved there, so that offline path has something to read.
 * Rows are named by their index into the banners list, which is how a tap finds its banner and
 * store link, and the static advertsQueried flag keeps the query from repeating across enables.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

using Newtonsoft.Json;
using SimpleJSON;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.Runtime.Serialization;

public class DownloadBanners : MonoBehaviour
{
	/// <summary>
	/// Sent as the appID form field in QueryDownload.
	/// </summary>
	public string appid = string.Empty;

	public GameObject loadingSprite;
	public GameObject defaultBanners;
	public GameObject noMoreGamesText;
    public tk2dTextMesh stateText;
	
	public string url = "http://banners.example/banners_getBanner.php";
	public string connectionTestUrl = "http://banners.example";
	/// <summary>
	/// An entry's index matches the name of its row, which resetAllItems and OnClickGetIt both rely
	/// on.
	/// </summary>
	List<Banner> banners = new List<Banner>();
	WWWForm form;
	WWW download;
	
	public tk2dUILayout prefabListItem;
    public tk2dUIScrollableArea manualScrollableArea;
	
	bool isDownloadingData;
	bool thereIsConnection;

	/// <summary>
	/// Static, so it is shared by every instance and outlives a disabled screen.
	/// </summary>
	private static bool _advertsQueried = false;
	
	public static bool advertsQueried
	{
		get
		{
			return _advertsQueried;
		}
		// Once the flag is true the setter ignores every later value, including false; only
		// OnDisable, writing the field directly, can clear it.
		set
		{
			if(!_advertsQueried) {
				_advertsQueried = value;
			}
		}
	}
	
	protected void DoSetActive(Transform t, bool state) {
		t.gameObject.SetActive(state);
	}
	
	/// <summary>
	/// Gives each row its own material and texture. LoadImage replaces the 250x250 placeholder size
	/// with the size of the image in promoTexture.
	/// </summary>
	void CustomizeListObject(Transform contentRoot, Banner item) {
		
		Debug.Log("contentroot: " +contentRoot.name);
		
		Shader shader = Shader.Find("tk2d/Blend2TexVertexColor"); // create shader for material we are going to use for background. feel free to play with it to get expected behaviour.
        Material material = new Material(shader); // create material using created shader.
		Texture2D texture = new Texture2D(250, 250);
		
		texture.filterMode = FilterMode.Bilinear;
		texture.mipMapBias = -5;
		texture.LoadImage(item.promoTexture);
		material.mainTexture = texture;
		 
        contentRoot.FindChild("Plane").GetComponent<Renderer>().material = material; // set new material for background.
		
		contentRoot.Find("TitleTextMesh").GetComponent<tk2dTextMesh>().text = item.title;
		// Renaming the button to the row's index must come before the next line, which looks the
		// button up by that new name and routes its clicks to this object.
		contentRoot.Find("BasicButton").name = contentRoot.name;
		contentRoot.Find(contentRoot.name).GetComponent<tk2dUIItem>().sendMessageTarget = gameObject;

	}
	
	void resetAllItems() {
		// A banner whose row was never built has no child of that name and is skipped.
		for(int i = 0; i < banners.Count;i++) {
			// Rows are named by their banner index; an entry whose row was not built yet has none.
			Transform row = manualScrollableArea.contentContainer.transform.Find(string.Empty + i);
			if(row) {
				Destroy(row.gameObject);
			}
		}
		banners.Clear();
	}

	void AppendList (Banner banner, int bannerIndex)
	{
		float simpleGap = 1.5f;
		float modifiedGap = 0.1f;
	
		if(bannerIndex == 0) {
			simpleGap = modifiedGap;
		}
		
        float mostRightPosition = 0;
        // Index 0 uses the 0.1 gap and lands at 0, and later indexes step by 1.5. For example,
        // index 3 gives 4.5, so its local y is -2.25; spacing ignores elementHeight.
        float currentPosition = mostRightPosition + (simpleGap * bannerIndex);
		float elementHeight = (prefabListItem.GetMaxBounds() - prefabListItem.GetMinBounds()).y;
		
		tk2dUILayout newItem = Instantiate(prefabListItem) as tk2dUILayout;
		
		newItem.name = bannerIndex.ToString ();
		newItem.transform.parent = manualScrollableArea.contentContainer.transform;
		newItem.transform.localPosition = new Vector3(0, (-currentPosition)/2f, 0);
		
		DoSetActive(newItem.transform, true);
	
		CustomizeListObject(newItem.transform, banner);
		
		// Remeasured after every row so the scroll range grows while banners are still arriving.
		manualScrollableArea.ContentLength = manualScrollableArea.MeasureContentLength();
		
	}

	void InitList ()
	{
		// Hides the template so only its copies show.
		DoSetActive(prefabListItem.transform, false);
		
        float minGap = 0.1f;
		float simpleGap = 0.1f;
		
        float mostRightPosition = 0;
        float currentPosition = mostRightPosition + simpleGap;
		
		float elementHeight = (prefabListItem.GetMaxBounds() - prefabListItem.GetMinBounds()).y;

		for(int i = 0; i < banners.Count; i++) {

			Banner item = banners[i];

			tk2dUILayout newItem = Instantiate(prefabListItem) as tk2dUILayout;
			
			newItem.name = string.Empty + i;
			newItem.transform.parent = manualScrollableArea.contentContainer.transform;
			newItem.transform.localPosition = new Vector3(0, (-currentPosition)/2f, 0);
			DoSetActive(newItem.transform, true);
		
			CustomizeListObject(newItem.transform, item);
			// Positions accumulate: with an element height of 2, the first row sits at -0.05 and
			// the second at -(0.1 + 2.1)/2 = -1.1.
			currentPosition += elementHeight + minGap;

            Debug.Log("x pos = " + currentPosition);
		}
		
		manualScrollableArea.ContentLength = manualScrollableArea.MeasureContentLength();
		
	}

	IEnumerator OnClickGetIt(tk2dUIItem item) {
		
		Debug.Log("Selected item" + item.name);
		
		// The row name set in AppendList or InitList is parsed back into an index into banners.
		int selectedIndex = int.Parse(item.name);
		
		Banner banner = banners[selectedIndex];
		
		Application.OpenURL(banner.appstore_link);
		
		yield return new WaitForSeconds(0.2f);
		
	}
	
	//Activate Download again, if someone don't has internet and goes to MainMenu back. and again.
	void OnEnable()
	{
        Debug.Log("OnEnable advertsqueried? " + advertsQueried);
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			// Asks Mono to use its reflection-based serializer on iPhone before BinaryFormatter is
			// used.
			Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
		}
		
		if(!advertsQueried) {
		
			if(!loadingSprite.activeSelf) {
				loadingSprite.SetActive(true);
			}
			
			if(noMoreGamesText.activeSelf) {
				noMoreGamesText.SetActive(false);
			}
			
			Debug.LogWarning("Initating connection to the server..");
		
			// A screen re-enabled after an offline or interrupted visit drops its earlier rows first.
			resetAllItems();
			StartCoroutine(initiateConnectionToServer());
		}
	}
	
	void OnDisable() {

		// A download cut off by disabling clears the flag so the next enable queries again.
		if(isDownloadingData) {
			_advertsQueried = false;
			isDownloadingData = false;
		}
        Debug.Log("OnDisable advertsqueried? " + advertsQueried);
		StopAllCoroutines();
	}
	
	public IEnumerator initiateConnectionToServer() {
		
		// Waits for the test to finish, since thereIsConnection is only set at its end.
		yield return StartCoroutine(TestConnection());
		
		if(thereIsConnection) {
			
		Debug.LogWarning("User is connected to the internet initiating download query..");
		
			// Not waited on, so the flag is set as soon as the download starts.
			StartCoroutine(QueryDownload(url));
			
			advertsQueried = true;
		
		} else { //There is no connection to the server
			//check if there are ads from the last query. or else destroy this object..
			
			Debug.LogWarning("There is no connection with the server checking cached ad's..");
			
			//check for ads locally on the device
			if(Directory.Exists(Application.persistentDataPath + "/Data") && !advertsQueried) {
				
				string path = Application.persistentDataPath + "/Data";
				
				string[] fileNames = Directory.GetFiles (path);
				
				foreach(string fn in fileNames){
					
					Debug.Log("fn: " + fn);
					banners.Add((Banner) LoadObjectAtPath(fn));
				}
				
				InitList();
				loadingSprite.SetActive(false);
				defaultBanners.SetActive(false);
				
			} else {
				
				DisableConnection();
			}
		}
		
	}
	
	void DisableConnection() {

		// Stops every coroutine on this behaviour, including the one that called it.
		StopAllCoroutines();
			
		loadingSprite.SetActive(false);
		
		Debug.LogWarning("There is no connection and no cached data found..");
		
		if(noMoreGamesText) {
			noMoreGamesText.SetActive(true);
		}
	}
	
	public IEnumerator QueryDownload(string _url) {
		
		isDownloadingData = true;
		if(stateText) {
			stateText.text = "Connecting To Server..";
		}
	
		Debug.Log("our appid is: " + appid);
		
		form = new WWWForm();
		form.AddField("appID", appid);
		
		download = new WWW(_url, form);
		
		yield return download;
		
		if(download == null || !string.IsNullOrEmpty(download.error)) {
		
			DisableConnection();
			yield return null;
		}
		
        Debug.Log("Download: " + download.text);
		
        var json = JSONNode.Parse(download.text);

        // The response is an array, and each element is read by position: field 0 and fields 8 and
        // 9 as integers, fields 1 to 7 as strings.
        for (int i = 0; i < json.Count; i++)
        {
            Debug.Log("banner created");
			if(stateText) {
				// The counter shows i, so the first banner reads 0/N. maxChars is raised to the
				// text length so the whole string fits.
				stateText.text = string.Format("Banners downloaded {0}/{1}", i, json.Count);
				stateText.maxChars = stateText.text.Length;
			}
			
            //parsing Json manually (fastest way)
            Banner banner = new Banner(json[i][0].AsInt, json[i][1].Value, json[i][2].Value, json[i][3].Value, json[i][4].Value, json[i][5].Value, json[i][6].Value, json[i][7].Value, json[i][8].AsInt, json[i][9].AsInt);
            banners.Add(banner);

            Debug.Log("get banner image");
            // Waits for the image so the banner saved and shown below already has its
            // promoTexture.
            yield return StartCoroutine(banner.downloadImage());

			//if we don't have an internet connection.. save them as default!

			SaveObject(banner, "Data", banner.app_name);
			
			// banners[i] is the banner just added, because OnEnable's resetAllItems starts the
			// list empty.
			AppendList(banners[i], i);
		}
		
		isDownloadingData = false;

		loadingSprite.SetActive(false);
		defaultBanners.SetActive(false);
		
		yield return null;
		
	}
	
	/// <summary>
	/// Waits a fixed second instead of for the request. A reply that has not finished by then
	/// counts as no connection.
	/// </summary>
	IEnumerator TestConnection() {
		
		float maxTime = 1f;
		Debug.LogWarning("Testing client's connection max .. Timeout is " + maxTime + " seconds..");
		
		WWW testPing = new WWW(connectionTestUrl);
		
		yield return new WaitForSeconds(maxTime);
		
		//reaches the timetime..
		if(testPing.isDone && string.IsNullOrEmpty(testPing.error)) {
			
			Debug.LogWarning("There is connection");
			thereIsConnection = true;
		} else {
			Debug.LogWarning("There is no connection. Error Description: " + testPing.error );
			thereIsConnection = false;
		}
		
		yield return null;
	}
	
	public void OpenDefaultBanner(tk2dUIItem btn) {
		
		// The button name picks one of three fixed store pages; any other name does nothing.
		switch(btn.name) {
			
			case "0":
				//aceblock sm		
				Application.OpenURL("https://itunes.apple.com/us/app/ace-block-slender-man-multiplayer/id661693280?mt=8");
			break;
			
			case "1":
				//aceblock hw		
				Application.OpenURL("https://itunes.apple.com/us/app/ace-block-heroes-war-multiplayer/id673064623?mt=8");
			break;
			
			case "2":
				//asg		
				Application.OpenURL("https://itunes.apple.com/us/app/ace-combat-block-sniper/id619896675?mt=8");
			break;
		}
	}
	
	private void SaveObject(object _object, string directoryName, string fileName) {
		
		if(_object != null) {
			if(!Directory.Exists(Application.persistentDataPath + "/" + directoryName)) {
				Directory.CreateDirectory(Application.persistentDataPath + "/" + directoryName);
			}
			
			// With directoryName "Data" and fileName "X" this is persistentDataPath/Data/X.dat. A
			// second banner with the same app_name overwrites the first.
			string path = Application.persistentDataPath + string.Format("/{1}/{0}.dat", fileName, directoryName);
			// Refuses names that resolve outside the folder, such as ones containing "../".
			if(!IsInsideDirectory(Application.persistentDataPath + "/" + directoryName, path)) {
				Debug.LogError("File name does not stay inside the " + directoryName + " folder: " + fileName);
				return;
			}
			BinaryFormatter binaryFormatter = new BinaryFormatter();
			FileStream fileStream = File.Create(path);
			binaryFormatter.Serialize(fileStream, _object);
			fileStream.Close();
			Debug.Log("object saved to: " + path);
			
			
		} else {
			Debug.LogError("There is no data passed with the _object parameter");
		}
	}

	private static bool IsInsideDirectory(string directory, string path)
	{
		// The trailing separator keeps a sibling like ".../Data2/a.dat" from passing the prefix
		// test for ".../Data".
		string fullDirectory = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
		string fullPath = Path.GetFullPath(path);
		return fullPath.StartsWith(fullDirectory, StringComparison.Ordinal);
	}

    /// <summary>
    /// Returns null for a missing file. A deserialization exception still propagates, but only
    /// after the finally block closes the stream.
    /// </summary>
    private object LoadObjectAtPath(string loadPath)
    {
        if (File.Exists(loadPath))
        {
			
            Debug.Log("File exists, starting to load it from disk");

            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // The binder restricts which types the stream may name.
            binaryFormatter.Binder = new BannerSerializationBinder();

            FileStream fileStream = File.Open(loadPath, FileMode.Open);
            object _loadedObject;
            try
            {
                _loadedObject = binaryFormatter.Deserialize(fileStream);
            }
            finally
            {
                fileStream.Close();
            }

            return _loadedObject;
        }
		else
		{
			Debug.LogWarning("There is a problem with the loading path: " + loadPath);
			return null;
		}
    }

	// Only lets the cached banner data and plain system types be read back from disk.
	private sealed class BannerSerializationBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Throwing here aborts the whole Deserialize call.
			Type type = Type.GetType(typeName + ", " + assemblyName);
			if(type == null || !IsAllowed(type)) {
				throw new SerializationException("Type not allowed in cached banner data: " + typeName);
			}
			return type;
		}

		private static bool IsAllowed(Type type)
		{
			// Allows types from Banner's own assembly. Core-library types pass only if they are in
			// System or System.Collections.Generic and are not delegates or named like one.
			if(type.Assembly == typeof(Banner).Assembly) {
				return true;
			}
			if(type.Assembly != typeof(object).Assembly) {
				return false;
			}
			if(typeof(Delegate).IsAssignableFrom(type) || type.Name.Contains("Delegate")) {
				return false;
			}
			return type.Namespace == "System" || type.Namespace == "System.Collections.Generic";
		}
	}
}
