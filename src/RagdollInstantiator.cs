using System;
using UnityEngine;

/// <summary>
/// Puts a ragdoll in the body's place when it dies. The ragdoll keeps its prefab's name, so that
/// scripts find it by name (the pterodactyl's is "PterRagBody").
/// </summary>
[Serializable]
public class RagdollInstantiator : MonoBehaviour
{
	public GameObject RagdollPrefab;
	public Transform Body;
	public GameObject Ragdoll;

	public virtual void Die()
	{
		DestroyDie();
		Ragdoll = (GameObject)UnityEngine.Object.Instantiate(RagdollPrefab, Body.position, Body.rotation);
		Ragdoll.name = RagdollPrefab.name;
		Ragdoll.SetActive(true);
	}

	public virtual void DestroyDie()
	{
		if (Ragdoll != null)
			UnityEngine.Object.Destroy(Ragdoll);
		Ragdoll = null;
	}

	public virtual void Main()
	{
	}
}
