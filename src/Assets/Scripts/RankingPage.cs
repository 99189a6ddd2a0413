/*
 * Shows the trophies two players have earned, five cups per player. At Start, five cup sprites and
 * five anchor transforms per player go into parallel lists. The first N cups of each player are
 * then shown beside their anchors and the rest hidden, with N taken from pastCupP1 and pastCupP2
 * (2 and 1 at first). trophyAnimation moves one cup along a named iTweenPath, and Start uses it on
 * player 1's third cup. When the tween ends, AnimationEnd is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankingPage : PageBase
{
	
	public UILabel CurLevelLabel;
	
	public UISprite cupSpine11;
	public UISprite cupSpine12;
	public UISprite cupSpine13;
	public UISprite cupSpine14;
	public UISprite cupSpine15;
	
	public UISprite cupSpine21;
	public UISprite cupSpine22;
	public UISprite cupSpine23;
	public UISprite cupSpine24;
	public UISprite cupSpine25;
	
	public Transform cupPosition11;
	public Transform cupPosition12;
	public Transform cupPosition13;
	public Transform cupPosition14;
	public Transform cupPosition15;
	
	public Transform cupPosition21;
	public Transform cupPosition22;
	public Transform cupPosition23;
	public Transform cupPosition24;
	public Transform cupPosition25;
	
	
	/// <summary>
	/// Cup counts for displayCups, which shows the cups whose index is below this value.
	/// </summary>
	private int pastCupP1 = 2; // past level Count(Player1)
	private int pastCupP2 = 1; // past level Count(Player2)
	private bool isP1Cup = true; //true-player1,fase-player2
	
	/// <summary>
	/// Index i of a cup list pairs with index i of the matching position list, so each pair must
	/// hold five entries in the same order.
	/// </summary>
	private List<UISprite> p1CupList = new List<UISprite>();
	private List<UISprite> p2CupList = new List<UISprite>();
	private List<Transform> p1CupPositionList = new List<Transform>();
	private List<Transform> p2CupPositionList = new List<Transform>();

	// Use this for initialization
	void Start ()
	{
		// The lists must be filled before displayCups and trophyAnimation index into them.
		initCups();
		initCupsPos();
		displayCups(pastCupP1, pastCupP2);
		// With pastCupP1 = 2, cup 3 is the one just after the two already shown.
		trophyAnimation(true, 3);
	}
	
	public override void pageInit ()
	{
		
	}
	
	// count how many levels are had passed
	void setLevelNum(int _levelNum){
		// E.g. 7 gives the text "7".
		CurLevelLabel.text = "" + _levelNum;
	}
	
	/// <summary>
	/// With _playerPass1 = 2, cups 0 and 1 are shown and 2..4 hidden; 0 or less hides all, 5 or
	/// more shows all.
	/// </summary>
	void displayCups(int _playerPass1, int _playerPass2){
		for(int i = 0;i<p1CupList.Count;i++){
			if(i < _playerPass1){
				p1CupList[i].gameObject.SetActive(true);
				p1CupList[i].gameObject.transform.position = p1CupPositionList[i].transform.position;
				// Overwrites the previous assignment: the cup sits 0.05 left of and 0.05 above its
				// anchor, at the same z.
				p1CupList[i].gameObject.transform.position = new Vector3(p1CupPositionList[i].transform.position.x - 0.05f, p1CupPositionList[i].transform.position.y + 0.05f, 
					p1CupPositionList[i].transform.position.z);
			}else{
				p1CupList[i].gameObject.SetActive(false);
			}
		}
		
		// Same placement for player 2.
		for(int i = 0;i<p2CupList.Count;i++){
			if(i < _playerPass2){
				p2CupList[i].gameObject.SetActive(true);
				p2CupList[i].gameObject.transform.position = p2CupPositionList[i].transform.position;
				p2CupList[i].gameObject.transform.position = new Vector3(p2CupPositionList[i].transform.position.x - 0.05f, 
					p2CupPositionList[i].transform.position.y + 0.05f, p2CupPositionList[i].transform.position.z);
			}else{
				p2CupList[i].gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// _index is 1-based; values outside 1..5 return with no effect. Player 1 with 3 uses path
	/// "awardPath3"; player 2 with 3 uses "awardPath2P3".
	/// </summary>
	public void trophyAnimation(bool _isPlayer1, int _index){
		if(_index < 1 || _index > 5)
			return;
		
		string awardPath = "";
		UISprite targetCup = null;
		if(_isPlayer1){
			targetCup = p1CupList[_index - 1];
			awardPath = "awardPath" + _index;
		}else{
			targetCup = p2CupList[_index - 1];
			awardPath = "awardPath2P" + _index;
		}
		
		// Activated first, since displayCups may have hidden this cup.
		targetCup.gameObject.SetActive(true);
		
		Vector3[] nodes = iTweenPath.GetPath(awardPath);
		
		// Waits 1 s, follows the path over 3 s without looping, then calls AnimationEnd on this
		// object with "awardOver".
		Hashtable hashOption = new Hashtable();
		hashOption.Add("path", nodes);
		hashOption.Add("time", 3);
		hashOption.Add("looptype", iTween.LoopType.none);
		hashOption.Add("delay", 1);
		hashOption.Add("oncomplete", "AnimationEnd");
		hashOption.Add("oncompleteparams", "awardOver");
		hashOption.Add("oncompletetarget",gameObject);
		iTween.MoveTo(targetCup.gameObject, hashOption);
	}
	
	/// <summary>
	/// Receives "awardOver" from trophyAnimation's tween; the branch takes no action.
	/// </summary>
	void AnimationEnd(string _value){
		if(_value == "awardOver"){
		}
	}
	
	void initCups(){
		// Adding order sets the index: cupSpine11..15 become player 1 indices 0..4.
		p1CupList.Add(cupSpine11);
		p1CupList.Add(cupSpine12);
		p1CupList.Add(cupSpine13);
		p1CupList.Add(cupSpine14);
		p1CupList.Add(cupSpine15);
		
		p2CupList.Add(cupSpine21);
		p2CupList.Add(cupSpine22);
		p2CupList.Add(cupSpine23);
		p2CupList.Add(cupSpine24);
		p2CupList.Add(cupSpine25);
	}
	
	void initCupsPos(){
		p1CupPositionList.Add(cupPosition11);
		p1CupPositionList.Add(cupPosition12);
		p1CupPositionList.Add(cupPosition13);
		p1CupPositionList.Add(cupPosition14);
		p1CupPositionList.Add(cupPosition15);
		
		p2CupPositionList.Add(cupPosition21);
		p2CupPositionList.Add(cupPosition22);
		p2CupPositionList.Add(cupPosition23);
		p2CupPositionList.Add(cupPosition24);
		p2CupPositionList.Add(cupPosition25);
	}
}
