/*
 * Moves this object by a fixed local offset when one selector event fires and puts it back at its
 * starting local position when another fires. Awake binds both events to this GameObject and
 * records the starting position. The offset is always added to that recorded position, so repeated
 * move events do not add up.
 */
using UnityEngine;

[AddComponentMenu("VirtualStore/VirtualStoreMoveCategoryButtonTop")]
public class VirtualStoreMoveCategoryButtonTop : MonoBehaviour
{
    #region Public
    public gkSelectorHandleEvents   moveEvent;
    public gkSelectorHandleEvents   returnToPositionEvent;
    public Vector3                  localMovement;
    #endregion
    #region Private
    private Vector3     initialLocalPosition;
    private Transform   m_rTransform;
    #endregion
    #region MonoBehaviour
    private void Awake()
    {
        moveEvent.Select(gameObject);
        returnToPositionEvent.Select(gameObject);
        moveEvent.AddEventHandler(OnMoveEvent);
        returnToPositionEvent.AddEventHandler(OnReturnToPositionEvent);
        m_rTransform = transform;
        initialLocalPosition = m_rTransform.localPosition;
    }
    #endregion
    #region Methods
    private void OnMoveEvent(UnityEngine.Object a_rEvent)
    {
        m_rTransform.localPosition = initialLocalPosition + localMovement;
    }
    private void OnReturnToPositionEvent(UnityEngine.Object a_rEvent)
    {
        m_rTransform.localPosition = initialLocalPosition;
    }
    #endregion
}
