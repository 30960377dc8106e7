/*
 * A static stack of opened pages, shared by every instance: Checklist pushes a page, and Escape in
 * Update fires backfunctionEvent, pops the newest page, strips "_" plus its name from
 * pageNavigationStr and calls that page's backClose.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Remembers the pages opened in this scene; Escape closes the newest one.
/// </summary>
public class BackNavController : MonoBehaviour {

	public static BackNavController Instance;
	public static string pageNavigationStr="";
	public delegate void BackFunction();
	public static event BackFunction backfunctionEvent;
	static List<GameObject> pages=new List<GameObject>();

	/// <summary>
	/// Statics outlive a scene load, so each new controller empties the stack, the string and the
	/// event.
	/// </summary>
	void Awake(){
		Instance=this;
		pageNavigationStr="";
		pages.Clear();
		backfunctionEvent=null;
	}

	public void Checklist(GameObject page){
		pages.Add(page);
	}

	public static void BackNavigationCheck(){
		if(pages.Count==0) return;
		pageNavigationStr=pageNavigationStr.Replace("_"+pages[pages.Count-1].name,"");
		pages.RemoveAt(pages.Count-1);
	}

	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape) && pages.Count>0){
			if(backfunctionEvent!=null)
				backfunctionEvent();
			GameObject page=pages[pages.Count-1];
			BackNavigationCheck();
			page.GetComponent<PageAnimationBase>().backClose();
		}
	}
}
