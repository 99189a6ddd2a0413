/*
 * A plain singleton, created on first GetInstance, that loads the combat page prefab from
 * Resources by the path in gameDef. It holds the CombatUI taken from an object passed to
 * setCombatUI.
 */
using UnityEngine;

public class CombatUIPageManager
{
	
	private static CombatUIPageManager instance;
	
	public GameObject combatGameObject;
	
	public CombatUI combatUI;
	
	public static CombatUIPageManager GetInstance(){		
		
		if(instance==null){
			instance=new CombatUIPageManager();
		}		
		return instance;
	}
	
	public CombatUI getCombatUI(){
		return combatUI;
	}


	/// <summary>
	/// Calls InitDate at once, so the static goal sprite list is filled from this object's four
	/// goal sprites.
	/// </summary>
	public void setCombatUI(GameObject _combatUI){
		combatUI=_combatUI.GetComponent<CombatUI>();
		combatUI.InitDate();
	}

	public GameObject getCombatUIPref(){
		
		combatGameObject=Resources.Load(gameDef.GetInstance().CombatOrdinaryPage_prefab) as GameObject;
		
		return combatGameObject;
	}	
}
