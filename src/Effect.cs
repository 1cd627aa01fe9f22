/*
 * Shows a sprite overlay on this element that fades in and out once over the duration and is then
 * removed. runEffect first stops any effect that is running, so only one overlay exists at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Effect : MonoBehaviour {
	
	private GameObject cover;

	private float timer;
	private bool isRunningEffect = false;

	private float duration = 2;
	private int times = 1;

	void Start () {
	
	}

	public void runEffect(string file){

		if(isRunningEffect)
			stopEffect();

		cover = new GameObject();
		cover.AddComponent<Image>().sprite = Resources.Load<Sprite>(file);
		cover.GetComponent<Image>().SetNativeSize();
		cover.transform.SetParent(transform, false);

		timer = 0;
		isRunningEffect = true;
	}

	public void stopEffect(){

		transform.SetAsLastSibling();
		transform.DetachChildren ();

		if(cover)
			DestroyImmediate(cover);

		timer = 0;
		isRunningEffect = false;
	}

	void Update(){

		if(!isRunningEffect)
			return;

		if(timer > duration*times){
			stopEffect();
			return;
		}else{
			timer += Time.deltaTime;
		}

		// Alpha is half the duration minus the distance from the midpoint, clamped to 0.1..1. With
		// duration 2, timer 0.5 gives 0.5 and timer 1 gives 1.
		float value = Mathf.Max(0.1f,Mathf.Min( 1, duration/2 - Mathf.Abs(timer-duration/2)));
		cover.GetComponent<Image>().color = new Color( 1, 1, 1, value);
	}
}
