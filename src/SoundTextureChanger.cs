/*
 * Shows _soundON or _soundOFF on _target according to SoundControl.Sound, at Start and whenever
 * ChangeTexture is called again.
 */
using UnityEngine;

public class SoundTextureChanger : MonoBehaviour
{
    public Texture _soundOFF;
    public Texture _soundON;
    public GUITexture _target;

    void Start()
    {
        ChangeTexture();
    }

    public void ChangeTexture()
    {
        if (SoundControl.Sound)
            _target.texture = _soundON;
        else
            _target.texture = _soundOFF;
    }
}
