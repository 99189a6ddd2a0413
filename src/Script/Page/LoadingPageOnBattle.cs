/*
 * A lazy singleton created from LoadingPage_prefab that is shown and hidden by toggling its own
 * gameObject.
 */
using UnityEngine;

public class LoadingPageOnBattle : MonoBehaviour
{
  private static LoadingPageOnBattle instance;

		/// <summary>
		/// Instantiates the prefab only on the first call; instance is set only here.
		/// </summary>
		public static LoadingPageOnBattle GetInstance ()
		{
				if (instance == null) {					
						GameObject res = Resources.Load (gameDef.GetInstance ().LoadingPage_prefab) as GameObject;
						GameObject go = Instantiate (res) as GameObject;
						
						instance = go.GetComponent<LoadingPageOnBattle> ();
				}
				return instance;
		}

		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}


		public void test(){
		}

    /// <summary>
    /// Activates this object; closeGameSetPage deactivates it.
    /// </summary>
    public void openGameSetPage(){
		gameObject.SetActive(true);
	}

	public void closeGameSetPage(){
		
		gameObject.SetActive(false);
	}
}
