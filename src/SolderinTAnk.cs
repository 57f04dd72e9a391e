/*
 * Declares a component whose Unity callbacks are all empty.
 */
using System;
using UnityEngine;

[Serializable]
public class SolderinTAnk : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
