/*
 * Shows each configured splash image in turn, then loads the Loading scene in the background with
 * a slider showing progress. Start turns the config's file names into sprites in splashes before
 * starting Delay, which indexes that array by the same config list.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;


using UnityEngine.UI;

public class SplashCode : MonoBehaviour
{
    public Sprite[] splashes;




    public Image splashImage;



    public Slider loadSlider;
    void Awake()
    {
       
     
    }
    void Start()
    {
        splashes = new Sprite[Config.Instance.cfg.splashScreens.Length];
        for(int i = 0; i < Config.Instance.cfg.splashScreens.Length; i++)
        {
            splashes[i] = LoadSprite(System.IO.Path.Combine(Application.streamingAssetsPath, "./" + Config.Instance.cfg.splashScreens[i]));
        }

        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {

        // All images but the last stay for 2 seconds of real time; with 3 images, indices 0 and 1
        // show here.
        for (int i = 0; i < Config.Instance.cfg.splashScreens.Length-1; i++)
        {

            splashImage.sprite = splashes[i];
            yield return new WaitForSecondsRealtime(2);
        }

        // Max keeps the start at 0 for an empty list, so nothing runs; otherwise the last image
        // shows for 1 second.
        for (int i = System.Math.Max(Config.Instance.cfg.splashScreens.Length - 1, 0); i < Config.Instance.cfg.splashScreens.Length; i++)
        {

            splashImage.sprite = splashes[i];
            yield return new WaitForSecondsRealtime(1);
        }

        loadSlider.gameObject.SetActive(true);







        AsyncOperation loadOperation = SceneManager.LoadSceneAsync("Loading");

        while (!loadOperation.isDone)
        {
           // Progress 0.15 gives 0.5; from 0.3 on, the slider stays full.
           loadSlider.value = Mathf.Clamp01(loadOperation.progress / 0.3f);
            yield return null;
        }
    }




    void Update()
    {
        
    }






    public Sprite LoadSprite(string filePath, float pixelsPerUnit = 100.0f)
	{
		Texture2D spriteTexture = LoadTexture2D(filePath);
		if (spriteTexture == null)
		{
			return null;
		}
		return Sprite.Create(spriteTexture, new Rect(0, 0, spriteTexture.width, spriteTexture.height), new Vector2(0, 0), pixelsPerUnit);
	}
	public Texture2D LoadTexture2D( string filePath )
	{
		Texture2D tex2D = null;
	
		if ( File.Exists( filePath ) )
		{
			var fileData = File.ReadAllBytes( filePath );
			// The 2x2 size is only a starting size; LoadImage replaces it with the decoded image's
			// size.
			tex2D = new Texture2D( 2, 2 );     
			tex2D.LoadImage( fileData );     
		}

		return tex2D;
	}



}
