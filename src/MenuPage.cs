/*
 * Holds the player's coin total in a static shared across scenes.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour
{
	public static float TotalCoins;
}
