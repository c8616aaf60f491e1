/*
 * Invokes a configured UnityEvent when a 2D collider whose GameObject name matches
 * onTriggerEnterColliderName enters this object's trigger.
 */
using UnityEngine;
using UnityEngine.Events;

public class ScrollRectMoverTrigger : MonoBehaviour
{
    [Space]
    [SerializeField] private string onTriggerEnterColliderName;
    [SerializeField] private UnityEvent onTriggerEnterEvent;

    #region Properties
    public string OnTriggerEnterColliderName
    {
        get
        {
            return onTriggerEnterColliderName;
        }

        set
        {
            onTriggerEnterColliderName = value;
        }
    }

    public UnityEvent OnTriggerEnterEvent
    {
        get
        {
            return onTriggerEnterEvent;
        }

        set
        {
            onTriggerEnterEvent = value;
        }
    }
    #endregion

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The match is exact and case-sensitive, so an instantiated copy named with a (Clone)
        // suffix does not match. Unity only calls this when one of the colliders is a trigger and
        // a Rigidbody2D takes part.
        if (collision.name == OnTriggerEnterColliderName)
        {
            OnTriggerEnterEvent.Invoke();
        }
    }
}
