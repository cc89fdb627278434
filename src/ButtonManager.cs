/*
 * Switches to the Game scene when the play handler runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour {
	
	public void OnPlayButton() {
		SceneManager.LoadScene("Game");
	}
}
