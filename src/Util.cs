/*
 * Static helpers for system popups, local-time date strings, prefab creation from Resources,
 * recursive layer setting, child destruction and text measurement. Now and GetDiffSec share
 * DATE_FORMAT, so a string made by Now parses back. Any other string counts as zero elapsed
 * seconds.
 */
using System;
using System.Globalization;
using UnityEngine;

public class Util
{
	const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";

	// 시스템 팝업 (타이틀 화면의 접속 에러, 버전 체크 등)
	public static void ShowPopup(SystemPopupType pt, string description)
	{
		SingletonMono<PopupSystem>.Instance.Show(pt, description);
	}

	// 지금 (addSec초 뒤)
	public static string Now(float addSec = 0)
	{
		// Local time, formatted with the invariant culture so that the parse in GetDiffSec always
		// matches.
		return DateTime.Now.AddSeconds(addSec).ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
	}

	// date 이후 지난 시간(초), 날짜가 아니면 0
	public static float GetDiffSec(string date)
	{
		DateTime d;
		if (DateTime.TryParseExact(date, DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) == false)
			return 0;
		// Negative for future dates; UserData reads that as time remaining.
		return (float)(DateTime.Now - d).TotalSeconds;
	}

	public static RuntimePlatform GetOS()
	{
		return Application.platform;
	}

	// Resources/{prefabType}/{name} 프리팹을 생성
	public static GameObject CreateGameObject(GamePrefabType prefabType, string name)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefabType.ToString() + "/" + name));
		go.name = name;
		return go;
	}

	public static void SetLayer(Transform t, LayerType layer)
	{
		t.gameObject.layer = (int)layer;
		foreach (Transform child in t)
			SetLayer(child, layer);
	}

	public static void DestroyChild(GameObject parent, bool immediate)
	{
		// Runs from the last child to the first, so each index stays valid while DestroyImmediate
		// detaches children.
		for (int i = parent.transform.childCount - 1; i >= 0; i--)
		{
			GameObject child = parent.transform.GetChild(i).gameObject;
			if (immediate)
				UnityEngine.Object.DestroyImmediate(child);
			else
				UnityEngine.Object.Destroy(child);
		}
	}

	// 줄바꿈 수
	public static int GetLineCount(string s)
	{
		int count = 0;
		foreach (char c in s)
			if (c == '\n')
				count++;
		return count;
	}

	// 표시 길이, 영문 외 문자(한글, 일어)는 2칸
	public static int GetTextLength(string s)
	{
		int length = 0;
		foreach (char c in s)
			length += c > 0x7F ? 2 : 1;
		return length;
	}
}
