/*
 * Destroys a sting once it falls below y -200.
 */
using UnityEngine;

public class BeeSting : MonoBehaviour
{
	public virtual void Update() {
		if(transform.position.y < -200) Destroy(gameObject);
	}	
}
