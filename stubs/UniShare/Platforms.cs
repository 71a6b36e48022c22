// Stand-in for the social sign-in platforms (not rebuilt): Authorize binds this program locally and Logout
// unbinds it; every answer comes on a later frame, as a service's would.
using UnityEngine;

namespace UniShare
{
	public enum PlatformType { Facebook, Twitter }
	public enum ReturnType { Success, Failed }

	public class ResponseResult
	{
		public PlatformType platformType;
		public ReturnType returnType;
		public string description;
	}
}

public abstract class OpenPlatformBase : MonoBehaviour
{
	public delegate void CallBack(UniShare.ResponseResult res);
	public delegate void OauthCallBack(UniShare.PlatformType platform, bool success);
	public event CallBack OnCallBack;
	public event OauthCallBack OnOauthCallBack;
	public bool IsBinded { get; private set; }
	private string m_Shared;

	protected abstract UniShare.PlatformType Kind { get; }

	/// <summary>
	/// Binds at once with no sign-in and always reports success, whereas a real OAuth authorization
	/// goes through the service and can fail.
	/// </summary>
	public void Authorize()
	{
		IsBinded = true;
		Invoke("Authorized", 0);
	}

	public void Logout()
	{
		IsBinded = false;
	}

	public void Share(string text)
	{
		m_Shared = text;
		Invoke("Shared", 0);
	}

	void Authorized()
	{
		OnOauthCallBack(Kind, true);
	}

	void Shared()
	{
		OnCallBack(new UniShare.ResponseResult { platformType = Kind, returnType = IsBinded ? UniShare.ReturnType.Success : UniShare.ReturnType.Failed, description = m_Shared });
	}
}

public class Facebook : OpenPlatformBase
{
	public static Facebook instance;

	protected override UniShare.PlatformType Kind { get { return UniShare.PlatformType.Facebook; } }

	void Awake()
	{
		instance = this;
	}

	public void ShareWithImage(string text, string name, string link, string caption, string description, string picture)
	{
		Share(text);
	}
}

public class Twitter : OpenPlatformBase
{
	public static Twitter instance;

	protected override UniShare.PlatformType Kind { get { return UniShare.PlatformType.Twitter; } }

	void Awake()
	{
		instance = this;
	}
}
