/*
 * Sends pointer input to Battle, based on the operation mode read at Start. In joystick mode, the
 * first pointer down is captured and shows the arrow, its drag deltas steer, and its release hides
 * the arrow. In tap mode, each press or drag aims from the screen centre to the pointer. Two
 * presses under 0.5 seconds apart start a speed-up, and any release stops it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DirectionController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
	private Vector2 screenCenter;

	private OperationMode mode;

	private Vector2 initPos;

	private float firstTapTime;

	private bool isDragging;

	private int curPointerID;

	private void Start()
	{
		mode = Battle.Instance.Mode;

		// Computed once, so a later screen resize does not move this centre.
		screenCenter = new Vector2(Screen.width / 2f, Screen.height / 2f);
	}

	private void Update()
	{
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		switch (mode)
		{
		case OperationMode.RockerAndSpeedBtn:
			// Further fingers are ignored while one is already steering.
			if (!isDragging)
			{
				isDragging = true;
				curPointerID = eventData.pointerId;
				initPos = eventData.position;
				Battle.Instance.ShowArrow(eventData.position);
			}
			break;
		case OperationMode.TapScreen:
			SetTargetDirection(eventData);

			// For example, taps at 1.0s and 1.3s are 0.3s apart, so the speed-up starts. The time
			// is stored after every tap, so each tap is compared with the one just before it.
			if (Time.time - firstTapTime < 0.5f)
			{
				Battle.Instance.OnSpeedUpBtnDown();
			}
			
			firstTapTime = Time.time;
			break;
		}
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
		switch (mode)
		{
		case OperationMode.RockerAndSpeedBtn:
			if (eventData.pointerId == curPointerID)
			{
				isDragging = false;
				Battle.Instance.HideArrow();
			}
			break;
		case OperationMode.TapScreen:
			Battle.Instance.OnSpeedUpBtnUp();
			break;
		}
	}
	
	public void OnDrag(PointerEventData eventData)
	{
		switch (mode)
		{
		case OperationMode.RockerAndSpeedBtn:
			if (eventData.pointerId == curPointerID)
			{
				Battle.Instance.SetDragDelta(eventData.delta);
			}
			break;
		case OperationMode.TapScreen:
			SetTargetDirection(eventData);
			break;
		}
	}

	private void SetTargetDirection(PointerEventData eventData)
	{
		Vector2 deltaPos = eventData.position - screenCenter;
		Battle.Instance.SetTargetDirection(deltaPos);
	}
}
