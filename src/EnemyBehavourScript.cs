/*
 * Chases the Player-tagged object while it is within distance; otherwise orbits a fixed point
 * chosen when chasing stopped.
 */
using UnityEngine;

public class EnemyBehavourScript : MonoBehaviour {

	public float speed = 1.0f;
	public float distance = 2.0f;
	public float axis = 1.0f;
	private bool was_following = true;
	private Vector3 point;
	private Vector3 axis_v;
	private GameObject player;

	
	// Update is called once per frame
	void Update () {
		if(!player)
			player = GameObject.FindGameObjectWithTag("Player");
        Transform target = player.transform;
        float step = speed * Time.deltaTime; // calculate distance to move
		if(Vector2.Distance(transform.position, target.position) < distance) {
        	transform.position = Vector2.MoveTowards(transform.position, target.position, step);
			was_following = true;
		}
		else {
			if(was_following == true) {
        		// Set once per switch from chasing to orbiting; for example, an enemy leaving
        		// range at (10,10) orbits (5,5).
        		point = transform.position - new Vector3(5, 5, 0);
				axis_v = new Vector3(0, 0, axis);
				was_following = false;
			}
        	// Orbits at 30 degrees per second about axis_v.
        	transform.RotateAround(point, axis_v, Time.deltaTime * 30);
		}
	}
}
