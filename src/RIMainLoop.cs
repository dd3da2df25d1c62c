/*
 * At startup, it finds the Instructions object and writes the racing instructions into its
 * TextMesh. The four leading line breaks leave blank lines above the text, and Update does
 * nothing.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class RIMainLoop : MonoBehaviour
{
    private GameObject instructions;
    private TextMesh instructionsText;
    
    public virtual void Start()
    {
        this.instructions = GameObject.Find("Instructions");
        this.instructionsText = (TextMesh) this.instructions.GetComponent(typeof(TextMesh));
        this.instructionsText.text = "\n\n\n\n(a) Tilt your device right to left to move the car from side to side.\n\n(b) Avoid melons and pick up wrenches and gas cans to survive and\n     earn extra points.";
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
