using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using UnityEngine;

/// <summary>
/// Singleton that binds Facebook and Twitter accounts, shares to every bound platform at once and
/// forwards login results as platform indices.
/// </summary>
public class SocialManager : MonoBehaviour {

	public enum Platform
	{
		Facebook,
		Twitter
	}
	
	public static SocialManager instance;

	public bool isSharing = false;

	public bool isInited = false;
	public bool isReady = false;
	
	/// <summary>
	/// Index 0 is Facebook and index 1 is Twitter; LogIn, LogOut, Share and the *_isBinded getters
	/// all rely on this order.
	/// </summary>
	private OpenPlatformBase[] platforms;
	private int returnCount = 0;
	private int checkedCount = 0;

	private string choosenLink;

	private string PP_FACEBOOK = "FacebookLogged";
	private string PP_TWITTER = "TwitterLogged";

	public event LogCallBack OnLogCallBack;
	public delegate void LogCallBack(int p ,bool success);


	/// <summary>
	/// The first instance wins; any later copy destroys its whole GameObject, not just this
	/// component.
	/// </summary>
	void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
		else
		{
			Destroy(gameObject);
			Debug.LogWarning("Tried to create another SocialManager.");
		}
	}


	// Use this for initialization
	void Start () {
		// Start runs after every Awake, so the platform singletons are expected to be assigned by
		// now.
		platforms = new OpenPlatformBase[2];
		platforms [0] = Facebook.instance;
		platforms [1] = Twitter.instance;
		
		for (int i = 0; i < 2; i++) {
			// Facebook and Twitter also get onUpdateReturn below, so each platform response
			// reaches both handlers.
			platforms[i].OnCallBack += onShareCallBack;
			
		}

		Facebook.instance.OnCallBack += onUpdateReturn;
		Facebook.instance.OnOauthCallBack += onLogReturn;

		Twitter.instance.OnCallBack += onUpdateReturn;
		Twitter.instance.OnOauthCallBack += onLogReturn;
		
		isInited = true;
	}

	// Update is called once per frame
	void Update () {
#if UNITY_EDITOR
		if(Input.GetKeyDown(KeyCode.A))
			Share("test"+Time.deltaTime.ToString("f2"));
#endif
	}
	
	public void onShareCallBack(UniShare.ResponseResult res){
		if(res.returnType == UniShare.ReturnType.Success)
		{
			Debug.Log(string.Format("Share to {0} success!\n",res.platformType.ToString()));
		}
		else
		{

		}
		// Counts responses, not successes, so a failed share still ends the sharing state.
		returnCount ++;

		// isSharing clears once every platform that was asked has answered; if a platform never
		// calls back it stays true.
		if(returnCount >= checkedCount)
		{
			isSharing = false;
		}
	}

	public void LogIn(Platform platform)
	{
		switch(platform)
		{
		case Platform.Facebook :
		{
			platforms[0].Authorize();
			break;
		}
		case Platform.Twitter :
		{
			platforms[1].Authorize();
			break;
		}
		}
	}

	public void LogOut(Platform platform)
	{
		switch(platform)
		{
		case Platform.Facebook :
		{
			if(platforms [0].IsBinded)
			{
				platforms [0].Logout ();
				// Logging out of either platform turns automatic sharing off and saves that
				// choice.
				AchievementsManager.GetInstance().shareAutomatic = false;
				PlayerPrefs.SetInt("shareAutomatic",0);
			}
			break;
		}
		case Platform.Twitter :
		{
			if(platforms [1].IsBinded)
			{
				platforms [1].Logout ();
				AchievementsManager.GetInstance().shareAutomatic = false;
				PlayerPrefs.SetInt("shareAutomatic",0);
			}
			break;
		}
		}
	}

	/// <summary>
	/// Returns true when at least one bound platform was asked to share, and false when none is
	/// bound.
	/// </summary>
	public bool Share(string shareText) {

		// Both counters restart per call, so a reply that is still pending from an earlier share
		// counts toward this one.
		returnCount = 0;
		checkedCount = 0;

		for(int i = 0; i<platforms.Length ; i++) {
			if(platforms[i].IsBinded) {
				// Facebook gets a post with a title, link, caption, description and image; other
				// platforms get only the text.
				if(i == 0){
					Facebook.instance.ShareWithImage(shareText,"Larry Leisure Suit:Reloaded",
					                                 "https://www.publisher.example/index/get-game?gameId=13",
					                                 "Hi, I'm Larry Laffer",
					                                 "Leisure Suit Larry is one of the most iconic characters in the history of computer gamingThe first game in the series, Leisure Suit Larry in the Land of the Lounge Lizards, was first published in 1987 and helped build the Northwind Interactive dynasty. Featured in a score of original software titles since then (not even counting numerous anthologies, repackagings, and cameo appearances),the series' namesake hero, Larry Laffer, is a bumbling, persistent everyman who just wants to be loved.Is that so wrong? With the help of Sam Porter, Larry's progenitor and designer of all of Larry's classic adventures, Contoso Studio is remaking the landmark first game for an entire new generation (or two!). Expanded and enhanced in every detail and ready for both mobile devices and PCs, Larry is being reborn for the players who might've seen their parents (or grandparents!) playing Larry behind closed doors!",
					                                 "https://www.publisher.example/img/default/games/leisure_suit_larry_hd/leisure_suit_larry_hd_1.jpg");
				}
				else {
					platforms[i].Share(shareText);
				}
				checkedCount++;
			}
		}

		if(checkedCount > 0){
			isSharing = true;
			return true;
		}
		else{
			Debug.Log ("Please select at least one platform.");
			return false;
		}
	}

	public bool Facebook_isBinded()
	{
		return platforms[0].IsBinded;
	}

	public bool Twitter_isBinded()
	{
		return platforms[1].IsBinded;
	}

	/// <summary>
	/// Treats a successful DNS lookup as being online. The call blocks the calling thread until it
	/// resolves or fails.
	/// </summary>
	public bool IsInternetConnected()
	{
		try
		{
			System.Net.Dns.GetHostEntry("www.google.com");
			return true;
		}
		catch
		{
			return false;
		}
	}
	
	/// <summary>
	/// Maps the platform type to the index used by SocialManager.Platform before raising
	/// OnLogCallBack.
	/// </summary>
	void onLogReturn(UniShare.PlatformType pType,bool success)
	{
		switch(pType)
		{
		case UniShare.PlatformType.Facebook :
			{
				// OnLogCallBack has no null check, so it needs a subscriber before a login result
				// arrives.
				OnLogCallBack(0,success);
				break;
			}
		case UniShare.PlatformType.Twitter :
			{
				OnLogCallBack(1,success);
				break;
			}
		}
	}

	void onUpdateReturn(UniShare.ResponseResult res){
		string showStr = res.returnType.ToString();
		if (!string.IsNullOrEmpty(res.description))
		{
			if (res.description.Length>100)
			{
				showStr += res.description.Substring(0, 100);
			}
			else
			{
				showStr += res.description;
			}
		}
		Debug.Log(res.returnType.ToString());
		Debug.Log (res.description);
	}

}
