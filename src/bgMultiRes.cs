using UnityEngine;

[System.Serializable]
public class bgMultiRes : MonoBehaviour {

	float currentScale;

	// Use this for initialization
	public void Start () {
		currentScale = transform.localScale.x;
		float multiScale = AppController.getScale(currentScale);
		var tempScale = transform.localScale;
		tempScale.x = multiScale;

		transform.localScale = tempScale;
	}	
	// Update is called once per frame
	public void Update () {
	
	}
}
