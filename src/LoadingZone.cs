/*
 * Plays the "Drop-Lever" animation and its sound once, either at start or when an object with a
 * matching name enters the trigger.
 */
using UnityEngine;


public class LoadingZone : MonoBehaviour {
    [SerializeField]
    Animation _animationComponent = null;
    [SerializeField]
    bool _playOnStart = false;
    bool _dropperStatus = false;

    [SerializeField]
    AudioSource _localAudioSource = null;

    void Start() {
        if (_playOnStart)
            dropLever();
    }

    void OnTriggerEnter(Collider _other) {
        print(_other.gameObject.name);
        // Matches by name substring, so any object whose name contains "Body" or "Limo1" counts.
        if ((_other.gameObject.name.Contains("Body") || _other.gameObject.name.Contains("Limo1")))
        {
            if(_dropperStatus == false)
                dropLever();
        }
    }

    void dropLever() 
    {
        _animationComponent.Play("Drop-Lever");
        _localAudioSource.Play();
        // Stops the source once one full clip length has passed.
        Invoke("stopAudio", _localAudioSource.clip.length);
        // Set here, so a start-time drop also blocks later trigger drops.
        _dropperStatus = true;
    }
    void stopAudio()
    {
        _localAudioSource.Stop();
    }
}
