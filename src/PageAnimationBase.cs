/*
 * Provides the shared slide-in and slide-out behaviour for popup pages. A subclass calls
 * Initialzepage from Awake, which builds the iTween tables for opening and closing, builds a
 * second pair for the optional Poup2 panel, caches the JellyScaleLoop children and records the
 * resting position and button scales. Open restores that resting state and slides the page in. It
 * registers the page with BackNavController, shows the shared dim background and pops the buttons
 * in one after another. Close shrinks the buttons in reverse order, slides the page out, hides the
 * background and deactivates the page once the close slide has run.
 */
using UnityEngine;
using System.Collections;

public class PageAnimationBase : MonoBehaviour
{
	public enum AnimDirection
	{
		top,
		bottom,
		left,
		right,
		none
	}
	public GameObject[] btns;
	public Vector3 bgPos;
	public Vector3[] buttonScales;
	public AnimDirection direction;
	public bool ignoreTimeScale;
	/// <summary>
	/// YVal sets the vertical coordinate for top and bottom. Left and right use a fixed 10 in Init.
	/// </summary>
	public int YVal = 7;
	public int XVal = 10;
	/// <summary>
	/// hashTab drives Open and hashTab2 drives Close. hashTabnew1 and hashTabnew2 do the same for
	/// Poup2.
	/// </summary>
	public Hashtable hashTab;
	public Hashtable hashTab2;
	public GameObject Poup2;
	public Hashtable hashTabnew1;
	public Hashtable hashTabnew2;
	public AnimDirection direction2;
	public float Xvalnew;
	public float Yvalunew=10;
	public Vector3 Popup2pos;
	public JellyScaleLoop[] Jellyanim;
	#region COmmonGmaeAnimations

	public void Init ()
	{
		
		// The x or y value is the local coordinate the page starts from in MoveFrom and ends at in
		// MoveTo. With the default YVal of 7, top gives y 7, bottom gives y -7, left gives x -10
		// and right gives x 10. None adds no axis, so only the timing keys are set.
		hashTab = new Hashtable ();
		if (direction == AnimDirection.top) {
			hashTab.Clear ();
			hashTab.Add ("y", YVal);
		} else if (direction == AnimDirection.bottom) {
			hashTab.Clear (); 
			hashTab.Add ("y", YVal * -1f);
		} else if (direction == AnimDirection.left) {
			hashTab.Clear ();
			hashTab.Add ("x", -10);
		} else if (direction == AnimDirection.right) {
			hashTab.Clear ();
			hashTab.Add ("x", 10);
		} else if (direction == AnimDirection.none) {
			hashTab.Clear ();
		}
		hashTab.Add ("time", 0.5f);
		hashTab.Add ("delay", 0);
		hashTab.Add ("isLocal", true);
		hashTab.Add ("easeType", iTween.EaseType.easeOutBack);
		// Only the open table can ignore time scale. This lets a page slide in while
		// Time.timeScale is 0, but the 0.3 s close slide still runs on scaled time.
		if (ignoreTimeScale) {
			hashTab.Add ("ignoretimescale", true);
		}
		hashTab2 = new Hashtable ();
		if (direction == AnimDirection.top) {
			hashTab2.Clear ();
			hashTab2.Add ("y", YVal);
		} else if (direction == AnimDirection.bottom) {
			hashTab2.Clear (); 
			hashTab2.Add ("y", YVal * -1f);
		} else if (direction == AnimDirection.left) {
			hashTab2.Clear ();
			hashTab2.Add ("x", -10);
		} else if (direction == AnimDirection.right) {
			hashTab2.Clear ();
			hashTab2.Add ("x", 10);
		} else if (direction == AnimDirection.none) {
			hashTab2.Clear ();
		}
		hashTab2.Add ("time", 0.3f);
		hashTab2.Add ("delay", 0);
		hashTab2.Add ("isLocal", true);
		hashTab2.Add ("easeType", iTween.EaseType.easeInBack);
	}
	/// <summary>
	/// When Poup2 is null this returns before building hashTabnew1 and hashTabnew2, and Open and
	/// Close read those tables only inside their Poup2 checks.
	/// </summary>
	public void Initnew(){
		if (Poup2) {
			Popup2pos=Poup2.transform.localPosition;
		} else {
			return;
		}
		hashTabnew1 = new Hashtable ();
		if (direction2 == AnimDirection.top) {
			hashTabnew1.Clear ();
			hashTabnew1.Add ("y", Yvalunew);
		} else if (direction2 == AnimDirection.bottom) {
			hashTabnew1.Clear (); 
			hashTabnew1.Add ("y", Yvalunew * -1);
		} else if (direction2 == AnimDirection.left) {
			hashTabnew1.Clear ();
			hashTabnew1.Add ("x", -10);
		} else if (direction2 == AnimDirection.right) {
			hashTabnew1.Clear ();
			hashTabnew1.Add ("x", 10);
		} else if (direction == AnimDirection.none) {
			hashTabnew1.Clear ();
		}
		hashTabnew1.Add ("time", 0.5f);
		hashTabnew1.Add ("delay", 0);
		hashTabnew1.Add ("isLocal", true);
		hashTabnew1.Add ("easeType", iTween.EaseType.easeInBack);
		hashTabnew2 = new Hashtable ();
		if (direction2 == AnimDirection.top) {
			hashTabnew2.Clear ();
			hashTabnew2.Add ("y", Yvalunew);
		} else if (direction2 == AnimDirection.bottom) {
			hashTabnew2.Clear (); 
			hashTabnew2.Add ("y", Yvalunew * -1);
		} else if (direction2 == AnimDirection.left) {
			hashTabnew2.Clear ();
			hashTabnew2.Add ("x", -10);
		} else if (direction2 == AnimDirection.right) {
			hashTabnew2.Clear ();
			hashTabnew2.Add ("x", 10);
		} else if (direction == AnimDirection.none) {
			hashTabnew2.Clear ();
		}
		hashTabnew2.Add ("time", 0.3f);
		hashTabnew2.Add ("delay", 0);
		hashTabnew2.Add ("isLocal", true);
		hashTabnew2.Add ("easeType", iTween.EaseType.easeInBack);
	
	}
	/// <summary>
	/// Each button grows from zero over 0.3 s after myDelay and, unless time scale is ignored, also
	/// turns in from a z rotation of 120. Its jelly loop starts 0.9 s after myDelay. WaitForSeconds
	/// and Invoke count scaled time, so while the game is paused that start waits until time
	/// resumes.
	/// </summary>
	public void Buttonanim (GameObject Buttonobj, float myDelay)
	{
		if (ignoreTimeScale) {
			iTween.ScaleFrom (Buttonobj.gameObject, iTween.Hash ("scale", Vector3.zero, "time", 0.3, "delay", myDelay, "easetype", "easeoutback", "ignoretimescale", true));   
		} else {
			iTween.ScaleFrom (Buttonobj.gameObject, iTween.Hash ("scale", Vector3.zero, "time", 0.3, "delay", myDelay, "easetype", "easeoutback"));   
			iTween.RotateFrom (Buttonobj.gameObject, iTween.Hash ("z", 120, "time", 0.3, "delay", myDelay, "easetype", iTween.EaseType.easeInOutSine));   
		}
		StartCoroutine (Checkjellyloop (Buttonobj, myDelay + 0.9f));
		Invoke ("Getalljellybtns", myDelay + 0.9f);
	}

