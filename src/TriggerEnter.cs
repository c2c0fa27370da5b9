/*
 * Logs a message when another collider enters this trigger; Start and Update do nothing.
 */
using System;
using UnityEngine;


[Serializable]
public class TriggerEnter : MonoBehaviour
{
    public virtual void Start()
    {
    }
 
    public virtual void Update()
    {
    }
 
    public virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log("is Trigger eneter");
    }
}
