/*
 * When the mouse or touch is released on this object, it stores BeeInvasionSplash under the Scene
 * preference and loads the Loading scene.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class BeeButton : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
    }
    
    public virtual void OnMouseUp()
    {
        PlayerPrefs.SetString("Scene", "BeeInvasionSplash");
        Application.LoadLevel("Loading");
    }
    
    public virtual void OnMouseDrag()
    {
    }
    
    public virtual void Main()
    {
    }
}
