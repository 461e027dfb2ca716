/*
 * Empty tutorial component whose Start and Update do nothing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TutorialController : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
