/*
 * When the mouse or touch is released on this object, it stores CoconutCatchSplash under the Scene
 * preference and loads the Loading scene.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class CoconutButton : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
    }
    
    public virtual void OnMouseUp()
    {
        PlayerPrefs.SetString("Scene", "CoconutCatchSplash");
        Application.LoadLevel("Loading");
    }
    
    public virtual void OnMouseDrag()
    {
    }
    
    public virtual void Main()
    {
    }
}
