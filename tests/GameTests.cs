/*
 * Drives the example game through the stub engine under xUnit. Every test goes through Load, which
 * sends Console output to a StringWriter, registers the scenes, opens the menu, presses play and
 * runs one frame before handing back a named transform. Tests then move objects, deal moves or set
 * input, step frames and compare positions, velocities or the captured log. The invokes, frame
 * clock and input axes are static and carry over between tests, while LoadScene resets only the
 * object list.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests {
	StringWriter log = new();
	GameObject player;

	Transform Load(string name) {
		Console.SetOut(log);
		Game.RegisterScenes();
		SceneManager.LoadScene("Menu");
		GameObject.scene[0].GetComponent<ButtonManager>().OnPlayButton();
		// One one-second frame sends Start to each new object and then Update, before the player
		// is taken: Player 3, the first Player-tagged object the Game builder adds.
		GameObject.Frame(1);
		player = GameObject.FindGameObjectWithTag("Player");
		return GameObject.scene.Find(o => o.name == name).transform;
	}

	// Player netId 3, dealt the list, holds Jump a frame: the fish's x velocity and turn.
	string Jump(params int[] dealt) {
		Transform fish = Load("Fish");
		PlayerMovements movements = player.GetComponent<PlayerMovements>();
		movements.moves.Clear();
		movements.moves.AddRange(dealt);
		movements.isLocalPlayer = true;
		Input.axes["Jump"] = 1;
		GameObject.Frame(0.1f);
		return $"{fish.gameObject.GetComponent<Rigidbody2D>().velocity.x} {MathF.Asin(fish.rotation.Z) * 360 / MathF.PI:F0}";
	}

	[Fact]
	public void PlayLoadsTheGame() => Assert.NotNull(Load("Fish"));

	[Fact]
	public void CameraStaysTenBackFromItsPlayer() {
		Transform camera = Load("Camera");
		player.transform.position = new Vector3(1, 2, 0);
		GameObject.Frame(1);
		// The expected camera position is the player's with z set to -10: (1, 2, 0) gives (1, 2,
		// -10).
		Assert.Equal("(1.0, 2.0, -10.0)", camera.position.ToString());
	}

	[Fact]
	public void EnemyChasesANearPlayerElseCirclesAFixedCentre() {
		Transform enemy = Load("Enemy");
		enemy.position = new Vector3(1, 0, 0);
		GameObject.Frame(0.5f);
		Assert.Equal("(0.5, 0.0, 0.0)", enemy.position.ToString());
		enemy.position = new Vector3(10, 0, 0);
		GameObject.Frame(1);
		GameObject.Frame(1);
		Assert.Equal("(3.2, 1.8, 0.0)", enemy.position.ToString());
	}

	[Fact]
	public void SpawnerPutsTenEnemiesAtWholePositionsInRange() {
		Load("Enemy");
		var enemies = GameObject.scene.FindAll(o => o.name == "Enemy");
		Assert.Equal(10, enemies.Count);
		Assert.All(enemies, e => Assert.True(e.transform.position is { x: >= -253 and <= 184 and var x, y: >= -152 and <= 69 } && x % 1 == 0));
	}

	[Fact]
	public void OnlyAnEnemyHurts() {
		Load("Enemy");
		foreach (string name in new[] { "Enemy", "Enemy 2" })
			player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject(name) });
		// Only the object named exactly Enemy should log a line; Enemy 2 adds nothing to the
		// captured output.
		Assert.Equal("Aïe\n", log.ToString());
	}

	[Fact]
	public void FourMovesAreDealtOnceToEveryPlayer() {
		Load("Server");
		GameObject.Frame(1);
		var dealt = player.GetComponent<PlayerMovements>().moves;
		Assert.All(GameObject.FindGameObjectsWithTag("Player"), p => Assert.Equal(dealt, p.GetComponent<PlayerMovements>().moves));
		Assert.Equal(new[] { 0, 1, 2, 3 }, dealt.OrderBy(m => m));
	}

	[Fact]
	public void JumpDoesThePlayersMoveOncePerResetAndNoneDoesNothing() {
		// For netId 3, the place of 0 in the dealt list is expected to pick the move: first gives
		// x velocity 5, second -5, fourth a -10° turn, third +10°, and no 0 leaves the fish still.
		Assert.Equal("5 0", Jump(0, 1, 2, 3));
		Assert.Equal("-5 0", Jump(1, 0, 2, 3));
		Assert.Equal("0 -10", Jump(1, 2, 3, 0));
		Assert.Equal("0 0", Jump(1, 1, 1, 1));
		Assert.Equal("0 10", Jump(1, 2, 0, 3));
		player.GetComponent<PlayerMovements>().moves[0] = 0;
		GameObject.Frame(0.1f);
		GameObject.Frame(0.05f);
		GameObject.Frame(0.1f);
		GameObject.Frame(0.05f);
		Assert.Equal("3 Top (0.0, 0.0, 1.0) 3 Down (0.0, 0.0, 1.0) 3 Right 3 None 3 Left 3 Top (0.0, 0.0, 1.0) ", log.ToString().Replace('\n', ' '));
		Assert.Equal(0.87, GameObject.scene[0].GetComponent<Rigidbody2D>().velocity.y, 2);
	}
}
