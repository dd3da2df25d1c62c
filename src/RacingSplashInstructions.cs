/*
 * When released on this object, it stores RacingInstructions under the Scene preference and loads
 * the Loading scene. The other handlers are empty.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class RacingSplashInstructions : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
    }
    
    public virtual void OnMouseUp()
    {
        PlayerPrefs.SetString("Scene", "RacingInstructions");
        Application.LoadLevel("Loading");
    }
    
    public virtual void OnMouseCancel()
    {
    }
    
    public virtual void Main()
    {
    }
}
