/*
 * Destroys an object tagged "Focker" through its DestructionAttributes on its first collision
 * here, then shows GamePlay's fail panel.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
    [SerializeField]
    GamePlay _localReference = null;
    bool _messageStatus = false;
    void OnCollisionEnter(Collision _other) {
        if ((_other.gameObject.tag == "Focker") && (_messageStatus == false)){
            _messageStatus = true;
            _other.gameObject.GetComponent<DestructionAttributes>().Destroy();
            // The two-second delay lets the destruction effects play before the fail panel
            // appears.
            Invoke("check", 2);
        }
    }

    void check()
    {
        _localReference.GameFailPanel();
    }
}
