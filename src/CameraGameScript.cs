/*
 * Each frame, puts the camera on the player, ten units back along z.
 */
using UnityEngine;
public class CameraGameScript :  MonoBehaviour
{
	public GameObject player;
	
	void Update ()
	{
		transform.position = player.transform.position;
		transform.position -= Vector3.forward * 10;
	}
}
