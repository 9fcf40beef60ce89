/*
 * Turns this waypoint's sprite green when a collider whose parent is tagged "Focker" enters its
 * trigger.
 */
using UnityEngine;

public class FlightWaypoint : MonoBehaviour {

    [SerializeField]
    SpriteRenderer _localSpriteRenderer = null;
    bool _status = false;

    void Start() {
        // Replaces any serialized reference with the SpriteRenderer on this same object.
        _localSpriteRenderer = GetComponent<SpriteRenderer>();
    }
    void OnTriggerEnter(Collider _other) {
        if (_status == false) {
            if (_other.gameObject.transform.parent != null && _other.gameObject.transform.parent.tag == "Focker") {
                _localSpriteRenderer.color = Color.green;
            }
        }
    }
}
