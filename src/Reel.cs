/*
 * Animates one slot reel of Item children spaced 85 units apart. initReel builds the strip,
 * spinReel starts it after a delay, and stopReel names the strip index to land on. FixedUpdate
 * scrolls items down and moves the bottom one to the top, then slows and snaps once that symbol
 * reaches the centre slot items[2]. Progress goes by SendMessage to the object named GameObject:
 * onReelBroke when a stop is scheduled and onReelStopped when the reel halts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Reel : MonoBehaviour {
	/// <summary>
	/// Spacing between symbols; the -170 recycle threshold equals two of these.
	/// </summary>
	private const float ITEM_HEIGHT=85;
	/// <summary>
	/// Time to pass one item at full speed: 85/0.03 ≈ 2833 units per second.
	/// </summary>
	private const float ITEM_TIME=0.03f;
	private bool isSpinning;
	private float speed;
	private int _index;
	private int stop_at;
	public List<GameObject> items;
	void Start () {
	}
	public void initReel(int i, int[] reel, int shift=0){
		_index=i;
		items=new List<GameObject>();
		// List position k holds strip index (shift-2+k) mod length at y (k-2)*85; e.g. length 10,
		// shift 0 gives indices 8, 9, 0 at -170, -85, 0, so the symbol at shift sits in the
		// centre.
		for (int s=shift-2;s<reel.Length+shift-2;s++){
			int index=(s+reel.Length)%reel.Length;
			GameObject item=new GameObject(this.name+"_"+index);
			item.AddComponent<Item>().SetItem(index, reel[index]);
			item.AddComponent<UnityEngine.UI.Image>().sprite=Resources.Load<Sprite>("Images/item_"+reel[index]);
			item.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
			item.transform.SetParent(this.transform, false);
			item.transform.localPosition=new Vector3(0, ((s-shift+2+reel.Length)%reel.Length-2)*ITEM_HEIGHT, 0);
			items.Add(item);
		}
	}
	public void spinReel(float delay){
		// -1 means no stop requested, which keeps FixedUpdate at full speed.
		stop_at=-1;
		StartCoroutine(startReel(delay));
	}
	public void stopReel(float delay, int index){
		StartCoroutine(breakReel(delay, index));
	}
	IEnumerator startReel(float delay){
		yield return new WaitForSeconds(delay);
		stopEffect();
		isSpinning=true;
		// A negative speed makes MoveTowards push items away from their lower targets, giving a
		// brief upward kick until acceleration reverses it (about 0.1 s from -600 to 0).
		speed=-600;
	}
	IEnumerator breakReel(float delay, int index){
		yield return new WaitForSeconds(delay);
		stop_at=index;
		// Symbols still to pass the centre before stop_at arrives; e.g. stop 7 with centre 4 on a
		// 10-item strip gives 3.
		int gap=(stop_at-items[2].GetComponent<Item>().GetIndex()+items.Count)%items.Count;
		// Packs gap and reel number into one int, e.g. gap 3 on reel 1 sends 31.
		GameObject.Find("GameObject").SendMessage("onReelBroke", gap*10+_index);
	}
	public void runEffect(int adjust=0){
		// Highlights are refused while spinning; adjust picks a row relative to the centre, e.g.
		// -1 for the item just below it.
		if (isSpinning)return;
		items[2+adjust].GetComponent<Item>().runEffect();
	}
	public void stopEffect(int adjust=0){
		items[2+adjust].GetComponent<Item>().stopEffect();
	}
	void FixedUpdate () {
		if (!isSpinning)	return;
		float deltaTime=Time.deltaTime;
		// Without a requested stop, items.Count is never a real gap (0..Count-1), so the reel
		// stays in the full-speed branch.
		int gap=(stop_at<0)?items.Count:(stop_at-items[2].GetComponent<Item>().GetIndex()+items.Count)%items.Count;
		// With one or two symbols left, ease the speed toward 170 units per second (two items per
		// second).
		if (gap==1||gap==2){
			speed=Mathf.MoveTowards(speed, 170, 170/ITEM_TIME*deltaTime);
			for (int i=0;i<items.Count;i++){
				// Each target is one slot below the item's place, so the strip keeps moving down;
				// speed caps the distance per frame.
				Vector3 pos=new Vector3(items[i].transform.localPosition.x, (i-3)*ITEM_HEIGHT);
				items[i].transform.localPosition=Vector3.MoveTowards(items[i].transform.localPosition, pos, deltaTime*speed);
			}
		}else if (gap==0){
			// Arrived: put every item on its slot (i-2)*85 so the chosen symbol rests at y 0, then
			// clear the stop and report this reel.
			for (int i=0;i<items.Count;i++){
				items[i].transform.localPosition=new Vector3(items[i].transform.localPosition.x, (i-2)*ITEM_HEIGHT);
			}
			isSpinning=false;
			stop_at=-1;
			GameObject.Find("GameObject").SendMessage("onReelStopped", _index);
		}else{
			// Otherwise accelerate toward 85/0.03 units per second at 170/0.03 ≈ 5667 units/s².
			speed=Mathf.MoveTowards(speed, ITEM_HEIGHT/ITEM_TIME, 170/ITEM_TIME*deltaTime);
			for (int i=0;i<items.Count;i++){
				Vector3 pos=new Vector3(items[i].transform.localPosition.x, (i-3)*ITEM_HEIGHT);
				items[i].transform.localPosition=Vector3.MoveTowards(items[i].transform.localPosition, pos, deltaTime*speed);
			}
		}
		// Skipped on the frame that snapped, so the final layout is not rotated again.
		if (gap!=0){
			GameObject last=items[0];
			GameObject first=items[items.Count-1];
			// Once the bottom item reaches -170 it moves to the list end just above the top item,
			// so items[2] becomes the next strip index and gap drops by one.
			if (last.transform.localPosition.y<=-170){
				items.Remove(last);
				items.Add(last);
				last.transform.localPosition=new Vector3(last.transform.localPosition.x, first.transform.localPosition.y+ITEM_HEIGHT);
			}
		}
	}
}
