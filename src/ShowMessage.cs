/*
 * Publishes itself in Awake; showMsg writes the text to the label and shows the message panel.
 */
using UnityEngine;

public class ShowMessage : MonoBehaviour {
	public static ShowMessage msg;
	public GameObject msgPanel;
	public UILabel msgLabel;

	void Awake () {
		msg = this;
	}

	public void showMsg (string text) {
		msgLabel.text = text;
		msgPanel.SetActive (true);
	}
}
