/*
 * Waits destroyTime seconds after Start, then destroys the whole GameObject this is attached to.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class DestroyInSeconds : MonoBehaviour
{
	public float destroyTime;
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(destroyTime);
		UnityEngine.Object.Destroy(gameObject);
	}
}
