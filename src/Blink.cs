/*
 * Fades a sprite overlay on this UI element in and out, and hides it while a pointer is held down.
 * startBlink must run first, because it creates the overlay that Update and pauseBlink use. Later
 * calls to startBlink do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Blink : MonoBehaviour,IPointerDownHandler,IPointerUpHandler
{	
	private GameObject cover;
	private bool isBlinking;
	private bool isPaused;
	
	void Start(){}
	
	void Update(){

		if(isPaused)
			return;

		if(!isBlinking)
			return;

		// With time doubled, PingPong takes alpha from 0 to 1 in half a second and back down, so
		// one blink lasts one second.
		float alpha = Mathf.PingPong( Time.time * 2, 1);
		cover.GetComponent<Image>().color = new Color( 1, 1, 1, alpha);
	}

	public void startBlink(string sprite){

		if(isBlinking)
			return;
		
		cover = new GameObject();
		cover.AddComponent<Image>().sprite = Resources.Load<Sprite>(sprite);
		cover.GetComponent<Image>().SetNativeSize();
		cover.GetComponent<Image>().color = new Color( 1, 1, 1, 0 );
		cover.transform.SetParent(transform, false);

		isBlinking = true;
	}

	public void pauseBlink(){
		if((!isPaused) && isBlinking){
			cover.GetComponent<Image>().color = new Color( 1, 1, 1, 0 );
			isPaused = true;
		}
	}

	public void resumeBlink(){
		isPaused = false;
	}

	public void OnPointerDown( PointerEventData data )
	{
		Debug.Log(transform.name);
		pauseBlink();
	}

	public void OnPointerUp( PointerEventData data )
	{
		Debug.Log("MouseOver");
		resumeBlink();
	}
}
