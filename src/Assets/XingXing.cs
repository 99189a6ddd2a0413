/*
 * Plays skeleton animation "1", then "2" one second later. After one more second it sets the scene
 * state to SCENESTATE_SUCC_XINGXING_END and destroys its own object.
 */
using UnityEngine;

public class XingXing : MonoBehaviour {

	private SkeletonAnimation skeletonAnimation;
	// Use this for initialization
	void Start () {
		skeletonAnimation = this.GetComponent<SkeletonAnimation> ();  
		skeletonAnimation.state.SetAnimation(0, "1", false);
		Invoke ("show2", 1);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void show2(){
		skeletonAnimation.state.SetAnimation(0, "2", false);
		Invoke ("show3", 1);	
	}

	void show3(){
		SceneManager.GetInstance ().SetSceneState (SceneStateEnum.SCENESTATE_SUCC_XINGXING_END);
		Destroy (gameObject);
	}
}
