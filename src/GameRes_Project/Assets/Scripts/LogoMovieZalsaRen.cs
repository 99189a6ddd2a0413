using UnityEngine;

public class LogoMovieZalsaRen : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		Handheld.PlayFullScreenMovie("game.mp4", Color.black, FullScreenMovieControlMode.Hidden);
		Application.LoadLevel("ZalsaRenLogoScene");
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
