/*
 * Holds an integer hp on a GameObject; Load gives the portal 150.
 */
using UnityEngine;

public class Status : MonoBehaviour
{
	public int hp;
}
