/*
 * Runs the level-complete screen. OnShow stops play, rates the run against three time thresholds,
 * keeps the best star count and unlocks the next level, then scales in up to three medals with
 * staggered delays. Each medal tween's completion plays a sound and bumps a counter. When the
 * counter reaches the rating, the top banner scales in and the panel shakes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using AdmobAdLib;

public class Win : MonoBehaviour
{

	int winlevel;
	public RectTransform MedalOne;
	public RectTransform MedalTwo;
	public RectTransform MedalThree;
	public RectTransform TopBanner;

	void Start ()
	{
				MedalOne.gameObject.SetActive (false);
				MedalTwo.gameObject.SetActive (false);
				MedalThree.gameObject.SetActive (false);
				TopBanner.gameObject.SetActive (false);
				// Medals start at four times their size so that ScaleImage's shrink to Vector3.one
				// lands them on the screen.
				MedalOne.localScale = new Vector3 (4f, 4f, 4f);
				MedalTwo.localScale = new Vector3 (4f, 4f, 4f);
				MedalThree.localScale = new Vector3 (4f, 4f, 4f);
				TopBanner.localScale = new Vector3 (2f, 2f, 2f);
	}
	int count;
	public float duration = 0.05f;

	public void OnShow ()
	{
		
		GetComponent<CanvasGroup> ().blocksRaycasts = true;	
		gameObject.SetActive (true);	
		if (GameObject.Find ("GamePlane").GetComponent<plane> ().ThirdCamera.GetComponent<ThirdCameraCtrl> ().isfrist) {
			transform.parent.GetComponent<GUICtrl> ().ChangeView ();
		}
		GameObject.Find ("GamePlane").GetComponent<plane> ().Stop ();
		// A screen shown again after Retry starts from its hidden medals and a fresh rating.
		Start ();
		winlevel = 0;
		count = 0;

		MissionCtrl mc = GameObject.Find ("a_Mission").GetComponent<MissionCtrl> ();
		// Thresholds are checked from the highest down. For example, time 50 with jin 60 and yin
		// 40 gives 2. A time below tong leaves 0, and then no medal animates.
		if (mc.time >= mc.jin) {
			winlevel = 3;
		}
		else if (mc.time >= mc.yin) {
			winlevel = 2;
		}
		else if (mc.time >= mc.tong) {
			winlevel = 1;
		}
		//winlever
		if (PlayerPrefs.GetInt ("levelstars" + GameData.nowLevel, 0) < winlevel) {
			PlayerPrefs.SetInt ("levelstars" + GameData.nowLevel, winlevel);
		}
		if (GameData.nowLevel <20)
			PlayerPrefs.SetInt ("level"+(GameData.nowLevel + 1) , 1);
		
		
		GameData.SaveData ();
		Debug.Log (winlevel);
		if (winlevel > 0) {

			Invoke ("ShowMedalOne", 0.1f);
			ScaleImage (MedalOne, Play1, 0.1f);
		}
		if (winlevel > 1) {
			
			// With duration 0.05, medal two starts at 0.15 s and medal three at 0.2 s, each as the
			// previous tween finishes.
			ScaleImage (MedalTwo, Play2, duration + 0.1f);
			Invoke ("ShowMedalTwo", duration + 0.1f);
		}
		if (winlevel > 2) {
			
			ScaleImage (MedalThree, Play3, duration * 2 + 0.1f);
			Invoke ("ShowMedalThree", duration * 2 + 0.1f);
		}

	}

	void ShowMedalOne ()
	{
		MedalOne.gameObject.SetActive (true);
	}

	void ShowMedalTwo ()
	{
		MedalTwo.gameObject.SetActive (true);
	}

	void ShowMedalThree ()
	{
		MedalThree.gameObject.SetActive (true);
	}

	public void OnNext ()
	{
		GameData.nowLevel = PlayerPrefs.GetInt ("level_num");
		if (GameData.nowLevel + 1 == 21) {
			LoadingCtrl.ChangeScene("ending");
		}
		// Moving on to level 6, 11 or 16 needs more total stars than the matching levelkstar
		// entry. Otherwise the level select opens on that page instead.
		if (GameData.nowLevel + 1 == 6 && PlayerPrefs.GetInt ("allstars",0) <= GameData.levelkstar[1]) {
			
			SceneCtrl.LoadPage ("LevelSelect");
			LevelSelectCtrl.firstpage = 1;
			return;
		}
		if (GameData.nowLevel + 1 == 11 && PlayerPrefs.GetInt ("allstars",0) <= GameData.levelkstar[2]) {
			
			SceneCtrl.LoadPage ("LevelSelect");
			LevelSelectCtrl.firstpage = 2;
			return;
		}
		if (GameData.nowLevel + 1 == 16 && PlayerPrefs.GetInt ("allstars",0) <= GameData.levelkstar[3]) {
			
			SceneCtrl.LoadPage ("LevelSelect");
			LevelSelectCtrl.firstpage = 3;
			return;
		}
		if (GameData.nowLevel < 20) {

			GameData.nowLevel ++;
			PlayerPrefs.SetInt ("level_num", GameData.nowLevel);
			LoadingCtrl.ChangeScene ("LoadLevelScene");
		}
		 
	}

	void ScaleImage (RectTransform r, TweenCallback cb = null, float delay = 0)
	{
		DOTween.To (() => r.localScale, x => r.localScale = x, Vector3.one, duration)
			.OnComplete (cb)
				.SetDelay (delay)
				.SetId (r.gameObject)
				.SetEase (Ease.InExpo);
		
	}

	public void Retry ()
	{				
		GameData.isStop = false;
		GameObject.Find ("a_Mission").GetComponent<MissionCtrl> ().ResetMisson ();
	}

	public void LevelSelect ()
	{
		SceneCtrl.LoadPage ("LevelSelect");
	}

	public void OnTweenComplete ()
	{
				count++;
				// Each of Play1 to Play3 calls this once, so the banner appears only after the
				// last earned medal lands. With a rating of 0 it stays hidden.
				if (count == winlevel) {
						TopBanner.gameObject.SetActive (true);
						ScaleImage (TopBanner, OnShake, 0f);
				}
	}
	//震动
	private void OnShake ()
	{
		// Shakes the panel's position for one second at strength 50, keeping z fixed, then plays
		// the impact sound.
		DOTween.Shake (()=>transform.position,x=>transform.position = x,1,50,30,90,true);
		Play4 ();
	}
	//播放声音
	private void Play1(){
		SoundEffect.PlayEffect ("ps_Star");
		OnTweenComplete();}
	private void Play2(){
		SoundEffect.PlayEffect ("ps_Star",1,1.2f);
		OnTweenComplete();}
	private void Play3(){
		SoundEffect.PlayEffect ("ps_Star",1,1.6f);
		OnTweenComplete();}
	private void Play4(){
		SoundEffect.PlayEffect ("ps_HitWindow",1);}
}
