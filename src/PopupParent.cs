/*
 * Component with no fields and empty Start and Update methods.
 */
using UnityEngine;

using UnityEngine.UI;

public class PopupParent : MonoBehaviour
{
	void Start()
	{ }

	void Update()
	{ }
}
