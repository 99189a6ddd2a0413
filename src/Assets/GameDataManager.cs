using UnityEngine;

public class GameDataManager : MonoBehaviour {

	private static GameDataManager instance;
	/// <summary>
	/// Creates a GameObject holding this component on first call. Later calls return that same
	/// component.
	/// </summary>
	public static GameDataManager GetInstance () {
		if (instance == null) {
			instance = new GameObject("GameDataManager").AddComponent<GameDataManager>();
		}
		return instance;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

}
