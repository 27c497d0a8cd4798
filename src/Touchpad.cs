using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen pad: the direction of the drag from where the pointer went down.
/// </summary>
public class Touchpad : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler {
    private Vector2 origin;
    private Vector2 direction;

    public void OnPointerDown(PointerEventData data) {
        origin = data.position;
    }

    public void OnDrag(PointerEventData data) {
        direction = (data.position - origin).normalized;
    }

    public void OnPointerUp(PointerEventData data) {
        direction = Vector2.zero;
    }

    public float horizontal() {
        return direction.x;
    }

    public float vertical() {
        return direction.y;
    }
}
