/*
 * Each time this object is enabled, it activates one list of objects and deactivates another.
 */
using UnityEngine;

public class StateHandler : MonoBehaviour {
    [SerializeField]
    GameObject[] _objectToActivate = null;
    [SerializeField]
    GameObject[] _objectToDactivate = null;

    void OnEnable() {
        for (int i = 0; i < _objectToActivate.Length; i++) {
            _objectToActivate[i].gameObject.SetActive(true);
        }

        // Runs after the activations, so an object listed in both arrays ends up inactive.
        for (int i = 0; i < _objectToDactivate.Length; i++) {
            _objectToDactivate[i].gameObject.SetActive(false);
        }
    }
}
