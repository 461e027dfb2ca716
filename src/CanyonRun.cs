/*
 * When an object tagged JeepDriver enters this trigger, CanyonOn is broadcast with 9 and then 10
 * to everything under AnimalsObj, so each receiver gets both calls.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class CanyonRun : MonoBehaviour
{
	public GameObject AnimalsObj;
	public DinosaurMainLoop OurDinoMainLoop;
	
	public virtual void OnTriggerEnter ( Collider other  )
	{
		if (other.gameObject.tag == "JeepDriver")
		{
			AnimalsObj.BroadcastMessage("CanyonOn", 9 , SendMessageOptions.DontRequireReceiver);
			AnimalsObj.BroadcastMessage("CanyonOn", 10 , SendMessageOptions.DontRequireReceiver);
		}
	}

    public virtual void Main()
    {
      
    }
}
