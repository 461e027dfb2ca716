using System;
using UnityEngine;

/// <summary>
/// The menu's handle on the native dialogs' event manager.
/// </summary>
[Serializable]
public class EtceteraUIManagerMine : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
