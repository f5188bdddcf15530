using UnityEngine;

[System.Serializable]
public class FishPieceSprite : MonoBehaviour {
	private SpriteRenderer c;
	
	// Use this for initialization
	public void Awake () {
		c = GetComponent (typeof(SpriteRenderer)) as SpriteRenderer;
	}
	public void Start () {
	}
	public void OnEnable () {
		c.sprite = Resources.Load ("SelectFish/"+AppController.selectedFishName, typeof(Sprite))as Sprite;
	}
	
	// Update is called once per frame
	public void Update () {
	}
}
