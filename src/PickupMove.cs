using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class PickupMove : MonoBehaviour
{
    /// <summary>
    /// Picks a random height from -35 to 48, since the int Range excludes 49.
    /// </summary>
    private int targetY;
    
    public virtual void Start()
    {
        this.targetY = UnityEngine.Random.Range(- 35, 49);
    }
    
    public virtual void Update()
    {
        // MoveTo is issued in PLAY once no tween moves the pickup; speed grows 5 per level, e.g. 30 at level 2.
        if ((GameLoop.gameState == "PLAY") && !this.GetComponent(typeof(iTween)))
        {
            iTween.MoveTo(this.transform.gameObject, iTween.Hash(new object[]{"y", this.targetY, "speed", checked(20 + (GameLoop.level * 5)), "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "PickupReachedTarget", "oncompletetarget", this.transform.gameObject}));
        }
    }
    
    public virtual void PickupReachedTarget()
    {
        this.targetY = UnityEngine.Random.Range(- 35, 49);
    }
    
    public virtual void Main()
    {
    }
}
