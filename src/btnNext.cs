using UnityEngine;

[System.Serializable]
public class btnNext : MonoBehaviour {
	public int lvlNumber; // 이동할 Scene번호
	bool detected = false; // 중복 감지 방지용 변수
	// Use this for initialization

	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		if (Input.touchCount == 1) { // 손가락이 1개일 때
			Vector3 converted = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 fingerPos = new Vector2 (converted.x, converted.y);
			
			// 포인트가 삼각형 감지도형 Collider2D 내부의 포인트 인가?
			if( Input.GetTouch(0).phase == TouchPhase.Began && detected == false && (collider2D == Physics2D.OverlapPoint (fingerPos) )) 
			{
				SoundPoolInit.activity.Call<int>("playSound", 0, false);
				detected = true; // 중복감지 발생 방지
				Application.LoadLevel(lvlNumber);
			}
		}
	}
}
