/*
 * When the Roadster enters this item's trigger during PLAY, it adds 100 points and destroys the
 * item. Other colliders and other states are ignored.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityObject = UnityEngine.Object;


[Serializable]
public class PickableItem : MonoBehaviour
{
    private GameObject roadster;
    
    public virtual void Start()
    {
        this.roadster = GameObject.Find("Roadster");
    }
    
    public virtual void OnTriggerEnter(Collider col)
    {
        if (((GameLoop.gameState == "PLAY") && (col.gameObject == this.roadster)))
        {
            GameLoop.score = checked(GameLoop.score + 100);
            UnityObject.Destroy(this.gameObject);
        }
    }
    
    public virtual void Main()
    {
    }
}
