using UnityEngine;

public class testAspect : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		float aspect = 3.0f / 4.5f;
		Camera cam = gameObject.GetComponent<Camera>();
		
		float wh = (float)Screen.height / Screen.width;
		float tmp;
		
		if(aspect > wh){
			tmp = wh / aspect;
			cam.rect = new Rect((1-tmp)*0.5f,0,tmp,1);
		}else{
			tmp = aspect / wh;
			cam.rect = new Rect(0,(1-tmp)*0.5f,1,tmp);
		}
		
		Destroy(this);

		}

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
