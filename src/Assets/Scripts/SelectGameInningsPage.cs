/*
 * Lets the player step a number from 1 to 5 with up and down hand-set input and shows it on the
 * label; enter opens the map selection page and back opens the mode selection page.
 */
using UnityEngine;

public class SelectGameInningsPage : PageBase {

	public UILabel levelNumLabel;
	
	/// <summary>
	/// Stays between 1 and 5 because keyUp stops at 5 and keyDown stops at 1, so pressing up at 5
	/// changes nothing.
	/// </summary>
	private int selectIndex = 1; 

	// Use this for initialization
	void Start () {
		levelNumLabel.text = "" + selectIndex;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (GlobalData.GetInstance().isHandSetUP())
			keyUp();
		
		if (GlobalData.GetInstance().isHandSetDOWN())
			keyDown();
		
		if (GlobalData.GetInstance().isHandSetENTER())
		{}
		
		if (GlobalData.GetInstance().isHandSetENTER())
			keyEnter();
		
		if (GlobalData.GetInstance().isHandSetBACK())
			keyBack();
	}
	
	private void keyUp()
	{
		if (selectIndex < 5)
		{
			selectIndex++;
			levelNumLabel.text = "" + selectIndex;
		}
	}
	
	private void keyDown()
	{
		if (selectIndex > 1)
		{
			selectIndex--;
			levelNumLabel.text = "" + selectIndex;
		}
	}
	
	private void keyEnter(){
		GameSceneManager.GetInstance().getGameScene().openSelectGameMapPage();
	}
	
	private void keyBack(){
		GameSceneManager.GetInstance().getGameScene().openModeSelectPage();
	}
}
