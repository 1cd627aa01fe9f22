/*
 * Drives one reel symbol. SetItem stores its strip index and symbol type, and runEffect lays a
 * highlight image child over it. Update then pulses the item's scale and the overlay's alpha until
 * the time runs out or stopEffect removes the overlay and restores the resting scale.
 */
using UnityEngine;

public class Item : MonoBehaviour {
	private int _index;
	private int _type;
	private int _times=1;
	private float _period=.5f;
	private float timerEffect;
	private bool isRunningEffect;
	private float scale_base=1.0f;
	private GameObject cover;
	public void SetItem(int index, int type){
		_index=index;
		_type=type;
	}
	public int GetIndex(){
		return _index;
	}
	public void runEffect(int times=1){
		// Ends any running highlight first, so only one overlay exists and scale_base below is
		// read from the restored, unpulsed scale.
		if (isRunningEffect||!cover){
			stopEffect();
		}
		_times=times;
		cover=new GameObject("effect");
		cover.AddComponent<UnityEngine.UI.Image>().sprite=Resources.Load<Sprite>("Images/item_"+_type+"_on");
		cover.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
		cover.transform.SetParent(this.transform, false);
		scale_base=this.gameObject.transform.localScale.x;
		timerEffect=0.0f;
		isRunningEffect=true;
	}
	public void stopEffect(){
		if (!isRunningEffect)return;
		UnityEngine.Object.Destroy(cover);
		cover=null;
		this.transform.localScale=new Vector3(scale_base, scale_base, 1);
		timerEffect=0.0f;
		isRunningEffect=false;
	}
	void Start () {
	}
	void Update () {
		if (!isRunningEffect)return;
		// The highlight lasts _period*_times seconds, e.g. 0.5*2 = 1 s for two pulses.
		if (timerEffect>_period*_times){
			stopEffect();
			return;
		}
		timerEffect+=Time.deltaTime;
		// PingPong over _period/2 rises 0→1 in 0.25 s and falls back, so each period gives one
		// pulse peaking 5% above scale_base with overlay alpha 0.7.
		float s=scale_base+Mathf.PingPong(timerEffect/(_period/2.0f), 1.0f)*0.05f;
		this.transform.localScale=new Vector3(s, s, 1);
		float alpha=Mathf.PingPong(timerEffect/(_period/2.0f), 1.0f)*0.7f;
		cover.GetComponent<UnityEngine.UI.Image>().color=new Color(1,1,1,alpha);
	}
}
