/*
 * Fills and shows the contact form, sends its kind, email and content through WWWManager, and
 * closes once the confirm popup answers. Show and Close move the PopupMenu hierarchy to the UI
 * layer and back to the Popup layer, each one second later through Invoke. Update adjusts the
 * drop-down entries only while the form is shown in Japanese.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupContact : SingletonMono<PopupContact> {

	public UILabel kindTitle;
	public UILabel emailTitle;
	public UILabel contentTitle;

	public UILabel kind;
	public UILabel kindLabel;
	public UILabel email;
	public UILabel content;
	public UILabel send;

	public UIPopupList popupList;
	public UISprite popupSprite;

	public UIInput emailInput;
	public UIInput contentInput;

	GameObject popupObject;
	
	bool isShow = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(popupObject == null)
		{
			return;
		}
		
		if(isShow == false)
		{
			return;
		}
		
		if(DataManager.language != SystemLanguage.Japanese)
		{
			return;
		}
		
		// The three looked-up entries match the three contact kinds; each is skipped when Find
		// returns null.
		Transform pr = popupObject.transform.Find("Drop-down List/0");
		
		if(pr != null)
		{
			pr.GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ResizeFreely;
		}
		
		pr = popupObject.transform.Find("Drop-down List/1");
		
		if(pr != null)
		{
			pr.GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ResizeFreely;
		}
		
		pr = popupObject.transform.Find("Drop-down List/2");
		
		if(pr != null)
		{
			pr.GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ResizeFreely;
		}
	}
	
	void SetPopupMeneLayerUI()
	{
		GameObject menuPopup = GameObject.Find("UI Root/Popup/PopupMenu/Popup").gameObject;
        Util.SetLayer(menuPopup.transform.parent, LayerType.UI);
	}
	
	void SetPopupMeneLayerPopup()
	{
		GameObject menuPopup = GameObject.Find("UI Root/Popup/PopupMenu/Popup").gameObject;
        Util.SetLayer(menuPopup.transform.parent, LayerType.Popup);
	}

	public void Show()
	{
		Invoke("SetPopupMeneLayerUI", 1f);
		
		popupObject = GameObject.Find("UI Root/Popup/PopupContact/Popup").gameObject;
		
		if(DataManager.language == SystemLanguage.Japanese)
		{
			// Japanese uses UIManager's bitmap font for the form labels and the popup list.
			kind.bitmapFont = UIManager.Instance.jpnFont;
			kindLabel.bitmapFont = UIManager.Instance.jpnFont;
			email.bitmapFont = UIManager.Instance.jpnFont;
			content.bitmapFont = UIManager.Instance.jpnFont;
			popupList.bitmapFont = UIManager.Instance.jpnFont;
			popupSprite.MakePixelPerfect();
		}
	
		kindTitle.text = Locale.Text("Kind:");
		contentTitle.text = Locale.Text("Content:");
		
		kind.text = Locale.Text("General question");
		
		// An empty stored EMail shows a localized prompt instead of an address.
		if(PlayerPrefs.GetString("EMail") == string.Empty)
		{
			email.text = Locale.Text("Please input your email address.");
		}
		else
		{
			email.text = PlayerPrefs.GetString("EMail");
		}
		
		content.text = Locale.Text("Please input your question.");
		send.text = Locale.Text("Send");
		
		List<string> contacts = new List<string>();
		contacts.Add(Locale.Text("General question"));
		contacts.Add(Locale.Text("Billing question"));
		contacts.Add(Locale.Text("Bug report"));
		
		popupList.items = contacts;
		// value uses the same localized string as the first item, so the list starts on that item.
		popupList.value = Locale.Text("General question");
		
		popupSprite.MakePixelPerfect();
		
		GameObject popup = GameObject.Find("/UI Root/Popup/PopupContact/Popup");
		UIManager.Instance.PopupAnimation(popup, PopupAnimationType.Open, 0f);
		
        Util.SetLayer(transform, LayerType.Popup);
        
        isShow = true;
	}
	
	public void Close()
	{
		isShow = false;
		
		GameObject popup = GameObject.Find("/UI Root/Popup/PopupContact/Popup");
		UIManager.Instance.PopupAnimation(popup, PopupAnimationType.Close, 0f);
		Invoke("SetPopupMeneLayerPopup", 1f);
	}
	
	public void Send()
	{
		WWWManager.Instance.SendContact(kind.text, email.text, content.text);
		
		Debug.Log("kind.text:" + kind.text + ",email.text:" + email.text + ",content.text:" + content.text);
		
		// The email text is saved so the next Show prefills it.
		PlayerPrefs.SetString("EMail", email.text);
		
		// The handler is added before the confirm popup is shown and removed inside OnConfirmSend,
		// so it runs once per Send and closes the form whatever confirm holds.
		ConfirmPopup.confirmPopupEvent += OnConfirmSend;
		UIManager.Instance.ShowConfirmPopup(ConfirmPopupType.SendContact);		
	}
	
	private void OnConfirmSend(bool confirm)
	{
		ConfirmPopup.confirmPopupEvent -= OnConfirmSend;
		Close();
	}
}
