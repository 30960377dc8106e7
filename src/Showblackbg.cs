/*
 * Keeps static references to one UI Image used as the dim background behind pages. Awake hides the
 * image, and pages show and hide it through the static methods, which need Awake to have run
 * first.
 */
using UnityEngine;

public class Showblackbg : MonoBehaviour
{
	public static int Depthvalue = -48;
	public static Showblackbg obj;
	public static GameObject thisobj;
	public static UnityEngine.UI.Image thisRend;
	
	void Awake ()
	{
		thisRend = GetComponent<UnityEngine.UI. Image> ();
		obj = this;
		thisobj = gameObject;
		thisRend.enabled = false;

	}
	
	public static void Showimagenow ()
	{
		thisRend .enabled = true;

				
	}
	
	public static void Closeimagenow ()
	{
		thisRend.enabled=false;
		
	}
}
