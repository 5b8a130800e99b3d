/*
 * Raises the static buttonDown or buttonUp event when a pointer presses or releases this UI
 * object, passing the object's name as the sender so listeners can tell buttons apart.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class OnpointerDown : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public static EventHandler buttonDown;
	public static EventHandler buttonUp;

	public void OnPointerDown (PointerEventData data) {
		if (buttonDown != null) {
			buttonDown(gameObject.name, null);
		}
	}

	public void OnPointerUp (PointerEventData data) {
		if (buttonUp != null) {
			buttonUp(gameObject.name, null);
		}
	}
}
