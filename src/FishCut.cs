/*
 * Drives a two-stage fish cut from taps on this object's 2D collider, accepted only while
 * AppController.selectedFish is true. The detected counter orders the stages: a tap at 0 fires
 * FishCutting1, ActivatePiece1 sets 2, the next tap fires FishCutting2 and leaves 3, after which
 * taps do nothing. EndScene shows the navigation buttons and hides this sprite.
 */
using UnityEngine;

[System.Serializable]
public class FishCut : MonoBehaviour {
	private Animator
		anim;
	public GameObject
		piece1,
		piece2,
		piece3,
		nextBtn,
		prevBtn;
	public AudioClip
		cutSound;

	int
		detected = 0; //중복 감지 방지용 변수
	private SpriteRenderer
		spriteR;
	
	public void Awake()
	{
		anim = GetComponent (typeof(Animator)) as Animator;
		spriteR = GetComponent (typeof(SpriteRenderer)) as SpriteRenderer;
	}
	// Use this for initialization
	public void Start ()
	{	
	}
	
	void OnEnable()
	{
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (Input.touchCount == 1) { // 손가락이 1개일 때
			Vector3 converted = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 fingerPos = new Vector2 (converted.x, converted.y);
			
			// 포인트가 삼각형 감지도형 Collider2D 내부의 포인트 인가?
			if( Input.GetTouch(0).phase == TouchPhase.Began && AppController.selectedFish == true && ( collider2D == Physics2D.OverlapPoint (fingerPos) )) 
			{
				if(detected == 0)
				{
					SoundPoolInit.activity.Call<int>("playSound", 0, false);
					anim.SetTrigger("FishCutting1");
					detected = 1;
				}
				if(detected == 2)
				{
					SoundPoolInit.activity.Call<int>("playSound", 0, false);
					anim.SetTrigger("FishCutting2");
					detected = 3;					
				}
			}
		}
	}

	public void CutSound()
	{
		audio.PlayOneShot(cutSound);
	}

	public void ActivatePiece1()
	{
		piece1.SetActive (true);
		// Until this runs, detected stays at 1, so taps during the first cut are ignored.
		detected = 2;
	}
	
	public void ActivatePiece2()
	{
		piece2.SetActive (true);
		piece3.SetActive (true);
	}

	public void EndScene()
	{
		nextBtn.SetActive (true);
		prevBtn.SetActive (true);
		spriteR.enabled = false;
	}
}
