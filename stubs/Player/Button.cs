/*
 * Stand-in for NGUI's button message: a press or a release of this button calls what the scene
 * wired to it.
 */
using System;
using UnityEngine;

public class Button : MonoBehaviour
{
	public Action press;
	public Action release;
}
