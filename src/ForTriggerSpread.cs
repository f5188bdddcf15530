/*
 * Holds public hooks that set AppController's rice-spread flags, play or stop the rolling clip and
 * show the next and previous buttons; Start resets both flags and sets the spread order to Sheet.
 */
using UnityEngine;

[System.Serializable]
public class ForTriggerSpread : MonoBehaviour {
	public GameObject btnNext, btnPrev;
	public AudioClip rollingSound;
	
	public void Start () {
		AppController.riceSpread = false;
		AppController.riceSpreadEnd = false;
		AppController.spreadOrder = "Sheet";
	}
	
	// Update is called once per frame
	public void Update () {
	}
	
	public void SetSpoon2()
	{
		AppController.riceSpread = true;
	}
	
	public void EndSpreadRice()
	{
		AppController.riceSpreadEnd = true;
	}
	
	public void RollingSound()
	{
		audio.PlayOneShot (rollingSound);
	}

	public void StopSound()
	{
		audio.Stop();
	}

	public void EndScene()
	{
		btnNext.SetActive(true);
		btnPrev.SetActive(true);
	}
}
