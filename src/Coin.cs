/*
 * Animates one coin image that falls and spins inside a view, then destroys it once it drops below
 * the view. Drop sets a random speed, spin, scale and start point just above the top, and Update
 * moves the coin each frame.
 */
using UnityEngine; 
using UnityEngine.UI;
 
public class Coin:MonoBehaviour { 

	float _height; 
	float _speed; 
	float _rotation;

	void Start(){
		// The integer Range leaves out its upper bound, so only coin_1 to coin_3 are chosen.
		gameObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/coin_"+Random.Range(1,4));
		gameObject.GetComponent<Image>().SetNativeSize();
		gameObject.GetComponent<Image>().raycastTarget = false;
	}

	public void Drop(GameObject view, float height, float width){

		_height = height;
		
		// Velocidade de descida aleatória 
		_speed = Random.Range(700f, 1400f);
		
		 // Velocidade de rotação aleatória 
		_rotation = Random.Range(360f, 1080f);
		
		gameObject.transform.SetParent(view.transform, false);
		gameObject.transform.localPosition = new Vector3(Random.Range(-width/2, width/2),height+50);
		gameObject.transform.localScale = Vector3.one * Random.Range(1f,1.5f);
	}
 
	void Update () 
	{ 
		Vector3 local = gameObject.transform.localPosition;

		// Cai um pouco a cada frame 
		
		transform.localPosition = new Vector3(local.x, local.y - _speed * Time.deltaTime, 0);
		
		// Gira um pouco a cada frame 
		transform.Rotate(Vector3.forward * _rotation * Time.deltaTime); 

		// With height 500, a coin that starts at 550 falls 1050 units, which takes 1.5 s at speed
		// 700.
		if(gameObject.transform.localPosition.y < -_height){
			Destroy(gameObject);
		}

	} 

} 
