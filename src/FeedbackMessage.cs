/*
 * Keeps the FeedbackMessage whose Start ran last in a static field, so any code can call
 * ShowMessage. That call runs a coroutine that places and shows the text, waits the given seconds
 * and hides it again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short message over the gameplay, hidden again after a few seconds.
/// </summary>
public class FeedbackMessage : MonoBehaviour {
    public Text messageText;

    private static FeedbackMessage instance;

    void Start() {
        instance = this;
        messageText.gameObject.SetActive(false);
    }

    public static void ShowMessage(string message, float seconds, Vector3 position) {
        // instance is set only in Start, so a call before that Start has run has no object to use.
        instance.StartCoroutine(instance.show(message, seconds, position));
    }

    IEnumerator show(string message, float seconds, Vector3 position) {
        messageText.text = message;
        messageText.transform.localPosition = position;
        messageText.gameObject.SetActive(true);
        yield return new WaitForSeconds(seconds);
        messageText.gameObject.SetActive(false);
    }
}
