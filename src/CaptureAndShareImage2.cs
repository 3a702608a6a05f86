/*
 * Takes a screenshot on request, shares it, and then restores the scene's UI and backgrounds.
 * Shoot starts at most one capture at a time, using the isShoot flag. The coroutine writes the
 * frame to a timestamped PNG name and polls each frame until that file exists under GetImgPath. It
 * then passes the path to SocialConnector.Share, re-enables the UI objects, hides one of the two
 * titles and all five extra backgrounds, and clears the flag.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;


public class CaptureAndShareImage2 :MonoBehaviour {





	const string EXTENSION = ".png";
	

	string fileName = string.Empty;

	bool isShoot;


	public GameObject oya;
	
	public GameObject ui1;
	public GameObject ui2;
	public GameObject title;
	public GameObject title2;
	public GameObject bg0;
	public GameObject bg1;
	public GameObject bg2;
	public GameObject bg3;
	public GameObject bg4;
	public GameObject bg5;
	
	void Awake() 
	{

	}




	// Use this for initialization
	void Start () 
	{


	}







	private string GetImgPath 
	{
		get
		{

			return Application.persistentDataPath + "/";
			
			
		}
	}
	
	public void Shoot() 
	{
		print ("shot");
		// Calls made while a capture is pending are ignored; the flag is cleared only at the end
		// of the coroutine.
		if( isShoot == false )
		{
			isShoot = true;
			
			CreateScreenshotsFileName();
			
			StartCoroutine( CaptureImageWriteWaiting() );
		}
	}
	
	private void CreateScreenshotsFileName() 
	{
		// "hh" is the 12-hour clock, so 13:00 and 01:00 both write "01"; the milliseconds keep
		// rapid shots apart.
		fileName = 
			DateTime.Now.ToString("yyyyMMddhhmmssfff") + EXTENSION;
	}
	



	System.Collections.IEnumerator CaptureImageWriteWaiting() 
	{
		
		// Waiting for the end of the frame lets the capture hold the fully rendered frame.
		yield return new WaitForEndOfFrame();
		
		Application.CaptureScreenshot(fileName);
		// If the file never appears at that path, this loop never exits and isShoot stays true, so
		// later Shoot calls do nothing.
		do 
		{
			yield return new WaitForEndOfFrame();
			
		} while(File.Exists(GetImgPath + fileName) == false);
		
		yield return new WaitForEndOfFrame();




			SocialConnector.Share( "スタイリッシュ落ち武者" , "http://game-site.example/" , GetImgPath + fileName );


		oya.SetActive (true);

		ui1.SetActive (true);

		ui2.SetActive (true);

		bg0.SetActive (true);

		// Non-Japanese systems hide title2, and Japanese systems hide title.
		if ("Japanese" != Application.systemLanguage.ToString()) {
			title2.SetActive (false);
		} else {
			title.SetActive (false);
		}




		bg1.SetActive (false);
		bg2.SetActive (false);
		bg3.SetActive (false);
		bg4.SetActive (false);
		bg5.SetActive (false);




		isShoot = false;
		
		yield break;
	}
	
}
