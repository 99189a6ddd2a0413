/*
 * One second after chuanSongCamera stores a target and a block, moves the camera and the four
 * Round objects by that block's level camera offsets. It then calls SceneManager.chuanSongPlayer
 * with the stored target.
 */
using UnityEngine;

public class ChuanSongCamera : MonoBehaviour
{
	Vector3 _goV;
	MapKuai _mk;

	public void chuanSongCamera(Vector3 goV, MapKuai mk)
	{
		_goV = goV;
		_mk = mk;
		Invoke("chuanSongCameraEnd", 1f);
	}

	void chuanSongCameraEnd()
	{
		SceneManager sm = SceneManager.GetInstance();
		float dx = _mk.MapSrcLevel.iCameraDistance;
		float dy = _mk.MapSrcLevel.iCameraDistanceY;

		Vector3 v = transform.position;
		// Camera y is set to dy outright, while x is shifted by dx.
		transform.position = new Vector3(v.x+dx,dy,-10);

		v = sm.RoundLeft.transform.position;
		sm.RoundLeft.transform.position = new Vector3(v.x+dx,v.y+dy,v.z);
		v = sm.RoundRight.transform.position;
		sm.RoundRight.transform.position = new Vector3(v.x+dx,v.y+dy,v.z);
		v = sm.RoundDown.transform.position;
		sm.RoundDown.transform.position = new Vector3(v.x+dx,v.y+dy,v.z);
		v = sm.RoundTop.transform.position;
		sm.RoundTop.transform.position = new Vector3(v.x+dx,v.y+dy,v.z);

		sm.chuanSongPlayer(_goV);
	}
}
