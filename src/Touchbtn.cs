using UnityEngine;

[System.Serializable]
public class Touchbtn : MonoBehaviour
{

	bool detected = false; //중복 감지 방지용 변수
	public int lvlNumber; //이동할 Scene번호
	public int btnType = 0;

	public void Awake()
	{
	}
	// Use this for initialization
	public void Start ()
	{
	
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(AppController.onGUI == false)
		if (Input.touchCount == 1) { // 손가락이 1개일 때
			Vector3 converted = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 fingerPos = new Vector2 (converted.x, converted.y);

			// 포인트가 삼각형 감지도형 Collider2D 내부의 포인트 인가?
			if( Input.GetTouch(0).phase == TouchPhase.Began && detected == false && (collider2D == Physics2D.OverlapPoint (fingerPos) )) 
			{
				if(btnType == 0)
				{
					audio.Stop();
					ChartBoostAndroid.cacheInterstitial("GameLoopEnd");
					ChartBoostAndroid.cacheInterstitial("MainMenu");
					SoundPoolInit.activity.Call<int>("playSound", 0, false);
					Application.LoadLevel(lvlNumber);
				}
				if(btnType == 1)
				{
					if(lvlNumber == 0)
					{
						GoogleAnalytics.GAActivity.Call("generateGAEvent","UX","touch","MoreGames",null);
						Application.OpenURL("market://search?q=pub:GARVAVEX");
					}
					if(lvlNumber == 1)
					{
						GoogleAnalytics.GAActivity.Call("generateGAEvent","UX","touch","RateUs",null);
						Application.OpenURL("market://details?id=com.garvavex.sushimaker");
					}
				}
				detected = true; // 중복감지 발생 방지
			}
			
			// 터치가 끝났을 때 변수 체크 해제
			if(Input.GetTouch(0).phase == TouchPhase.Ended  || Input.GetTouch(0).phase == TouchPhase.Canceled) 
			{
				if(detected==true) detected = false;
			}
		}
	}
}