	IEnumerator Checkjellyloop (GameObject obj, float sec)
	{
		yield return new WaitForSeconds (sec);
		if (obj.GetComponent <JellyScaleLoop> ()) {
			obj.GetComponent <JellyScaleLoop> ().loopIt (0);
		}
		
	}

	/// <summary>
	/// The result is cached once at initialisation, so JellyScaleLoop children added later are not
	/// included unless this runs again.
	/// </summary>
	public void Getalljellyreferences ()
	{
		Jellyanim = transform.GetComponentsInChildren <JellyScaleLoop> ();
	}

	/// <summary>
	/// Open reaches this through Buttonanim once per button, so each cached loop receives loopIt(0)
	/// once for every button.
	/// </summary>
	void Getalljellybtns ()
	{
		if (Jellyanim.Length > 0) {
			for (int i = 0; i < Jellyanim.Length; i++) {
				Jellyanim [i].loopIt (0);
			}
		}
	}

	/// <summary>
	/// Removing checkBack before adding it keeps one subscription however many times the page
	/// opens.
	/// </summary>
	public void UpdatePageStatus ()
	{
		Debug.Log ("-- UpdatePageStatus " + BackNavController.pageNavigationStr);
		BackNavController.backfunctionEvent -= checkBack;
		BackNavController.backfunctionEvent += checkBack;
		// This is a substring test on the underscore-joined list. For example, once "_StorePage"
		// is listed, a page named "Store" already counts as present and is not added.
		if (!BackNavController.pageNavigationStr.Contains ("" + this.name)) {
			BackNavController.pageNavigationStr += "_" + this.name;
			BackNavController.Instance.Checklist (this.gameObject);
			Debug.Log (" add this Name " + this.name);
		}
		Debug.Log ("-- After Updating Status " + BackNavController.pageNavigationStr);
	}
	
	/// <summary>
	/// This must run while the page and buttons are at rest, because ResetPosesAndScales restores
	/// these exact values before each Open.
	/// </summary>
	public void Checkbuttonscalevalues ()
	{
		bgPos = transform.localPosition;
		if (btns != null && btns.Length > 0) {
			buttonScales = new Vector3[btns.Length];
			for (int i = 0; i < btns.Length; i++) {
				buttonScales [i] = btns [i].transform.localScale;
			}
		}
	}

