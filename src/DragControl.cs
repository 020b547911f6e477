/*
 * Turns a vertical UI drag into a lever pull. The lever follows the pointer's y only downward,
 * until it is mMaxDistance below its starting point. It then snaps to that limit and sets
 * disableDrag and resetPos, which stops further pulling until disableDrag is cleared.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragControl : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IEventSystemHandler
{
    private Vector3 mOrigPos;
    private float mMaxDistance;
    public float defaultHeight;
    private float mDragTimer;
    public bool leftLever;
    public bool disableDrag;
    private bool resetPos;

    private void Start()
    {
        mOrigPos = transform.position;
        // Scales a 275-pixel pull to the current screen. For example, with a height of 1080 and
        // defaultHeight 1920, the limit is 275 × 1080 / 1920 ≈ 154.7 pixels.
        mMaxDistance = 275 * Screen.height / defaultHeight;
        Debug.Log(mMaxDistance);
    }

    private void Update()
    {
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Ignores the pointer while it is above the lever's current y, so the lever never moves
        // back up here.
        if (Input.mousePosition.y < transform.position.y)
        {
            if (mOrigPos.y - transform.position.y < mMaxDistance && !disableDrag)
            {
                // Once the pointer is a full mMaxDistance below the start, the lever is clamped to
                // exactly that point instead of following.
                if (mOrigPos.y - Input.mousePosition.y >= mMaxDistance)
                {
                    Vector3 limitPos = new Vector3(transform.position.x, mOrigPos.y - mMaxDistance, transform.position.z);
                    transform.position = limitPos;
                    disableDrag = true;
                    resetPos = true;
                }
                else
                {
                    Vector3 dragPos = new Vector3(transform.position.x, Input.mousePosition.y, transform.position.z);
                    transform.position = dragPos;
                }
                // Accumulates frame time per drag event; the total is only logged.
                mDragTimer += Time.deltaTime;
                Debug.Log(mDragTimer);
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }
}
