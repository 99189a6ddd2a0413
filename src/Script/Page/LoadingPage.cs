/*
 * Loading screen that waits a fixed time and then loads a scene chosen by GlobalData.isUIScene. In
 * the UI case it hides the players and tips and loads "bomberman" after 2 s. Otherwise it shows
 * both players, steps through four teaching panels and loads "gameScene" at 8 s.
 */
using UnityEngine;

public class LoadingPage : MonoBehaviour {
	
	public GameObject Teaching1;
	public GameObject Teaching2;
	public GameObject Teaching3;
	public GameObject Teaching4;

    public SkeletonAnimation player1;
    public SkeletonAnimation player2;

	void Start () {
		if (GlobalData.isUIScene) {
			hidePlayer();
			hideTeaching();
			// loadNextScene reads isUIScene again when it runs, so a change during the wait
			// changes the scene that loads.
			Invoke("loadNextScene", 2f);
		} else {
			showPlayer();
			// Timeline: Teaching1 shows from 0 to 2 s, then panels 2, 3 and 4 follow in 2 s steps,
			// and the load starts at 8 s.
			displayTeaching1();
			Invoke("displayTeaching2", 2f);
			Invoke("displayTeaching3", 4f);
			Invoke("displayTeaching4", 6f);
			Invoke("loadNextScene", 8f);
		}
	}

	void loadNextScene() {
		if (GlobalData.isUIScene) {
			Application.LoadLevel("bomberman");
		} else {
			Application.LoadLevel("gameScene");
		}
	}

    public void hidePlayer() {
        player1.gameObject.SetActive(false);
        player2.gameObject.SetActive(false);
    }

    public void showPlayer() {
        player1.gameObject.SetActive(true);
        player2.gameObject.SetActive(true);
    }

	public void hideTeaching(){
		Teaching1.SetActive(false);
		Teaching2.SetActive(false);
		Teaching3.SetActive(false);
		Teaching4.SetActive(false);
	}

	public void showTeaching(){
		Teaching1.SetActive(true);
        Teaching2.SetActive(true);
        Teaching3.SetActive(true);
        Teaching4.SetActive(true);
	}

    private void Update() {
    }

	/// <summary>
	/// Each displayTeachingN activates exactly one panel and hides the other three.
	/// </summary>
	public void displayTeaching1(){
		Teaching1.SetActive(true);
        Teaching2.SetActive(false);
        Teaching3.SetActive(false);
        Teaching4.SetActive(false);
	}

	public void displayTeaching2(){
		Teaching1.SetActive(false);
        Teaching2.SetActive(true);
        Teaching3.SetActive(false);
        Teaching4.SetActive(false);
	}

    public void displayTeaching3(){
		Teaching1.SetActive(false);
        Teaching2.SetActive(false);
        Teaching3.SetActive(true);
        Teaching4.SetActive(false);
	}
    public void displayTeaching4() {
        Teaching1.SetActive(false);
        Teaching2.SetActive(false);
        Teaching3.SetActive(false);
        Teaching4.SetActive(true);
    }
}
