/*
 * The RW bot's laser shot: a shot like the drone's (LaserEnemy) at the speed its bot gives it (negative
 * flies backwards). It flies at the bot's height, so it leaves no mark on the floor. The moto bursts on
 * its own when this tag touches it.
 */
using UnityEngine;

public class LaserRWBIKE : LaserEnemy {

	void Start () {
		isFloorExplosion = false;
	}
}
