/*
 * Lays a line of pooled coins at jetPackHeight for the jetpack flight. The line starts 100 units
 * ahead of the player in the player's lane, with coins gapBetweenCoins apart, one every 0.01 s. On
 * every tenth coin the lane changes: an x other than 0 moves to lane 1, and an x of 0 moves to
 * lane 0 or 2 at random.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpperCoinsScript : MonoBehaviour {
	public static UpperCoinsScript instance;
	void Awake(){
		instance = this;
	}
	
	public IEnumerator CreateJetpackCoins ()
	{
		int count = 0;
		float xPos = GameManager.instance.lanePositions[PlayerScript.instance.currentLane];
		float zPos = PlayerScript.instance.transform.position.z +100;
		while (count < GameManager.instance.numberOfUpperCoins) {
			count++;
			if (count % 10 == 0) {
				xPos = getCoinXPos (xPos);
			}
			float yPos = GameManager.instance.jetPackHeight;
			zPos += GameManager.instance.gapBetweenCoins;
			Vector3 pos = new Vector3(xPos, yPos, zPos);
			var temp =ObjectPoolingManager.instance.coinPool.GetObject();
			temp.transform.position = pos;
			temp.SetActive (true);
			yield return new WaitForSeconds(0.01f);
			
		}

	}

	float getCoinXPos (float pos)
	{
		if (pos < 0) {
			return GameManager.instance.lanePositions [1];
		} else if (pos > 0) {
			return GameManager.instance.lanePositions [1];
		} else if (Random.Range (0, 2) == 0) {
			return GameManager.instance.lanePositions [0];
		} else {
			return GameManager.instance.lanePositions [2];
		}
	}
}
