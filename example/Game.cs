// The start (dotnet run): the engine's part, its scenes and frames.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Game {
	public static void RegisterScenes() {
		// Each scene is a builder that LoadScene runs after clearing GameObject.scene, and every
		// object it creates joins that list through its constructor.
		SceneManager.scenes["Menu"] = () => new GameObject("Menu").AddComponent<ButtonManager>();
		SceneManager.scenes["Game"] = () => {
			new GameObject("Fish") { tag = "Fish" }.AddComponent<Rigidbody2D>();
			GameObject enemy = new("Enemy");
			enemy.AddComponent<EnemyBehavourScript>();
			// The constructor put the enemy in the scene, so it is taken out again; Frame then
			// never sends it Start or Update, and it only serves as the spawner's enemyPrefab.
			GameObject.scene.Remove(enemy);
			new GameObject("Spawner").AddComponent<PushEnemy>().enemyPrefab = enemy;
			new GameObject("Server").AddComponent<ServerInfos>();
			// Ids 3 to 6 give four players, and scene.Find returns the first match, so the camera
			// follows Player 3.
			for (uint id = 3; id <= 6; id++) {
				GameObject player = new("Player " + id) { tag = "Player" };
				player.AddComponent<PlayerBehaviourScript>();
				PlayerMovements movements = player.AddComponent<PlayerMovements>();
				movements.isServer = true;
				movements.netId.Value = id;
			}
			new GameObject("Camera").AddComponent<CameraGameScript>().player = GameObject.FindGameObjectWithTag("Player");
		};
	}

	static void Main() {
		RegisterScenes();
		SceneManager.LoadScene("Menu");
		GameObject.scene[0].GetComponent<ButtonManager>().OnPlayButton();
		GameObject fish = GameObject.FindGameObjectWithTag("Fish");
		Input.axes["Jump"] = 1;
		// Each player in turn is the only local one for ten 0.05 s frames with Jump held at 1.
		foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player")) {
			player.GetComponent<PlayerMovements>().isLocalPlayer = true;
			for (int i = 0; i < 10; i++)
				GameObject.Frame(0.05f);
			player.GetComponent<PlayerMovements>().isLocalPlayer = false;
			// For a turn about Z, rotation.Z is sin(θ/2), so Asin(Z)·360/π gives θ in degrees: Z
			// 0.0872 gives 10°.
			Debug.Log($"fish velocity {(Vector3)fish.GetComponent<Rigidbody2D>().velocity}, turned {MathF.Asin(fish.transform.rotation.Z) * 360 / MathF.PI:F0}°");
		}
		Debug.Log($"camera at {GameObject.scene.Find(o => o.name == "Camera").transform.position}, {GameObject.scene.FindAll(o => o.name == "Enemy").Count} enemies");
		GameObject.FindGameObjectWithTag("Player").SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.scene.Find(o => o.name == "Enemy") });
	}
}
