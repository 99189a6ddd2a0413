using UnityEngine;

public class LogoVeldaVia : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		Handheld.PlayFullScreenMovie("gameQQLogo.mp4", Color.black, FullScreenMovieControlMode.Hidden);
		Application.LoadLevel("ZalsaRenLogoScene");
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