	/// <summary>
	/// Stopping the tweens here keeps an unfinished close from moving or shrinking the page after
	/// the restore. buttonScales is read by index and must match btns.
	/// </summary>
	public void ResetPosesAndScales ()
	{
		transform.localPosition = bgPos;
		iTween.Stop (gameObject);
		if (Poup2) {
			iTween.Stop (Poup2);
			Poup2.transform.localPosition = Popup2pos;
		}
		if (btns != null && btns.Length > 0) {
			for (int i = 0; i < btns.Length; i++) {
				btns [i].transform.localScale = buttonScales [i];
				iTween.Stop (btns [i]);
			}
		}
		
	}

	public void DisableIt ()
	{
		iTween.Stop (gameObject);
		gameObject.SetActive (false);
		if (Poup2) {
			iTween.Stop (Poup2.gameObject);
			Poup2.SetActive (false);
		}
	}

	void checkBack ()
	{
	}

	/// <summary>
	/// The order matters: the tables and rest values are taken at Awake time, before any tween has
	/// moved the page.
	/// </summary>
	public void Initialzepage ()
	{
		Init ();
		Initnew();
		Getalljellyreferences ();
		Checkbuttonscalevalues ();
	}
	
	#endregion

	/// <summary>
	/// Index 0 is the open sound and index 1 is the close sound. The 1000 goes to
	/// AudioSource.Play(ulong), whose delay is measured in samples.
	/// </summary>
	IEnumerator playSlideInOutSounds (float waitTime, int index)
	{
		yield return new WaitForSeconds (waitTime);
		if (RPlayer.obj) {
			RPlayer.obj.PlaySource6Clip (index, 1000);
		}
		
	}
	public void Open (bool needStoreBtn = true, bool needSetttingBtn = false)
	{
		// This cancels a DisableIt still pending from a recent Close, so a page reopened within
		// 0.3 s is not deactivated.
		CancelInvoke ("DisableIt");
		StartCoroutine (playSlideInOutSounds (0.2f, 0));
		ResetPosesAndScales ();
		
		iTween.MoveFrom (this.gameObject, hashTab);
		// The open slide's delay plus its time is 0 + 0.5 = 0.5 s, so with three buttons the
		// pop-ins start at 0.5, 0.6 and 0.7 s.
		float totTime = 0f;
		if (hashTab.ContainsKey ("delay")) {
			totTime += float.Parse (hashTab ["delay"].ToString ());
		}
		if (hashTab.ContainsKey ("time")) {
			totTime += float.Parse (hashTab ["time"].ToString ());
		}
		Debug.Log (totTime);
		UpdatePageStatus ();
		Showblackbg.Showimagenow ();
		if (Poup2) {
			Poup2.SetActive (true);
			iTween.MoveFrom (Poup2.gameObject, hashTabnew1);
		}
		thisDelay = 0f;
		if (btns != null && btns.Length > 0) {
			for (int i = 0; i < btns.Length; i++) {
				Buttonanim (btns [i].gameObject, totTime + thisDelay);
				thisDelay += 0.1f; 
			}
		}

		
	}

	/// <summary>
	/// Both Open and Close reset this running stagger to zero before using it.
	/// </summary>
	public float thisDelay; 

	public void Close (bool shouldShowAll = true)
	{
		// The close sound plays only when the page is active, because a coroutine cannot start on
		// an inactive object.
		if (gameObject.activeSelf) {
			StartCoroutine (playSlideInOutSounds (0.2f, 1));
		}
		thisDelay = 0f;
		// The last button shrinks first. Each button gets a 0.2 s punch followed 0.1 s later by a
		// 0.2 s shrink to zero, and each next button starts 0.1 s after the previous one.
		for (int i = btns.Length - 1; i >= 0; i--) {
			iTween.PunchScale (btns [i], iTween.Hash ("x", 0.15, "y", -0.1, "time", 0.2, "delay", thisDelay, "islocal", true, "easetype", iTween.EaseType.easeInBack));
			iTween.ScaleTo (btns [i], iTween.Hash ("scale", Vector3.zero, "time", 0.2, "delay", thisDelay + 0.1f, "easetype", iTween.EaseType.easeInBack));
			thisDelay += 0.1f; 
		}
		iTween.MoveTo (this.gameObject, hashTab2);
		float totTime = 0f;
		if (hashTab2.ContainsKey ("delay")) {
			totTime += float.Parse (hashTab2 ["delay"].ToString ());
		}
		if (hashTab2.ContainsKey ("time")) {
			totTime += float.Parse (hashTab2 ["time"].ToString ());
		}
		// The page deactivates after hashTab2 delay + time = 0.3 s, unless it opens again first.
		Invoke ("DisableIt", totTime);
		if (Poup2) {
			iTween.MoveTo (Poup2.gameObject, hashTabnew2);
		}
		Showblackbg.Closeimagenow ();
	}

	/// <summary>
	/// Subclasses override this to decide what a back press does. This base version only logs.
	/// </summary>
	public virtual void backClose ()
	{
		Debug.Log (" now go backClose.. ");
	}
}
