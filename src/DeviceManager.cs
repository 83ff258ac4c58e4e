/*
 * Polls input every frame and turns Escape presses, held presses and quick drags into game actions
 * and static events. Escape opens the quit popup when no popup is active; otherwise it closes the
 * active popup unless the game is over. On desktop, a held left mouse button raises
 * longTouchEvent. On other devices, the first touch raises longTouchEvent after staying still, and
 * wipeEvent once per fast drag. sumTime and longTouch track the hold, while swiping, lastPosition
 * and eventSent track the drag.
 */
using UnityEngine;

public class DeviceManager : SingletonMono<DeviceManager> {
	public static event LongTouchEventHandler longTouchEvent;
	public static event WipeEventHandler wipeEvent;
	
	bool swiping = false;
	bool eventSent = false;
	Vector2 lastPosition;

	float sumTime = 0;
	bool longTouch = false;

	void Start () {
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(UIManager.Instance.IsExistActivePopup() == false)
			{
				// 게임 종료
				GameManager.Instance.GameQuitPopup();
			}
			else
			{
				if(GameManager.Instance.isGameOver == false)
				{
					// 팝업 닫기
					UIManager.Instance.CloseActivePopup();
				}
			}
		}

		if(SystemInfo.deviceType == DeviceType.Desktop)
		{
			if(Input.GetMouseButton(0) == true) {
				// Time builds up until 0.3 seconds. The event then fires on the next frame, and
				// only once per hold, because longTouch stays true until release.
				if(sumTime < 0.3f)
					sumTime += Time.deltaTime;
				else {
					if(longTouch == false) {
						longTouch = true;

						if(longTouchEvent != null)
							longTouchEvent(Input.mousePosition);
					}
				}
			}
			else {
				sumTime = 0;
				longTouch = false;
			}
		}
		else
		{
			if(Input.touchCount > 0) {
				if(Input.GetTouch(0).phase == TouchPhase.Stationary) {
					if(sumTime < 0.3f)
						sumTime += Time.deltaTime;
					else {
						if(longTouch == false) {
							longTouch = true;

							if(longTouchEvent != null)
								longTouchEvent(Input.GetTouch(0).position);
						}
					}
				}
				else if(Input.GetTouch(0).phase == TouchPhase.Moved) {
					sumTime = 0;
					longTouch = false;
				}
				else if(Input.GetTouch(0).phase == TouchPhase.Ended) {
					sumTime = 0;
					longTouch = false;
				}
				else if(Input.GetTouch(0).phase == TouchPhase.Began) {
					sumTime = 0;
					longTouch = false;
				}
				
				// The first fast frame (squared delta above 5) stores lastPosition, and the next
				// fast frame fires one swipe. For example, (100,100) to (60,110) is mostly
				// horizontal with negative x, which gives Right.
				if(Input.GetTouch(0).deltaPosition.sqrMagnitude > 5)
				{
					if(swiping == false)
					{
						swiping = true;
						lastPosition = Input.GetTouch(0).position;
					}
					else
					{
						if(eventSent == false)
						{
							Vector2 dir = Input.GetTouch(0).position - lastPosition;
							
							SwipeDirection swipeDir = SwipeDirection.Left;
							
							if(Mathf.Abs(dir.x) > Mathf.Abs(dir.y))
							{
								if(dir.x < 0)
									swipeDir = SwipeDirection.Right;
								else
									swipeDir = SwipeDirection.Left;
							}
							else
							{
								if(dir.y < 0)
									swipeDir = SwipeDirection.Up;
								else
									swipeDir = SwipeDirection.Down;
							}
							
							if(wipeEvent != null)
								wipeEvent(swipeDir);
							
							eventSent = true;
						}
					}
				}
				else
				{
					swiping = false;
					eventSent = false;
				}
			}
		}
	}
}
