using UnityEngine;
using System.Collections;
/// <summary>
/// On spawn it damages everything in the radius and pushes the rigidbodies, then destroys itself
/// after explosionTimeout.
/// </summary>
[System.Serializable]

public class BlastDamage : MonoBehaviour {
	
	
	public float explosionRadius = 5;
	public float explosionPower = 10;
	public float explosionDamage = 100;
	public float explosionTimeout = 2;
	
	
	public IEnumerator Start() {
		Vector3 explosionPosition = transform.position;
		Collider[] colliders = Physics.OverlapSphere (explosionPosition, explosionRadius);
		foreach (Collider hit in colliders) {
			Vector3 closestPoint = hit.ClosestPointOnBounds (explosionPosition);
			
			float distance = Vector3.Distance (closestPoint, explosionPosition);
			
			// Damage falls off with distance, so there is an actual
			// gradient near the point of impact, instead of just 100% damage
			// to everything close to the explosion position.
			float hitPoints = 1.0f - Mathf.Clamp01(distance / explosionRadius);
			// Falloff is linear. With radius 5 and damage 100, a collider 2 units away gets 60,
			// and one 5 or more units away gets 0.
			hitPoints *= explosionDamage;
		
			// Objects without an ApplyDamage receiver are ignored.
			hit.SendMessageUpwards ("ApplyDamage", hitPoints, SendMessageOptions.DontRequireReceiver);
		}//foreach (Collider hit in colliders)
		// The sphere is queried again for the push.
		colliders = Physics.OverlapSphere (explosionPosition, explosionRadius);
		
		for (int i = 0; i < colliders.Length; i++) {
			if (colliders [i].rigidbody) 
				colliders [i].rigidbody.AddExplosionForce (explosionPower, explosionPosition, explosionRadius, 3);
		}//for 
		// Emits particles for half a second, but only if an emitter is attached.
		if (particleEmitter) {
			particleEmitter.emit = true;
			yield return new WaitForSeconds (0.5f);
			particleEmitter.emit = false;
		}
		Destroy (gameObject, explosionTimeout);
	}//IEnumerator Start()
}
