/*
 * Turns the local player's Jump press into one fish action. Its move is its position in the moves
 * list, which RpcSetMoves fills. The lookup key is the netId value minus 3. The move goes to the
 * server, which pushes or turns the Fish-tagged object.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerMovements : NetworkBehaviour {
	public SyncListInt moves = new SyncListInt();

	private GameObject fish;
	private bool hasMoved = false;

	private void Start() {
		if (!isLocalPlayer)
			return;
		fish = GameObject.FindGameObjectWithTag("Fish");
	}

	// Update is called once per frame
	private void Update() {
		if (!isLocalPlayer) {
			return;
		}

		if(!hasMoved && Input.GetAxis("Jump") != 0) {
			Debug.Log(netId.Value);
			// hasMoved and the delayed ResetMove call allow one command per 0.2 seconds while Jump
			// is held.
			hasMoved = true;
			Debug.Log((ServerInfos.moveList)moves.IndexOf((int)(netId.Value) - 3));
			// IndexOf returns the first match, or -1 (None) if absent, which no CmdMove branch
			// acts on.
			CmdMove((ServerInfos.moveList)moves.IndexOf((int)(netId.Value) - 3));
			Invoke("ResetMove", 0.2f);
		}
	}

	private void ResetMove() {
		hasMoved = false;
	}

	[ClientRpc]
	public void RpcSetMoves(int[] moves) {
		foreach(int move in moves) {
			this.moves.Add(move);
		}
	}

	[Command]
	private void CmdMove(ServerInfos.moveList move) {
		if(isServer) {
			if(!fish) {
				fish = GameObject.FindGameObjectWithTag("Fish");
			}
		}
		if(move == ServerInfos.moveList.Top) {
			// Zeroing velocity first keeps every press at the same impulse of 5 instead of adding
			// up.
			fish.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			Debug.Log(fish.transform.forward);
			// Right turns with the fish about z, so the push follows where it faces.
			fish.GetComponent<Rigidbody2D>().AddForce(fish.transform.right.normalized * 5, ForceMode2D.Impulse);

		}
		if(move == ServerInfos.moveList.Down) {
			fish.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			Debug.Log(fish.transform.forward);
			fish.GetComponent<Rigidbody2D>().AddForce(-fish.transform.right.normalized * 5, ForceMode2D.Impulse);
		}
		if(move == ServerInfos.moveList.Right) {
			fish.transform.Rotate(-Vector3.forward * 10);
		}
		if(move == ServerInfos.moveList.Left) {
			fish.transform.Rotate(Vector3.forward * 10);
		}
	}
}
