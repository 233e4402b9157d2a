/*
 * Makes dragging this object move another window. At start it adds a Drag entry to the attached
 * EventTrigger, and each drag event shifts Window by how far the pointer moved since the last
 * event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragWindow : MonoBehaviour
{
    public GameObject Window;
 
    EventTrigger _trigger;
 
    void Start ()
    {
        _trigger = GetComponent<EventTrigger>();
 
        EventTrigger.TriggerEvent trigger = new EventTrigger.TriggerEvent();
        trigger.AddListener(OnDrag);
        EventTrigger.Entry entry = new EventTrigger.Entry { callback = trigger, eventID = EventTriggerType.Drag };
 
        _trigger.triggers.Add(entry);
    }
 
    void OnDrag(BaseEventData eventData)
    {
        PointerEventData data = (PointerEventData)eventData;
        Window.transform.Translate(data.delta);
    }
}
