// Stand-in for the PackedSprite sprite component, which no registry serves: it keeps the name of
// the animation playing and draws nothing.
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
    public string playing;

    public void PlayAnim(string name) => playing = name;

    public void StopAnim() => playing = null;
}
