using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolingManager : MonoBehaviour {

	public static ObjectPoolingManager instance;
	public GameObject coinPrefab;
	internal ObjectPool coinPool;

	void Awake () {
		instance = this;
		coinPool = new ObjectPool (coinPrefab);
	}

	/// <summary>
	/// Hands out an inactive pooled object, or a new one from the prefab when all are in use. An
	/// object goes back to the pool by being deactivated.
	/// </summary>
	internal class ObjectPool {
		readonly GameObject prefab;
		readonly List<GameObject> pooled = new List<GameObject> ();

		internal ObjectPool (GameObject prefab) {
			this.prefab = prefab;
		}

		internal GameObject GetObject () {
			foreach (GameObject obj in pooled) {
				if (!obj.activeSelf) {
					return obj;
				}
			}
			GameObject newObj = Object.Instantiate (prefab);
			newObj.SetActive (false);
			pooled.Add (newObj);
			return newObj;
		}
	}
}
