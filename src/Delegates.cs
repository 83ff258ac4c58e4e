/*
 * Event signatures used by the game's popups, loading steps, server calls and touch input.
 */
using UnityEngine;

// 게임에서 쓰는 이벤트 델리게이트 모음
public delegate void LoadCompleteEventHandler();
public delegate void LoadImageEventHandler();
public delegate void OpponentFoundEventHandler(UserData userData);
/// <summary>
/// isOk tells whether the server info arrived; pt picks the system popup to show, with description
/// as its text.
/// </summary>
public delegate void GetServerInfoEventHandler(bool isOk, SystemPopupType pt, string description);
public delegate void GetVersionEventHandler(string version);
public delegate void LongTouchEventHandler(Vector2 pos);
public delegate void WipeEventHandler(SwipeDirection direction);
public delegate void ClosePopupEventHandler();
public delegate void ConfirmPopupEventHandler(bool confirm);
