/*
 * Lets the player pick a fish by tapping this object's 2D collider while
 * AppController.selectedFish is false. The tap marks the selection in AppController, shows the
 * shared selectedFish object with the sprite SelectFish/fish plus fishNumber, stores that number
 * as the selected name, and disables this object.
 */
using UnityEngine;

[System.Serializable]
public class FishSelect : MonoBehaviour {
	public int fishNumber;
	public GameObject selectedFish;

	SpriteRenderer selectedFishSprite;

	// Use this for initialization
	public void Awake () {
		selectedFishSprite = selectedFish.GetComponent (typeof(SpriteRenderer)) as SpriteRenderer;
		// Clears any earlier pick so that a tap on this object is accepted.
		AppController.selectedFish = false;
	}
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
		if (Input.touchCount == 1) { // 손가락이 1개일 때
			Vector3 converted = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 fingerPos = new Vector2 (converted.x, converted.y);
			
			// 포인트가 삼각형 감지도형 Collider2D 내부의 포인트 인가?
			if( Input.GetTouch(0).phase == TouchPhase.Began && AppController.selectedFish == false && ( collider2D == Physics2D.OverlapPoint (fingerPos) )) 
			{
				SoundPoolInit.activity.Call<int>("playSound", 0, false);
				AppController.selectedFish = true;
				selectedFish.SetActive (true);
				selectedFishSprite.sprite = Resources.Load ("SelectFish/fish"+fishNumber, typeof(Sprite))as Sprite;
				AppController.selectedFishName = fishNumber.ToString(); 
				gameObject.SetActive(false);
			}
		}
	}
}
