/*
 * A plain lazy singleton that keeps the battle set-page component and hands out its prefab.
 */
using UnityEngine;

public class GameSetOnBattleManager
{
		private static GameSetOnBattleManager instance;

		public GameObject gameSetGameObject;

		public GameSetOnBattle gameSetUI;

		public static GameSetOnBattleManager GetInstance()
		{
				if (instance == null)
				{
						instance = new GameSetOnBattleManager();
				}
				return instance;
		}
        public GameSetOnBattle getGameSetUI()		{
				return this.gameSetUI;
		}
		
		public void setGameSetUI (GameObject _combatUI)
		{
				this.gameSetUI = _combatUI.GetComponent<GameSetOnBattle> ();
		}

		/// <summary>
		/// Loads the prefab asset on every call and returns it as is; nothing here instantiates it
		/// or calls setGameSetUI.
		/// </summary>
		public GameObject getGameSetUIPref ()
		{	
				gameSetGameObject = Resources.Load (gameDef.GetInstance().GameSetOnBattle_prefab) as GameObject;
				return gameSetGameObject;
		}
}
