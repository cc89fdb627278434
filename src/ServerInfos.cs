/*
 * Builds a random order of the four moves and sends it to Player-tagged objects each frame until
 * four exist.
 */
using UnityEngine;

public class ServerInfos : MonoBehaviour {
	public enum moveList {None = -1, Top, Down, Left, Right};
	private int[] moves = new int[4] {(int)moveList.None, (int)moveList.None, (int)moveList.None, (int)moveList.None};
	private bool done = false;

	private void Start() {
		int index = 0;
		do {
			bool same = true;
			int value = Random.Range(0, 4);
			foreach(int move in moves) {
				if(move == value) {
					same = false;
					break;
				}
			}
			// Values already placed are rejected; None entries never match 0 to 3.
			if(same) {
				moves[index] = value;
				++index;
			}
		}while(index != 4);
	}

	// Update is called once per frame
	void Update () {
		// Find player and set the moves !
		if(done)
			return ;
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		foreach(GameObject player in players) {
			player.GetComponent<PlayerMovements>().RpcSetMoves(moves);
		}
		if(players.Length == 4)
			done = true;
	}
}
