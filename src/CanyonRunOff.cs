/*
 * When an object tagged JeepDriver enters this trigger, AnimalsOff is broadcast to everything
 * under AnimalsObj, turning off each animal that receives it.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class CanyonRunOff : MonoBehaviour
{
	public GameObject AnimalsObj;
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.tag == "JeepDriver")
		{
			AnimalsObj.BroadcastMessage("AnimalsOff", 100 , SendMessageOptions.DontRequireReceiver);
		}
	}

    public virtual void Main()
    {
      
    }
}
