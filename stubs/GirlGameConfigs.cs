// Stand-in for the ad and web-view SDK's config component: the store's product ids, and ad and
// web-view calls that only log that there is no ad service here.
using UnityEngine;

public class GirlGameConfigs : MonoBehaviour
{
	public static GirlGameConfigs mee;
	public string[] skus;

	void Awake()
	{
		mee = this;
	}

	public void loadAdmobForMenu()
	{
		Debug.Log("no ad service here: menu ad not loaded");
	}

	public void showWebViewAt(int index)
	{
		Debug.Log("no ad service here: web view " + index + " not shown");
	}
}
