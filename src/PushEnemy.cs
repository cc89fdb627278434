/*
 * Spawns numberOfEnemies prefab copies at random integer positions within a fixed rectangle.
 */
using UnityEngine;

public class PushEnemy : MonoBehaviour {
	public GameObject enemyPrefab;
	public int numberOfEnemies = 10;

	private void Start() {
		for(int i = 0; i < numberOfEnemies; i++) {
			pushEnemy();
		}
	}

	private void pushEnemy() {
		GameObject enemy = Instantiate<GameObject>(enemyPrefab);
		enemy.transform.position = new Vector2(Random.Range(-253, 185), Random.Range(-152, 70));
	}

	private void Update() {
	}
}
