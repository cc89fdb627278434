/*
 * Logs a message when this object hits an object named Enemy.
 */
using UnityEngine;

public class PlayerBehaviourScript : MonoBehaviour
{
	void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.name == "Enemy")
		{
			Debug.Log("Aïe");
		}
	}
	private void Start()
	{
	}

	private void Update()
	{
	}
}
