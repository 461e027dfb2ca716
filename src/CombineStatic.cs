/*
 * Static-batches OurObj and its children once when the component wakes.
 */
using System;
using UnityEngine;

[Serializable]
public class CombineStatic : MonoBehaviour
{
	public GameObject OurObj;

	public virtual void  Awake()
	{
		StaticBatchingUtility.Combine( OurObj );
	}

	public virtual void  Main()
	{
	}

}
