/*
 * A lazily made single instance that holds the GameScene last passed to setGameScene; getGameScene
 * returns null until one is set.
 */
using UnityEngine;

public class GameSceneManager
{
		private static GameSceneManager instance;

		public GameScene gameScene;

		public static GameSceneManager GetInstance()
		{
				if (instance == null)
				{
						instance = new GameSceneManager();
				}
				return instance;
		}

		public GameScene getGameScene()
		{
				return this.gameScene;
		}

		public void setGameScene (GameScene _gameScene)
		{
				this.gameScene = _gameScene;
		}
}
