/*
 * Game phases; the timer counts down only in Playing and sets Lose.
 */
using UnityEngine;

using DG.Tweening;

public enum GameState
{
	Start, Playing,Pause, Win, Lose
}
