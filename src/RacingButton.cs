/*
 * When the mouse or touch is released on this object, it stores RacingSplash under the Scene
 * preference and loads the Loading scene.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class RacingButton : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
    }
    
    public virtual void OnMouseUp()
    {
        PlayerPrefs.SetString("Scene", "RacingSplash");
        Application.LoadLevel("Loading");
    }
    
    public virtual void OnMouseDrag()
    {
    }
    
    public virtual void Main()
    {
    }
}
