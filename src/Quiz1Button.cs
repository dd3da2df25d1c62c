/*
 * When released on this object, it stores Quiz1 as QuizType and Quiz as Scene in PlayerPrefs, then
 * loads the Loading scene.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class Quiz1Button : MonoBehaviour
{
    public virtual void OnMouseDown()
    {
    }
    
    public virtual void OnMouseUp()
    {
        PlayerPrefs.SetString("QuizType", "Quiz1");
        PlayerPrefs.SetString("Scene", "Quiz");
        Application.LoadLevel("Loading");
    }
    
    public virtual void OnMouseDrag()
    {
    }
    
    public virtual void Main()
    {
    }
}
