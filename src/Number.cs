/*
 * Animates a UI Text counter toward a target. SetNumber shows a value at once, while
 * SetNumberWithAnimation only sets the target. Update then counts up every sixth frame, optionally
 * plays a tick sound, and notifies the object named GameObject when it arrives.
 */
using UnityEngine;

public class Number : MonoBehaviour {
	/// <summary>
	/// _number is the target; _current is the value on screen.
	/// </summary>
	private long _number;
	private long _current;
	private int timer;
	private AudioClip soundClip;
	private AudioSource soundSource;
	void Start () {
	}
	public void SetAudio(AudioSource source, AudioClip clip){
		soundSource=source;
		soundClip=clip;
	}
	public void SetNumberWithAnimation(long number){
		_number=number;
		// Only increases animate; a lower target is shown immediately with no end message.
		if (_number<_current){
			_current=_number;
			GetComponent<UnityEngine.UI.Text>().text=string.Format("{0:#,###0}",_current);
		}
	}
	public void SetNumber(long number){
		_current=number;
		_number=number;
		GetComponent<UnityEngine.UI.Text>().text=string.Format("{0:#,###0}",_current);
	}
	// Update is called once per frame
	void Update () {
		// Frame counter cycling 0..5, so the count advances once every six frames.
		timer=(timer+1)%6;
		if (timer>0)return;
		if (_number>_current){
			// Steps shrink as the gap closes, and each step is smaller than its threshold, so the
			// count never overshoots; e.g. a gap of 150 becomes 119, then 88.
			if (_number-_current>1000){
				_current+=321;
			}else if (_number-_current>100){
				_current+=31;
			}else if (_number-_current>50){
				_current+=3;
			}else _current++;
			GetComponent<UnityEngine.UI.Text>().text=string.Format("{0:#,###0}",_current);
			
			if (soundSource && soundClip)soundSource.PlayOneShot(soundClip, .5f);

			if (_number==_current){
				// Sent only when an upward step lands on the target.
				GameObject.Find("GameObject").SendMessage("onNumberAnimationEnded");
			}
		}
	}
}
