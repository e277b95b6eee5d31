/*
 * Lets listeners learn, through an event, when a level becomes unlocked.
 */
using System;

public interface ILevelFlow
{
	event Action<LevelProxy> LevelUnlocked;
}
