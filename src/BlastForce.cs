using UnityEngine;
[System.Serializable]

public class BlastForce : MonoBehaviour {
	
	public float explosionRadius = 5;
	public float explosionPower = 10;
	public float explosionDamage = 100;
	public float explosionTime = 1;
	
	
	public void Start() {
		Vector3 explosionPosition = transform.position;
		Collider[] colliders = Physics.OverlapSphere (explosionPosition, explosionRadius);
		Vector3 closestPoint;
		float distance;
		float hitPoints;
		
		// Destroyed colliders compare equal to null and are skipped.
		foreach (Collider hit in colliders) {
			if(!hit) continue;
			if (hit.rigidbody)
				closestPoint = hit.rigidbody.ClosestPointOnBounds (explosionPosition);
			else
				closestPoint = hit.ClosestPointOnBounds (explosionPosition);
			
			distance = Vector3.Distance (closestPoint, explosionPosition);
			
			// Damage falls off with distance, so there is an actual
			// gradient near the point of impact, instead of just 100% damage
			// to everything close to the explosion position.
			hitPoints = 1.0f - Mathf.Clamp01(distance / explosionRadius);
			// Falloff is linear. At radius 5, a hit 2 units away gets 60 of 100.
			hitPoints *= explosionDamage;
			
			// Coll is sent to this object and its parents; objects with no receiver are ignored.
			hit.collider.SendMessageUpwards ("Coll", hitPoints, SendMessageOptions.DontRequireReceiver);
			
			if (hit.rigidbody) 
				hit.rigidbody.AddExplosionForce (explosionPower, explosionPosition, explosionRadius, 3);
		}//foreach
		// The mine object is removed explosionTime seconds after it goes off.
		Destroy (gameObject, explosionTime);
	}//Start()
}
