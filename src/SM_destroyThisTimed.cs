/*
 * Removes its own game object destroyTime seconds after Start, five by default; Update does
 * nothing.
 */
using System;
using UnityScript.Lang;
using UnityEngine;

[System.Serializable]
public class SM_destroyThisTimed : MonoBehaviour
{
	public float destroyTime;
	
	public SM_destroyThisTimed()
	{
		this.destroyTime = 5;
	}
	
	public virtual void  Start()
	{
		Destroy(this.gameObject, this.destroyTime);
	}
	
	public virtual void  Update()
	{
	}
}
