/*
 * While object_B is assigned, logs the distance from this object to it every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Distance_Test : MonoBehaviour
{
	public Transform object_B;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		if (object_B)
		{
			float distance = Vector3.Distance(object_B.position, ((Component)this).transform.position);
			MonoBehaviour.print("Distance to object_B: " + distance);
		}
	}
}
