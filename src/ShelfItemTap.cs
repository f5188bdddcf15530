using UnityEngine;

[System.Serializable]
public class ShelfItemTap : MonoBehaviour {

	bool detected = false; //중복 감지 방지용 변수
	public string triggerName; // 각각의 오브젝트에 담겨있는 트리거 네임
	public GameObject bottomSprite; //각 아이템 밑에 가려진 노리의 색을 바꿔줌 (예 : 꼬지가 비어서 검은색)
	public string checkName;
	Animator anim;
	string insideTriggerName;
	private SpriteRenderer riceSprite;
	
	public void Start () {
		insideTriggerName = triggerName;
	}
	public void Awake()
	{
		anim = transform.parent.GetComponent (typeof(Animator))as Animator;
	}
	
	// Update is called once per frame
	public void Update () {
		if (Input.touchCount == 1) { // 손가락이 1개일 때
			Vector3 converted = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 fingerPos = new Vector2 (converted.x, converted.y);
			// 포인트가 삼각형 감지도형 Collider2D 내부의 포인트 인가?
			if( Input.GetTouch(0).phase == TouchPhase.Began && AppController.spreadOrder == checkName && (collider2D == Physics2D.OverlapPoint (fingerPos) )) 
			{
				anim.SetTrigger(insideTriggerName);
				if(insideTriggerName == "Spoon1")
				{
					SoundPoolInit.activity.Call<int>("playSound", 0, false);
					insideTriggerName = "Spoon2";
					AppController.spreadOrder = "Spoon";
				}
				else if(insideTriggerName == "Spoon2")
				{
					SoundPoolInit.activity.Call<int>("playSound", 0, false);
					AppController.spreadOrder = "Cucumber";
				}
				else
				{
					SoundPoolInit.activity.Call<int>("playSound", 0, false);
					bottomSprite.SetActive(true);
					gameObject.SetActive(false);
					AppController.spreadOrder = insideTriggerName;
				}
			}
		}
		
		if(AppController.riceSpreadEnd)
		{
			anim.SetTrigger("Cucumber");
			AppController.riceSpreadEnd = false;
		}
	}
}
