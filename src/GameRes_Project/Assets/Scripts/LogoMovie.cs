using UnityEngine;

public class LogoMovie : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		Handheld.PlayFullScreenMovie("gameQQLogo.mp4", Color.black, FullScreenMovieControlMode.Hidden);
		Application.LoadLevel("VeldaviaLogoScene");
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
