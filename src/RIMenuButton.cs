/*
 * When released on this object, it stores RacingSplash under the Scene preference and loads the
 * Loading scene. The other handlers are empty.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class RIMenuButton : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
    }
    
    public virtual void OnMouseUp()
    {
        PlayerPrefs.SetString("Scene", "RacingSplash");
        Application.LoadLevel("Loading");
    }
    
    public virtual void OnMouseCancel()
    {
    }
    
    public virtual void Main()
    {
    }
}
