using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;

/// <summary>
/// Turns a crashed plane into a dead, burning wreck once; later calls to Destroy do nothing.
/// </summary>
public class DestructionAttributes : MonoBehaviour {
    #region Fields
    [SerializeField]
    MeshRenderer[] _localMeshRenderer = null;
    [SerializeField]
    AeroplaneController _controller = null;
    [SerializeField]
    ParticleSystem _localParticleSystem = null;

    [SerializeField]
    AudioClip _localAudioClip = null;
    AudioSource _localAudioSource = null;

    bool _destructionStatus = false;
    #endregion
    #region Methods
    //adding the destruction audio source to the gameobject.
    void Start() {
        _localAudioSource = gameObject.AddComponent<AudioSource>();
    }

    //function will be called from player to distruct this gameobject
    public void Destroy() {
        //if it has already been destroyed
        if (_destructionStatus)
            return;

        //first off disabling its controller ;
        _controller.enabled = false;

        //disabling plane's propeller
        AeroplanePropellerAnimator[] _localPropellerAnimators = gameObject.GetComponents<AeroplanePropellerAnimator>();
        foreach (AeroplanePropellerAnimator item in _localPropellerAnimators) {
            item.enabled = false;
        }
        //disblaing plane's sound
        AudioSource[] _localAudioSources = gameObject.GetComponents<AudioSource>();
        foreach (AudioSource item in _localAudioSources) {
            // Skip the source added in Start so the crash clip below still plays while every other
            // sound on the plane is silenced.
            if (item != _localAudioSource)
                item.enabled = false;
        }

        //paining plane's material to black
        for (int i = 0; i < _localMeshRenderer.Length; i++) {
            // Reading materials gives this renderer its own copies, so only this plane turns
            // black; only the first material slot changes.
            _localMeshRenderer[i].materials[0].color = Color.black;
        }

        //playing particle systm
        _localParticleSystem.Play(true);
        // Relies on Start having added the source before any crash.
        _localAudioSource.PlayOneShot(_localAudioClip);
        //changing status
        _destructionStatus = true;

    }
    #endregion
}
