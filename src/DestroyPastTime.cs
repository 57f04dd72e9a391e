/*
 * Destroys its own game object two seconds after Start begins.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyPastTime : MonoBehaviour {
	IEnumerator Start () {
		yield return new WaitForSeconds(2);
		
		Destroy(gameObject);
	}
		public void Update() {
		}
	}
