/*
 * Shows a modal with a sprite and price: ShowIt freezes time and disables the EventSystem, and
 * CloseIt restores both, then hides the popup shortly after.
 */
using UnityEngine;

public class TaskBuyInfo : MonoBehaviour {
	public static TaskBuyInfo Instance;

	public	SpriteRenderer	myRender;
	public	TextMesh		priceTxt;

	private string			textToShow = string.Empty;

	public static int price = 500;

	void Awake () {
		Instance = this;
		gameObject.SetActive( false );
	}
	
	void OnEnable()
	{
		// Ignores time scale because ShowIt sets it to zero.
		iTween.FadeFrom( gameObject, iTween.Hash( "a", 0, "time", 0.5f, "ignoretimescale", true ) );	
	}
	
	public void ShowIt( Sprite sprt, int _price = 0 )
	{
		gameObject.SetActive( true );
		myRender.sprite = sprt;

		Time.timeScale = 0;

		GameObject.Find( "EventSystem" ).GetComponent<UnityEngine.EventSystems.EventSystem>().enabled = false;

		price = _price;
		priceTxt.text = price.ToString();
	}
	
	public void CloseIt()
	{
		Time.timeScale = 1;
		
		GameObject.Find( "EventSystem" ).GetComponent<UnityEngine.EventSystems.EventSystem>().enabled = true;
		
		// Invoke runs on scaled time, so timeScale is restored first.
		Invoke( "Hide", 0.3f );
	}
	
	void Hide ()
	{
		gameObject.SetActive( false );
	}
}
