/*
 * When the mouse or touch is released on this object, it stores Racing under the Scene preference
 * and loads the Loading scene.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class RacingSplashPlay : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
    }
    
    public virtual void OnMouseUp()
    {
        PlayerPrefs.SetString("Scene", "Racing");
        Application.LoadLevel("Loading");
    }
    
    public virtual void OnMouseCancel()
    {
    }
    
    public virtual void Main()
    {
    }
}
